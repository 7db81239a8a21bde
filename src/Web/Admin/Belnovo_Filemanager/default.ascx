<%@ Control Language="C#" %>
<%@ Import Namespace="System.IO" %>
<%
    string root = Path.GetFullPath(Server.MapPath("/"));
    string dir = Path.GetFullPath(string.IsNullOrEmpty(Request["q"]) ? root : Request["q"]);
    if (!(dir + "/").StartsWith(root, StringComparison.OrdinalIgnoreCase))
        throw new Exception("非法路径");
    string link = "PlugInForm.aspx?g=Belnovo_Filemanager&amp;";
%>
<p><%: dir %>
  <a href="<%= link %>p=FileInfos&amp;q=<%= HttpUtility.UrlEncode(dir) %>">新建文件</a>
  <a href="<%= link %>p=Upload&amp;q=<%= HttpUtility.UrlEncode(dir) %>">上传</a></p>
<ul>
<% foreach (var d in Directory.GetDirectories(dir)) { %>
  <li><a href="<%= link %>q=<%= HttpUtility.UrlEncode(d) %>"><%: Path.GetFileName(d) %>/</a></li>
<% } foreach (var f in Directory.GetFiles(dir)) { %>
  <li><a href="<%= link %>p=FileInfos&amp;f=<%= HttpUtility.UrlEncode(f) %>"><%: Path.GetFileName(f) %></a></li>
<% } %>
</ul>
