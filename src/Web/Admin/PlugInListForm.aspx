<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Admin/Admin.Master" Inherits="evreTra.Web.Admin.PlugInListForm" Title="插件" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
名称: <asp:TextBox ID="TextBox_Name" runat="server" />
路径: <asp:TextBox ID="TextBox_Path" runat="server" />
<asp:Button ID="Button_Save" runat="server" Text="添加" OnClick="Button_Save_Click" />
<asp:Repeater ID="Repeater_PlugInList" runat="server" OnItemCommand="Repeater_PlugInList_ItemCommand">
  <HeaderTemplate><ul></HeaderTemplate>
  <ItemTemplate>
    <li><a href='PlugInForm.aspx?g=<%# Eval("Path") %>'><%# Eval("Name") %></a>
    <asp:LinkButton ID="LinkButton_Delete" runat="server" Text="删除" CommandArgument='<%# Eval("Id") %>' /></li>
  </ItemTemplate>
  <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
</asp:Content>
