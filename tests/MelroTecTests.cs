/*
 * Exercises the MelroTec publishing plug-in end to end. Categories are made through
 * CatDetail.aspx, and articles either through the plug-in's ArticleDetail form or by inserting
 * rows straight into the database with Seed. The tests then read the static HTML, RSS and sitemap
 * files that the plug-in writes under site.Root. Grid commands are fired by pulling a row's
 * __doPostBack target out of the page with RowCommand and passing it to Click. Each test uses its
 * own category path so that folders and rows do not collide on the shared site.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace evreTra.Tests
{
    [Collection("site")]
    public class MelroTecTests
    {
        private const string P = "ctl00$ContentPlaceHolder1$ctl00$";
        private readonly Site site;

        public MelroTecTests(Site site)
        {
            this.site = site;
            site.RegisterPlugIn("MelroTec");
        }

        private static string Page(string name) { return "/admin/PlugInForm.aspx?g=MelroTec&p=" + name; }

        private string Read(string path) { return File.ReadAllText(Path.Combine(site.Root, path)); }

        /// <summary>
        /// CatDetail.aspx is requested as its own page, not through PlugInForm, so its field names
        /// carry no P prefix; saving creates the category row and its folder.
        /// </summary>
        private Browser NewCategory(string name, string path)
        {
            return site.LoggedIn().Get("/admin/MelroTec/CatDetail.aspx").Post("TextBox_Name", name, "TextBox_Path", path,
                "TextBox_ListTemplate", "list.html", "TextBox_PageTemplate", "article.html", "Button_Save", "x");
        }

        /// <summary>
        /// Saves a new article, or edits the one with the given id, then looks its id up by title;
        /// the titles must be unique, because the query returns only the first matching row.
        /// </summary>
        private object SaveArticle(Browser b, string title, string path, object id = null)
        {
            b.Get(Page("ArticleDetail") + (id == null ? "" : "&id=" + id)).Post(P + "TextBox_Title", title, P + "DropDownList_Cat", path,
                P + "TextBox_Source", "evreTra", P + "TextBox_Content", "<p>Body of " + title + "</p>", P + "Button_Save", "x");
            return site.Sql("SELECT ID FROM MelroTec_Article WHERE Title = @p0", title);
        }

        /// <summary>
        /// Inserts rows directly and bypasses the plug-in, so no pages are written for them. Titles
        /// are the path plus 1..count, and each row is dated one more day ahead: Seed("many", 25)
        /// gives many1 to many25.
        /// </summary>
        private void Seed(string path, int count)
        {
            for (int i = 1; i <= count; i++)
                site.Sql("INSERT INTO MelroTec_Article (Title, Path, Date) VALUES (@p0, @p1, @p2)", path + i, path, DateTime.Now.AddDays(i));
        }

        /// <summary>The postback target of a grid row's button, the row found by one of its cells.</summary>
        private static string RowCommand(Browser b, string cell, string button)
        {
            // Non-greedy match from the cell to the first following postback whose target ends in
            // the button name; quotes appear as &#39; in the page. An empty string comes back when
            // nothing matches.
            var m = Regex.Match(b.Html, "<td>" + cell + "</td>.*?__doPostBack\\(&#39;([^&]+" + button + ")&#39;", RegexOptions.Singleline);
            return m.Groups[1].Value;
        }

        [Fact]
        public void CategoryCreateWritesItsFolderThenEditsAndDeletes()
        {
            var b = NewCategory("Notes", "notes");
            // A new category with no articles gets a default.html that holds only the no-articles
            // text.
            Assert.Equal("没有文章", Read("notes/default.html"));
            var id = site.Sql("SELECT ID FROM MelroTec_Category WHERE Path = 'notes'");
            b.Get("/admin/MelroTec/CatDetail.aspx?id=" + id).Post("TextBox_Name", "Notes2", "TextBox_Path", "notes",
                "TextBox_ListTemplate", "list.html", "TextBox_PageTemplate", "article.html", "Button_Save", "x");
            Assert.Equal("Notes2", site.Sql("SELECT Name FROM MelroTec_Category WHERE ID = @p0", id));
            // COUNT(*) comes back from SQLite as a long, hence 0L.
            b.Get("/admin/MelroTec/CatDetail.aspx?id=" + id).Post("Button_Del", "x");
            Assert.Equal(0L, site.Sql("SELECT COUNT(*) FROM MelroTec_Category WHERE ID = @p0", id));
        }

        [Fact]
        public void ArticleSaveWritesItsPageAndRebuildsHomeFeedsAndList()
        {
            var b = NewCategory("News", "news");
            var id = SaveArticle(b, "Launch day", "news");
            // Article pages are named by their id inside the category folder.
            var page = Read("news/" + id + ".html");
            Assert.Contains("<h1>Launch day</h1>", page);
            Assert.Contains("<div><p>Body of Launch day</p></div>", page);
            Assert.Contains("来源: evreTra", page);
            Assert.Contains("stats.ashx", page);
            // A save also rebuilds the site home page, the site and category RSS feeds, and the
            // category list.
            foreach (var file in new[] { "default.html", "rss.xml", "news/rss.xml", "news/default.html" })
                Assert.Contains("Launch day", Read(file));
            // Passing the id edits the same article, so the same page file and all the feeds must
            // show the new title.
            SaveArticle(b, "Launch again", "news", id);
            Assert.Contains("<h1>Launch again</h1>", Read("news/" + id + ".html"));
            foreach (var file in new[] { "default.html", "rss.xml", "news/rss.xml", "news/default.html" })
                Assert.Contains("Launch again", Read(file));
        }

        [Fact]
        public void ArticleListDeleteMarksThePageAndDropsItFromFeeds()
        {
            var b = NewCategory("Gone", "gone");
            var id = SaveArticle(b, "Gone away", "gone");
            b.Get(Page("ArticleList"));
            Assert.Contains("p=ArticleDetail&amp;id=" + id + "\">Gone away</a>", b.Html);
            // The grid row is found by its id cell. Deleting overwrites the article page with the
            // deleted-article text instead of removing the file.
            b.Click(RowCommand(b, id.ToString(), "LinkButton_Delete"));
            Assert.Equal("该文章已被删除", Read("gone/" + id + ".html"));
            Assert.DoesNotContain("Gone away", Read("rss.xml"));
            Assert.DoesNotContain("Gone away", Read("gone/rss.xml"));
        }

        [Fact]
        public void CategoryCommandsWriteListPagesArticlePagesAndSitemap()
        {
            var b = NewCategory("Many", "many");
            Seed("many", 25);
            // The list pages count down towards the oldest articles: default.html holds many25,
            // has no Home link and points Next to default-2.html and End to default-1.html;
            // default-1.html points Home and Previous back and has no Next.
            b.Get(Page("Cat")).Click(RowCommand(b, "many", "LinkButton_List"));
            var first = Read("many/default-1.html");
            Assert.Contains("<a href=\"default.html\">Home</a>", first);
            Assert.Contains("<a href=\"default-2.html\">Previous</a>", first);
            Assert.DoesNotContain(">Next<", first);
            var last = Read("many/default.html");
            Assert.Contains("many25", last);
            Assert.Contains("<a href=\"default-2.html\">Next</a>", last);
            Assert.Contains("<a href=\"default-1.html\">End</a>", last);
            Assert.DoesNotContain(">Home<", last);
            Assert.Contains(">End<", Read("many/default-2.html"));
            // These commands write each article page of the category and its sitemap.xml; the
            // seeded rows had no pages until now.
            b.Click(RowCommand(b, "many", "LinkButton_Page"));
            b.Click(RowCommand(b, "many", "LinkButton_SiteMap"));
            var sitemap = Read("many/sitemap.xml");
            // group_concat returns all of the category's ids as one comma-separated string.
            foreach (var id in site.Sql("SELECT group_concat(ID) FROM MelroTec_Article WHERE Path = 'many'").ToString().Split(','))
            {
                Assert.Contains("<h1>many", Read("many/" + id + ".html"));
                Assert.Contains("/many/" + id + ".html</loc>", sitemap);
            }
        }

        [Fact]
        public void HomePageBuildShowsListHelperLists()
        {
            Seed("helper", 4);
            // The shipped home template is swapped for one that only prints ListHelper results;
            // the finally block restores it so later tests see it unchanged.
            var template = Path.Combine(site.Root, "template/default.html");
            var shipped = File.ReadAllText(template);
            File.WriteAllText(template, "<ad:foreach collection=\"#ListHelper.Top(2)#\" var=\"a\">top:#a.Title#;</ad:foreach>" +
                "<ad:foreach collection=\"#ListHelper.Cat('helper', 3)#\" var=\"a\">cat:#a.Title#;</ad:foreach>" +
                "<ad:foreach collection=\"#ListHelper.Relations(3)#\" var=\"a\">rel;</ad:foreach>");
            try
            {
                var b = site.LoggedIn().Get(Page("default")).Click("LinkButton_BuildingDefaultPage");
                Assert.Contains("首页生成完毕", b.Html);
                var home = Read("default.html");
                // Top(2) and Cat('helper', 3) put the last seeded rows first, helper4 ahead of
                // helper3. Relations(3) is checked only by count, with three items.
                Assert.Contains("top:helper4;top:helper3;cat:helper4;cat:helper3;cat:helper2;rel;rel;rel;", home);
            }
            finally
            {
                File.WriteAllText(template, shipped);
            }
        }

        [Fact]
        public void CommentPageListsComments()
        {
            // Aid ties the comment to article 1; the admin grid shows the name and the comment in
            // adjacent cells.
            site.Sql("INSERT INTO MelroTec_Comment (Name, Comment, Aid) VALUES ('reader', 'Nice article', 1)");
            var b = site.LoggedIn().Get(Page("Comment"));
            Assert.Contains("<td>reader</td><td>Nice article</td>", b.Html);
        }
    }
}
