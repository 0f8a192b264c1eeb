/*
 * Takes a module id and a right, shows both in a label, then on OK runs three checks in order: the
 * typed credentials, the active flag, and the right for the approver's title. Each failure shows a
 * message, puts focus back on a field and leaves the dialog open for another try. Only a full pass
 * sets the result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MySql.Data.MySqlClient;

namespace sybevan.Forms
{
    /// <summary>
    /// A second user approves an action the current user has no right to: the user id and password
    /// are checked with the Login procedure (active users only), then the right in the module. On OK,
    /// cUse_id holds the approver's id.
    /// </summary>
    public partial class frmSyAuthorize : XtraForm
    {
        /// <summary>
        /// Stays empty unless the dialog ends with OK, so callers should read it only after that.
        /// </summary>
        public string cUse_id = string.Empty;

        private string mod_id;
        private string right;

        public frmSyAuthorize(string pmod_id, string pright)
        {
            InitializeComponent();
            mod_id = pmod_id;
            right = pright;
            labelRight.Text = "Hak Akses : " + pright + " (" + pmod_id + ")";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both fields are checked before any database call is made.
            if (txtUserId.Text == String.Empty)
            {
                MessageBox.Show("ID Mesti Diisi!");
                txtUserId.Focus();
                return;
            }
            if (txtPassword.Text == String.Empty)
            {
                MessageBox.Show("Password Mesti Diisi!");
                txtPassword.Focus();
                return;
            }

            string use_id = null;
            bool vis_active = false;
            // Its own connection: the caller's shared connection is left as it was.
            try
            {
                using (MySqlConnection con = new MySqlConnection(_system.connectionString))
                {
                    MySqlCommand cmd = new MySqlCommand("Login", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("puse_id", MySqlDbType.VarChar).Value = txtUserId.Text;
                    cmd.Parameters.Add("ppwd", MySqlDbType.VarChar).Value = txtPassword.Text;
                    con.Open();
                    using (MySqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read; with no row, use_id stays null and is
                        // reported below as a wrong id or password.
                        if (reader.Read())
                        {
                            use_id = (String)reader["use_id"];
                            // Only a value that converts to 1 counts as active; any other value is
                            // rejected below.
                            vis_active = Convert.ToInt32(reader["vis_active"]) == 1;
                        }
                    }
                }
            }
            catch (MySqlException ex)
            {
                // A database error shows its message and leaves cUse_id unchanged.
                MessageBox.Show(ex.Message);
                return;
            }

            if (string.IsNullOrEmpty(use_id))
            {
                MessageBox.Show("User ID / Password Salah!");
                txtPassword.Focus();
            }
            else if (!vis_active)
            {
                MessageBox.Show("Maaf, User Anda Tidak Aktif!");
                txtUserId.Focus();
            }
            else if (!_system.GetReadAccess(right, mod_id, _system.GetUserTitle(mod_id, use_id)))
            {
                // The right is looked up for the title GetUserTitle gives the approver in this
                // module, not for the current user.
                MessageBox.Show("Maaf, User " + use_id + " Tidak Punya Otoritas " + right + "!");
                txtUserId.Focus();
            }
            else
            {
                // cUse_id is assigned before DialogResult, so it is already set when a modal
                // ShowDialog returns OK.
                cUse_id = use_id;
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as handled, then runs the same checks as the OK button.
                e.Handled = true;
                btnOk_Click(sender, e);
            }
        }
    }
}
