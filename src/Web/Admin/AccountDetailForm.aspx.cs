/*
 * Edits one membership user named by the username query value: email, comment, approval and role
 * membership. bind fills the form on the first request and again after each save; Save reads the
 * user name from the label that bind set, not from the query.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace evreTra.Web.Admin
{
    public partial class AccountDetailForm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
                bind();

        }
        private void bind()
        {
            MembershipUser user = Membership.GetUser(Request["username"]);

            // An unknown user name leaves every field empty.
            if (user == null)
                return;

            Label_UserID.Text = user.UserName;
            TextBox_Email.Text = user.Email;
            TextBox_Description.Text = user.Comment;
            CheckBox_Active.Checked = user.IsApproved;
            // All roles are listed first, then the user's current roles are ticked by matching
            // item text.
            CheckBoxList_Role.DataSource = Roles.GetAllRoles();
            CheckBoxList_Role.DataBind();
            foreach (string role in Roles.GetRolesForUser(user.UserName))
            {
                var q = CheckBoxList_Role.Items.FindByText(role);
                if (q != null)
                    q.Selected = true;
            }
        }

        protected void Button_Save_Click(object sender, EventArgs e)
        {
            MembershipUser user = Membership.GetUser(Label_UserID.Text.Trim());
            if (user == null)
                return;
            user.Email = TextBox_Email.Text;
            user.Comment = TextBox_Description.Text;
            user.IsApproved = CheckBox_Active.Checked;
            Membership.UpdateUser(user);

            // Roles are replaced wholesale: every current role is removed, then each checked one
            // is added.
            string[] userRoles = Roles.GetRolesForUser(user.UserName);

            // Removal runs only when the user holds at least one role.
            if (userRoles.Length > 0)
                Roles.RemoveUserFromRoles(user.UserName, userRoles);

            foreach (ListItem item in CheckBoxList_Role.Items)
            {
                if (item.Selected)
                    Roles.AddUserToRole(user.UserName, item.Text);
            }
            // Rebinding rereads the stored user and roles, so the form shows what was actually
            // saved.
            bind();
        }
    }
}
