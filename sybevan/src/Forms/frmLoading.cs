using System;
using DevExpress.XtraEditors;

namespace sybevan.Forms
{
    // The splash Login shows while it loads: versions and server (labelControl1), the current step (labelControl2).
    public partial class frmLoading : XtraForm
    {
        public frmLoading()
        {
            InitializeComponent();
        }

        // Login sets the texts while it keeps the UI thread busy, so each one is painted at once.
        private void labelControl_TextChanged(object sender, EventArgs e)
        {
            Refresh();
        }
    }
}
