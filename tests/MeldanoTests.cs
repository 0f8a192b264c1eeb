/*
 * Runs the meldano program in this process against a local MySQL server. Each test seeds a pending
 * package in sy_update, sometimes starts a python HTTP server that serves the package SQL, and
 * calls meldano's entry point. A timer then clicks a button of its ExecuteSQL window. Afterwards
 * the test checks the database rows, the shown list, message-box texts, the clipboard and files.
 * Package ids come from one shared counter, and every test removes its own rows and tables in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using sybevan;
using Xunit;

namespace Tests
{
    public class MeldanoTests
    {
        /// <summary>
        /// Every check here goes to sybevan_sys; tables of other schemas are named with their
        /// schema prefix.
        /// </summary>
        const string Db = "server=127.0.0.1;port=3308;user id=sybevan;password=sybevan;database=sybevan_sys";
        /// <summary>
        /// Started from the clock so that ids differ between runs; if seq is 500, NewId returns
        /// m501 and then m502.
        /// </summary>
        static long seq = DateTime.Now.Ticks;

        static object Scalar(string sql, params object[] args) => Sql.Scalar(Db, sql, args);

        static string NewId() => "m" + Interlocked.Increment(ref seq);
        /// <summary>
        /// The newest period of fa_demo as year and month run together (YYYYMM), used as a
        /// destination that exists.
        /// </summary>
        static string LastPeriod() => (string)Scalar("SELECT DATE_FORMAT(MAX(period), '%Y%m') FROM fa_demo.period");

        // meldano.exe started with these arguments.
        // As a new process would: meldano ends idle connections at start, pooled ones of this process among them.
        static void Meldano(params string[] args)
        {
            MySqlConnection.ClearAllPools();
            // Calls meldano's Main on this thread and returns only when Main returns.
            typeof(meldano.frmExecuteSQL).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        // A package that is not yet applied to its databases (every other package counts as done); removed by Drop.
        static void Pending(string id, string dbDest)
        {
            Scalar("UPDATE sy_update SET db_finish = db_count");
            // Child rows of other packages left in any open state are also set to UPDATED, so only
            // the new package's rows stay open.
            Scalar("UPDATE sy_update_c SET status = 'UPDATED' WHERE IFNULL(status, '') NOT IN ('SKIP', 'UPDATED', 'EXC')");
            // db_count is the number of ';'-separated destinations, e.g. "sybevan_sys;209912"
            // gives 2; db_finish starts at 0, and the tests expect meldano to raise it.
            Scalar("INSERT INTO sy_update (id, db_dest, dept, db_count, db_finish) VALUES (@p0, @p1, 'FA', @p2, 0)", id, dbDest, dbDest.Split(';').Length);
        }

        static void Drop(params string[] ids)
        {
            foreach (string id in ids)
            {
                // Child rows go with their header; an id without rows is simply a no-op.
                Scalar("DELETE FROM sy_update_c WHERE id = @p0", id);
                Scalar("DELETE FROM sy_update WHERE id = @p0", id);
            }
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port. The listener is stopped at once,
            // so the caller can bind the port or leave it with nobody answering.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Login's start of meldano (/frm /ExecuteSQL): once the list is ready the user clicks the button, answers its
        // message boxes, and closes the window. Returns the texts of the boxes; rows gets the list as it was shown.
        static List<string> Run(string button, out DataTable rows, params string[] answers)
        {
            List<string> said = null;
            DataTable list = null;
            // A WinForms timer ticks on this thread while meldano's window pumps messages, so the
            // handler can touch its controls. It polls every 100 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.OfType<meldano.frmExecuteSQL>().FirstOrDefault();
                // Find searches nested controls; [0] throws if the window has no control with that
                // name.
                Button b = f == null ? null : (Button)f.Controls.Find(button, true)[0];
                // An enabled button is the sign that the list is ready; until then the tick
                // returns and waits for the next one.
                if (b == null || !b.Enabled) return;
                // Stopped before the click, because the message boxes the click opens also pump
                // messages and would fire this handler again.
                timer.Stop();
                said = Ui.Answer(b.PerformClick, answers);
                var grid = (DevExpress.XtraGrid.GridControl)f.Controls.Find("gridControlD", true)[0];
                // The grid is bound to a BindingSource over a DataView; ToTable copies the rows as
                // they are shown, before closing the window disposes them.
                list = ((DataView)((BindingSource)grid.DataSource).List).ToTable();
                ((Button)f.Controls.Find("btnClose", true)[0]).PerformClick();
            };
            timer.Start();
            // The finally disposes the timer even when meldano throws; said and rows stay null if
            // the handler never got past the readiness check.
            try { Meldano("/frm", "/ExecuteSQL"); }
            finally { timer.Dispose(); }
            rows = list;
            return said;
        }

        // A second web server stand-in (stubs/tunnel) serving these packages (id, SQL, ...); Net.tunnel points at it meanwhile.
        sealed class Tunnel : IDisposable
        {
            readonly Process server;
            /// <summary>
            /// A GUID-named temp folder per instance, so tunnels never share package files; the
            /// script finds it through TUNNEL_DATA.
            /// </summary>
            readonly string data = Path.Combine(Path.GetTempPath(), "tunnel" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// Captured at construction, so Dispose restores whatever address was set before this
            /// tunnel.
            /// </summary>
            readonly string before = Net.tunnel;

            public Tunnel(params string[] packages)
            {
                Directory.CreateDirectory(Path.Combine(data, "updates"));
                // packages alternates id and SQL: ("m5", "SELECT 1;", "m6", "SELECT 2;") writes
                // updates/m5.sql and updates/m6.sql; the array must have even length.
                for (int i = 0; i < packages.Length; i += 2)
                    File.WriteAllText(Path.Combine(data, "updates", packages[i] + ".sql"), packages[i + 1]);
                int port = FreePort();
                // The script is found in ../stubs/tunnel next to the test binaries and gets the
                // port as its only argument; python3 must be on PATH.
                var psi = new ProcessStartInfo("python3", Path.Combine(Application.StartupPath, "..", "stubs", "tunnel", "tunnel.py") + " " + port)
                { UseShellExecute = false, RedirectStandardOutput = true };
                psi.EnvironmentVariables["TUNNEL_DATA"] = data;
                server = Process.Start(psi);
                Net.tunnel = "http://127.0.0.1:" + port + "/";
                // Waits at most 50 × 100 ms = 5 s for Net.HaveInternetConnection to report true;
                // if it never does, construction still completes.
                for (int i = 0; i < 50 && !Net.HaveInternetConnection(); i++) Thread.Sleep(100);
            }

            public void Dispose()
            {
                // The address is restored first; WaitForExit makes sure the process has ended
                // before its data folder is deleted recursively.
                Net.tunnel = before;
                server.Kill();
                server.WaitForExit();
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void Start_FetchesPackageFromServer_AppliesItToTwoDatabases_MarksUpdatedAndCountsFinish()
        {
            // The table name carries the package id, so no other run or schema already has it.
            string id = NewId(), table = "t_" + id;
            try
            {
                using (new Tunnel(id, "CREATE TABLE " + table + " (x INT);"))
                {
                    // The newest period is expected back as the plain fa_demo database, next to
                    // sybevan_sys itself.
                    Pending(id, "sybevan_sys;" + LastPeriod());
                    DataTable rows;
                    List<string> said = Run("btnStart", out rows);

                    // No answers are passed, because the only box is the completion message.
                    Assert.Equal(new[] { "Update Selesai!" }, said);
                    Assert.Equal(new[] { "fa_demo UPDATE FINISHED", "sybevan_sys UPDATE FINISHED" },
                        rows.Select("id = '" + id + "'", "db").Select(r => r["db"] + " " + r["remark"]));
                    Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_name = @p0 AND table_schema IN ('fa_demo', 'sybevan_sys')", table));
                    Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM sy_update_c WHERE id = @p0 AND status = 'UPDATED' AND db IN ('fa_demo', 'sybevan_sys')", id));
                    // db_finish compares as an int, while COUNT(*) comes back as a long, hence 2
                    // here against 2L above.
                    Assert.Equal(2, Scalar("SELECT db_finish FROM sy_update WHERE id = @p0", id));
                }
            }
            finally
            {
                // Dropped in both schemas whatever the outcome; IF EXISTS keeps cleanup from
                // failing when the package never ran.
                Scalar("DROP TABLE IF EXISTS fa_demo." + table + ", sybevan_sys." + table);
                Drop(id);
            }
        }

        [Fact]
        public void Shown_SkipsFuturePeriodAndMissingDatabase_WithTheirRemarks_CountedAsFinished()
        {
            string id = NewId();
            try
            {
                // 209912 lies beyond fa_demo's periods and 199001 has no database; each is skipped
                // with its own remark.
                Pending(id, "209912;199001");
                DataTable rows;
                Assert.Equal(new[] { "Update Selesai!" }, Run("btnStart", out rows));

                // Skipped destinations leave nothing in the shown list.
                Assert.Empty(rows.Select("id = '" + id + "'"));
                Assert.Equal("SKIP DESTINATION DB IS NOT YET EXISTS", Scalar("SELECT CONCAT(status, ' ', remark) FROM sy_update_c WHERE id = @p0 AND db = 'fa_demo209912'", id));
                Assert.Equal("SKIP DB IS NOT EXISTS", Scalar("SELECT CONCAT(status, ' ', remark) FROM sy_update_c WHERE id = @p0 AND db = 'fa_demo199001'", id));
                // Both skips count as finished, so db_finish reaches 2 without any SQL being run.
                Assert.Equal(2, Scalar("SELECT db_finish FROM sy_update WHERE id = @p0", id));
            }
            finally { Drop(id); }
        }

        [Fact]
        public void Shown_TenantWithoutPeriods_ItsPeriodDatabasesSkipped_ListStillReady()
        {
            // A tenant database named after the package id, with an empty copy of the period
            // table.
            string id = NewId(), tenant = "fa_" + id;
            try
            {
                Scalar("CREATE DATABASE " + tenant);
                Scalar("CREATE TABLE " + tenant + ".period LIKE fa_demo.period");
                // Registered in sy_update_db, so the run also considers its period databases, as
                // the check on tenant plus 199001 shows.
                Scalar("INSERT INTO sy_update_db (db) VALUES (@p0)", tenant);
                Pending(id, "199001");
                DataTable rows;
                Assert.Equal(new[] { "Update Selesai!" }, Run("btnStart", out rows));

                Assert.Equal("SKIP DESTINATION DB IS NOT YET EXISTS", Scalar("SELECT CONCAT(status, ' ', remark) FROM sy_update_c WHERE id = @p0 AND db = @p1", id, tenant + "199001"));
                Assert.Equal(2, Scalar("SELECT db_finish FROM sy_update WHERE id = @p0", id));
            }
            finally
            {
                // The registration is removed before the database is dropped, and both happen even
                // if the run failed.
                Scalar("DELETE FROM sy_update_db WHERE db = @p0", tenant);
                Scalar("DROP DATABASE IF EXISTS " + tenant);
                Drop(id);
            }
        }

        [Fact]
        public void Start_PackageWithBadSql_MarkedFailWithServersError_LogWrittenAndOnClipboard()
        {
            string id = NewId();
            try
            {
                // An unfinished CREATE TABLE, so MySQL rejects it with a syntax error.
                using (new Tunnel(id, "CREATE TABLE oops ("))
                {
                    Pending(id, LastPeriod());
                    DataTable rows;
                    // Two OKs: one for the completion box and one for the failure box that follows
                    // it.
                    List<string> said = Run("btnStart", out rows, "OK", "OK");

                    Assert.Equal(new[] { "Update Selesai!", "Proses update gagal... " }, said);
                    Assert.Equal("FAIL", Scalar("SELECT status FROM sy_update_c WHERE id = @p0 AND db = 'fa_demo'", id));
                    string remark = (string)Scalar("SELECT remark FROM sy_update_c WHERE id = @p0 AND db = 'fa_demo'", id);
                    Assert.Contains("ERROR 1064", remark);
                    Assert.Contains("SQL syntax", remark);
                    Assert.Equal(remark, rows.Select("id = '" + id + "'")[0]["remark"]);
                    // The clipboard holds each failure as "id - db : " followed by a tab and the
                    // server's message.
                    Assert.Contains(id + " - fa_demo : \t" + remark, Clipboard.GetText());
                    // The newest IBSError*.txt in the temp folder, by write time, is taken as this
                    // run's log.
                    string log = new DirectoryInfo(Path.GetTempPath()).GetFiles("IBSError*.txt").OrderBy(f => f.LastWriteTime).Last().FullName;
                    Assert.Contains(remark, File.ReadAllText(log));
                    // A failed destination is not counted, so db_finish stays 0.
                    Assert.Equal(0, Scalar("SELECT db_finish FROM sy_update WHERE id = @p0", id));
                }
            }
            finally { Drop(id); }
        }

        [Fact]
        public void Update_StoresPackageBytesFromServer_KeepsDownloadedOneWhenUserSaysNo()
        {
            // done gets stored bytes below, while id has none yet; both are pending.
            string id = NewId(), done = NewId(), sql = "SELECT 1;";
            byte[] old = { 1, 2, 3 };
            try
            {
                using (new Tunnel(id, sql, done, "SELECT 2;"))
                {
                    Pending(id, LastPeriod());
                    // Inserted after Pending with db_finish 0, so it is pending too, and the bytes
                    // {1,2,3} mark it as already downloaded.
                    Scalar("INSERT INTO sy_update (id, db_dest, dept, db_count, db_finish, data_bin) VALUES (@p0, @p1, 'FA', 1, 0, @p2)", done, LastPeriod(), old);
                    DataTable rows;
                    // The single question is for done; "No" keeps its bytes, while id's package is
                    // still fetched.
                    List<string> said = Run("btnUpdate", out rows, "No");

                    Assert.Equal(new[] { "File update sudah pernah didownload. Apakah mau di download ulang?" }, said);
                    Assert.Equal(old, (byte[])Scalar("SELECT data_bin FROM sy_update WHERE id = @p0", done));
                    string dir = Path.Combine(Path.GetTempPath(), "zip" + id), zip = dir + ".zip";
                    // The stored bytes form a zip archive whose entry, named by the package id
                    // without an extension, holds the SQL unchanged.
                    File.WriteAllBytes(zip, (byte[])Scalar("SELECT data_bin FROM sy_update WHERE id = @p0", id));
                    _system.ExtractZipFile(zip, "", dir);
                    Assert.Equal(sql, File.ReadAllText(Path.Combine(dir, id)));
                }
            }
            finally { Drop(id, done); }
        }

        [Fact]
        public void Update_WithServerDown_SaysThereIsNoInternet()
        {
            string before = Net.tunnel;
            // A port just released by FreePort has no listener, so every request to this address
            // fails.
            Net.tunnel = "http://127.0.0.1:" + FreePort() + "/";
            try
            {
                DataTable rows;
                Assert.Equal(new[] { "Maaf. Anda tidak memiliki koneksi internet!" }, Run("btnUpdate", out rows));
            }
            finally { Net.tunnel = before; }
        }

        [Fact]
        public void Copy_MovesFileIntoFolder_LeavesItWhenTargetExists()
        {
            // src lies next to dir with the same name plus .txt, e.g. copym5.txt beside the folder
            // copym5; target is that file name inside the folder.
            string dir = Path.Combine(Path.GetTempPath(), "copy" + NewId()), src = dir + ".txt", target = Path.Combine(dir, Path.GetFileName(src));
            Directory.CreateDirectory(dir);
            File.WriteAllText(src, "satu");
            // The first run moves the file: the source is gone and the folder holds its text.
            Meldano("copy", src, dir);
            Assert.False(File.Exists(src));
            Assert.Equal("satu", File.ReadAllText(target));

            File.WriteAllText(src, "dua");
            // The target now exists, so the second run leaves both files as they were.
            Meldano("copy", src, dir);
            Assert.Equal("dua", File.ReadAllText(src));
            Assert.Equal("satu", File.ReadAllText(target));

            // A missing source adds no file, and Main returns without throwing.
            Meldano("copy", src + ".none", dir);
            Assert.Single(Directory.GetFiles(dir));
        }
    }
}
