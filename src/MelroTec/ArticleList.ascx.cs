/*
 * Admin list of articles whose delete command removes the database row, replaces the article's
 * published page with a short notice and rebuilds the RSS output.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;

namespace evreTra.MelroTec
{
    public partial class ArticleList : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Command_Delete(object sender, CommandEventArgs e)
        {
            using (Web.EvreTraDataClassesDataContext db = new Web.EvreTraDataClassesDataContext())
            {
                var q = db.MelroTec_Articles.SingleOrDefault(a => a.ID == int.Parse(e.CommandArgument.ToString()));
                // An ID with no matching row just rebinds the grid and stops.
                if (q == null)
                {
                    GridView_Art.DataBind();
                    return;
                }
                string rootpath = System.Configuration.ConfigurationManager.AppSettings["RootPath"];
                // With RootPath D:\site\, Path news, ID 42 and PageExt .html this gives
                // D:\site\news/42.html.
                string delpath = rootpath + q.Path + "/" + q.ID + System.Configuration.ConfigurationManager.AppSettings["PageExt"];
                if (File.Exists(delpath)) File.Delete(delpath);
                // The old page is deleted and then rewritten with a short notice, so a file stays
                // at that address.
                File.WriteAllText(delpath, "该文章已被删除");
                if (q != null)
                {
                    db.MelroTec_Articles.DeleteOnSubmit(q);
                    db.SubmitChanges();
                }
                // RSS is rebuilt first for the article's category path, then with no argument.
                TemplateHelper.BuildingRss(q.Path);
                TemplateHelper.BuildingRss();
            }
            // The grid is rebound after the data context is disposed, so it shows the list without
            // the deleted row.
            GridView_Art.DataBind();
        }
    }
}
