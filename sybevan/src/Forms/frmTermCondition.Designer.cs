namespace sybevan.Forms
{
    partial class frmTermCondition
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

        #region Kode yang dibuat oleh Desainer Windows Form

        private void InitializeComponent()
        {
            this.memoTerms = new DevExpress.XtraEditors.MemoEdit();
            this.btnAccept = new DevExpress.XtraEditors.SimpleButton();
            this.btnDecline = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.memoTerms.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoTerms
            // 
            this.memoTerms.EditValue = "Dengan masuk ke sistem ini, Anda menyetujui ketentuan berikut:\r\n\r\n" +
                "1. ID dan password bersifat pribadi dan tidak boleh dipakai oleh orang lain.\r\n" +
                "2. Setiap transaksi yang dibuat, diubah atau dibatalkan tercatat atas nama user Anda.\r\n" +
                "3. Data perusahaan bersifat rahasia dan hanya dipakai untuk keperluan pekerjaan.\r\n" +
                "4. Tutup aplikasi atau keluar dari sistem bila komputer ditinggalkan.";
            this.memoTerms.Location = new System.Drawing.Point(12, 12);
            this.memoTerms.Name = "memoTerms";
            this.memoTerms.Properties.ReadOnly = true;
            this.memoTerms.Size = new System.Drawing.Size(456, 170);
            this.memoTerms.TabIndex = 2;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(262, 194);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(100, 26);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Setuju";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnDecline
            // 
            this.btnDecline.Location = new System.Drawing.Point(368, 194);
            this.btnDecline.Name = "btnDecline";
            this.btnDecline.Size = new System.Drawing.Size(100, 26);
            this.btnDecline.TabIndex = 1;
            this.btnDecline.Text = "Tidak Setuju";
            this.btnDecline.Click += new System.EventHandler(this.btnDecline_Click);
            // 
            // frmTermCondition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 232);
            this.Controls.Add(this.btnDecline);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.memoTerms);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTermCondition";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Syarat dan Ketentuan";
            ((System.ComponentModel.ISupportInitialize)(this.memoTerms.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.MemoEdit memoTerms;
        private DevExpress.XtraEditors.SimpleButton btnAccept;
        private DevExpress.XtraEditors.SimpleButton btnDecline;
    }
}
