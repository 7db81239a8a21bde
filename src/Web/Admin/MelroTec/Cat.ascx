<%@ Control Language="C#" AutoEventWireup="true" Inherits="evreTra.MelroTec.Cat" %>
<a href="MelroTec/CatDetail.aspx">新建分类</a>
<asp:Label ID="Label_Resault" runat="server" />
<asp:LinqDataSource ID="CatLinqDataSource" runat="server" ContextTypeName="evreTra.Web.EvreTraDataClassesDataContext" TableName="MelroTec_Categories" />
<asp:GridView ID="GridView_Cat" runat="server" DataSourceID="CatLinqDataSource" AutoGenerateColumns="false" DataKeyNames="ID">
  <Columns>
    <asp:HyperLinkField DataTextField="Name" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="~/admin/MelroTec/CatDetail.aspx?id={0}" HeaderText="分类" />
    <asp:BoundField DataField="Path" HeaderText="路径" />
    <asp:TemplateField>
      <ItemTemplate>
        <asp:LinkButton ID="LinkButton_Page" runat="server" Text="生成文章" OnCommand="Command_BuildingPage" CommandArgument='<%# Eval("ID") %>' />
        <asp:LinkButton ID="LinkButton_List" runat="server" Text="生成列表" OnCommand="Command_BuildingList" CommandArgument='<%# Eval("ID") %>' />
        <asp:LinkButton ID="LinkButton_SiteMap" runat="server" Text="生成SiteMap" OnCommand="Command_BuildingSiteMap" CommandArgument='<%# Eval("Path") %>' />
      </ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
