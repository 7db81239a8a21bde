<%@ Control Language="C#" AutoEventWireup="true" Inherits="evreTra.Belnovo_Filemanager.FileInfos" %>
路径: <asp:TextBox ID="TextBox_Path" runat="server" Enabled="false" Columns="80" /><br />
<asp:TextBox ID="TextBox_Content" runat="server" TextMode="MultiLine" Rows="25" Columns="100" /><br />
<asp:Button ID="Button_Save" runat="server" Text="保存" OnClick="Button_Save_Click" />
