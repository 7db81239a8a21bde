/*
 * Provides the one site that every test class runs against. It copies the built web application to
 * a temp folder, launches it with start.sh on two free ports, waits until it answers, and walks
 * the install wizard once. Through SiteCollection, xUnit creates it once for the "site" collection
 * and disposes it after the last test, which kills the server processes named in the run folder
 * and deletes both folders. Tests reach the site over HTTP through BaseUrl and reach its SQLite
 * database directly through Sql.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace evreTra.Tests
{
    /// <summary>A copy of the built site, started with start.sh on free ports, set up once by its wizard.</summary>
    public sealed class Site : IDisposable
    {
        public const string Admin = "admin", Password = "secret1";
        /// <summary>
        /// Root is the site copy, BaseUrl its HTTP address, and Run the folder where Dispose looks
        /// for the server pid files.
        /// </summary>
        public readonly string Root, BaseUrl, Run;
        /// <summary>The wizard's answer to step 3 with passwords that differ.</summary>
        public readonly string MismatchPage;

        public Site()
        {
            var repo = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs up from the test binary's folder until start.sh is found; TrimEnd is needed
            // because GetDirectoryName of a path ending in a slash returns that same folder.
            while (!File.Exists(Path.Combine(repo, "start.sh")))
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            Root = Path.Combine(Path.GetTempPath(), "evretra-site-" + Guid.NewGuid().ToString("N"));
            Shell("cp", "-a", Path.Combine(repo, "src/Web"), Root);
            // One port for HTTP and one for FastCGI, both passed on to start.sh.
            int port = FreePort(), fcgi = FreePort();
            BaseUrl = "http://127.0.0.1:" + port;
            // Named after the HTTP port, so runs on different ports keep separate run folders.
            Run = "/tmp/evretra-" + port;
            Shell("bash", Path.Combine(repo, "start.sh"), Root, port.ToString(), fcgi.ToString());
            var wizard = new Browser(BaseUrl);
            // Polls once a second until the wizard page returns 200, and throws with the last page
            // after 60 tries.
            for (int i = 0; wizard.Get("/Install/Install.aspx").Status != HttpStatusCode.OK; i++)
            {
                if (i == 60) throw new Exception("the site did not start: " + wizard.Html);
                Thread.Sleep(1000);
            }
            wizard.Post("Button_To2", "x");
            wizard.Post("Button_To3", "x", "TextBox_DB", "evretra");
            // Step 3 is posted first with differing passwords so that SetupTests can inspect the
            // answer, then posted again with matching ones to move on.
            MismatchPage = wizard.Post("Button_To4", "x", "TextBox_Name", Admin, "TextBox_Email", "admin@example.com",
                "TextBox_Pass", Password, "TextBox_Pass2", "other1", "TextBox_Question", "q", "TextBox_Answer", "a").Html;
            wizard.Post("Button_To4", "x", "TextBox_Name", Admin, "TextBox_Email", "admin@example.com",
                "TextBox_Pass", Password, "TextBox_Pass2", Password, "TextBox_Question", "q", "TextBox_Answer", "a");
            wizard.Post("Button_To5", "x", "TextBox_SiteName", "evreTra", "TextBox_Url", BaseUrl + "/");
            wizard.Post("Button1", "x");
            // A finished wizard ends on login with /admin as the return address.
            Assert.Contains("ReturnUrl=%2fadmin", wizard.Url);
        }

        public Browser LoggedIn()
        {
            return new Browser(BaseUrl).Login(Admin, Password);
        }

        /// <summary>Runs SQL on the site's database; returns the first column of the first row.</summary>
        public object Sql(string sql, params object[] values)
        {
            // Opens a new connection to the site's own database file on every call.
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Root + "/App_Data/evreTra.db;BinaryGUID=False"))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                // Values bind by position to @p0, @p1 and so on, so one name may recur in the SQL,
                // as @p0 does in RegisterPlugIn.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                // Returns null when no row comes back; COUNT(*) arrives as a long.
                return command.ExecuteScalar();
            }
        }

        /// <summary>Registers a plug-in by its path, as the plug-in list page does, unless it is there.</summary>
        public void RegisterPlugIn(string path)
        {
            // The INSERT ... SELECT writes nothing when the path already exists, so it can be
            // called before every test.
            Sql("INSERT INTO Belnovo_Plugin (Name, Path, DefaultPage) SELECT @p0, @p0, 'default' " +
                "WHERE NOT EXISTS (SELECT 1 FROM Belnovo_Plugin WHERE Path = @p0)", path);
        }

        public static void Shell(string file, params string[] args)
        {
            // Each argument is wrapped in double quotes, so paths containing spaces stay whole;
            // the call blocks until the process exits.
            var p = Process.Start(new ProcessStartInfo(file, "\"" + string.Join("\" \"", args) + "\"") { UseShellExecute = false });
            p.WaitForExit();
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick any free loopback port; the listener stops at once, leaving
            // the port for start.sh to take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Stops FastCGI and nginx through the pid files they left, if any, before removing the
            // site copy and the run folder.
            foreach (var pid in new[] { "fastcgi.pid", "nginx.pid" })
                if (File.Exists(Path.Combine(Run, pid)))
                    Shell("kill", File.ReadAllText(Path.Combine(Run, pid)).Trim());
            Shell("rm", "-rf", Root, Run);
        }
    }

    /// <summary>
    /// Ties the "site" collection name used by the test classes to one shared Site instance.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}
