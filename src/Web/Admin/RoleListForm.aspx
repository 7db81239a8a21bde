<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Admin/Admin.Master" Inherits="evreTra.Web.Admin.RoleListForm" Title="角色" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
角色: <asp:TextBox ID="TextBox_RoleName" runat="server" />
<asp:Button ID="Button_Add" runat="server" Text="添加" OnClick="Button_Add_Click" />
<asp:GridView ID="GridView_Roles" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField HeaderText="角色">
      <ItemTemplate><%# Container.DataItem %></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:LinkButton ID="LinkButton_Delete" runat="server" Text="删除" OnCommand="LinkButtonClick" CommandArgument='<%# Container.DataItem %>' />
      </ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
</asp:Content>
