<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Admin/Admin.Master" Inherits="evreTra.Web.Admin.AppConfigListForm" Title="设置" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
键: <asp:TextBox ID="TextBox_Key" runat="server" />
值: <asp:TextBox ID="TextBox_Value" runat="server" />
<asp:Button ID="Button_Add" runat="server" Text="添加" OnClick="Button_Add_Click" />
<asp:GridView ID="GridView_AppSetting" runat="server" AutoGenerateColumns="false" DataKeyNames="Key"
    OnRowEditing="GridView_AppSetting_RowEditing" OnRowCancelingEdit="GridView_AppSetting_RowCancelingEdit"
    OnRowUpdating="GridView_AppSetting_RowUpdating" OnRowDeleting="GridView_AppSetting_RowDeleting">
  <Columns>
    <asp:BoundField DataField="Key" HeaderText="键" ReadOnly="true" />
    <asp:TemplateField HeaderText="值">
      <ItemTemplate><%# Eval("Value") %></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Value") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
  </Columns>
</asp:GridView>
</asp:Content>
