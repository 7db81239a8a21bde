<%@ Control Language="C#" AutoEventWireup="true" Inherits="evreTra.MelroTec.ArticleList" %>
<asp:LinqDataSource ID="LinqDataSource_Cat" runat="server" ContextTypeName="evreTra.Web.EvreTraDataClassesDataContext" TableName="MelroTec_Categories" />
<asp:DropDownList ID="DropDownList_Cat" runat="server" DataSourceID="LinqDataSource_Cat" DataTextField="Name" DataValueField="Path" />
<a href="PlugInForm.aspx?g=MelroTec&amp;p=ArticleDetail">写文章</a>
<asp:LinqDataSource ID="ArtLinqDataSource" runat="server" ContextTypeName="evreTra.Web.EvreTraDataClassesDataContext" TableName="MelroTec_Articles" />
<asp:GridView ID="GridView_Art" runat="server" DataSourceID="ArtLinqDataSource" AutoGenerateColumns="false" DataKeyNames="ID">
  <Columns>
    <asp:BoundField DataField="ID" HeaderText="ID" />
    <asp:HyperLinkField DataTextField="Title" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="~/admin/PlugInForm.aspx?g=MelroTec&amp;p=ArticleDetail&amp;id={0}" HeaderText="标题" />
    <asp:BoundField DataField="Path" HeaderText="分类" />
    <asp:BoundField DataField="Date" HeaderText="时间" />
    <asp:TemplateField>
      <ItemTemplate>
        <asp:LinkButton ID="LinkButton_Delete" runat="server" Text="删除" OnCommand="Command_Delete" CommandArgument='<%# Eval("ID") %>' />
      </ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
