namespace sybevan.Forms
{
    partial class frmSyTitleJurnal
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kode yang dibuat oleh Desainer Komponen

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.coljur_name = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colcan_select = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colcan_update = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.syTitleJurnalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.syTitleJurnalDataTable = new sybevan.DataSets.SyTitleJurnalDataTable();
            this.repChkCan = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.syTitleJurnalTableAdapter = new sybevan.DataSets.sybevanDataSetTableAdapters.SyTitleJurnalTableAdapter();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barButtonSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonClose = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syTitleJurnalBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syTitleJurnalDataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkCan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.coljur_name,
            this.colcan_select,
            this.colcan_update});
            this.treeList1.DataSource = this.syTitleJurnalBindingSource;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.KeyFieldName = "jur_id";
            this.treeList1.Location = new System.Drawing.Point(0, 24);
            this.treeList1.Name = "treeList1";
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repChkCan});
            this.treeList1.Size = new System.Drawing.Size(592, 372);
            this.treeList1.TabIndex = 0;
            this.treeList1.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEdit);
            // 
            // coljur_name
            // 
            this.coljur_name.Caption = "Jurnal";
            this.coljur_name.FieldName = "jur_name";
            this.coljur_name.Name = "coljur_name";
            this.coljur_name.Visible = true;
            this.coljur_name.VisibleIndex = 0;
            this.coljur_name.Width = 413;
            // 
            // colcan_select
            // 
            this.colcan_select.AppearanceHeader.Options.UseTextOptions = true;
            this.colcan_select.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colcan_select.Caption = "Read";
            this.colcan_select.FieldName = "can_select";
            this.colcan_select.Name = "colcan_select";
            this.colcan_select.Visible = true;
            this.colcan_select.VisibleIndex = 1;
            this.colcan_select.Width = 90;
            // 
            // colcan_update
            // 
            this.colcan_update.AppearanceHeader.Options.UseTextOptions = true;
            this.colcan_update.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colcan_update.Caption = "Write";
            this.colcan_update.FieldName = "can_update";
            this.colcan_update.Name = "colcan_update";
            this.colcan_update.Visible = true;
            this.colcan_update.VisibleIndex = 2;
            this.colcan_update.Width = 90;
            // 
            // syTitleJurnalBindingSource
            // 
            this.syTitleJurnalBindingSource.DataSource = this.syTitleJurnalDataTable;
            // 
            // repChkCan
            // 
            this.repChkCan.AutoHeight = false;
            this.repChkCan.Name = "repChkCan";
            // 
            // syTitleJurnalTableAdapter
            // 
            this.syTitleJurnalTableAdapter.ClearBeforeFill = true;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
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
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonClose)});
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barButtonSave
            // 
            this.barButtonSave.Caption = "Simpan";
            this.barButtonSave.Glyph = global::sybevan.Properties.Resources.save_16;
            this.barButtonSave.Id = 0;
            this.barButtonSave.Name = "barButtonSave";
            this.barButtonSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSave_ItemClick);
            // 
            // barButtonCancel
            // 
            this.barButtonCancel.Caption = "Batal";
            this.barButtonCancel.Glyph = global::sybevan.Properties.Resources.cancel_16;
            this.barButtonCancel.Id = 1;
            this.barButtonCancel.Name = "barButtonCancel";
            this.barButtonCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCancel_ItemClick);
            // 
            // barButtonClose
            // 
            this.barButtonClose.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonClose.Caption = "Tutup";
            this.barButtonClose.Glyph = global::sybevan.Properties.Resources.close_16;
            this.barButtonClose.Id = 2;
            this.barButtonClose.Name = "barButtonClose";
            this.barButtonClose.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonClose_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(592, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 396);
            this.barDockControlBottom.Size = new System.Drawing.Size(592, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 372);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(592, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 372);
            // 
            // frmSyTitleJurnal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 396);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmSyTitleJurnal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hak Akses Jurnal";
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syTitleJurnalBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syTitleJurnalDataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkCan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeList1;
        private System.Windows.Forms.BindingSource syTitleJurnalBindingSource;
        private DataSets.SyTitleJurnalDataTable syTitleJurnalDataTable;
        private DataSets.sybevanDataSetTableAdapters.SyTitleJurnalTableAdapter syTitleJurnalTableAdapter;
        private DevExpress.XtraTreeList.Columns.TreeListColumn coljur_name;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colcan_select;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colcan_update;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkCan;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonSave;
        private DevExpress.XtraBars.BarButtonItem barButtonCancel;
        private DevExpress.XtraBars.BarButtonItem barButtonClose;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
    }
}
