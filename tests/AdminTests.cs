/*
 * These tests drive the admin pages of a running site through Browser, acting as the logged-in
 * admin. They post Web Forms fields by their full control names, then check the outcome in the
 * returned HTML, in the database through site.Sql, and, for settings, in web.config on disk. All
 * tests share one Site fixture through the "site" collection, so they act on one database and one
 * config file. Each test leaves what it creates visible to the others, which matters wherever a
 * test counts whole tables.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace evreTra.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        /// <summary>
        /// This is the name prefix Web Forms gives to controls inside the master page's content
        /// placeholder. Pages whose fields are posted without it do not nest them there.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolder1$";
        private readonly Site site;
        public AdminTests(Site site) { this.site = site; }

        [Fact]
        public void MenusAddChildEditAndDeleteWithChildren()
        {
            // Posting a submit button's name with any value, here "x", is what makes Web Forms
            // raise that button's Click.
            var b = site.LoggedIn().Get("/admin/MenuForm.aspx").Post(P + "TextBox_Name", "Articles", P + "TextBox_Url", "/news/", P + "Button_Save", "x");
            Assert.Matches("TreeView_Menu[^>]*>Articles<", b.Html);
            var id = site.Sql("SELECT ID FROM Belnovo_Menu WHERE Name = 'Articles'");
            b.Get("/admin/MenuForm.aspx?cid=" + id).Post(P + "TextBox_Name", "Child", P + "TextBox_Url", "/c/", P + "Button_Save", "x");
            Assert.Equal(id.ToString(), site.Sql("SELECT ParentID FROM Belnovo_Menu WHERE Name = 'Child'").ToString());
            // cid names the parent, so Grand is saved under Child, which sits under Articles.
            b.Get("/admin/MenuForm.aspx?cid=" + site.Sql("SELECT ID FROM Belnovo_Menu WHERE Name = 'Child'")).Post(P + "TextBox_Name", "Grand", P + "TextBox_Url", "/g/", P + "Button_Save", "x");
            // Pairs are collected in page order as name plus href. The expected order shows that
            // each parent is rendered before its child.
            var tree = Regex.Matches(b.Get("/admin/Default.aspx").Html, "href=\"([^\"]*)\"[^>]*>(Articles|Child|Grand)<").Cast<Match>().Select(m => m.Groups[2].Value + m.Groups[1].Value);
            Assert.Equal(new[] { "Articles/news/", "Child/c/", "Grand/g/" }, tree);
            // Passing cid=0 with an existing id edits that row in place, renaming Articles to
            // News.
            b.Get("/admin/MenuForm.aspx?cid=0&id=" + id).Post(P + "TextBox_Name", "News", P + "TextBox_Url", "/n/", P + "Button_Save", "x");
            Assert.Equal("/n/", site.Sql("SELECT Url FROM Belnovo_Menu WHERE Name = 'News'"));
            // A non-numeric id must delete nothing, so News is still counted once.
            b.Get("/admin/MenuForm.aspx?cid=0&id=x").Post(P + "Button_Delete", "x");
            Assert.Equal(1L, site.Sql("SELECT COUNT(*) FROM Belnovo_Menu WHERE Name = 'News'"));
            b.Get("/admin/MenuForm.aspx?cid=0&id=" + id).Post(P + "Button_Delete", "x");
            // Grand is left out of the count, so the test does not decide whether a grandchild
            // goes too. Child must go with its parent, and no other menu rows may remain.
            Assert.Equal(0L, site.Sql("SELECT COUNT(*) FROM Belnovo_Menu WHERE Name <> 'Grand'"));
        }

        [Fact]
        public void UserListShowsEveryUserAcrossPages()
        {
            // Each registration uses a fresh Browser with its own cookies, so it does not disturb
            // the admin session.
            for (int i = 0; i < 11; i++)
                new Browser(site.BaseUrl).Register("list" + i);
            var b = site.LoggedIn().Get("/admin/AccountListForm.aspx");
            var shown = Regex.Matches(b.Html, "username=([^\"']+)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // With at least 12 users (the 11 here plus the admin), the first page of the grid
            // holds exactly 10 entries.
            Assert.Equal(10, shown.Count);
            // Page$2 is the postback argument the GridView pager uses for its second page.
            b.Click("GridView_UserList", "Page$2");
            shown.AddRange(Regex.Matches(b.Html, "username=([^\"']+)").Cast<Match>().Select(m => m.Groups[1].Value));
            // The two pages together must show every row of Users. This holds only while the table
            // has no more users than two pages can hold.
            Assert.Equal(Convert.ToInt32(site.Sql("SELECT COUNT(*) FROM Users")), shown.Distinct().Count());
        }

        [Fact]
        public void UserDetailSavesEmailDescriptionApprovalAndRoles()
        {
            new Browser(site.BaseUrl).Register("dora");
            var b = site.LoggedIn().Get("/admin/AccountDetailForm.aspx?username=dora")
                .Post("TextBox_Email", "d@example.org", "TextBox_Description", "editor", "CheckBoxList_Role$0", "Admin", "Button_Save", "x");
            Assert.Equal("d@example.org", site.Sql("SELECT Email FROM Users WHERE Username = 'dora'"));
            Assert.Equal("editor", site.Sql("SELECT Comment FROM Users WHERE Username = 'dora'"));
            Assert.Equal(false, site.Sql("SELECT IsApproved FROM Users WHERE Username = 'dora'"));
            Assert.Equal(1L, site.Sql("SELECT COUNT(*) FROM UsersInRoles WHERE Username = 'dora' AND Rolename = 'Admin'"));
            // This post omits the role box, so the role is removed. Email is sent again because
            // Form carries only hidden inputs, not text boxes.
            b.Post("TextBox_Email", "d@example.org", "CheckBox_Active", "on", "Button_Save", "x");
            Assert.Equal(0L, site.Sql("SELECT COUNT(*) FROM UsersInRoles WHERE Username = 'dora'"));
            Assert.Equal(true, site.Sql("SELECT IsApproved FROM Users WHERE Username = 'dora'"));
        }

        [Fact]
        public void OwnPasswordChangesOnlyWithTheRightOldPassword()
        {
            // This is the naming-container prefix of the fields in the ChangePassword control's
            // template.
            const string C = P + "ChangePassword1$ChangePasswordContainerID$";
            var b = site.LoggedIn().Get("/admin/AccountForm.aspx")
                .Post(C + "CurrentPassword", "wrong1", C + "NewPassword", "secret2", C + "ConfirmNewPassword", "secret2", C + "ChangePasswordPushButton", "x");
            Assert.Contains("Password incorrect or New Password invalid", b.Html);
            b.Post(C + "CurrentPassword", Site.Password, C + "NewPassword", "secret2", C + "ConfirmNewPassword", "secret2", C + "ChangePasswordPushButton", "x");
            // A fresh Browser logging in with the new password and landing on the admin home page
            // proves that the change took.
            Assert.Contains("/admin/Default.aspx", new Browser(site.BaseUrl).Login(Site.Admin, "secret2").Url);
            // The original password is restored, because every other test logs in through
            // site.LoggedIn with Site.Password.
            b.Get("/admin/AccountForm.aspx")
                .Post(C + "CurrentPassword", "secret2", C + "NewPassword", Site.Password, C + "ConfirmNewPassword", Site.Password, C + "ChangePasswordPushButton", "x");
            Assert.Contains("/admin/Default.aspx", site.LoggedIn().Url);
        }

        [Fact]
        public void RolesAddOnlyNewNamesAndDelete()
        {
            var b = site.LoggedIn().Get("/admin/RoleListForm.aspx").Post(P + "TextBox_RoleName", "Editor", P + "Button_Add", "x");
            b.Post(P + "TextBox_RoleName", "Editor", P + "Button_Add", "x").Post(P + "TextBox_RoleName", " ", P + "Button_Add", "x");
            // Two roles means Editor plus the one role already present. The repeated Editor and
            // the blank name must both have been refused.
            Assert.Equal(2L, site.Sql("SELECT COUNT(*) FROM Roles"));
            // Click follows the first postback link whose target contains this text, so ctl03 must
            // be the row holding Editor.
            b.Click("ctl03$LinkButton_Delete");
            Assert.Equal(0L, site.Sql("SELECT COUNT(*) FROM Roles WHERE Rolename = 'Editor'"));
            Assert.DoesNotContain("Editor", b.Html);
        }

        [Fact]
        public void SettingsAddOnlyNewFilledKeysEditAndDelete()
        {
            var config = Path.Combine(site.Root, "web.config");
            // Web.config is read from disk after each post to see what WebConfig.Save wrote there.
            var b = site.LoggedIn().Get("/admin/AppConfigListForm.aspx").Post(P + "TextBox_Key", "Foo", P + "TextBox_Value", "Bar", P + "Button_Add", "x");
            // A second Foo and a key with an empty value are both expected to be refused.
            b.Post(P + "TextBox_Key", "Foo", P + "TextBox_Value", "Other", P + "Button_Add", "x").Post(P + "TextBox_Key", "Empty", P + "TextBox_Value", "", P + "Button_Add", "x");
            Assert.Contains("<add key=\"Foo\" value=\"Bar\" />", File.ReadAllText(config));
            Assert.DoesNotContain("Empty", File.ReadAllText(config));
            // The setting just added is taken to be the last row, so with three settings the links
            // run Edit$0 to Edit$2 and row is 2.
            var row = Regex.Matches(b.Html, @"Edit\$(\d+)").Count - 1;
            b.Click("GridView_AppSetting", "Edit$" + row);
            var box = Regex.Match(b.Html, "name=\"([^\"]*TextBox1)\"").Groups[1].Value;
            // The update link shares the text box's naming container, so its target is found by
            // swapping TextBox1 for ctl00. The new value Baz is posted with the click.
            b.Click(box.Replace("TextBox1", "ctl00"), null, box, "Baz");
            Assert.Contains("<add key=\"Foo\" value=\"Baz\" />", File.ReadAllText(config));
            b.Click("GridView_AppSetting", "Delete$" + row);
            Assert.DoesNotContain("Foo", File.ReadAllText(config));
        }

        [Fact]
        public void PlugInsAddLinkHostAndDelete()
        {
            var b = site.LoggedIn().Get("/admin/PlugInForm.aspx?g=Sample");
            // The not-found message shows both for an unregistered plugin and, on the next line,
            // for a request with no g parameter.
            Assert.Contains("没有找到相应的插件,请重试", b.Html);
            Assert.Contains("没有找到相应的插件,请重试", b.Get("/admin/PlugInForm.aspx").Html);
            b.Get("/admin/PlugInListForm.aspx").Post(P + "TextBox_Name", "Sample", P + "TextBox_Path", "Sample", P + "Button_Save", "x");
            // The target of the delete link right after the Sample link is captured, with &#39;
            // being the encoded apostrophe. Passing b.Html to Assert.True prints the page if there
            // is no match.
            var delete = Regex.Match(b.Html, @"g=Sample'>Sample</a>\s*<a[^>]*__doPostBack\(&#39;([^&]+)&#39;");
            Assert.True(delete.Success, b.Html);
            Assert.DoesNotContain("没有找到相应的插件", b.Get("/admin/PlugInForm.aspx?g=Sample").Html);
            // The list is reloaded first so that the postback carries that page's own hidden
            // fields.
            b.Get("/admin/PlugInListForm.aspx").Click(delete.Groups[1].Value);
            Assert.Equal(0L, site.Sql("SELECT COUNT(*) FROM Belnovo_Plugin WHERE Path = 'Sample'"));
        }
    }
}
