<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" Title="管理首页" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul>
  <li><a href="MenuForm.aspx">菜单</a></li>
  <li><a href="AccountListForm.aspx">用户</a></li>
  <li><a href="AccountForm.aspx">修改密码</a></li>
  <li><a href="RoleListForm.aspx">角色</a></li>
  <li><a href="AppConfigListForm.aspx">设置</a></li>
  <li><a href="PlugInListForm.aspx">插件</a></li>
</ul>
</asp:Content>
