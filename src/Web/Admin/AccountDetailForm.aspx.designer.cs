namespace evreTra.Web.Admin
{
    public partial class AccountDetailForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label Label_UserID;

        protected global::System.Web.UI.WebControls.TextBox TextBox_Email;

        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxList_Role;

        protected global::System.Web.UI.WebControls.TextBox TextBox_Description;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox_Active;

        protected global::System.Web.UI.WebControls.Button Button_Save;
    }
}
