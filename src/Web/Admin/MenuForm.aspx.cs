/*
 * Manages Belnovo_Menus rows under one parent given by the cid query value (0 when missing or not
 * numeric) and edits the row given by id, if any. Page_Load lists the current user's menus under
 * that parent and, on first load, fills the form from the menu being edited. Button_Save_Click
 * inserts or updates a row, and Button_Delete_Click removes the menu together with its direct
 * children. All three buttons redirect, so the page reloads with fresh data.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace evreTra.Web.Admin
{
    public partial class MenuForm : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the handlers, each of which fills it from the id query value before using it.
        /// </summary>
        int int_catid;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The delete and return buttons appear only when an id is present, that is, while a
            // menu is being edited.
            if (String.IsNullOrEmpty(Request["id"]))
            {
                Button_Delete.Visible = false;
                Button_Return.Visible = false;
            }
            else
            {
                Button_Delete.Visible = true;
                Button_Return.Visible = true;
            }
            // Cleared on every request and refilled only on first load, when the edited menu is
            // found.
            Label_ID.Text = "";
            if (!Page.IsPostBack)
            {
                using (var bc = new EvreTraDataClassesDataContext())
                {
                    var MembershipUser_admin = System.Web.Security.Membership.GetUser(HttpContext.Current.User.Identity.Name);
                    int int_parentid;
                    // A missing or non-numeric cid falls back to 0; for example, cid=abc lists the
                    // menus whose ParentID is 0.
                    if (!int.TryParse(Request["cid"], out int_parentid))
                        int_parentid = 0;

                    //相关节点
                    var query = bc.Belnovo_Menus.Where(
                        m => m.UserID == new Guid(MembershipUser_admin.ProviderUserKey.ToString()) && m.ParentID == int_parentid);
                    // The list holds only menus owned by the signed-in user (UserID equal to the
                    // provider user key) under that parent.
                    DataList_catlist.DataSource = query.ToList();
                    DataList_catlist.DataBind();

                    //当前节点
                    if (!String.IsNullOrEmpty(Request["id"]))
                    {
                        // A non-numeric id stops loading here, and the form fields stay empty.
                        if (!int.TryParse(Request["id"], out int_catid))
                            return;
                        query = bc.Belnovo_Menus.Where(m => m.ID == int_catid);
                        var menu = query.SingleOrDefault();
                        if (menu == null)
                            return;
                        TextBox_Url.Text = menu.Url;
                        TextBox_Name.Text = menu.Name;
                        Label_ID.Text = "当前编辑的菜单ID:" + menu.ID;
                    }
                }
            }
        }
        protected void Button_Return_Click(object sender, EventArgs e)
        {
            Response.Redirect("MenuForm.aspx?cid=" + Request["cid"]);
        }
        protected void Button_Save_Click(object sender, EventArgs e)
        {
            using (var bc = new EvreTraDataClassesDataContext())
            {
                if (!int.TryParse(Request["id"], out int_catid))
                    int_catid = 0;

                int int_parentid;
                if (!int.TryParse(Request["cid"], out int_parentid))
                    int_parentid = 0;

                // An id that is missing, non-numeric or 0 means insert; any other value updates
                // the row with that ID if it exists and does nothing if it does not.
                if (int_catid == 0)
                {
                    //添加栏目
                    var cat = new Belnovo_Menu();
                    cat.ID = int_catid;
                    cat.Name = TextBox_Name.Text;
                    cat.Url = TextBox_Url.Text;
                    // ParentID is set only on insert, so editing a menu never moves it to another
                    // parent.
                    cat.ParentID = int_parentid;
                    cat.UserID = new Guid(System.Web.Security.Membership.GetUser(HttpContext.Current.User.Identity.Name).ProviderUserKey.ToString());
                    bc.Belnovo_Menus.InsertOnSubmit(cat);
                }
                else
                {
                    // 更新栏目
                    var cat = bc.Belnovo_Menus.Where(m => m.ID == int_catid).SingleOrDefault();
                    if (cat != null)
                    {
                        cat.ID = int_catid;
                        cat.Name = TextBox_Name.Text;
                        cat.Url = TextBox_Url.Text;
                        // An update also assigns the menu to the current user.
                        cat.UserID = new Guid(System.Web.Security.Membership.GetUser(HttpContext.Current.User.Identity.Name).ProviderUserKey.ToString());
                    }
                }

                bc.SubmitChanges();
                // Redirecting to the same URL reloads the page as a fresh request, so the list is
                // rebound and includes the saved row.
                Response.Redirect(Request.Url.AbsoluteUri);
            }
        }
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            using (var bc = new EvreTraDataClassesDataContext())
            {
                if (!int.TryParse(Request["id"], out int_catid))
                    return;
                // Selects the menu itself and the rows whose ParentID equals its ID, one level
                // deep.
                var cats = bc.Belnovo_Menus.Where(m => m.ParentID == int_catid || m.ID == int_catid).ToList();
                // When no rows match, nothing is submitted and the handler only redirects.
                if (cats != null && cats.Count() > 0)
                {
                    bc.Belnovo_Menus.DeleteAllOnSubmit(cats);
                    bc.SubmitChanges();
                }
                Response.Redirect("MenuForm.aspx?cid=" + Request["cid"]);
            }
        }
    }
}
