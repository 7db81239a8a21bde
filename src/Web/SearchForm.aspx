<%@ Page Language="C#" AutoEventWireup="true" Inherits="evreTra.MelroTec.SearchForm" %>
<%@ Import Namespace="System.Configuration" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>搜索</title></head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Repeater_List" runat="server">
  <HeaderTemplate><ul></HeaderTemplate>
  <ItemTemplate>
    <li><a href='<%# ConfigurationManager.AppSettings["SiteUrl"] + Eval("Path") + "/" + Eval("ID") + ConfigurationManager.AppSettings["PageExt"] %>'><%# Eval("Title") %></a></li>
  </ItemTemplate>
  <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
</form>
</body>
</html>
