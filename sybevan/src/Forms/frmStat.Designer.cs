namespace sybevan.Forms
{
    partial class frmStat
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
            this.sybevanDataSet = new sybevan.DataSets.sybevanDataSet();
            this.listMsBankCashBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.listMsBankCashTableAdapter = new sybevan.DataSets.sybevanDataSetTableAdapters.ListMsBankCashTableAdapter();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelDate = new DevExpress.XtraEditors.LabelControl();
            this.labelBank = new DevExpress.XtraEditors.LabelControl();
            this.labelFee = new DevExpress.XtraEditors.LabelControl();
            this.cboStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateClear = new DevExpress.XtraEditors.DateEdit();
            this.glueBank = new DevExpress.XtraEditors.GridLookUpEdit();
            this.glueBankView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colban_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colban_name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtFee = new DevExpress.XtraEditors.TextEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.sybevanDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listMsBankCashBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateClear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateClear.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.glueBank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.glueBankView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFee.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sybevanDataSet
            // 
            this.sybevanDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // listMsBankCashBindingSource
            // 
            this.listMsBankCashBindingSource.DataMember = "ListMsBankCash";
            this.listMsBankCashBindingSource.DataSource = this.sybevanDataSet;
            // 
            // listMsBankCashTableAdapter
            // 
            this.listMsBankCashTableAdapter.ClearBeforeFill = true;
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 15);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(80, 13);
            this.labelStatus.Text = "Status";
            // 
            // labelDate
            // 
            this.labelDate.Location = new System.Drawing.Point(12, 41);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(80, 13);
            this.labelDate.Text = "Tgl. Cair";
            // 
            // labelBank
            // 
            this.labelBank.Location = new System.Drawing.Point(12, 67);
            this.labelBank.Name = "labelBank";
            this.labelBank.Size = new System.Drawing.Size(80, 13);
            this.labelBank.Text = "Bank Cair";
            // 
            // labelFee
            // 
            this.labelFee.Location = new System.Drawing.Point(12, 93);
            this.labelFee.Name = "labelFee";
            this.labelFee.Size = new System.Drawing.Size(80, 13);
            this.labelFee.Text = "Bunga";
            // 
            // cboStatus
            // 
            this.cboStatus.Location = new System.Drawing.Point(100, 12);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.Items.AddRange(new object[] {
            "CAIR",
            "TOLAK"});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.Size = new System.Drawing.Size(200, 20);
            this.cboStatus.TabIndex = 0;
            // 
            // dateClear
            // 
            this.dateClear.EditValue = null;
            this.dateClear.Location = new System.Drawing.Point(100, 38);
            this.dateClear.Name = "dateClear";
            this.dateClear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateClear.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dateClear.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateClear.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dateClear.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateClear.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.dateClear.Size = new System.Drawing.Size(200, 20);
            this.dateClear.TabIndex = 1;
            // 
            // glueBank
            // 
            this.glueBank.Location = new System.Drawing.Point(100, 64);
            this.glueBank.Name = "glueBank";
            this.glueBank.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.glueBank.Properties.DataSource = this.listMsBankCashBindingSource;
            this.glueBank.Properties.DisplayMember = "ban_name";
            this.glueBank.Properties.NullText = "";
            this.glueBank.Properties.ValueMember = "ban_id";
            this.glueBank.Properties.View = this.glueBankView;
            this.glueBank.Size = new System.Drawing.Size(200, 20);
            this.glueBank.TabIndex = 2;
            // 
            // glueBankView
            // 
            this.glueBankView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colban_id,
            this.colban_name});
            this.glueBankView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.glueBankView.Name = "glueBankView";
            this.glueBankView.OptionsView.ShowGroupPanel = false;
            // 
            // colban_id
            // 
            this.colban_id.Caption = "Kode";
            this.colban_id.FieldName = "ban_id";
            this.colban_id.Name = "colban_id";
            this.colban_id.Visible = true;
            this.colban_id.VisibleIndex = 0;
            // 
            // colban_name
            // 
            this.colban_name.Caption = "Nama Bank";
            this.colban_name.FieldName = "ban_name";
            this.colban_name.Name = "colban_name";
            this.colban_name.Visible = true;
            this.colban_name.VisibleIndex = 1;
            // 
            // txtFee
            // 
            this.txtFee.Location = new System.Drawing.Point(100, 90);
            this.txtFee.Name = "txtFee";
            this.txtFee.Properties.DisplayFormat.FormatString = "n2";
            this.txtFee.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFee.Properties.EditFormat.FormatString = "n2";
            this.txtFee.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFee.Properties.Mask.EditMask = "n2";
            this.txtFee.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtFee.Size = new System.Drawing.Size(200, 20);
            this.txtFee.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(144, 124);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Simpan";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Batal";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmStat
            // 
            this.ClientSize = new System.Drawing.Size(316, 160);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.labelBank);
            this.Controls.Add(this.labelFee);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.dateClear);
            this.Controls.Add(this.glueBank);
            this.Controls.Add(this.txtFee);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pencairan";
            ((System.ComponentModel.ISupportInitialize)(this.sybevanDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listMsBankCashBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateClear.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateClear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.glueBank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.glueBankView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFee.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private sybevan.DataSets.sybevanDataSet sybevanDataSet;
        private System.Windows.Forms.BindingSource listMsBankCashBindingSource;
        private sybevan.DataSets.sybevanDataSetTableAdapters.ListMsBankCashTableAdapter listMsBankCashTableAdapter;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private DevExpress.XtraEditors.LabelControl labelDate;
        private DevExpress.XtraEditors.LabelControl labelBank;
        private DevExpress.XtraEditors.LabelControl labelFee;
        private DevExpress.XtraEditors.ComboBoxEdit cboStatus;
        private DevExpress.XtraEditors.DateEdit dateClear;
        private DevExpress.XtraEditors.GridLookUpEdit glueBank;
        private DevExpress.XtraGrid.Views.Grid.GridView glueBankView;
        private DevExpress.XtraGrid.Columns.GridColumn colban_id;
        private DevExpress.XtraGrid.Columns.GridColumn colban_name;
        private DevExpress.XtraEditors.TextEdit txtFee;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
