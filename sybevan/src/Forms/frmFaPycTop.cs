/*
 * A receivable-payment form built on the shared base form. It loads lookup lists and the payment
 * header, invoice-allocation and adjustment tables into one typed dataset. The header is edited
 * through controls bound to the header binding source, and the two detail grids follow the current
 * header through the dataset relations. Allocation lines are read-only here: they come from a
 * separate dialog opened from the customer lookup, after which that table is reloaded from the
 * database. Printing, revising and clearing each set a trigger_* byte column on the current header
 * row, then call actSave to store it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using sybevan.DataSets;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using MySql.Data.MySqlClient;
using DevExpress.XtraReports.UI;
using Microsoft.VisualBasic;
using sybevan.Reports;

namespace sybevan.Forms
{
    public partial class frmFaPycTop : sybevan.BaseForms._FrmBase
    {
        public frmFaPycTop()
        {
            InitializeComponent();
            // The designer puts the new-item row at the bottom of the allocation grid. Resetting
            // it to None after InitializeComponent hides that row, in line with AllowAddRows being
            // false, so allocation lines can only arrive through the ARN dialog.
            gridViewDetail.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
        }

        protected override void _frm_Load(object sender, EventArgs e)
        {
            base._frm_Load(sender, e);
            actRefresh();

            // The accounting-date field is shown only when the current module id is "FA" and is
            // hidden for any other module.
            if (_system.ModulId == "FA")
            {
                layoutControlItemDate_acc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                layoutControlItemDate_acc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            // Users without read access to "PYT-ADJ" still see the adjustments tab, but it is
            // disabled rather than removed.
            bool RightsOk = _system.GetReadAccess("PYT-ADJ");
            if (RightsOk == false)
            {
                xtraTabPageAdjust.PageEnabled = false;
            }

            // The is_revise and is_revise_stat columns hold bytes, so the check editors must
            // compare against byte 1 and 0. A bool checked value would never equal a stored byte
            // and would show every row unchecked.
            riCheckEditIs_revise.ValueChecked = (byte)1;
            riCheckEditIs_revise.ValueUnchecked = (byte)0;

            riCheckRevStatus.ValueChecked = (byte)1;
            riCheckRevStatus.ValueUnchecked = (byte)0;

            // A blank, borderless static item only adds spacing on the toolbar before the clearing
            // button.
            BarStaticItem space = new BarStaticItem();
            space.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            space.Caption = " ";
            barList.AddItem(space);

            BarLargeButtonItem barItemClear = new BarLargeButtonItem();
            barItemClear.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            barItemClear.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            barItemClear.CaptionAlignment = BarItemCaptionAlignment.Right;
            barItemClear.MinSize = new System.Drawing.Size(80, 0);
            barItemClear.Caption = "Pencairan";
            barItemClear.Glyph = global::sybevan.Properties.Resources.revise;
            barItemClear.ItemClick += new ItemClickEventHandler(barItemClear_ItemClick);
            barList.AddItem(barItemClear);

            // These two items are not placed on barList. They are handed to addReviseMenuItem and
            // then to the revise popup via addReviseMenu, and each one calls Revise with its own
            // keyword.
            BarItem barItemRevVoucher = new BarButtonItem();
            barItemRevVoucher.Caption = "Faktur/Voucher";
            barItemRevVoucher.Glyph = global::sybevan.Properties.Resources.revise;
            barItemRevVoucher.ItemClick += new ItemClickEventHandler(barItemRevVoucher_ItemClick);

            BarItem barItemRevStatus = new BarButtonItem();
            barItemRevStatus.Caption = "Status";
            barItemRevStatus.Glyph = global::sybevan.Properties.Resources.revise;
            barItemRevStatus.ItemClick += new ItemClickEventHandler(barItemRevStatus_ItemClick);

            addReviseMenuItem(barItemRevVoucher);
            addReviseMenuItem(barItemRevStatus);

            addReviseMenu(popupMenuRevise);
        }

        protected override void _frm_Shown(object sender, EventArgs e)
        {
            base._frm_Shown(sender, e);
        }

        protected override void actRefresh()
        {
            // Lookup tables are filled first, then both child tables in full with no filter, then
            // the header rows for the current module. The chained binding sources narrow the child
            // rows to the current header through the FaPycTop_FaPycTopC and FaPycTop_FaPycTopA
            // relations.
            listMsBankCashTableAdapter.Fill(mainDataSet.ListMsBankCash);
            listMsCusFaTableAdapter.Fill(mainDataSet.ListMsCusFa);
            listMsAccountTableAdapter.Fill(mainDataSet.ListMsAccount, 0);
            listMsDeptTableAdapter.Fill(mainDataSet.ListMsDept);
            trPycTopCTableAdapter.Fill(mainDataSet.FaPycTopC);
            trPycTopATableAdapter.Fill(mainDataSet.FaPycTopA);
            trPycTopTableAdapter.Fill(mainDataSet.FaPycTop, _system.ModulId);
        }

        protected override void MyUpdateParent()
        {
            // Only the header table is written here. Adjustment rows are saved in
            // gridControlAdjust_MyUpdateEvent, and allocation rows are reloaded from the database
            // after the ARN dialog.
            trPycTopTableAdapter.Update(mainDataSet.FaPycTop);  
        }

        protected override void MyRejectChanges()
        {
            mainDataSet.FaPycTop.RejectChanges();
        }

        private void gridControlDetail_MyRejectEvent(object sender, EventArgs e)
        {
            // Discards unsaved edits in the allocation table only; the header and adjustment
            // tables keep their pending changes.
            mainDataSet.FaPycTopC.RejectChanges();
        }

        private void gridControlDetail_MyUpdateEvent(object sender, EventArgs e)
        {
            
        }

        private void glueCus_id_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the glyph button tagged "ARN" reacts; the drop-down button has no tag and is
            // ignored here. The header is saved first so the dialog receives a stored payment id.
            // If the save fails, the header edits are undone and the dialog never opens. The
            // customer and payment id must be non-null, and amt must hold a decimal for the cast
            // to succeed.
            if (e.Button.Tag != null)
            {
                if (e.Button.Tag.ToString() == "ARN")
                {
                    if (actSave() == true)
                    {
                        string cus_id = glueCustomer.EditValue.ToString();
                        string pyc_id = pyc_idTextEdit.EditValue.ToString();
                        decimal amt = (decimal)amtCalcEdit.EditValue;

                        frmFaPycArnTop frm1 = new frmFaPycArnTop(cus_id, pyc_id, amt);
                        DialogResult hasil1 = frm1.ShowDialog();
                        if (hasil1 == DialogResult.OK)
                        {                            
                            // After the dialog reports OK, the allocation table is refilled from
                            // the database so the grid shows what the dialog stored, and then
                            // MyChildUpdateParent is called.
                            trPycTopCTableAdapter.Fill(mainDataSet.FaPycTopC);
                            MyChildUpdateParent();
                        }
                    }
                    else
                    {
                        actUndo(true);
                    }
                }                
            }
        }

        private void repGlueAccount_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void gridControlAdjust_MyRejectEvent(object sender, EventArgs e)
        {
            mainDataSet.FaPycTopA.RejectChanges();
        }

        private void gridControlAdjust_MyUpdateEvent(object sender, EventArgs e)
        {
            
            // Adjustment rows are written to the database before MyChildUpdateParent is called.
            trPycTopATableAdapter.Update(mainDataSet.FaPycTopA);
            MyChildUpdateParent();
        }

        private void cboMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every method-specific layout item is hidden and the bank filter is cleared first, so
            // switching methods never leaves fields from the previous choice visible. The switch
            // then re-shows only the group for the selected method. Credit and debit cards show
            // the same three card fields. The bank and reference items are not re-shown by any
            // case.
            layoutControlBan_id.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlRef_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlGiro_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlGiro_due.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlCard_no.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlCard_name.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlCard_bank.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            listMsBankCashBindingSource.RemoveFilter();
            glueBank.Enabled = true;

            switch (Convert.ToString(cboMethod.EditValue))
            {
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

            }
        }

        protected override void actPrint()
        {
            // With no current header row, nothing is printed.
            if (bindingSourceParent.Current == null)
            {
            }
            else
            {
                string key1 = ((DataRowView)bindingSourceParent.Current).Row["pyc_id"].ToString();

                sybevan.DataSets.sybevanDataSet.PrintFaPycTopDataTable dt1 = new sybevan.DataSets.sybevanDataSet.PrintFaPycTopDataTable();
                sybevan.DataSets.sybevanDataSetTableAdapters.PrintFaPycTopTableAdapter ta1 = new sybevan.DataSets.sybevanDataSetTableAdapters.PrintFaPycTopTableAdapter();
                try
                {
                    // The print table is filled by payment id and the current user id. A
                    // MySqlException raised here or during the save is reported with the message
                    // from GetErrMsg, or with the exception's own text when that message is empty.
                    ta1.Fill(dt1, key1, _system.UserId);
                    XtraReportExtensions.ShowPreview(new rptFaPyc(dt1));

                    // Pending header edits are discarded before the print flag is set, so the save
                    // below stores only trigger_print = 1 on the current row.
                    MyRejectChanges();

                    DataRow r1 = ((DataRowView)bindingSourceParent.Current).Row;
                    r1["trigger_print"] = (byte)1;
                    bindingSourceParent.EndEdit();
                    actSave();
                }
                catch (MySqlException exMySql)
                {
                    string errMsg = Convert.ToString(new sybevan.DataSets.sybevanDataSetTableAdapters.QueriesTableAdapter().GetErrMsg());
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        errMsg = exMySql.Message.ToString();
                    }
                    MessageBox.Show(errMsg.ToString(), "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                }
            }                 
    
        }

        protected override void actClose()
        {
            // When the method text is "ADJUST", the form closes only if the current amt is DBNull
            // or zero. For example, amt 150000 shows the warning and leaves the form open, while
            // amt 0 closes it.
            if (cboMethod.Text != "ADJUST")
            {
                base.actClose();
            }
            else
            {
                if (((DataRowView)trPycTopBindingSource.Current).Row["amt"] == System.DBNull.Value ||
                    Convert.ToDecimal(((DataRowView)trPycTopBindingSource.Current).Row["amt"]) == decimal.Zero)
                {
                    base.actClose();
                }
                else
                {
                    MessageBox.Show("Cara Bayar ADJUST, jumlah harus 0!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        protected override void actRevise()
        {
        }

        private void barItemRevVoucher_ItemClick(object sender, ItemClickEventArgs e)
        {
            Revise("VOUCHER");
        }

        private void barItemRevStatus_ItemClick(object sender, ItemClickEventArgs e)
        {
            Revise("STATUS");
        }

        private void Revise(string itemRevise)
        {
            // With the value "FA;PYT;fa_pyc_top;pyc_id;0", s1[0] is "FA", s1[1] is "PYT" and s1[3]
            // is "pyc_id". A voucher revision therefore checks the right "PYT-REVISE-VOUCHER" and
            // takes the id from the row's pyc_id.
            string[] s1 = _Modul_Menu_Table_PkId.Split(';');
            DataRow r1 = ((DataRowView)trPycTopBindingSource.Current).Row;
            string modulId = s1[0];
            string menuId = s1[1];

            string ptbl_id;
            if (itemRevise == "VOUCHER")
            {
                ptbl_id = "pyctop_vou";
            }
            else
            {
                ptbl_id = "pyctop_sts";
            }

            string colName = s1[3].ToString();
            string fid = r1[colName].ToString();

            // The default button is No, so pressing Enter cancels the revision.
            if (MessageBox.Show("Revisi " + itemRevise + " Nota No." + fid + "?", "Konfirmasi " + itemRevise, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                bool lanjut = false;
                string useId = string.Empty;

                // A user with the right revises under their own id. Otherwise an authorization
                // dialog must return OK, and the revision is recorded under the id of the user who
                // authorized it.
                if (_system.GetReadAccess(menuId + "-REVISE-" + itemRevise) == true)
                {
                    lanjut = true;
                    useId = _system.UserId;
                }
                else
                {
                    frmSyAuthorize frm1 = new frmSyAuthorize(modulId, menuId + "-REVISE-" + itemRevise);
                    if (frm1.ShowDialog() == DialogResult.OK)
                    {
                        lanjut = true;
                        useId = frm1.cUse_id;
                    }
                }

                if (lanjut == true)
                {
                    // InputBox returns an empty string when cancelled, so a cancelled prompt and a
                    // blank reason both stop here with the same error.
                    string reason = Interaction.InputBox("Masukkan alasan Revisi", "Revisi", string.Empty, this.Width / 2, this.Height / 2);
                    if (string.IsNullOrEmpty(reason) == true)
                    {
                        MessageBox.Show("Alasan Revisi harus diisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        //Panggil SP
                        object[][] parms1 = new object[5][];
                        // Each entry is a name/value pair matching a placeholder in the CALL text.
                        // pmod_id takes the current module id, while the authorization dialog
                        // above receives s1[0].
                        parms1[0] = new string[2] { "pmod_id", _system.ModulId };
                        parms1[1] = new string[2] { "ptbl_id", ptbl_id };
                        parms1[2] = new string[2] { "pid", fid };
                        parms1[3] = new string[2] { "puse_id", useId };
                        parms1[4] = new string[2] { "preason", reason };
                        object res1;
                        bool hasil = _system.ExecuteSql(@"CALL ReviseTrx(@pmod_id, @ptbl_id, @pid, @puse_id, @preason)", parms1, out res1);
                        if (hasil == true)
                        {
                            // Once the procedure succeeds, pending header edits are dropped.
                            // trigger_revise is set and saved only when the table has that column;
                            // without it, the success message still appears.
                            MyRejectChanges();

                            if (r1.Table.Columns.Contains("trigger_revise") == true)
                            {
                                r1["trigger_revise"] = (byte)1;
                                trPycTopBindingSource.EndEdit();
                                actSave();
                            }

                            MessageBox.Show("Nota berhasil direvisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }                        
                    }
                }
            }

        }

        private void barItemClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clearing needs the "PYT-CLEAR" right and uses the row focused in the list grid. A
            // DBNull valid_date means the payment is not yet validated, so clearing stops with a
            // notice.
            if (_system.GetReadAccess("PYT-CLEAR") == true)
            {
                DataRow row = gridViewList.GetFocusedDataRow();
                string csts = row["status"].ToString();

                if (gridViewList.GetFocusedRowCellValue("valid_date") is System.DBNull)
                {
                    MessageBox.Show("Validasi terlebih dahulu.", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // An empty status means the payment has not been cleared yet. Any other status is
                // reported as already cleared.
                if (csts == string.Empty)
                {
                    frmStat frm = new frmStat(row["status"].ToString(), row);
                    frm.ShowDialog();

                    // trigger_clear is set and saved only when the status dialog returns OK and
                    // the table has that column.
                    if (frm.DialogResult == DialogResult.OK && row.Table.Columns.Contains("trigger_clear") == true)
                    {
                        row["trigger_clear"] = (byte)1;
                        trPycTopBindingSource.EndEdit();
                        actSave();
                    }
                }
                else
                {
                    MessageBox.Show("Sudah dilakukan pencairan.", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Anda tidak punya Otoritas!");
            }
        }
    }
}
