/*
 * Signs a user in with the membership provider and issues a forms authentication cookie, which is
 * persistent if the checkbox is ticked, and then redirects. On failure it shows an error in lbMsg.
 */
namespace evreTra.Web
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    
    public class LoginForm : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox tbName;
        protected ImageButton ibLogin;
        protected TextBox tbPass;
        protected CheckBox cbPersistent;
        protected Label lbMsg;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void ibLogin_Click(object sender, ImageClickEventArgs e)
        {
            // Name and password are both trimmed before they are checked.
            if (Membership.ValidateUser(tbName.Text.Trim(), tbPass.Text.Trim()))
            {
                FormsAuthentication.SetAuthCookie(tbName.Text.Trim(), cbPersistent.Checked);
                String returnurl = Request["returnurl"];
                if (String.IsNullOrEmpty(returnurl) || !returnurl.StartsWith("/") || returnurl.StartsWith("//") || returnurl.StartsWith("/\\"))
                    Response.Redirect("~/admin");
                else
                    Response.Redirect(returnurl);
            }
            else
            {
                lbMsg.Text = "登陆错误";
            }
        }

    }

}
