<%@ Control Language="C#" AutoEventWireup="true" Inherits="evreTra.MelroTec.Default" %>
<a href="PlugInForm.aspx?g=MelroTec&amp;p=Cat">分类</a> |
<a href="PlugInForm.aspx?g=MelroTec&amp;p=ArticleList">文章</a> |
<a href="PlugInForm.aspx?g=MelroTec&amp;p=ArticleDetail">写文章</a> |
<a href="PlugInForm.aspx?g=MelroTec&amp;p=Comment">评论</a> |
<asp:LinkButton ID="LinkButton_BuildingDefaultPage" runat="server" Text="生成首页" OnClick="LinkButton_BuildingDefaultPage_Click" />
<asp:Label ID="Label_Resault" runat="server" />
