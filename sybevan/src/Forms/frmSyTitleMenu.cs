/*
 * Loads the menu-permission rows for one module and title into a tree built from mnu_id and
 * par_id, and lets the user toggle four can_* permissions per menu. Each row's matching is_* flag,
 * read as a byte, controls that cell in three handlers: the checkbox editor, the default painting,
 * and whether editing opens. Save pushes edits from the editor through the binding source into the
 * DataTable and then the adapter. Cancel and Close discard unsaved edits.
 */
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace sybevan.Forms
{
    public partial class frmSyTitleMenu : XtraForm
    {
        public frmSyTitleMenu(string pmod_id, string ptitle)
        {
            InitializeComponent();

            // For ptitle "Admin" and pmod_id "INV" the caption becomes "Hak Akses Menu Admin -
            // INV".
            this.Text = "Hak Akses Menu " + ptitle + " - " + pmod_id;

            // A toggled checkbox writes long 1 or 0 back into the can_* field.
            this.repChkCan.ValueChecked = 1L;
            this.repChkCan.ValueUnchecked = 0L;

            // pmod_id and ptitle are the query arguments. ExpandAll follows so every loaded node
            // is shown open.
            this.syTitleMenuTableAdapter.Fill(this.sybevanDataSet.SyTitleMenu, pmod_id, ptitle);
            this.treeList1.ExpandAll();
        }

        private void barButtonSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The steps run in order: close and post the active cell editor, then end the row
            // edit, then update. Otherwise the last clicked checkbox never reaches the DataTable
            // and is not saved.
            this.treeList1.CloseEditor();
            this.treeList1.PostEditor();
            this.syTitleMenuBindingSource.EndEdit();
            this.syTitleMenuTableAdapter.Update(this.sybevanDataSet.SyTitleMenu);
        }

        private void barButtonCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.treeList1.CloseEditor();
            this.treeList1.PostEditor();
            this.syTitleMenuBindingSource.EndEdit();
            // Returns every row to its last accepted values.
            this.sybevanDataSet.SyTitleMenu.RejectChanges();
        }

        /// <summary>
        /// A can_* cell gets the checkbox only when its is_* flag is 1. Other cells keep the
        /// column's default editor.
        /// </summary>
        private void treeList1_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "can_select":
                    if ((byte)e.Node.GetValue(this.colis_selectable) == 1) { e.RepositoryItem = this.repChkCan; }
                    break;
                case "can_update":
                    if ((byte)e.Node.GetValue(this.colis_updatable) == 1) { e.RepositoryItem = this.repChkCan; }
                    break;
                case "can_execute":
                    if ((byte)e.Node.GetValue(this.colis_executable) == 1) { e.RepositoryItem = this.repChkCan; }
                    break;
                case "can_print":
                    if ((byte)e.Node.GetValue(this.colis_printable) == 1) { e.RepositoryItem = this.repChkCan; }
                    break;
            }
        }

        /// <summary>
        /// Setting Handled to true skips default painting, so a can_* cell whose is_* flag is not 1
        /// is left blank.
        /// </summary>
        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "can_select":
                    if ((byte)e.Node.GetValue(this.colis_selectable) == 1) { e.Handled = false; } else { e.Handled = true; }
                    break;
                case "can_update":
                    if ((byte)e.Node.GetValue(this.colis_updatable) == 1) { e.Handled = false; } else { e.Handled = true; }
                    break;
                case "can_execute":
                    if ((byte)e.Node.GetValue(this.colis_executable) == 1) { e.Handled = false; } else { e.Handled = true; }
                    break;
                case "can_print":
                    if ((byte)e.Node.GetValue(this.colis_printable) == 1) { e.Handled = false; } else { e.Handled = true; }
                    break;
            }
        }

        /// <summary>
        /// Opening an editor is cancelled on a can_* cell whose is_* flag is 0.
        /// </summary>
        private void treeList1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeList tl = (sender as TreeList);

            switch (tl.FocusedColumn.FieldName)
            {
                case "can_select":
                    if ((byte)tl.FocusedNode.GetValue(this.colis_selectable) == 0) { e.Cancel = true; }
                    break;
                case "can_update":
                    if ((byte)tl.FocusedNode.GetValue(this.colis_updatable) == 0) { e.Cancel = true; }
                    break;
                case "can_execute":
                    if ((byte)tl.FocusedNode.GetValue(this.colis_executable) == 0) { e.Cancel = true; }
                    break;
                case "can_print":
                    if ((byte)tl.FocusedNode.GetValue(this.colis_printable) == 0) { e.Cancel = true; }
                    break;
            }
        }

        private void barButtonClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Discards pending edits before closing. The handler ignores its arguments, so nulls
            // are passed.
            this.barButtonCancel_ItemClick(null, null);
            this.Close();
        }
    }
}
