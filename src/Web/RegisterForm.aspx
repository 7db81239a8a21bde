<%@ Page Language="C#" AutoEventWireup="true" Inherits="evreTra.Web.RegisterForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>注册</title></head>
<body>
<form id="form1" runat="server">
用户名: <asp:TextBox ID="TextBox_Name" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator_Username" runat="server" ControlToValidate="TextBox_Name" ErrorMessage="*" /><br />
Email: <asp:TextBox ID="TextBox_Email" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator_Email" runat="server" ControlToValidate="TextBox_Email" ErrorMessage="Email 格式错误" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /><br />
密码: <asp:TextBox ID="TextBox_Pass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator_Pass" runat="server" ControlToValidate="TextBox_Pass" ErrorMessage="*" /><br />
确认密码: <asp:TextBox ID="TextBox_Pass2" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator_Pass2" runat="server" ControlToValidate="TextBox_Pass2" ErrorMessage="*" />
<asp:CompareValidator ID="CompareValidator_Password" runat="server" ControlToValidate="TextBox_Pass2" ControlToCompare="TextBox_Pass" ErrorMessage="两次密码不一致" /><br />
密码问题: <asp:TextBox ID="TextBox_Question" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator_Question" runat="server" ControlToValidate="TextBox_Question" ErrorMessage="*" /><br />
答案: <asp:TextBox ID="TextBox_Answer" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator_Answer" runat="server" ControlToValidate="TextBox_Answer" ErrorMessage="*" /><br />
<asp:Label ID="Label_Resault" runat="server" />
<asp:Button ID="Button_Register" runat="server" Text="注册" OnClick="Button_Register_Click" />
</form>
</body>
</html>
