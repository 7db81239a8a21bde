namespace evreTra.Web.Admin
{
    public partial class PlugInForm
    {
        protected global::System.Web.UI.WebControls.Label Label_Message;

        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder_PlugIn;
    }
}
