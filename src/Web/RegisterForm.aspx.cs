/*
 * Registers a new member from the form and, on success, signs the member in and sends them to the
 * site root.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using System.Web.Security;

namespace evreTra.Web
{
    public partial class RegisterForm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Button_Register_Click(object sender, EventArgs e)
        {
            var userName = TextBox_Name.Text.Trim();
            var userPassword = TextBox_Pass.Text.Trim();
            var userPassword2 = TextBox_Pass2.Text.Trim();
            var userEmail = TextBox_Email.Text.Trim();
            var userQuestion = TextBox_Question.Text.Trim();
            var userAnswer = TextBox_Answer.Text.Trim();
            var iCreateOK = System.Web.Security.MembershipCreateStatus.ProviderError;

            // Differing passwords end the click without any message.
            if (userPassword != userPassword2)
                return;
            // An exception from CreateUser is shown as its message and ends the handler, so the
            // status check below runs only when CreateUser returned normally.
            try
            {
                System.Web.Security.Membership.CreateUser(userName, userPassword, userEmail, userQuestion, userAnswer, true, out iCreateOK);
            }
            catch (Exception ex)
            {
                Label_Resault.Text = ex.Message;
                return;
            }

            if (iCreateOK == System.Web.Security.MembershipCreateStatus.Success)
            {
                // Passing false makes the authentication cookie non-persistent, so it does not
                // outlast the browser session.
                System.Web.Security.FormsAuthentication.SetAuthCookie(userName, false);
                Response.Redirect("~/");
            }
            else
            {
                // Any other status is shown by its enum name, for example DuplicateUserName.
                Label_Resault.Text = iCreateOK.ToString();
            }
        }
    }
}
