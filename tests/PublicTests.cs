/*
 * Checks the pages open to anonymous visitors: registration, title search and the stats.ashx visit
 * counter. Each test uses a fresh Browser or a raw HttpWebRequest with no login, then checks the
 * HTML it gets back or the rows stored in the site's database through site.Sql.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace evreTra.Tests
{
    [Collection("site")]
    public class PublicTests
    {
        private readonly Site site;
        public PublicTests(Site site) { this.site = site; }

        [Fact]
        public void RegisterCreatesAndSignsInOnlyNewNamesWithMatchingPasswords()
        {
            // A successful registration ends on the site root and sets the AUTH cookie, so the new
            // user is signed in.
            var b = new Browser(site.BaseUrl).Register("frank");
            Assert.Equal(site.BaseUrl + "/", b.Url);
            Assert.Contains("AUTH=", b.Cookies.GetCookieHeader(new Uri(site.BaseUrl)));
            Assert.Equal(1L, site.Sql("SELECT COUNT(*) FROM Users WHERE Username = 'frank'"));
            // Same name with a different email: the membership provider's DuplicateUserName status
            // shows on the page.
            b = new Browser(site.BaseUrl).Get("/RegisterForm.aspx").Post("TextBox_Name", "frank", "TextBox_Email", "other@example.com",
                "TextBox_Pass", Site.Password, "TextBox_Pass2", Site.Password, "TextBox_Question", "q", "TextBox_Answer", "a", "Button_Register", "x");
            Assert.Contains("DuplicateUserName", b.Html);
            // Registering with the extra password argument must leave no row for gina.
            new Browser(site.BaseUrl).Register("gina", "other1");
            Assert.Equal(0L, site.Sql("SELECT COUNT(*) FROM Users WHERE Username = 'gina'"));
        }

        [Fact]
        public void SearchListsOnlyMatchingTitles()
        {
            site.Sql("INSERT INTO MelroTec_Article (Title, Path, Date) VALUES ('Hello World', 'search', @p0), ('Other news', 'search', @p0)", DateTime.Now);
            var id = site.Sql("SELECT ID FROM MelroTec_Article WHERE Title = 'Hello World'");
            var b = new Browser(site.BaseUrl).Get("/SearchForm.aspx?q=Hello");
            // Result links are absolute, built from the site URL, the article's path and its id.
            Assert.Contains("<a href='" + site.BaseUrl + "/search/" + id + ".html'>Hello World</a>", b.Html);
            Assert.DoesNotContain("Other news", b.Html);
            // Without q the page lists nothing at all.
            Assert.DoesNotContain("<li>", b.Get("/SearchForm.aspx").Html);
        }

        [Fact]
        public void StatsStoresOneVisit()
        {
            // The referer query parameter is stored as Referer and the HTTP Referer header as
            // Page; a local request is logged as 127.0.0.1.
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "/stats.ashx?referer=http%3A%2F%2Fexample.com%2F");
            request.Referer = site.BaseUrl + "/news/1.html";
            request.UserAgent = "stats-test";
            request.GetResponse().Dispose();
            Assert.Equal(1L, site.Sql("SELECT COUNT(*) FROM Belnovo_Stat WHERE UserAgent = 'stats-test' AND IP = '127.0.0.1' " +
                "AND Page = @p0 AND Referer = 'http://example.com/' AND LogTime IS NOT NULL", site.BaseUrl + "/news/1.html"));
            // With neither a Referer header nor a parameter, the visit is still stored, with Page
            // left NULL.
            request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "/stats.ashx");
            request.UserAgent = "stats-direct";
            request.GetResponse().Dispose();
            Assert.Equal(1L, site.Sql("SELECT COUNT(*) FROM Belnovo_Stat WHERE UserAgent = 'stats-direct' AND Page IS NULL"));
        }
    }
}
