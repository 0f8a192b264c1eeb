/*
 * An editable detail grid that passes committed edits, inserts and deletes of its view to
 * subscribers of MyUpdateEvent. Rows whose save failed stay marked until the user corrects or
 * discards them. Assigning _GridViewD wires the view's events, and assigning _GridViewP gives the
 * parent view an empty Tag. Each failed save appends the detail view's name and a semicolon to
 * that Tag, which MWgridP checks before leaving a master row. A MySqlException becomes the row's
 * RowError, using text from the GetErrMsg procedure; a failed delete raises MyRejectEvent instead.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;


namespace sybevan.BaseClasses
{
    public class MWgridD : GridControl
    {
        /// <summary>
        /// Assign these views through _GridViewD and _GridViewP rather than directly, because only
        /// the setters wire the events and initialise the parent Tag that MyUpdateMethod appends
        /// to.
        /// </summary>
        public GridView gridViewD;
        public GridView gridViewP;

        /// <summary>
        /// A MySqlException thrown by a handler becomes a row error, or a reject for a delete; any
        /// other exception is shown in a message box.
        /// </summary>
        public event EventHandler MyUpdateEvent;
        public event EventHandler MyRejectEvent;
        public string MyString = string.Empty;

        private bool glDebug = false;
        /// <summary>
        /// Only Deleted and Unchanged are used. The delete paths set Deleted before calling
        /// MyUpdateMethod, which resets it on success. A failed delete keeps Deleted until
        /// FocusedRowChanged or the next RowUpdated clears it.
        /// </summary>
        private DataRowState dataRowState = DataRowState.Unchanged;
        private static readonly System.Drawing.Font indicatorFont = new System.Drawing.Font("Tahoma", 7.75F);
        /// <summary>
        /// Configured in InitializeComponent; their Tag strings "filter" and "export" are what
        /// EmbeddedNavigator_ButtonClick matches.
        /// </summary>
        public NavigatorCustomButton ncb = new NavigatorCustomButton();
        public NavigatorCustomButton ncb2 = new NavigatorCustomButton();

        /// <summary>
        /// When true, Ctrl+Delete and the navigator Remove button delete nothing; edits made
        /// through the view are not blocked here.
        /// </summary>
        private bool readOnly = false;

        public MWgridD()
        {
            InitializeComponent();
        }

        public bool _readOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// The setter must run before the grid is used, since it hooks RowUpdated,
        /// FocusedRowChanged, indicator drawing and Ctrl+Delete on the assigned view.
        /// </summary>
        public GridView _GridViewD
        {
            get { return gridViewD; }
            set
            {
                gridViewD = value;

                gridViewD.Name = "GridViewD";

                gridViewD.OptionsView.ShowGroupPanel = false;
                gridViewD.OptionsView.ShowDetailButtons = false;
                gridViewD.OptionsView.ShowFooter = true;
                gridViewD.FooterPanelHeight =12;
                gridViewD.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;                
                gridViewD.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

                gridViewD.IndicatorWidth = 36;

                gridViewD.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridViewD_RowUpdated);
                gridViewD.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewD_FocusedRowChanged);
                gridViewD.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridViewD_CustomDrawRowIndicator);
               
                gridViewD.KeyDown += new KeyEventHandler(gridViewD_KeyDown);
            }
        }

        /// <summary>
        /// The DataRow is fetched before DeleteRow because afterwards the focused handle names a
        /// different row.
        /// </summary>
        private void gridViewD_KeyDown(object sender, KeyEventArgs e) 
        {
            if (!readOnly)
            {
                if (e.Control && e.KeyCode == Keys.Delete)
                {
                    GridView gv = (GridView)sender;
                    DataRow dr = gv.GetFocusedDataRow();
                    gv.DeleteRow(gv.FocusedRowHandle);
                    // Set before the save so that a MySqlException takes the reject path instead
                    // of flagging the row.
                    dataRowState = DataRowState.Deleted;
                    MyUpdateMethod(dr);
                }
            }
        }

        /// <summary>
        /// A non-null view gets an empty Tag, because MyUpdateMethod calls Tag.ToString() on it and
        /// needs a non-null Tag.
        /// </summary>
        public GridView _GridViewP
        {
            get { return gridViewP; }
            set
            {
                gridViewP = value;

                if (gridViewP != null)
                {
                    gridViewP.Tag = string.Empty;
                }
            }
        }

        /// <summary>
        /// Routes every navigator click through EmbeddedNavigator_ButtonClick, which takes over
        /// EndEdit, Remove and the custom buttons.
        /// </summary>
        protected void InitializeComponent()
        {
            this.UseEmbeddedNavigator = true;
            this.EmbeddedNavigator.Buttons.Edit.Visible = false;

            this.ncb.ImageIndex = 12;
            this.ncb.Hint = "Show/Hide Filter";
            this.ncb.Tag = "filter";

            this.ncb2.ImageIndex = 11;
            this.ncb2.Hint = "Export/Print";
            this.ncb2.Tag = "export";

            this.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.EmbeddedNavigator_ButtonClick);
        }

        /// <summary>
        /// With no subscribers nothing happens and dataRowState stays as it was set. If a change
        /// other than a delete fails with a MySqlException, dr gets a RowError and the parent Tag
        /// grows: "" becomes "GridViewD;", and a second failure gives "GridViewD;GridViewD;". Any
        /// other exception also appends to the Tag but leaves the row without an error.
        /// </summary>
        protected void MyUpdateMethod(DataRow dr)
        {

            if (MyUpdateEvent != null)
            {
                try
                {
                    MyUpdateEvent(this, EventArgs.Empty);
                    dataRowState = DataRowState.Unchanged;
                }
                catch (MySqlException mex)
                {
                    // Fetched before the branch because both paths use it: a delete shows it, and
                    // any other change stores it as the row error.
                    string errmsg = GetMyError(mex);
                    if (glDebug)
                    {
                        MessageBox.Show("TableUpdate Exception: " + mex.Message.ToString() +
                            Environment.NewLine + "datarowstate: "+dataRowState.ToString());
                    }
                    
                    if (dataRowState == DataRowState.Deleted)
                    {
                        MyRejectMethod();
                        MessageBox.Show(errmsg);
                    }
                    else
                    {
                        dr.RowError = errmsg;
                        if (gridViewP != null && gridViewD != null)
                        {
                            gridViewP.Tag = gridViewP.Tag.ToString() + gridViewD.Name.ToString() + ";";
                        }
                    }
                }
                catch (Exception exc)
                {
                    if (gridViewP != null && gridViewD != null)
                    {
                        gridViewP.Tag = gridViewP.Tag.ToString() + gridViewD.Name.ToString() + ";";
                    }
                    MessageBox.Show(exc.ToString());
                }
            }
        }

        protected void MyRejectMethod()
        {
            if (MyRejectEvent != null)
            {
                MyRejectEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens a separate connection from _system.connectionString and returns the single value
        /// of CALL GetErrMsg(). An empty result falls back to the MySqlException's own message. The
        /// connection is closed in finally even if the query throws.
        /// </summary>
        protected string GetMyError(MySqlException myEx)
        {
            string connectionString = _system.connectionString;
            MySqlConnection Conn = new MySqlConnection(connectionString);
            Conn.Open();
            MySqlCommand qry = new MySqlCommand("CALL GetErrMsg()", Conn);
            string errmsg;
            try
            {
                errmsg = qry.ExecuteScalar().ToString();
            }
            finally
            {
                Conn.Close();
            }

            if (errmsg == null || errmsg == string.Empty)
            {
                errmsg = myEx.Message.ToString();
            }

            return errmsg;
        }

        /// <summary>
        /// Setting Handled replaces the navigator's built-in action for EndEdit, Remove and the
        /// custom buttons; all other buttons keep their default behaviour.
        /// </summary>
        protected void EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            switch (e.Button.ButtonType)
            {
                case NavigatorButtonType.EndEdit:
                    e.Handled = true;
                    endEditGrid();
                    break;
                case NavigatorButtonType.Remove:
                    e.Handled = true;
                    // Negative handles (new-item row, group rows) have no data row to delete; a read-only
                    // grid deletes nothing, as with Ctrl+Delete.
                    if (gridViewD.FocusedRowHandle >= 0 && !readOnly)
                    {
                        // Deletes through the DataRow: a row still in the Added state is removed
                        // from its table outright, while others are marked Deleted.
                        gridViewD.GetDataRow(gridViewD.FocusedRowHandle).Delete();
                        dataRowState = DataRowState.Deleted;
                        MyUpdateMethod(gridViewD.GetFocusedDataRow());
                    }
                    break;
                case NavigatorButtonType.Custom:
                    e.Handled = true;
                    if (e.Button.Tag.ToString() == "filter")
                    {
                        gridViewD.OptionsView.ShowAutoFilterRow = !gridViewD.OptionsView.ShowAutoFilterRow;
                    }
                    else if (e.Button.Tag.ToString() == "export")
                    {
                        gridViewD.ShowPrintPreview();
                    }
                    break;
                default:
                    break;
            }
        }

        protected void gridViewD_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            // Assumes the view is bound to a DataTable or DataView, whose rows arrive as
            // DataRowView.
            DataRow dr = (e.Row as DataRowView).Row;
            // An edit or insert is never a delete, also when an earlier failed delete left the state.
            dataRowState = DataRowState.Unchanged;
            MyUpdateMethod(dr);
        }

        /// <summary>
        /// Commits the focused row: it closes the cell editor, posts the row (which can raise
        /// RowUpdated and so the save), then handles a row the save marked with errors. Each step
        /// has its own try, so an exception in one is shown and the next step still runs.
        /// </summary>
        private void endEditGrid()
        {
            try
            {
                gridViewD.CloseEditor();
            }
            catch (Exception exc)
            {
                MessageBox.Show("CloseEditor Exception: " + exc.ToString());
            }
            try
            {
                gridViewD.UpdateCurrentRow();
            }
            catch (Exception exc)
            {
                MessageBox.Show("UpdateCurrentRow Exception: " + exc.ToString());
            }
            try
            {
                // Any exception in this block, such as one from a focused handle with no data row,
                // is swallowed by the empty catch below.
                if (gridViewD.GetDataRow(gridViewD.FocusedRowHandle).HasErrors)
                {
                    DialogResult result = MessageBox.Show(gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowError + Environment.NewLine +
                        "Koreksi?", "Invalid Value", MessageBoxButtons.YesNo);
                    // Yes keeps the edits for correction by writing the first column's current
                    // value back onto itself. No rejects the changes, and RejectChanges removes an
                    // Added row from its table.
                    if (result == DialogResult.Yes)
                    {
                        DevExpress.XtraGrid.Views.Base.ColumnView view = FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
                        view.SetRowCellValue(gridViewD.FocusedRowHandle, view.Columns[0],
                            view.GetRowCellValue(gridViewD.FocusedRowHandle, view.Columns[0]));
                    }
                    else
                    {
                        if (gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowState == DataRowState.Modified)
                        {
                            gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowError = string.Empty;
                        }
                        gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RejectChanges();
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Setting FocusedRowHandle inside this handler raises it again. On that pass the error row
        /// is the focused one, so no second prompt appears.
        /// </summary>
        private void gridViewD_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (glDebug)
            {
                MessageBox.Show("FocusedRowChanged" + Environment.NewLine + "PrevRow: " +
                    e.PrevFocusedRowHandle.ToString() + Environment.NewLine + "CurrentRow: " +
                    e.FocusedRowHandle.ToString() + Environment.NewLine + "Row Count: " +
                    gridViewD.RowCount.ToString());
            }

            // -1 means no row has errors. The loop keeps the last match, so with errors on handles
            // 1 and 3 the result is 3.
            int errorRowHandle = -1;
            for (int i = 0; i < gridViewD.RowCount; i++)
            {
                if (gridViewD.GetDataRow(i) != null)
                {
                    if (gridViewD.GetDataRow(i).HasErrors)
                    {
                        errorRowHandle = i;
                    }
                }
            }

            if (errorRowHandle >= 0)
            {
                // Right after a failed delete, the row with errors is refocused without a prompt,
                // its error is cleared and the state is reset.
                if (dataRowState == DataRowState.Deleted)
                {
                    gridViewD.GetDataRow(errorRowHandle).RowError = string.Empty;
                    gridViewD.FocusedRowHandle = errorRowHandle;
                    dataRowState = DataRowState.Unchanged;
                }
                else
                {
                    // The user is asked only when focus has left the error row. Yes moves back to
                    // it. No discards its changes and empties the parent Tag, so MWgridP no longer
                    // refuses to leave the master row because of it.
                    if (errorRowHandle != gridViewD.FocusedRowHandle)
                    {
                        if (glDebug)
                        {
                            MessageBox.Show("RowHandle: " + errorRowHandle.ToString() + Environment.NewLine +
                                "HasErrors: " + gridViewD.GetDataRow(errorRowHandle).HasErrors.ToString() + Environment.NewLine +
                                "RowError : " + gridViewD.GetDataRow(errorRowHandle).RowError.ToString() + Environment.NewLine +
                                "RowState : " + gridViewD.GetDataRow(errorRowHandle).RowState.ToString());
                        }

                        DialogResult result = MessageBox.Show(gridViewD.GetDataRow(errorRowHandle).RowError + Environment.NewLine +
                            "Koreksi Kembali?", "Invalid Value", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            gridViewD.FocusedRowHandle = errorRowHandle;
                        }
                        else
                        {
                            if (gridViewD.GetDataRow(errorRowHandle).RowState == DataRowState.Modified)
                            {
                                gridViewD.GetDataRow(errorRowHandle).RowError = string.Empty;
                            }
                            if (gridViewP != null && gridViewD != null)
                            {
                                gridViewP.Tag = string.Empty;
                            }
                            gridViewD.GetDataRow(errorRowHandle).RejectChanges();
                        }
                    }
                }
            }
            else
            {
                // With no rows in error the parent Tag is emptied, which also drops names appended
                // by saves that failed with non-MySQL exceptions.
                if (gridViewP != null && gridViewD != null && gridViewP.Tag != null)
                {
                    gridViewP.Tag = string.Empty;
                }
            }
        }

        /// <summary>
        /// Numbers data rows from 1, so handle 0 shows "1." and handle 4 shows "5."; negative
        /// handles keep the default indicator.
        /// </summary>
        private void gridViewD_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString() + ".";
                e.Info.Appearance.Font =  indicatorFont;
                e.Info.Appearance.ForeColor = System.Drawing.Color.Gray;
                e.Info.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            }
        }
    }
}
