/*
 * Runs a five-step setup wizard in a MultiView, with each button moving to the next view when its
 * step succeeds. Step one checks that the configured database connection opens, and step two
 * installs the ASP.NET application services into the named database and creates the Admin role.
 * Step three creates the first member and adds it to that role. Step four runs the script in
 * Install/sql.txt and writes RootPath, SiteName and SiteUrl to appSettings, after which any
 * request to this page is sent to the admin area.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace evreTra.Web.Install
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //站点参数已写入配置，安装已完成
            if (!String.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["RootPath"]))
            {
                // A non-empty RootPath marks setup as finished, because only the last step writes
                // it.
                Response.Redirect("~/admin");
                return;
            }
        }
        protected void Button_To2_Click(object sender, EventArgs e)
        {
            using (var conn = EvreTraDataClassesDataContext.CreateConnection())
            {
                try
                {
                    conn.Open();
                    // The view advances only if Open succeeds; otherwise the exception message is
                    // shown and step one stays active.
                    MultiView_Setup.SetActiveView(View_Step2);
                }
                catch (Exception ex)
                {
                    Label_Resault.Text = ex.Message;
                }
                finally
                {
                    // Closes the connection only if Open left it in a state other than Closed.
                    if (conn.State != System.Data.ConnectionState.Closed)
                        conn.Close();
                }
            }
        }
        protected void Button_To3_Click(object sender, EventArgs e)
        {
            // SqlFeatures.All installs every application-service feature into the database named
            // in TextBox_DB, reached through the evreTraConnectionString connection string.
            System.Web.Management.SqlServices.Install(
                TextBox_DB.Text.Trim(),
                System.Web.Management.SqlFeatures.All,
                System.Configuration.ConfigurationManager.ConnectionStrings["evreTraConnectionString"].ConnectionString);

            System.Web.Security.Roles.CreateRole("Admin");

            MultiView_Setup.SetActiveView(View_Step3);
        }
        protected void Button_To4_Click(object sender, EventArgs e)
        {
            var uName = TextBox_Name.Text.Trim();
            var uPass = TextBox_Pass.Text.Trim();
            var uPass2 = TextBox_Pass2.Text.Trim();
            var uEmail = TextBox_Email.Text.Trim();
            var uQ = TextBox_Question.Text.Trim();
            var uA = TextBox_Answer.Text.Trim();
            var iCreateOK = System.Web.Security.MembershipCreateStatus.ProviderError;

            // Mismatched passwords end the click with no message, and step three stays shown.
            if (uPass != uPass2)
                return;

            System.Web.Security.Membership.CreateUser(uName, uPass, uEmail, uQ, uA, true, out iCreateOK);

            if (iCreateOK == System.Web.Security.MembershipCreateStatus.Success)
            {

                System.Web.Security.Roles.AddUserToRole(uName, "Admin");
                TextBox_Url.Text = "http://" + HttpContext.Current.Request.Url.Host + HttpContext.Current.Request.ApplicationPath;
                MultiView_Setup.SetActiveView(View_Step4);
            }
        }
        protected void Button_To5_Click(object sender, EventArgs e)
        {
            using (var conn = EvreTraDataClassesDataContext.CreateConnection())
            {
                var cmd = conn.CreateCommand();
                conn.Open();
                cmd.CommandType = System.Data.CommandType.Text;
                // The whole file is sent as a single command text.
                cmd.CommandText = System.IO.File.ReadAllText(Server.MapPath("~/Install/sql.txt"));
                cmd.ExecuteNonQuery();
                conn.Close();
            }

            //添加站点的参数配置
            var configuration = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
            var settings = (System.Configuration.AppSettingsSection)configuration.GetSection("appSettings");
            // Server.MapPath("/") maps the site root, which differs from the application folder
            // when the application runs in a virtual directory.
            settings.Settings.Add("RootPath", Server.MapPath("/"));
            settings.Settings.Add("SiteName", TextBox_SiteName.Text.Trim());
            settings.Settings.Add("SiteUrl", TextBox_Url.Text.Trim());
            // Once the configuration is saved with RootPath, the check in Page_Load redirects
            // later visits away from the wizard.
            WebConfig.Save(configuration);

            MultiView_Setup.SetActiveView(View_Step5);
        }
        protected void Button_Finish_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/admin");
        }
    }
}
