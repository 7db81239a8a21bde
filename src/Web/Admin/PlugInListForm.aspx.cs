/*
 * Lists Belnovo_Plugins in a repeater, adds a plugin from the path and name boxes, and deletes one
 * through a repeater command whose argument is its Id. After each change the repeater is rebound
 * from a fresh query in its own data context.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace evreTra.Web.Admin
{
    public partial class PlugInListForm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on first load keeps the repeater's items for postbacks that raise
            // ItemCommand.
            if (!this.Page.IsPostBack)
                bind();
        }

        private void bind()
        {
            using (var bc = new EvreTraDataClassesDataContext())
            {
                Repeater_PlugInList.DataSource = bc.Belnovo_Plugins.ToList();
                Repeater_PlugInList.DataBind();
            }
        }
        protected void Button_Save_Click(object sender, EventArgs e)
        {
            using (var bc = new EvreTraDataClassesDataContext())
            {
                var p = new Belnovo_Plugin();
                p.Path = TextBox_Path.Text.Trim();
                p.Name = TextBox_Name.Text.Trim();
                // Every new plugin gets "default" as its DefaultPage.
                p.DefaultPage = "default";
                bc.Belnovo_Plugins.InsertOnSubmit(p);
                bc.SubmitChanges();
            }
            TextBox_Name.Text = "";
            TextBox_Path.Text = "";
            bind();
        }
        protected void Repeater_PlugInList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            using (var bc = new EvreTraDataClassesDataContext())
            {
                // CommandArgument must parse as an int; an Id that matches no row leaves the table
                // unchanged.
                int i = int.Parse(e.CommandArgument.ToString());
                var p = bc.Belnovo_Plugins.Where(s => s.Id == i).SingleOrDefault();
                if (p != null)
                {
                    bc.Belnovo_Plugins.DeleteOnSubmit(p);
                    bc.SubmitChanges();
                }
            }
            bind();
        }
    }
}
