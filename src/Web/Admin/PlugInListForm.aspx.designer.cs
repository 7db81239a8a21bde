namespace evreTra.Web.Admin
{
    public partial class PlugInListForm
    {
        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Path;
        protected global::System.Web.UI.WebControls.Button Button_Save;
        protected global::System.Web.UI.WebControls.Repeater Repeater_PlugInList;
    }
}
