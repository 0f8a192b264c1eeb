/*
 * Integration tests drive the Login dialog and related forms against a live MySQL server and its
 * web pages, reading server and port from config.ini. Helpers run single SQL statements, post form
 * actions to the web side and read back a row count, open Login with its connection profile dialog
 * confirmed, and type credentials followed by Enter. Each test seeds or resets rows first, shows a
 * dialog with handlers keyed by form name, then checks the dialog result, shared _system state,
 * database rows and the messages collected. Several tests change shared rows in sy_update and
 * sy_version and put them back afterwards, and later tests depend on that.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using sybevan;
using sybevan.Forms;
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        /// <summary>
        /// Read once when the class is first used, relative to the working directory; only the
        /// first and third lines are used, as server and port.
        /// </summary>
        static readonly string[] Ini = File.ReadAllLines("config.ini");
        /// <summary>
        /// Connects to the system database; tests that touch the demo database qualify table names
        /// with fa_demo.
        /// </summary>
        static readonly string Db = "server=" + Ini[0] + ";port=" + Ini[2] + ";user id=sybevan;password=sybevan;database=sybevan_sys";

        static object Scalar(string sql, object p = null)
        {
            using (var con = new MySqlConnection(Db))
            using (var cmd = new MySqlCommand(sql, con))
            {
                cmd.Parameters.AddWithValue("@p", p);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Shorthand for reading a form's member by name, as with the lookup editor and the data
        /// set below.
        /// </summary>
        static T Field<T>(object o, string name) => Ui.Field<T>(o, name);

        // Posts to the web server stand-in as Net does; returns the number of rows it answered with.
        static int Post(string page, string action, params string[] fields)
        {
            // Fields come as alternating name and value, so "use_id", "ADMIN" adds one pair; an
            // odd count would index past the end.
            var form = new NameValueCollection { { "action", action } };
            for (int i = 0; i < fields.Length; i += 2) form.Add(fields[i], fields[i + 1]);
            using (var wc = new WebClient())
            {
                string body = System.Text.Encoding.UTF8.GetString(wc.UploadValues(Net.tunnel + page, form));
                // The reply is JSON whose "effected" member holds the count; the user log test
                // compares it before and after login.
                return Newtonsoft.Json.Linq.JObject.Parse(body).Value<int>("effected");
            }
        }

        // Login as a module program creates it; its connection profile dialog is answered with OK.
        static Login Open(string version = "9.9.9.9")
        {
            Login login = null;
            // With a null version the one-argument constructor is used, which the update test
            // relies on; the profile dialog shown during construction is confirmed with OK.
            Dialogs.Answer(() => login = version == null ? new Login("FA") : new Login("FA", version),
                new Dictionary<string, Func<Form, bool>> { { "frmConnProfiles", f => Dialogs.Click(f, "btnOK") } });
            Scalar("UPDATE sy_update SET db_finish = db_count");  // meldano has run the update packages
            return login;
        }

        // Types the user and password, then Enter in the password field.
        static bool Type(Form login, string user, string pwd)
        {
            // Controls are found by name through nested containers; if either is missing, indexing
            // [0] throws.
            Control uid = login.Controls.Find("txtUserId", true)[0], pw = login.Controls.Find("txtPassword", true)[0];
            uid.Text = user;
            pw.Text = pwd;
            // OnKeyDown is protected, so reflection raises Enter on the password field as a
            // keypress would; exceptions from Login's handler arrive wrapped in
            // TargetInvocationException. Returning true lets this method serve directly as a
            // dialog handler.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pw, new object[] { new KeyEventArgs(Keys.Return) });
            return true;
        }

        [Fact]
        public void DemoUserLogsIn_TitleProfileBackupPointHardwareAndUserLogWritten()
        {
            // Removing this machine's hardware row and aging the backup point make the later
            // asserts prove that this login wrote them.
            Scalar("DELETE FROM sy_hardware WHERE computer = @p", Environment.MachineName);
            Scalar("UPDATE sy_backup_list SET update_dt = '2000-01-01' WHERE db = 'fa_demo'");
            // Log rows for ADMIN before login; exactly one more is expected afterwards.
            int logs = Post("syuserlog.php", "Select", "use_id", "ADMIN");

            Login login = Open();
            DialogResult res = DialogResult.None;
            // Login is answered with credentials, and the terms dialog that follows is accepted.
            Dialogs.Answer(() => res = login.ShowDialog(), new Dictionary<string, Func<Form, bool>> {
                { "Login", f => Type(f, "ADMIN", "admin") },
                { "frmTermCondition", f => Dialogs.Click(f, "btnAccept") } });

            Assert.Equal(DialogResult.OK, res);
            Assert.Equal("ADMIN", _system.UserId);
            Assert.Equal("ADMINISTRATOR", _system.UserTitle);
            Assert.Equal("Dealer Demo Pusat", _system.Dealer.Name);
            Assert.Equal("fa_demo", _system.cDbName);
            // COUNT(*) comes back as a long, hence 1L; the five-minute window only matches a row
            // refreshed by this login, since its date was set far in the past above.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM sy_backup_list WHERE db = 'fa_demo' AND status = 'LOGIN' AND update_dt > NOW() - INTERVAL 5 MINUTE"));
            Assert.Equal("ADMIN", Scalar("SELECT use_id FROM sy_hardware WHERE computer = @p", Environment.MachineName));
            Assert.Equal(logs + 1, Post("syuserlog.php", "Select", "use_id", "ADMIN"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Login login = Open();
            DialogResult res = DialogResult.None;
            // The handler types a wrong password and then closes Login itself, so ShowDialog
            // returns without OK.
            var said = Ui.Answer(() => Dialogs.Answer(() => res = login.ShowDialog(), new Dictionary<string, Func<Form, bool>> {
                { "Login", f => { Type(f, "ADMIN", "salah"); f.Close(); return true; } } }));

            Assert.Equal(new[] { "User ID / Password Salah!" }, said);
            Assert.NotEqual(DialogResult.OK, res);
            // userid stays null because no attempt succeeded.
            Assert.Null(login.userid);
        }

        [Fact]
        public void WrongPasswordAfterAnInactiveUser_IsRefusedAndCounted()
        {
            Login login = Open();
            var said = Ui.Answer(() => Dialogs.Answer(() => login.ShowDialog(), new Dictionary<string, Func<Form, bool>> {
                { "Login", f => { Type(f, "NONAKTIF", "nonaktif"); Type(f, "NONAKTIF", "salah"); f.Close(); return true; } } }));

            Assert.Equal(new[] { "Maaf, User Anda Tidak Aktif!", "User ID / Password Salah!" }, said);
            Assert.Equal(1, login.iMismatchCount);
        }

        [Fact]
        public void EnterWithoutADatabase_AsksForOne()
        {
            Login login = Open();
            Exception error = null;
            var said = Ui.Answer(() => Dialogs.Answer(() => login.ShowDialog(), new Dictionary<string, Func<Form, bool>> {
                { "Login", f =>
                    {
                        // The database choice is cleared before Enter; any exception from the key
                        // handler is kept so the test fails if Login throws instead of showing a
                        // message.
                        Field<DevExpress.XtraEditors.LookUpEdit>(f, "lookUpEditDatabase").EditValue = null;
                        try { Type(f, "ADMIN", "admin"); } catch (TargetInvocationException x) { error = x.InnerException; }
                        f.Close();
                        return true;
                    } } }));

            Assert.Null(error);
            Assert.Equal(new[] { "Database Mesti Dipilih!" }, said);
        }

        [Fact]
        public void UpdateOffer_ComparesVersionsByNumber_NoneWithoutTheModulesVersion()
        {
            // The server has 1.10.0.0 of this program; Login is opened by version 1.9.0.0, then without a version.
            Scalar("REPLACE INTO sy_version (id, mod_id, sub_mod, version, url) VALUES ('T-VER', 'FA', @p, '1.10.0.0', 'files/T-VER.zip')",
                Assembly.GetEntryAssembly().GetName().Name + ".exe");
            var said = new List<List<string>>();
            foreach (string version in new[] { "1.9.0.0", null })
            {
                Login login = Open(version);
                // Login and any update window are both closed as soon as they appear.
                said.Add(Ui.Answer(() => Dialogs.Answer(() => login.ShowDialog(), new Dictionary<string, Func<Form, bool>> {
                    { "Login", f => { f.Close(); return true; } }, { "sy_update", f => { f.Close(); return true; } } })));
            }
            // The row is removed before asserting, so a failing assert leaves no offer behind for
            // other tests.
            Scalar("DELETE FROM sy_version WHERE id = 'T-VER'");

            Assert.Equal(new[] { "New Update Available :\r\n- IBS FA Application\t: 1.10.0.0\r\n" }, said[0]);
            Assert.Empty(said[1]);
        }

        [Fact]
        public void DecliningTheTermsEndsLoginsDialog_AlsoWhenAMessageFollows()
        {
            Login login = Open();
            DialogResult res = DialogResult.None;
            // doLogin goes on after closing Login (backup point, hardware, user log, idle connections); each may show a message.
            login.Disposed += (s, e) => MessageBox.Show("Informasi");
            bool stuck = false;
            int ticks = 0;
            var watch = new Timer { Interval = 100 };
            // If ShowDialog has not returned 50 ticks of 100 ms, about five seconds, after Login
            // was disposed, the run is marked stuck and the modal loop is ended so the test fails
            // instead of hanging.
            watch.Tick += (s, e) => { if (login.IsDisposed && ++ticks == 50) { stuck = true; EndModalLoop(); } };
            watch.Start();
            // SPV logs in with the right password and then declines the terms.
            Ui.Answer(() => Dialogs.Answer(() => res = login.ShowDialog(), new Dictionary<string, Func<Form, bool>> {
                { "Login", f => Type(f, "SPV", "spv") },
                { "frmTermCondition", f => Dialogs.Click(f, "btnDecline") } }));
            // Disposed before the asserts so the timer stops ticking.
            watch.Dispose();

            Assert.False(stuck, "Login's dialog did not end");
            Assert.NotEqual(DialogResult.OK, res);
            Assert.True(login.IsDisposed);
        }

        // Mono: ends the current modal loop, whose dialog's window is gone, by a WM_QUIT for a live window.
        static void EndModalLoop()
        {
            // MWFThread is a nonpublic nested type of Mono's Application; the Context of its
            // Current instance is the ApplicationContext of the running message loop.
            Type thread = typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic);
            var context = (ApplicationContext)thread.GetProperty("Context").GetValue(thread.GetProperty("Current").GetValue(null));
            var live = new Form();
            // Reading Handle creates the window, so the context gets a live main form.
            IntPtr window = live.Handle;
            context.MainForm = live;
            context.ExitThread();
        }

        [Fact]
        public void PendingDatabaseUpdate_LoginStartsMeldano()
        {
            Login login = Open();
            // Marking package U0001 unfinished makes Login find a pending database update when it
            // is shown; no handlers are given.
            Scalar("UPDATE sy_update SET db_finish = 0 WHERE id = 'U0001'");
            var said = Ui.Answer(() => Dialogs.Answer(() => login.ShowDialog(), new Dictionary<string, Func<Form, bool>>()));
            // Gives the launched process time to appear before processes are listed.
            System.Threading.Thread.Sleep(2000);
            // meldano.exe processes still running by then (one that cannot load its assemblies has ended).
            Process[] meldano = Process.GetProcesses().Where(p => { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("meldano.exe\0/frm\0/ExecuteSQL"); } catch (IOException) { return false; } }).ToArray();
            foreach (Process p in meldano) p.Kill();
            // Restores the finished state Open sets, so later tests see no pending update.
            Scalar("UPDATE sy_update SET db_finish = db_count");

            Assert.Contains("New Update Available :\r\n- DB Query\t\t: U0001\r\n", said);
            // Exactly one matching process must still be running.
            Assert.Single(meldano);
        }

        [Fact]
        public void ConnectionProfile_WrongPasswordShowsServerMessageAndStaysOpen_CorrectedOneIsSaved()
        {
            using (var frm = new frmConnProfiles())
            {
                DialogResult res = DialogResult.None;
                bool stayed = false;
                // The profile dialog keeps its credentials in this file as text; its content
                // before and after the refused attempt must match.
                string saved = File.ReadAllText("DevExpress.Xtra.dll"), afterRefusal = null;
                var said = Ui.Answer(() => Dialogs.Answer(() => res = frm.ShowDialog(), new Dictionary<string, Func<Form, bool>> {
                    { "frmConnProfiles", f =>
                        {
                            f.Controls.Find("txtPassword", true)[0].Text = "salah";
                            Dialogs.Click(f, "btnOK");
                            // Still visible after OK means the refused password did not close the
                            // dialog.
                            stayed = f.Visible;
                            afterRefusal = File.ReadAllText("DevExpress.Xtra.dll");
                            f.Controls.Find("txtPassword", true)[0].Text = "sybevan";
                            // The corrected password closes the dialog with OK, and the handler
                            // returns Click's result.
                            return Dialogs.Click(f, "btnOK");
                        } } }));

                Assert.True(stayed);
                Assert.Equal(saved, afterRefusal);
                Assert.Single(said);
                Assert.Contains("Access denied", said[0]);
                Assert.Equal(DialogResult.OK, res);
                Assert.Equal("fa_demo", frm.drIns["db"]);
                // The saved file holds two lines, each the encoded form of the same value,
                // compared with line endings normalised and the trailing newline removed.
                Assert.Equal(_system.Encode("sybevan") + "\n" + _system.Encode("sybevan"), File.ReadAllText("DevExpress.Xtra.dll").Replace("\r", "").TrimEnd('\n'));
            }
        }

        [Fact]
        public void SyncAtLogin_StoresTheServersVersionsUpdatePackagesAndNumberRanges()
        {
            // With the local rows removed, any row present after login came from the server while
            // Login was constructed.
            Scalar("DELETE FROM sy_version WHERE id = 'FA'");
            Scalar("DELETE FROM sy_update WHERE id = 'U0001'");
            Scalar("DELETE FROM fa_demo.ms_nofa_dvs WHERE nofa_id = 9101");
            // Another computer of the dealer sent this number range to the server; this database lacks it.
            Post("msnofadvs.php", "Sync", "cor_id", "DMO", "uni_id", "U01", "kueri",
                "insert into ms_nofa_dvs (`nofa_id`, `cor_id`, `uni_id`, `dvs`, `batch`, `year`, `number_start`, `number_end`, `spare`, `last_number`) " +
                "VALUES (9101,'DMO','U01','H2','S',2030,'0000001','0000300',3,'0000007')");

            // Constructing Login runs the sync; no dialog is shown.
            Open().Dispose();

            Assert.Equal("1.1.0.0", Scalar("SELECT version FROM sy_version WHERE id = 'FA'"));
            Assert.EndsWith("/files/FA-1.1.0.0.zip", (string)Scalar("SELECT url FROM sy_version WHERE id = 'FA'"));
            // db_count is compared as an int, unlike COUNT(*) above.
            Assert.Equal(1, Scalar("SELECT db_count FROM sy_update WHERE id = 'U0001'"));
            Assert.Equal("0000300|0000007", Scalar("SELECT CONCAT(number_end, '|', last_number) FROM fa_demo.ms_nofa_dvs WHERE nofa_id = 9101 AND cor_id = 'DMO'"));
        }

        [Fact]
        public void SyUpdate_DownloadSaveDownloadFromServerInstall_GivesTheServersBytesAndEndsTheWindow_AnotherModulesFileKept()
        {
            string url = Net.tunnel + "files/FA-1.1.0.0.zip";
            Scalar("REPLACE INTO sy_version (id, mod_id, sub_mod, version, url) VALUES ('T-SYUPD', 'FA', 'syupd-test.exe', '1.1.0.0', @p)", url);
            // Another module's file of the same name, already stored.
            Scalar("REPLACE INTO sy_version (id, mod_id, sub_mod, version, url, bin_data) VALUES ('T-SYUPD-X', 'XX', 'syupd-test.exe', '1.0.0.0', @p, 'XX')", url);
            // No Login runs here, so the shared connection settings are set from config.ini and
            // the demo database before sy_update opens.
            _system.serverIP = Ini[0]; _system.serverPort = Ini[2]; _system.cDbUser = _system.cDbPwd = "sybevan";
            _system.cDbNameBase = _system.cDbName = "fa_demo";
            _system.CreateConnection();
            // Each opening saves into its own fresh temporary folder.
            string inet = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "syupd-inet-" + Guid.NewGuid())).FullName;
            string ls = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "syupd-ls-" + Guid.NewGuid())).FullName;

            // The card's action button: Download.INET, then Save once the download is done; Download.LS on a second opening,
            // then Install, which hands the package to the shell and ends the window.
            var clicked = new List<string>();
            var results = new List<DialogResult>();
            // Trace: the first opening records Download.INET, waits while status is set, records
            // Save, then sees Install with two clicks and closes, giving Cancel; the second
            // opening records Download.LS, then sees Install with three clicks, invokes it and
            // ends with Yes.
            Func<Form, bool> card = f =>
            {
                DataRow row = Field<DataSet>(f, "sysDataSet").Tables["sy_update"].Rows[0];
                string action = row["action"].ToString();
                // A status starting with Gagal also closes the window, leaving the click list
                // short so the assertion fails.
                if (action == "Install" && clicked.Count < 3 || row["status"].ToString().StartsWith("Gagal")) { f.Close(); return true; }
                if (action == "Download.INET" && row["status"] != DBNull.Value) return false;  // downloading
                clicked.Add(action);
                // The button handler is private and is called with null sender and arguments; an
                // exception's message is added to the clicks so it shows up in the assertion.
                try { f.GetType().GetMethod("repBtnAction_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null }); }
                catch (TargetInvocationException x) { clicked.Add(x.InnerException.Message); }
                return false;
            };
            var said = Ui.Answer(() => {
                // The folder dialog is answered with inet on the first opening and ls on the
                // second.
                foreach (string folder in new[] { inet, ls })
                    using (var frm = new sy_update("FA", "syupd-test.exe", "", "1.0.0.0", "1.1.0.0", url))
                        Dialogs.Answer(() => results.Add(frm.ShowDialog()), new Dictionary<string, Func<Form, bool>> {
                            { "sy_update", card }, { "DialogForm", f => Dialogs.PickFolder(f, folder) } }); });

            // The bytes the web side serves are the reference for the stored blob and both saved
            // files.
            byte[] served = new WebClient().DownloadData(url);
            object other = Scalar("SELECT bin_data FROM sy_version WHERE id = 'T-SYUPD-X'");
            Scalar("DELETE FROM sy_version WHERE id = 'T-SYUPD-X'");
            Assert.Empty(said);
            // The other module's row keeps its own data, so saving replaced only the row for FA.
            Assert.Equal(System.Text.Encoding.ASCII.GetBytes("XX"), other);
            Assert.Equal(new[] { "Download.INET", "Save", "Download.LS", "Install" }, clicked);
            Assert.Equal(new[] { DialogResult.Cancel, DialogResult.Yes }, results.ToArray());
            Assert.Equal(served, Scalar("SELECT bin_data FROM sy_version WHERE id = 'T-SYUPD'"));
            Assert.Equal(served, File.ReadAllBytes(Path.Combine(inet, "FA-1.1.0.0.zip")));
            Assert.Equal(served, File.ReadAllBytes(Path.Combine(ls, "FA-1.1.0.0.zip")));
            // The temporary folders are removed only when every assert has passed.
            Directory.Delete(inet, true);
            Directory.Delete(ls, true);
        }
    }
}
