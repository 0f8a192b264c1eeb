/*
 * Sets up a login form that runs startup work before it appears, then checks a user's credentials.
 * The constructors call loadLayout, which runs a connection-profile dialog and fills dtInstance
 * with the databases the user can pick. When an internet connection is found, it also syncs update
 * and version records and ms_nofa_dvs rows through Net.Web.PhpPost. Login_Load then compares the
 * stored application and core versions with the running ones and starts an update if needed, while
 * Login_Shown closes the form if loadLayout failed. Pressing Enter in the password box runs
 * doLogin, which stores the chosen database and user details in _system.
 */
using DevExpress.XtraEditors;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using sybevan.Forms;
using sybevan.Properties;
using System.Threading.Tasks;
using System.Drawing;

namespace sybevan.Forms
{
    public partial class Login : XtraForm
    {
        /// <summary>
        /// Set only by doLogin: null before a read, then the use_id of the first row the Login
        /// procedure returns.
        /// </summary>
        public string userid;
        /// <summary>
        /// Counts wrong ID/password attempts over the form's lifetime; doLogin treats three or more
        /// as a lockout and closes the form.
        /// </summary>
        public short iMismatchCount = new short();
        /// <summary>
        /// Holds the selectable databases; its columns are added in loadLayout, and doLogin and
        /// SyncMsNofa read from it afterwards.
        /// </summary>
        public DataTable dtInstance = new DataTable();
        /// <summary>
        /// Gets its connection string in loadLayout and is reused by Login_Load's version queries;
        /// Login_FormClosing disposes it.
        /// </summary>
        private MySqlConnection myCon = new MySqlConnection();
        private string ibsVer;
        private string dept;
        /// <summary>
        /// Result of the connection-profile dialog; Login_Load closes the form when it is not OK.
        /// </summary>
        private DialogResult dConRes;
        /// <summary>
        /// Cleared by any exception in loadLayout; Login_Load then skips its update checks and
        /// Login_Shown reports the failure and closes the form.
        /// </summary>
        private bool serverStat = true;

        /// <summary>
        /// With this overload the department equals the module id and no application version is
        /// given, so no application version label is shown and no application upgrade is detected.
        /// </summary>
        public Login(string pmod_id)
        {
            InitializeComponent();
            _system.ModulId = pmod_id;
            dept = pmod_id;
            loadLayout(pmod_id, string.Empty, dept);
        }

        public Login(string pmod_id, string pversion)
        {
            InitializeComponent();
            _system.ModulId = pmod_id;
            dept = pmod_id;
            loadLayout(pmod_id, pversion, dept);
        }

        public Login(string pmod_id, string pversion, string pdept)
        {
            InitializeComponent();
            _system.ModulId = pmod_id;
            dept = pdept;
            loadLayout(pmod_id, pversion, dept);

        }

        /// <summary>
        /// Runs inside the constructor, before the form is shown, with a loading splash visible
        /// throughout. It must run only once per instance, because adding the same dtInstance
        /// columns a second time throws.
        /// </summary>
        public void loadLayout(string pmod_id, string pversion, string pdept)
        {
            frmLoading loading = new frmLoading();
            loading.Show();
            // The columns are declared before Fill so that the query results land in these named
            // columns; "db" and "db_alias" are the lookup's ValueMember and DisplayMember.
            dtInstance.Columns.Add("db");
            dtInstance.Columns.Add("db_alias");
            dtInstance.Columns.Add("cor_name");
            dtInstance.Columns.Add("uni_name");
            dtInstance.Columns.Add("cor_id");
            dtInstance.Columns.Add("uni_id");


            loading.labelControl2.Text = "Loading Profiles";

            _system.Dept = pdept;

            try
            {

                // Get Connection Profiles
                frmConnProfiles frmConnProfiles = new frmConnProfiles();
                // If the user cancels, the form's result becomes Abort and loading stops; the
                // finally block still closes the connection and the splash.
                dConRes = frmConnProfiles.ShowDialog();
                if (dConRes != DialogResult.OK)
                {
                    DialogResult = DialogResult.Abort;
                    return;
                }
                
                // Get IBS Version
                loading.labelControl2.Text = "Get IBS Version";
                _system.getIbsVer(Application.StartupPath + "\\sybevan.exe", out _system.version, out _system.oriFilename);

                corever.Text = "CORE v. " + _system.version;
                ibsVer = pversion;
                // Maps the department code used in labels and the icon name. For example, "CS"
                // becomes "SL" and "fa" becomes "FA"; the background image still uses the unmapped
                // pdept.
                dept = dept == "CS" ? "SL" : dept.ToUpper();
                ibsver.Text = (ibsVer == String.Empty) ? String.Empty : "IBS " + dept + " v. " + ibsVer;

                // For example, pdept "FA" looks up the resource "login_fa" and dept "SL" looks up
                // "sl64". If a name is missing, GetObject returns null and the image or icon is
                // cleared.
                string backGroundImg = ("login_" + pdept).ToLower();
                this.BackgroundImage = Resources.ResourceManager.GetObject(backGroundImg) as
                        global::System.Drawing.Image;
                this.Icon = Resources.ResourceManager.GetObject(dept.ToLower() + "64") as Icon; 

                string LastDbName = String.Empty;
                LastDbName = _system.cDbName;
                
                serverDBlbl.Text = "Server : " + _system.serverIP;

                // Shows the same core version, application version and server text on the splash
                // as on the form.
                loading.labelControl1.Text = "CORE v. " + _system.version + "\r\n" +
                    ((ibsVer == String.Empty) ? String.Empty : "IBS " + dept + " v. " + ibsVer) 
                    + "\r\nServer : " + _system.serverIP; 


                myCon.ConnectionString = Settings.Default.RealTimeSysConStr;

                // Get Available DB
                string vQry = "SELECT i.db, i.db_alias, c.cor_name, u.uni_name, i.cor_id, i.uni_id FROM instance i LEFT JOIN corporate c ON i.cor_id=c.cor_id LEFT JOIN unit u ON i.cor_id=u.cor_id AND i.uni_id=u.uni_id WHERE i.db=@db ORDER BY i.db_alias";
                MySqlCommand myCmd = new MySqlCommand(vQry, myCon);
                // Only instance rows for the db of the profile picked in the dialog are loaded,
                // sorted by alias.
                myCmd.Parameters.AddWithValue("@db", frmConnProfiles.drIns["db"]);
                MySqlDataAdapter myAdapter = new MySqlDataAdapter(myCmd);
                myAdapter.Fill(dtInstance);
                loading.labelControl2.Text = "Cek Internet Connection...";
                if (Net.HaveInternetConnection())
                {
                    loading.labelControl2.Text = "Checking Version...";
                    // Each task is started and awaited at once, so the three syncs run one after
                    // another on worker threads while the constructor blocks until all of them
                    // finish.
                    Task.Factory.StartNew(() => UpdateSyUpdate("syupdate.php")).Wait();
                    Task.Factory.StartNew(() => UpdateIBSVersion("syversion.php")).Wait();
                    Task.Factory.StartNew(() => SyncMsNofa("msnofadvs.php")).Wait();
                }
                loading.labelControl2.Text = "Load Databases...";

                frmConnProfiles.Dispose();
                lookUpEditDatabase.Properties.DataSource = dtInstance;
                // Preselects the database remembered in _system.cDbName, but only when that value
                // is not empty.
                if (!String.IsNullOrEmpty(LastDbName))
                    lookUpEditDatabase.EditValue = LastDbName;
            }
            catch (System.Exception e)
            {
                // Any failure in profile loading, the queries or the syncs ends up here. The
                // message is shown at once, and the closing is left to Login_Shown.
                MessageBox.Show(e.Message.ToString(), "frmlogin : loadLayout\r\n");
                serverStat = false;
            }
            finally
            {
                myCon.Close();
                loading.Dispose();
            }

        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks the inputs, calls the Login stored procedure and, on success, shows the terms
        /// dialog and loads the module profile. It closes the form on success, after three
        /// failures, or when the terms are cancelled.
        /// </summary>
        private void doLogin()
        {
            bool vis_active = false;
            Boolean createBckPnt = false;

            // Checked before anything else so that the ToString call below is never made on a null
            // value.
            if (lookUpEditDatabase.EditValue == null)
            {
                MessageBox.Show("Database Mesti Dipilih!");
                lookUpEditDatabase.Focus();
                return;
            }
            // The selected db becomes both the base and the current database name, and the alias
            // comes from the lookup's display text.
            _system.cDbNameBase  = lookUpEditDatabase.EditValue.ToString();
            _system.cDbName = _system.cDbNameBase;
            _system.cDbAlias = lookUpEditDatabase.Text.ToString();

            // bind the primary key to table
            DataColumn[] keys = new DataColumn[1];
            // Rows.Find needs a primary key; setting it on "db" lets the chosen value find its
            // corporate and unit row.
            keys[0] = dtInstance.Columns["db"];
            dtInstance.PrimaryKey = keys;
            
            DataRow drInstance = dtInstance.Rows.Find(_system.cDbNameBase);

            // If no row matches, the corporate and unit fields keep whatever values they had
            // before.
            if (drInstance != null)
            {
                _system.cCorporateName = drInstance["cor_name"].ToString();
                _system.cUnitName = drInstance["uni_name"].ToString();
                _system.cCor_id = drInstance["cor_id"].ToString();
            }
            // The connection is created before the ID and password checks, so it is rebuilt even
            // when a field turns out to be empty.
            _system.CreateConnection();

            if (txtUserId.Text == String.Empty)
            {
                MessageBox.Show("ID Mesti Diisi!");
                txtUserId.Focus();
            }
            else if (txtPassword.Text == String.Empty)
            {
                MessageBox.Show("Password Mesti Diisi!");
                txtPassword.Focus();
            }
            else
            {
                try
                {
                    // Init User ID and Name
                    _system.MyCon.Open();
                    MySqlCommand myCmd = new MySqlCommand();
                    myCmd.Connection = _system.MyCon;
                    myCmd.CommandType = CommandType.StoredProcedure;
                    myCmd.CommandText = "Login";
                    myCmd.Parameters.Add("puse_id", MySqlDbType.VarChar).Value = txtUserId.Text;
                    myCmd.Parameters.Add("ppwd", MySqlDbType.VarChar).Value = txtPassword.Text;
                    MySqlDataReader dataReader = myCmd.ExecuteReader();
                    userid = null;
                    // Only the first row returned is used, and use_id stays null when the
                    // procedure returns no rows.
                    if (dataReader.Read())
                    {
                        userid = (String)dataReader["use_id"];
                        _system.UserId = userid;
                        _system.UserName = (String)dataReader["use_name"];
                        // The user counts as active only when vis_active converts to 1.
                        vis_active = Convert.ToInt32(dataReader["vis_active"]) == 1;
                    }
                    dataReader.Close();

                    // Stays Abort unless the terms dialog runs, so a Cancel result is only
                    // possible after a successful credential check.
                    DialogResult dr = DialogResult.Abort;
                    if (userid == string.Empty || userid == null)
                    {
                        MessageBox.Show("User ID / Password Salah!");
                        txtUserId.Focus();
                        iMismatchCount++;
                    }
                    else if (!vis_active)
                    {
                        MessageBox.Show("Maaf, User Anda Tidak Aktif!");
                        txtUserId.Focus();
                    }
                    else
                    {
                        // Set only for a found, active user. The backup point and logging below
                        // then run even if the terms are declined.
                        createBckPnt = true;
                        _system.UserTitle = _system.GetUserTitle();
                        frmTermCondition frmTermCondition = new frmTermCondition();
                        dr = frmTermCondition.ShowDialog();
                        frmTermCondition.Dispose();

                        if (dr == DialogResult.OK)
                        {
                            DialogResult = DialogResult.OK;
                            // Runs only after the terms dialog returns OK.
                            Task.Factory.StartNew(() => _system.GetProfile(_system.ModulId)).Wait();
                            _system.GetProfile(_system.ModulId);
                        }
                    }
                    if (iMismatchCount >= 3)
                        MessageBox.Show("Anda Tidak Punya Otorisasi!");

                    // Closes when the form's result is OK, when three or more mismatches have
                    // built up, or when the terms dialog returned Cancel. For example, a third
                    // wrong password makes iMismatchCount 3 and closes the form.
                    if (!(DialogResult != DialogResult.OK && iMismatchCount < 3) || dr == DialogResult.Cancel)
                    {
                        Close();
                        Dispose();
                    }

                    if (createBckPnt) sybevan.Classes.DbUtil.CreateBackupPoint("login");

                    if (createBckPnt)
                    {
                        // Both tasks are awaited in turn, so the hardware info is saved before the
                        // user log is posted.
                        Task.Factory.StartNew(() => HardwareInfo.save()).Wait();
                        Task.Factory.StartNew(() => { (new Net.Web()).postUserLog(); }).Wait();
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                finally
                {
                    // Runs even after an exception or an early close, so both connections are
                    // closed and idle connections are cleared on every attempt.
                    _system.MyCon.Close();
                    _system.MySysCon.Close();
                    _system.clearIDLECon();

                }
            }
        }

        private void labelControlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box starts the login. Handled stops further processing of the
            // key, while Enter in the user ID box only moves focus to the next control.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                doLogin();
            }
        }

        /// <summary>
        /// Runs on a worker thread from loadLayout. A response of 28 characters or fewer is
        /// ignored, and only a longer one is passed to _Json.updateSyVersion.
        /// </summary>
        private void UpdateIBSVersion(string url = "syversion.php")
        {
            Net.Web.PhpPost php = new Net.Web.PhpPost(Net.tunnel + url);
            try
            {
                php.ActionText = "select";
                string respons = php.GetResponse();
                if (respons.Length > 28) //ada responsnya
                {
                    _Json.updateSyVersion(respons);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "login.UpdateIBSVersion");
            }
            finally
            { }
        }

        /// <summary>
        /// Works the same way as UpdateIBSVersion but with the "Select" action, and the response
        /// goes to _Json.updateSyUpdate.
        /// </summary>
        private void UpdateSyUpdate(string url = "syupdate.php")
        {
            Net.Web.PhpPost php = new Net.Web.PhpPost(Net.tunnel + url);
            try
            {
                php.ActionText = "Select";
                string respons = php.GetResponse();
                if (respons.Length > 28) //ada responsnya
                {
                    _Json.updateSyUpdate(respons);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "login.UpdateSyUpdate");
            }
            finally
            { }
        }

        private void Login_Shown(object sender, EventArgs e)
        {
            // serverStat is false only when loadLayout threw an exception, so the server is
            // reported as unreachable and the form closes before the user can type anything.
            if (serverStat == false)
            {
                MessageBox.Show("Tidak terkoneksi ke Server " + _system.serverIP +
                    "\r\nCek kembali konfigurasi jaringan dan database!");
                Close();
            }
        }

        private void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (myCon != null) myCon.Dispose();
        }

        private void Login_Load(object sender, EventArgs e)
        {
            // Also covers a cancelled profile dialog, since loadLayout returned before it loaded
            // any data.
            if (dConRes != DialogResult.OK)
            {
                Close();
                Dispose();
                return;
            }
            if (!serverStat) return;

            string myObjAssembly = string.Empty;
            string newCapt = string.Empty;
            string vSyVer = string.Empty;
            string vSyAbsPath = string.Empty;
            string vSyRevCount = string.Empty;
            string vCoreVer = string.Empty;
            string backupCoreUrl = string.Empty;
            string oldCorefile = string.Empty;
            // Each flag adds one line to newCapt and chooses one update action below.
            bool isUpgrade = false, isCore = false, isDBQuery = false;

            using (MySqlConnection sysCon = new MySqlConnection(_system.MySysCon.ConnectionString))
            {
                // Counts the sy_update rows where db_count is still above db_finish and lists
                // their ids, for example "3,7", which marks database queries that have not yet
                // run.
                using (MySqlCommand vCmd = new MySqlCommand("select count(*) cnt ,group_concat(id) id from sy_update where db_count > db_finish ;", _system.MySysCon))
                {
                    vCmd.Connection.Open();
                    using (MySqlDataReader drUpQ = vCmd.ExecuteReader())
                    {
                        drUpQ.Read();
                        if (Convert.ToInt16(drUpQ["cnt"]) > 0)
                        {
                            isDBQuery = true;
                            newCapt = "- DB Query\t\t: " + drUpQ["id"].ToString() + "\r\n";
                        }

                        drUpQ.Close();
                    }

                    vCmd.Connection.Close();
                }
            }

            DataTable dtUpd = new DataTable();
            int cekUpd = 0;
            string clInstId = String.Empty;
            dtUpd.Clear();

            myObjAssembly = Assembly.GetEntryAssembly().GetName().Name + ".exe";
            // The first lookup passes the department and an empty instance id. The adapter opens
            // and closes myCon itself.
            MySqlDataAdapter da = new MySqlDataAdapter("Call SelectSyVersion(@p1, @p2)", myCon);
            da.SelectCommand.Parameters.AddWithValue("@p1", dept);
            da.SelectCommand.Parameters.AddWithValue("@p2", clInstId);
            da.Fill(dtUpd);
            if (dtUpd.Rows.Count > 0)
            {
                vSyVer = dtUpd.Rows[0]["version"].ToString();
                vSyAbsPath = dtUpd.Rows[0]["url"].ToString();
                vSyRevCount = dtUpd.Rows[0]["remark"].ToString();

                // Compares only when both strings parse as Version. For example, "2.1.0" against
                // "2.0.5" gives 1 and marks an upgrade, while an empty ibsVer fails to parse and
                // gives 0.
                cekUpd = Version.TryParse(vSyVer, out Version vNew) && Version.TryParse(ibsVer, out Version vOld) ? vNew.CompareTo(vOld) : 0;
                if (cekUpd > 0)
                {
                    isUpgrade = true;
                    newCapt = newCapt + "- IBS " + dept + " Application\t: " + vSyVer + "\r\n";
                }
            }

            dtUpd.Clear();

            // The second lookup passes an empty first argument and "sybevan.exe" to get the core
            // version row, which is compared with _system.version.
            da = new MySqlDataAdapter("Call SelectSyVersion(@p1, @p2)", myCon);
            da.SelectCommand.Parameters.AddWithValue("@p1", clInstId);
            da.SelectCommand.Parameters.AddWithValue("@p2", "sybevan.exe");
            da.Fill(dtUpd);
            if (dtUpd.Rows.Count > 0)
            {
                vCoreVer = dtUpd.Rows[0]["version"].ToString();
                backupCoreUrl = dtUpd.Rows[0]["url"].ToString();
                oldCorefile = dtUpd.Rows[0]["remark"].ToString();

                cekUpd = Version.TryParse(vCoreVer, out Version vNew) && Version.TryParse(_system.version, out Version vOld) ? vNew.CompareTo(vOld) : 0;
                if (cekUpd > 0)
                {
                    isCore = true;
                    newCapt = newCapt + "- IBS Core System\t: " + vCoreVer + "\r\n";
                }
            }

            // With a debugger attached, the same update steps run only after the user confirms;
            // without one, they run without asking.
            if (Debugger.IsAttached)
            {
                if (MessageBox.Show("Anda dimodel debug\r\nMau Jalankan Upgrade Sistem ?",
                    "Debug Mode", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (isUpgrade || isCore || isDBQuery)
                    {
                        MessageBox.Show("New Update Available :\r\n" + newCapt, "Update",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        if (isDBQuery)
                        {
                            // Pending database queries are handed to an external executable in the
                            // startup folder, and this form closes.
                            _system.runApp(Application.StartupPath + "\\meldano.exe", "/frm /ExecuteSQL");
                            this.Close();
                        }

                        if (isUpgrade)
                        {
                            // The version row's remark is passed as the revision count, together
                            // with the old and new versions and the download URL.
                            new sy_update(dept, myObjAssembly, vSyRevCount, ibsVer, vSyVer, vSyAbsPath).ShowDialog();
                            this.Close();
                        }

                        if (isCore)
                        {
                            new sy_update(clInstId, "sybevan.exe", oldCorefile, _system.version, vCoreVer, backupCoreUrl).ShowDialog();
                            this.Close();
                        }
                    }
                }
            }
            else
            {

                if (isUpgrade || isCore || isDBQuery)
                {
                    MessageBox.Show("New Update Available :\r\n" + newCapt, "Update",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (isDBQuery)
                    {
                        _system.runApp(Application.StartupPath + "\\meldano.exe", "/frm /ExecuteSQL");
                        this.Close();
                    }

                    if (isUpgrade)
                    {
                        new sy_update(dept, myObjAssembly, vSyRevCount, ibsVer, vSyVer, vSyAbsPath).ShowDialog();
                        this.Close();
                    }

                    if (isCore)
                    {
                        new sy_update(clInstId, "sybevan.exe", oldCorefile, _system.version, vCoreVer, backupCoreUrl).ShowDialog();
                        this.Close();
                    }
                }
            }
            da.SelectCommand.Connection.Close();
            if (da != null)
            {
                da.Dispose();
            }
        }

        /// <summary>
        /// Sends local ms_nofa_dvs rows whose last_number is null or differs from number_end as one
        /// upsert statement. The statement goes to the remote endpoint with the first instance's
        /// cor_id and uni_id.
        /// </summary>
        private void SyncMsNofa(string url = "msnofadvs.php")
        {
            try
            {
                DataTable dtMsNofa = new DataTable();

                _system.ExecuteSql("Select * from ms_nofa_dvs WHERE number_end <> last_number OR last_number IS NULL;",
                    dtMsNofa);

                Net.Web.PhpPost php = new Net.Web.PhpPost(Net.tunnel + url);
                php.ActionText = "Sync";
                string vkueri = "insert into ms_nofa_dvs (`nofa_id`,  `cor_id`,  `uni_id`,  `dvs`,  `batch`, " +
                    "`year`, `number_start`, `number_end`, `spare`, `last_number`) VALUES ";
                foreach (DataRow dr in dtMsNofa.Rows)
                {
                    // Columns 0, 5 and 8 go in unquoted, while the others are escaped and quoted.
                    // An empty last_number becomes NULL, for example "..., 5, NULL), ".
                    vkueri = vkueri + "(" + dr[0] + ",'" + SqlText(dr[1]) + "','" + SqlText(dr[2]) + "','" + SqlText(dr[3]) + "',"
                        + "'" + SqlText(dr[4]) + "'," + dr[5] + ",'" + SqlText(dr[6]) + "','" + SqlText(dr[7]) + "'," + dr[8] + ","
                        + (String.IsNullOrEmpty(dr[9].ToString()) ? "NULL" : "'" + SqlText(dr[9]) + "'") + "), ";
                }
                // Removes the trailing ", " (two characters) and adds an upsert that updates only
                // last_number. With no rows the query is empty but is still posted.
                vkueri = dtMsNofa.Rows.Count == 0 ? String.Empty : vkueri.Substring(0, vkueri.Length - 2) +
                    " ON DUPLICATE KEY UPDATE `last_number` = values(last_number)";
                php.Add("kueri", vkueri);
                // Needs at least one row in dtInstance; otherwise indexing row 0 throws and the
                // catch shows the message.
                php.Add("cor_id", dtInstance.Rows[0]["cor_id"].ToString());
                php.Add("uni_id", dtInstance.Rows[0]["uni_id"].ToString());

                string respons = php.GetResponse();
                if (respons.Length > 28) _Json.syncmsnofa(respons);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "login.SyncMsNofa");
            }
            finally
            { }
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string, and EscapeString then escapes quote
        /// characters so the value can sit inside single quotes.
        /// </summary>
        private static string SqlText(object value)
        {
            return MySqlHelper.EscapeString(Convert.ToString(value));
        }
    }
}
