/*
 * Lets a user upload one file into a directory under the site root. On first load the directory
 * comes from the URL-decoded q query value, which is shown HTML-encoded in Label_Path. On save
 * that text is decoded back and the file is written there, and then the browser is sent to the
 * plug-in admin page.
 */
namespace evreTra.Belnovo_Filemanager
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Text;
    using System.IO;


    public class Upload : System.Web.UI.UserControl
    {
        protected Label Label_Path;
        protected FileUpload FileUpload_File;
        protected Button Button_Save;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
                return;
            Label_Path.Text = HttpUtility.HtmlEncode(HttpUtility.UrlDecode(Request["q"], Encoding.UTF8));
        }

        protected void Button_Save_Click(object sender, EventArgs e)
        {
            String root = Path.GetFullPath(Server.MapPath("/"));
            // The trailing separator keeps the prefix test exact: with root C:\site\, a directory
            // C:\site2\ does not match.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            String dir = Path.GetFullPath(HttpUtility.HtmlDecode(Label_Path.Text.Trim()));
            if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                dir += Path.DirectorySeparatorChar;
            if (!dir.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new Exception("非法路径");
            if (FileUpload_File.HasFile && FileUpload_File.PostedFile.ContentLength > 0)
            {
                // GetFileName drops any folder part of the client's name, so a\b.txt is saved as
                // b.txt in dir.
                String p = Path.GetFullPath(Path.Combine(dir, Path.GetFileName(FileUpload_File.FileName)));
                if (!p.StartsWith(dir, StringComparison.OrdinalIgnoreCase))
                    throw new Exception("非法路径");
                FileUpload_File.SaveAs(p);
                Response.Redirect("~/admin/PlugInForm.aspx?g=Belnovo_Filemanager");
            }
        }


    }
}
