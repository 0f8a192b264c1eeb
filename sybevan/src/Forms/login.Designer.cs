using System.Windows.Forms;

namespace sybevan.Forms
{
    partial class Login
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            txtUserId = new DevExpress.XtraEditors.TextEdit();
            txtPassword = new DevExpress.XtraEditors.TextEdit();
            labelControlClose = new DevExpress.XtraEditors.LabelControl();
            lookUpEditDatabase = new DevExpress.XtraEditors.LookUpEdit();
            ibsver = new Label();
            corever = new Label();
            serverDBlbl = new Label();
            ((System.ComponentModel.ISupportInitialize)txtUserId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditDatabase.Properties).BeginInit();
            SuspendLayout();
            // 
            // txtUserId
            // 
            txtUserId.EditValue = "";
            txtUserId.EnterMoveNextControl = true;
            txtUserId.Location = new System.Drawing.Point(720, 327);
            txtUserId.Margin = new Padding(3, 4, 3, 4);
            txtUserId.Name = "txtUserId";
            txtUserId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            txtUserId.Properties.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            txtUserId.Properties.Appearance.Options.UseFont = true;
            txtUserId.Properties.Appearance.Options.UseForeColor = true;
            txtUserId.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            txtUserId.Properties.CharacterCasing = CharacterCasing.Upper;
            txtUserId.Size = new System.Drawing.Size(199, 26);
            txtUserId.TabIndex = 1;
            // 
            // txtPassword
            // 
            txtPassword.EditValue = "";
            txtPassword.EnterMoveNextControl = true;
            txtPassword.Location = new System.Drawing.Point(720, 395);
            txtPassword.Margin = new Padding(3, 4, 3, 4);
            txtPassword.Name = "txtPassword";
            txtPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            txtPassword.Properties.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            txtPassword.Properties.Appearance.Options.UseFont = true;
            txtPassword.Properties.Appearance.Options.UseForeColor = true;
            txtPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            txtPassword.Properties.PasswordChar =
                '*';
            txtPassword.Size = new System.Drawing.Size(203, 26);
            txtPassword.TabIndex = 2;
            txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(txtPassword_KeyDown);
            // 
            // labelControlClose
            // 
            labelControlClose.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            labelControlClose.AutoSizeMode = (DevExpress.XtraEditors.LabelAutoSizeMode)1;
            labelControlClose.Location = new System.Drawing.Point(1036, 9);
            labelControlClose.Margin = new Padding(3, 4, 3, 4);
            labelControlClose.Name = "labelControlClose";
            labelControlClose.Size = new System.Drawing.Size(29, 32);
            labelControlClose.TabIndex = 4;
            labelControlClose.Text = " x";
            labelControlClose.Click += new System.EventHandler(labelControlClose_Click);
            // 
            // lookUpEditDatabase
            // 
            lookUpEditDatabase.Location = new System.Drawing.Point(720, 257);
            lookUpEditDatabase.Margin = new Padding(3, 4, 3, 4);
            lookUpEditDatabase.Name = "lookUpEditDatabase";
            lookUpEditDatabase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            lookUpEditDatabase.Properties.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            lookUpEditDatabase.Properties.Appearance.Options.UseFont = true;
            lookUpEditDatabase.Properties.Appearance.Options.UseForeColor = true;
            lookUpEditDatabase.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lookUpEditDatabase.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lookUpEditDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5), "", -1, true, false, false, (DevExpress.XtraEditors.ImageLocation)2, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true) });
            lookUpEditDatabase.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("db_alias", "db") });
            lookUpEditDatabase.Properties.DisplayMember = "db_alias";
            lookUpEditDatabase.Properties.HotTrackItems = false;
            lookUpEditDatabase.Properties.ImmediatePopup = true;
            lookUpEditDatabase.Properties.NullText = "";
            lookUpEditDatabase.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Default;
            lookUpEditDatabase.Properties.PopupFormMinSize = new System.Drawing.Size(100, 0);
            lookUpEditDatabase.Properties.PopupSizeable = false;
            lookUpEditDatabase.Properties.PopupWidth = 112;
            lookUpEditDatabase.Properties.ShowFooter = false;
            lookUpEditDatabase.Properties.ShowHeader = false;
            lookUpEditDatabase.Properties.ShowLines = false;
            lookUpEditDatabase.Properties.ValueMember = "db";
            lookUpEditDatabase.Size = new System.Drawing.Size(199, 26);
            lookUpEditDatabase.TabIndex = 5;
            // 
            // ibsver
            // 
            ibsver.AutoSize = true;
            ibsver.BackColor = System.Drawing.Color.White;
            ibsver.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ibsver.ForeColor = System.Drawing.Color.DodgerBlue;
            ibsver.Location = new System.Drawing.Point(54, 374);
            ibsver.Name = "ibsver";
            ibsver.Size = new System.Drawing.Size(74, 18);
            ibsver.TabIndex = 6;
            ibsver.Text = "IBS  Ver.";
            ibsver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // corever
            // 
            corever.AutoSize = true;
            corever.BackColor = System.Drawing.Color.White;
            corever.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            corever.ForeColor = System.Drawing.Color.DodgerBlue;
            corever.Location = new System.Drawing.Point(54, 398);
            corever.Name = "corever";
            corever.Size = new System.Drawing.Size(78, 18);
            corever.TabIndex = 7;
            corever.Text = "Core Ver.";
            corever.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serverDBlbl
            // 
            serverDBlbl.BackColor = System.Drawing.Color.White;
            serverDBlbl.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Bold);
            serverDBlbl.ForeColor = System.Drawing.Color.DodgerBlue;
            serverDBlbl.Location = new System.Drawing.Point(425, 459);
            serverDBlbl.Name = "serverDBlbl";
            serverDBlbl.Size = new System.Drawing.Size(195, 28);
            serverDBlbl.TabIndex = 8;
            serverDBlbl.Text = "Server :";
            serverDBlbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Login
            // 
            Appearance.BackColor = System.Drawing.Color.Lime;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Stretch;
            BackgroundImageStore = sybevan.Properties.Resources.login_br;
            ClientSize = new System.Drawing.Size(1076, 617);
            Controls.Add(serverDBlbl);
            Controls.Add(corever);
            Controls.Add(ibsver);
            Controls.Add(lookUpEditDatabase);
            Controls.Add(labelControlClose);
            Controls.Add(txtPassword);
            Controls.Add(txtUserId);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            LookAndFeel.UseDefaultLookAndFeel = false;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Login";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login";
            TransparencyKey = System.Drawing.Color.Lime;
            FormClosing += new FormClosingEventHandler(Login_FormClosing);
            Load += new System.EventHandler(Login_Load);
            Shown += new System.EventHandler(Login_Shown);
            ((System.ComponentModel.ISupportInitialize)txtUserId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditDatabase.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit txtUserId;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl labelControlClose;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDatabase;
        private Label ibsver;
        private Label corever;
        private Label serverDBlbl;

    }
}
