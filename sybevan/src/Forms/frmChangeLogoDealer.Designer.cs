namespace sybevan.Forms
{
    partial class frmChangeLogoDealer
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

        private void InitializeComponent()
        {
            this.labelCurrent = new DevExpress.XtraEditors.LabelControl();
            this.labelPreview = new DevExpress.XtraEditors.LabelControl();
            this.labelFile = new DevExpress.XtraEditors.LabelControl();
            this.pictureCurrent = new System.Windows.Forms.PictureBox();
            this.picturePreview = new System.Windows.Forms.PictureBox();
            this.txtFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCurrent
            // 
            this.labelCurrent.Location = new System.Drawing.Point(12, 12);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(200, 13);
            this.labelCurrent.Text = "Logo Saat Ini";
            // 
            // labelPreview
            // 
            this.labelPreview.Location = new System.Drawing.Point(232, 12);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.Size = new System.Drawing.Size(200, 13);
            this.labelPreview.Text = "Logo Baru";
            // 
            // pictureCurrent
            // 
            this.pictureCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureCurrent.Location = new System.Drawing.Point(12, 31);
            this.pictureCurrent.Name = "pictureCurrent";
            this.pictureCurrent.Size = new System.Drawing.Size(200, 150);
            this.pictureCurrent.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // picturePreview
            // 
            this.picturePreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picturePreview.Location = new System.Drawing.Point(232, 31);
            this.picturePreview.Name = "picturePreview";
            this.picturePreview.Size = new System.Drawing.Size(200, 150);
            this.picturePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelFile
            // 
            this.labelFile.Location = new System.Drawing.Point(12, 196);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(60, 13);
            this.labelFile.Text = "File Gambar";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(78, 193);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(274, 20);
            this.txtFile.EditValueChanged += new System.EventHandler(this.txtFile_EditValueChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(358, 191);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(74, 23);
            this.btnBrowse.Text = "Pilih...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(276, 228);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "Simpan";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(357, 228);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Tutup";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmChangeLogoDealer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 263);
            this.Controls.Add(this.labelCurrent);
            this.Controls.Add(this.labelPreview);
            this.Controls.Add(this.pictureCurrent);
            this.Controls.Add(this.picturePreview);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmChangeLogoDealer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ganti Logo Dealer";
            ((System.ComponentModel.ISupportInitialize)(this.pictureCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelCurrent;
        private DevExpress.XtraEditors.LabelControl labelPreview;
        private DevExpress.XtraEditors.LabelControl labelFile;
        private System.Windows.Forms.PictureBox pictureCurrent;
        private System.Windows.Forms.PictureBox picturePreview;
        private DevExpress.XtraEditors.TextEdit txtFile;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
