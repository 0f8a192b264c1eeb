/*
 * Collects connection settings, tries them and hands back the instance the user picks. The
 * constructor prefills the fields, Shown connects at once when a server is known, and Connect
 * copies the fields into the static settings of _system before querying the instance table. btnOK
 * reconnects, then points _system at the chosen database. The settings stay in _system even when a
 * connection fails.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MySql.Data.MySqlClient;

namespace sybevan.Forms
{
    // The connection profile: server, base database and port (config.ini) and the database user (the credentials
    // file), read as meldano reads them; OK connects with them and returns the chosen sybevan_sys.instance row.
    public partial class frmConnProfiles : XtraForm
    {
        public DataRow drIns;

        public frmConnProfiles()
        {
            InitializeComponent();
            // The first three lines fill server, database and port; lines that are missing leave
            // those fields blank.
            if (File.Exists("config.ini"))
            {
                string[] ini = File.ReadAllLines("config.ini");
                txtServer.Text = ini.Length > 0 ? ini[0] : "";
                txtDatabase.Text = ini.Length > 1 ? ini[1] : "";
                txtPort.Text = ini.Length > 2 ? ini[2] : "";
            }
            if (File.Exists("DevExpress.Xtra.dll"))
            {
                // User and password are the first two lines of this file, each passed through
                // _system.Decode; a missing line is passed as an empty string.
                StreamReader r = new StreamReader(@"DevExpress.Xtra.dll");
                txtUser.Text = _system.Decode(r.ReadLine() ?? "");
                txtPassword.Text = _system.Decode(r.ReadLine() ?? "");
                r.Close();
            }
        }

        private void frmConnProfiles_Shown(object sender, EventArgs e)
        {
            if (txtServer.Text != String.Empty) Connect();
        }

        // Connects with the fields as they stand and lists the instances; a refusal shows the server's message.
        private bool Connect()
        {
            _system.serverIP = txtServer.Text.Trim();
            _system.cDbNameBase = txtDatabase.Text.Trim();
            // The instance list is read before any instance is chosen, so for now both names point
            // at the base database.
            _system.cDbName = _system.cDbNameBase;
            _system.serverPort = txtPort.Text.Trim();
            _system.cDbUser = txtUser.Text;
            _system.cDbPwd = txtPassword.Text;
            _system.CreateConnection();
            DataTable dt = new DataTable();
            try
            {
                using (MySqlDataAdapter da = new MySqlDataAdapter("SELECT db, db_alias FROM instance ORDER BY db_alias", _system.sysConnectionString))
                    da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Koneksi Gagal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Reached only after the query succeeded, so only credentials that worked are handed
            // to CreateConfig.
            _system.CreateConfig(_system.cDbUser, _system.cDbPwd);
            // Rows.Find needs this key; duplicate db values would make this assignment throw.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["db"] };
            object selected = lookUpEditInstance.EditValue ?? _system.cDbNameBase;
            lookUpEditInstance.Properties.DataSource = dt;
            // Keeps the previous choice if it is still listed, else the base database name, else
            // the first row by alias, else nothing: with rows a and b and base b, b is picked.
            lookUpEditInstance.EditValue = dt.Rows.Find(selected) != null ? selected : dt.Rows.Count > 0 ? dt.Rows[0]["db"] : null;
            return true;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Reconnects so that edits made after the last Connect are used.
            if (!Connect()) return;
            drIns = lookUpEditInstance.EditValue == null ? null : ((DataTable)lookUpEditInstance.Properties.DataSource).Rows.Find(lookUpEditInstance.EditValue);
            if (drIns == null)
            {
                MessageBox.Show("Database Mesti Dipilih!");
                return;
            }
            // From here the session's database is the chosen instance, and the connection is
            // rebuilt for it.
            _system.cDbNameBase = _system.cDbName = drIns["db"].ToString();
            _system.CreateConnection();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
