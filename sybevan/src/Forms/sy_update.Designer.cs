namespace sybevan.Forms
{
    partial class sy_update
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
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.syupdateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sysDataSet = new sybevan.DataSets.sysDataSet();
            this.layoutView2 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.colmod_id = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colmod_id = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colsub_mod = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colsub_mod = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colversion = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colversion = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colversion_new = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colversion_new = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colurl = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colsave = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colprogress = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.layoutViewField3 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colstatus = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField4 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colaction = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repBtnAction = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutViewField_colaction = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colremark = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colremark = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syupdateBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colmod_id)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colsub_mod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colversion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colversion_new)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtnAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colaction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colremark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.syupdateBindingSource;
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.Location = new System.Drawing.Point(0, 0);
            this.gridControl2.MainView = this.layoutView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemHyperLinkEdit1,
            this.repBtnAction});
            this.gridControl2.Size = new System.Drawing.Size(485, 230);
            this.gridControl2.TabIndex = 0;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutView2});
            // 
            // syupdateBindingSource
            // 
            this.syupdateBindingSource.DataMember = "sy_update";
            this.syupdateBindingSource.DataSource = this.sysDataSet;
            // 
            // sysDataSet
            // 
            this.sysDataSet.DataSetName = "sysDataSet";
            this.sysDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // layoutView2
            // 
            this.layoutView2.CardMinSize = new System.Drawing.Size(474, 222);
            this.layoutView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.colmod_id,
            this.colsub_mod,
            this.colversion,
            this.colversion_new,
            this.colurl,
            this.colsave,
            this.colprogress,
            this.colstatus,
            this.colaction,
            this.colremark});
            this.layoutView2.GridControl = this.gridControl2;
            this.layoutView2.Name = "layoutView2";
            this.layoutView2.OptionsBehavior.AllowExpandCollapse = false;
            this.layoutView2.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.layoutView2.OptionsCustomization.AllowFilter = false;
            this.layoutView2.OptionsCustomization.AllowSort = false;
            this.layoutView2.OptionsItemText.TextToControlDistance = 25;
            this.layoutView2.OptionsView.DefaultColumnCount = -1;
            this.layoutView2.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.layoutView2.OptionsView.ShowCardCaption = false;
            this.layoutView2.OptionsView.ShowCardExpandButton = false;
            this.layoutView2.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.layoutView2.OptionsView.ShowHeaderPanel = false;
            this.layoutView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colmod_id, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.layoutView2.TemplateCard = this.layoutViewCard1;
            // 
            // colmod_id
            // 
            this.colmod_id.Caption = "Modul Induk";
            this.colmod_id.FieldName = "mod_id";
            this.colmod_id.LayoutViewField = this.layoutViewField_colmod_id;
            this.colmod_id.Name = "colmod_id";
            this.colmod_id.OptionsColumn.AllowEdit = false;
            this.colmod_id.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField_colmod_id
            // 
            this.layoutViewField_colmod_id.EditorPreferredWidth = 373;
            this.layoutViewField_colmod_id.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colmod_id.Name = "layoutViewField_colmod_id";
            this.layoutViewField_colmod_id.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField_colmod_id.Size = new System.Drawing.Size(468, 28);
            this.layoutViewField_colmod_id.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colmod_id.TextSize = new System.Drawing.Size(62, 13);
            // 
            // colsub_mod
            // 
            this.colsub_mod.Caption = "Modul";
            this.colsub_mod.FieldName = "sub_mod";
            this.colsub_mod.LayoutViewField = this.layoutViewField_colsub_mod;
            this.colsub_mod.Name = "colsub_mod";
            this.colsub_mod.OptionsColumn.AllowEdit = false;
            this.colsub_mod.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField_colsub_mod
            // 
            this.layoutViewField_colsub_mod.EditorPreferredWidth = 131;
            this.layoutViewField_colsub_mod.Location = new System.Drawing.Point(329, 28);
            this.layoutViewField_colsub_mod.Name = "layoutViewField_colsub_mod";
            this.layoutViewField_colsub_mod.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField_colsub_mod.Size = new System.Drawing.Size(139, 28);
            this.layoutViewField_colsub_mod.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colsub_mod.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colsub_mod.TextVisible = false;
            // 
            // colversion
            // 
            this.colversion.Caption = "Versi";
            this.colversion.FieldName = "version";
            this.colversion.LayoutViewField = this.layoutViewField_colversion;
            this.colversion.Name = "colversion";
            this.colversion.OptionsColumn.AllowEdit = false;
            this.colversion.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField_colversion
            // 
            this.layoutViewField_colversion.EditorPreferredWidth = 373;
            this.layoutViewField_colversion.Location = new System.Drawing.Point(0, 56);
            this.layoutViewField_colversion.Name = "layoutViewField_colversion";
            this.layoutViewField_colversion.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField_colversion.Size = new System.Drawing.Size(468, 28);
            this.layoutViewField_colversion.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colversion.TextSize = new System.Drawing.Size(62, 13);
            // 
            // colversion_new
            // 
            this.colversion_new.Caption = "Versi Baru";
            this.colversion_new.FieldName = "version_new";
            this.colversion_new.LayoutViewField = this.layoutViewField_colversion_new;
            this.colversion_new.Name = "colversion_new";
            this.colversion_new.OptionsColumn.AllowEdit = false;
            this.colversion_new.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField_colversion_new
            // 
            this.layoutViewField_colversion_new.EditorPreferredWidth = 373;
            this.layoutViewField_colversion_new.Location = new System.Drawing.Point(0, 84);
            this.layoutViewField_colversion_new.Name = "layoutViewField_colversion_new";
            this.layoutViewField_colversion_new.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField_colversion_new.Size = new System.Drawing.Size(468, 28);
            this.layoutViewField_colversion_new.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colversion_new.TextSize = new System.Drawing.Size(62, 13);
            // 
            // colurl
            // 
            this.colurl.Caption = "Url";
            this.colurl.FieldName = "url";
            this.colurl.LayoutViewField = this.layoutViewField1;
            this.colurl.Name = "colurl";
            this.colurl.OptionsColumn.AllowEdit = false;
            this.colurl.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField1
            // 
            this.layoutViewField1.EditorPreferredWidth = 373;
            this.layoutViewField1.Location = new System.Drawing.Point(0, 112);
            this.layoutViewField1.Name = "layoutViewField1";
            this.layoutViewField1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField1.Size = new System.Drawing.Size(468, 28);
            this.layoutViewField1.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField1.TextSize = new System.Drawing.Size(62, 13);
            // 
            // colsave
            // 
            this.colsave.Caption = "Save";
            this.colsave.FieldName = "save";
            this.colsave.LayoutViewField = this.layoutViewField2;
            this.colsave.Name = "colsave";
            this.colsave.OptionsColumn.AllowEdit = false;
            this.colsave.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField2
            // 
            this.layoutViewField2.EditorPreferredWidth = 373;
            this.layoutViewField2.Location = new System.Drawing.Point(0, 140);
            this.layoutViewField2.Name = "layoutViewField2";
            this.layoutViewField2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField2.Size = new System.Drawing.Size(468, 28);
            this.layoutViewField2.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField2.TextSize = new System.Drawing.Size(62, 13);
            // 
            // colprogress
            // 
            this.colprogress.Caption = "Progress";
            this.colprogress.ColumnEdit = this.repositoryItemProgressBar1;
            this.colprogress.FieldName = "progress";
            this.colprogress.LayoutViewField = this.layoutViewField3;
            this.colprogress.Name = "colprogress";
            this.colprogress.OptionsColumn.AllowEdit = false;
            this.colprogress.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.repositoryItemProgressBar1.ShowTitle = true;
            this.repositoryItemProgressBar1.Step = 1;
            // 
            // layoutViewField3
            // 
            this.layoutViewField3.EditorPreferredWidth = 373;
            this.layoutViewField3.Location = new System.Drawing.Point(0, 168);
            this.layoutViewField3.Name = "layoutViewField3";
            this.layoutViewField3.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField3.Size = new System.Drawing.Size(468, 24);
            this.layoutViewField3.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField3.TextSize = new System.Drawing.Size(62, 13);
            // 
            // colstatus
            // 
            this.colstatus.Caption = "Status";
            this.colstatus.FieldName = "status";
            this.colstatus.LayoutViewField = this.layoutViewField4;
            this.colstatus.Name = "colstatus";
            this.colstatus.OptionsColumn.AllowEdit = false;
            this.colstatus.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField4
            // 
            this.layoutViewField4.EditorPreferredWidth = 373;
            this.layoutViewField4.Location = new System.Drawing.Point(0, 192);
            this.layoutViewField4.Name = "layoutViewField4";
            this.layoutViewField4.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField4.Size = new System.Drawing.Size(468, 28);
            this.layoutViewField4.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField4.TextSize = new System.Drawing.Size(62, 13);
            // 
            // colaction
            // 
            this.colaction.Caption = "Aksi";
            this.colaction.ColumnEdit = this.repBtnAction;
            this.colaction.FieldName = "action";
            this.colaction.LayoutViewField = this.layoutViewField_colaction;
            this.colaction.Name = "colaction";
            // 
            // repBtnAction
            // 
            this.repBtnAction.AutoHeight = false;
            this.repBtnAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left, "", 250, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.repBtnAction.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.repBtnAction.Name = "repBtnAction";
            this.repBtnAction.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repBtnAction_ButtonClick);
            // 
            // layoutViewField_colaction
            // 
            this.layoutViewField_colaction.EditorPreferredWidth = 373;
            this.layoutViewField_colaction.Location = new System.Drawing.Point(0, 220);
            this.layoutViewField_colaction.Name = "layoutViewField_colaction";
            this.layoutViewField_colaction.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField_colaction.Size = new System.Drawing.Size(468, 28);
            this.layoutViewField_colaction.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colaction.TextSize = new System.Drawing.Size(62, 13);
            // 
            // colremark
            // 
            this.colremark.Caption = "Modul";
            this.colremark.FieldName = "remark";
            this.colremark.LayoutViewField = this.layoutViewField_colremark;
            this.colremark.Name = "colremark";
            this.colremark.OptionsColumn.AllowEdit = false;
            this.colremark.OptionsColumn.ReadOnly = true;
            // 
            // layoutViewField_colremark
            // 
            this.layoutViewField_colremark.EditorPreferredWidth = 234;
            this.layoutViewField_colremark.Location = new System.Drawing.Point(0, 28);
            this.layoutViewField_colremark.Name = "layoutViewField_colremark";
            this.layoutViewField_colremark.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewField_colremark.Size = new System.Drawing.Size(329, 28);
            this.layoutViewField_colremark.Spacing = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colremark.TextSize = new System.Drawing.Size(62, 13);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "TemplateCard";
            this.layoutViewCard1.GroupBordersVisible = false;
            this.layoutViewCard1.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colmod_id,
            this.layoutViewField_colsub_mod,
            this.layoutViewField_colversion,
            this.layoutViewField_colversion_new,
            this.layoutViewField1,
            this.layoutViewField2,
            this.layoutViewField3,
            this.layoutViewField_colaction,
            this.layoutViewField4,
            this.layoutViewField_colremark});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.OptionsItemText.TextToControlDistance = 25;
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutViewCard1.Text = "TemplateCard";
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.repositoryItemHyperLinkEdit1_OpenLink);
            this.repositoryItemHyperLinkEdit1.Click += new System.EventHandler(this.repositoryItemHyperLinkEdit1_Click);
            this.repositoryItemHyperLinkEdit1.Enter += new System.EventHandler(this.repositoryItemHyperLinkEdit1_Enter);
            this.repositoryItemHyperLinkEdit1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.repositoryItemHyperLinkEdit1_KeyUp);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // sy_update
            // 
            this.ClientSize = new System.Drawing.Size(485, 230);
            this.Controls.Add(this.gridControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "sy_update";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.sy_update_Load);
            this.Shown += new System.EventHandler(this.sy_update_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syupdateBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colmod_id)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colsub_mod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colversion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colversion_new)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtnAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colaction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colremark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraGrid.GridControl gridControl2;
        private System.Windows.Forms.BindingSource syupdateBindingSource;
        private DataSets.sysDataSet sysDataSet;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutView2;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colmod_id;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colsub_mod;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colversion;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colversion_new;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colurl;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colsave;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colprogress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colaction;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colstatus;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colremark;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repBtnAction;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colmod_id;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colsub_mod;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colversion;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colversion_new;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField3;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField4;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colaction;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colremark;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
    }
}
