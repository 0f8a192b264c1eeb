/*
 * A grid control for a banded detail view (gridViewD) under a parent view (gridViewP). It saves
 * each row through MyUpdateEvent and keeps the user on a row that failed to save. The navigator's
 * EndEdit commits the focused row, Remove deletes it and saves at once, and a custom button tagged
 * "filter" toggles the filter row. A failed edit appends the detail view's name and ";" to the
 * parent's Tag, while a failed delete raises MyRejectEvent instead. On every focus change the view
 * is scanned for rows with errors, and the user is asked to go back or discard.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;
using System.Drawing;


using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraPrinting;

namespace sybevan.BaseClasses
{
    public class MWgridDetailAdv : DevExpress.XtraGrid.GridControl
    {
        #region properties

        public DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridViewD;
        /// <summary>
        /// This is the parent view. Its Tag collects the name of the detail view after each failed
        /// save, and _GridViewP and gridViewD_FocusedRowChanged reset it to an empty text.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewP;

        public event System.EventHandler MyUpdateEvent;
        public event System.EventHandler MyRejectEvent;

        public string MyString = string.Empty;

        /*------------------------------------*/

        bool glDebug = false;
        /// <summary>
        /// Tracks whether the save in progress is a delete; reset to Unchanged after a successful
        /// save and before an edit is saved, so a later failure is treated as an edit, not a delete.
        /// </summary>
        DataRowState dataRowState = DataRowState.Unchanged;
        static readonly Font indicatorFont = new Font("Tahoma", 7.75f);

        public DevExpress.XtraEditors.NavigatorCustomButton ncb = new DevExpress.XtraEditors.NavigatorCustomButton();

        #endregion

        public MWgridDetailAdv()
        {
            InitializeComponent();
        }
/*=========================================================================================================*/
        // GridViewD
        public DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView _GridViewD
        {
            get { return gridViewD; }
            // Applies the layout and hooks the save, focus-tracking and row-number handlers. The
            // name set here, "GridViewD", is what gets appended to the parent's Tag.
            set
            {
                gridViewD = value;
                gridViewD.Name = "GridViewD";
                gridViewD.OptionsView.ShowGroupPanel = false;
                gridViewD.OptionsView.ShowDetailButtons = false;
                gridViewD.OptionsView.ShowFooter = true;
                gridViewD.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                gridViewD.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

                // 36 pixels leaves room for the numbers drawn in gridViewD_CustomDrawRowIndicator.
                gridViewD.IndicatorWidth = 36;

                gridViewD.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(gridViewD_RowUpdated);
                gridViewD.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridViewD_FocusedRowChanged);

                gridViewD.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(gridViewD_CustomDrawRowIndicator);
            }
        }

        // GridViewP
        public DevExpress.XtraGrid.Views.Grid.GridView _GridViewP
        {
            get { return gridViewP; }
            set
            {
                gridViewP = value;
                // Tag starts as an empty text, so MyUpdateMethod can append to it through
                // Tag.ToString(). A null view is stored as is, and the Tag updates then do not
                // run.
                if (gridViewP != null)
                {
                    gridViewP.Tag = string.Empty;
                }
            }
        }

        #region Routine

        /// <summary>
        /// Sets up the navigator without its Edit button and routes its clicks to
        /// EmbeddedNavigator_ButtonClick, which takes over EndEdit and Remove.
        /// </summary>
        protected void InitializeComponent()
        {
            UseEmbeddedNavigator = true;
            EmbeddedNavigator.Buttons.Edit.Visible = false;

            ncb.ImageIndex = 12;
            ncb.Hint = "Show/Hide Filter";
            ncb.Tag = "filter";

            EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(EmbeddedNavigator_ButtonClick);

        }

        // UPDATE
        protected void MyUpdateMethod(DataRow dr)
        {
            if (MyUpdateEvent != null)
            {
                try
                {
                    // The handlers do the actual save, and their exceptions surface here.
                    MyUpdateEvent(this, System.EventArgs.Empty);
                    dataRowState = DataRowState.Unchanged;
                }
                catch (MySql.Data.MySqlClient.MySqlException myEx)
                {
                    string myErr = GetMyError(myEx);
                    if (glDebug)
                        MessageBox.Show("TableUpdate Exception: " + myEx.Message.ToString() + Environment.NewLine +
                                    "datarowstate: " + dataRowState.ToString());

                    // The Remove button sets Deleted just before the save. A failed delete is
                    // handed to MyRejectEvent subscribers and then reported, without marking the
                    // row. The state stays Deleted, and gridViewD_FocusedRowChanged reads it on
                    // the next focus change.
                    if (dataRowState == DataRowState.Deleted)
                    {
                        MyRejectMethod();
                        MessageBox.Show(myErr);
                    }
                    else
                    {
                        // A failed edit or insert keeps its values and gets the error text, and
                        // the view's name is appended to the parent's Tag. For example, "" becomes
                        // "GridViewD;", and after a second failure it becomes
                        // "GridViewD;GridViewD;".
                        dr.RowError = myErr;
                        if (gridViewP != null && gridViewD != null)
                        {
                            gridViewP.Tag = gridViewP.Tag.ToString() + gridViewD.Name.ToString() + ";";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Other failures are also recorded on the parent's Tag but give the row no
                    // error text, so the focus check will not bring the user back to it.
                    if (gridViewP != null && gridViewD != null)
                    {
                        gridViewP.Tag = gridViewP.Tag.ToString() + gridViewD.Name.ToString() + ";";
                    }
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        // REJECT
        protected void MyRejectMethod()
        {
            if (MyRejectEvent != null)
            {
                MyRejectEvent(this, System.EventArgs.Empty);
            }
        }

        // GET ERROR
        protected string GetMyError(MySql.Data.MySqlClient.MySqlException myEx)
        {
            // A connection of its own is made from the connection string and closed in finally,
            // even when the call throws.
            string myConnectionString = _system.connectionString;
            MySql.Data.MySqlClient.MySqlConnection myCon = new MySql.Data.MySqlClient.MySqlConnection(myConnectionString);

            myCon.Open();

            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("CALL GetErrMsg()", myCon);
            string myErr;
            try
            {
                myErr = cmd.ExecuteScalar().ToString();
            }
            finally
            {
                myCon.Close();
            }

            // When the procedure gives an empty text, the exception's own message is used instead.
            if (myErr == null || myErr == string.Empty)
            {
                myErr = myEx.Message.ToString();
            }

            return myErr;
        }

        // EMBEDDED NAVIGATOR BUTTON CLICK
        protected void EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            // EndEdit and Remove are marked handled so the navigator's own actions do not run;
            // this class commits and deletes the rows itself.
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.EndEdit)
            {
                e.Handled = true;
                endEditGrid();
            }
            else
            {
                if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
                {
                    e.Handled = true;
                    if (gridViewD.FocusedRowHandle >= 0)
                    {
                        // Negative handles, such as the new-item row, have no data row and are
                        // skipped.
                        gridViewD.GetDataRow(gridViewD.FocusedRowHandle).Delete();
                        // The state is set before the save so that a failure in MyUpdateMethod is
                        // treated as a failed delete. The row passed along is whichever row has
                        // focus after the delete.
                        dataRowState = DataRowState.Deleted;
                        MyUpdateMethod(gridViewD.GetFocusedDataRow());
                    }
                }
                else
                {
                    if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Custom)
                    {
                        e.Handled = true;
                        // FilterRow
                        if (((e.Button.Tag.ToString() == "filter")))
                        {
                            gridViewD.OptionsView.ShowAutoFilterRow = (!gridViewD.OptionsView.ShowAutoFilterRow);
                        }
                    }
                }
            }

        }

        // gridViewD RowUpdated
        protected void gridViewD_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            DataRow dr = (e.Row as DataRowView).Row;
            dataRowState = DataRowState.Unchanged;
            MyUpdateMethod(dr);
        }

        #endregion

        #region Utils

        private void endEditGrid()
        {
            // CloseEditor and UpdateCurrentRow are tried separately, so a failure in closing the
            // editor still lets the row be committed. Committing can raise RowUpdated, which saves
            // the row.
            try
            {
                gridViewD.CloseEditor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("CloseEditor Exception: " + ex.ToString());
            }

            try
            {
                gridViewD.UpdateCurrentRow();
            }
            catch (Exception ex)
            {
                MessageBox.Show("UpdateCurrentRow Exception: " + ex.ToString());
            }

            /// Cek Invalid data... (the new-item row has no data row)
            if (gridViewD.GetDataRow(gridViewD.FocusedRowHandle) != null && gridViewD.GetDataRow(gridViewD.FocusedRowHandle).HasErrors)
            {
                // A failed save leaves error text on the focused row, and the user chooses between
                // correcting the row and discarding the edit.
                DialogResult result = MessageBox.Show(
                                        gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowError +
                                        Environment.NewLine + "Koreksi?",
                                        "Invalid Value", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // Yes writes the first column's current value back to the same cell through
                    // the focused view, so the row's values stay as edited.
                    ColumnView currentView = this.FocusedView as ColumnView;
                    currentView.SetRowCellValue(gridViewD.FocusedRowHandle,
                    currentView.Columns[0],
                    currentView.GetRowCellValue(gridViewD.FocusedRowHandle, currentView.Columns[0]));
                }
                else
                {
                    // No clears the error text of a modified row and then rejects its changes,
                    // restoring the last accepted values. An added row is removed by RejectChanges
                    // without its error being cleared first.
                    if (gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowState == DataRowState.Modified)
                    {
                        gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RowError = string.Empty;
                    }
                    gridViewD.GetDataRow(gridViewD.FocusedRowHandle).RejectChanges();
                }
            }

        }

        // FOCUSD ROW CHANGED gridViewD
        private void gridViewD_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (glDebug)
            {
                MessageBox.Show("FocusedRowChanged" + Environment.NewLine +
                                     "PrevRow: " + e.PrevFocusedRowHandle.ToString() + Environment.NewLine +
                                     "CurrentRow: " + e.FocusedRowHandle.ToString() +
                                     Environment.NewLine + "Row Count: " + gridViewD.RowCount.ToString()
                                     );
            }

            // Scans every visible row handle and keeps the last one with errors, with -1 meaning
            // none has errors. For example, if rows 2 and 5 have errors, rh becomes 5 and row 2 is
            // not dealt with on this pass.
            int rh = -1;

            for (int i = 0; i < gridViewD.RowCount; i++)
            {
                if (gridViewD.GetDataRow(i) != null)
                {
                    if (gridViewD.GetDataRow(i).HasErrors)
                    {
                        rh = i;
                    }
                }
            }

            if (rh >= 0)
            {
                // After a failed delete, the error on the row found is cleared and focus returns
                // to it without asking, and the Deleted state ends here.
                if (dataRowState == DataRowState.Deleted)
                {
                    gridViewD.GetDataRow(rh).RowError = string.Empty;
                    gridViewD.FocusedRowHandle = rh;
                    dataRowState = DataRowState.Unchanged;
                }
                else
                {
                    // If focus is still on the faulty row, the user is correcting it, so nothing
                    // is asked.
                    if (rh != gridViewD.FocusedRowHandle)
                    {
                        if (glDebug)
                        {
                            MessageBox.Show("RowHandle: " + rh.ToString() + Environment.NewLine +
                                "HasErrors: " + gridViewD.GetDataRow(rh).HasErrors.ToString() + Environment.NewLine +
                                "RowError : " + gridViewD.GetDataRow(rh).RowError.ToString() + Environment.NewLine +
                                "RowState : " + gridViewD.GetDataRow(rh).RowState.ToString()
                                );
                        }
                        DialogResult result = MessageBox.Show(gridViewD.GetDataRow(rh).RowError +
                                                                Environment.NewLine + "Koreksi Kembali?", "Invalid Value",
                                                                MessageBoxButtons.YesNo);
                        // Yes moves focus back to the faulty row. That raises this handler again
                        // with rh equal to the focused row, so the prompt does not repeat.
                        if (result == DialogResult.Yes)
                        {
                            ColumnView currentView = this.FocusedView as ColumnView;
                            gridViewD.FocusedRowHandle = rh;
                        }
                        else
                        {
                            // Discarding clears a modified row's error text and empties the
                            // parent's Tag entirely before the row's changes are rejected.
                            if (gridViewD.GetDataRow(rh).RowState == DataRowState.Modified)
                            {
                                gridViewD.GetDataRow(rh).RowError = string.Empty;
                            }

                            if (gridViewP != null && gridViewD != null)
                            {
                                gridViewP.Tag = string.Empty;
                            }                            

                            gridViewD.GetDataRow(rh).RejectChanges();
                        }
                    }
                }
            }
            else
            {
                // With no row in error, the parent's Tag is emptied. Failures recorded without
                // error text are therefore dropped at the next focus change.
                if (gridViewP != null && gridViewD != null)
                {
                    if (gridViewP.Tag != null)
                    {
                        gridViewP.Tag = string.Empty;
                    }

                }
            }
        }

        // gridViewD CustomDrawRowIndicator (Row Number)
        private void gridViewD_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator)
            {
                // Handle 0 is numbered "1." and handle 9 "10."; negative handles get no number.
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString() + ".";
                    e.Info.Appearance.Font = indicatorFont;
                    e.Info.Appearance.ForeColor = Color.Gray;
                    e.Info.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                }
            }
        }


        #endregion



    }
}
