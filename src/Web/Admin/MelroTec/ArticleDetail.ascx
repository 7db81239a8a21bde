<%@ Control Language="C#" AutoEventWireup="true" Inherits="evreTra.MelroTec.ArticleDetail" %>
<asp:Panel ID="Panel1" runat="server">
标题: <asp:TextBox ID="TextBox_Title" runat="server" /><br />
关键字: <asp:TextBox ID="TextBox_Keywords" runat="server" /><br />
描述: <asp:TextBox ID="TextBox_Description" runat="server" /><br />
分类: <asp:DropDownList ID="DropDownList_Cat" runat="server" DataTextField="Name" DataValueField="Path" /><br />
来源: <asp:TextBox ID="TextBox_Source" runat="server" /><br />
<asp:TextBox ID="TextBox_Content" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /><br />
<asp:Button ID="Button_Save" runat="server" Text="保存" OnClick="Button_Save_Click" />
</asp:Panel>
