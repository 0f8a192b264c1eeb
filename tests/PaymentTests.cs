/*
 * Drives the FA payment screens frmFaPyc and frmFaPycTop, plus the title screen, against the
 * fa_demo database through their own controls. LogIn fills _system's session, and each test calls
 * it before creating a screen. Helpers then create payments either through the screen or directly
 * in SQL. Tests click toolbar buttons, type into editors and grids, and answer message boxes and
 * dialogs through Ui and Dialogs. They check both what the screen shows and the stored rows.
 * Controls are reached through their private field names, and ids come from the clock, so each
 * test works on rows of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MySql.Data.MySqlClient;
using sybevan;
using sybevan.Forms;
using Xunit;

namespace Tests
{
    // The payment screens as the example module program opens them after a login (module FA on fa_demo).
    public class PaymentTests
    {
        /// <summary>
        /// Checks read fa_demo over their own connection, apart from the session that LogIn builds.
        /// </summary>
        const string Db = "server=127.0.0.1;port=3308;user id=sybevan;password=sybevan;database=fa_demo";

        // The session as Login leaves it for this user.
        static void LogIn(string user)
        {
            string[] ini = File.ReadAllLines("config.ini");
            string[] cred = File.ReadAllLines("DevExpress.Xtra.dll");
            // config.ini gives server, database and port on its first three lines; the database
            // becomes both the base and the current name.
            _system.serverIP = ini[0]; _system.cDbNameBase = _system.cDbName = ini[1]; _system.serverPort = ini[2];
            // User and password come from the first two lines of that file, each passed through
            // _system.Decode.
            _system.cDbUser = _system.Decode(cred[0]); _system.cDbPwd = _system.Decode(cred[1]);
            // Set before GetProfile, which is given ModulId.
            _system.ModulId = "FA";
            _system.CreateConnection();
            _system.UserId = user;
            _system.UserName = (string)Scalar("SELECT use_name FROM sy_user WHERE use_id = @p0", user);
            // GetUserTitle takes no user argument, so UserId and UserName are assigned before it.
            _system.UserTitle = _system.GetUserTitle();
            _system.GetProfile(_system.ModulId);
        }

        static object Scalar(string sql, params object[] args) => Sql.Scalar(Db, sql, args);

        /// <summary>
        /// Ticks modulo 10^9 leave at most nine digits, e.g. PAY-123456789; values repeat every
        /// 10^9 ticks, which is 100 seconds.
        /// </summary>
        static string Unique(string prefix) { return prefix + DateTime.Now.Ticks % 1000000000; }

        static T Field<T>(object o, string name) => Ui.Field<T>(o, name);

        // Clicks the shown toolbar button with this caption.
        static void Bar(Form f, string caption)
        {
            Func<Control, IEnumerable<ToolStripItem>> items = null;
            // Declared null first so the lambda can call itself; it gathers the items of every
            // ToolStrip nested at any depth.
            items = c => c.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>())
                .Concat(c.Controls.Cast<Control>().SelectMany(items));
            // Ampersands are dropped, so "&Simpan" matches "Simpan"; hidden strips and items are
            // passed over, and First throws when no shown item has the caption.
            items(f).First(i => i.Text.Replace("&", "") == caption && i.Owner.Visible && i.Visible).PerformClick();
        }

        // A value entered into an editor as a user does: the editor has the focus and gets it.
        static void Enter(Form f, string editor, object value)
        {
            var e = Field<BaseEdit>(f, editor);
            // Focus comes before the value, so the editor has the focus when its change handling
            // runs.
            e.Focus();
            e.EditValue = value;
        }

        // A fresh payment of customer C003 in cash, saved through the screen; returns its number.
        static string NewPayment(Form f)
        {
            string id = Unique("PAY-");
            Bar(f, "Baru");
            Enter(f, "pyc_idTextEdit", id);
            Enter(f, "glueCustomer", "C003");
            Enter(f, "cboMethod", "TUNAI");
            Enter(f, "glueBank", "KAS01");
            // An empty list means saving raised no message box.
            Assert.Empty(Ui.Answer(() => Bar(f, "Simpan")));
            return id;
        }

        // An open invoice of the customer, of its own.
        static string Invoice(string cus_id, decimal amt)
        {
            string id = Unique("ARN-");
            // @p2 is bound twice, so the invoice starts with its full amount due, falling due in
            // 30 days.
            Scalar("INSERT INTO fa_arn (arn_id, cus_id, `date`, date_due, amt, amt_due) VALUES (@p0, @p1, CURDATE(), CURDATE() + INTERVAL 30 DAY, @p2, @p2)", id, cus_id, amt);
            return id;
        }

        // A payment written straight into the database (top: a TOP payment by giro) that pays amt on a new invoice
        // of the customer, with the header's sums.
        static string Stored(bool top, string cus_id, decimal amt, string method = "TUNAI")
        {
            // top picks the TOP table pair; a TOP payment gets giro number GR-<id> and no bank,
            // any other gets KAS01 and no giro number.
            string id = Unique(top ? "TOP-" : "PAY-"), tbl = top ? "fa_pyc_top" : "fa_pyc";
            Scalar("INSERT INTO " + tbl + " (pyc_id, mod_id, `date`, method, ban_id, giro_no, cus_id, update_by) VALUES (@p0, 'FA', NOW(), @p1, @p2, @p3, @p4, 'ADMIN')",
                id, method, top ? null : "KAS01", top ? "GR-" + id : null, cus_id);
            // The invoice is for twice the paid amount, e.g. 1000 paid on an invoice of 2000, so
            // it never becomes fully paid here.
            Scalar("INSERT INTO " + tbl + "_c (pyc_id, arn_id, amt) VALUES (@p0, @p1, @p2)", id, Invoice(cus_id, 2 * amt), amt);
            Scalar("UPDATE " + tbl + " SET child_trigger = 1 WHERE pyc_id = @p0", id);
            return id;
        }

        // Makes this payment the current one of the screen's list.
        static DataRow Current(Form f, string source, string id)
        {
            var bs = Field<BindingSource>(f, source);
            // The id must be in the screen's list, since the row is read back through Current at
            // once.
            bs.Position = bs.Find("pyc_id", id);
            return ((DataRowView)bs.Current).Row;
        }

        // The screen as ADMIN, showing this payment.
        static frmFaPyc Shown(string id)
        {
            LogIn("ADMIN");
            var frm = new frmFaPyc();
            frm.Show();
            Current(frm, "trPycBindingSource", id);
            // Lihat opens the details of the current payment, which the adjustment and save
            // helpers then work on.
            Bar(frm, "Lihat");
            return frm;
        }

        // Clicks the editor button with this tag (the customer editor's ARN button).
        static void EditorButton(Form f, string editor, string tag)
        {
            // Editor buttons show up as child Button controls whose Tag is the DevExpress
            // EditorButton; that button's own Tag tells them apart.
            Field<Control>(f, editor).Controls.OfType<Button>()
                .First(b => b.Tag is DevExpress.XtraEditors.Controls.EditorButton && Equals(((DevExpress.XtraEditors.Controls.EditorButton)b.Tag).Tag, tag)).PerformClick();
        }

        // Answers Microsoft.VisualBasic's InputBox (a plain form under Mono) with this text.
        static bool InputBox(Form f, string text)
        {
            // A plain form without a text box is left alone and reported as not answered.
            if (!f.Controls.OfType<TextBox>().Any()) return false;
            f.Controls.OfType<TextBox>().First().Text = text;
            f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            return true;
        }

        [Fact]
        public void NewPaymentIsSavedForTheModule()
        {
            LogIn("ADMIN");
            string id;
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                id = NewPayment(frm);
                Assert.Equal(id, ((DataRowView)Field<BindingSource>(frm, "trPycBindingSource").Current)["pyc_id"]);
            }
            // CONCAT_WS joins the fields with '|'; the last one is 1 when the stored date is
            // today.
            Assert.Equal("FA|TUNAI|KAS01|C003|ADMIN|1", Scalar("SELECT CONCAT_WS('|', mod_id, method, ban_id, cus_id, update_by, DATE(`date`) = CURDATE()) FROM fa_pyc WHERE pyc_id = @p0", id));
        }

        [Fact]
        public void InvoiceDialog_RefusesMoreThanIsDue_ThenAllocates_AndTheHeaderAmountIsRecomputed()
        {
            LogIn("ADMIN");
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                // A fresh invoice of 950000 for the payment's customer, so the dialog's limit is
                // its whole amount.
                string id = NewPayment(frm), inv = Invoice("C003", 950000m);
                var said = Ui.Answer(() => Dialogs.Answer(() => EditorButton(frm, "glueCustomer", "ARN"), new Dictionary<string, Func<Form, bool>> {
                    { "frmFaPycArn", d =>
                        {
                            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(d, "gridView");
                            var col = Field<DevExpress.XtraGrid.Columns.GridColumn>(d, "colamt");
                            // Row handle of this test's invoice among the customer's open
                            // invoices; First throws if the dialog does not list it.
                            int h = Enumerable.Range(0, view.RowCount).First(i => (string)view.GetDataRow(i)["arn_id"] == inv);
                            view.FocusedRowHandle = h;
                            // More than is due must be refused with a box, and the dialog must
                            // stay open.
                            view.SetRowCellValue(h, col, 99999999m);
                            Dialogs.Click(d, "btnSave");
                            Assert.True(d.Visible);
                            // 400000 lies between 0 and 950000, so this save closes the dialog.
                            view.SetRowCellValue(h, col, 400000m);
                            return Dialogs.Click(d, "btnSave");
                        } } }));

                // Only the refusal raised a box; the accepted allocation raised none.
                Assert.Single(said);
                Assert.Equal("Jumlah bayar faktur " + inv + " harus lebih dari 0 dan paling banyak 950000.00!", said[0]);
                Assert.Equal(400000m, Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewList").GetFocusedRowCellValue("amt"));
                // The allocated 400000 appears in the list row, the header editor, the header
                // table and the line table.
                Assert.Equal(400000m, Field<BaseEdit>(frm, "amtCalcEdit").EditValue);
                Assert.Equal(400000m, Scalar("SELECT amt FROM fa_pyc WHERE pyc_id = @p0", id));
                Assert.Equal(400000m, Scalar("SELECT amt FROM fa_pyc_c WHERE pyc_id = @p0 AND arn_id = @p1", id, inv));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AdjustmentRowIsSavedWhenCommitted_AndTheHeaderSumsIt(bool typed)
        {
            LogIn("ADMIN");
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                string id = NewPayment(frm);
                var grid = Field<Control>(frm, "gridControlAdjust");
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewAdjust");
                Field<DevExpress.XtraTab.XtraTabControl>(frm, "xtraTabChild").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(frm, "xtraTabPageAdjust");
                if (typed)
                {
                    // The account cell of the new-item row clicked, 4.210 picked in its popup, then Tab, a remark, Tab, an amount, Return.
                    Application.DoEvents();
                    DataGridView g = grid.Controls.OfType<DataGridView>().Single();
                    g.Focus();
                    // The last row is the new-item row; its account cell is the one whose column
                    // Tag is the colacc_id field.
                    g.CurrentCell = g.Rows[g.Rows.Count - 1].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.Tag == Field<object>(frm, "colacc_id"));
                    g.BeginEdit(true);
                    Application.DoEvents();
                    // Exactly one lookup popup must be open; its list is a DataGridView whose rows
                    // carry their DataRowView in Tag.
                    DataGridView list = Application.OpenForms.OfType<DevExpress.XtraEditors.Popup.PopupLookUpEditForm>().Single().Controls.OfType<DataGridView>().Single();
                    int row = list.Rows.Cast<DataGridViewRow>().First(r => Equals(((DataRowView)r.Tag)["acc_id"], "4.210")).Index;
                    // OnCellClick is protected, so it is invoked by reflection to act as a click
                    // on the 4.210 row.
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new DataGridViewCellEventArgs(0, row) });
                    Application.DoEvents();
                    // Tab with no text leaves the account cell, then comes the remark, then the
                    // amount; Return commits the line, and no box may appear.
                    Assert.Empty(Ui.Answer(() => { Ui.Type(frm, "", Keys.Tab); Ui.Type(frm, "biaya", Keys.Tab); Ui.Type(frm, "250", Keys.Return); }));
                }
                else
                {
                    // Append adds a line, and the values go straight into the view's cells.
                    Navigator(grid, DevExpress.XtraEditors.NavigatorButtonType.Append);
                    view.SetRowCellValue(view.FocusedRowHandle, Field<DevExpress.XtraGrid.Columns.GridColumn>(frm, "colacc_id"), "4.210");
                    view.SetRowCellValue(view.FocusedRowHandle, Field<DevExpress.XtraGrid.Columns.GridColumn>(frm, "colamt2"), 250m);
                    // EndEdit commits the line, and with it the save; no box may appear.
                    Assert.Empty(Ui.Answer(() => Navigator(grid, DevExpress.XtraEditors.NavigatorButtonType.EndEdit)));
                }

                // The direct path sets no remark, and CONCAT_WS skips a NULL, so only "250.00"
                // remains.
                Assert.Equal(typed ? "biaya|250.00" : "250.00", Scalar("SELECT CONCAT_WS('|', remark, amt) FROM fa_pyc_a WHERE pyc_id = @p0 AND acc_id = '4.210'", id));
                // With nothing else paid, a 250 adjustment is stored as amt_a 250 and turns the
                // header amount into -250.
                Assert.Equal("250.00|-250.00", Scalar("SELECT CONCAT_WS('|', amt_a, amt) FROM fa_pyc WHERE pyc_id = @p0", id));
                Assert.Equal(-250m, Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewList").GetFocusedRowCellValue("amt"));
            }
        }

        // Clicks a button of the grid's embedded navigator.
        static void Navigator(Control grid, DevExpress.XtraEditors.NavigatorButtonType type)
        {
            Func<Control, IEnumerable<Button>> buttons = null;
            // The same self-calling lambda as in Bar: buttons at any depth whose Tag is a
            // navigator button of the wanted type.
            buttons = c => c.Controls.OfType<Button>().Concat(c.Controls.Cast<Control>().SelectMany(buttons));
            buttons(grid).First(b => b.Tag is DevExpress.XtraEditors.NavigatorButtonBase && ((DevExpress.XtraEditors.NavigatorButtonBase)b.Tag).ButtonType == type).PerformClick();
        }

        // An adjustment line of the shown payment, typed into the grid's new line.
        static void NewAdjustment(frmFaPyc frm, string acc_id, string remark, decimal amt)
        {
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewAdjust");
            Field<DevExpress.XtraTab.XtraTabControl>(frm, "xtraTabChild").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(frm, "xtraTabPageAdjust");
            Navigator(Field<Control>(frm, "gridControlAdjust"), DevExpress.XtraEditors.NavigatorButtonType.Append);
            // A null account is left unset, so a test can pick it through the popup instead.
            if (acc_id != null) view.SetRowCellValue(view.FocusedRowHandle, Field<DevExpress.XtraGrid.Columns.GridColumn>(frm, "colacc_id"), acc_id);
            view.SetRowCellValue(view.FocusedRowHandle, Field<DevExpress.XtraGrid.Columns.GridColumn>(frm, "colremark"), remark);
            view.SetRowCellValue(view.FocusedRowHandle, Field<DevExpress.XtraGrid.Columns.GridColumn>(frm, "colamt2"), amt);
        }

        [Fact]
        public void EnterOnAnAdjustmentOfAValidatedPayment_RefusedAndNotCorrected_DropsTheLine()
        {
            string id = Stored(false, "C004", 1000m);
            // Validated in the database before the screen opens, so the screen loads the payment
            // as already validated.
            Scalar("CALL ValidateTrx('fa_pyc', 'pyc_id', @p0, 'ADMIN', '')", id);
            using (var frm = Shown(id))
            {
                NewAdjustment(frm, "4.210", "diskon", 5000m);
                // Enter commits the new line; the box asks whether to correct the validated note,
                // and "No" refuses.
                var said = Ui.Answer(() => GridTests.Press(Field<DevExpress.XtraGrid.GridControl>(frm, "gridControlAdjust"), Keys.Enter), "No");

                Assert.Equal(new[] { "Nota sudah divalidasi!" + Environment.NewLine + "Koreksi Kembali?" }, said);
                // Refused without a correction, the line is removed from the grid and never
                // reaches fa_pyc_a.
                Assert.Equal(0, Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewAdjust").RowCount);
            }
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM fa_pyc_a WHERE pyc_id = @p0", id));
        }

        [Fact]
        public void AccountPickedInTheGridsPopup_IsSetOnTheLine_AlsoAfterTheCellLostTheFocusAndOnALineWithAnAccount()
        {
            string id = Stored(false, "C004", 1000m);
            using (var frm = Shown(id))
            {
                NewAdjustment(frm, null, "diskon", 5000m);
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewAdjust");
                DataGridView g = Field<Control>(frm, "gridControlAdjust").Controls.OfType<DataGridView>().Single();
                // The first round sets an account on a line that has none; the second replaces it
                // on a line that now has one.
                foreach (string acc_id in new[] { "4.210", "6.110" })
                {
                    // Cells[0] of the current line is the account cell.
                    g.CurrentCell = g.CurrentRow.Cells[0];
                    g.BeginEdit(true);
                    Application.DoEvents();
                    // No window manager hands the focus to the popup: the cell's editor loses it.
                    g.Focus();
                    Application.DoEvents();
                    var popup = Application.OpenForms.OfType<DevExpress.XtraEditors.Popup.PopupLookUpEditForm>().Single();
                    DataGridView list = popup.Controls.OfType<DataGridView>().Single();
                    int row = list.Rows.Cast<DataGridViewRow>().First(r => Equals(((DataRowView)r.Tag)["acc_id"], acc_id)).Index;
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new DataGridViewCellEventArgs(0, row) });

                    // The pick must reach the data row even though the cell's editor lost the
                    // focus.
                    Assert.Equal(acc_id, view.GetFocusedDataRow()["acc_id"]);
                }
            }
        }

        [Fact]
        public void KeyTypedIntoTheNewItemRow_IsTheFirstCharacterOfTheNewLine()
        {
            string id = Stored(false, "C004", 1000m);
            using (var frm = Shown(id))
            {
                Field<DevExpress.XtraTab.XtraTabControl>(frm, "xtraTabChild").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(frm, "xtraTabPageAdjust");
                Application.DoEvents();
                DataGridView g = Field<Control>(frm, "gridControlAdjust").Controls.OfType<DataGridView>().Single();
                // The remark cell of the new-item row becomes current without an edit being
                // started, so the key itself must start it.
                g.CurrentCell = g.Rows[g.Rows.Count - 1].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.Tag == Field<object>(frm, "colremark"));
                // The key as Mono's grid gets it from the window: its key-down, then its character.
                MethodInfo key = typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance);
                key.Invoke(g, new object[] { Message.Create(g.Handle, 0x100, (IntPtr)(int)Keys.O, IntPtr.Zero) });
                key.Invoke(g, new object[] { Message.Create(g.Handle, 0x102, (IntPtr)'o', IntPtr.Zero) });
                Application.DoEvents();
                // EndEdit commits, so the typed character reaches the data row.
                g.EndEdit();

                Assert.Equal("o", Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewAdjust").GetFocusedDataRow()["remark"]);
            }
        }

        [Fact]
        public void ReceiptPreviewShowsNumberCustomerTotalAndWords_AndThePrintIsCounted()
        {
            // 500000 is chosen so that its amount in words is known.
            string id = Stored(false, "C001", 500000m);
            LogIn("ADMIN");
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                Current(frm, "trPycBindingSource", id);
                Bar(frm, "Cetak");
                // The last open form with this title; the preview holds the whole receipt in a
                // single TextBox.
                Form preview = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Preview - Nota Pembayaran Piutang");
                string text = preview.Controls.OfType<TextBox>().Single().Text;
                preview.Close();

                Assert.Contains(id, text);
                Assert.Contains("C001 - Budi Santoso", text);
                // The total is right-aligned in 19 characters as n2 formats it in the current
                // culture.
                Assert.Contains("Total : " + 500000m.ToString("n2").PadLeft(19), text);
                Assert.Contains("# Lima ratus ribu rupiah #", text);
                Assert.Contains("Dicetak oleh : Administrator", text);
                // One print raises cnt_print to 1, both in the table and in the screen's row.
                Assert.Equal(1, Scalar("SELECT cnt_print FROM fa_pyc WHERE pyc_id = @p0", id));
                Assert.Equal(1, Current(frm, "trPycBindingSource", id)["cnt_print"]);
            }
        }

        [Fact]
        public void ValidatedByTheRightHolder_CancelledByAnotherUserThroughFrmSyAuthorize_WrongPasswordRefused()
        {
            string id = Stored(false, "C004", 1000m);
            LogIn("ADMIN");
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                Current(frm, "trPycBindingSource", id);
                // "Yes" confirms the validation and "OK" dismisses the success box.
                var said = Ui.Answer(() => Bar(frm, "Validasi"), "Yes", "OK");
                Assert.Equal(new[] { "Validasi Nota No." + id + "?", "Nota berhasil divalidasi!" }, said);
            }
            Assert.Equal("ADMIN", Scalar("SELECT valid_use_id FROM fa_pyc WHERE pyc_id = @p0", id));

            // Cancelling as SPV goes through frmSyAuthorize, where another user's credentials are
            // given.
            LogIn("SPV");
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                Current(frm, "trPycBindingSource", id);
                var said = Ui.Answer(() => Dialogs.Answer(() => Bar(frm, "Batal"), new Dictionary<string, Func<Form, bool>> {
                    { "frmSyAuthorize", d =>
                        {
                            // The user id is typed in lower case; the wrong password first must
                            // raise a box and keep the dialog open.
                            d.Controls.Find("txtUserId", true)[0].Text = "admin";
                            d.Controls.Find("txtPassword", true)[0].Text = "salah";
                            Dialogs.Click(d, "btnOk");
                            Assert.True(d.Visible);
                            d.Controls.Find("txtPassword", true)[0].Text = "admin";
                            return Dialogs.Click(d, "btnOk");
                        } },
                    { "Form", d => InputBox(d, "salah input") } }), "Yes", "OK", "OK");

                // Three answers: "Yes" to confirm, "OK" for the wrong password and "OK" for the
                // success box.
                Assert.Equal(new[] { "Batal Nota No." + id + "?", "User ID / Password Salah!", "Nota berhasil dibatal!" }, said);
                // is_cancel comes back as a byte.
                Assert.Equal((byte)1, Current(frm, "trPycBindingSource", id)["is_cancel"]);
            }
            // cancel_use_id records the authorizing ADMIN, not the logged-in SPV, together with
            // the typed reason.
            Assert.Equal("ADMIN|salah input", Scalar("SELECT CONCAT_WS('|', cancel_use_id, cancel_reason) FROM fa_pyc WHERE pyc_id = @p0 AND is_cancel = 1", id));
        }

        [Fact]
        public void DeletingAnAdjustmentOfAValidatedPayment_IsRefusedByTheServer_AndTheRowStays()
        {
            string id = Stored(false, "C004", 1000m);
            // One adjustment line is stored before the validation, so it belongs to a validated
            // payment.
            Scalar("INSERT INTO fa_pyc_a (pyc_id, acc_id, remark, amt) VALUES (@p0, '6.110', 'biaya bank', 100)", id);
            Scalar("CALL ValidateTrx('fa_pyc', 'pyc_id', @p0, 'ADMIN', '')", id);
            using (var frm = Shown(id))
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "gridViewAdjust");
                Field<DevExpress.XtraTab.XtraTabControl>(frm, "xtraTabChild").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(frm, "xtraTabPageAdjust");
                view.FocusedRowHandle = 0;
                // Remove on a validated payment raises only the box; the line must stay both in
                // the grid and in the table.
                var said = Ui.Answer(() => Navigator(Field<Control>(frm, "gridControlAdjust"), DevExpress.XtraEditors.NavigatorButtonType.Remove));

                Assert.Equal(new[] { "Nota sudah divalidasi!" }, said);
                Assert.Equal(1, view.RowCount);
                Assert.Equal("6.110", view.GetDataRow(0)["acc_id"]);
            }
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM fa_pyc_a WHERE pyc_id = @p0", id));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TopPaymentIsClearedOnlyAfterValidation_TheServerComputesTheNetAmount(bool typed)
        {
            string id = Stored(true, "C002", 1000m, "GIRO");
            LogIn("ADMIN");
            using (var frm = new frmFaPycTop())
            {
                frm.Show();
                Current(frm, "trPycTopBindingSource", id);
                // Before validation, Pencairan only shows this box and opens no dialog.
                Assert.Equal(new[] { "Validasi terlebih dahulu." }, Ui.Answer(() => Bar(frm, "Pencairan")));

                Scalar("CALL ValidateTrx('fa_pyc_top', 'pyc_id', @p0, 'ADMIN', '')", id);
                // Refresh reloads the list after the change made in SQL, and the payment is made
                // current again afterwards.
                Bar(frm, "Refresh");
                Current(frm, "trPycTopBindingSource", id);
                Dialogs.Answer(() => Bar(frm, "Pencairan"), new Dictionary<string, Func<Form, bool>> {
                    { "frmStat", d =>
                        {
                            Enter(d, "cboStatus", "CAIR");
                            Enter(d, "glueBank", "BCA01");
                            // The fee is either set as a value or typed key by key, following the
                            // two cases of the theory.
                            if (!typed) Enter(d, "txtFee", 2.5m);
                            else
                            {
                                // Bunga's text selected, then the keys 2 . 5 one at a time.
                                var fee = Field<Control>(d, "txtFee").Controls.OfType<TextBox>().Single();
                                fee.Focus();
                                fee.SelectAll();
                                Ui.Type(d, "2.5");
                            }
                            return Dialogs.Click(d, "btnSave");
                        } } });

                // A fee of 2.5 percent on 1000 gives 1000 - 25 = 975 as the net amount.
                Assert.Equal(975m, Current(frm, "trPycTopBindingSource", id)["amt_net"]);
            }
            // date_clear must be set as well, or the row is not found and the scalar is null.
            Assert.Equal("CAIR|BCA01|2.50|975.00", Scalar("SELECT CONCAT_WS('|', status, ban_clear, per_fee, amt_net) FROM fa_pyc_top WHERE pyc_id = @p0 AND date_clear IS NOT NULL", id));
        }

        [Fact]
        public void TopVoucherIsRevisedFromTheReviseDropDown()
        {
            string id = Stored(true, "C002", 1000m, "GIRO");
            Scalar("CALL ValidateTrx('fa_pyc_top', 'pyc_id', @p0, 'ADMIN', '')", id);
            LogIn("ADMIN");
            using (var frm = new frmFaPycTop())
            {
                frm.Show();
                Current(frm, "trPycTopBindingSource", id);
                Func<Control, IEnumerable<ToolStripSplitButton>> splits = null;
                // Split buttons at any depth; the Revisi drop-down holds the Faktur/Voucher item.
                splits = c => c.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripSplitButton>()).Concat(c.Controls.Cast<Control>().SelectMany(splits));
                ToolStripItem voucher = splits(frm).First(b => b.Text == "Revisi").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Faktur/Voucher");
                var said = Ui.Answer(() => Dialogs.Answer(voucher.PerformClick, new Dictionary<string, Func<Form, bool>> {
                    { "Form", d => InputBox(d, "voucher salah") } }), "Yes", "OK");
                Assert.Equal(new[] { "Revisi VOUCHER Nota No." + id + "?", "Nota berhasil direvisi!" }, said);
            }
            // A revision sets is_revise and clears valid_use_id; the IS NULL condition finds the
            // row only then.
            Assert.Equal("1|ADMIN|voucher salah", Scalar("SELECT CONCAT_WS('|', is_revise, revise_use_id, revise_reason) FROM fa_pyc_top WHERE pyc_id = @p0 AND valid_use_id IS NULL", id));
        }

        [Fact]
        public void MethodShowsItsFieldsAndFiltersTheCashBankList()
        {
            LogIn("ADMIN");
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                Bar(frm, "Baru");
                var banks = Field<BindingSource>(frm, "listMsBankCashBindingSource");
                Func<string, DevExpress.XtraLayout.Utils.LayoutVisibility> shown = item => Field<DevExpress.XtraLayout.LayoutControlItem>(frm, item).Visibility;

                // TRANSFER shows the bank field, hides the giro number and lists BANK entries
                // only.
                Enter(frm, "cboMethod", "TRANSFER");
                Assert.Equal(DevExpress.XtraLayout.Utils.LayoutVisibility.Always, shown("layoutControlBan_id"));
                Assert.Equal(DevExpress.XtraLayout.Utils.LayoutVisibility.Never, shown("layoutControlGiro_no"));
                Assert.Equal(new[] { "BANK" }, banks.Cast<DataRowView>().Select(r => r["type"]).Distinct());

                // TUNAI narrows the list to CASH and keeps the bank editor enabled.
                Enter(frm, "cboMethod", "TUNAI");
                Assert.Equal(new[] { "CASH" }, banks.Cast<DataRowView>().Select(r => r["type"]).Distinct());
                Assert.True(Field<Control>(frm, "glueBank").Enabled);

                // ADJUST lists both types, sorted here for the comparison, and disables the bank
                // editor.
                Enter(frm, "cboMethod", "ADJUST");
                Assert.Equal(new[] { "BANK", "CASH" }, banks.Cast<DataRowView>().Select(r => (string)r["type"]).Distinct().OrderBy(t => t));
                Assert.False(Field<Control>(frm, "glueBank").Enabled);
            }
        }

        [Fact]
        public void AdjustPaymentClosesOnlyWhenItsAmountIsZero()
        {
            string id = Stored(false, "C004", 1000m, "ADJUST");
            LogIn("ADMIN");
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                var split = Field<SplitContainerControl>(frm, "splitContainer");
                Bar(frm, "Baru");
                Enter(frm, "cboMethod", "ADJUST");
                // A new ADJUST payment without lines sums to 0, so Tutup closes it without a box
                // and leaves only Panel1.
                Assert.Empty(Ui.Answer(() => Bar(frm, "Tutup")));
                Assert.Equal(SplitPanelVisibility.Panel1, split.PanelVisibility);

                Current(frm, "trPycBindingSource", id);
                Bar(frm, "Lihat");
                // The stored ADJUST payment pays 1000, which is not 0, so closing is refused and
                // Panel2 stays shown.
                Assert.Equal(new[] { "Cara Bayar ADJUST, jumlah harus 0!" }, Ui.Answer(() => Bar(frm, "Tutup")));
                Assert.Equal(SplitPanelVisibility.Panel2, split.PanelVisibility);
            }
        }

        [Fact]
        public void AccountingDateIsStoredApartFromThePaymentDate()
        {
            string id = Stored(false, "C004", 1000m);
            DateTime acc = DateTime.Today.AddDays(-3);
            using (var frm = Shown(id))
            {
                // dateEdit1 holds the accounting date, which is set to three days ago.
                Enter(frm, "dateEdit1", acc);
                Assert.Empty(Ui.Answer(() => Bar(frm, "Simpan")));
            }
            // date stays today while date_acc holds the chosen day, in yyyy-MM-dd form.
            Assert.Equal("1|" + acc.ToString("yyyy-MM-dd"), Scalar("SELECT CONCAT_WS('|', DATE(`date`) = CURDATE(), date_acc) FROM fa_pyc WHERE pyc_id = @p0", id));
        }

        [Fact]
        public void NewPaymentRowWithoutMethod_HidesTheMethodFields_AndListsEveryCashAndBankAccount()
        {
            string id = Stored(false, "C004", 1000m);
            LogIn("ADMIN");
            using (var frm = new frmFaPyc())
            {
                frm.Show();
                Current(frm, "trPycBindingSource", id);
                // Baru while a TUNAI payment is current still starts a row with no method.
                Bar(frm, "Baru");

                Assert.Equal(DevExpress.XtraLayout.Utils.LayoutVisibility.Never, Field<DevExpress.XtraLayout.LayoutControlItem>(frm, "layoutControlBan_id").Visibility);
                Assert.Equal(new[] { "BANK", "CASH" }, Field<BindingSource>(frm, "listMsBankCashBindingSource").Cast<DataRowView>().Select(r => (string)r["type"]).Distinct().OrderBy(t => t));
            }
        }

        [Fact]
        public void ClearingCancelledInTheStatusDialog_SavesNothing()
        {
            string id = Stored(true, "C002", 1000m, "GIRO");
            Scalar("CALL ValidateTrx('fa_pyc_top', 'pyc_id', @p0, 'ADMIN', '')", id);
            // update_by is set to SPV, so any save made as ADMIN would change it.
            Scalar("UPDATE fa_pyc_top SET update_by = 'SPV' WHERE pyc_id = @p0", id);
            LogIn("ADMIN");
            using (var frm = new frmFaPycTop())
            {
                frm.Show();
                Current(frm, "trPycTopBindingSource", id);
                Dialogs.Answer(() => Bar(frm, "Pencairan"), new Dictionary<string, Func<Form, bool>> {
                    { "frmStat", d =>
                        {
                            Enter(d, "cboStatus", "CAIR");
                            return Dialogs.Click(d, "btnCancel");
                        } } });
            }
            // "SPV|" means update_by is unchanged and status is an empty string; a NULL status
            // would be skipped by CONCAT_WS and give "SPV".
            Assert.Equal("SPV|", Scalar("SELECT CONCAT_WS('|', update_by, status) FROM fa_pyc_top WHERE pyc_id = @p0", id));
        }

        // The payment screens hide Hapus: the base form's delete and save are tried on the title screen, which shows it.
        [Fact]
        public void RecordDeletedMeanwhileByAnotherUser_ItsDeleteAndItsSaveAreReportedAsFailed_AndTheRowComesBack()
        {
            // A title row of its own, so deleting it in SQL touches nothing else.
            string title = Unique("TTL-");
            Scalar("INSERT INTO sy_title (mod_id, title, remark) VALUES ('FA', @p0, 'uji')", title);
            LogIn("ADMIN");
            using (var frm = new frmSyTitle("FA"))
            {
                frm.Show();
                var list = Field<BindingSource>(frm, "SyTitleBindingSource");
                list.Position = list.Find("title", title);
                // Deleted in the database after the screen has loaded its list.
                Scalar("DELETE FROM sy_title WHERE mod_id = 'FA' AND title = @p0", title);

                // The confirmation box comes first, then the failure box.
                Assert.Equal(new[] { "Hapus Rekod?", "Rekod sudah diubah atau dihapus user lain!" }, Ui.Answer(() => Bar(frm, "Hapus")));
                // After the failed delete, the row is back in the list.
                Assert.True(list.Find("title", title) >= 0);

                list.Position = list.Find("title", title);
                Bar(frm, "Lihat");
                // Saving a change to the vanished row fails with the same message.
                Enter(frm, "memoEdit2", "diubah");
                Assert.Equal(new[] { "Rekod sudah diubah atau dihapus user lain!" }, Ui.Answer(() => Bar(frm, "Simpan")));
            }
        }
    }
}
