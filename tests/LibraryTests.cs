/*
 * Calls the core library's session, SQL, export, archive, tool-running and database-maintenance
 * functions as a module program does after logging in, against the demo database. Session resets
 * the static _system to user ADMIN on module FA and loads the title and profile, and every test
 * that needs the database calls it first. Jobs that change or close a database work on a throwaway
 * copy made by CopyDemo with chosen period rows. Drop removes that copy, its period database and
 * its log rows, then restores the demo session. Mono's dialogs are answered through SaveAs and
 * Cancel, external programs run through Run, and Scalar checks results on a separate connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using MySql.Data.MySqlClient;
using sybevan;
using sybevan.Classes;
using Xunit;

namespace Tests
{
    // The core's library calls (_system, DbUtil, _Json) as a module program makes them after a login.
    public class LibraryTests
    {
        /// <summary>
        /// Separate connection used by Scalar.
        /// </summary>
        const string Db = "server=127.0.0.1;port=3308;user id=sybevan;password=sybevan;database=fa_demo";
        /// <summary>
        /// Connection options for the mysql and mysqldump command-line tools, pointing at the same
        /// server as Db.
        /// </summary>
        const string Tool = "--protocol=TCP -h127.0.0.1 -P3308 -usybevan -psybevan";
        /// <summary>
        /// Used to read private instance fields of Mono's dialog classes.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// One stamp per test run, shared by all facts; each fact adds its own suffix so their rows
        /// stay apart.
        /// </summary>
        static readonly string Stamp = Guid.NewGuid().ToString("N").Substring(0, 8);

        static object Scalar(string sql, params object[] args) => Sql.Scalar(Db, sql, args);

        /// <summary>
        /// A fresh empty folder under the system temp path, with a GUID in its name.
        /// </summary>
        static string TempDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lib-" + Guid.NewGuid().ToString("N"))).FullName;

        static void Run(string file, string args)
        {
            // No shell is used, so file is the program itself and args reach it as given.
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
            {
                p.WaitForExit();
                // Any nonzero exit fails the test, e.g. a failed dump or chmod.
                Assert.Equal(0, p.ExitCode);
            }
        }

        // The session as Login leaves it: module FA on the database chosen (the demo one, or a copy), user ADMIN with his title and the dealer's profile.
        static void Session(string db = "fa_demo")
        {
            // All fields are set before CreateConnection builds the connection from them.
            _system.serverIP = "127.0.0.1"; _system.serverPort = "3308"; _system.cDbUser = _system.cDbPwd = "sybevan";
            _system.cDbNameBase = _system.cDbName = db; _system.ModulId = _system.Dept = "FA"; _system.UserId = "ADMIN";
            _system.CreateConnection();
            // The title and profile need the connection, so they are read after it is built.
            _system.UserTitle = _system.GetUserTitle();
            _system.GetProfile("FA");
        }

        // A copy of the demo database (tables, rows, routines, triggers) for the jobs that change or close their database.
        static string CopyDemo(string periods)
        {
            // A random name per copy; the period database that a close makes adds its suffix to
            // this name.
            string db = "fa_lib" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // bash runs the pipeline; && skips the dump when the database cannot be created, and
            // the dump carries routines and triggers.
            Run("bash", "-c \"mysql " + Tool + " -e 'CREATE DATABASE " + db + "' && mysqldump " + Tool + " --single-transaction --routines --triggers fa_demo | mysql " + Tool + " " + db + "\"");
            // The copy's period rows are replaced by the caller's list, e.g. two rows with the
            // second flagged active (1).
            Scalar("DELETE FROM `" + db + "`.period; INSERT INTO `" + db + "`.period VALUES " + periods);
            return db;
        }

        // Drops the copy with its period databases and its rows in sybevan_sys; the demo session again.
        static void Drop(string db)
        {
            // The copy and the period database that closing it would have made; IF EXISTS covers a
            // close that never happened.
            foreach (string name in new[] { db, db + "202002" })
                Scalar("DROP DATABASE IF EXISTS `" + name + "`");
            // Rows in the shared sybevan_sys database are keyed by database name, so only this
            // copy's rows are removed.
            Scalar("DELETE FROM sybevan_sys.sy_backup_list WHERE db = @p0; DELETE FROM sybevan_sys.sy_log_closeperiod WHERE db = @p0", db);
            // Later code in the same fact sees the demo session again.
            Session();
        }

        // Mono's file dialog: types the full file name and clicks Save. The dialog's thumbnail thread (images in its folder) holds
        // its lock while it waits for this thread, and closing takes that lock: while it is held, not yet (false, asked again).
        static bool SaveAs(Form f, string file)
        {
            // The form is the dialog's window, and its owner field leads to the FileDialog that
            // holds the name box and the buttons.
            object owner = f.GetType().GetField("owner", Hidden).GetValue(f);
            object view = typeof(FileDialog).GetField("mwfFileView", Hidden).GetValue(owner);
            object thumbnails = view.GetType().GetField("thumbCreator", Hidden).GetValue(view);
            // Without a thumbnail worker a new object is locked, which never blocks.
            object busy = thumbnails?.GetType().GetField("lockobject", Hidden).GetValue(thumbnails) ?? new object();
            // TryEnter does not wait, so this thread never blocks on the worker.
            if (!Monitor.TryEnter(busy)) return false;
            try
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(owner)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Hidden).GetValue(owner)).PerformClick();
            }
            finally { Monitor.Exit(busy); }
            return true;
        }

        static bool Cancel(Form f)
        {
            // The ampersand marks a mnemonic and is removed before comparing, so both Cancel and
            // &Cancel match.
            f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Cancel").PerformClick();
            return true;
        }

        static T Wait<T>(Func<T> get) where T : class
        {
            // Up to 100 tries, 100 ms apart (about ten seconds); the last get's value is returned,
            // which is null if it never appeared.
            for (int i = 0; i < 100 && get() == null; i++) Thread.Sleep(100);
            return get();
        }

        [Fact]
        public void SessionServices_ConnectionsConfigProfileSettingsDatesMenusRightsAndCulture()
        {
            // Session loads the title and profile that are read below.
            Session();
            Assert.Equal("ADMINISTRATOR", _system.UserTitle);
            Assert.Equal("SUPERVISOR", _system.GetUserTitle("FA", "SPV"));
            Assert.Equal("Dealer Demo Pusat", _system.Dealer.Name);
            // The current period is the latest active one; the end period is the latest of all.
            Assert.Equal(Scalar("SELECT MAX(period) FROM period WHERE is_active = 1"), _system.dPeriodCurrent);
            Assert.Equal(Scalar("SELECT MAX(period) FROM period"), _system.dPeriodEnd);

            // A period argument switches the session to the period database: fa_demo plus 202001
            // gives fa_demo202001, which also appears in the connection string.
            _system.CreateConnection("202001");
            Assert.Equal("fa_demo202001", _system.cDbName);
            Assert.Contains("database=fa_demo202001;", _system.MyCon.ConnectionString);
            // Back to the demo database on the same server.
            _system.CreateConnection("127.0.0.1", null, "fa_demo");
            Assert.Equal(DateTime.Today, _system.GetCurrentDate());

            // The config is written to DevExpress.Xtra.dll in the working folder, one encoded line
            // per value, and Decode turns each line back.
            _system.CreateConfig("sybevan", "sybevan");
            Assert.Equal(new[] { "sybevan", "sybevan" }, File.ReadAllLines("DevExpress.Xtra.dll").Select(_system.Decode));
            // Encode must change the text, so the file never holds it as typed.
            Assert.NotEqual("sybevan", _system.Encode("sybevan"));

            // Clearing first proves that GetSetting fills the dictionary itself; each value keeps
            // its own type, byte, int or string.
            _system.Setting.Clear();
            _system.GetSetting();
            Assert.Equal("H123", _system.Setting["DEALER_TYPE"]);
            Assert.Equal((byte)1, _system.Setting["USE_ISO"]);
            Assert.Equal(2, _system.Setting["PRINT_COPY"]);
            Assert.Equal("Terima kasih atas pembayaran Anda.", _system.Setting["PRINT_FOOTER"]);
            // Cleared and then reloaded, so the check sees values read by GetIsoNumber.
            _system.Dealer.ISONumber.Clear();
            _system.GetIsoNumber();
            Assert.Equal("FRM-FA-01/R0", _system.Dealer.ISONumber["PYC"]);
            _system.GetSpDealerCode();
            Assert.Equal("D0001", _system.Dealer.SpCode["MAIN"]);

            _system.SetCurrentDate();
            Assert.Equal(DateTime.Today, _system.currentDate);
            _system.SetCurrentTimeStamp();
            // A minute each way allows for the clock difference between this machine and the
            // server.
            Assert.InRange(_system.currentTimeStamp, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            Assert.InRange(_system.GetCurrentTimeStamp(), _system.currentTimeStamp.AddMinutes(-1), DateTime.Now.AddMinutes(1));

            _system.SetUserMenu();
            Assert.Contains("SY-CLOSE", _system.userMenuCollection.Split(','));
            string spv = _system.GetUserMenu("SPV", "FA");
            Assert.Contains("PYT-CLEAR", spv.Split(','));  // the user's own right beside his title's
            Assert.DoesNotContain("SY-CLOSE", spv.Split(','));
            _system.SetMenu();
            Assert.Contains("PYC", _system.menuCollection.Split(','));
            // The menu list holds PYC but not PYC-VALIDATE.
            Assert.DoesNotContain("PYC-VALIDATE", _system.menuCollection.Split(','));
            Assert.True(_system.GetReadAccess("SY-CLOSE"));
            Assert.True(_system.GetWriteAccess("PYC"));
            // With module and title given, the check is made for SUPERVISOR, who lacks SY-CLOSE.
            Assert.False(_system.GetReadAccess("SY-CLOSE", "FA", "SUPERVISOR"));

            // By name, then by CultureInfo, then with no argument, which goes back to
            // defaultCultureInfo.
            _system.setCultureInfo("id-ID");
            Assert.Equal("id-ID", Thread.CurrentThread.CurrentCulture.Name);
            _system.setCultureInfo(CultureInfo.InvariantCulture);
            Assert.Equal(CultureInfo.InvariantCulture, Thread.CurrentThread.CurrentUICulture);
            _system.setCultureInfo();
            Assert.Equal(_system.defaultCultureInfo, Thread.CurrentThread.CurrentCulture);
        }

        [Fact]
        public void Sql_RowsAndParametersServed_RefusalsShowTheirOwnText()
        {
            Session();
            string id = "LIB" + Stamp + "-S";
            object name = null;
            var rows = new DataTable();
            var said = Ui.Answer(() =>
            {
                // Parameters come as name/value pairs, with the @ in each name.
                Assert.True(_system.ExecuteSql("INSERT INTO ms_customer (cus_id, cus_name) VALUES (@id, @name)",
                    new[] { new object[] { "@id", id }, new object[] { "@name", "Uji SQL" } }));
                Assert.True(_system.ExecuteSql("UPDATE ms_customer SET phone = '021-1' WHERE cus_id = '" + id + "'"));
                Assert.True(_system.ExecuteSql("UPDATE ms_customer SET address = 'Jl. Uji' WHERE cus_id = '" + id + "'", true));
                Assert.True(_system.ExecuteSql("SELECT cus_name FROM ms_customer WHERE cus_id = @id", new[] { new object[] { "@id", id } }, out name));
                // Both DataTable calls fill the same table, so it ends with two rows: phone from
                // the first and address from the second.
                Assert.True(_system.ExecuteSql("SELECT phone FROM ms_customer WHERE cus_id = '" + id + "'", rows));
                Assert.True(_system.ExecuteSql("SELECT address FROM ms_customer WHERE cus_id = '" + id + "'", rows, true));
                // Each refused call returns false and shows the server's text for its refusal, in
                // the order of the calls.
                Assert.False(_system.ExecuteSql("CALL ValidateTrx('fa_pyc', 'pyc_id', 'LIB-NONE', 'ADMIN', '')"));
                Assert.False(_system.ExecuteSql("INSERT INTO fa_pyc (pyc_id, cus_id) VALUES ('" + id + "', '')", true));
                Assert.False(_system.ExecuteSql("CALL CancelTrx('FA', 'fa_none', 'X', 'ADMIN', '')", new DataTable(), true));
            });
            Assert.Equal(new[] { "Nota LIB-NONE tidak ditemukan!", "Pelanggan harus diisi!", "Tabel fa_none tidak dikenal!" }, said);
            Assert.Equal("Uji SQL", name);
            Assert.Equal(new object[] { "021-1", "Jl. Uji" }, new[] { rows.Rows[0]["phone"], rows.Rows[1]["address"] });

            // A module's own command on the session's connection: a refusal is shown with its text, another error with the server's.
            string other = null;
            said = Ui.Answer(() =>
            {
                // The module opens and closes the session connection itself around its own
                // commands.
                _system.MyCon.Open();
                // PromptMySqlErrMsg shows a refusal's own text.
                try { new MySqlCommand("CALL AuthorizeTrx('FA', 'fa_pyc', 'LIB-NONE', 'ADMIN', '')", _system.MyCon).ExecuteNonQuery(); }
                catch (MySqlException ex) { _system.PromptMySqlErrMsg(ex); }
                // For any other error, GetMySqlErrMsg returns the text instead of showing it, and
                // that text names the missing table.
                try { new MySqlCommand("SELECT * FROM no_such_table", _system.MyCon).ExecuteNonQuery(); }
                catch (MySqlException ex) { other = _system.GetMySqlErrMsg(ex); }
                _system.MyCon.Close();
            });
            Assert.Equal(new[] { "Nota LIB-NONE tidak ditemukan!" }, said);
            Assert.Contains("no_such_table", other);
            Scalar("DELETE FROM ms_customer WHERE cus_id = @p0", id);
        }

        [Fact]
        public void RecalArAndPostAr_RecomputeWhatIsDueAndEachCustomersReceivable()
        {
            Session();
            string cus = "LIB" + Stamp + "-R", arn = cus + "I", pyc = cus + "P";
            Scalar("INSERT INTO ms_customer (cus_id, cus_name) VALUES (@p0, 'Uji Piutang')", cus);
            Scalar("INSERT INTO fa_arn (arn_id, cus_id, date, date_due, amt, amt_due) VALUES (@p0, @p1, CURDATE(), CURDATE(), 1000000, 1000000)", arn, cus);
            // fa_pyc_c without a column list takes the payment, the invoice and the amount in that
            // order.
            Scalar("INSERT INTO fa_pyc (pyc_id, mod_id, cus_id) VALUES (@p0, 'FA', @p1); INSERT INTO fa_pyc_c VALUES (@p0, @p2, 400000)", pyc, cus, arn);
            Scalar("UPDATE fa_pyc SET valid_use_id = 'ADMIN', valid_date = NOW() WHERE pyc_id = @p0", pyc);  // validated; the invoice not yet recomputed

            var said = Ui.Answer(() => _system.RecalAr());
            // 1000000 less the validated 400000 leaves 600000 due.
            Assert.Equal(600000m, Scalar("SELECT amt_due FROM fa_arn WHERE arn_id = @p0", arn));
            // RecalAr leaves the customer's receivable untouched; PostAr then adds up its 600000.
            Assert.Equal(0m, Scalar("SELECT amt_ar FROM ms_customer WHERE cus_id = @p0", cus));
            said.AddRange(Ui.Answer(() => _system.PostAr()));
            Assert.Equal(600000m, Scalar("SELECT amt_ar FROM ms_customer WHERE cus_id = @p0", cus));
            // Each of the two calls ends with a summary that starts with its own text.
            Assert.StartsWith("Hitung ulang piutang selesai: ", said[0]);
            Assert.StartsWith("Posting ulang piutang selesai: ", said[1]);
        }

        [Fact]
        public void ExportToCsv_InfoBlockHeaderAndRows_MissingFileNameOrFolderIsSaid()
        {
            Session();
            string dir = TempDir(), file = Path.Combine(dir, "pelanggan.csv");
            const string sql = "SELECT cus_id, cus_name FROM ms_customer WHERE cus_id IN ('C001', 'C002') ORDER BY cus_id";
            bool saved = false;
            // Given only a filter and a title, the export asks for the file, and the dialog is
            // answered by typing the path and clicking Save.
            Dialogs.Answer(() => saved = _system.ExportToCSV(sql, "CSV|*.csv", "Daftar Pelanggan", ";"),
                new Dictionary<string, Func<Form, bool>> { { "DialogForm", f => SaveAs(f, file) } });

            Assert.True(saved);
            // The chosen path is kept in cExportFileName.
            Assert.Equal(file, _system.cExportFileName);
            string[] lines = File.ReadAllLines(file);
            // The info block opens with title, dealer and city; the lines between the timestamp
            // and -- END are not checked.
            Assert.Equal(new[] { "-- Title : Daftar Pelanggan", "-- Dealer : Dealer Demo Pusat", "-- City : Jakarta" }, lines.Take(3));
            Assert.StartsWith("-- Timestamp : " + DateTime.Today.ToString("yyyy-MM-dd"), lines[3]);
            // After -- END come the column names and then the rows, joined by the given separator.
            Assert.Equal(new[] { "-- END", "cus_id;cus_name", "C001;Budi Santoso", "C002;CV Maju Jaya" }, lines.Skip(8));

            // This overload takes folder, name and extension; with both flags false, the file
            // holds the rows alone.
            Assert.True(_system.ExportToCSV(sql, dir, "polos", "txt", "Polos", ",", false, false));
            Assert.Equal(new[] { "C001,Budi Santoso", "C002,CV Maju Jaya" }, File.ReadAllLines(Path.Combine(dir, "polos.txt")));

            var said = Ui.Answer(() =>
            {
                // An empty file name is refused with a message.
                Assert.False(_system.ExportToCSV(sql, dir, "", "txt", "Tanpa nama", ",", true, true));
                // An empty folder brings up a dialog, cancelled here, and the export is then
                // refused.
                Dialogs.Answer(() => Assert.False(_system.ExportToCSV(sql, "", "x", "txt", "Tanpa folder", ",", true, true)),
                    new Dictionary<string, Func<Form, bool>> { { "DialogForm", Cancel } });
            });
            Assert.Equal(new[] { "Nama File Wajib Diisi!", "Lokasi Wajib Diisi!" }, said);
        }

        [Fact]
        public void ZipUnZipInPlace_AndAFolderArchivedWithAPasswordIsExtractedAgain()
        {
            string dir = TempDir(), file = Path.Combine(dir, "data.sql");
            string text = "INSERT INTO t VALUES (1);\n" + new string('x', 20000);
            File.WriteAllText(file, text);
            // Zip replaces the file with an archive holding one entry named after it; the same
            // 4096 is passed to both calls.
            _system.Zip(file, 4096);
            using (var zip = new ZipFile(file))
                Assert.Equal("data.sql", zip[0].Name);
            _system.UnZip(file, 4096);
            Assert.Equal(text, File.ReadAllText(file));
            // Unzipping leaves only the original file, with no archive or other file beside it.
            Assert.Equal(new[] { file }, Directory.GetFiles(dir));

            string src = TempDir(), archive = Path.Combine(dir, "folder.zip"), target = TempDir();
            File.WriteAllText(Path.Combine(src, "a.txt"), "A");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(src, "sub")).FullName, "b.txt"), "B");
            // CreateSample archives the whole folder with the password, sub-folders included.
            _system.CreateSample(archive, "rahasia", src);
            // Entry names are relative with forward slashes and every entry is encrypted; they are
            // sorted for a stable comparison.
            using (var zip = new ZipFile(archive))
                Assert.Equal(new[] { "a.txt|True", "sub/b.txt|True" }, zip.Cast<ZipEntry>().Select(e => e.Name + "|" + e.IsCrypted).OrderBy(s => s));
            // Extracting with the same password rebuilds the tree under target.
            _system.ExtractZipFile(archive, "rahasia", target);
            Assert.Equal("A", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
        }

        [Fact]
        public void RunMysqlImportAppAndOpenFileLocation_ThroughTheToolsBesideTheProgram()
        {
            Session();
            string id = "LIB" + Stamp + "-X", dir = TempDir(), sql = Path.Combine(dir, "impor.sql");
            // Reads a customer's name by the stamped id plus a suffix; null when there is no such
            // row.
            Func<string, object> name = suffix => Scalar("SELECT cus_name FROM ms_customer WHERE cus_id = @p0", id + suffix);
            File.WriteAllText(sql, "INSERT INTO ms_customer (cus_id, cus_name) VALUES ('" + id + "I', 'impor');\n");

            // runMysqlImport returns the tool's exit code, 0 when the import succeeded.
            Assert.Equal(0, _system.runMysqlImport(sql));
            Assert.Equal("impor", name("I"));
            _system.runMysql("-e \"INSERT INTO ms_customer (cus_id, cus_name) VALUES ('" + id + "M', 'runMysql')\"");
            Assert.Equal("runMysql", name("M"));
            // The row is awaited with Wait rather than read once, since the insert may land after
            // runApp returns.
            _system.runApp(Application.StartupPath + "\\mysql.exe", "--user=sybevan --password=sybevan --database=fa_demo " +
                "-e \"INSERT INTO ms_customer (cus_id, cus_name) VALUES ('" + id + "A', 'runApp')\"");
            Assert.Equal("runApp", Wait(() => name("A") as string));

            // explorer.exe hands the file's folder on to the desktop's opener (xdg-open): here one that notes what it was given.
            string opener = TempDir(), seen = Path.Combine(dir, "seen"), path = Environment.GetEnvironmentVariable("PATH");
            // The script writes its first argument into the file seen.
            File.WriteAllText(Path.Combine(opener, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + seen + "'\n");
            Run("chmod", "+x " + Path.Combine(opener, "xdg-open"));
            // Put first on PATH so this script is found before any other opener; the finally
            // restores PATH.
            Environment.SetEnvironmentVariable("PATH", opener + ":" + path);
            try
            {
                _system.OpenFileLocation(sql);
                // The file's folder, not the file itself, reaches the opener.
                Assert.Equal(dir, Wait(() => File.Exists(seen) ? File.ReadAllText(seen).Trim() : null));
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            // LIKE on the id followed by % removes the I, M and A rows together.
            Scalar("DELETE FROM ms_customer WHERE cus_id LIKE @p0", id + "%");
        }

        [Fact]
        public void DbUtil_BackupPointBackupRestoreAndRepair()
        {
            // Two periods, the second active.
            string db = CopyDemo("('2020-01-01', 0), ('2020-02-01', 1)");
            try
            {
                Session(db);
                DbUtil.CreateBackupPoint("uji");
                // The backup point is recorded for this copy with status LOGIN.
                Assert.Equal("LOGIN", Scalar("SELECT status FROM sybevan_sys.sy_backup_list WHERE db = @p0", db));

                // The file name holds a space as well as the copy's name.
                string file = Path.Combine(TempDir(), "cadangan " + db + ".sql");
                var said = Ui.Answer(() => DbUtil.BackupData(file));
                Assert.Equal(new[] { "Backup Data Selesai!" }, said);
                Assert.Contains("CREATE TABLE `ms_customer`", File.ReadAllText(file));

                // Deleting a customer that the backup holds makes the restore visible.
                Scalar("DELETE FROM `" + db + "`.ms_customer WHERE cus_id = 'C004'");
                said = Ui.Answer(() => DbUtil.RestoreData(file));
                // Only the last message is checked.
                Assert.Equal("Restore Data Selesai!", said.Last());
                Assert.Equal("PT Sumber Rejeki", Scalar("SELECT cus_name FROM `" + db + "`.ms_customer WHERE cus_id = 'C004'"));

                // COM_CHECK counts CHECK TABLE statements across the whole server.
                Func<long> checks = () => Convert.ToInt64(Scalar("SELECT VARIABLE_VALUE FROM information_schema.GLOBAL_STATUS WHERE VARIABLE_NAME = 'COM_CHECK'"));
                long before = checks();
                said = Ui.Answer(() => DbUtil.RepairDB(db));
                Assert.Equal(new[] { "Repair " + db + " Selesai!" }, said);
                // At least one check per table of the copy; other sessions' checks may add more,
                // hence the open upper bound.
                Assert.InRange(checks() - before, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = @p0", db)), long.MaxValue);
            }
            finally { Drop(db); }
        }

        [Fact]
        public void ClosePeriod_BackupThePeriodDatabaseWithRoutinesViewsAndTriggers_TheNextPeriodActive()
        {
            string db = CopyDemo("('2020-01-01', 0), ('2020-02-01', 1)"), period = db + "202002";
            try
            {
                // A view in the copy checks that views are carried into the period database too.
                Scalar("CREATE VIEW `" + db + "`.v_piutang AS SELECT cus_id, SUM(amt_due) AS amt_due FROM `" + db + "`.fa_arn GROUP BY cus_id");
                Session(db);
                string file = Path.Combine(TempDir(), "tutup.sql");
                List<string> said = null;
                // The question is answered Yes and the save dialog receives the file path.
                Dialogs.Answer(() => said = Ui.Answer(DbUtil.ClosePeriod, "Yes"),
                    new Dictionary<string, Func<Form, bool>> { { "DialogForm", f => SaveAs(f, file) } });

                // The question names the active month, formatted in the current culture.
                Assert.Equal(new[] { "Tutup Periode " + new DateTime(2020, 2, 1).ToString("MMMM yyyy") + "?", "Backup Data Selesai!", "Tutup Periode Berhasil" }, said);
                Assert.Contains("CREATE TABLE `period`", File.ReadAllText(file));
                Func<string, string, object> count = (what, schema) => Scalar("SELECT COUNT(*) FROM information_schema." + what + " = @p0", schema);
                // Routines, triggers, views and tables are counted the same way in the copy and in
                // the period database.
                foreach (string what in new[] { "ROUTINES WHERE ROUTINE_SCHEMA", "TRIGGERS WHERE TRIGGER_SCHEMA", "VIEWS WHERE TABLE_SCHEMA", "TABLES WHERE TABLE_SCHEMA" })
                    Assert.Equal(count(what, db), count(what, period));
                // The view works in the period database and sums the same as the live invoices.
                Assert.Equal(Scalar("SELECT SUM(amt_due) FROM `" + db + "`.fa_arn"), Scalar("SELECT SUM(amt_due) FROM `" + period + "`.v_piutang"));
                // The month after the closed one is now active, both in the database and in the
                // session.
                Assert.Equal(new DateTime(2020, 3, 1), Scalar("SELECT period FROM `" + db + "`.period WHERE is_active = 1"));
                Assert.Equal(new DateTime(2020, 3, 1), _system.dPeriodCurrent);
                // The log row records status DONE and where the backup went.
                Assert.Equal("DONE|" + file, Scalar("SELECT CONCAT(status, '|', backup_loc) FROM sybevan_sys.sy_log_closeperiod WHERE db = @p0", db));
            }
            finally { Drop(db); }
        }

        [Fact]
        public void ClosePeriod_TheBackupFails_NothingIsClosed()
        {
            // The dump tool beside the library's assembly, renamed away in one of the cases.
            string db = CopyDemo("('2020-01-01', 0), ('2020-02-01', 1)"), tool = Path.Combine(Path.GetDirectoryName(typeof(DbUtil).Assembly.Location), "mysqldump.exe");
            try
            {
                foreach (string kasus in new[] { "sandi salah", "mysqldump tidak ada" })
                {
                    Session(db);
                    // A wrong password makes the dump fail; a renamed tool leaves nothing to run.
                    if (kasus == "sandi salah") _system.cDbPwd = "salah"; else File.Move(tool, tool + ".x");
                    List<string> said = null;
                    try
                    {
                        // The finally puts the tool back even when the close throws, so later
                        // cases and tests find it.
                        Dialogs.Answer(() => said = Ui.Answer(DbUtil.ClosePeriod, "Yes"),
                            new Dictionary<string, Func<Form, bool>> { { "DialogForm", f => SaveAs(f, Path.Combine(TempDir(), "tutup.sql")) } });
                    }
                    finally { if (File.Exists(tool + ".x")) File.Move(tool + ".x", tool); }

                    Assert.Equal(2, said.Count);  // the question, then the backup's failure
                    // Only the password case has its text checked; the missing tool's message is
                    // not compared.
                    if (kasus == "sandi salah") Assert.Equal("Backup Data Gagal!", said[1]);
                    // _ is a one-character wildcard in LIKE, so any schema whose name extends the
                    // copy's, as the period database's does, is counted.
                    Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME LIKE @p0", db + "_%"));
                    Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM sybevan_sys.sy_log_closeperiod WHERE db = @p0", db));
                    // The period table still ends at the active period, so no next period was
                    // added.
                    Assert.Equal(new DateTime(2020, 2, 1), Scalar("SELECT MAX(period) FROM `" + db + "`.period"));
                }
            }
            finally { Drop(db); }
        }

        [Fact]
        public void DbUtil_BackupRestoreAndRepair_GoToTheSessionsServer_AndSayWhenItCannotBeReached()
        {
            Session();
            _system.serverPort = "1";  // no server there
            try
            {
                string file = Path.Combine(TempDir(), "cadangan.sql");
                bool done = true;
                var said = Ui.Answer(() => done = DbUtil.BackupData(file));
                said.AddRange(Ui.Answer(() => DbUtil.RestoreData(file)).Skip(1));  // the first shows the arguments
                said.AddRange(Ui.Answer(() => DbUtil.RepairDB("fa_demo")));
                Assert.False(done);
                // Each call reports its own failure by name.
                Assert.Equal(new[] { "Backup Data Gagal!", "Restore Data Gagal!", "Repair fa_demo Gagal!" }, said);
            }
            finally { Session(); }
        }

        [Theory]
        [InlineData("bukan periode terakhir")]
        [InlineData("Desember tanpa akun 300")]
        [InlineData("sebelum tanggal 25")]
        [InlineData("tidak dikonfirmasi")]
        [InlineData("pembayaran belum divalidasi")]
        public void ClosePeriod_Refused_TheDatabaseStaysAsItWas(string kasus)
        {
            // month is the first day of the current month; active is the period the question names
            // unless a case changes it.
            DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), active = new DateTime(2020, 2, 1);
            string periods = "('2020-01-01', 0), ('2020-02-01', 1)", answer = "No", refusal = null;
            // The unconfirmed case keeps the default periods and answer No, and so expects only
            // the question.
            switch (kasus)
            {
                // The earlier period is active while a later one exists.
                case "bukan periode terakhir": periods = "('2020-01-01', 1), ('2020-02-01', 0)"; refusal = "Periode aktif bukan merupakan periode terakhir!"; break;
                // December is active, and the accounts ending in .300 and .310.1 are deleted
                // below.
                case "Desember tanpa akun 300": periods = "('2019-11-01', 0), ('2019-12-01', 1)"; refusal = "Generate Kode Perkiraan 300 dan 310.1 terlebih dahulu"; break;
                case "sebelum tanggal 25":
                    // The previous and current months, with the current one active; the close is
                    // refused only before the 25th, otherwise the question comes and is answered
                    // No.
                    periods = string.Format("('{0:yyyy-MM-dd}', 0), ('{1:yyyy-MM-dd}', 1)", month.AddMonths(-1), month); active = month;
                    if (DateTime.Today.Day < 25) refusal = "Tutup Periode bisa dilakukan di atas tanggal 25";
                    break;
                // Answering Yes lets the close run its backup and then find the unvalidated
                // payment inserted below.
                case "pembayaran belum divalidasi": answer = "Yes"; break;
            }
            string db = CopyDemo(periods);
            try
            {
                // acc_id LIKE '%.300' matches any code that ends in .300.
                if (kasus.StartsWith("Desember")) Scalar("DELETE FROM `" + db + "`.ms_account WHERE acc_id LIKE '%.300' OR acc_id LIKE '%.310.1'");
                // A payment dated inside the active period, with no validation.
                if (answer == "Yes") Scalar("INSERT INTO `" + db + "`.fa_pyc (pyc_id, mod_id, date, cus_id) VALUES ('LIB-PYC', 'FA', '2020-02-10', 'C001')");
                Session(db);
                List<string> said = null;
                Dialogs.Answer(() => said = Ui.Answer(DbUtil.ClosePeriod, answer),
                    new Dictionary<string, Func<Form, bool>> { { "DialogForm", f => SaveAs(f, Path.Combine(TempDir(), "tutup.sql")) } });

                // A refusal comes alone; otherwise the question comes first.
                var expected = refusal != null ? new List<string> { refusal } : new List<string> { "Tutup Periode " + active.ToString("MMMM yyyy") + "?" };
                // After Yes, the backup runs before the refusal.
                if (answer == "Yes") expected.AddRange(new[] { "Backup Data Selesai!", "Masih ada pembayaran yang belum divalidasi!" });
                Assert.Equal(expected, said);
                // Nothing was created or logged, and the two periods remain.
                Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME LIKE @p0", db + "_%"));
                Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM sybevan_sys.sy_log_closeperiod WHERE db = @p0", db));
                Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM `" + db + "`.period"));  // no next period opened
            }
            finally { Drop(db); }
        }

        [Fact]
        public void Json_ANewVersionClearsTheDownloadedFile_TheSameKeepsIt_ABodyThatIsNotJsonIsShown()
        {
            Session();
            string id = "LIB" + Stamp;
            // A sy_version body with one row for this stamp, taking the given version and url.
            Func<string, string, string> body = (version, url) => "{\"table\":\"sy_version\",\"effected\":1,\"data\":[{\"id\":\"" + id +
                "\",\"mod_id\":\"FA\",\"sub_mod\":\"LIB.exe\",\"version\":\"" + version + "\",\"remark\":\"uji\",\"update_date\":\"2026-01-02T03:04:05\"," +
                "\"is_must_update\":0,\"url\":\"" + url + "\"}]}";
            Func<object> row = () => Scalar("SELECT CONCAT_WS('|', version, CAST(bin_data AS CHAR), url) FROM sybevan_sys.sy_version WHERE id = @p0", id);

            // The first version inserts the row.
            _Json.updateSyVersion(body("1.0.0.0", "http://x/1"));
            Scalar("UPDATE sybevan_sys.sy_version SET bin_data = 'zip' WHERE id = @p0", id);  // downloaded and saved
            _Json.updateSyVersion(body("1.0.0.0", "http://x/1b"));
            // Same version: bin_data is kept and the url is updated.
            Assert.Equal("1.0.0.0|zip|http://x/1b", row());
            _Json.updateSyVersion(body("1.1.0.0", "http://x/2"));
            // New version: CONCAT_WS skips NULL, so the missing middle part shows that bin_data
            // was cleared.
            Assert.Equal("1.1.0.0|http://x/2", row());

            var said = Ui.Answer(() =>
            {
                _Json.updateSyVersion("<html>502 Bad Gateway</html>");
                _Json.updateSyUpdate("<html>502 Bad Gateway</html>");
                _Json.syncmsnofa("<html>502 Bad Gateway</html>");
            });
            // Each of the three calls shows one parser message, starting at the character it
            // failed on.
            Assert.Equal(3, said.Count);
            Assert.All(said, s => Assert.StartsWith("Unexpected character encountered while parsing value: <", s));
            Scalar("DELETE FROM sybevan_sys.sy_version WHERE id = @p0", id);
        }

        [Fact]
        public void RepGlue_ThePopupListsTheFilteredRows_ClosingRestoresTheLookupsList()
        {
            Session();
            var ds = new sybevan.DataSets.sybevanDataSet();
            new sybevan.DataSets.sybevanDataSetTableAdapters.ListMsBankCashTableAdapter().Fill(ds.ListMsBankCash);
            var all = new BindingSource(ds, "ListMsBankCash");
            var glue = new DevExpress.XtraEditors.GridLookUpEdit();
            glue.Properties.DataSource = all;

            // The popup query puts a filtered binding source on the lookup, holding only BANK
            // rows.
            _system.repGlueQueryPopUp(glue, "type = 'BANK'", "");
            var shown = ((BindingSource)glue.Properties.DataSource).Cast<DataRowView>().Select(r => r["type"]).Distinct();
            Assert.Equal(new object[] { "BANK" }, shown);
            // Closing with the original source puts that very instance back, with all its rows.
            _system.repGlueClose(glue, all, null);
            Assert.Same(all, glue.Properties.DataSource);
            Assert.Equal(ds.ListMsBankCash.Rows.Count, all.Count);
        }

        [Fact]
        public void Terbilang_SeOnlyForALoneOne_BelasForElevenToNineteen()
        {
            // Runs of whitespace in the words are collapsed and the ends trimmed before comparing.
            Func<double, string> words = n => Regex.Replace(_system.convert.terbilang(n), @"\s+", " ").Trim();
            // Indonesian uses se- for a lone one in tens, hundreds and thousands, but satu for
            // units and for one million.
            Assert.Equal("satu", words(1));
            Assert.Equal("sebelas", words(11));
            Assert.Equal("seratus", words(100));
            Assert.Equal("seribu", words(1000));
            Assert.Equal("satu juta dua ratus lima puluh ribu", words(1250000));
            // The thousands group is 101, not a lone one, so it reads seratus satu ribu.
            Assert.Equal("seratus satu ribu", words(101000));
            Assert.Equal("dua belas trilyun seratus sebelas", words(12000000000111));
        }

        [Fact]
        public void Terbilang_AnAmountWithAFraction_SaysItsWholePart()
        {
            // The fraction .75 is dropped.
            Assert.Equal("seribu dua ratus lima puluh", Regex.Replace(_system.convert.terbilang(1250.75), @"\s+", " ").Trim());
        }

        [Fact]
        public void FormatBytes_EachUnitFromItsOwnSize()
        {
            Assert.Equal("0 Bytes", _system.convert.FormatBytes(0));
            Assert.Equal("1 Bytes", _system.convert.FormatBytes(1));
            // Below 1024 the count stays in bytes.
            Assert.Equal("1023 Bytes", _system.convert.FormatBytes(1023));
            Assert.Equal("1 KB", _system.convert.FormatBytes(1024));
            // 1536 / 1024 = 1.5, written with the culture's decimal separator.
            Assert.Equal("1" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "5 KB", _system.convert.FormatBytes(1536));
            Assert.Equal("1 MB", _system.convert.FormatBytes(1024 * 1024));
            Assert.Equal("1 GB", _system.convert.FormatBytes(1024L * 1024 * 1024));
        }

        [Fact]
        public void ExtractZipFile_SkipsAnEntryPointingOutsideItsFolder()
        {
            string dir = TempDir(), target = Path.Combine(dir, "keluaran"), archive = Path.Combine(dir, "x.zip");
            using (var zip = new ZipOutputStream(File.Create(archive)))
                foreach (string name in new[] { "../luar.txt", "dalam.txt" })
                {
                    // Each entry's content is its own name.
                    zip.PutNextEntry(new ZipEntry(name));
                    byte[] b = Encoding.ASCII.GetBytes(name);
                    zip.Write(b, 0, b.Length);
                }
            // null means the archive has no password.
            _system.ExtractZipFile(archive, null, target);
            Assert.Equal("dalam.txt", File.ReadAllText(Path.Combine(target, "dalam.txt")));
            // The entry that climbs out with .. is skipped, while the other lands in target.
            Assert.False(File.Exists(Path.Combine(dir, "luar.txt")));
        }
    }
}
