/*
 * Lets the user replace the dealer logo file. Choosing or typing a path decodes it into newLogo
 * and previews it; saving re-encodes newLogo as PNG over LogoFile and reloads the left picture
 * from disk. Both loaders copy the image into a fresh Bitmap, so no file stays locked.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace sybevan.Forms
{
    public partial class frmChangeLogoDealer : XtraForm
    {
        // The dealer's logo: one image file beside the programs, printed by the payment receipt.
        public static string LogoFile
        {
            get { return Path.Combine(Application.StartupPath, "logo_dealer.png"); }
        }

        /// <summary>
        /// Owned by this form and shown in picturePreview; null means the current path is missing
        /// or is not an image.
        /// </summary>
        private Image newLogo;

        public frmChangeLogoDealer()
        {
            InitializeComponent();
            ShowCurrentLogo();
        }

        private void ShowCurrentLogo()
        {
            // The old bitmap is disposed before it is replaced, so repeated saves do not pile up
            // image handles.
            if (pictureCurrent.Image != null) pictureCurrent.Image.Dispose();
            pictureCurrent.Image = null;
            if (!File.Exists(LogoFile)) return;
            // Read through a copy so the file is not kept open and can be replaced.
            using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(LogoFile))))
                pictureCurrent.Image = new Bitmap(img);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Pilih Logo Dealer";
                dlg.Filter = "File Gambar|*.png;*.jpg;*.jpeg;*.bmp;*.gif|Semua File|*.*";
                if (dlg.ShowDialog() == DialogResult.OK) txtFile.Text = dlg.FileName;
            }
        }

        private void txtFile_EditValueChanged(object sender, EventArgs e)
        {
            // The preview is cleared before newLogo is disposed, so the box never paints a
            // disposed image.
            picturePreview.Image = null;
            if (newLogo != null) newLogo.Dispose();
            newLogo = null;
            if (!File.Exists(txtFile.Text)) return;
            try
            {
                // Bytes that are not an image make FromStream throw ArgumentException, which
                // leaves newLogo null for btnSave to report; other read errors are not caught.
                using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(txtFile.Text))))
                    newLogo = new Bitmap(img);
                picturePreview.Image = newLogo;
            }
            catch (ArgumentException) { }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only path is reported first; any other path without a decoded
            // image gets the not-an-image message.
            if (txtFile.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Pilih file gambar terlebih dahulu. Logo tidak diubah.", "Logo Dealer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (newLogo == null)
            {
                MessageBox.Show("File yang dipilih bukan gambar. Logo tidak diubah.", "Logo Dealer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Always PNG, whatever the source: choosing photo.jpg writes PNG data to
            // logo_dealer.png.
            newLogo.Save(LogoFile, ImageFormat.Png);
            ShowCurrentLogo();
            MessageBox.Show("Logo dealer berhasil disimpan.", "Logo Dealer", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
