/*
 * Runs the title and user rights screens of module FA against the fa_demo database and checks what
 * they save by querying the tables directly. Each test sets up its own title or user with a unique
 * name, drives the forms through their bar buttons, editors and tick boxes, and then compares the
 * stored rows. Dialogs that a button opens modally are handled by Dialog, which acts on them from
 * inside their own message loop. The shared _system settings are set again before every test.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using MySql.Data.MySqlClient;
using sybevan;
using sybevan.Forms;
using Xunit;

namespace Tests
{
    // The rights screens as a module program opens them after login (module FA on fa_demo), each on its own title or user.
    public class RightsTests
    {
        const string Db = "server=127.0.0.1;port=3308;user id=sybevan;password=sybevan;database=fa_demo";

        /// <summary>
        /// xUnit builds a new instance for each test, so the _system connection settings are reset
        /// before every test; they are all assigned before CreateConnection, which comes last.
        /// </summary>
        public RightsTests()
        {
            _system.serverIP = "127.0.0.1"; _system.serverPort = "3308";
            _system.cDbUser = "sybevan"; _system.cDbPwd = "sybevan";
            _system.cDbNameBase = _system.cDbName = "fa_demo"; _system.ModulId = "FA";
            _system.CreateConnection();
        }

        static object Scalar(string sql, params object[] args) => Sql.Scalar(Db, sql, args);

        /// <summary>
        /// Keeps the last eight digits of the tick count, so names run from prefix + "0" to prefix
        /// + "99999999", and each test gets rows no earlier run has used.
        /// </summary>
        static string Unique(string prefix) { return prefix + DateTime.Now.Ticks % 100000000; }

        /// <summary>
        /// Inserts a title for module FA with remark 'uji'; the undo test relies on that stored
        /// remark.
        /// </summary>
        static string NewTitle()
        {
            string title = Unique("TTL-");
            Scalar("INSERT INTO sy_title (mod_id, title, remark) VALUES ('FA', @p0, 'uji')", title);
            return title;
        }

        static T Field<T>(object o, string name) => Ui.Field<T>(o, name);

        // Clicks the bar button with this caption, as the user does.
        static void Bar(Form f, string caption)
        {
            // find is declared as null first so the lambda can call itself: it checks the
            // ToolStrips directly inside a control, then goes depth-first through the child
            // controls. The '&' mnemonic marks are dropped before comparing captions. If no item
            // matches, find returns null and PerformClick throws a NullReferenceException.
            Func<Control, ToolStripItem> find = null;
            find = c => c.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Text.Replace("&", "") == caption)
                ?? c.Controls.Cast<Control>().Select(find).FirstOrDefault(i => i != null);
            find(f).PerformClick();
        }

        // frmSyTitle of module FA, showing this title.
        static frmSyTitle Shown(string title)
        {
            var frm = new frmSyTitle("FA");
            frm.Show();
            // Find returns the index of the row whose title column equals the name, and setting
            // Position makes that row current before "Lihat" is clicked.
            var list = Field<BindingSource>(frm, "SyTitleBindingSource");
            list.Position = list.Find("title", title);
            Bar(frm, "Lihat");
            return frm;
        }

        // Types into an editor as the user does: the field is entered (leaving the one before it) and its text replaced.
        static void Type(Form f, string edit, string text)
        {
            Control c = Field<Control>(f, edit);
            c.Focus();
            c.Text = text;
        }

        // Focuses the cell of the key's node in the field's column and, with press, presses Space there (a tick box flips).
        static object Tick(Form f, string key, string field, bool press = true)
        {
            TreeList tree = Field<TreeList>(f, "treeList1");
            // Single throws unless the tree holds exactly one DataGridView. The loop moves the
            // grid's current cell over every cell and relies on the tree's focused column and node
            // following it, until both the field and the key match.
            DataGridView grid = tree.Controls.OfType<DataGridView>().Single();
            for (int row = 0; row < grid.Rows.Count; row++)
                for (int col = 0; col < grid.Columns.Count; col++)
                {
                    grid.CurrentCell = grid.Rows[row].Cells[col];
                    if (tree.FocusedColumn.FieldName != field || !Equals(tree.FocusedNode.GetValue(tree.KeyFieldName), key)) continue;
                    // OnKeyDown is protected, so reflection is the only way to raise it here; it
                    // delivers Space to the grid as a key press would.
                    if (press) typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Space) });
                    // Commits the editor's value to the node before it is read, so the returned
                    // value already reflects the flip. The tests compare it with longs, such as
                    // 1L.
                    tree.PostEditor();
                    return tree.FocusedNode.GetValue(field);
                }
            // Reached only when no cell matches both the key and the field.
            throw new ArgumentException(key + " " + field);
        }

        // Opens a dialog with open(); act runs on it once it is shown (a failure closes it and is raised after).
        static void Dialog(Action open, Action<Form> act)
        {
            Exception failed = null;
            // A Windows Forms timer ticks on the UI thread. While open() is blocked showing a
            // modal dialog, the dialog's own message loop runs these ticks, polling every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (d == null) return;
                // The timer is stopped before act runs, so act runs at most once, even if it opens
                // further modal forms.
                timer.Stop();
                // Closing the dialog on failure lets open() return instead of waiting for a user.
                try { act(d); } catch (Exception ex) { failed = ex; d.Close(); }
            };
            timer.Start();
            // If open() returns without any modal form appearing, act never runs and the timer is
            // disposed unused.
            try { open(); } finally { timer.Stop(); timer.Dispose(); }
            if (failed != null) throw new Exception("Dialog", failed);
        }

        [Fact]
        public void RightsButtonsWithNoTitleRow_OpenNothing()
        {
            using (var frm = new frmSyTitle("ZZ"))
            {
                frm.Show();
                Bar(frm, "Lihat");
                // Each click must open no dialog. If one does appear, act fails its assertion, the
                // dialog is closed, and Dialog throws.
                foreach (string button in new[] { "simpleButtonMenu", "simpleButton2", "simpleButtonJurnal" })
                    Dialog(() => Field<Button>(frm, button).PerformClick(), d => Assert.True(false, button + " membuka " + d.Text));
            }
        }

        [Fact]
        public void TitleAddedThroughFrmSyTitle_IsSavedForTheModule()
        {
            string title = Unique("TTL-");
            using (var frm = new frmSyTitle("FA"))
            {
                frm.Show();
                Bar(frm, "Baru");
                // "Baru" must add a new row and make it the current row of the binding source.
                Assert.Equal(DataRowState.Added, ((DataRowView)Field<BindingSource>(frm, "SyTitleBindingSource").Current).Row.RowState);
                Type(frm, "use_idTextEdit", title);
                Type(frm, "memoEdit2", "jabatan uji");
                // Entering the title field again moves focus out of memoEdit2, so its remark is
                // committed before "Simpan".
                Type(frm, "use_idTextEdit", title);
                Bar(frm, "Simpan");
            }
            Assert.Equal("jabatan uji", Scalar("SELECT remark FROM sy_title WHERE mod_id = 'FA' AND title = @p0", title));
        }

        [Fact]
        public void TitleIsDeleted_UnlessAUserHoldsIt()
        {
            string title = NewTitle();
            using (var frm = new frmSyTitle("FA"))
            {
                frm.Show();
                var list = Field<BindingSource>(frm, "SyTitleBindingSource");
                list.Position = list.Find("title", title);
                Ui.Answer(() => Bar(frm, "Hapus"), "OK");
                // The new title is held by no user, so deleting it removes it from sy_title.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM sy_title WHERE title = @p0", title)));

                // SUPERVISOR is expected to be held by a user in fa_demo. Deleting it must show
                // the message asserted below and leave the row both in the table and in the list.
                list.Position = list.Find("title", "SUPERVISOR");
                var said = Ui.Answer(() => Bar(frm, "Hapus"), "OK", "OK");
                Assert.Contains("Jabatan masih dipakai user!", said[1]);
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM sy_title WHERE title = 'SUPERVISOR'")));
                Assert.True(list.Find("title", "SUPERVISOR") >= 0);
            }
        }

        [Fact]
        public void UndoWithTheCursorStillInTheRemark_ShowsAndKeepsTheStoredRemark()
        {
            string title = NewTitle();
            using (var frm = Shown(title))
            {
                // Focus stays in memoEdit2 when "Undo" is clicked, so the undo must discard text
                // that is still being edited there.
                Type(frm, "memoEdit2", "diketik");
                Bar(frm, "Undo");
                Assert.Equal("uji", Field<Control>(frm, "memoEdit2").Text);
                Bar(frm, "Simpan");
            }
            Assert.Equal("uji", Scalar("SELECT remark FROM sy_title WHERE mod_id = 'FA' AND title = @p0", title));
        }

        [Fact]
        public void TitleAddedInTheDatabase_AppearsAfterRefresh()
        {
            using (var frm = new frmSyTitle("FA"))
            {
                frm.Show();
                string title = NewTitle();
                var list = Field<BindingSource>(frm, "SyTitleBindingSource");
                // The title was inserted after the form loaded its data, so the form must not find
                // it until "Refresh" reloads.
                Assert.True(list.Find("title", title) < 0);
                Bar(frm, "Refresh");
                Assert.True(list.Find("title", title) >= 0);
            }
        }

        [Fact]
        public void MenuRightTickedAndSavedForATitle_GivesItsUserReadAccess()
        {
            string title = NewTitle(), user = Unique("USR-");
            Scalar("INSERT INTO sy_user (use_id, use_name, pwd) VALUES (@p0, 'uji', SHA2('x', 256))", user);
            Scalar("INSERT INTO sy_user_module (use_id, mod_id, title) VALUES (@p0, 'FA', @p1)", user, title);
            // The user's title is loaded into _system, so GetReadAccess with a single argument
            // answers for this user in FA.
            _system.UserTitle = _system.GetUserTitle("FA", user);
            Assert.False(_system.GetReadAccess("PYC-ADJ"));

            using (var frm = Shown(title))
            {
                Dialog(() => Field<Button>(frm, "simpleButtonMenu").PerformClick(), d =>
                {
                    // The dialog caption is built as "Hak Akses Menu " + title + " - FA", for
                    // example "Hak Akses Menu TTL-12345678 - FA".
                    Assert.Equal("Hak Akses Menu " + title + " - FA", d.Text);
                    Assert.Equal(1L, Tick(d, "PYC-ADJ", "can_select"));
                    Bar(d, "Simpan");
                    Bar(d, "Tutup");
                });
            }
            // The right saved in the dialog must be read back through the same _system state that
            // was false before.
            Assert.True(_system.GetReadAccess("PYC-ADJ"));
        }

        [Fact]
        public void TickIsRefusedWhereTheMenuDoesNotOfferTheRight()
        {
            string title = NewTitle();
            using (var frm = new frmSyTitleMenu("FA", title))
            {
                frm.Show();
                // Space on can_select of PYC-AUTH must leave it at 0, while the same key on
                // can_execute turns that one to 1.
                Assert.Equal(0L, Tick(frm, "PYC-AUTH", "can_select"));
                Assert.Equal(1L, Tick(frm, "PYC-AUTH", "can_execute"));
                Bar(frm, "Simpan");
            }
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT can_select FROM sy_title_menu WHERE title = @p0 AND mnu_id = 'PYC-AUTH'", title)));
            // After the save, can_select is still 0, yet read access is expected through the
            // overload that takes the module and title.
            Assert.True(_system.GetReadAccess("PYC-AUTH", "FA", title));
        }

        [Fact]
        public void CancelReturnsTicksToTheirSavedState()
        {
            string title = NewTitle();
            using (var frm = new frmSyTitleMenu("FA", title))
            {
                frm.Show();
                // Traced: the first tick turns can_select on, "Simpan" stores 1, the next tick
                // gives 0 and can_print gives 1. "Batal" must bring back the saved 1 and 0.
                Tick(frm, "PYC", "can_select");
                Bar(frm, "Simpan");
                Assert.Equal(0L, Tick(frm, "PYC", "can_select"));
                Assert.Equal(1L, Tick(frm, "PYC", "can_print"));
                Bar(frm, "Batal");
                // With press false, Tick only reads the cell, so the values after "Batal" are seen
                // unchanged.
                Assert.Equal(1L, Tick(frm, "PYC", "can_select", false));
                Assert.Equal(0L, Tick(frm, "PYC", "can_print", false));
                Bar(frm, "Simpan");
            }
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT can_select FROM sy_title_menu WHERE title = @p0 AND mnu_id = 'PYC'", title)));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT can_print FROM sy_title_menu WHERE title = @p0 AND mnu_id = 'PYC'", title)));
        }

        [Fact]
        public void UserRightSavedThroughFrmSyUserMenu()
        {
            string user = Unique("USR-");
            Scalar("INSERT INTO sy_user (use_id, use_name, pwd) VALUES (@p0, 'uji', SHA2('x', 256))", user);
            // frmSyUserMenu takes the user first and the module second, the reverse order from the
            // title forms.
            using (var frm = new frmSyUserMenu(user, "FA"))
            {
                frm.Show();
                Assert.Equal(1L, Tick(frm, "PYT-CLEAR", "can_execute"));
                Bar(frm, "Simpan");
                Bar(frm, "Tutup");
            }
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT can_execute FROM sy_user_menu WHERE use_id = @p0 AND mod_id = 'FA' AND mnu_id = 'PYT-CLEAR'", user)));
        }

        [Fact]
        public void ReportAndJournalRightsSavedFromFrmSyTitle_AreReadBack()
        {
            string title = NewTitle();
            using (var frm = Shown(title))
            {
                Dialog(() => Field<Button>(frm, "simpleButton2").PerformClick(), d =>
                {
                    Assert.Equal("Hak Akses Laporan " + title + " - FA", d.Text);
                    Assert.Equal(1L, Tick(d, "PYC", "can_print"));
                    Bar(d, "Simpan");
                    Bar(d, "Tutup");
                });
                Dialog(() => Field<Button>(frm, "simpleButtonJurnal").PerformClick(), d =>
                {
                    Assert.Equal("Hak Akses Jurnal " + title + " - FA", d.Text);
                    Assert.Equal(1L, Tick(d, "KM", "can_update"));
                    Bar(d, "Simpan");
                    Bar(d, "Tutup");
                });
            }
            // Fresh report and journal forms reload the saved rights. can_select of KM staying 0
            // shows that only the ticked column changed.
            using (var frm = new frmSyTitleReport("FA", title))
            using (var jur = new frmSyTitleJurnal("FA", title))
            {
                frm.Show();
                jur.Show();
                Assert.Equal(1L, Tick(frm, "PYC", "can_print", false));
                Assert.Equal(1L, Tick(jur, "KM", "can_update", false));
                Assert.Equal(0L, Tick(jur, "KM", "can_select", false));
            }
        }
    }
}
