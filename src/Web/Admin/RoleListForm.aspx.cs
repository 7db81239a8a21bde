/*
 * Lists all roles and lets an admin add or delete them; the grid is rebound on every request and
 * after each change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace evreTra.Web.Admin
{
    public partial class RoleListForm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BindData();
        }

        private void BindData()
        {
            GridView_Roles.DataSource = Roles.GetAllRoles();
            GridView_Roles.DataBind();
        }

        public void LinkButtonClick(object sender, CommandEventArgs e)
        {
            // The command argument carries the name of the role to delete.
            Roles.DeleteRole((string)e.CommandArgument);
            BindData();
        }

        protected void Button_Add_Click(object sender, EventArgs e)
        {
            string str = TextBox_RoleName.Text.Trim();
            // Blank names and names of roles that already exist are ignored.
            if (string.IsNullOrEmpty(str)||Roles.RoleExists(str))
                return;
            Roles.CreateRole(str);
            BindData();
        }
    }
}
