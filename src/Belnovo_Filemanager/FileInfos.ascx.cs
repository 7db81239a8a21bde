/*
 * Shows and edits a text file under the site root, chosen by the URL-encoded f query value. On the
 * first request it either loads that file into the content box or, without f, enables the path box
 * prefilled from the URL-encoded q value; saving writes the box back and redirects to the plugin
 * page. Reading and writing both go through ResolveSitePath.
 */
using System;
using System.Web;

namespace evreTra.Belnovo_Filemanager
{
    public partial class FileInfos : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string path = System.Web.HttpUtility.UrlDecode(Request["f"], System.Text.Encoding.UTF8);

            if (Page.IsPostBack)
                return;

            if (string.IsNullOrEmpty(path))
            {
                TextBox_Path.Enabled = true;
                TextBox_Path.Text = System.Web.HttpUtility.UrlDecode(Request["q"], System.Text.Encoding.UTF8);
            }
            else
            {
                TextBox_Path.Text = path;
                TextBox_Content.Text = System.IO.File.ReadAllText(ResolveSitePath(path));
            }
        }

        private string ResolveSitePath(string path)
        {
            string root = System.IO.Path.GetFullPath(Server.MapPath("/"));
            // The separator is appended so the prefix test covers whole folders: root C:\web
            // becomes C:\web\, and C:\web2\a.txt then fails to match.
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                root += System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(path);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new Exception("非法路径");
            return full;
        }

        protected void Button_Save_Click(object sender, EventArgs e)
        {
            string target = ResolveSitePath(TextBox_Path.Text.Trim());
            System.IO.File.WriteAllText(target, TextBox_Content.Text.Trim(), System.Text.Encoding.UTF8);
            Response.Redirect("~/admin/PlugInForm.aspx?g=Belnovo_Filemanager");
        }
    }
}
