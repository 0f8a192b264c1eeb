/*
 * Lets Up and Down arrows leave a multi-line memo editor. Down sends Tab when the caret is at the
 * start or on the last line. Up sends Shift+Tab when the caret is on the first line.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace sybevan.BaseClasses
{
    public class MWMemoEdit : MemoEdit
    {
        public MWMemoEdit()
        {
            this.KeyDown += new KeyEventHandler(MWMemoEdit_KeyDown);
        }

        private void MWMemoEdit_KeyDown(object sender, KeyEventArgs e)
        {
            MemoEdit me = (MemoEdit)sender;
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // The last line begins at the text length minus that line's length. For
                    // "ab\r\ncd" (6 characters) that is 6 − 2 = 4, so a caret at 4 to 6 moves on.
                    if (me.SelectionStart == 0 || me.SelectionStart >= 
                        me.EditValue.ToString().Length - me.Lines[me.Lines.Length - 1].Length)
                    {
                        SendKeys.Send("{TAB}");
                    }                    
                    break;
                case Keys.Up:
                    if (me.SelectionStart == 0 || me.SelectionStart <= me.Lines[0].Length)
                    {
                        SendKeys.Send("+{TAB}");
                    }  
                    break;
                default:
                    break;
            }
        }
    }
}
