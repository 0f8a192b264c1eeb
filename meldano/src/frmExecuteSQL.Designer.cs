namespace meldano
{
    partial class frmExecuteSQL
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExecuteSQL));
            this.gridControlD = new DevExpress.XtraGrid.GridControl();
            this.executeSQLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mainDataSet = new meldano.DataSets.mainDataSet();
            this.gridViewD = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.coldb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colremark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnStart = new DevExpress.XtraEditors.SimpleButton();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.executeSQLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlD
            // 
            this.gridControlD.DataSource = this.executeSQLBindingSource;
            gridLevelNode1.RelationName = "Level1";
            this.gridControlD.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlD.Location = new System.Drawing.Point(12, 12);
            this.gridControlD.MainView = this.gridViewD;
            this.gridControlD.Name = "gridControlD";
            this.gridControlD.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlD.Size = new System.Drawing.Size(532, 237);
            this.gridControlD.TabIndex = 0;
            this.gridControlD.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewD});
            // 
            // executeSQLBindingSource
            // 
            this.executeSQLBindingSource.DataMember = "ExecuteSQL";
            this.executeSQLBindingSource.DataSource = this.mainDataSet;
            // 
            // mainDataSet
            // 
            this.mainDataSet.DataSetName = "mainDataSet";
            this.mainDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridViewD
            // 
            this.gridViewD.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.coldb,
            this.colid,
            this.colremark});
            this.gridViewD.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewD.GridControl = this.gridControlD;
            this.gridViewD.Name = "gridViewD";
            this.gridViewD.OptionsBehavior.Editable = false;
            this.gridViewD.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewD.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewD.OptionsCustomization.AllowFilter = false;
            this.gridViewD.OptionsMenu.EnableColumnMenu = false;
            this.gridViewD.OptionsMenu.EnableFooterMenu = false;
            this.gridViewD.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewD.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewD.OptionsView.AllowCellMerge = true;
            this.gridViewD.OptionsView.ShowGroupPanel = false;
            // 
            // coldb
            // 
            this.coldb.Caption = "Database";
            this.coldb.FieldName = "db";
            this.coldb.Name = "coldb";
            this.coldb.Visible = true;
            this.coldb.VisibleIndex = 1;
            this.coldb.Width = 132;
            // 
            // colid
            // 
            this.colid.Caption = "Update ID #";
            this.colid.FieldName = "id";
            this.colid.Name = "colid";
            this.colid.Visible = true;
            this.colid.VisibleIndex = 0;
            this.colid.Width = 139;
            // 
            // colremark
            // 
            this.colremark.Caption = "Keterangan";
            this.colremark.FieldName = "remark";
            this.colremark.Name = "colremark";
            this.colremark.Visible = true;
            this.colremark.VisibleIndex = 2;
            this.colremark.Width = 425;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(428, 255);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(116, 34);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Appearance.BorderColor = System.Drawing.Color.Black;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl1.Location = new System.Drawing.Point(44, 67);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(5, 5, 5, 30);
            this.labelControl1.Size = new System.Drawing.Size(471, 147);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "labelControl1";
            this.labelControl1.Visible = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(12, 255);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(187, 34);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "Force Download Update Script";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(282, 255);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(140, 34);
            this.btnStart.TabIndex = 4;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(197, 95);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(215, 66);
            this.progressPanel1.TabIndex = 5;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            // 
            // frmExecuteSQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 302);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gridControlD);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Glow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmExecuteSQL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Database";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExecuteSQL_FormClosing);
            this.Load += new System.EventHandler(this.frmExecuteSQL_Load);
            this.Shown += new System.EventHandler(this.frmExecuteSQL_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.executeSQLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl gridControlD;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewD;
        private System.Windows.Forms.BindingSource executeSQLBindingSource;
        private meldano.DataSets.mainDataSet mainDataSet;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn coldb;
        private DevExpress.XtraGrid.Columns.GridColumn colid;
        private DevExpress.XtraGrid.Columns.GridColumn colremark;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraEditors.SimpleButton btnStart;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
    }
}
