<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Admin/Admin.Master" Inherits="evreTra.Web.Admin.MenuForm" Title="菜单" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:DataList ID="DataList_catlist" runat="server">
  <ItemTemplate>
    <a href='MenuForm.aspx?id=<%# Eval("ID") %>&amp;cid=<%# Eval("ParentID") %>'><%# Eval("Name") %></a>
    <a href='<%# Eval("Url") %>'><%# Eval("Url") %></a>
    <a href='MenuForm.aspx?cid=<%# Eval("ID") %>'>子菜单</a>
  </ItemTemplate>
</asp:DataList>
<asp:Label ID="Label_ID" runat="server" /><br />
名称: <asp:TextBox ID="TextBox_Name" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_Name" ErrorMessage="*" /><br />
网址: <asp:TextBox ID="TextBox_Url" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_Url" ErrorMessage="*" /><br />
<asp:Button ID="Button_Save" runat="server" Text="保存" OnClick="Button_Save_Click" />
<asp:Button ID="Button_Delete" runat="server" Text="删除" OnClick="Button_Delete_Click" CausesValidation="false" />
<asp:Button ID="Button_Return" runat="server" Text="返回" OnClick="Button_Return_Click" CausesValidation="false" />
</asp:Content>
