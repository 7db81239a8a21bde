namespace evreTra.MelroTec
{
    public partial class CatDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;

        protected global::System.Web.UI.WebControls.TextBox TextBox_Path;

        protected global::System.Web.UI.WebControls.TextBox TextBox_ListTemplate;

        protected global::System.Web.UI.WebControls.TextBox TextBox_PageTemplate;

        protected global::System.Web.UI.WebControls.Button Button_Save;

        protected global::System.Web.UI.WebControls.Button Button_Del;
    }
}
