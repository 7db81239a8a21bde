<%@ Page Language="C#" AutoEventWireup="true" Inherits="evreTra.MelroTec.CatDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>分类</title></head>
<body>
<form id="form1" runat="server">
<a href="../PlugInForm.aspx?g=MelroTec&amp;p=Cat">分类列表</a><br />
名称: <asp:TextBox ID="TextBox_Name" runat="server" /><br />
路径: <asp:TextBox ID="TextBox_Path" runat="server" /><br />
列表模板: <asp:TextBox ID="TextBox_ListTemplate" runat="server" Text="list.html" /><br />
文章模板: <asp:TextBox ID="TextBox_PageTemplate" runat="server" Text="article.html" /><br />
<asp:Button ID="Button_Save" runat="server" Text="保存" OnClick="Button_Save_Click" />
<asp:Button ID="Button_Del" runat="server" Text="删除" OnClick="Button_Del_Click" />
</form>
</body>
</html>
