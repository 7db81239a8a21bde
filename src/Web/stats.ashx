<%@ WebHandler Language="C#" Class="evreTra.Web.stats" %>
