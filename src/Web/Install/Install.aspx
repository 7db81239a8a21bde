<%@ Page Language="C#" AutoEventWireup="true" Inherits="evreTra.Web.Install.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>evreTra 安装</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView_Setup" runat="server" ActiveViewIndex="0">
  <asp:View ID="View_Step1" runat="server">
    <h2>1. 连接数据库</h2>
    <asp:Button ID="Button_To2" runat="server" Text="下一步" OnClick="Button_To2_Click" />
  </asp:View>
  <asp:View ID="View_Step2" runat="server">
    <h2>2. 安装成员与角色</h2>
    数据库名: <asp:TextBox ID="TextBox_DB" runat="server" />
    <asp:Button ID="Button_To3" runat="server" Text="下一步" OnClick="Button_To3_Click" />
  </asp:View>
  <asp:View ID="View_Step3" runat="server">
    <h2>3. 管理员帐号</h2>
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
    <asp:Button ID="Button_To4" runat="server" Text="下一步" OnClick="Button_To4_Click" />
  </asp:View>
  <asp:View ID="View_Step4" runat="server">
    <h2>4. 站点</h2>
    网址: <asp:TextBox ID="TextBox_Url" runat="server" /><br />
    站点名称: <asp:TextBox ID="TextBox_SiteName" runat="server" /><br />
    <asp:Button ID="Button_To5" runat="server" Text="下一步" OnClick="Button_To5_Click" />
  </asp:View>
  <asp:View ID="View_Step5" runat="server">
    <h2>5. 安装完成</h2>
    <asp:Button ID="Button1" runat="server" Text="完成" OnClick="Button_Finish_Click" />
  </asp:View>
</asp:MultiView>
<asp:Label ID="Label_Resault" runat="server" />
</form>
</body>
</html>
