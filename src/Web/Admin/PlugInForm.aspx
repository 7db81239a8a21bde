<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Admin/Admin.Master" Inherits="evreTra.Web.Admin.PlugInForm" Title="插件" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="Label_Message" runat="server" />
<asp:PlaceHolder ID="PlaceHolder_PlugIn" runat="server" />
</asp:Content>
