<%@ Control Language="C#" AutoEventWireup="true" Inherits="evreTra.Belnovo_Filemanager.Upload" %>
上传到: <asp:Label ID="Label_Path" runat="server" /><br />
<asp:FileUpload ID="FileUpload_File" runat="server" />
<asp:Button ID="Button_Save" runat="server" Text="上传" OnClick="Button_Save_Click" />
