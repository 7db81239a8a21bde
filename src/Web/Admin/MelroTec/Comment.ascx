<%@ Control Language="C#" AutoEventWireup="true" Inherits="evreTra.Web.Admin.MelroTec.Comment" %>
<asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="evreTra.Web.EvreTraDataClassesDataContext" TableName="MelroTec_Comments" />
<asp:GridView ID="GridView1" runat="server" DataSourceID="LinqDataSource1" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundField DataField="ID" HeaderText="ID" />
    <asp:BoundField DataField="Name" HeaderText="姓名" />
    <asp:BoundField DataField="Comment" HeaderText="评论" />
    <asp:BoundField DataField="Aid" HeaderText="文章" />
  </Columns>
</asp:GridView>
