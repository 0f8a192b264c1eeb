namespace sybevan.Forms
{
    partial class frmSyTitleMenu
    {
        /// <summary> 
        /// Variabel desainer yang diperlukan.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Membersihkan semua sumber daya yang digunakan.
        /// </summary>
        /// <param name="disposing">true jika sumber daya terkelola harus dibuang; false jika tidak.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kode yang dibuat oleh Desainer Komponen

        /// <summary> 
        /// Metode yang diperlukan untuk mendukung Desainer - jangan modifikasi 
        /// isi metode ini dengan editor kode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSyTitleMenu));
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.colmnu_name = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colcan_select = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colcan_update = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colcan_execute = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colcan_print = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colis_selectable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colis_insertable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colis_deletable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colis_updatable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colis_executable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colis_printable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.syTitleMenuBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sybevanDataSet = new sybevan.DataSets.sybevanDataSet();
            this.repChkCan = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repTxtCan = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.syTitleMenuTableAdapter = new sybevan.DataSets.sybevanDataSetTableAdapters.SyTitleMenuTableAdapter();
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
            ((System.ComponentModel.ISupportInitialize)(this.syTitleMenuBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sybevanDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkCan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtCan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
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
            this.treeList1.DataSource = this.syTitleMenuBindingSource;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.KeyFieldName = "mnu_id";
            this.treeList1.Location = new System.Drawing.Point(0, 24);
            this.treeList1.Name = "treeList1";
            this.treeList1.ParentFieldName = "par_id";
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repChkCan,
            this.repTxtCan});
            this.treeList1.Size = new System.Drawing.Size(792, 422);
            this.treeList1.TabIndex = 0;
            this.treeList1.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEdit);
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeList1_ShowingEditor);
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
            this.colcan_select.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colcan_select.Caption = "Read";
            this.colcan_select.FieldName = "can_select";
            this.colcan_select.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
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
            this.colcan_update.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colcan_update.Name = "colcan_update";
            this.colcan_update.Visible = true;
            this.colcan_update.VisibleIndex = 2;
            this.colcan_update.Width = 89;
            // 
            // colcan_execute
            // 
            this.colcan_execute.AppearanceHeader.Options.UseTextOptions = true;
            this.colcan_execute.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colcan_execute.Caption = "Execute";
            this.colcan_execute.FieldName = "can_execute";
            this.colcan_execute.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colcan_execute.Name = "colcan_execute";
            this.colcan_execute.Visible = true;
            this.colcan_execute.VisibleIndex = 3;
            this.colcan_execute.Width = 89;
            // 
            // colcan_print
            // 
            this.colcan_print.AppearanceHeader.Options.UseTextOptions = true;
            this.colcan_print.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colcan_print.Caption = "Print";
            this.colcan_print.FieldName = "can_print";
            this.colcan_print.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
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
            // syTitleMenuBindingSource
            // 
            this.syTitleMenuBindingSource.DataMember = "SyTitleMenu";
            this.syTitleMenuBindingSource.DataSource = this.sybevanDataSet;
            // 
            // sybevanDataSet
            // 
            this.sybevanDataSet.DataSetName = "sybevanDataSet";
            this.sybevanDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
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
            // syTitleMenuTableAdapter
            // 
            this.syTitleMenuTableAdapter.ClearBeforeFill = true;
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
            this.barDockControlTop.Size = new System.Drawing.Size(792, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 446);
            this.barDockControlBottom.Size = new System.Drawing.Size(792, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 422);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(792, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 422);
            // 
            // frmSyTitleMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 446);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSyTitleMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hak Akses Menu";
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syTitleMenuBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sybevanDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkCan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtCan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeList1;
        private System.Windows.Forms.BindingSource syTitleMenuBindingSource;
        private DataSets.sybevanDataSet sybevanDataSet;
        private DataSets.sybevanDataSetTableAdapters.SyTitleMenuTableAdapter syTitleMenuTableAdapter;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colmnu_name;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colcan_select;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colcan_update;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colcan_execute;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colcan_print;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtCan;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colis_selectable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colis_insertable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colis_deletable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colis_updatable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colis_executable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colis_printable;
    }
}
