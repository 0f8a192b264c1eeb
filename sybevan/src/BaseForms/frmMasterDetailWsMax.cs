/*
 * Runs a list-and-editor workflow on one split container: Panel1 shows the records and Panel2 the
 * editor, and each switch also swaps the visibility of _barList and _barDetail. Every button
 * handler works on the current row of bindingSourceParent. Writing and undoing changes is left to
 * the virtual hooks MyUpdateChanges and MyRejectChanges. MySQL failures are turned into messages
 * by GetMyError and placed on row errors. The Tag of _gridviewList acts as a detail error flag:
 * any non-empty value keeps the editor open after a save. The subclass must assign the binding
 * source, both bars and the grid view before the handlers that use them run, because each one
 * dereferences them without a null check.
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
    /// <summary>
    /// A variant of the master-detail form whose editor has no navigator panel. Voiding asks the
    /// user for a reason, and a save or delete always returns the form to the list.
    /// </summary>
    public class frmMasterDetailWsMax : DevExpress.XtraEditors.XtraForm
    {
        
        /// <summary>
        /// The handlers cast its Current to DataRowView, so it is expected to be bound to a
        /// DataTable or DataView. The same object is also exposed through _bindingSourceParent.
        /// </summary>
        public System.Windows.Forms.BindingSource bindingSourceParent;
        /// <summary>
        /// Shown while Panel1 (the list) is visible and hidden while the editor is shown;
        /// _barDetail follows the opposite pattern.
        /// </summary>
        public Bar _barList { get; set; }
        public Bar _barDetail { get; set; }
        /// <summary>
        /// Save errors go on its focused row, and its Tag is read as the detail error flag.
        /// </summary>
        public GridView _gridviewList { get; set; }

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

       

        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmMasterDetailWsMax()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Asks the database for the last error message it set on a separate connection. It falls
        /// back to the driver's message when the result is null or empty.
        /// </summary>
        private string GetMyError(MySqlException myEx)
        {
            string errMsg;
            // The message is read on a fresh connection opened from _system.connectionString, not
            // on the connection of the command that failed.
            using (MySqlConnection oCon = new MySqlConnection(_system.connectionString))
            {
                oCon.Open();
                MySqlCommand oCmd = new MySqlCommand("CALL GetErrMsg()", oCon);
                // The "as string" cast yields null for DBNull or for a result of any other type,
                // which leads to the fallback below.
                errMsg = oCmd.ExecuteScalar() as string;
                oCon.Close();
            }
            // For example, if the procedure returns an empty string, the driver's own exception
            // message is shown instead.
            if (errMsg == null || errMsg == String.Empty)
            {
                errMsg = myEx.Message.ToString();
            }
            return errMsg;
        }

        /// <summary>
        /// Puts the form in list mode. It throws if _barDetail is still null, and it leaves
        /// _barList's visibility as it is.
        /// </summary>
        protected void FormLoadEvent()
        {
            splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
            _barDetail.Visible = false;

            
        }
        #region Buttons
        /// <summary>
        /// The current edit must be committed before MyUpdateChanges runs. On a MySQL failure the
        /// database's message is put on the focused grid row, if any, and on the current row.
        /// </summary>
        public bool SaveParent()
        {
            // Moves the pending field edits into the DataRow so the update hook can see them.
            this.bindingSourceParent.EndEdit();
            try
            {
                MyUpdateChanges();
                // Clears any message that an earlier failed save left on the focused row.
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
                // On a concurrency failure, row errors are left as they were.
                MessageBox.Show(dbEx.Message, "Update Gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        public void ButtonFilter_Click(object sender, ItemClickEventArgs e)
        {
            _gridviewList.OptionsView.ShowAutoFilterRow = !_gridviewList.OptionsView.ShowAutoFilterRow;
        }
      
        public void ButtonInsert_Click(object sender, ItemClickEventArgs e)
        {
            // Throws away leftover changes before a new row is added.
            MyRejectChanges();
            splitContainer.PanelVisibility = SplitPanelVisibility.Panel2;
            // Moves the focus to the first tab-stop control inside the editor panel.
            this.SelectNextControl(splitContainer.Panel2, true, true, true, true);
            // AddNew appends the row, and IndexOf finds its index so it becomes the current row
            // that the editor binds to.
            bindingSourceParent.Position = bindingSourceParent.IndexOf(bindingSourceParent.AddNew());
            DataRow currentRow = ((DataRowView)bindingSourceParent.Current).Row;//--tambahan
            if (currentRow.Table.Columns.Contains("date"))
            {
                currentRow["date"] = DateTime.Now;//--tambahan
                // Commits the new row with its date already set, before the user types anything.
                bindingSourceParent.EndEdit();//--tambahan
            }
            _barList.Visible = false;
            _barDetail.Visible = true;
            SetControlEnabled(true);
        }
        public void ButtonEdit_Click(object sender, ItemClickEventArgs e)
        {
            // Edit keeps the current position, so the editor shows the row that was selected in
            // the list.
            MyRejectChanges();
            splitContainer.PanelVisibility = SplitPanelVisibility.Panel2;
            _barList.Visible = false;
            _barDetail.Visible = true;
            SetControlEnabled(false);
        }

        /// <summary>
        /// After a failed delete, the row removal is rolled back and the cursor is moved near the
        /// old position. In every case the form then goes back to the list view.
        /// </summary>
        public void ButtonDelete_Click(object sender, ItemClickEventArgs e)
        {
            int myRow = bindingSourceParent.Position;
            // A position of -1 means there is no current row (for example, an empty list), so
            // there is nothing to delete.
            if (myRow < 0) return;
            bindingSourceParent.RemoveCurrent();
            try
            {
                MyUpdateChanges();
            }
            catch (MySqlException myEx)
            {
                MessageBox.Show(GetMyError(myEx), "Hapus Gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                MyRejectChanges();

                // If rejection restores 5 rows and myRow was 4, then 4+1 equals 5 and the cursor
                // steps forward; if myRow was 2, it steps back.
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
            // Runs after a success and after either failure.
            splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
            _barList.Visible = true;
            _barDetail.Visible = false;
        }

        public void ButtonRefresh_Click(object sender, ItemClickEventArgs e)
        {
            mRequery();
        }
        /// <summary>
        /// A null or empty Tag on the grid means the details have no outstanding errors. Any other
        /// value keeps the editor open with a warning.
        /// </summary>
        public void ButtonSave_Click(object sender, ItemClickEventArgs e)
        {
            if (SaveParent())
            {
                // The null test comes first so that ToString is never called on a null Tag.
                if (_gridviewList.Tag == null || _gridviewList.Tag.ToString() == String.Empty)
                {
                    splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
                    _barList.Visible = true;
                    _barDetail.Visible = false;
                }
                else
                {
                    MessageBox.Show("Perbaiki Error yang terdapat di Detail!");
                }
            }
        }
        /// <summary>
        /// This prints only after a successful save, and only when the detail Tag is null or empty,
        /// as in ButtonSave_Click.
        /// </summary>
        public void ButtonSavePrint_Click(object sender, ItemClickEventArgs e)
        {
            if (SaveParent())
            {
                if (String.IsNullOrEmpty(_gridviewList.Tag?.ToString()))
                {
                    // Prints before leaving the editor; the base mPrint does nothing.
                    ButtonPrint_Click(sender, e);
                    splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
                    _barList.Visible = true;
                    _barDetail.Visible = false;
                }
                else
                {
                    MessageBox.Show("Perbaiki Error yang terdapat di Detail!");
                }
            }
        }


        public void ButtonRevert_Click(object sender, ItemClickEventArgs e)
        {
            // With no current row, only the switch back to the list happens.
            if (this.bindingSourceParent.Current != null)
            {
                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = String.Empty;
                // CancelEdit drops uncommitted field edits; MyRejectChanges then undoes changes
                // already committed to the table.
                this.bindingSourceParent.CancelEdit();
                MyRejectChanges();

            }
            splitContainer.PanelVisibility = SplitPanelVisibility.Panel1;
            _barList.Visible = true;
            _barDetail.Visible = false;
        }
        public void ButtonPrint_Click(object sender, ItemClickEventArgs e)
        {
            mPrint();
        }
        public void ButtonClose_Click(object sender, ItemClickEventArgs e)
        {
            // Cancels uncommitted field edits and then rejects committed ones before closing.
            this.bindingSourceParent.CancelEdit();
            MyRejectChanges();

            this.Close();
        }
        /// <summary>
        /// Voids the record only when is_cancel holds byte 0. Cancelling the input box, or leaving
        /// it empty, changes nothing. The save runs before the revert: if the save fails, the
        /// revert rejects the unsaved is_cancel and reason values; if it succeeds, the revert only
        /// switches the form back to the list.
        /// </summary>
        public void ButtonCancel_Click(object sender, ItemClickEventArgs e)
        {
            // Objrowview is null when the list has no current row, and the whole handler is then
            // skipped.
            DataRowView objRowView = (DataRowView)this.bindingSourceParent.Current;

            if (objRowView != null)
            {
                // Unboxing to byte throws InvalidCastException if the column holds DBNull or a
                // value of any other type.
                if ((byte)objRowView.Row["is_cancel"] == 0)
                {
                    // The x and y arguments come from the form's own width and height, not from
                    // its screen location.
                    String s = Microsoft.VisualBasic.Interaction.InputBox("Konfirmasi Pembatalan WO", "Masukkan alasan pembatalan", "", this.Width/2, this.Height/2);
                    if (s != null)
                    {
                        if (s != String.Empty)
                        {
                            // Both values are committed by the EndEdit inside SaveParent, which
                            // ButtonSave_Click calls next.
                            objRowView.Row["is_cancel"] = 1;
                            objRowView.Row["cancel_reason"] = s;
                            this.ButtonSave_Click(sender, e);
                            this.ButtonRevert_Click(sender, e);
                        }
                    }

                }

            }

        }
        #endregion

        /// <summary>
        /// With the base MyUpdateChanges doing nothing, SaveParent always returns true and nothing
        /// is written.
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
        /// <summary>
        /// Receives true from insert and false from edit.
        /// </summary>
        protected virtual void SetControlEnabled(bool lEnabled)
        {

        }

        //========Event Handlers===================================================
        
        #region Min Max
        private void simpleButtonMinMax_Click(object sender, EventArgs e)
        {
        }
        #endregion


        #region InitializeComponents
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
        /// Creates only the split container, which fills the 752 by 446 client area with the
        /// splitter at 300; both panels start empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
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
            this.splitContainer.Panel2.Text = "Panel2";
            this.splitContainer.Size = new System.Drawing.Size(752, 446);
            this.splitContainer.SplitterPosition = 300;
            this.splitContainer.TabIndex = 0;
            this.splitContainer.Text = "splitContainerControl1";
            // 
            // frmMasterDetailWsMax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 446);
            this.Controls.Add(this.splitContainer);
            this.Name = "frmMasterDetailWsMax";
            this.Text = "frmMasterDetailMax";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

    }
}
