/*
 * A base WinForms form for editing one master table with a list view and a detail view, toggled in
 * place. Derived forms assign the bars, the grid view and the parent binding source, and override
 * the hook methods that write, discard, requery and print. The button handlers switch between list
 * and detail, and then call the save or discard hooks. A failed save is shown to the user. The
 * message comes from a stored procedure when it returns one, or from the MySQL exception
 * otherwise. FormLoadEvent must run after the bars are assigned, because it dereferences
 * _barDetail.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using Newtonsoft.Json;

using MySql.Data.MySqlClient;
using System.Drawing;

using DevExpress.XtraGrid;

using DevExpress.XtraReports.UI;
using sybevan.Reports;
using DevExpress.XtraReports.Parameters;
using DevExpress.Utils.Frames;

namespace sybevan.BaseForms
{
    public class frmMasterDetailMax : DevExpress.XtraEditors.XtraForm
    {
        
        /// <summary>
        /// Holds the master rows. Every button handler reads Current or Position from it and casts
        /// Current to DataRowView, so it must be bound to a DataTable or DataView.
        /// </summary>
        public System.Windows.Forms.BindingSource bindingSourceParent;
        /// <summary>
        /// Toolbar for list mode. It is shown or hidden opposite to _barDetail by each mode switch
        /// below.
        /// </summary>
        public Bar _barList { get; set; }
        public Bar _barDetail { get; set; }
        /// <summary>
        /// Grid over the master list. Its focused row receives the RowError text, and its Tag is
        /// read by ButtonSave_Click as a detail-error flag.
        /// </summary>
        public GridView _gridviewList { get; set; }

        /// <summary>
        /// Panel1 shows the list and Panel2 shows the detail editor. The handlers show one panel at
        /// a time.
        /// </summary>
        protected DevExpress.XtraEditors.SplitContainerControl splitContainer;
        public BindingSource _bindingSourceParent
        {
            get
            {
                return this.bindingSourceParent;
            }
            set
            {
                this.bindingSourceParent = value;
            }
        }

       

        private System.ComponentModel.IContainer components = null;

        public frmMasterDetailMax()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Opens a second connection and calls the stored procedure GetErrMsg for a message. If it
        /// returns null, a non-string or an empty string, the exception's own text is used. If this
        /// connection or call fails, that exception escapes the caller's catch block.
        /// </summary>
        private string GetMyError(MySqlException myEx)
        {
            string errMsg;
            using (MySqlConnection oCon = new MySqlConnection(_system.connectionString))
            {
                oCon.Open();
                MySqlCommand oCmd = new MySqlCommand("CALL GetErrMsg()", oCon);
                errMsg = oCmd.ExecuteScalar() as string;
                oCon.Close();
            }
            if (errMsg == null || errMsg == String.Empty)
            {
                errMsg = myEx.Message.ToString();
            }
            return errMsg;
        }

      

        /// <summary>
        /// Starts the form in list mode: only Panel1 is shown and the detail toolbar is hidden.
        /// _barDetail must already be set, or this throws.
        /// </summary>
        protected void FormLoadEvent()
        {
            splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
            _barDetail.Visible = false;

            
        }
        #region Buttons
        /// <summary>
        /// EndEdit has to run before MyUpdateChanges, or the pending edit of the current row is
        /// left out of the update. On success the grid's error marker is cleared. On a concurrency
        /// failure it shows the failure and returns false.
        /// </summary>
        public bool SaveParent()
        {
            this.bindingSourceParent.EndEdit();
            try
            {
                MyUpdateChanges();
                // After a successful write, any earlier error marker on the focused row is
                // cleared.
                if (_gridviewList.GetFocusedDataRow() != null) _gridviewList.GetFocusedDataRow().RowError = String.Empty;
                return true;
            }
            catch (MySqlException myEx)
            {
                string errMsg = GetMyError(myEx);
                if (_gridviewList.GetFocusedDataRow() != null) _gridviewList.GetFocusedDataRow().RowError = errMsg;
                MessageBox.Show(errMsg, "Update Gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = errMsg;//--tambahan  
                return false;
            }
            catch (DBConcurrencyException dbEx)
            {
                MessageBox.Show(dbEx.Message, "Update Gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        public void ButtonFilter_Click(object sender, ItemClickEventArgs e)
        {
            _gridviewList.OptionsView.ShowAutoFilterRow = !_gridviewList.OptionsView.ShowAutoFilterRow;
        }
      
        /// <summary>
        /// Earlier unsaved changes are discarded first, so the new row is the only pending change
        /// when ButtonSave_Click saves.
        /// </summary>
        public void ButtonInsert_Click(object sender, ItemClickEventArgs e)
        {
            MyRejectChanges();
            splitContainer.PanelVisibility = SplitPanelVisibility.Panel2;
            this.SelectNextControl(splitContainer.Panel2, true, true, true, true);
            // AddNew returns the new row view. IndexOf finds its position, and the cursor moves
            // there so the detail controls edit it.
            bindingSourceParent.Position = bindingSourceParent.IndexOf(bindingSourceParent.AddNew());
            DataRow currentRow = ((DataRowView)bindingSourceParent.Current).Row;//--tambahan
            // Only tables that have a column named date get the current time preset.
            if (currentRow.Table.Columns.Contains("date"))
            {
                currentRow["date"] = DateTime.Now;//--tambahan
                // Commits the new row with its date now, instead of leaving it as an uncommitted
                // AddNew.
                bindingSourceParent.EndEdit();//--tambahan
            }
            _barList.Visible = false;
            _barDetail.Visible = true;
            SetControlEnabled(true);
        }
        public void ButtonEdit_Click(object sender, ItemClickEventArgs e)
        {
            MyRejectChanges();
            splitContainer.PanelVisibility = SplitPanelVisibility.Panel2;
            _barList.Visible = false;
            _barDetail.Visible = true;
            // Edit mode passes false, whereas insert mode passes true. The derived form decides
            // what each value enables.
            SetControlEnabled(false);
        }

        public void ButtonDelete_Click(object sender, ItemClickEventArgs e)
        {
            int myRow = bindingSourceParent.Position;
            // Position is -1 when nothing is selected, so the handler does nothing then.
            if (myRow < 0) return;
            // The row is removed and written at once; there is no confirmation prompt.
            bindingSourceParent.RemoveCurrent();
            try
            {
                MyUpdateChanges();
            }
            catch (MySqlException myEx)
            {
                MessageBox.Show(GetMyError(myEx), "Hapus Gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Rejecting brings the removed row back. The cursor then steps forward if myRow +
                // 1 equals the restored count, and backward otherwise. The current row's error
                // text is cleared afterwards.
                MyRejectChanges();

                if ((myRow + 1) == bindingSourceParent.Count)
                {
                    bindingSourceParent.MoveNext();
                }
                else
                {
                    bindingSourceParent.MovePrevious();
                }
                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = String.Empty;
            }
            catch (DBConcurrencyException dbEx)
            {
                MessageBox.Show(dbEx.Message, "Hapus Gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                MyRejectChanges();
            }
        }

        /// <summary>
        /// Cancelling a record marks it instead of deleting it. A stat_cancel value of 0 becomes 1,
        /// and the row is written at once.
        /// </summary>
        public void ButtonCancel_Click(object sender, ItemClickEventArgs e)
        {
            // The No button is the default, so pressing Enter keeps the record.
            if (MessageBox.Show("Batal?", "Konfirmasi", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
            { return; }

            else
            {
                int myRow = bindingSourceParent.Position;
                DataRow currentRow = (bindingSourceParent.Current as DataRowView)?.Row;

                if (myRow >= 0)
                {
                    if (currentRow != null)
                    {
                        // The stat_cancel column must exist and hold a byte, or the unboxing cast
                        // throws. Rows that already hold a nonzero value are left as they are.
                        if ((byte)currentRow["stat_cancel"] == 0)
                        {
                            try
                            {

                                currentRow["stat_cancel"] = 1;
                                // Ends the row edit so MyUpdateChanges sees the row as modified.
                                currentRow.EndEdit();
                                MyUpdateChanges();
                            }
                            catch (MySqlException myEx)
                            {
                                MessageBox.Show(GetMyError(myEx), "Hapus Gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                MyRejectChanges();

                                // Uses the same cursor step as the delete failure path above.
                                if ((myRow + 1) == bindingSourceParent.Count)
                                {
                                    bindingSourceParent.MoveNext();
                                }
                                else
                                {
                                    bindingSourceParent.MovePrevious();
                                }
                                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = String.Empty;
                            }
                            catch (DBConcurrencyException dbEx)
                            {
                                MessageBox.Show(dbEx.Message, "Hapus Gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                MyRejectChanges();
                            }


                        }

                    }
                }
            }
        }


        public void ButtonRefresh_Click(object sender, ItemClickEventArgs e)
        {
            mRequery();
        }
        /// <summary>
        /// After a successful save, an empty grid Tag means the details have no errors. The user is
        /// then offered a new record; otherwise the form returns to the list. A null Tag counts as
        /// empty.
        /// </summary>
        public void ButtonSave_Click(object sender, ItemClickEventArgs e)
        {
            if (SaveParent())
            {
                // The first else belongs to the Yes/No prompt. The last else belongs to the Tag
                // check.
                if (String.IsNullOrEmpty(_gridviewList.Tag?.ToString()))
                    if (MessageBox.Show("Record Sudah Disimpan! Tambah Record Baru!?", "Informasi", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ButtonInsert_Click(null, null);
                    }
                    else
                    {
                        splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
                        _barList.Visible = true;
                        _barDetail.Visible = false;
                    }
                else
                {
                    MessageBox.Show("Perbaiki Error Tang Terdapat Di Details!");
                }
            }
        }
        public void ButtonRevert_Click(object sender, ItemClickEventArgs e)
        {
            // Clears the error marker before cancelling. CancelEdit followed by MyRejectChanges
            // discards both the pending edit and any stored changes.
            if (this.bindingSourceParent.Current != null)
            {
                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = String.Empty;
                this.bindingSourceParent.CancelEdit();
                MyRejectChanges();

            }


            splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
            _barList.Visible = true;
            _barDetail.Visible = false;
            // Turns the list navigator back on. Nothing in this class turns it off.
            controlNavigatorList.Enabled = true;
        }
        public void ButtonPrint_Click(object sender, ItemClickEventArgs e)
        {
            mPrint();
        }
        public void ButtonClose_Click(object sender, ItemClickEventArgs e)
        {
            // Unsaved edits are discarded without asking, before the form closes.
            this.bindingSourceParent.CancelEdit();
            MyRejectChanges();

            this.Close();
        }

        #endregion

        /// <summary>
        /// The hooks below do nothing in this class. The handlers call MyUpdateChanges inside try
        /// blocks that catch MySqlException and DBConcurrencyException, so an implementation can
        /// throw either to report a failed write.
        /// </summary>
        protected virtual void mPrint()
        {
        }
        protected virtual void mRequery()
        {
        }
        protected virtual void MyUpdateChanges()
        {

        }
        protected virtual void MyRejectChanges()
        {

        }
        protected virtual void SetControlEnabled(bool lEnabled)
        {

        }


        //========Event Handlers===================================================
        
        #region Min Max
        private void simpleButtonMinMax_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the state flag. It starts as "^" in the designer, so
            // the first click shows only Panel2 of the inner split and changes the caption to "V".
            // The next click shows both panels again.
            if (simpleButtonMinMax.Text == "^")
            {
                simpleButtonMinMax.Text = "V";
                splitContainerControlList.PanelVisibility = SplitPanelVisibility.Panel2; 
            }
            else
            {
                simpleButtonMinMax.Text = "^";
                splitContainerControlList.PanelVisibility = SplitPanelVisibility.Both; 
            }
        }
        #endregion


        #region InitializeComponents
        /// <summary>
        /// Disposes the designer's component container when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Nests the inner vertical split and the navigator strip inside Panel2 of the outer split.
        /// The navigator keeps only its move buttons visible, since its editing buttons are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelControlNavigator = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonMinMax = new DevExpress.XtraEditors.SimpleButton();
            this.controlNavigatorList = new DevExpress.XtraEditors.ControlNavigator();
            this.splitContainerControlList = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlNavigator)).BeginInit();
            this.panelControlNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlList)).BeginInit();
            this.splitContainerControlList.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Text = "Panel1";
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.splitContainerControlList);
            this.splitContainer.Panel2.Controls.Add(this.panelControlNavigator);
            this.splitContainer.Panel2.Text = "Panel2";
            this.splitContainer.Size = new System.Drawing.Size(752, 446);
            this.splitContainer.SplitterPosition = 300;
            this.splitContainer.TabIndex = 0;
            this.splitContainer.Text = "splitContainerControl1";
            // 
            // panelControlNavigator
            // 
            this.panelControlNavigator.Controls.Add(this.simpleButtonMinMax);
            this.panelControlNavigator.Controls.Add(this.controlNavigatorList);
            this.panelControlNavigator.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlNavigator.Location = new System.Drawing.Point(0, 0);
            this.panelControlNavigator.Name = "panelControlNavigator";
            this.panelControlNavigator.Size = new System.Drawing.Size(446, 26);
            this.panelControlNavigator.TabIndex = 0;
            // 
            // simpleButtonMinMax
            // 
            this.simpleButtonMinMax.Dock = System.Windows.Forms.DockStyle.Right;
            this.simpleButtonMinMax.Location = new System.Drawing.Point(414, 2);
            this.simpleButtonMinMax.Name = "simpleButtonMinMax";
            this.simpleButtonMinMax.Size = new System.Drawing.Size(30, 22);
            this.simpleButtonMinMax.TabIndex = 1;
            this.simpleButtonMinMax.Text = "^";
            this.simpleButtonMinMax.Click += new System.EventHandler(this.simpleButtonMinMax_Click);
            //
            //controlNavigatorList
            //
            this.controlNavigatorList.Buttons.Append.Visible = false;
            this.controlNavigatorList.Buttons.CancelEdit.Visible = false;
            this.controlNavigatorList.Buttons.Edit.Visible = false;
            this.controlNavigatorList.Buttons.EndEdit.Visible = false;
            this.controlNavigatorList.Buttons.NextPage.Visible = false;
            this.controlNavigatorList.Buttons.PrevPage.Visible = false;
            this.controlNavigatorList.Buttons.Remove.Visible = false;
            this.controlNavigatorList.Dock = System.Windows.Forms.DockStyle.Left;
            this.controlNavigatorList.Location = new System.Drawing.Point(2, 2);
            this.controlNavigatorList.Name = "controlNavigatorList";
            this.controlNavigatorList.Size = new System.Drawing.Size(189, 22);
            this.controlNavigatorList.TabIndex = 0;
            this.controlNavigatorList.Text = "controlNavigator1";
            this.controlNavigatorList.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // splitContainerControlList
            // 
            this.splitContainerControlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControlList.Horizontal = false;
            this.splitContainerControlList.Location = new System.Drawing.Point(0, 26);
            this.splitContainerControlList.Name = "splitContainerControlList";
            // 
            // splitContainerControlList.Panel1
            // 
            this.splitContainerControlList.Panel1.Text = "Panel1";
            // 
            // splitContainerControlList.Panel2
            // 
            this.splitContainerControlList.Panel2.Text = "Panel2";
            this.splitContainerControlList.Size = new System.Drawing.Size(446, 420);
            this.splitContainerControlList.TabIndex = 1;
            this.splitContainerControlList.Text = "splitContainerControl1";
            // 
            // frmMasterDetailMax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 446);
            this.Controls.Add(this.splitContainer);
            this.Name = "frmMasterDetailMax";
            this.Text = "frmMasterDetailMax";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlNavigator)).EndInit();
            this.panelControlNavigator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlList)).EndInit();
            this.splitContainerControlList.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        #endregion

        /// <summary>
        /// These are public so derived forms can place controls in them and change their state, as
        /// ButtonRevert_Click does with controlNavigatorList.
        /// </summary>
        public DevExpress.XtraEditors.PanelControl panelControlNavigator;
        public DevExpress.XtraEditors.ControlNavigator controlNavigatorList;
        public DevExpress.XtraEditors.SimpleButton simpleButtonMinMax;
        public DevExpress.XtraEditors.SplitContainerControl splitContainerControlList;
    }
}
