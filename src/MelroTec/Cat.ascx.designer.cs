namespace evreTra.MelroTec
{
    public partial class Cat
    {
        protected global::System.Web.UI.WebControls.LinqDataSource CatLinqDataSource;
        protected global::System.Web.UI.WebControls.Label Label_Resault;
        protected global::System.Web.UI.WebControls.GridView GridView_Cat;
    }
}
