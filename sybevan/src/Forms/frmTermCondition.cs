using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace sybevan.Forms
{
    // The terms a user accepts (OK) or declines (Cancel) after a valid login.
    public partial class frmTermCondition : XtraForm
    {
        public frmTermCondition()
        {
            InitializeComponent();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnDecline_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
