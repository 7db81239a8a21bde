/*
 * Checks what the install wizard, run once by the Site fixture at start-up, left behind: the
 * web.config it wrote, the page kept from the mismatched-password attempt, and the login guard on
 * the admin area. The wizard is not run again here, so these tests only read files and request
 * pages.
 */
using System.IO;
using Xunit;

namespace evreTra.Tests
{
    [Collection("site")]
    public class SetupTests
    {
        private readonly Site site;
        public SetupTests(Site site) { this.site = site; }

        [Fact]
        public void WizardWritesSettingsThenSendsOnToAdmin()
        {
            var config = File.ReadAllText(Path.Combine(site.Root, "web.config"));
            // RootPath is the site copy's folder with a trailing slash; SiteName is the value the
            // fixture entered.
            Assert.Contains("key=\"RootPath\" value=\"" + site.Root + "/\"", config);
            Assert.Contains("key=\"SiteName\" value=\"evreTra\"", config);
            // The rest of web.config survives the save, so the site starts again from it.
            Assert.Contains("<add name=\"evreTraConnectionString\"", config);
            Assert.Contains("<add name=\"SqliteMembershipProvider\"", config);
            Assert.Contains("<forms loginUrl=\"~/LoginForm.aspx\" />", config);
            // Once the site is installed, asking for the wizard again sends an anonymous visitor
            // to login, with /admin as the return address.
            Assert.Contains("LoginForm.aspx?ReturnUrl=%2fadmin", new Browser(site.BaseUrl).Get("/Install/Install.aspx").Url);
        }

        [Fact]
        public void WizardStaysOnStepThreeWhenPasswordsDiffer()
        {
            // The page still shows the confirmation box and not yet the site-name box, so the
            // wizard did not move past the password step.
            Assert.Contains("TextBox_Pass2", site.MismatchPage);
            Assert.DoesNotContain("TextBox_SiteName", site.MismatchPage);
        }

        [Fact]
        public void AdminAreaIsRefusedInAnyLetterCaseWithoutLogin()
        {
            // Every casing of the path must redirect to login, so the guard does not depend on the
            // path's exact case.
            foreach (var path in new[] { "/admin", "/admin/MenuForm.aspx", "/ADMIN/MenuForm.aspx", "/Admin/RoleListForm.aspx" })
                Assert.Contains("/LoginForm.aspx?ReturnUrl=", new Browser(site.BaseUrl).Get(path).Url);
        }

        [Fact]
        public void LoginRefusesWrongPasswordThenLogsInAndOut()
        {
            var b = new Browser(site.BaseUrl).Login(Site.Admin, "wrong1");
            Assert.Contains("登陆错误", b.Html);
            b.Login(Site.Admin, Site.Password);
            Assert.Contains("/admin/Default.aspx", b.Url);
            Assert.True(b.Html.Contains("TreeView_Menu"), b.Html);
            b.Click("LinkButton_Logout");
            Assert.EndsWith("/LoginForm.aspx", b.Url);
            Assert.Contains("/LoginForm.aspx?ReturnUrl=", b.Get("/admin/Default.aspx").Url);
            // A return address on this site is followed; one on another site is not.
            Assert.EndsWith("/admin/MenuForm.aspx", b.Login(Site.Admin, Site.Password, "/admin/MenuForm.aspx").Url);
            // The return address here is the login page carrying an off-site ReturnUrl; login
            // still ends on the admin home.
            b.Login(Site.Admin, Site.Password, "/LoginForm.aspx?ReturnUrl=http%3a%2f%2fexample.invalid%2f");
            Assert.Contains("/admin/Default.aspx", b.Url);
        }
    }
}
