namespace evreTra.Web.Install
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView_Setup;
        protected global::System.Web.UI.WebControls.View View_Step1;
        protected global::System.Web.UI.WebControls.Button Button_To2;
        protected global::System.Web.UI.WebControls.View View_Step2;
        protected global::System.Web.UI.WebControls.TextBox TextBox_DB;
        protected global::System.Web.UI.WebControls.Button Button_To3;
        protected global::System.Web.UI.WebControls.View View_Step3;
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
        protected global::System.Web.UI.WebControls.Button Button_To4;
        protected global::System.Web.UI.WebControls.View View_Step4;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Url;
        protected global::System.Web.UI.WebControls.TextBox TextBox_SiteName;
        protected global::System.Web.UI.WebControls.Button Button_To5;
        protected global::System.Web.UI.WebControls.View View_Step5;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label Label_Resault;
    }
}
