namespace evreTra.Web.Admin
{
    public partial class MenuForm
    {
        protected global::System.Web.UI.WebControls.DataList DataList_catlist;
        protected global::System.Web.UI.WebControls.Label Label_ID;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Url;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Button Button_Save;
        protected global::System.Web.UI.WebControls.Button Button_Delete;
        protected global::System.Web.UI.WebControls.Button Button_Return;
    }
}
