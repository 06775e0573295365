/*
 * Exercises the update check, login, banner reporting and banner caching against a Python server
 * that each test launches through Start. Start binds port 0, reads the server's address from its
 * first output line and writes the three service addresses into the application settings, so the
 * program's own code talks to that server. Only the latest process is kept in server and killed by
 * Dispose, so a test that restarts the server must kill the previous one itself. Private handlers
 * are reached through ScanWindowTests.Call and Field, and FirstRun plus StringTable.GetString
 * prepare the registry and strings the forms use.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace BraviTra.Tests
{
    /// <summary>
    /// The network jobs, against the stand-in server started on a free local port.
    /// </summary>
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// The running server process; each Start overwrites it, so only the most recent one is
        /// tracked.
        /// </summary>
        private Process server;

        private string Start(string arguments)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up parent directories from the test output folder until one contains
            // stubs/server/server.py.
            while (!File.Exists(Path.Combine(folder, "stubs", "server", "server.py")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            // The server is handed the installer built next to the tests, which the update test
            // later compares byte for byte with the download.
            string installer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BraviTraSetup.exe");
            // Port 0 lets the OS choose a free port; arguments goes after the fixed options, so an
            // empty string starts the server with its defaults.
            server = Process.Start(new ProcessStartInfo("python3", Path.Combine(folder, "stubs", "server", "server.py") + " --port 0 --installer " + installer + " " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string address = "http://" + server.StandardOutput.ReadLine().Split(' ')[2] + "/";
            // The settings are changed at run time through the indexer, so Update, the login code
            // and the banner forms read the server's address without any config file.
            Properties.Settings.Default["UpdateAddress"] = address + "api2/CheckForUpdates?app=";
            Properties.Settings.Default["MemberServiceAddress"] = address + "Vendor/Members/";
            Properties.Settings.Default["AdServiceAddress"] = address + "EvtaVex/Gallery/";
            return address;
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
        }

        [Fact]
        public void UpdateCheck_OffersOnlyANewerVersion_AndDownloadsItsInstaller()
        {
            // The server advertises 3.7.0, which must be newer than SoftWareInfo.version for a
            // download URL to come back.
            Start("--latest 3.7.0");
            string download = Update.Get_DownloadURL();
            Assert.EndsWith("/installer/BraviTraSetup-3.7.0.exe", download);
            // Get_DownloadURL also fills the static Update.description, which must contain the
            // marker text the server sends.
            Assert.Contains("#section#", Update.description);
            // A fresh GUID in the name keeps repeated runs from reusing or clashing with an old
            // file.
            string saved = Path.Combine(Path.GetTempPath(), "bravitra-setup-" + Guid.NewGuid().ToString("N") + ".exe");
            using (Form_update form = new Form_update())
            {
                Label percent = new Label();
                // DownloadFile is private, so it is invoked by reflection; it returns true on
                // success and must leave the label at 100%.
                Assert.True((bool)ScanWindowTests.Call(form, "DownloadFile", download, saved, new ProgressBar(), percent));
                Assert.Equal("100%", percent.Text);
            }
            // The saved file has to equal the installer passed to the server in Start, so the
            // whole file was copied.
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BraviTraSetup.exe")), File.ReadAllBytes(saved));
            File.Delete(saved);

            // The first server is killed here, because the next Start replaces server and Dispose
            // would only kill the second one.
            server.Kill();
            // When the advertised version equals the installed one, no download URL is offered.
            Start("--latest " + SoftWareInfo.version);
            Assert.Null(Update.Get_DownloadURL());
        }

        [Fact]
        public void Login_KeepsTheAccountOnlyWithTheRightPassword_AndLogoutClearsIt()
        {
            // Resets the registry settings so no account is stored yet, and loads the English
            // strings the login form shows.
            ScanWindowTests.FirstRun();
            StringTable.GetString("en-US");
            Start("--account user@example.com:secret:Nick");
            using (Form_Login form = new Form_Login())
            {
                form.Show();
                ((TextBox)ScanWindowTests.Field(form, "tBox_account")).Text = "user@example.com";
                ((TextBox)ScanWindowTests.Field(form, "tBox_password")).Text = "wrong";
                // The handler is called directly with a null sender; a wrong password must show
                // the error label and store no account.
                ScanWindowTests.Call(form, "btn_login_Click", null, EventArgs.Empty);
                Assert.True(((Label)ScanWindowTests.Field(form, "lb_loginError")).Visible);
                // Convert.ToString turns both a missing value and an empty string into an empty
                // string, so either state passes.
                Assert.Equal("", Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\BraviTra\xyzsetting", "Account", null)));

                ((TextBox)ScanWindowTests.Field(form, "tBox_password")).Text = "secret";
                ScanWindowTests.Call(form, "btn_login_Click", null, EventArgs.Empty);
                // The right password closes the dialog with OK.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // A successful login keeps the nickname in the static UserInfo and also in the
            // xyzsetting registry key.
            Assert.Equal("Nick", UserInfo.nickname);
            Assert.Equal("user@example.com", Registry.GetValue(@"HKEY_CURRENT_USER\BraviTra\xyzsetting", "Account", null));
            Assert.Equal("Nick", Registry.GetValue(@"HKEY_CURRENT_USER\BraviTra\xyzsetting", "nickname", null));

            // Logout must empty both the in-memory account and the stored token.
            LoginUtil.logout_function();
            Assert.Equal("", UserInfo.account);
            Assert.Equal("", Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\BraviTra\xyzsetting", "token", null)));
        }

        [Fact]
        public void BannerReport_IsCountedOnlyWithConsent()
        {
            ScanWindowTests.FirstRun();
            StringTable.GetString("en-US");
            // Starts the server with no extra options and keeps its address for reading the
            // counters afterwards.
            string address = Start("");
            using (Form_AD form = new Form_AD())
            {
                // Without GDPR consent Display_Banner returns false; the count of exactly 1
                // checked later shows this refused call reported nothing.
                SoftWareInfo.AgreeGDPR = false;
                Assert.False((bool)ScanWindowTests.Call(form, "Display_Banner", "us", 2, "key-1"));
                SoftWareInfo.AgreeGDPR = true;
                Assert.True((bool)ScanWindowTests.Call(form, "Display_Banner", "us", 2, "key-1"));
                Assert.True((bool)ScanWindowTests.Call(form, "View_Banner", "us", 2, "key-1"));
            }
            // The server exposes its counters at COUNTS; each key joins the event with the region
            // and number passed to the calls, and each must appear once.
            string counts = new System.Net.WebClient().DownloadString(address + "EvtaVex/Gallery/COUNTS");
            Assert.Contains("\"DISPLAYBANNER/us/2\": 1", counts);
            Assert.Contains("\"VIEWBANNER/us/2\": 1", counts);
        }

        [Fact]
        public void BannerCatcher_FillsTheCachesTheBannerFormsShow()
        {
            string address = Start("");
            // The catcher runs as a separate process from a fresh folder, with its Json dependency
            // and a config of its own that points at the server.
            string folder = Path.Combine(Path.GetTempPath(), "bravitra-catcher-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BannerCatcher.exe"), Path.Combine(folder, "BannerCatcher.exe"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Newtonsoft.Json.dll"), Path.Combine(folder, "Newtonsoft.Json.dll"));
            File.WriteAllText(Path.Combine(folder, "BannerCatcher.exe.config"),
                "<configuration><appSettings><add key=\"AdServiceAddress\" value=\"" + address + "EvtaVex/Gallery/\" /></appSettings></configuration>");
            // Runs it under mono and waits for it; exit code 0 is the only success signal checked.
            using (Process catcher = Process.Start(new ProcessStartInfo("mono", Path.Combine(folder, "BannerCatcher.exe")) { UseShellExecute = false }))
            {
                catcher.WaitForExit();
                Assert.Equal(0, catcher.ExitCode);
            }
            // The folder goes right away, so whatever the catcher cached lies outside it, where
            // the banner forms read it next.
            Directory.Delete(folder, true);

            ScanWindowTests.FirstRun();
            StringTable.GetString("en-US");
            using (Form_AD cover = new Form_AD())
            using (Form_CycleBanner cycle = new Form_CycleBanner())
            {
                // The cover form (argument 0) and the cycling form (argument 5) must each load
                // three cached images, and the cover also a 16-character access key.
                Assert.True((bool)ScanWindowTests.Call(cover, "Init_Banner", 0));
                Assert.Equal(3, ((System.Collections.IList)ScanWindowTests.Field(cover, "BannerImages")).Count);
                Assert.Equal(16, ((string)ScanWindowTests.Field(cover, "BannerAccessKey")).Length);
                Assert.True((bool)ScanWindowTests.Call(cycle, "Init_Banner", 5));
                Assert.Equal(3, ((System.Collections.IList)ScanWindowTests.Field(cycle, "BannerImages")).Count);
            }
        }
    }
}
