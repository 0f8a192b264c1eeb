namespace sybevan.Forms
{
    partial class frmFaPycArnTop
    {
        #region Kode yang dibuat oleh Desainer Komponen

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmFaPycArnTop
            // 
            this.Name = "frmFaPycArnTop";
            this.Text = "Faktur Pembayaran Piutang TOP";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
