<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Admin/Admin.Master" Inherits="evreTra.Web.Admin.AccountForm" Title="修改密码" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ChangePassword ID="ChangePassword1" runat="server" />
</asp:Content>
