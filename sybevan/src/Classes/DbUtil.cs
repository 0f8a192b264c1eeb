/*
 * Static helpers that act on the MySQL database described by the shared _system settings. Backup,
 * restore and repair each run a MySQL command-line tool from the application's folder, wait for
 * it, and report the outcome in a message box. ClosePeriod is the main path and works on
 * _system.MyCon, which it opens and always closes. It checks the period dates, takes a backup
 * through BackupData and writes a log row. It then rebuilds a database named after the active
 * period, copies routines, views and triggers into it, and runs the server-side close procedures.
 * Finally it reloads the active period into _system.
 */
using System;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using sybevan.DataSets.sybevanDataSetTableAdapters;
using sybevan.DataSets;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.IO;

namespace sybevan.Classes
{
    public class DbUtil
    {
        public DbUtil()
        {
        }

        /// <summary>
        /// Upserts a row for the current database (DATABASE()) in sybevan_sys.sy_backup_list with
        /// the literal status 'LOGIN' and the current time. An existing key just gets its status
        /// and update_dt refreshed. The format string has no placeholder, so the SQL text is the
        /// same for every call.
        /// </summary>
        public static void CreateBackupPoint(string status)
        {
            string cKey = string.Format("INSERT INTO `sybevan_sys`.sy_backup_list(db, update_dt,`status`) VALUES(DATABASE(), NOW(), 'LOGIN') ON DUPLICATE KEY UPDATE `status` = 'LOGIN',`update_dt` = NOW();", status);
            _system.ExecuteSql(cKey, true);
        }

        /// <summary>
        /// Runs the mysqldump found next to the executing assembly and blocks until it exits. It
        /// says whether the dump succeeded (exit code 0) and returns that.
        /// </summary>
        public static bool BackupData(string cResultFile)
        {
            try
            {
                System.Diagnostics.Process pProcess = new System.Diagnostics.Process();
                pProcess.EnableRaisingEvents = false;
                // Folder of the executing assembly's first module; mysqldump.exe is expected to
                // sit beside it.
                var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                pProcess.StartInfo.FileName = directory + "/mysqldump.exe";
                // The result path is wrapped in double quotes so a folder or file name with spaces
                // stays one argument. The caller's string is not changed.
                cResultFile = "\"" + cResultFile + "\"";
                // --single-transaction makes mysqldump read InnoDB tables from one consistent
                // snapshot instead of locking them.
                pProcess.StartInfo.Arguments =
                    string.Format("--host {0} --database {1} --result-file={2} --user={3} --password={4} --port={5} --single-transaction", 
                    _system.serverIP, _system.cDbName, cResultFile, _system.cDbUser, _system.cDbPwd, _system.serverPort);
                pProcess.Start();
                // Blocks the calling (UI) thread until the dump ends; ClosePeriod relies on this
                // so that nothing is changed before the backup is complete.
                pProcess.WaitForExit();
                if (pProcess.ExitCode != 0)
                {
                    MessageBox.Show("Backup Data Gagal!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                MessageBox.Show("Backup Data Selesai!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                // Start failures, such as a missing mysqldump.exe, land here and count as a failed
                // backup, so ClosePeriod stops.
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Runs the mysql client found next to the assembly on cSourceFile (through its source
        /// command, with the connection arguments BackupData passes) and waits for it to exit.
        /// </summary>
        public static void RestoreData(string cSourceFile)
        {
            try
            {
                var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                System.Diagnostics.Process pProcess = new System.Diagnostics.Process();
                pProcess.EnableRaisingEvents = false;
                pProcess.StartInfo.FileName = directory + "/mysql.exe";
                // The source path is placed inside the quoted --execute argument as given;
                // connection settings come from the same _system fields BackupData uses.
                pProcess.StartInfo.Arguments = string.Format("--host={0} --database={1} --user={2} --password={3} --port={4} --execute=\"source {5}\"",
                    _system.serverIP, _system.cDbName, _system.cDbUser, _system.cDbPwd, _system.serverPort, cSourceFile);
                MessageBox.Show(pProcess.StartInfo.Arguments.ToString());
                pProcess.Start();
                pProcess.WaitForExit();
                if (pProcess.ExitCode != 0)
                {
                    MessageBox.Show("Restore Data Gagal!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("Restore Data Selesai!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The period dates and the current date are checked first, then the user must confirm the
        /// close, and only then does any data change. If the dates read as null, .Value throws an
        /// InvalidOperationException, which is not a MySqlException, so only the finally block
        /// runs.
        /// </summary>
        public static void ClosePeriod()
        {
            MySqlCommand pComm;
            MySqlDataReader pReader;
            Boolean bContinue = true;

            // The routine, view and trigger lists are loaded once through table adapters, before
            // _system.MyCon is opened; the later copy loops read these lists rather than the live
            // schema.
            var taRoutine = new InfoSchemaRoutineTableAdapter();
            var dtRoutine = new sybevanDataSet.InfoSchemaRoutineDataTable();
            taRoutine.Fill(dtRoutine);

            var taView = new InfoSchemaViewTableAdapter();
            var dtView = new sybevanDataSet.InfoSchemaViewDataTable();
            taView.Fill(dtView);

            var taTrigger = new InfoSchemaTriggerTableAdapter();
            var dtTrigger = new sybevanDataSet.InfoSchemaTriggerDataTable();
            taTrigger.Fill(dtTrigger);

            try
            {
                // Opened here and closed in the finally block on every path, including the early
                // returns.
                _system.MyCon.Open();

                string cKey = "";
                MySqlCommand MyComm = new MySqlCommand();
                MyComm.Connection = _system.MyCon;
                MyComm.CommandType = CommandType.StoredProcedure;
                MyComm.CommandText = "GetDbInfo";
                MySqlDataReader myR = MyComm.ExecuteReader();
                DateTime? dBegin = null; DateTime? dEnd = null; DateTime? dActive = null;
                // GetDbInfo's first row supplies the period dates; if it returns no row, all three
                // stay null.
                if (myR.Read())
                {
                    dBegin = myR.GetDateTime("period_begin");
                    dEnd = myR.GetDateTime("period_end");
                    dActive = myR.GetDateTime("period_active");
                }
                myR.Close();
                // The target database name is the base name plus the active period as yyyyMM; an
                // active period in June of some year gives a suffix made of that year followed by
                // 06.
                string cDbNameAfter = _system.cDbNameBase + dActive.Value.ToString("yyyyMM");

                MySqlCommand pCommCek = new MySqlCommand();
                pCommCek.Connection = _system.MyCon;
                pCommCek.CommandType = System.Data.CommandType.Text;
                // Counts accounts whose id ends in .300 or .310.1; the count only matters when the
                // active period is in December.
                pCommCek.CommandText =
                    "select count(*) from ms_account where acc_id like '%.300' or acc_id like '%.310.1'";
                short cnt = Convert.ToInt16(pCommCek.ExecuteScalar());

                DateTime ctanggal = System.DateTime.Now;
                // The checks run in order and the first one that fails stops the close. The active
                // period must equal the last period. In December those accounts must exist. In the
                // month of the period end, the day must be 25 or later: the 24th is refused and
                // the 25th passes.
                if (dActive.Value.Date != dEnd.Value.Date)
                {
                    MessageBox.Show("Periode aktif bukan merupakan periode terakhir!"); bContinue = false;
                } else if (cnt == 0 && dActive.Value.ToString("MM") == "12")
                {
                    MessageBox.Show("Generate Kode Perkiraan 300 dan 310.1 terlebih dahulu"); bContinue = false;
                }
                else if (ctanggal.ToString("yyyyMM") == dEnd.Value.ToString("yyyyMM") &&
                    Convert.ToInt16(ctanggal.ToString("dd")) < 25)
                {
                    MessageBox.Show("Tutup Periode bisa dilakukan di atas tanggal 25");
                    bContinue = false;
                }
                else
                {
                    // Button2 (No) is the default, so pressing Enter cancels the close.
                    DialogResult pResult = MessageBox.Show("Tutup Periode " + dActive.Value.ToString("MMMM yyyy") + "?",
                        "Konfirmasi", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (pResult != DialogResult.Yes)
                    {
                        bContinue = false;
                    }
                }

                if (bContinue)
                {
                    var pDia = new SaveFileDialog();
                    pDia.Title = "Tentukan lokasi backup Database";
                    // Default backup name, for example the base name, " Close Period ", the month
                    // and year, " - " and a yyyyMMdd HHmmss stamp; the dialog's result is not
                    // checked here.
                    pDia.FileName = _system.cDbNameBase + " Close Period " + dActive.Value.ToString("MMMM yyyy") + " - " + System.DateTime.Now.ToString("yyyyMMdd HHmmss");
                    pDia.ShowDialog();

                    var bSkip = true;
                    // The loop repeats until the chosen folder exists and the backup has been
                    // started. Cancelling the dialog keeps the old file name, so the loop ends
                    // only once the backup runs. A failed backup ends the close here.
                    while (bSkip)
                    {
                        try
                        {
                            // A bare file name with no folder gives an empty directory string,
                            // which Directory.Exists reports as missing, so the user is asked
                            // again.
                            var cDir = Path.GetDirectoryName(pDia.FileName);
                            if (System.IO.Directory.Exists(cDir))
                            {
                                // Returning here skips every later step; the finally block still
                                // closes the connection.
                                if (!BackupData(pDia.FileName.ToString())) return;

                                bSkip = false;
                            }
                            else
                            {
                                MessageBox.Show("Wajib tentukan lokasi penyimpanan");
                                pDia.ShowDialog();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Wajib tentukan lokasi penyimpanan " + ex.Message.ToString());
                            pDia.ShowDialog();
                        }

                    }

                    // ClosePeriodPre runs in the base database before the log row and the new
                    // database exist.
                    cKey = "CALL ClosePeriodPre();";
                    (new MySqlCommand(cKey, _system.MyCon)).ExecuteNonQuery();

                    DateTime ctanggalx = System.DateTime.Now;
                    // The log row starts with a NULL status and is marked DONE only at the very
                    // end.
                    string ckeyx = "insert into `sybevan_sys`.`sy_log_closeperiod` (db, period, userIBS, network, date, backup_loc, status) values (@db, @period, @userIBS, @network, @date, @backup_loc, NULL)";

                    if (_system.MyCon.State == ConnectionState.Closed)
                        _system.MyCon.Open();
                    var pLogComm = new MySqlCommand(ckeyx, _system.MyCon);
                    pLogComm.Parameters.AddWithValue("@db", Convert.ToString(_system.cDbName));
                    // Records dPeriodCurrent as it stood before this close; it is overwritten
                    // further down.
                    pLogComm.Parameters.AddWithValue("@period", Convert.ToString(_system.dPeriodCurrent));
                    pLogComm.Parameters.AddWithValue("@userIBS", Convert.ToString(_system.UserId));
                    pLogComm.Parameters.AddWithValue("@network", Convert.ToString(HardwareInfo.GetNetwork()));
                    // The same ctanggalx text is used again in the final update, so both
                    // statements match to the second.
                    pLogComm.Parameters.AddWithValue("@date", ctanggalx.ToString("yyyy-MM-dd HH:mm:ss"));
                    pLogComm.Parameters.AddWithValue("@backup_loc", pDia.FileName);
                    pLogComm.ExecuteNonQuery();



                    // Dropping first lets a repeated close of the same period replace the earlier
                    // copy instead of failing on CREATE.
                    cKey = "DROP DATABASE IF EXISTS `" + cDbNameAfter + "`;";
                    (new MySqlCommand(cKey, _system.MyCon)).ExecuteNonQuery();
                    cKey = "CREATE DATABASE `" + cDbNameAfter + "`;";
                    (new MySqlCommand(cKey, _system.MyCon)).ExecuteNonQuery();
                    // Selecting the new database makes the unqualified routine definitions below
                    // get created there.
                    cKey = "USE `" + cDbNameAfter + "`;";
                    (new MySqlCommand(cKey, _system.MyCon)).ExecuteNonQuery();

                    


                    //get stored procedures
                    foreach (DataRow r in dtRoutine)
                    {
                        // ROUTINE_TYPE supplies PROCEDURE or FUNCTION; the definition is read from
                        // the base database by a qualified name.
                        cKey = "SHOW CREATE " + r["ROUTINE_TYPE"] + " " + _system.cDbNameBase + "." + r["ROUTINE_NAME"];
                        pComm = new MySqlCommand(cKey, _system.MyCon);
                        pReader = pComm.ExecuteReader();
                        if (pReader.Read())
                        {
                            // Column 2 of SHOW CREATE PROCEDURE/FUNCTION is the full CREATE
                            // statement. The reader is closed before running it because the
                            // connection cannot run another command while a reader is open.
                            cKey = pReader.GetString(2);
                            pReader.Close();
                            var pComm2 = new MySqlCommand(cKey, _system.MyCon);
                            pComm2.ExecuteNonQuery();
                        }
                    }

                    // ClosePeriod must run in the base database, so the selection made for the
                    // routine copy is undone first.
                    cKey = "USE `" + _system.cDbNameBase + "`;";
                    (new MySqlCommand(cKey, _system.MyCon)).ExecuteNonQuery();

                    cKey = "CALL ClosePeriod();";
                    (new MySqlCommand(cKey, _system.MyCon)).ExecuteNonQuery();

                    cKey = "USE `" + _system.cDbNameBase + "`;";
                    (new MySqlCommand(cKey, _system.MyCon)).ExecuteNonQuery();


                    //get view
                    foreach (DataRow r in dtView)
                    {
                        // USE and SHOW CREATE VIEW go in one command text, so the view definition
                        // is always read from the base database.
                        cKey = "USE " + _system.cDbNameBase + "; SHOW CREATE VIEW " + r["view_name"];
                        pComm = new MySqlCommand(cKey, _system.MyCon);
                        pReader = pComm.ExecuteReader();
                        if (pReader.Read())
                        {
                            // The SHOW CREATE VIEW text from the view name on (after its ALGORITHM,
                            // DEFINER and SQL SECURITY clauses) follows "CREATE VIEW" and is run
                            // against the new database.
                            cKey = "USE " + cDbNameAfter + "; CREATE VIEW " + pReader.GetString(1).Substring(pReader.GetString(1).IndexOf(" VIEW ") + 6);
                            pReader.Close();
                            var pComm2 = new MySqlCommand(cKey, _system.MyCon);
                            pComm2.ExecuteNonQuery();
                        }
                    }

                    foreach (DataRow r in dtTrigger)
                    {
                        // The trigger is rebuilt from its name, timing, event, table and body
                        // columns and created in the new database; nothing else from the source
                        // definition is carried over.
                        cKey = "USE " + cDbNameAfter + "; CREATE TRIGGER " + r["Trigger"] + " " + r["Timing"] + " " + r["Event"] + " ON " + r["Table"] + " For Each Row " + r["Statement"];
                        var pComm2 = new MySqlCommand(cKey, _system.MyCon);
                        pComm2.ExecuteNonQuery();
                    }

                    cKey = "USE `" + _system.cDbNameBase + "`;";
                    (new MySqlCommand(cKey, _system.MyCon)).ExecuteNonQuery();

                    MyComm.Connection = _system.MyCon;
                    MyComm.CommandType = CommandType.StoredProcedure;
                    MyComm.CommandText = "GetDbInfo";
                    // GetDbInfo is read again after the close, in the base database (the trigger
                    // loop left the new one selected), so the in-memory active period follows
                    // whatever ClosePeriod changed.
                    myR = MyComm.ExecuteReader();
                    if (myR.Read())
                    {
                        dActive = myR.GetDateTime("period_active");
                    }
                    myR.Close();


                    // Both session fields are refreshed from the re-read period: activePeriod as
                    // month-and-year text and dPeriodCurrent as a DateTime.
                    _system.activePeriod = dActive.Value.ToString("MMMM yyyy");
                    _system.dPeriodCurrent = Convert.ToDateTime(dActive);

                    if (_system.MyCon.State == ConnectionState.Closed)
                        _system.MyCon.Open();

                    // The log row is found by its database and seconds-precision timestamp string.
                    // A close that fails before this point leaves its row with a NULL status.
                    cKey = "update `sybevan_sys`.`sy_log_closeperiod` SET status='DONE' WHERE date=@date AND db=@db;";
                    var pDoneComm = new MySqlCommand(cKey, _system.MyCon);
                    pDoneComm.Parameters.AddWithValue("@date", ctanggalx.ToString("yyyy-MM-dd HH:mm:ss"));
                    pDoneComm.Parameters.AddWithValue("@db", Convert.ToString(_system.cDbName));
                    pDoneComm.ExecuteNonQuery();

                    MessageBox.Show("Tutup Periode Berhasil", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (MySqlException MyEx)
            {
                // The connection may already be closed when the error arrives, so it is reopened
                // to ask GetErrMsg for a message.
                if (_system.MyCon.State == ConnectionState.Closed)
                    _system.MyCon.Open();
                string cKey = Convert.ToString((new MySqlCommand("CALL GetErrMsg()", _system.MyCon)).ExecuteScalar());
                // GetErrMsg returning null or an empty string falls back to the driver's own error
                // text.
                if (string.IsNullOrEmpty(cKey))
                {
                    cKey = MyEx.Message;
                }
                MessageBox.Show(cKey, "Tutup Periode Gagal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                _system.MyCon.Close();

            }
        }

        /// <summary>
        /// Runs one non-query on the given connection and returns "OK" or the MySQL error text;
        /// errors other than MySqlException are passed on to the caller.
        /// </summary>
        private static string MySqlExec(string cSql, MySqlConnection myCon)
        {
            try
            {
                MySqlCommand pComm = new MySqlCommand(cSql, myCon);
                pComm.ExecuteNonQuery();
            }
            catch (MySqlException MyEx)
            {
                return MyEx.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Runs mysqlcheck --auto-repair on dbName with the session's host, port, user and password,
        /// and waits for it.
        /// </summary>
        public static void RepairDB(string dbName)
        {
            try
            {
                System.Diagnostics.Process pProcess = new System.Diagnostics.Process();
                pProcess.EnableRaisingEvents = false;
                var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                pProcess.StartInfo.FileName = directory + "/mysqlcheck.exe";
                pProcess.StartInfo.Arguments =
                    String.Format("--auto-repair --host {3} --user={1} --password={2} --port={4} {0}", dbName, _system.cDbUser, _system.cDbPwd, _system.serverIP, _system.serverPort);
                pProcess.Start();
                pProcess.WaitForExit();
                if (pProcess.ExitCode != 0)
                {
                    MessageBox.Show("Repair " + dbName + " Gagal!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("Repair " + dbName + " Selesai!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


    }
}
