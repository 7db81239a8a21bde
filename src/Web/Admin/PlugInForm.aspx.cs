/*
 * Hosts an admin plugin: the g query value selects a plugin row by its Path, and p names a user
 * control in that plugin's folder, defaulting to the plugin's DefaultPage. The control is loaded
 * on every request, postbacks included, so its own events can fire.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace evreTra.Web.Admin
{
    public partial class PlugInForm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            using (EvreTraDataClassesDataContext db = new EvreTraDataClassesDataContext())
            {
                var PluginName = Request["g"];
                if (string.IsNullOrEmpty(PluginName))
                {
                    Label_Message.Text = "没有找到相应的插件,请重试";
                    Title = "错误";
                    return;
                }
                var q = db.Belnovo_Plugins.Where(p => p.Path == PluginName);
                // SingleOrDefault throws if two plugins share a path, and that call sits outside
                // the try.
                var plugIn = q.SingleOrDefault();

                if (plugIn == null)
                {
                    Label_Message.Text = "没有找到相应的插件,请重试";
                    Title = "错误";
                    return;
                }
                try
                {
                    var p = Request["p"];
                    if (string.IsNullOrEmpty(p))
                        p = plugIn.DefaultPage;
                    // With g Belnovo_Filemanager and p FileInfos this loads
                    // ~\admin\Belnovo_Filemanager\FileInfos.ascx.
                    Control c = this.LoadControl("~\\admin\\"+plugIn.Path + "\\" + p + ".ascx");
                    PlaceHolder_PlugIn.Controls.Add(c);
                    Title = plugIn.Name;
                }
                catch (Exception ex)
                {
                    // Load failures show the full exception text in the message label.
                    Label_Message.Text = ex.ToString();
                }
            }
        }
    }
}
