/*
 * Lists every membership user in a paged grid and rebinds it on each request, postbacks included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace evreTra.Web.Admin
{
    public partial class AccountListForm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            GetUserList();
        }
        private void GetUserList()
        {
            //绑定数据
            GridView_UserList.DataSource = System.Web.Security.Membership.GetAllUsers();
            GridView_UserList.DataBind();
        }
        protected void GridView_UserList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index is set before rebinding so that the grid shows the requested
            // page.
            GridView_UserList.PageIndex = e.NewPageIndex; //当前页索引
            GetUserList();
        }
    }
}
