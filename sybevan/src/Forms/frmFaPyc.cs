/*
 * A payment form with a master list of FaPyc rows and a header editor, plus two child grids of
 * FaPycC and FaPycA rows that are related to the selected master row. Loading fills the lookup
 * tables, then the child tables, then the master table for the current module. The method combo
 * decides which header fields show and which bank or cash rows the bank lookup offers. The
 * customer lookup's extra button saves the header before it opens a child dialog, and it reloads
 * the child rows when that dialog returns OK. Printing previews a report and then saves a print
 * flag on the current row. Closing is refused for an ADJUST payment whose amount is not zero.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraReports.UI;
using sybevan.DataSets.sybevanDataSetTableAdapters;
using sybevan.Reports;
using System.Xml. Linq;
using System.Net .NetworkInformation ;
using DevExpress.XtraEditors.Controls;

namespace sybevan.Forms
{
    public partial class frmFaPyc : sybevan.BaseForms._FrmBase
    {

        public frmFaPyc()
        {
            InitializeComponent();
            // The designer places a new-item row at the bottom of the detail grid; setting it to
            // None here hides that row, so detail rows come only from the dialog opened by the
            // customer lookup button.
            gridViewDetail.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
        }

        #region "_frm"
        protected override void _frm_Load(object sender, EventArgs e)
        {
            base._frm_Load(sender, e);
            // Data is loaded before the visibility and access settings below are applied.
            actRefresh();

            // The accounting date field is shown only when the current module id is "FA"; for
            // every other module its layout item is hidden.
            if (_system.ModulId == "FA")
            {
                layoutControlItemDate_acc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            }
            else
            {
                layoutControlItemDate_acc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            }

            // auto set disable
            bool adjustAllowed = _system.GetReadAccess("PYC-ADJ");
            // Without read access to "PYC-ADJ" the adjustment tab stays visible but is disabled,
            // and nothing in this form enables it again.
            if (!adjustAllowed)
            {
                xtraTabPageAdjust.PageEnabled = false;
            }

            // The is_revise column holds a byte, so the check editor maps 1 to checked and 0 to
            // unchecked; otherwise the byte values would not match its checked state.
            riCheckEditIs_revise.ValueChecked = (byte)1;
            riCheckEditIs_revise.ValueUnchecked = (byte)0;

        }

        protected override void _frm_Shown(object sender, EventArgs e)
        {
            base._frm_Shown(sender, e);
        }
        #endregion

        #region "act"
        protected override void actRefresh()
        {
            

            // Lookup lists are filled first so the header lookups can resolve the ids to display
            // names once the master rows bind.
            listMsBankCashTableAdapter.Fill(mainDataSet.ListMsBankCash);

            listMsCusFaTableAdapter.Fill(mainDataSet.ListMsCusFa);

            listMsAccountTableAdapter.Fill(mainDataSet.ListMsAccount, 0);
            listMsDeptTableAdapter.Fill(mainDataSet.ListMsDept );

            trPycCTableAdapter.Fill(mainDataSet.FaPycC);

            trPycATableAdapter.Fill(mainDataSet.FaPycA);

            // The master table is filled last and receives the current module id as its query
            // parameter.
            trPycTableAdapter.Fill(mainDataSet.FaPyc, _system.ModulId );
        }

        protected override void MyUpdateParent()
        {
            // Only the master table is written here; adjustment rows are saved by their own grid
            // event.
            trPycTableAdapter.Update(mainDataSet.FaPyc);
        }

        protected override void MyRejectChanges()
        {
            // Only the master table's edits are undone; each child grid rejects its own table.
            mainDataSet.FaPyc.RejectChanges();
        }
        #endregion

        #region "grid Detail"
        // detail
        private void gridControlDetail_MyRejectEvent(object sender, EventArgs e)
        {
            mainDataSet.FaPycC.RejectChanges();
        }

        private void gridControlDetail_MyUpdateEvent(object sender, EventArgs e)
        {


        }

        private void glueCus_id_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the glyph button tagged "ARN" in the designer triggers this; the drop-down
            // button has no tag and is ignored.
            if (e.Button.Tag != null && e.Button.Tag.ToString() == "ARN")
            {
                // The header must be saved first so that the payment id and amount passed to the
                // dialog exist in the database; if the save fails, the pending edits are undone
                // instead.
                if (actSave())
                {
                    string cus_id = this.glueCustomer.EditValue.ToString();
                    string pyc_id = this.pyc_idTextEdit.EditValue.ToString();
                    decimal amt = (decimal)this.amtCalcEdit.EditValue;

                    Form frmChild = new frmFaPycArn(cus_id, pyc_id, amt);
                    DialogResult result = frmChild.ShowDialog();
                    
                    if (result == DialogResult.OK)
                    {
                        // The whole FaPycC table is reloaded so that rows written by the dialog
                        // appear, and then the base form is told that a child changed.
                        trPycCTableAdapter.Fill(mainDataSet.FaPycC);
                        MyChildUpdateParent();
                    }
                }
                else
                {
                    actUndo(true);
                }
            }
        }
        #endregion

        #region "grid Adjust"

        private void repGlueAccount_EditValueChanged(object sender, EventArgs e)
        {
           
        }

        private void gridControlAdjust_MyRejectEvent(object sender, EventArgs e)
        {
            mainDataSet.FaPycA.RejectChanges();
        }

        private void gridControlAdjust_MyUpdateEvent(object sender, EventArgs e)
        {
            // Adjustment rows are written as soon as the grid reports an update, and then the base
            // form is notified of the child change.
            trPycATableAdapter.Update(mainDataSet.FaPycA);
            this.MyChildUpdateParent();
        }
        #endregion

        #region "events"
        /// <summary>
        /// Every optional field is hidden, the bank filter is cleared and the bank picker is
        /// re-enabled first, so each call starts from the same state. Only TUNAI, TRANSFER and
        /// ADJUST are offered in the combo; the other cases apply only if the bound row already
        /// holds those values. A null or unknown method leaves all optional fields hidden.
        /// </summary>
        private void cboMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            //collapse all
            layoutControlBan_id.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlRef_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlGiro_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlGiro_due.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlCard_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlCard_name.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlCard_bank.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            this.listMsBankCashBindingSource.RemoveFilter();
            this.glueBank.Enabled = true;

            switch (Convert.ToString(this.cboMethod.EditValue))
            {
                case "TUNAI":
                    layoutControlBan_id.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    layoutControlRef_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    // For example, TUNAI shows the bank and reference fields and limits the bank
                    // list to rows whose type is 'CASH'.
                    listMsBankCashBindingSource.Filter = "type='CASH'";
                    
                    break;
                case "TRANSFER":
                    layoutControlBan_id.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    layoutControlRef_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    listMsBankCashBindingSource.Filter = "type='BANK'";

                    break;
                case "GIRO":
                    layoutControlGiro_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    layoutControlGiro_due.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    break;
                case "KARTU KREDIT":
                    layoutControlCard_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    layoutControlCard_name.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    layoutControlCard_bank.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    break;
                case "KARTU DEBIT":
                    layoutControlCard_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    layoutControlCard_name.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    layoutControlCard_bank.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    break;
                case "ADJUST":
                    // ADJUST keeps every optional field hidden and locks the bank picker.
                    this.glueBank.Enabled = false;
                    break;
            }
        }
        #endregion
        #region "Overide & Dispose"
        protected override void actPrint()
        {
            // If no master row is selected, nothing is printed.
            if (bindingSourceParent.Current == null)
            {
                return;
            }

            string pyc_id = ((DataRowView)bindingSourceParent.Current).Row["pyc_id"].ToString();

            DataSets.sybevanDataSet.PrintFaPycDataTable print = new DataSets.sybevanDataSet.PrintFaPycDataTable();
            PrintFaPycTableAdapter printTA = new PrintFaPycTableAdapter();

            try
            {
                // The print table is filled for the selected payment id and the current user id.
                printTA.Fill(print, pyc_id, _system.UserId);

                var rpt = new rptFaPyc(print);
                rpt.ShowPreview();

                // Unsaved master edits are discarded so that the save below writes only the
                // trigger_print flag.
                MyRejectChanges();

                DataRow row = ((DataRowView)bindingSourceParent.Current).Row;
                row["trigger_print"] = (byte)1;

                // EndEdit commits the flag into the row before actSave writes it.
                this.bindingSourceParent.EndEdit();
                actSave();

            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                // The server is asked for its own error message, and the exception text is used
                // only when that message is empty.
                QueriesTableAdapter QTableAdapter = new QueriesTableAdapter();
                string MessageError = Convert.ToString(QTableAdapter.GetErrMsg());
                if (string.IsNullOrEmpty(MessageError))
                {
                    MessageError = ex.Message.ToString();
                }
                System.Windows.Forms.MessageBox.Show(MessageError.ToString(), "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected override void actClose()
        {
            // For an ADJUST payment, closing is allowed only when the current row's amount is
            // DBNull or 0; any other amount shows a warning and keeps the form open.
            if (this.cboMethod.Text == "ADJUST")
            {
                if (((DataRowView)this.trPycBindingSource.Current).Row["amt"] == DBNull.Value ||
                    Convert .ToDecimal (((DataRowView)this.trPycBindingSource.Current).Row["amt"]) == 0)
                {
                    base.actClose();
                }
                else { MessageBox.Show("Cara Bayar ADJUST, jumlah harus 0!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            }
            else
            {
                base.actClose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the components that the designer registered in the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
