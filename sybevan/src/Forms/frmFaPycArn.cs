using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MySql.Data.MySqlClient;
using sybevan.DataSets;
using sybevan.DataSets.sybevanDataSetTableAdapters;

namespace sybevan.Forms
{
    /// <summary>
    /// Invoice allocation of a saved payment: lists the customer's open invoices, together with the
    /// invoices this payment already pays, with the amount paid on each. Simpan writes the payment's
    /// invoice rows itself, in one transaction, and returns OK; a refusal of the server (an amount
    /// above what is due) is shown and nothing is written. Batal writes nothing.
    /// </summary>
    public partial class frmFaPycArn : XtraForm
    {
        protected string cus_id;
        protected string pyc_id;
        private DataTable invoices = new DataTable();

        public frmFaPycArn(string pcus_id, string ppyc_id, decimal pamt)
        {
            InitializeComponent();
            cus_id = pcus_id;
            pyc_id = ppyc_id;
            labelInfo.Text = "No. Pembayaran : " + ppyc_id + "    Customer : " + pcus_id + "    Jumlah : " + pamt.ToString("n2");

            invoices.Columns.Add("arn_id", typeof(string));
            invoices.Columns.Add("date", typeof(DateTime));
            invoices.Columns.Add("date_due", typeof(DateTime));
            invoices.Columns.Add("amt_inv", typeof(decimal));
            invoices.Columns.Add("amt_due", typeof(decimal));
            invoices.Columns.Add("amt", typeof(decimal));
            invoices.Columns.Add("amt_old", typeof(decimal));
            invoices.PrimaryKey = new DataColumn[] { invoices.Columns["arn_id"] };
        }

        /// <summary>The customer's open invoices (arn_id, date, date_due, amt_inv, amt_due).</summary>
        protected virtual DataTable GetOpenInvoices()
        {
            sybevanDataSet.ListFaArnDataTable dt = new sybevanDataSet.ListFaArnDataTable();
            new ListFaArnTableAdapter().Fill(dt, cus_id);
            return dt;
        }

        /// <summary>The invoice rows of all payments (pyc_id, arn_id, amt and the invoice's columns).</summary>
        protected virtual DataTable GetPaymentInvoices()
        {
            sybevanDataSet.FaPycCDataTable dt = new sybevanDataSet.FaPycCDataTable();
            new FaPycCTableAdapter().Fill(dt);
            return dt;
        }

        /// <summary>The database table of the payment's invoice rows.</summary>
        protected virtual string InvoiceRowTable { get { return "fa_pyc_c"; } }

        private void frmFaPycArn_Load(object sender, EventArgs e)
        {
            foreach (DataRow r in GetOpenInvoices().Rows)
            {
                invoices.Rows.Add(r["arn_id"], r["date"], r["date_due"], r["amt_inv"], r["amt_due"], 0m, 0m);
            }
            // What this payment already pays stays editable, also on an invoice it pays in full.
            foreach (DataRow r in GetPaymentInvoices().Select("pyc_id = '" + pyc_id.Replace("'", "''") + "'"))
            {
                DataRow inv = invoices.Rows.Find(r["arn_id"]);
                if (inv == null)
                {
                    inv = invoices.Rows.Add(r["arn_id"], r["date"], r["date_due"], r["amt_inv"], r["amt_due"], 0m, 0m);
                }
                inv["amt"] = r["amt"];
                inv["amt_old"] = r["amt"];
            }
            invoices.AcceptChanges();
            gridControl.DataSource = invoices;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            gridView.CloseEditor();
            gridView.UpdateCurrentRow();

            foreach (DataRow r in invoices.Rows)
            {
                if (r["amt"] != DBNull.Value && (decimal)r["amt"] < 0)
                {
                    MessageBox.Show("Jumlah Bayar Faktur " + r["arn_id"] + " tidak boleh minus!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            using (MySqlConnection con = new MySqlConnection(_system.connectionString))
            {
                con.Open();
                MySqlTransaction trans = con.BeginTransaction();
                try
                {
                    foreach (DataRow r in invoices.Rows)
                    {
                        decimal amt = r["amt"] == DBNull.Value ? 0 : (decimal)r["amt"];
                        decimal amt_old = (decimal)r["amt_old"];
                        if (amt == amt_old) continue;

                        string sql;
                        if (amt == 0) sql = "DELETE FROM {0} WHERE pyc_id=@pyc_id AND arn_id=@arn_id";
                        else if (amt_old == 0) sql = "INSERT INTO {0} (pyc_id, arn_id, amt) VALUES (@pyc_id, @arn_id, @amt)";
                        else sql = "UPDATE {0} SET amt=@amt WHERE pyc_id=@pyc_id AND arn_id=@arn_id";

                        MySqlCommand cmd = new MySqlCommand(string.Format(sql, InvoiceRowTable), con, trans);
                        cmd.Parameters.AddWithValue("@pyc_id", pyc_id);
                        cmd.Parameters.AddWithValue("@arn_id", r["arn_id"]);
                        cmd.Parameters.AddWithValue("@amt", amt);
                        cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                }
                catch (MySqlException ex)
                {
                    // The refusal's text is read on the same connection, where the trigger stored it.
                    string msg = Convert.ToString(new MySqlCommand("CALL GetErrMsg()", con, trans).ExecuteScalar());
                    trans.Rollback();
                    MessageBox.Show(msg == string.Empty ? ex.Message : msg, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
