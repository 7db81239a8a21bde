/*
 * Master page for the admin area that shows how long the request took from Page_Init to Render. It
 * builds a menu tree from Belnovo_Menus that loads each level only when that level is expanded,
 * and it signs the user out on request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace evreTra.Web.Admin
{
    public partial class Admin : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Set in Page_Init and read in Render, so the displayed time covers the page lifecycle
        /// between those two points.
        /// </summary>
        private DateTime startTime;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
                return;
            // On the first request only, the root node declared in markup is given its direct
            // children.
            TreeView_Menu_Bind(TreeView_Menu.Nodes[0]);
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            startTime = DateTime.Now;
        }
        protected override void Render(HtmlTextWriter writer)
        {
            lbTime.Text = string.Format("页面执行时间：{0}　秒", (DateTime.Now - startTime).TotalSeconds);
            base.Render(writer);
        }
        private void TreeView_Menu_Bind(TreeNode node)
        {
            using (var bc = new EvreTraDataClassesDataContext())
            {
                // Only the direct children of node are loaded, by matching ParentID against the
                // node's Value, which must parse as an integer; each child is marked
                // PopulateOnDemand, so its own children are fetched through
                // TreeView_Menu_TreeNodePopulate when it is expanded.
                var nodes = bc.Belnovo_Menus.Where(m => m.ParentID == int.Parse(node.Value)).ToList();

                foreach (var m in nodes)
                {
                    var subnode = new TreeNode();
                    subnode.Text = m.Name;
                    subnode.NavigateUrl = m.Url;
                    subnode.Value = m.ID.ToString();
                    subnode.PopulateOnDemand = true;
                    node.ChildNodes.Add(subnode);
                }
            }
        }
        protected void TreeView_Menu_TreeNodePopulate(object sender, TreeNodeEventArgs e)
        {
            TreeView_Menu_Bind(e.Node);
        }

        protected void LinkButton_Logout_Click(object sender, EventArgs e)
        {
            System.Web.Security.FormsAuthentication.SignOut();
            this.Response.Redirect("~/LoginForm.aspx");
        }
    }
}
