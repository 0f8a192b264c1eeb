/*
 * The constructor copies the row's current values into the editors, filling in defaults where they
 * are missing. btnSave_Click checks the input and writes back to the row only when every check
 * passes. The caller then reads the same DataRow object.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace sybevan.Forms
{
    /// <summary>
    /// Clearing ("Pencairan") of a TOP payment: edits the row's status, date_clear, ban_clear and
    /// per_fee. The caller saves the row with trigger_clear; the server computes amt_net. Cancel
    /// leaves the row as it was.
    /// </summary>
    public partial class frmStat : XtraForm
    {
        /// <summary>
        /// The caller's row. It is changed only in btnSave_Click.
        /// </summary>
        private DataRow row;

        public frmStat(string pstatus, DataRow prow)
        {
            InitializeComponent();
            row = prow;
            this.Text = "Pencairan Nota No. " + row["pyc_id"].ToString();

            listMsBankCashTableAdapter.Fill(sybevanDataSet.ListMsBankCash);
            // Giro and card payments clear into a bank account.
            listMsBankCashBindingSource.Filter = "type='BANK'";

            // An empty status shows no selection, so the user must pick CAIR or TOLAK.
            cboStatus.EditValue = pstatus == string.Empty ? null : pstatus;
            // A missing date defaults to today's date, with the time part dropped by .Date.
            dateClear.EditValue = row["date_clear"] == DBNull.Value ? (object)_system.GetCurrentTimeStamp().Date : row["date_clear"];
            glueBank.EditValue = row["ban_clear"] == DBNull.Value ? null : row["ban_clear"];
            txtFee.EditValue = row["per_fee"] == DBNull.Value ? 0m : row["per_fee"];
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Convert.ToString turns a null selection into an empty string, which the check below
            // rejects.
            string status = Convert.ToString(cboStatus.EditValue);
            decimal fee = 0;
            if (status == string.Empty || dateClear.EditValue == null)
            {
                MessageBox.Show("Status dan Tgl. Cair harus diisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only CAIR needs a bank. For TOLAK, an empty bank is saved as DBNull.
            if (status == "CAIR" && glueBank.EditValue == null)
            {
                MessageBox.Show("Bank Cair harus diisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A blank fee field skips the parse and keeps fee at 0, so per_fee becomes 0.
            if (txtFee.EditValue != null && txtFee.Text != string.Empty && !decimal.TryParse(Convert.ToString(txtFee.EditValue), out fee))
            {
                MessageBox.Show("Bunga harus berupa angka!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            row["status"] = status;
            row["date_clear"] = (DateTime)dateClear.EditValue;
            row["ban_clear"] = glueBank.EditValue ?? DBNull.Value;
            row["per_fee"] = fee;
            // Reached only after all checks pass. Cancel returns without touching the row.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
