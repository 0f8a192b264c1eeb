/*
 * Drives the core's grid controls, editors and master-detail base forms on real windows against
 * fa_demo, wired the way a module's screens wire them. Each grid gets a DataSource, a view, its
 * view field and MyUpdateEvent/MyRejectEvent handlers bound to a table adapter. It is then hosted
 * on a shown form and operated through focus, cell values, key presses or navigator buttons. The
 * assertions check both the grid's rows and what the database holds, read by Scalar on a separate
 * connection. Test payments come from NewPayment with random ids. The master-detail cases use
 * small subclasses of the base forms that supply the list grid, the bars and the save and reject
 * methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using GridLookUpEdit_MultiAutoSearch;
using MySql.Data.MySqlClient;
using sybevan;
using sybevan.BaseClasses;
using sybevan.BaseForms;
using sybevan.DataSets;
using sybevan.DataSets.sybevanDataSetTableAdapters;
using Xunit;

namespace Tests
{
    // The core's grids, editors, auto-search grid and master-detail base form as a module's form uses them, on fa_demo.
    public class GridTests
    {
        /// <summary>
        /// Separate connection used by Scalar for setup and checks.
        /// </summary>
        const string Db = "server=127.0.0.1;port=3308;user id=sybevan;password=sybevan;database=fa_demo";

        /// <summary>
        /// Runs before every fact, since xUnit makes a new instance for each one.
        /// </summary>
        public GridTests()
        {
            _system.serverIP = "127.0.0.1"; _system.serverPort = "3308";
            _system.cDbUser = "sybevan"; _system.cDbPwd = "sybevan";
            _system.cDbNameBase = _system.cDbName = "fa_demo"; _system.ModulId = "FA";
            _system.CreateConnection();
        }

        static object Scalar(string sql, params object[] args) => Sql.Scalar(Db, sql, args);

        /// <summary>
        /// Ten hex characters of a new GUID, so prefix GRD- gives fourteen characters; callers that
        /// need shorter ids take Substring(0, 6).
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        // A payment of module FA for customer C001; a validated one can no longer be changed or deleted.
        static string NewPayment(bool validated)
        {
            string id = Unique("GRD-");
            // IF(@p1, NOW(), NULL) sets valid_date only for a validated payment, and once it is
            // set the server refuses to change or delete the payment.
            Scalar("INSERT INTO fa_pyc (pyc_id, mod_id, cus_id, valid_date) VALUES (@p0, 'FA', 'C001', IF(@p1, NOW(), NULL))", id, validated);
            return id;
        }

        static GridColumn Col(GridView view, string field)
        {
            // A VisibleIndex equal to the current count appends the column after those already
            // added.
            var c = new GridColumn { FieldName = field, Visible = true, VisibleIndex = view.Columns.Count };
            view.Columns.Add(c);
            return c;
        }

        static int Handle(GridView view, string field, object value)
        {
            // Searches the visible handles in order; a row that is filtered out or was never
            // loaded makes it throw instead of returning a wrong handle.
            for (int h = 0; h < view.RowCount; h++) if (Equals(view.GetDataRow(h)[field], value)) return h;
            throw new ArgumentException(value + " not shown");
        }

        // A key pressed in a grid as the user presses it.
        internal static void Press(GridControl grid, Keys keys)
        {
            // The key goes to the grid's one DataGridView child; Single throws if there is none or
            // more than one.
            DataGridView g = grid.Controls.OfType<DataGridView>().Single();
            // OnKeyDown is protected, so reflection calls it directly, which raises the KeyDown
            // handlers without needing keyboard focus.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new KeyEventArgs(keys) });
        }

        static Form Host(params Control[] controls)
        {
            var f = new Form();
            f.Controls.AddRange(controls);
            // Showing the form creates the handles and binds the data, and DoEvents lets that
            // finish before the test reads rows.
            f.Show();
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void CustomGridControl_KeepsTheRowsWhoseSecondColumnHoldsTheTypedText()
        {
            string stamp = Unique("");
            // Both names hold the stamp, so only these two rows can match the typed text; the ids
            // use six of its characters.
            Scalar("INSERT INTO ms_customer (cus_id, cus_name) VALUES (@p0, @p1), (@p2, @p3)", "GRA" + stamp.Substring(0, 6), "Toko Melati " + stamp,
                "GRB" + stamp.Substring(0, 6), "Bengkel Mawar " + stamp);
            var ds = new sybevanDataSet();
            new ListMsCusFaTableAdapter().Fill(ds.ListMsCusFa);
            var grid = new CustomGridControl { Dock = DockStyle.Fill, DataSource = ds.ListMsCusFa };
            var view = Assert.IsType<CustomGridView>(grid.MainView);
            Col(view, "cus_id"); Col(view, "cus_name");
            view.OptionsView.ShowAutoFilterRow = true;
            // A lookup showing the grid's view: the text typed into it filters the view.
            var lookup = new GridLookUpEdit { Dock = DockStyle.Top };
            lookup.Properties.DataSource = ds.ListMsCusFa; lookup.Properties.DisplayMember = lookup.Properties.ValueMember = "cus_id";
            lookup.Properties.View = view;
            using (Form f = Host(grid, lookup))
            {
                // The editor's button opens its popup, which holds the search box.
                lookup.Controls.OfType<Button>().Single().PerformClick();
                Form popup = Application.OpenForms.OfType<DevExpress.XtraEditors.Popup.PopupGridLookUpEditForm>().Single();
                // Lowercase text still matches the first inserted name, so the filter ignores case
                // and searches cus_name, the second column.
                popup.Controls.OfType<TextBox>().Single().Text = "melati " + stamp;
                // Only the first customer's id remains, because the second name lacks the typed
                // word.
                Assert.Equal(new object[] { "GRA" + stamp.Substring(0, 6) }, Enumerable.Range(0, view.RowCount).Select(h => view.GetDataRow(h)["cus_id"]));
                // GetExtraFilterText keeps the text as it was typed.
                Assert.Equal("melati " + stamp, view.GetExtraFilterText);
                popup.Close();
            }
        }

        [Fact]
        public void MWgridB_SavesTheCommittedRow_AndMarksARefusedOne()
        {
            string id = NewPayment(false), refNo = Unique("R");
            var ds = new sybevanDataSet();
            var adapter = new FaPycTableAdapter();
            adapter.Fill(ds.FaPyc, "FA");
            // The grid and the view are set up as the screens set them: MainView and _gridViewB
            // hold the same view.
            var grid = new MWgridB { Dock = DockStyle.Fill, DataSource = new BindingSource(ds, "FaPyc") };
            var view = new GridView();
            grid.MainView = view;
            grid._gridViewB = view;
            Col(view, "pyc_id"); GridColumn cus = Col(view, "cus_id"), reference = Col(view, "ref_no");
            // Committing a row raises MyUpdateEvent, which here saves through the adapter.
            grid.MyUpdateEvent += (s, e) => adapter.Update(ds.FaPyc);
            using (Form f = Host(grid))
            {
                int h = Handle(view, "pyc_id", id);
                view.FocusedRowHandle = h;
                view.SetRowCellValue(h, reference, refNo);
                // Committing the row saves it, so the new reference is in the database at once.
                view.UpdateCurrentRow();
                Assert.Equal(refNo, Scalar("SELECT ref_no FROM fa_pyc WHERE pyc_id = @p0", id));

                // The server refuses an empty customer.
                view.SetRowCellValue(h, cus, "");
                view.UpdateCurrentRow();
                // The refusal's text is kept as the row's error, and the database keeps the old
                // customer.
                Assert.Equal("Pelanggan harus diisi!", view.GetDataRow(h).RowError);
                Assert.Equal("C001", Scalar("SELECT cus_id FROM fa_pyc WHERE pyc_id = @p0", id));
            }
        }

        [Fact]
        public void AgridD_CtrlDelete_DeletesTheLineAndSavesIt()
        {
            string id = NewPayment(false);
            // One line under the payment, so the count below drops from one to zero.
            Scalar("INSERT INTO fa_pyc_a (pyc_id, acc_id, amt) VALUES (@p0, '110.1', 5000)", id);
            var ds = new sybevanDataSet();
            var adapter = new FaPycATableAdapter();
            adapter.Fill(ds.FaPycA);
            var grid = new AgridD { Dock = DockStyle.Fill, DataSource = new BindingSource(ds, "FaPycA") };
            var view = new GridView();
            grid.MainView = view;
            grid._GridViewD = view;
            grid.MyUpdateEvent += (s, e) => adapter.Update(ds.FaPycA);
            using (Form f = Host(grid))
            {
                view.FocusedRowHandle = Handle(view, "pyc_id", id);
                // Ctrl+Delete removes the focused line and saves at once; COUNT(*) comes back as a
                // long.
                Press(grid, Keys.Control | Keys.Delete);
                Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM fa_pyc_a WHERE pyc_id = @p0", id));
            }
        }

        // Clicks a button of the grid's embedded navigator.
        static void Navigator(GridControl grid, NavigatorButtonType type)
        {
            // Navigator buttons are told apart by the ButtonType on their Tag, not by their
            // position.
            grid.EmbeddedNavigator.Controls.OfType<Button>().First(b => ((NavigatorButtonBase)b.Tag).ButtonType == type).PerformClick();
        }

        // The lines of a validated payment, in a detail grid that saves and rejects them as the payment screen does;
        // the server refuses to change or delete them.
        static string ValidatedLines(sybevanDataSet ds, out FaPycATableAdapter adapter)
        {
            // The lines go in while the payment is unvalidated; once valid_date is set, the server
            // refuses changes to them.
            string id = NewPayment(false);
            Scalar("INSERT INTO fa_pyc_a (pyc_id, acc_id, amt) VALUES (@p0, '110.1', 5000), (@p0, '110.2', 7000)", id);
            Scalar("UPDATE fa_pyc SET valid_date = NOW() WHERE pyc_id = @p0", id);
            adapter = new FaPycATableAdapter();
            // The table is filled after validation, so the grid starts with unchanged rows.
            adapter.Fill(ds.FaPycA);
            return id;
        }

        // The payment's last line is deleted and the server refuses: the line is back unchanged. A refused edit of the
        // line still focused then keeps its value and shows the server's text.
        static void RefusedDeleteThenRefusedEdit(GridControl grid, GridView view, string id, Action delete)
        {
            GridColumn amt = Col(view, "amt");
            using (Form f = Host(grid))
            {
                // The filter leaves just this payment's two lines, so handle 1 is its last line.
                view.ActiveFilterString = "pyc_id = '" + id + "'";
                view.FocusedRowHandle = 1;
                Assert.Equal(new[] { "Nota sudah divalidasi!" }, Ui.Answer(delete));
                Assert.Equal(2, view.RowCount);
                // The refused delete is rejected through MyRejectEvent, so both lines are shown
                // again and this one is Unchanged.
                Assert.Equal(DataRowState.Unchanged, view.GetDataRow(1).RowState);

                int h = view.FocusedRowHandle;
                view.SetRowCellValue(h, amt, 9000m);
                // The refused save shows no message; the server's text goes to the row's error
                // instead, and the typed 9000 stays in the cell.
                Assert.Empty(Ui.Answer(() => view.UpdateCurrentRow()));
                Assert.Equal("Nota sudah divalidasi!", view.GetDataRow(h).RowError);
                Assert.Equal(9000m, view.GetDataRow(h)["amt"]);
                // The row errors are cleared before the form is closed and disposed.
                for (int i = 0; i < view.RowCount; i++) view.GetDataRow(i).ClearErrors();
            }
            // The database still holds both original amounts.
            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM fa_pyc_a WHERE pyc_id = @p0 AND amt IN (5000, 7000)", id));
            // valid_date is cleared first because the server refuses to delete a validated
            // payment.
            Scalar("UPDATE fa_pyc SET valid_date = NULL WHERE pyc_id = @p0; DELETE FROM fa_pyc WHERE pyc_id = @p0", id);
        }

        [Fact]
        public void MWgridD_CtrlDeleteRefused_BringsTheLineBack_AndALaterRefusedEditKeepsItsError()
        {
            var ds = new sybevanDataSet();
            FaPycATableAdapter adapter;
            string id = ValidatedLines(ds, out adapter);
            var grid = new MWgridD { Dock = DockStyle.Fill, DataSource = new BindingSource(ds, "FaPycA") };
            var view = new GridView();
            grid.MainView = view;
            grid._GridViewD = view;
            grid.MyUpdateEvent += (s, e) => adapter.Update(ds.FaPycA);
            // Reject drops the grid's unsaved changes, which brings a refused deletion back.
            grid.MyRejectEvent += (s, e) => ds.FaPycA.RejectChanges();
            RefusedDeleteThenRefusedEdit(grid, view, id, () => Press(grid, Keys.Control | Keys.Delete));
        }

        [Fact]
        public void MWgridDetailAdv_RemoveRefused_BringsTheLineBack_AndALaterRefusedEditKeepsItsError()
        {
            var ds = new sybevanDataSet();
            FaPycATableAdapter adapter;
            string id = ValidatedLines(ds, out adapter);
            var grid = new MWgridDetailAdv { Dock = DockStyle.Fill, DataSource = new BindingSource(ds, "FaPycA") };
            var view = new AdvBandedGridView();
            grid.MainView = view;
            grid._GridViewD = view;
            grid.MyUpdateEvent += (s, e) => adapter.Update(ds.FaPycA);
            grid.MyRejectEvent += (s, e) => ds.FaPycA.RejectChanges();
            // The same scenario with the banded view, using the navigator's Remove button instead
            // of Ctrl+Delete.
            RefusedDeleteThenRefusedEdit(grid, view, id, () => Navigator(grid, NavigatorButtonType.Remove));
        }

        [Fact]
        public void MWgridDetailAdv_EndEditOnTheNewItemRow_DoesNothing()
        {
            var ds = new sybevanDataSet();
            var grid = new MWgridDetailAdv { Dock = DockStyle.Fill, DataSource = new BindingSource(ds, "FaPycA") };
            var view = new AdvBandedGridView();
            grid.MainView = view;
            grid._GridViewD = view;
            Col(view, "acc_id");
            // A local row only; AcceptChanges makes it Unchanged, so any added row would show in
            // RowCount.
            ds.FaPycA.Rows.Add("GRD-", "110.1", null, 0m);
            ds.FaPycA.AcceptChanges();
            using (Form f = Host(grid))
            {
                view.FocusedRowHandle = 0;
                // Down from the only row moves focus to the new item row, whose handle is
                // negative.
                Press(grid, Keys.Down);
                Assert.True(view.FocusedRowHandle < 0);
                Navigator(grid, NavigatorButtonType.EndEdit);
                // EndEdit there adds no row, and the one accepted row remains.
                Assert.Equal(1, view.RowCount);
            }
        }

        [Fact]
        public void ReadOnlyDetailGrids_NavigatorRemove_DeletesNothing()
        {
            string id = NewPayment(false);
            Scalar("INSERT INTO fa_pyc_a (pyc_id, acc_id, amt) VALUES (@p0, '110.1', 5000)", id);
            var ds = new sybevanDataSet();
            var adapter = new FaPycATableAdapter();
            adapter.Fill(ds.FaPycA);
            // Both grids are read-only over the same table, and each Remove below must leave the
            // line in place.
            var d = new MWgridD { Dock = DockStyle.Fill, DataSource = new BindingSource(ds, "FaPycA"), _readOnly = true };
            var a = new AgridD { Dock = DockStyle.Fill, DataSource = new BindingSource(ds, "FaPycA"), _readOnly = true };
            var dView = new GridView(); d.MainView = dView; d._GridViewD = dView;
            var aView = new GridView(); a.MainView = aView; a._GridViewD = aView;
            d.MyUpdateEvent += (s, e) => adapter.Update(ds.FaPycA);
            a.MyUpdateEvent += (s, e) => adapter.Update(ds.FaPycA);
            using (Form f = Host(d, a))
            {
                dView.FocusedRowHandle = Handle(dView, "pyc_id", id);
                Navigator(d, NavigatorButtonType.Remove);
                Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM fa_pyc_a WHERE pyc_id = @p0", id));
                aView.FocusedRowHandle = Handle(aView, "pyc_id", id);
                Navigator(a, NavigatorButtonType.Remove);
                Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM fa_pyc_a WHERE pyc_id = @p0", id));
                // No pending deletion is left in the dataset either.
                Assert.Null(ds.FaPycA.GetChanges());
            }
            Scalar("DELETE FROM fa_pyc WHERE pyc_id = @p0", id);
        }

        // A module's payment screen on the master-detail base form: the list in the first panel, its bars calling the
        // base's handlers; saving writes the payments, rejecting drops what is not saved.
        class PaymentForm : frmMasterDetailMax
        {
            /// <summary>
            /// Field initialisers run before the constructor, so the dataset and adapter exist when
            /// it fills.
            /// </summary>
            public readonly sybevanDataSet Ds = new sybevanDataSet();
            readonly FaPycTableAdapter adapter = new FaPycTableAdapter();

            public PaymentForm()
            {
                // The rows of module FA are loaded before the binding source and list grid are
                // built on them.
                adapter.Fill(Ds.FaPyc, "FA");
                _bindingSourceParent = new BindingSource(Ds, "FaPyc");
                _gridviewList = new GridView();
                splitContainer.Panel1.Controls.Add(new GridControl { Dock = DockStyle.Fill, MainView = _gridviewList, DataSource = _bindingSourceParent });
                // The detail grid gets the list view as _GridViewP.
                splitContainerControlList.Panel2.Controls.Add(new MWgridDetailAdv { Dock = DockStyle.Fill, _GridViewP = _gridviewList });
                _barList = new Bar(); _barDetail = new Bar();
                // The base's FormLoadEvent runs only once the form is shown, after all the fields
                // above are set.
                Load += (s, e) => FormLoadEvent();
            }
            public SplitPanelVisibility Panels { get { return splitContainer.PanelVisibility; } }
            public DataRow Current { get { return ((DataRowView)_bindingSourceParent.Current).Row; } }
            /// <summary>
            /// The base form's save and reject call these, which save or drop the payment headers.
            /// </summary>
            protected override void MyUpdateChanges() { adapter.Update(Ds.FaPyc); }
            protected override void MyRejectChanges() { Ds.FaPyc.RejectChanges(); }
        }

        [Fact]
        public void MasterDetailForm_InsertsADatedRecordAndSavesIt()
        {
            string id = Unique("GRD-");
            using (var frm = new PaymentForm())
            {
                frm.Show();
                // Insert switches to the detail panel with a new Added row.
                frm.ButtonInsert_Click(null, null);
                Assert.Equal(SplitPanelVisibility.Panel2, frm.Panels);
                Assert.Equal(DataRowState.Added, frm.Current.RowState);
                frm.Current["pyc_id"] = id; frm.Current["cus_id"] = "C002";
                // The save question is answered No, so the form goes back to the list instead of
                // starting another record.
                Assert.Equal(new[] { "Record Sudah Disimpan! Tambah Record Baru!?" }, Ui.Answer(() => frm.ButtonSave_Click(null, null), "No"));
                Assert.Equal(SplitPanelVisibility.Panel1, frm.Panels);
                // The test never set the date, yet the saved row carries today's date.
                Assert.Equal(DateTime.Today, Convert.ToDateTime(Scalar("SELECT DATE(`date`) FROM fa_pyc WHERE pyc_id = @p0 AND mod_id = 'FA'", id)));
            }
        }

        [Fact]
        public void MasterDetailForm_RefusedDelete_RestoresTheRecord()
        {
            string id = NewPayment(true);
            using (var frm = new PaymentForm())
            {
                frm.Show();
                // Find gives the position of the validated payment, which is made current for the
                // delete.
                frm._bindingSourceParent.Position = frm._bindingSourceParent.Find("pyc_id", id);
                // The server refuses, and the answer OK closes its message.
                Assert.Equal(new[] { "Nota sudah divalidasi!" }, Ui.Answer(() => frm.ButtonDelete_Click(null, null), "OK"));
                Assert.Equal(id, frm.Current["pyc_id"]);
                // The row is restored as Unchanged and stays in the database.
                Assert.Equal(DataRowState.Unchanged, frm.Current.RowState);
                Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM fa_pyc WHERE pyc_id = @p0", id));
            }
        }

        // The same screen on the variant without a navigator panel. It has no detail grid, so the list's Tag stays null.
        class WsPaymentForm : frmMasterDetailWsMax
        {
            public readonly sybevanDataSet Ds = new sybevanDataSet();
            readonly FaPycTableAdapter adapter = new FaPycTableAdapter();
            /// <summary>
            /// Set by mPrint, so the test can tell that the print step ran.
            /// </summary>
            public bool Printed;

            public WsPaymentForm()
            {
                adapter.Fill(Ds.FaPyc, "FA");
                _bindingSourceParent = new BindingSource(Ds, "FaPyc");
                _gridviewList = new GridView();
                splitContainer.Panel1.Controls.Add(new GridControl { Dock = DockStyle.Fill, MainView = _gridviewList, DataSource = _bindingSourceParent });
                _barList = new Bar(); _barDetail = new Bar();
                Load += (s, e) => FormLoadEvent();
            }
            public SplitPanelVisibility Panels { get { return splitContainer.PanelVisibility; } }
            public DataRow Current { get { return ((DataRowView)_bindingSourceParent.Current).Row; } }
            protected override void MyUpdateChanges() { adapter.Update(Ds.FaPyc); }
            protected override void MyRejectChanges() { Ds.FaPyc.RejectChanges(); }
            protected override void mPrint() { Printed = true; }
        }

        [Fact]
        public void MasterDetailForms_WithoutADetailGrid_SaveAndSavePrintFinish()
        {
            string id = Unique("GRD-"), id2 = Unique("GRD-");
            try
            {
                using (var frm = new WsPaymentForm())
                {
                    frm.Show();
                    frm.ButtonInsert_Click(null, null);
                    frm.Current["pyc_id"] = id; frm.Current["cus_id"] = "C002";
                    // Save-and-print saves, prints and returns to the list without asking a
                    // question.
                    frm.ButtonSavePrint_Click(null, null);
                    Assert.True(frm.Printed);
                    Assert.Equal(SplitPanelVisibility.Panel1, frm.Panels);
                }
                using (var frm = new PaymentForm())
                {
                    frm.Show();
                    // Clearing the Tag makes the form behave as if it had no detail grid.
                    frm._gridviewList.Tag = null;
                    frm.ButtonInsert_Click(null, null);
                    frm.Current["pyc_id"] = id2; frm.Current["cus_id"] = "C002";
                    Assert.Equal(new[] { "Record Sudah Disimpan! Tambah Record Baru!?" }, Ui.Answer(() => frm.ButtonSave_Click(null, null), "No"));
                    Assert.Equal(SplitPanelVisibility.Panel1, frm.Panels);
                }
                // Both records were saved; the finally removes them even when an assertion fails.
                Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM fa_pyc WHERE pyc_id IN (@p0, @p1)", id, id2));
            }
            finally { Scalar("DELETE FROM fa_pyc WHERE pyc_id IN (@p0, @p1)", id, id2); }
        }

        [Fact]
        public void MasterDetailForm_EmptyList_CancelAndDeleteChangeNothing()
        {
            using (var frm = new PaymentForm())
            {
                frm.Show();
                // A filter that matches no payment leaves the list empty.
                frm._bindingSourceParent.Filter = "pyc_id = ''";
                // Cancel still asks and is answered Yes; with no row, nothing changes.
                Assert.Equal(new[] { "Batal?" }, Ui.Answer(() => frm.ButtonCancel_Click(null, null), "Yes"));
                // Delete on the empty list deletes nothing and leaves the dataset without changes.
                frm.ButtonDelete_Click(null, null);
                Assert.Equal(0, frm._bindingSourceParent.Count);
                Assert.False(frm.Ds.HasChanges());
            }
            using (var frm = new WsPaymentForm())
            {
                frm.Show();
                frm._bindingSourceParent.Filter = "pyc_id = ''";
                frm.ButtonDelete_Click(null, null);
                Assert.False(frm.Ds.HasChanges());
            }
        }

        /// <summary>
        /// The Xlib call that gives a window the keyboard focus; it needs an X display.
        /// </summary>
        [DllImport("libX11")]
        static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        [Fact]
        public void MWTextEdit_Down_MovesToTheNextField()
        {
            var first = new MWTextEdit { Dock = DockStyle.Top, TabIndex = 0 };
            var second = new MWTextEdit { Dock = DockStyle.Top, TabIndex = 1 };
            var f = new Form();
            // TabIndex, not the order in which the fields were added, makes second the next field
            // after first.
            f.Controls.AddRange(new Control[] { second, first });
            int ticks = 0;
            bool moved = false;
            // The test runs inside ShowDialog's message loop, and the timer's ticks, 50 ms apart,
            // drive it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The first tick focuses the window and the first field's text box, then raises
                // Down on it. Later ticks poll until the second field holds focus or 40 ticks
                // (about two seconds) have passed, then close the dialog.
                if (ticks++ == 0)
                {
                    // The keys SendKeys sends go to the window with the keyboard focus: given as a click would, no window manager running.
                    Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
                    // DisplayHandle is the X display of Mono's X11 backend, read by reflection.
                    XSetInputFocus((IntPtr)x11.GetField("DisplayHandle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), f.Handle, 1, IntPtr.Zero);
                    TextBox box = first.Controls.OfType<TextBox>().Single();
                    box.Focus();
                    // Down is raised through the protected OnKeyDown, as Press does.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Down) });
                }
                else if ((moved = second.ContainsFocus) || ticks > 40) { timer.Stop(); f.Close(); }
            };
            timer.Start();
            using (f) f.ShowDialog();
            // moved is true only if focus reached the second field before the timeout.
            Assert.True(moved);
        }
    }
}
