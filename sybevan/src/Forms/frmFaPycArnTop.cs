/*
 * Supplies the TOP variant of the payment allocation form. It hands the base form three things:
 * the customer's open TOP invoices, the payment's TOP invoice rows, and the name of the table
 * those rows belong to.
 */
using System.Data;
using sybevan.DataSets;
using sybevan.DataSets.sybevanDataSetTableAdapters;

namespace sybevan.Forms
{
    /// <summary>
    /// Invoice allocation of a TOP payment: frmFaPycArn over the TOP tables (ListFaArnTop,
    /// FaPycTopC, fa_pyc_top_c).
    /// </summary>
    public partial class frmFaPycArnTop : frmFaPycArn
    {
        public frmFaPycArnTop(string pcus_id, string ppyc_id, decimal pamt) : base(pcus_id, ppyc_id, pamt)
        {
            InitializeComponent();
        }

        protected override DataTable GetOpenInvoices()
        {
            sybevanDataSet.ListFaArnTopDataTable dt = new sybevanDataSet.ListFaArnTopDataTable();
            // Filters open invoices by the inherited cus_id.
            new ListFaArnTopTableAdapter().Fill(dt, cus_id);
            return dt;
        }

        protected override DataTable GetPaymentInvoices()
        {
            sybevanDataSet.FaPycTopCDataTable dt = new sybevanDataSet.FaPycTopCDataTable();
            // This Fill call takes no customer or payment key.
            new FaPycTopCTableAdapter().Fill(dt);
            return dt;
        }

        protected override string InvoiceRowTable { get { return "fa_pyc_top_c"; } }
    }
}
