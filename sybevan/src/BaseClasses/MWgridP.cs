/*
 * A read-only master grid that refuses to leave a row while work is unfinished. Leaving is refused
 * if the view's Tag holds text, as MWgridD appends after failed detail saves, or if the row has a
 * RowError. Otherwise the row's pending changes are discarded on leaving. The navigator's editing
 * buttons are hidden. The view must be assigned through _GridViewP, which configures it and hooks
 * the handlers.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace sybevan.BaseClasses
{
    public class MWgridP : GridControl
    {
        public GridView gridViewP;
        public string MyString;

        /// <summary>
        /// Disposes the components container created in InitComp together with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        public NavigatorCustomButton ncb = new NavigatorCustomButton();
        public NavigatorCustomButton ncb2 = new NavigatorCustomButton();
        static readonly System.Drawing.Font indicatorFont = new System.Drawing.Font("Tahoma", 7.75F);

        public MWgridP()
        {
            InitComp();
        }

        /// <summary>
        /// The setter makes the view non-editable with no new-item row, then hooks indicator
        /// drawing, BeforeLeaveRow, ColumnFilterChanged and RowCountChanged.
        /// </summary>
        public GridView _GridViewP
        {
            get { return gridViewP; }
            set 
            { 
                gridViewP = value;

                gridViewP.Name = "GridViewP";
                gridViewP.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                gridViewP.OptionsView.ShowGroupPanel = false;
                gridViewP.OptionsView.ShowFooter = true;
                gridViewP.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
                gridViewP.OptionsView.ShowDetailButtons = false;
                gridViewP.OptionsBehavior.Editable = false;

                gridViewP.IndicatorWidth = 36;

                gridViewP.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridViewP_CustomDrawRowIndicator);
                gridViewP.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridViewP_BeforeLeaveRow);
                gridViewP.ColumnFilterChanged += new EventHandler(gridViewP_ColumnFilterChanged);
                gridViewP.RowCountChanged += new EventHandler(gridViewP_RowCountChanged);
            }
        }

        private void gridViewP_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            // Rows with no DataRow, such as the auto-filter row, are never blocked.
            if (gridViewP.GetFocusedDataRow() != null)
            {
                if (gridViewP.Tag != null)
                {
                    if (!string.IsNullOrEmpty(gridViewP.Tag.ToString()))
                    {
                        // A non-empty Tag comes from a detail grid whose save failed; MWgridD
                        // empties it once those errors are rejected or no rows remain in error.
                        e.Allow = false;
                        MessageBox.Show("Perbaiki Error dari Detail Record Ini Terlebih Dahulu!");
                    }
                }
                // This check runs even after the Tag check has refused the move; a refused move
                // keeps the row's edits.
                if (!string.IsNullOrEmpty(gridViewP.GetFocusedDataRow().RowError))
                {
                    e.Allow = false;
                    MessageBox.Show("Perbaiki Error Atau Batalkan Perubahan Terlebih Dahulu!");
                }
                else if (e.Allow)
                {
                    // Leaving a row without errors discards anything not yet accepted. CancelEdit
                    // drops an open edit, and RejectChanges restores the original values or
                    // removes the row if it was Added.
                    gridViewP.GetFocusedDataRow().CancelEdit();
                    gridViewP.GetFocusedDataRow().RejectChanges();
                }
            }
        }

        private void InitComp()
        {
            this.components = new System.ComponentModel.Container();

            this.UseEmbeddedNavigator = true;
            // Only editing buttons are hidden, so record-movement buttons stay usable.
            this.EmbeddedNavigator.Buttons.Append.Visible = false;            
            this.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.EmbeddedNavigator.Buttons.Remove.Visible = false;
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
        /// Only custom buttons are handled, matched by the Tag strings set in InitComp; built-in
        /// buttons keep their default action.
        /// </summary>
        protected void EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            switch (e.Button.ButtonType)
            {
                case NavigatorButtonType.Custom:

                    e.Handled = true;
                    if (e.Button.Tag.ToString() == "filter")
                    {
                        gridViewP.OptionsView.ShowAutoFilterRow = !gridViewP.OptionsView.ShowAutoFilterRow;
                    }
                    else if (e.Button.Tag.ToString() == "export")
                    {
                        gridViewP.ShowPrintPreview();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Numbers data rows from 1, as the detail grid does, so handle 0 shows "1.".
        /// </summary>
        private void gridViewP_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString() + ".";
                e.Info.Appearance.Font = indicatorFont;
                e.Info.Appearance.ForeColor = System.Drawing.Color.Gray;
                e.Info.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            }
        }

        private void gridViewP_ColumnFilterChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// While an editor is open in the auto-filter row, a change in row count moves focus to the
        /// first data row and opens an editor there.
        /// </summary>
        private void gridViewP_RowCountChanged(object sender, EventArgs e)
        {
            if (gridViewP.ActiveEditor != null)
            {
                if (gridViewP.FocusedRowHandle == GridControl.AutoFilterRowHandle)
                {
                    gridViewP.FocusedRowHandle = 0;
                    gridViewP.ShowEditor();
                }
            }
        }
    }
}
