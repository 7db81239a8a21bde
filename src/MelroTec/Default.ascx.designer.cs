namespace evreTra.MelroTec
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton_BuildingDefaultPage;
        protected global::System.Web.UI.WebControls.Label Label_Resault;
    }
}
