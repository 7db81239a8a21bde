<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Admin/Admin.Master" Inherits="evreTra.Web.Admin.AccountListForm" Title="用户" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:GridView ID="GridView_UserList" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="GridView_UserList_PageIndexChanging">
  <Columns>
    <asp:HyperLinkField DataTextField="UserName" DataNavigateUrlFields="UserName" DataNavigateUrlFormatString="AccountDetailForm.aspx?username={0}" HeaderText="用户名" />
    <asp:BoundField DataField="Email" HeaderText="Email" />
    <asp:CheckBoxField DataField="IsApproved" HeaderText="激活" />
    <asp:BoundField DataField="CreationDate" HeaderText="注册时间" />
  </Columns>
</asp:GridView>
</asp:Content>
