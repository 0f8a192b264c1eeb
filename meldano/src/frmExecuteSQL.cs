/*
 * Prepares and applies database update scripts across several MySQL databases, keeping the shared
 * sy_update and sy_update_c tables as the record of who updated what. Construction kills idle
 * server sessions. When the form is shown it refreshes the counters, expands each pending
 * sy_update row into one sy_update_c row per destination database, loads the still-open rows into
 * the grid and prunes the temp folder. Start (mulai) walks those rows: it claims each one, fetches
 * the script blob if needed, writes and extracts it under path, runs it with the mysql client and
 * records UPDATED or FAIL. recal runs around these passes and on closing so sy_update's counters
 * follow sy_update_c.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Diagnostics;
using DevExpress.XtraEditors;
using sybevan;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace meldano
{
    public partial class frmExecuteSQL : XtraForm
    {
        public frmExecuteSQL()
        {
            InitializeComponent();
            // Runs right after InitializeComponent and before Load or Shown, so stale sleeping
            // sessions are cleared before this form opens its own connections.
            killCon();
        }

        /// <summary>
        /// Scratch holder for the statement text built in Shown; it carries no state between
        /// methods.
        /// </summary>
        internal String sSql = String.Empty;
        /// <summary>
        /// Trailing backslash lets update ids be appended directly: id 15 gives temps\15 for the
        /// extracted script and temps\~15 for the downloaded zip.
        /// </summary>
        internal String path = System.Windows.Forms.Application.StartupPath + @"\temps\";
        System.Windows.Forms.Timer timerRead = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer timerStop = new System.Windows.Forms.Timer();
        /// <summary>
        /// Reset to false for every grid row in mulai; only callMySql sets it true, and only when
        /// the mysql client wrote nothing to standard error.
        /// </summary>
        bool success = false;
        /// <summary>
        /// Set per row in mulai before exportBlobFile, ExtractZipFile and callMySql read it, so
        /// those calls depend on mulai assigning it first.
        /// </summary>
        String sqlFile=String.Empty;
        /// <summary>
        /// Target file for exportBlobFile and source for ExtractZipFile; also assigned per row in
        /// mulai before either runs.
        /// </summary>
        String zipPath = String.Empty;
        /// <summary>
        /// Collects error text from callMySql over a whole Start pass; the finally block in mulai
        /// shows, saves and then empties it.
        /// </summary>
        String log = String.Empty;

        private void frmExecuteSQL_Load(object sender, EventArgs e)
        {
            
            String Ver = String.Empty;
            String Date = String.Empty;
            // Only the version output goes into the title; the date output is read but not shown.
            _system.getIbsVer(Application.StartupPath + "\\meldano.exe", out Ver, out Date);
            this.Text = "Execute Update DB Query - " + Ver;
        }

        private void frmExecuteSQL_Shown(object sender, EventArgs e)
        {
            // Buttons stay disabled while the preparation below runs, and are re-enabled only
            // after the grid and temp folder are ready.
            btnClose.Enabled = false;
            btnUpdate.Enabled = false;
            btnStart.Enabled = false;

            labelControl1.Visible = true;
            progressPanel1.Visible = true;
            labelControl1.Text = "Starting... ";
            // All work runs on the UI thread, so DoEvents plus a short Sleep is what lets the
            // label and progress panel repaint between steps.
            Application.DoEvents();
            System.Threading.Thread.Sleep(400);

            // Counters are recalculated first so the db_count>db_finish filter used below sees
            // current values.
            recal();
            //prepare tables
            MySqlDataAdapter daD = new MySqlDataAdapter("Select db from sy_update_db", _system.sysConnectionString );
            DataTable dtD = new DataTable("sy_update_db");
            daD.Fill(dtD);

            MySqlConnection conU = new MySqlConnection(_system.sysConnectionString );

            for (int intI = 0; !(intI > dtD.Rows.Count - 1); intI++)
            {
                // Each row of sy_update_db names a base database; CreateConnection is called after
                // setting cDbName so MyCon targets that database for the period query.
                _system.cDbName = dtD.Rows[intI]["db"].ToString();

                labelControl1.Text = "Create connection for database : " + _system.cDbName;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                _system.CreateConnection();
                // Latest period as yyyyMM text, for example 202405; sLast stays empty when the
                // period table has no rows.
                MySqlCommand cmdqLast = new MySqlCommand()
                {
                    Connection = _system.MyCon,
                    CommandType = System.Data.CommandType.Text,
                    CommandText = "select date_format(period,'%Y%m') from period order by period desc limit 1"
                };
                labelControl1.Text = "Retrieve Lastest Period for : " + _system.cDbName;
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
                _system.MyCon.Open();
                MySqlDataReader dtLast = cmdqLast.ExecuteReader();
                string sLast = dtLast.Read() ? dtLast[0].ToString() : String.Empty;
                dtLast.Close();
                _system.MyCon.Close();

                // Pending updates are those with fewer finished rows than destinations, oldest id
                // first; db_dest is a semicolon-separated list of destination keys.
                MySqlCommand cmdq = new MySqlCommand()
                {
                    Connection = _system.MySysCon,
                    CommandType = System.Data.CommandType.Text,
                    CommandText = @"select id,db_dest from sybevan_sys.sy_update where db_count>db_finish order by 1 asc"
                };
                
                labelControl1.Text = "Read And Configure... ";
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
                _system.MySysCon.Open();
                MySqlDataReader dt = cmdq.ExecuteReader();
                while (dt.Read())
                {
                    int nInserted = 0;
                    string[] dbvalue = dt["db_dest"].ToString().Split(';');
                    foreach (string sDest in dbvalue)
                    {
                        String DBN = String.Empty;
                        // Destination mapping: the latest period maps to the base database itself,
                        // sybevan_sys stays as is, and any other key is appended to the base name,
                        // so base abc with key 202404 becomes abc202404.
                        if (sDest == sLast)
                        {
                            DBN = _system.cDbName;
                        }
                        else
                        {
                            if (sDest == "sybevan_sys")
                            {
                                DBN = "sybevan_sys";
                            }
                            else
                            {
                                DBN = _system.cDbName + sDest;
                            }
                        }

                        // Case-insensitive comparison of the period keys; a result of zero or less
                        // means sLast sorts at or before sDest.
                        int itype = String.Compare(sLast, sDest, true);
                        // A plain pending row is written when the key is the latest period, is
                        // sybevan_sys, or sorts before the latest period. With sLast 202405, key
                        // 202404 gives a positive compare and a plain row, while key 202406 gives
                        // a negative compare and a SKIP row. An empty sLast sorts before every
                        // key, so all keys except sybevan_sys are skipped.
                        if (!(itype <= 0 && sDest != "sybevan_sys") || sDest == sLast)
                        {
                            // INSERT IGNORE turns duplicate-key errors into no-ops, so showing the
                            // form again does not fail on pairs that were inserted earlier.
                            sSql = "Insert ignore sy_update_c (id,db) values (@id,@db)";
                        }
                        else
                        {
                            sSql = "Insert ignore sy_update_c (id,db,stat_date,status,remark) values (@id,@db,now(),'SKIP','DESTINATION DB IS NOT YET EXISTS')";
                        }
                        using (MySqlCommand mc = new MySqlCommand(sSql, conU))
                        {
                            mc.Parameters.AddWithValue("@id", dt[0].ToString());
                            mc.Parameters.AddWithValue("@db", DBN);
                            // conU is opened and closed around each insert because the reader on
                            // MySysCon is still open and cannot share its connection.
                            conU.Open();
                            mc.ExecuteNonQuery();
                            conU.Close();
                            nInserted++;
                        }

                        labelControl1.Text = "Preparing Tables : " + DBN;
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);

                    }
                }
                // Closed at the end of each base database because the next iteration opens
                // MySysCon again for its own reader.
                _system.MySysCon.Close();
            }

            // Any still-pending row whose db has no matching schema on the server gets SKIP; the
            // left join leaves SCHEMA_NAME null exactly for those.
            sSql = @"update sy_update_c uc
left join information_schema.`SCHEMATA` tbl on uc.db = tbl.schema_name
set stat_date = now(), status = 'SKIP',remark='DB IS NOT EXISTS'
where isnull(status)and isnull(tbl.SCHEMA_NAME);";
            using (MySqlCommand mc = new MySqlCommand(sSql, _system.MySysCon))
            {
                _system.MySysCon.Open();
                mc.ExecuteNonQuery();
            }
            _system.MySysCon.Close();

            labelControl1.Text = "Checking Tables For Updated... ";
            Application.DoEvents();
            System.Threading.Thread.Sleep(100);

            // Loads every row not yet finished, including FAIL, PROGRESS and never-started ones,
            // ordered by id then db so scripts are applied in id order.
            MySqlCommand cmdI = new MySqlCommand()
                {
                    Connection = _system.MySysCon,
                    CommandType = System.Data.CommandType.Text,
                    CommandText = @"select id,db,'' remark from sybevan_sys.sy_update_c where ifnull(status,'') not in ('SKIP','UPDATED','EXC') order by 1,2 asc"
                };

            _system.MySysCon.Open();
            MySqlDataReader drI = cmdI.ExecuteReader();
            // A fresh typed ExecuteSQL table replaces the binding source's data; remark starts
            // empty so mulai can write live status text into it.
            DataTable dtI = new DataSets.mainDataSet.ExecuteSQLDataTable();
            executeSQLBindingSource.DataSource = dtI;
            while (drI.Read())
            {
                DataRow drN = dtI.NewRow();
                drN["id"] = drI["id"];
                drN["db"]=drI["db"];
                drN["remark"] = string.Empty;
                dtI.Rows.Add(drN);
                labelControl1.Text = "Create Update for : " + drN["id"].ToString() + " - " + drN["db"].ToString();
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            _system.MySysCon.Close();

            labelControl1.Text = "Ready For Update... ";
            Application.DoEvents();
            System.Threading.Thread.Sleep(100);


            // CreateDirectory returns the existing folder when it is already there, so di is valid
            // in both branches.
            DirectoryInfo di = Directory.CreateDirectory(path);
            if (!Directory.Exists(path))
            {
                di.Attributes = FileAttributes.Directory | FileAttributes.Hidden;
            }
            else
            {
                // The assignment replaces all attributes with Hidden alone, and happens only when
                // Hidden is not already set.
                if ((di.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    di.Attributes = FileAttributes.Hidden;
                }
            }
            String[] arrf = Directory.GetFiles(path);
            foreach (string farr in arrf)
            {
                FileInfo f = new FileInfo(farr);
                // Files older than three hours are removed so stale zips and scripts are fetched
                // and extracted again; a zip created at 09:00 is gone when the form opens after
                // 12:00.
                if (f.CreationTime < DateTime.Now.AddHours(-3))
                    f.Delete();
            }

            labelControl1.Visible = false;
            progressPanel1.Visible = false;
            btnClose.Enabled = true;
            btnUpdate.Enabled = true;
            btnStart.Enabled = true;
            gridControlD.Focus();
            gridViewD.Focus();

            ///close object
            cmdI.Dispose();
            conU.Dispose();
            _system.MySysCon.Dispose();
            recal();
        }

        /// <summary>
        /// Returns the first IPv4 address of this host and throws when none exists; mulai writes it
        /// to use_ip and killCon matches it against session hosts.
        /// </summary>
        public string GetLocalIPAddress()
        {
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            throw new Exception("You are not connected to Network!");
        }

        void mulai()
        {
            recal();
            btnClose.Enabled = false;
            btnUpdate.Enabled = false;
            btnStart.Enabled = false;
            DateTime reqdatetime = _system.GetCurrentTimeStamp();
            // The binding source's List over a DataTable is a DataView, so rows are processed in
            // the view's order.
            DataView dv = (DataView)((BindingSource)gridControlD.DataSource).List;
            try
            {
                for (int i = 0; !(i > dv.Count - 1); i++)
                {
                    // Reset per row so the previous row's result cannot mark this row UPDATED.
                    success = false;
                    DataRow dr = dv[i].Row;
                    dr["remark"] = "IN QUEUE";
                    Application.DoEvents();
                    using (MySqlCommand cmdSelect = new MySqlCommand())
                    {
                        cmdSelect.CommandText =
                            "select start,end,stat_date,status,use_name,use_ip from sy_update_c " +
                            "where id=@id and db=@db";
                        cmdSelect.Parameters.AddWithValue("@id", dr["id"].ToString());
                        cmdSelect.Parameters.AddWithValue("@db", dr["db"].ToString());
                        // Every command here opens its own connection from MySysCon's connection
                        // string, because the rdStatus reader keeps cmdSelect's connection busy
                        // and a MySQL connection serves one open reader at a time.
                        cmdSelect.Connection = new MySqlConnection(_system.MySysCon.ConnectionString);
                        cmdSelect.Connection.Open();
                        using (MySqlDataReader rdStatus = cmdSelect.ExecuteReader())
                        {
                            while (rdStatus.Read())
                            {
                                using (MySqlCommand cmdStart = new MySqlCommand())
                                {
                                    // Two statements in one call: the first frees PROGRESS claims
                                    // older than 300 seconds so a stuck client cannot block a row
                                    // forever; the second claims the row for this user and IP only
                                    // when it is not already PROGRESS or UPDATED.
                                    cmdStart.CommandText = @"update sy_update_c 
 set STATUS=NULL where status='PROGRESS' AND TIME_TO_SEC(TIMEDIFF(NOW(), START)) > 300;UPDATE sy_update_c SET start=@start, status='PROGRESS',use_name=@use_name, use_ip=@use_ip  WHERE id=@id and db=@db and ifnull(status,'') NOT IN ('PROGRESS','UPDATED') ;";
                                    cmdStart.Connection = new MySqlConnection(_system.MySysCon.ConnectionString);
                                    cmdStart.CommandType = System.Data.CommandType.Text;
                                    cmdStart.Parameters.AddWithValue("@start", _system.GetCurrentTimeStamp());
                                    cmdStart.Parameters.AddWithValue("@use_name", System.Environment.UserName);
                                    cmdStart.Parameters.AddWithValue("@use_ip", GetLocalIPAddress());
                                    cmdStart.Parameters.AddWithValue("@id", dr["id"].ToString());
                                    cmdStart.Parameters.AddWithValue("@db", dr["db"].ToString());
                                    cmdStart.Connection.Open();
                                    int afr = cmdStart.ExecuteNonQuery();
                                    cmdStart.Connection.Close();
                                }

                                dr["remark"] = "CHECKING STATUS";
                                Application.DoEvents();
                                // The switch tests the status read before the claim. When another
                                // client held it as PROGRESS or it was already UPDATED, the remark
                                // names that user and IP and continue moves on to the next status
                                // row.
                                switch (rdStatus["status"].ToString())
                                {
                                    case "PROGRESS":
                                    case "UPDATED" :
                                        dr["remark"] = rdStatus["status"] + " BY " + rdStatus["use_name"] + "[" + rdStatus["use_ip"] + "]";
                                        Application.DoEvents();
                                        continue;
                                    default:

                                        using (MySqlCommand cmd = new MySqlCommand())
                                        {
                                            // The isnull column is 1 while sy_update holds no
                                            // script blob for the id, which triggers a download
                                            // before exporting.
                                            cmd.CommandText = @"select id,isnull(data_bin) isnull from sy_update where id=@id;";
                                            cmd.Parameters.AddWithValue("@id", dr["id"].ToString());
                                            cmd.Connection = new MySqlConnection(_system.MySysCon.ConnectionString);
                                            cmd.CommandType = System.Data.CommandType.Text;
                                            cmd.Connection.Open();
                                            using (MySqlDataReader rea = cmd.ExecuteReader())
                                            {
                                                while (rea.Read())
                                                {
                                                    //jika masih null
                                                    if (Convert.ToBoolean(rea["isnull"]))
                                                    {
                                                        if (Net.HaveInternetConnection()) //check internet if any
                                                        {
                                                            dr["remark"] = "DOWNLOAD FILE";
                                                            Application.DoEvents();
                                                            // Posts action sbindata with the id; a non-empty
                                                            // response is passed to _Json.updateSyUpdateBinData,
                                                            // and an empty one leaves the blob as it was.
                                                            Net.Web.PhpPost pp = new Net.Web.PhpPost(Net.tunnel + "syupdate.php");
                                                            pp.ActionText = "sbindata";
                                                            pp.Add("id", rea["id"].ToString());
                                                            string response = pp.GetResponse();
                                                            if (response.Length > 0)
                                                            {
                                                                _Json.updateSyUpdateBinData(response);
                                                                labelControl1.Text = @"Success Downloaded " + rea[0].ToString();
                                                                Application.DoEvents();
                                                                System.Threading.Thread.Sleep(400);
                                                                labelControl1.Visible = false;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            dr["remark"] = "YOU DON'T HAVE INTERNET CONNECTION!";
                                                            Application.DoEvents();
                                                        }
                                                    }
                                                }
                                            }
                                            cmd.Connection.Close();
                                        }

                                        sqlFile = path + dr["id"];
                                        zipPath = path + @"~" + dr["id"];

                                        // File.Exists is tested first, so fi.Length is read only
                                        // for a file that exists; a missing or zero-length zip is
                                        // exported again from the blob.
                                        FileInfo fi = new FileInfo(zipPath);
                                        if (!File.Exists(zipPath) || fi.Length == 0)
                                            exportBlobFile(dr);
                                        // Extraction is skipped when the script file is still
                                        // present from an earlier run within the cleanup window.
                                        if (!File.Exists(sqlFile))
                                            _system.ExtractZipFile(zipPath, "", path);
                                        
                                        callMySql(dr);
                                        String sts = "FAIL";
                                        if (success)
                                        {
                                            sts = "UPDATED";
                                        }

                                        using (MySqlCommand cmdUpdate = new MySqlCommand())
                                        {
                                            // The status text formatted into the statement comes
                                            // only from the two literals above; remark carries
                                            // mysql's error text or UPDATE FINISHED.
                                            cmdUpdate.CommandText = String.Format(
                                                "UPDATE sy_update_c SET end=@end, status='{0}', remark=@remark, use_name=@use_name, use_ip=@use_ip  WHERE id=@id and db=@db", sts);

                                            cmdUpdate.Connection = new MySqlConnection(_system.MySysCon.ConnectionString);
                                            cmdUpdate.CommandType = System.Data.CommandType.Text;
                                            
                                            cmdUpdate.Parameters.AddWithValue("@end", _system.GetCurrentTimeStamp());
                                            cmdUpdate.Parameters.AddWithValue("@remark", dr["remark"]);
                                            cmdUpdate.Parameters.AddWithValue("@use_name", System.Environment.UserName);
                                            cmdUpdate.Parameters.AddWithValue("@use_ip", GetLocalIPAddress());
                                            cmdUpdate.Parameters.AddWithValue("@id", dr["id"].ToString());
                                            cmdUpdate.Parameters.AddWithValue("@db", dr["db"].ToString());
                                            cmdUpdate.Connection.Open();
                                            
                                            int afr = cmdUpdate.ExecuteNonQuery();
                                            cmdUpdate.Connection.Close();
                                        }
                                        break;
                                }
                            }
                        }
                        cmdSelect.Connection.Close();
                    }
                }
            }
            catch (MySqlException sqlEx)
            {
                MessageBox.Show(sqlEx.Message.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                btnClose.Enabled = true;
                btnUpdate.Enabled = true;
                btnStart.Enabled = true;
                recal();
                MessageBox.Show("Update Selesai!");
                // When some script failed, the collected log is copied to the clipboard, a contact
                // line is appended, and the log is written to a timestamped file in the temp
                // folder, which is then opened in Explorer.
                if (log != String.Empty)
                {
                    MessageBox.Show("Proses update gagal... ","FAIL LOG",MessageBoxButtons.OK,MessageBoxIcon.Stop);
                    Clipboard.SetText(log);
                    log += "\r\n\r\n" + "Hubungi IT atau email ke support@helpdesk.example";
                    String a = Path.Combine(Path.GetTempPath(),"IBSError" + _system.GetCurrentTimeStamp().ToString("yyyyMMdd HHmmss") + ".txt");
                    File.WriteAllText(a, log);
                    Process.Start("explorer.exe", "\"" + a + "\"");
                    log = String.Empty;
                }
                
            }
        }

        /// <summary>
        /// Runs the extracted script through the mysql client in the startup folder against dr's
        /// database on port 3308. The password goes directly after -p with no space, as that client
        /// expects.
        /// </summary>
        void callMySql(DataRow dr)
        {
            dr["remark"] = "START UPDATING...";
            Application.DoEvents();
            string commands = String.Format(
            "-u {0} -p{1} -h {2} -P {3} {4} --comments -e \"source {5}\""
            , _system.cDbUser, _system.cDbPwd, _system.serverIP, "3308", dr["db"], sqlFile);

            Process p = new Process();
            p.StartInfo.WorkingDirectory = Application.StartupPath;
            p.StartInfo.FileName = "mysql.exe";
            p.StartInfo.Arguments = commands;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardError = true;
            p.Start();
            //timeout wait for
            p.WaitForExit(2000);
            String a = p.StandardError.ReadToEnd().Trim();
            // Any text on standard error counts as failure and goes to both log and remark; empty
            // output counts as success.
            if (a == String.Empty)
            {
                success = true;
                a = "UPDATE FINISHED";
            }
            else
            {
                log += dr["id"] + " - " + dr["db"] + " : \t" + a + "\r\n\r\n";
            }
            dr["remark"] = a;
            Application.DoEvents();
            p.Close();
        }

        /// <summary>
        /// Writes the id's data_bin blob to zipPath. With SequentialAccess, the GetBytes call with
        /// a null buffer returns the field length, and the second call reads the whole field into a
        /// buffer of that size.
        /// </summary>
        void exportBlobFile(DataRow dr)
        {
            using (MySqlCommand cmd = new MySqlCommand())
            {
                cmd.CommandText = @"Select data_bin from sy_update where id=@id";
                cmd.Parameters.AddWithValue("@id", dr["id"].ToString());
                cmd.Connection = new MySqlConnection(_system.MySysCon.ConnectionString);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection.Open();
                using (MySqlDataReader rea = cmd.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    while (rea.Read())
                    {
                        int idx = 0;
                        byte[] bi = new byte[rea.GetBytes(idx, 0, null, 0, int.MaxValue)];
                        rea.GetBytes(idx, 0, bi, 0, bi.Length);

                        FileStream fs = new FileStream(zipPath, FileMode.OpenOrCreate, FileAccess.Write);
                        fs.Write(bi, 0, bi.Length);
                        fs.Close();
                        fs.Dispose();
                    }
                }
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Re-fetches script blobs for every pending update, asking for confirmation before
        /// fetching an id that already has one. It returns early when there is no internet
        /// connection.
        /// </summary>
        void update()
        {
            if (!Net.HaveInternetConnection())
            {
                MessageBox.Show(@"Maaf. Anda tidak memiliki koneksi internet!");
                return;
            }
            btnClose.Enabled = false;
            btnUpdate.Enabled = false;
            btnStart.Enabled = false;
            progressPanel1.Visible = true;
            labelControl1.Visible = true;
            labelControl1.Text = "Preparing for update... ";
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);
            using (MySqlConnection conU = new MySqlConnection(_system.MySysCon.ConnectionString))
            {
                conU.Open();
                using (MySqlCommand cmdU = new MySqlCommand())
                {
                    cmdU.CommandText = String.Format(
                        "select id,isnull(data_bin) isnull " +
                        "from sy_update where db_count>db_finish;");
                    cmdU.Connection = conU;
                    cmdU.CommandType = System.Data.CommandType.Text;
                    try
                    {
                        using (MySqlDataReader dr = cmdU.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                //cek download jika belum di download
                                labelControl1.Text = "Preparing for Download " + dr[0].ToString();
                                Application.DoEvents();
                                if (!(Convert.ToBoolean(dr["isnull"])))
                                {
                                    // Answering anything but Yes skips that id, keeping the blob
                                    // already stored.
                                    if (
                                        MessageBox.Show("File update sudah pernah didownload. Apakah mau di download ulang?",
                                                     "File Already Exists",
                                                     MessageBoxButtons.YesNo) !=
                                        DialogResult.Yes)
                                        continue;
                                }
                                //proses bin download
                                Net.Web.PhpPost pp = new Net.Web.PhpPost(Net.tunnel + "syupdate.php");
                                pp.ActionText = "sbindata";
                                pp.Add("id", dr["id"].ToString());
                                labelControl1.Text = "Downloading... ";
                                Application.DoEvents();
                                string response = pp.GetResponse();
                                if (response.Length > 0)
                                {
                                    _Json.updateSyUpdateBinData(response);
                                    labelControl1.Text = @"Success Downloaded " + dr[0].ToString();
                                    Application.DoEvents();
                                    System.Threading.Thread.Sleep(700);
                                }
                            }
                            dr.Close();
                        }
                    }
                    finally
                    {
                        conU.Close();
                        labelControl1.Text = "Finish";
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(1000);
                        labelControl1.Visible = false;
                        progressPanel1.Visible = false;
                        btnClose.Enabled = true;
                        btnUpdate.Enabled = true;
                        btnStart.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the temp folder first makes the next Start export and extract again from the
        /// freshly downloaded blobs instead of reusing old files.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            String[] arr = Directory.GetFiles(path);
            foreach (string s in arr)
            {
                FileInfo fs = new FileInfo(s);
                fs.Delete();
            }
            update();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }
        /// <summary>
        /// The first statement sets db_finish to the number of SKIP, UPDATED or EXC rows per
        /// still-pending id. The second sets db_count to the total sy_update_c rows for the five
        /// highest ids. For example, id 15 with four rows, three UPDATED and one FAIL, ends with
        /// db_count 4 and db_finish 3, so it stays pending.
        /// </summary>
        void recal()
        {
            using (MySqlCommand cmd = new MySqlCommand())
            {
                cmd.CommandText = @"update sy_update u
left join (select ID, COUNT(*) cnt from sy_update_c where status in ('SKIP', 'UPDATED','EXC') group by id ) uc on u.id = uc.id
set db_finish = cnt
WHERE db_count > db_finish;
update sy_update u 
inner join (select ID, COUNT(*) cnt from sy_update_c group by id 
order by id desc limit 5) uc on u.id = uc.id 
set db_count = cnt;";
                // Runs on the shared MySysCon and closes it in finally, so callers find it closed
                // whether or not the statement failed.
                cmd.Connection = _system.MySysCon;
                cmd.CommandType = System.Data.CommandType.Text;
                try
                {
                    _system.MySysCon.Open();
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    _system.MySysCon.Close();
                }
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            mulai();
        }

        /// <summary>
        /// Reads the server process list and kills a session that has slept more than 30 seconds
        /// when its host contains this machine's IPv4 address, or more than 100 seconds from any
        /// host.
        /// </summary>
        void killCon()
        {
            using (MySqlConnection conTarget = new MySqlConnection(_system.MySysCon.ConnectionString))
            {
                DataTable dt = new DataTable();
                using (MySqlDataAdapter MyDA = new MySqlDataAdapter("SHOW FULL PROCESSLIST", conTarget))
                {

                    MyDA.Fill(dt);
                    for (int i = 0; !(i > dt.Rows.Count - 1); i++)
                    {
                        DataRow dr = dt.Rows[i];

                        // && binds tighter than ||, so a session from another host idle for 60
                        // seconds survives while one idle for 120 seconds is killed.
                        if (dr["Host"].ToString().Contains(GetLocalIPAddress()) && dr["Command"].ToString() == "Sleep" && Convert.ToInt64(dr["Time"]) > 30 ||
                            dr["Command"].ToString() == "Sleep" && Convert.ToInt64(dr["Time"]) > 100)
                        {
                            // Fill opened and closed conTarget by itself, so it is opened again
                            // around each KILL.
                            using (MySqlCommand cmd = new MySqlCommand("KILL " + Convert.ToInt64(dr["id"]), conTarget))
                            {
                                conTarget.Open();
                                cmd.ExecuteNonQuery();
                                conTarget.Close();
                            }
                        }
                    }
                }
            }
        }

        private void frmExecuteSQL_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Recalculating on close makes the counters reflect every row this session finished or
            // skipped.
            recal();
        }
    }
}
