/*
 * Turns the DevExpress grid control into a detail grid that hands row edits and deletions to
 * MyUpdateEvent subscribers for saving, and turns MySQL failures into row errors. Assigning
 * _GridViewD sets up the view, finds its DataTable and hooks its handlers. Ctrl+Delete, the
 * navigator Remove button and committed rows all go through MyUpdateMethod, which uses the shared
 * dataRowState to tell whether a failed change was a delete. A failed save marks the row and
 * appends the view name to the parent view's Tag. Moving focus then asks the user to fix or
 * discard the faulty row, and the Tag is cleared once no row has errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraGrid.Frames;
using DevExpress.Utils;
using DevExpress.XtraPrintingLinks;
using sybevan.Properties;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraRichEdit.Forms;
using DevExpress.XtraRichEdit;

namespace sybevan.BaseClasses {
    public class AgridD : GridControl {
        /// <summary>
        /// Assigning these public fields directly skips the setup and handler wiring done by
        /// _GridViewD and _GridViewP.
        /// </summary>
        public GridView gridViewD;
        public GridView gridViewP;
        private DataTable dataTableD;

        /// <summary>
        /// MyUpdateMethod raises this to save a change; a MySqlException thrown by a subscriber
        /// becomes a row error or a rollback.
        /// </summary>
        public event EventHandler MyUpdateEvent;
        public event EventHandler MyRejectEvent;
        public String MyString = String.Empty;

        /// <summary>
        /// When true, the update and focus handlers show diagnostic message boxes.
        /// </summary>
        Boolean glDebug = false;
        /// <summary>
        /// Set to Deleted just before a delete is saved, so a failure can be handled as a rollback
        /// rather than as a row error; reset to Unchanged after a successful save, a row update or
        /// the delete-recovery branch of the focus handler.
        /// </summary>
        DataRowState dataRowState = DataRowState.Unchanged;
        /// <summary>
        /// Static, so all instances share one font for the row numbers.
        /// </summary>
        static readonly Font indicatorFont = new Font("Tahoma", 7.75f);

        public NavigatorCustomButton ncb  = new NavigatorCustomButton();
        public NavigatorCustomButton ncb2 = new NavigatorCustomButton();

        /// <summary>
        /// Only the two delete paths check this; cell edits are not blocked here.
        /// </summary>
        private Boolean readOnly = false;

        public AgridD() {
            InitializeComponent();
        }

        public Boolean _readOnly {
            get { return readOnly; }
            set { readOnly = value; }
        }

        private static Type GetTableAdapterType(DataTable table) {
            string tableNamespace = table.GetType().Namespace;
            // For a table named Orders in a DataSet named Sales, with the table class in namespace
            // Ns, this builds "Ns.SalesTableAdapters.OrdersTableAdapter"; Type.GetType returns
            // null when no such type is found.
            string tableAdapterTypeName = tableNamespace + "." + table.DataSet.DataSetName + "TableAdapters." + table.TableName + "TableAdapter";

            return Type.GetType(tableAdapterTypeName);
        }

        public GridView _GridViewD {
            get { return gridViewD; }
            set {
                gridViewD = value;
                gridViewD.Name = "GridViewD";
                gridViewD.OptionsView.ShowGroupPanel = false;
                gridViewD.OptionsView.ShowDetailButtons = false;
                gridViewD.OptionsView.ShowFooter = true;
                gridViewD.FooterPanelHeight = 12;
                gridViewD.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                gridViewD.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                gridViewD.IndicatorWidth = 36;

                // The view's DataSource must already be a BindingSource over a DataSet with a
                // matching DataMember, or the casts here fail.
                BindingSource src = (BindingSource)gridViewD.DataSource;
                dataTableD = ((DataSet)src.DataSource).Tables[src.DataMember];

                // Each assignment adds these handlers again, so the property is meant to be set
                // once per view.
                gridViewD.RowUpdated += new RowObjectEventHandler(gridViewD_RowUpdated);
                gridViewD.FocusedRowChanged += new FocusedRowChangedEventHandler(gridViewD_FocusedRowChanged);
                gridViewD.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridViewD_CustomDrawRowIndicator);
                gridViewD.KeyDown += new System.Windows.Forms.KeyEventHandler(gridViewD_KeyDown);
           }
        }

        void gridViewD_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (!readOnly) {
                if (e.Control && (e.KeyCode == Keys.Delete)) {
                    GridView gv = (GridView)sender;
                    // The row is taken before DeleteRow so it can still be passed to
                    // MyUpdateMethod afterwards.
                    DataRow dr = gv.GetFocusedDataRow();
                    gv.DeleteRow(gv.FocusedRowHandle);
                    dataRowState = DataRowState.Deleted;
                    MyUpdateMethod(dr);
                }
            }
        }

        public GridView _GridViewP {
            get { return gridViewP; }
            set {
                gridViewP = value;
                if (gridViewP != null) {
                    // Starts the Tag as an empty string because MyUpdateMethod and the focus
                    // handler append to it and compare it as a string.
                    gridViewP.Tag = String.Empty;
                }
            }
        }

        /// <summary>
        /// The custom buttons get tags "filter" and "export", which EmbeddedNavigator_ButtonClick
        /// matches to pick their action.
        /// </summary>
        protected void InitializeComponent() {
            this.UseEmbeddedNavigator = true;
            this.EmbeddedNavigator.Buttons.Edit.Visible = false;

            ncb.ImageIndex = 12;
            ncb.Hint = "Show/Hide Filter";
            ncb.Tag = "filter";

            ncb2.ImageIndex = 11;
            ncb2.Hint       = "Export/Print";
            ncb2.Tag        = "export";

            this.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(EmbeddedNavigator_ButtonClick);
        }

        protected void MyUpdateMethod(DataRow dr) {
            // Does nothing until _GridViewD has set dataTableD.
            if (dataTableD != null) {
                try {
                    MyUpdateEvent(this, EventArgs.Empty);
                    // Reached only when no subscriber threw, so a completed delete stops counting
                    // as pending.
                    dataRowState = DataRowState.Unchanged;
                } catch (MySqlException myEx) {
                    String myErr = GetMyError(myEx);

                    if (glDebug) {
                        MessageBox.Show("TableUpdate Exception: " + myEx.Message.ToString() + Environment.NewLine + "datarowstate: " + dataRowState.ToString());
                    }

                    // For a failed delete, subscribers of MyRejectEvent handle the rollback and
                    // the user sees the server message; an edit instead keeps its row error for
                    // the focus handler.
                    if (dataRowState == DataRowState.Deleted) {
                        MyRejectMethod();

                        MessageBox.Show(myErr);
                    } else {
                        dr.RowError = myErr;

                        if (gridViewP != null && gridViewD != null) {
                            // Appends the view name, so one failure gives "GridViewD;" and two
                            // failures before a clear give "GridViewD;GridViewD;".
                            gridViewP.Tag = gridViewP.Tag.ToString() + gridViewD.Name.ToString() + ";";
                        }
                    }
                } catch (Exception ex) {
                    if (gridViewP != null && gridViewD != null) {
                        gridViewP.Tag = gridViewP.Tag.ToString() + gridViewD.Name.ToString() + ";";
                    }

                    MessageBox.Show(ex.ToString());
                }
            }
        }

        protected void MyRejectMethod() {
            if (MyRejectEvent != null) {
                MyRejectEvent(this, EventArgs.Empty);
            }
        }

        protected String GetMyError(MySqlException myEx) {
            String myConnectionString = _system.connectionString;
            // Opens a separate connection from _system.connectionString, because the stored
            // procedure runs apart from the failed command.
            MySqlConnection myConnection = new MySqlConnection(myConnectionString);
            myConnection.Open();

            String myQuery = "CALL GetErrMsg()";
            MySqlCommand myCmd = new MySqlCommand(myQuery, myConnection);

            String errmsg;
            try {
                errmsg = myCmd.ExecuteScalar().ToString();
            } finally {
                myConnection.Close();
            }

            // If the procedure returns an empty message, the exception's own text is used instead.
            if (errmsg == null || errmsg == String.Empty) {
                errmsg = myEx.Message.ToString();
            }

            return errmsg;
        }

        protected void EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e) {
            // Each handled button sets e.Handled so the navigator's built-in action does not also
            // run.
            if (e.Button.ButtonType == NavigatorButtonType.EndEdit) {
                e.Handled = true;
                endEditGrid();
            } else {
                if (e.Button.ButtonType == NavigatorButtonType.Remove) {
                    e.Handled = true;

                    // A negative handle is the new-item row or a group row, which has no data row
                    // to delete; a read-only grid deletes nothing, as with Ctrl+Delete.
                    if (gridViewD.FocusedRowHandle >= 0 && !readOnly) {
                        // The row is deleted on the DataRow itself, and dataRowState is set before
                        // saving so a failure is rolled back instead of being shown as a row
                        // error.
                        gridViewD.GetDataRow(gridViewD.FocusedRowHandle).Delete();
                        dataRowState = DataRowState.Deleted;
                        MyUpdateMethod(gridViewD.GetFocusedDataRow());
                    }
                } else {
                    if (e.Button.ButtonType == NavigatorButtonType.Custom) {
                        e.Handled = true;

                        // The tags set in InitializeComponent choose between toggling the
                        // auto-filter row and opening print preview.
                        if (e.Button.Tag.ToString() == "filter") {
                            gridViewD.OptionsView.ShowAutoFilterRow = !gridViewD.OptionsView.ShowAutoFilterRow;
                        } else if (e.Button.Tag.ToString() == "export") {
                            gridViewD.ShowPrintPreview();
                        }
                    }
                }
            }
        }

        protected void gridViewD_RowUpdated(object sender, RowObjectEventArgs e) {
            // The view is bound through a BindingSource to a DataTable, so each row object is a
            // DataRowView.
            DataRow dr = (e.Row as DataRowView).Row;

            // An edit or insert is never a delete, also when an earlier failed delete left the state.
            dataRowState = DataRowState.Unchanged;
            MyUpdateMethod(dr);
        }

        /// <summary>
        /// Each step has its own try, so a failure in CloseEditor still lets UpdateCurrentRow run.
        /// UpdateCurrentRow fires RowUpdated, which saves and may set the RowError read below.
        /// </summary>
        private void endEditGrid() {
            try {
                gridViewD.CloseEditor();
            } catch (Exception ex) {
                MessageBox.Show("CloseEditor Exception: " + ex.ToString());
            }

            try {
                gridViewD.UpdateCurrentRow();
            } catch (Exception ex) {
                MessageBox.Show("UpdateCurrentRow Exception: " + ex.ToString());
            }

            try {
                if (gridViewD.GetDataRow(gridViewD.FocusedRowHandle).HasErrors) {
                    DialogResult dr = MessageBox.Show(gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowError + Environment.NewLine + "Koreksi?", "Invalid Value", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes) {
                        // Writing the first column's current value back into itself leaves the
                        // row's data unchanged.
                        ColumnView view = this.FocusedView as ColumnView;
                        view.SetRowCellValue(gridViewD.FocusedRowHandle, view.Columns[0], view.GetRowCellValue(gridViewD.FocusedRowHandle, view.Columns[0]));

                    } else {
                        // Only a modified row has its error cleared by hand before its changes are
                        // rejected.
                        if (gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowState == DataRowState.Modified) {
                            gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowError = String.Empty;
                        }

                        gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RejectChanges();
                    }
                }
            } catch (Exception) {
            }
        }

        void gridViewD_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            if (glDebug) {
                MessageBox.Show("FocusedRowChanged" + Environment.NewLine + "PrevRow: " + e.PrevFocusedRowHandle + Environment.NewLine +
                    "CurrentRow: " + e.FocusedRowHandle + Environment.NewLine + "Row Count: " + gridViewD.RowCount);
            }

            int eRow = -1;
            // Scans all row handles and keeps the last row with errors: with errors on rows 2 and
            // 5, eRow ends as 5.
            for (int i = 0; i < gridViewD.RowCount; i++) {
                if (gridViewD.GetDataRow(i) != null) {
                    if (gridViewD.GetDataRow(i).HasErrors) {
                        eRow = i;
                    }
                }
            }

            if (eRow >= 0) { //transaksi ada error
                // After a failed delete has been rolled back, the restored row's error is cleared
                // and focus returns to it without asking.
                if (dataRowState == DataRowState.Deleted) {
                    gridViewD.GetDataRow(eRow).RowError = String.Empty;
                    gridViewD.FocusedRowHandle = eRow;
                    dataRowState = DataRowState.Unchanged;

                } else {

                    // Setting FocusedRowHandle to eRow raises this handler again, and since eRow
                    // is then the focused row, no second prompt appears.
                    if (eRow != gridViewD.FocusedRowHandle) {
                        if (glDebug) {
                            MessageBox.Show("RowHandle: " + eRow.ToString() + Environment.NewLine + "HasErrors: " + gridViewD.GetDataRow(eRow).HasErrors.ToString() +
                                Environment.NewLine + "RowError : " + gridViewD.GetDataRow(eRow).RowError.ToString() + Environment.NewLine + "RowState : " + gridViewD.GetDataRow(eRow).RowState.ToString());
                        }

                        DialogResult dr = MessageBox.Show(gridViewD.GetDataRow(eRow).RowError + Environment.NewLine + "Koreksi Kembali?", "Invalid Value", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.Yes) {
                            gridViewD.FocusedRowHandle = eRow;

                        } else {
                            if (gridViewD.GetDataRow(eRow).RowState == DataRowState.Modified) {
                                gridViewD.GetDataRow(eRow).RowError = String.Empty;
                            }

                            if (gridViewP != null && gridViewD != null) {
                                // Declining the fix clears the parent's error marker for this
                                // detail grid.
                                gridViewP.Tag = String.Empty;
                            }

                            gridViewD.GetDataRow(eRow).RejectChanges();
                        }
                    }
                }

            } else { //transaksi ok
                // With no faulty rows left, the parent Tag goes back to empty.
                if (gridViewP != null && gridViewD != null && gridViewP.Tag != null) {
                    gridViewP.Tag = String.Empty;
                }
            }
        }

        private void gridViewD_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
            if (e.Info.IsRowIndicator) {
                // Negative handles, such as the new-item row, keep the default indicator; data row
                // 0 is shown as "1.", and IndicatorWidth 36 leaves room for the number.
                if (e.RowHandle >= 0) {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString() + ".";

                    e.Info.Appearance.Font = indicatorFont;
                    e.Info.Appearance.ForeColor = Color.Gray;
                    e.Info.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                }
            }
        }
    }
}
