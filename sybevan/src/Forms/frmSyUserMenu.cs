/*
 * Edits one user's access flags (read, write, execute, print) for the menus of one module, shown
 * as a tree that nests rows by mnu_id and par_id. The constructor loads the SyUserMenu table
 * through the table adapter, and the tree edits those rows through the binding source. Three tree
 * events read each row's hidden is_* column for the flag being shown, so a flag gets a checkbox,
 * is painted and accepts edits only where its is_* value allows it. Save commits the open cell and
 * writes the table back; Cancel and Close throw away unsaved row changes.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using sybevan.DataSets;
using sybevan.DataSets.sybevanDataSetTableAdapters;
using sybevan.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace sybevan.Forms
{
    public class frmSyUserMenu : XtraForm
    {
        private TreeList treeList1;
        private BindingSource syUserMenuBindingSource;
        private sybevanDataSet sybevanDataSet;
        private SyUserMenuTableAdapter syUserMenuTableAdapter;
        private TreeListColumn colmnu_name;
        private TreeListColumn colcan_select;
        private TreeListColumn colcan_update;
        private TreeListColumn colcan_execute;
        private TreeListColumn colcan_print;
        private RepositoryItemCheckEdit repChkCan;
        private BarManager barManager;
        private Bar barMenu;
        private BarButtonItem barButtonSave;
        private BarButtonItem barButtonCancel;
        private BarButtonItem barButtonClose;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private RepositoryItemTextEdit repTxtCan;
        private TreeListColumn colis_selectable;
        private TreeListColumn colis_insertable;
        private TreeListColumn colis_deletable;
        private TreeListColumn colis_updatable;
        private TreeListColumn colis_executable;
        private TreeListColumn colis_printable;
        private IContainer components = null;

        public frmSyUserMenu(string use_id, string mod_id)
        {
            InitializeComponent();
            this.Text = "Hak Akses Menu " + use_id;
            // A ticked box stores the long value 1 in the cell and a cleared one stores 0.
            repChkCan.ValueChecked = 1L;
            repChkCan.ValueUnchecked = 0L;
            // ClearBeforeFill is set, so this replaces any rows already in the table with the rows
            // for use_id and mod_id.
            this.syUserMenuTableAdapter.Fill(this.sybevanDataSet.SyUserMenu, use_id, mod_id);
            // Runs after the fill so that every level of the tree loaded by it starts expanded.
            this.treeList1.ExpandAll();
        }

        private void barButtonSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These three steps move the value of the cell being edited into its DataRow. Without
            // them, the last checkbox clicked before Save would not reach the adapter.
            this.treeList1.CloseEditor();
            this.treeList1.PostEditor();
            this.syUserMenuBindingSource.EndEdit();
            // Writes each added, modified or deleted row to the database and accepts the changes,
            // so a later Cancel cannot undo them.
            this.syUserMenuTableAdapter.Update(sybevanDataSet.SyUserMenu);
        }

        private void barButtonCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.treeList1.CloseEditor();
            this.treeList1.PostEditor();
            // Ends the pending row edit first so that RejectChanges also reverts the value just
            // posted from the open cell.
            this.syUserMenuBindingSource.EndEdit();
            sybevanDataSet.SyUserMenu.RejectChanges();
        }

        /// <summary>
        /// Only the four flag columns are handled here. For example, can_update gets the checkbox
        /// only when is_updatable is 1, and otherwise keeps the column's default editor. The cast
        /// expects each is_* value to be a byte.
        /// </summary>
        private void treeList1_CustomNodeCellEdit(object sender,
        GetCustomNodeCellEditEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "can_select":
                    if ((byte)e.Node.GetValue(colis_selectable) == 1)
                        e.RepositoryItem = this.repChkCan;
                    break;
                case "can_update":
                    if ((byte)e.Node.GetValue(colis_updatable) == 1)
                        e.RepositoryItem = this.repChkCan;
                    break;
                case "can_execute":
                    if ((byte)e.Node.GetValue(colis_executable) == 1)
                        e.RepositoryItem = this.repChkCan;
                    break;
                case "can_print":
                    if ((byte)e.Node.GetValue(colis_printable) == 1)
                        e.RepositoryItem = this.repChkCan;
                    break;
            }
        }

        /// <summary>
        /// Setting Handled to true skips the default painting, so a flag whose is_* value is not 1
        /// is left blank. Other columns are painted normally.
        /// </summary>
        private void treeList1_CustomDrawNodeCell(object sender,
        CustomDrawNodeCellEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "can_select":
                    if ((byte)e.Node.GetValue(colis_selectable) == 1)
                        e.Handled = false;
                    else
                        e.Handled = true;
                    break;

                case "can_update":
                    if ((byte)e.Node.GetValue(colis_updatable) == 1)
                        e.Handled = false;
                    else
                        e.Handled = true;
                    break;

                case "can_execute":
                    if ((byte)e.Node.GetValue(colis_executable) == 1)
                        e.Handled = false;
                    else
                        e.Handled = true;
                    break;

                case "can_print":
                    if ((byte)e.Node.GetValue(colis_printable) == 1)
                        e.Handled = false;
                    else
                        e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Stops the editor from opening on a flag whose is_* value is 0, so a blank cell cannot be
        /// toggled by clicking or typing.
        /// </summary>
        private void treeList1_ShowingEditor(object sender, CancelEventArgs e)
        {
            TreeList tl1 = sender as TreeList;
            switch (tl1.FocusedColumn.FieldName)
            {
                case "can_select":
                    if ((byte)tl1.FocusedNode.GetValue(colis_selectable) == 0)
                        e.Cancel = true;

                    break;
                case "can_update":
                    if ((byte)tl1.FocusedNode.GetValue(colis_updatable) == 0)
                        e.Cancel = true;

                    break;
                case "can_execute":
                    if ((byte)tl1.FocusedNode.GetValue(colis_executable) == 0)
                        e.Cancel = true;

                    break;
                case "can_print":
                    if ((byte)tl1.FocusedNode.GetValue(colis_printable) == 0)
                        e.Cancel = true;

                    break;

            }
        }




        private void barButtonClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reuses the Cancel handler, which does not read its arguments, so closing throws away
            // unsaved edits without asking.
            barButtonCancel_ItemClick(null, null);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The is_* columns are added to the tree but never made visible. They exist so that the
        /// event handlers can read each node's capability bytes through GetValue.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSyUserMenu));
            this.treeList1 = new TreeList();
            this.colmnu_name = new TreeListColumn();
            this.colcan_select = new TreeListColumn();
            this.colcan_update = new TreeListColumn();
            this.colcan_execute = new TreeListColumn();
            this.colcan_print = new TreeListColumn();
            this.colis_selectable = new TreeListColumn();
            this.colis_insertable = new TreeListColumn();
            this.colis_deletable = new TreeListColumn();
            this.colis_updatable = new TreeListColumn();
            this.colis_executable = new TreeListColumn();
            this.colis_printable = new TreeListColumn();
            this.syUserMenuBindingSource = new BindingSource();
            this.sybevanDataSet = new sybevanDataSet();
            this.repChkCan = new RepositoryItemCheckEdit();
            this.repTxtCan = new RepositoryItemTextEdit();
            this.syUserMenuTableAdapter = new SyUserMenuTableAdapter();
            this.barManager = new BarManager();
            this.barMenu = new Bar();
            this.barButtonSave = new BarButtonItem();
            this.barButtonCancel = new BarButtonItem();
            this.barButtonClose = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            ((ISupportInitialize)(this.treeList1)).BeginInit();
            ((ISupportInitialize)(this.syUserMenuBindingSource)).BeginInit();
            ((ISupportInitialize)(this.sybevanDataSet)).BeginInit();
            ((ISupportInitialize)(this.repChkCan)).BeginInit();
            ((ISupportInitialize)(this.repTxtCan)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new TreeListColumn[] {
            this.colmnu_name,
            this.colcan_select,
            this.colcan_update,
            this.colcan_execute,
            this.colcan_print,
            this.colis_selectable,
            this.colis_insertable,
            this.colis_deletable,
            this.colis_updatable,
            this.colis_executable,
            this.colis_printable});
            this.treeList1.DataSource = this.syUserMenuBindingSource;
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.KeyFieldName = "mnu_id";
            this.treeList1.Location = new Point(0, 24);
            this.treeList1.Name = "treeList1";
            this.treeList1.ParentFieldName = "par_id";
            this.treeList1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repChkCan,
            this.repTxtCan});
            this.treeList1.Size = new Size(792, 422);
            this.treeList1.TabIndex = 0;
            this.treeList1.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEdit);
            this.treeList1.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.ShowingEditor += new CancelEventHandler(this.treeList1_ShowingEditor);
            // 
            // colmnu_name
            // 
            this.colmnu_name.Caption = "Menu";
            this.colmnu_name.FieldName = "mnu_name";
            this.colmnu_name.Name = "colmnu_name";
            this.colmnu_name.Visible = true;
            this.colmnu_name.VisibleIndex = 0;
            this.colmnu_name.Width = 413;
            // 
            // colcan_select
            // 
            this.colcan_select.AppearanceHeader.Options.UseTextOptions = true;
            this.colcan_select.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colcan_select.Caption = "Read";
            this.colcan_select.FieldName = "can_select";
            this.colcan_select.Format.FormatType = FormatType.Numeric;
            this.colcan_select.Name = "colcan_select";
            this.colcan_select.Visible = true;
            this.colcan_select.VisibleIndex = 1;
            this.colcan_select.Width = 90;
            // 
            // colcan_update
            // 
            this.colcan_update.AppearanceHeader.Options.UseTextOptions = true;
            this.colcan_update.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colcan_update.Caption = "Write";
            this.colcan_update.FieldName = "can_update";
            this.colcan_update.Format.FormatType = FormatType.Numeric;
            this.colcan_update.Name = "colcan_update";
            this.colcan_update.Visible = true;
            this.colcan_update.VisibleIndex = 2;
            this.colcan_update.Width = 89;
            // 
            // colcan_execute
            // 
            this.colcan_execute.AppearanceHeader.Options.UseTextOptions = true;
            this.colcan_execute.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colcan_execute.Caption = "Execute";
            this.colcan_execute.FieldName = "can_execute";
            this.colcan_execute.Format.FormatType = FormatType.Numeric;
            this.colcan_execute.Name = "colcan_execute";
            this.colcan_execute.Visible = true;
            this.colcan_execute.VisibleIndex = 3;
            this.colcan_execute.Width = 89;
            // 
            // colcan_print
            // 
            this.colcan_print.AppearanceHeader.Options.UseTextOptions = true;
            this.colcan_print.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colcan_print.Caption = "Print";
            this.colcan_print.FieldName = "can_print";
            this.colcan_print.Format.FormatType = FormatType.Numeric;
            this.colcan_print.Name = "colcan_print";
            this.colcan_print.Visible = true;
            this.colcan_print.VisibleIndex = 4;
            this.colcan_print.Width = 90;
            // 
            // colis_selectable
            // 
            this.colis_selectable.Caption = "is_selectable";
            this.colis_selectable.FieldName = "is_selectable";
            this.colis_selectable.Name = "colis_selectable";
            // 
            // colis_insertable
            // 
            this.colis_insertable.Caption = "is_insertable";
            this.colis_insertable.FieldName = "is_insertable";
            this.colis_insertable.Name = "colis_insertable";
            // 
            // colis_deletable
            // 
            this.colis_deletable.Caption = "is_deletable";
            this.colis_deletable.FieldName = "is_deletable";
            this.colis_deletable.Name = "colis_deletable";
            // 
            // colis_updatable
            // 
            this.colis_updatable.Caption = "is_updatable";
            this.colis_updatable.FieldName = "is_updatable";
            this.colis_updatable.Name = "colis_updatable";
            // 
            // colis_executable
            // 
            this.colis_executable.Caption = "is_executable";
            this.colis_executable.FieldName = "is_executable";
            this.colis_executable.Name = "colis_executable";
            // 
            // colis_printable
            // 
            this.colis_printable.Caption = "is_printable";
            this.colis_printable.FieldName = "is_printable";
            this.colis_printable.Name = "colis_printable";
            // 
            // syUserMenuBindingSource
            // 
            this.syUserMenuBindingSource.DataMember = "SyUserMenu";
            this.syUserMenuBindingSource.DataSource = this.sybevanDataSet;
            // 
            // sybevanDataSet
            // 
            this.sybevanDataSet.DataSetName = "sybevanDataSet";
            this.sybevanDataSet.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // repChkCan
            // 
            this.repChkCan.AutoHeight = false;
            this.repChkCan.Name = "repChkCan";
            // 
            // repTxtCan
            // 
            this.repTxtCan.AllowFocused = false;
            this.repTxtCan.AutoHeight = false;
            this.repTxtCan.Name = "repTxtCan";
            this.repTxtCan.ReadOnly = true;
            // 
            // syUserMenuTableAdapter
            // 
            this.syUserMenuTableAdapter.ClearBeforeFill = true;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new Bar[] {
            this.barMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] {
            this.barButtonSave,
            this.barButtonCancel,
            this.barButtonClose});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 3;
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barButtonSave),
            new LinkPersistInfo(this.barButtonCancel),
            new LinkPersistInfo(this.barButtonClose)});
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barButtonSave
            // 
            this.barButtonSave.Caption = "Simpan";
            this.barButtonSave.Glyph = Resources.save_16;
            this.barButtonSave.Id = 0;
            this.barButtonSave.Name = "barButtonSave";
            this.barButtonSave.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.barButtonSave.ItemClick += new ItemClickEventHandler(this.barButtonSave_ItemClick);
            // 
            // barButtonCancel
            // 
            this.barButtonCancel.Caption = "Batal";
            this.barButtonCancel.Glyph = Resources.cancel_16;
            this.barButtonCancel.Id = 1;
            this.barButtonCancel.Name = "barButtonCancel";
            this.barButtonCancel.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.barButtonCancel.ItemClick += new ItemClickEventHandler(this.barButtonCancel_ItemClick);
            // 
            // barButtonClose
            // 
            this.barButtonClose.Alignment = BarItemLinkAlignment.Right;
            this.barButtonClose.Caption = "Tutup";
            this.barButtonClose.Glyph = Resources.close_16;
            this.barButtonClose.Id = 2;
            this.barButtonClose.Name = "barButtonClose";
            this.barButtonClose.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.barButtonClose.ItemClick += new ItemClickEventHandler(this.barButtonClose_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(792, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 446);
            this.barDockControlBottom.Size = new Size(792, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 24);
            this.barDockControlLeft.Size = new Size(0, 422);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(792, 24);
            this.barDockControlRight.Size = new Size(0, 422);
            // 
            // frmSyUserMenu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 446);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSyUserMenu";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Hak Akses Menu";
            ((ISupportInitialize)(this.treeList1)).EndInit();
            ((ISupportInitialize)(this.syUserMenuBindingSource)).EndInit();
            ((ISupportInitialize)(this.sybevanDataSet)).EndInit();
            ((ISupportInitialize)(this.repChkCan)).EndInit();
            ((ISupportInitialize)(this.repTxtCan)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
