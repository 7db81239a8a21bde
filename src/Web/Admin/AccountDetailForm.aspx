<%@ Page Language="C#" AutoEventWireup="true" Inherits="evreTra.Web.Admin.AccountDetailForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>用户</title></head>
<body>
<form id="form1" runat="server">
<a href="AccountListForm.aspx">用户列表</a><br />
用户名: <asp:Label ID="Label_UserID" runat="server" /><br />
Email: <asp:TextBox ID="TextBox_Email" runat="server" /><br />
角色: <asp:CheckBoxList ID="CheckBoxList_Role" runat="server" RepeatDirection="Horizontal" /><br />
说明: <asp:TextBox ID="TextBox_Description" runat="server" TextMode="MultiLine" /><br />
<asp:CheckBox ID="CheckBox_Active" runat="server" Text="激活" /><br />
<asp:Button ID="Button_Save" runat="server" Text="保存" OnClick="Button_Save_Click" />
</form>
</body>
</html>
