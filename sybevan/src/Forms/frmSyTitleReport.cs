using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace sybevan.Forms
{
    /// <summary>
    /// Edits one title's print right on each report of one module.
    /// </summary>
    public partial class frmSyTitleReport : XtraForm
    {
        public frmSyTitleReport(string pmod_id, string ptitle)
        {
            InitializeComponent();

            this.Text = "Hak Akses Laporan " + ptitle + " - " + pmod_id;

            // Ticks are stored as long 1 and 0, as the can_ column holds them.
            this.repChkCan.ValueChecked = 1L;
            this.repChkCan.ValueUnchecked = 0L;

            this.syTitleReportTableAdapter.Fill(this.sybevanDataSet.SyTitleReport, pmod_id, ptitle);
        }

        private void barButtonSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.treeList1.CloseEditor();
            this.treeList1.PostEditor();
            this.syTitleReportBindingSource.EndEdit();
            this.syTitleReportTableAdapter.Update(this.sybevanDataSet.SyTitleReport);
        }

        private void barButtonCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.treeList1.CloseEditor();
            this.treeList1.PostEditor();
            this.syTitleReportBindingSource.EndEdit();
            this.sybevanDataSet.SyTitleReport.RejectChanges();
        }

        private void treeList1_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Every report offers printing, so its cell is always a tick box.
            if (e.Column.FieldName == "can_print") { e.RepositoryItem = this.repChkCan; }
        }

        private void barButtonClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.barButtonCancel_ItemClick(null, null);
            this.Close();
        }
    }
}
