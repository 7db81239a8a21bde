/*
 * Edits one article category, chosen by the id query value, or creates one when id is absent. A
 * category row holds a name, a folder path and two template texts; creating one also makes its
 * folder under RootPath with a placeholder default page. Page_Load fills the form only on the
 * first request, so Save reads back the posted edits, and the delete button is hidden when
 * creating.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace evreTra.MelroTec
{
    public partial class CatDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;
            if (string.IsNullOrEmpty(Request["id"]))
            {
                Title = "新建分类";
                Button_Del.Visible = false;
            }
            else
            {
                // A non-numeric id makes int.Parse throw.
                int cid = int.Parse(Request["id"]);
                using (Web.EvreTraDataClassesDataContext db = new Web.EvreTraDataClassesDataContext())
                {
                    var q = db.MelroTec_Categories.Where(c => c.ID == cid);
                    var r = q.SingleOrDefault();
                    if (r == null)
                    {
                        Title = "无此分类";
                        // An unknown id leaves the form empty; a later save then finds no row and
                        // writes nothing.
                        return;
                    }
                    TextBox_Name.Text = r.Name;
                    TextBox_Path.Text = r.Path;
                    TextBox_ListTemplate.Text = r.ListTemplate;
                    TextBox_PageTemplate.Text = r.PageTemplate;
                    Title = r.Name;
                    // The path box is locked in edit mode, since a category's path names its
                    // folder under RootPath.
                    TextBox_Path.Enabled = false;
                }

            }
        }

        protected void Button_Save_Click(object sender, EventArgs e)
        {
            using (Web.EvreTraDataClassesDataContext db = new Web.EvreTraDataClassesDataContext())
            {
                Web.MelroTec_Category cat;
                if (string.IsNullOrEmpty(Request["id"]))
                {
                    cat = new Web.MelroTec_Category();
                    cat.Name = TextBox_Name.Text.Trim();
                    // Slashes are stripped so the path is a single folder name: news/sub becomes
                    // newssub.
                    cat.Path = TextBox_Path.Text.Trim().Replace("\\","").Replace("/","");
                    cat.ListTemplate = TextBox_ListTemplate.Text.Trim();
                    cat.PageTemplate = TextBox_PageTemplate.Text.Trim();
                    db.MelroTec_Categories.InsertOnSubmit(cat);
                    string path = System.Configuration.ConfigurationManager.AppSettings["RootPath"] + cat.Path;
                    // The folder and default page are created before SubmitChanges, so they remain
                    // on disk if the insert then fails.
                    if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                    // The default page is joined with a backslash and written only if missing, so
                    // an existing page is kept.
                    string defaultPath = path + "\\" + "default" + System.Configuration.ConfigurationManager.AppSettings["PageExt"];
                    if (!File.Exists(defaultPath)) File.WriteAllText(defaultPath, "没有文章");     
                }
                else
                {
                    cat = db.MelroTec_Categories.SingleOrDefault(c => c.ID == int.Parse(Request["id"]));
                    if (cat != null)
                    {
                        cat.Name = TextBox_Name.Text.Trim();
                        cat.Path = TextBox_Path.Text.Trim().Replace("\\", "").Replace("/", "");
                        cat.ListTemplate = TextBox_ListTemplate.Text.Trim();
                        cat.PageTemplate = TextBox_PageTemplate.Text.Trim();
                    }
                }

                // Inserts the new row or saves the edits; with an unknown id nothing is pending
                // and nothing is written.
                db.SubmitChanges();
            }

        }

        protected void Button_Del_Click(object sender, EventArgs e)
        {
            using (Web.EvreTraDataClassesDataContext db = new Web.EvreTraDataClassesDataContext())
            {
                var q = db.MelroTec_Categories.SingleOrDefault(c => c.ID == int.Parse(Request["id"]));
                if (q != null)
                {
                    // Only the row is removed; the category folder and its files stay on disk.
                    db.MelroTec_Categories.DeleteOnSubmit(q);
                    db.SubmitChanges();
                }
            }
        }
    }
}
