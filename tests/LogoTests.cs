/*
 * Checks the dealer-logo window from start to finish: a small PNG with one red pixel is picked in
 * a first window and saved. A second window must then show that picture as the current logo and
 * refuse a text file. The stored logo file must still hold the first image afterwards.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using sybevan.Forms;
using Xunit;

namespace Tests
{
    public class LogoTests
    {
        static T Field<T>(object o, string name) => Ui.Field<T>(o, name);

        [Fact]
        public void ChosenImageIsSavedAndShownByANewWindow_NonImageIsRefused()
        {
            // The stored logo is removed first, so the later size and pixel checks can only pass
            // because of this test's own save.
            File.Delete(frmChangeLogoDealer.LogoFile);
            string png = Path.GetTempFileName() + ".png";
            // A 7 by 5 bitmap with one known pixel, so both size and content can be told apart
            // from any earlier logo.
            using (var bmp = new Bitmap(7, 5)) { bmp.SetPixel(1, 1, Color.Red); bmp.Save(png); }

            using (var frm = new frmChangeLogoDealer())
            {
                frm.Show();
                Field<DevExpress.XtraEditors.TextEdit>(frm, "txtFile").Text = png;
                Assert.NotNull(Field<PictureBox>(frm, "picturePreview").Image);
                var said = Ui.Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(frm, "btnSave").PerformClick());
                Assert.Contains("berhasil", said[0]);
            }
            using (var frm = new frmChangeLogoDealer())
            {
                frm.Show();
                Image current = Field<PictureBox>(frm, "pictureCurrent").Image;
                Assert.Equal(new Size(7, 5), current.Size);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)current).GetPixel(1, 1).ToArgb());

                string txt = Path.GetTempFileName();
                File.WriteAllText(txt, "bukan gambar");
                Field<DevExpress.XtraEditors.TextEdit>(frm, "txtFile").Text = txt;
                var said = Ui.Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(frm, "btnSave").PerformClick());
                Assert.Contains("bukan gambar", said[0]);
            }
            // Read after both windows are disposed, so it shows what the refused text file left
            // behind: still the 7 by 5 image.
            using (var saved = new Bitmap(frmChangeLogoDealer.LogoFile))
                Assert.Equal(new Size(7, 5), saved.Size);
        }
    }
}
