namespace evreTra.Web
{
    public partial class RegisterForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator_Username;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Email;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator_Email;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Pass;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator_Pass;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Pass2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator_Pass2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator_Password;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Question;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator_Question;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Answer;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator_Answer;
        protected global::System.Web.UI.WebControls.Label Label_Resault;
        protected global::System.Web.UI.WebControls.Button Button_Register;
    }
}
