/*
 * A date editor that moves focus like Tab. Enter goes to the next control, and the Down and Up
 * arrows send Tab and Shift+Tab from the key handler.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace sybevan.BaseClasses
{
    public class MWDateEdit : DateEdit
    {
        public MWDateEdit()
        {
            this.EnterMoveNextControl = true;
            this.KeyDown += new KeyEventHandler(MWDateEdit_KeyDown);
        }

        private void MWDateEdit_KeyDown(object sender, KeyEventArgs e)
        {
            DateEdit de = (DateEdit)sender;

            switch (e.KeyCode)
            {
                case Keys.Down:

                    // A bound editor holds DBNull for an empty date.
                    if (de.EditValue == null || de.EditValue is DBNull)
                    {
                        SendKeys.Send("{TAB}");
                    }
                    else
                    {
                        // When a date is present, the value is held before the Tab is queued. The
                        // arrow is marked handled so the editor does not act on it, and the held
                        // value is written back afterwards.
                        DateTime myDt = (DateTime)de.EditValue;

                        SendKeys.Send("{TAB}");

                        e.Handled = true;

                        de.EditValue = myDt;
                    }

                    break;

                case Keys.Up:

                    if (de.EditValue == null || de.EditValue is DBNull)
                    {
                        SendKeys.Send("+{TAB}");
                    }
                    else
                    {
                        // This is the same sequence as the Down case, but Shift+Tab moves focus to
                        // the previous control.
                        DateTime myDt = (DateTime)de.EditValue;

                        SendKeys.Send("+{TAB}");

                        e.Handled = true;

                        de.EditValue = myDt;
                    }

                    break;
            }
        }


    }
}
