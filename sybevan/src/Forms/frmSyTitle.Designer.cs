namespace sybevan.Forms
{
    partial class frmSyTitle
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSyTitle));
            this.gridControlList = new sybevan.BaseClasses.MWgridP();
            this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.coltitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colremark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SyTitleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sybevanDataSet = new sybevan.DataSets.sybevanDataSet();
            this.SyTitleTableAdapter = new sybevan.DataSets.sybevanDataSetTableAdapters.SyTitleTableAdapter();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.use_idTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonMenu = new DevExpress.XtraEditors.SimpleButton();
            this.mod_idLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.listSyModuleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.listSyModuleTableAdapter = new sybevan.DataSets.sybevanDataSetTableAdapters.ListSyModuleTableAdapter();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonJurnal = new DevExpress.XtraEditors.SimpleButton();
            label1 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelParent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelChild)).BeginInit();
            this.panelChild.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SyTitleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sybevanDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.use_idTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mod_idLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listSyModuleBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Location = new System.Drawing.Point(0, 72);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.splitContainer.Panel1.Controls.Add(this.gridControlList);
            this.splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
            this.splitContainer.Size = new System.Drawing.Size(924, 477);
            // 
            // controlNavigator
            // 
            this.controlNavigator.Buttons.Append.Visible = false;
            this.controlNavigator.Buttons.CancelEdit.Visible = false;
            this.controlNavigator.Buttons.Edit.Visible = false;
            this.controlNavigator.Buttons.EndEdit.Visible = false;
            this.controlNavigator.Buttons.NextPage.Visible = false;
            this.controlNavigator.Buttons.PrevPage.Visible = false;
            this.controlNavigator.Buttons.Remove.Visible = false;
            this.controlNavigator.NavigatableControl = this.gridControlList;
            this.controlNavigator.Size = new System.Drawing.Size(171, 28);
            // 
            // panelParent
            // 
            this.panelParent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panelParent.Size = new System.Drawing.Size(482, 0);
            this.panelParent.Visible = false;
            // 
            // panelChild
            // 
            this.panelChild.Controls.Add(this.simpleButtonJurnal);
            this.panelChild.Controls.Add(this.simpleButton2);
            this.panelChild.Controls.Add(label2);
            this.panelChild.Controls.Add(this.mod_idLookUpEdit);
            this.panelChild.Controls.Add(this.simpleButtonMenu);
            this.panelChild.Controls.Add(this.memoEdit2);
            this.panelChild.Controls.Add(label1);
            this.panelChild.Controls.Add(this.use_idTextEdit);
            this.panelChild.Controls.Add(label8);
            this.panelChild.Location = new System.Drawing.Point(0, 32);
            this.panelChild.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panelChild.Size = new System.Drawing.Size(482, 445);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 477);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panelBottom.Size = new System.Drawing.Size(482, 0);
            this.panelBottom.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(482, 32);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(31, 63);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(56, 17);
            label1.TabIndex = 39;
            label1.Text = "Jabatan";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(31, 95);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(78, 17);
            label8.TabIndex = 53;
            label8.Text = "Keterangan";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(31, 31);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(44, 17);
            label2.TabIndex = 62;
            label2.Text = "Modul";
            // 
            // gridControlList
            // 
            this.gridControlList._GridViewP = this.gridViewList;
            this.gridControlList.DataSource = this.SyTitleBindingSource;
            this.gridControlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlList.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlList.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlList.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlList.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlList.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControlList.Location = new System.Drawing.Point(0, 0);
            this.gridControlList.MainView = this.gridViewList;
            this.gridControlList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControlList.Name = "gridControlList";
            this.gridControlList.Size = new System.Drawing.Size(436, 477);
            this.gridControlList.TabIndex = 0;
            this.gridControlList.UseEmbeddedNavigator = true;
            this.gridControlList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
            // 
            // gridViewList
            // 
            this.gridViewList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.coltitle,
            this.colremark});
            this.gridViewList.GridControl = this.gridControlList;
            this.gridViewList.IndicatorWidth = 36;
            this.gridViewList.Name = "gridViewList";
            this.gridViewList.OptionsBehavior.Editable = false;
            this.gridViewList.OptionsView.ShowDetailButtons = false;
            this.gridViewList.OptionsView.ShowFooter = true;
            this.gridViewList.OptionsView.ShowGroupPanel = false;
            this.gridViewList.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewList_InitNewRow);
            // 
            // coltitle
            // 
            this.coltitle.Caption = "Jabatan";
            this.coltitle.FieldName = "title";
            this.coltitle.Name = "coltitle";
            this.coltitle.Visible = true;
            this.coltitle.VisibleIndex = 0;
            // 
            // colremark
            // 
            this.colremark.Caption = "Keterangan";
            this.colremark.FieldName = "remark";
            this.colremark.Name = "colremark";
            this.colremark.Visible = true;
            this.colremark.VisibleIndex = 1;
            // 
            // SyTitleBindingSource
            // 
            this.SyTitleBindingSource.DataMember = "SyTitle";
            this.SyTitleBindingSource.DataSource = this.sybevanDataSet;
            this.SyTitleBindingSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.SyTitleBindingSource_AddingNew);
            // 
            // sybevanDataSet
            // 
            this.sybevanDataSet.DataSetName = "sybevanDataSet";
            this.sybevanDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SyTitleTableAdapter
            // 
            this.SyTitleTableAdapter.ClearBeforeFill = true;
            // 
            // memoEdit2
            // 
            this.memoEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.SyTitleBindingSource, "remark", true));
            this.memoEdit2.Location = new System.Drawing.Point(114, 91);
            this.memoEdit2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Size = new System.Drawing.Size(233, 53);
            this.memoEdit2.TabIndex = 2;
            // 
            // use_idTextEdit
            // 
            this.use_idTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.SyTitleBindingSource, "title", true));
            this.use_idTextEdit.Location = new System.Drawing.Point(114, 59);
            this.use_idTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.use_idTextEdit.Name = "use_idTextEdit";
            this.use_idTextEdit.Size = new System.Drawing.Size(233, 22);
            this.use_idTextEdit.TabIndex = 1;
            // 
            // simpleButtonMenu
            // 
            this.simpleButtonMenu.Location = new System.Drawing.Point(114, 151);
            this.simpleButtonMenu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonMenu.Name = "simpleButtonMenu";
            this.simpleButtonMenu.Size = new System.Drawing.Size(161, 28);
            this.simpleButtonMenu.TabIndex = 3;
            this.simpleButtonMenu.Text = "Set Hak Akses Menu";
            this.simpleButtonMenu.Click += new System.EventHandler(this.simpleButtonMenu_Click);
            // 
            // mod_idLookUpEdit
            // 
            this.mod_idLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.SyTitleBindingSource, "mod_id", true));
            this.mod_idLookUpEdit.Enabled = false;
            this.mod_idLookUpEdit.Location = new System.Drawing.Point(114, 27);
            this.mod_idLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mod_idLookUpEdit.Name = "mod_idLookUpEdit";
            this.mod_idLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mod_idLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("mod_name", "Modul", 62, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.mod_idLookUpEdit.Properties.DataSource = this.listSyModuleBindingSource;
            this.mod_idLookUpEdit.Properties.DisplayMember = "mod_name";
            this.mod_idLookUpEdit.Properties.NullText = "";
            this.mod_idLookUpEdit.Properties.ValueMember = "mod_id";
            this.mod_idLookUpEdit.Size = new System.Drawing.Size(233, 22);
            this.mod_idLookUpEdit.TabIndex = 0;
            // 
            // listSyModuleBindingSource
            // 
            this.listSyModuleBindingSource.DataMember = "ListSyModule";
            this.listSyModuleBindingSource.DataSource = this.sybevanDataSet;
            // 
            // listSyModuleTableAdapter
            // 
            this.listSyModuleTableAdapter.ClearBeforeFill = true;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(114, 187);
            this.simpleButton2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(161, 28);
            this.simpleButton2.TabIndex = 63;
            this.simpleButton2.Text = "Set Hak Akses Laporan";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButtonJurnal
            // 
            this.simpleButtonJurnal.Location = new System.Drawing.Point(114, 223);
            this.simpleButtonJurnal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonJurnal.Name = "simpleButtonJurnal";
            this.simpleButtonJurnal.Size = new System.Drawing.Size(161, 28);
            this.simpleButtonJurnal.TabIndex = 64;
            this.simpleButtonJurnal.Text = "Set Hak Akses Jurnal";
            this.simpleButtonJurnal.Click += new System.EventHandler(this.simpleButtonJurnal_Click);
            // 
            // frmSyTitle
            // 
            this._bindingSourceParent = this.SyTitleBindingSource;
            this._mainDataSet = this.sybevanDataSet;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(924, 549);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "frmSyTitle";
            this.Tag = "";
            this.Text = "Jabatan";
            this.Load += new System.EventHandler(this.SyTitle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelParent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelChild)).EndInit();
            this.panelChild.ResumeLayout(false);
            this.panelChild.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SyTitleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sybevanDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.use_idTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mod_idLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listSyModuleBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private sybevan.BaseClasses.MWgridP gridControlList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewList;
        private System.Windows.Forms.BindingSource SyTitleBindingSource;
        private sybevan.DataSets.sybevanDataSetTableAdapters.SyTitleTableAdapter SyTitleTableAdapter;
        private DevExpress.XtraEditors.MemoEdit memoEdit2;
        private DevExpress.XtraEditors.TextEdit use_idTextEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMenu;
        private DataSets.sybevanDataSet sybevanDataSet;
        private DevExpress.XtraEditors.LookUpEdit mod_idLookUpEdit;
        private System.Windows.Forms.BindingSource listSyModuleBindingSource;
        private DataSets.sybevanDataSetTableAdapters.ListSyModuleTableAdapter listSyModuleTableAdapter;
        private DevExpress.XtraGrid.Columns.GridColumn coltitle;
        private DevExpress.XtraGrid.Columns.GridColumn colremark;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonJurnal;
    }
}
