namespace evreTra.MelroTec
{
    public partial class ArticleList
    {
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Cat;

        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource_Cat;

        protected global::System.Web.UI.WebControls.GridView GridView_Art;

        protected global::System.Web.UI.WebControls.LinqDataSource ArtLinqDataSource;
    }
}
