/*
 * A single-line text editor that turns Down into Tab and Up into Shift+Tab, so arrow keys step
 * between form controls; Enter also moves to the next control.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;


using DevExpress.Utils.Drawing;
using DevExpress.Skins;
using DevExpress.LookAndFeel;


namespace sybevan.BaseClasses
{
    public class MWTextEdit : TextEdit
    {
        public MWTextEdit()
        {
            this.KeyDown += new KeyEventHandler(MWTextEdit_KeyDown);
            this.EnterMoveNextControl = true;
        }

        private void MWTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // SendKeys queues a Tab keystroke, so focus moves as if Tab were pressed; the
                    // arrow key itself is not suppressed.
                    SendKeys.Send("{TAB}");
                    break;
                case Keys.Up:
                    SendKeys.Send("+{TAB}");
                    break;
                default:
                    break;
            }
        }
    }
}
