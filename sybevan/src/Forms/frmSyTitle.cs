/*
 * Lists and edits the title records of one module, whose id is given to the constructor. Loading
 * and refreshing fill the module list for the lookup editor, then the title table filtered by that
 * id, and the grid and editors bind to those rows. Saving sends the title table's changes through
 * its adapter, and discarding rejects them. Three buttons each open a dialog that gets the module
 * id and the current row's title.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace sybevan.Forms
{
    public partial class frmSyTitle : sybevan.BaseForms._FrmBase
    {
        /// <summary>
        /// Module id used by every title fill and for each new row; set once in the constructor.
        /// </summary>
        private string cmod_id = string.Empty;
        public frmSyTitle(string pmod_id)
        {
            InitializeComponent();
            cmod_id = pmod_id;
            // Shows only the first split panel, which holds the title grid.
            this.splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
        }

        private void SyTitle_Load(object sender, EventArgs e)
        {
            base._frm_Load(sender, e);
            // Fills the module list the lookup shows names from, then loads only the titles whose
            // module matches cmod_id.
            this.listSyModuleTableAdapter.Fill(this.sybevanDataSet.ListSyModule);
            this.SyTitleTableAdapter.Fill(this.sybevanDataSet.SyTitle, cmod_id);
        }

        protected override void MyUpdateParent() 
        {
            this.SyTitleTableAdapter.Update(this.sybevanDataSet.SyTitle);
        }

        protected override void MyRejectChanges()
        {
            this.sybevanDataSet.SyTitle.RejectChanges();
        }

        protected override void actRefresh()
        {
            this.listSyModuleTableAdapter.Fill(this.sybevanDataSet.ListSyModule);
            this.SyTitleTableAdapter.Fill(this.sybevanDataSet.SyTitle, cmod_id);
        }

        private void simpleButtonMenu_Click(object sender, EventArgs e)
        {
            // Passes the current row's title; with no row there is no title, so nothing opens.
            if (SyTitleBindingSource.Current == null) return;
            Form frm = new frmSyTitleMenu(cmod_id, use_idTextEdit.EditValue.ToString());
            frm.ShowDialog();

        }

        private void SyTitleBindingSource_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {

        }

        private void gridViewList_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // Puts the form's module id in the disabled mod_id lookup, which is bound to the
            // current row, when the grid starts a new row.
            this.mod_idLookUpEdit.EditValue = cmod_id;
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (SyTitleBindingSource.Current == null) return;
            // Works like the menu button but opens the report access dialog.
            Form frm = new frmSyTitleReport(cmod_id, use_idTextEdit.EditValue.ToString());
            frm.ShowDialog();
        }

        private void simpleButtonJurnal_Click(object sender, EventArgs e)
        {
            if (SyTitleBindingSource.Current == null) return;
            Form frm = new frmSyTitleJurnal(cmod_id, use_idTextEdit.EditValue.ToString());
            frm.ShowDialog();
        }
    }
}
