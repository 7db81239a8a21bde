<%@ Page Language="C#" AutoEventWireup="true" Inherits="evreTra.Web.LoginForm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>登陆</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
  <ProgressTemplate>登陆中...</ProgressTemplate>
</asp:UpdateProgress>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    用户名: <asp:TextBox ID="tbName" runat="server" /><br />
    密码: <asp:TextBox ID="tbPass" runat="server" TextMode="Password" /><br />
    <asp:CheckBox ID="cbPersistent" runat="server" Text="记住我" /><br />
    <asp:ImageButton ID="ibLogin" runat="server" ImageUrl="~/images/login.svg" AlternateText="登陆" OnClick="ibLogin_Click" />
    <asp:Label ID="lbMsg" runat="server" />
  </ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
