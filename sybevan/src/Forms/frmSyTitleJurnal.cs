using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace sybevan.Forms
{
    /// <summary>
    /// Edits one title's read and write rights on each journal type of one module.
    /// </summary>
    public partial class frmSyTitleJurnal : XtraForm
    {
        public frmSyTitleJurnal(string pmod_id, string ptitle)
        {
            InitializeComponent();

            this.Text = "Hak Akses Jurnal " + ptitle + " - " + pmod_id;

            // Ticks are stored as long 1 and 0, as the can_ columns hold them.
            this.repChkCan.ValueChecked = 1L;
            this.repChkCan.ValueUnchecked = 0L;

            this.syTitleJurnalTableAdapter.Fill(this.syTitleJurnalDataTable, pmod_id, ptitle);
        }

        private void barButtonSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.treeList1.CloseEditor();
            this.treeList1.PostEditor();
            this.syTitleJurnalBindingSource.EndEdit();
            this.syTitleJurnalTableAdapter.Update(this.syTitleJurnalDataTable);
        }

        private void barButtonCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.treeList1.CloseEditor();
            this.treeList1.PostEditor();
            this.syTitleJurnalBindingSource.EndEdit();
            this.syTitleJurnalDataTable.RejectChanges();
        }

        private void treeList1_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Every journal type offers reading and writing, so their cells are always tick boxes.
            if (e.Column.FieldName.StartsWith("can_")) { e.RepositoryItem = this.repChkCan; }
        }

        private void barButtonClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.barButtonCancel_ItemClick(null, null);
            this.Close();
        }
    }
}
