/*
 * Drives the file manager plug-in through its admin pages with a logged-in browser against the
 * shared site: listing folders, editing, creating and uploading files, and refusing paths outside
 * the site root. Page builds each request address, and Local turns site-relative names into the
 * absolute paths the plug-in takes in its f and q parameters. Each test then checks the returned
 * HTML or the file system directly. Every test class runs on one site instance, so files written
 * here stay in place for later tests.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace evreTra.Tests
{
    [Collection("site")]
    public class FileManagerTests
    {
        /// <summary>
        /// Prefix that ASP.NET puts on control names inside the master page's content placeholder;
        /// posted field names need it to match the plug-in form's controls.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolder1$ctl00$";
        private readonly Site site;

        public FileManagerTests(Site site)
        {
            this.site = site;
            // RegisterPlugIn inserts only when the path is missing, so calling it from every test
            // instance is harmless.
            site.RegisterPlugIn("Belnovo_Filemanager");
        }

        private static string Page(string query) { return "/admin/PlugInForm.aspx?g=Belnovo_Filemanager" + query; }

        /// <summary>
        /// Gives an absolute path under the site copy, for example Root + "/images/note.txt" for
        /// "images/note.txt".
        /// </summary>
        private string Local(string path) { return Path.Combine(site.Root, path); }

        // As the listing's links encode it (HttpUtility: lower-case escapes); the site's paths are lower case.
        private string Encoded(string path) { return WebUtility.UrlEncode(Local(path)).ToLowerInvariant(); }

        [Fact]
        public void BrowseListsTheSiteRootAndAFolder()
        {
            var b = site.LoggedIn().Get(Page(""));
            // File entries link to the FileInfos page by f, and folder entries link back to the
            // listing by q; the trailing slash in the link text marks a folder.
            Assert.Contains("&amp;p=FileInfos&amp;f=" + Encoded("web.config") + "\">web.config</a>", b.Html);
            Assert.Contains("&amp;q=" + Encoded("template") + "\">template/</a>", b.Html);
            // Following q into the template folder lists that folder's own files.
            Assert.Contains(">list.html</a>", b.Get(Page("&q=" + WebUtility.UrlEncode(Local("template")))).Html);
        }

        [Fact]
        public void EditShowsAndSavesAFileThenReturnsToTheListing()
        {
            File.WriteAllText(Local("images/note.txt"), "old text");
            var b = site.LoggedIn().Get(Page("&p=FileInfos&f=" + WebUtility.UrlEncode(Local("images/note.txt"))));
            Assert.Contains("old text</textarea>", b.Html);
            // The button field must be present for the save to fire; after saving, the browser
            // ends on the bare listing, which the URL check confirms.
            b.Post(P + "TextBox_Content", "new text", P + "Button_Save", "x");
            Assert.Equal("new text", File.ReadAllText(Local("images/note.txt")));
            Assert.EndsWith(Page(""), b.Url);
        }

        [Fact]
        public void NewFileIsCreatedInsideTheSiteAndRefusedOutside()
        {
            var b = site.LoggedIn().Get(Page("&p=FileInfos&q=" + WebUtility.UrlEncode(Local("images"))));
            // Only the part of the page after TextBox_Path is searched, so the new-file form's
            // path box must not be disabled.
            Assert.DoesNotContain("disabled", b.Html.Substring(b.Html.IndexOf("TextBox_Path")));
            b.Post(P + "TextBox_Path", Local("images/new.txt"), P + "TextBox_Content", "created", P + "Button_Save", "x");
            Assert.Equal("created", File.ReadAllText(Local("images/new.txt")));
            // A unique name in the system temp folder lies outside site.Root, so the save must be
            // refused and no file may appear there.
            var outside = Path.Combine(Path.GetTempPath(), "evretra-outside-" + Guid.NewGuid().ToString("N") + ".txt");
            b.Get(Page("&p=FileInfos&q=" + WebUtility.UrlEncode(Local("images"))))
                .Post(P + "TextBox_Path", outside, P + "TextBox_Content", "x", P + "Button_Save", "x");
            Assert.Contains("非法路径", b.Html);
            Assert.False(File.Exists(outside));
        }

        [Fact]
        public void UploadLandsInAFolderInsideTheSiteAndIsRefusedOutside()
        {
            // The ampersand in R&D checks that the folder name survives URL encoding in q and HTML
            // encoding (&amp;) on the page.
            Directory.CreateDirectory(Local("images/R&D"));
            var b = site.LoggedIn().Get(Page("&p=Upload&q=" + WebUtility.UrlEncode(Local("images/R&D"))));
            Assert.Contains("images/R&amp;D</span>", b.Html);
            b.PostFile(P + "FileUpload_File", "up.txt", "uploaded", P + "Button_Save", "x");
            Assert.Equal("uploaded", File.ReadAllText(Local("images/R&D/up.txt")));
            // The temp folder itself is outside the site, so the upload must be refused before
            // anything is written.
            b.Get(Page("&p=Upload&q=" + WebUtility.UrlEncode(Path.GetTempPath())))
                .PostFile(P + "FileUpload_File", "evretra-up.txt", "x", P + "Button_Save", "x");
            Assert.Contains("非法路径", b.Html);
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "evretra-up.txt")));
        }
    }
}
