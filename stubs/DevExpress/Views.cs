// Stands in for the DevExpress suite: grid views (DevExpress.XtraGrid.Views.*), one implementation for all views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridRowCellState { Default, Focused, Selected }
    public enum ScrollVisibility { Never, Auto, Always }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class BaseViewPainter
    {
        public BaseViewPainter(BaseView view) { View = view; }
        public BaseView View { get; }
    }

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; }
        public int RowHandle { get; }
        public bool Allow { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    public class ColumnViewOptionsFilter
    {
        readonly ColumnView view;
        internal ColumnViewOptionsFilter(ColumnView view) { this.view = view; }
        /// <summary>Drops the filters set on the view (criteria and auto-filter row).</summary>
        public void Reset() { view.ClearFilters(); }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        internal int InitCount;
        public string Name { get; set; }
        public object Tag { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public GridControl GridControl { get { return grid; } set { SetGridControl(value); } }
        protected void SetGridControl(GridControl gridControl)
        {
            grid = gridControl;
            if (grid != null && !grid.ViewCollection.Contains(this)) grid.ViewCollection.Add(this);
        }
        internal BaseViewPainter Painter { get; set; }
        public event KeyEventHandler KeyDown;
        internal void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }

        public abstract void CloseEditor();
        public void Focus() { if (grid != null) grid.Grid.Focus(); }
        /// <summary>Shows the view's rows as text in a preview window.</summary>
        public void ShowPrintPreview() { XtraReports.UI.PreviewWindow.Show(Name, PreviewText()); }
        internal abstract string PreviewText();

        void ISupportInitialize.BeginInit() { InitCount++; }
        void ISupportInitialize.EndInit() { if (--InitCount <= 0) { InitCount = 0; if (grid != null && grid.MainView == this) grid.RefreshView(); } }
    }

    /// <summary>
    /// The view logic shared by all views: the rows of the grid's source (after criteria, auto-filter and sort), the
    /// focused row kept in step with the BindingSource position, cell editing with row posting (RowUpdated), and the
    /// new-item and auto-filter rows. It draws itself into the grid's DataGridView.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        BindingSource source; bool ownSource;
        List<object> rows = new List<object>();
        int focused = GridControl.InvalidRowHandle;
        bool rowDirty, syncing, filling, addingNew, moving, redrawLate;
        string typedNew;  // while the new-item row's line is being added: the keys typed into it, its first characters
        readonly Dictionary<GridColumn, string> autoFilter = new Dictionary<GridColumn, string>();
        string activeFilter = "";
        DataGridView dgv;
        BaseEdit inplace;

        protected ColumnView()
        {
            OptionsFilter = new ColumnViewOptionsFilter(this);
            Columns.Changed += (s, e) => Redraw();
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridFormatRuleCollection FormatRules { get; } = new GridFormatRuleCollection();
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public ColumnViewOptionsFilter OptionsFilter { get; }
        public object DataSource { get { return GridControl == null ? null : GridControl.DataSource; } }
        public string ActiveFilterString { get { return activeFilter; } set { activeFilter = value ?? ""; Rebuild(); } }
        public int RowCount { get { return rows.Count; } }
        public Control ActiveEditor { get { return inplace != null ? (Control)inplace : dgv != null && dgv.IsCurrentCellInEditMode ? dgv.EditingControl : null; } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowObjectEventHandler RowUpdated;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler RowCountChanged;
        public event Grid.InitNewRowEventHandler InitNewRow;

        internal virtual bool Editable { get { return true; } }
        internal virtual bool ShowFilterRow { get { return false; } }
        internal virtual bool ShowNewItemRow { get { return false; } }
        internal virtual int IndicatorSize { get { return 24; } }
        internal virtual string IndicatorText(int rowHandle) { return ""; }
        internal virtual IEnumerable<Tuple<GridColumn, AppearanceObject, bool, object>> StyleConditions { get { yield break; } }

        // ---- rows and values ----
        internal object GetRow(int h) { return h >= 0 && h < rows.Count ? rows[h] : null; }
        public DataRow GetDataRow(int rowHandle) { var v = GetRow(rowHandle) as DataRowView; return v == null ? null : v.Row; }
        public DataRow GetFocusedDataRow() { return GetDataRow(focused); }
        PropertyDescriptorCollection props;
        PropertyDescriptorCollection Props { get { return props ?? (props = source == null ? new PropertyDescriptorCollection(null) : source.GetItemProperties(null)); } }
        internal object GetValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            var p = Props.Find(field, true);
            return p == null ? null : p.GetValue(row);
        }
        public object GetFocusedRowCellValue(string fieldName) { return GetValue(GetRow(focused), fieldName); }
        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetValue(GetRow(rowHandle), column.FieldName); }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            var p = row == null ? null : Props.Find(column.FieldName, true);
            if (p == null) return;
            var drv = row as DataRowView;
            if (drv != null && !drv.IsEdit && !drv.IsNew) drv.BeginEdit();
            p.SetValue(row, value ?? (drv != null ? (object)DBNull.Value : null));
            if (rowHandle == focused) rowDirty = true;
            DrawRow(rowHandle);
        }
        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            if (rowHandle == focused) rowDirty = false;
            var drv = row as DataRowView;
            if (drv != null) drv.Delete(); else source.Remove(row);
        }

        // ---- focus ----
        public int FocusedRowHandle { get { return focused; } set { MoveFocus(value, true); } }

        /// <summary>Leaves the focused row (BeforeLeaveRow may refuse; the row is posted) and focuses another.</summary>
        internal bool MoveFocus(int h, bool raiseLeave)
        {
            if (h >= rows.Count && h != GridControl.NewItemRowHandle) h = rows.Count - 1;
            if (h < 0 && h != GridControl.AutoFilterRowHandle && h != GridControl.NewItemRowHandle) h = rows.Count > 0 ? 0 : GridControl.InvalidRowHandle;
            if (h == focused) return true;
            if (raiseLeave && focused != GridControl.InvalidRowHandle)
            {
                var e = new RowAllowEventArgs(focused, true);
                if (BeforeLeaveRow != null) BeforeLeaveRow(this, e);
                if (!e.Allow) { DrawFocus(); return false; }
                CloseEditor();
                PostRow(focused);
            }
            int prev = focused;
            focused = h;
            object item = GetRow(h);
            if (item != null && source != null && !syncing)
            {
                syncing = true;
                try { int i = source.IndexOf(item); if (i >= 0 && source.Position != i) source.Position = i; }
                finally { syncing = false; }
            }
            DrawFocus();
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, h));
            if (GridControl != null) GridControl.OnNavigationChanged();
            return true;
        }

        /// <summary>Posts a new or edited row to its source and raises RowUpdated.</summary>
        void PostRow(int h)
        {
            var drv = GetRow(h) as DataRowView;
            // Only DataRowView rows are posted and announced here, so rows of any other list never
            // raise RowUpdated, whereas DevExpress raises it after posting a row of any data
            // source.
            if (drv == null || !(drv.IsNew || rowDirty && h == focused || drv.IsEdit)) return;
            bool wasNew = drv.IsNew, changed = wasNew || rowDirty || drv.IsEdit;
            rowDirty = false;
            drv.EndEdit();
            if (changed && RowUpdated != null) RowUpdated(this, new RowObjectEventArgs(h, drv));
        }

        /// <summary>
        /// This always returns true, whereas DevExpress returns false when the row fails validation
        /// and stays unposted.
        /// </summary>
        public bool UpdateCurrentRow()
        {
            CloseEditor();
            PostRow(focused);
            return true;
        }
        /// <summary>
        /// This only closes the editor and always returns true, whereas DevExpress validates the
        /// editor's value and returns false when it is invalid.
        /// </summary>
        public bool ValidateEditor() { CloseEditor(); return true; }
        public override void CloseEditor()
        {
            if (inplace != null) CloseInplace(true);
            if (dgv != null && dgv.IsCurrentCellInEditMode) dgv.EndEdit();
        }
        public void ShowEditor()
        {
            if (dgv == null) return;
            DrawFocus();
            if (dgv.CurrentCell != null && !dgv.CurrentCell.ReadOnly) dgv.BeginEdit(true);
        }
        internal void CancelRow()
        {
            if (dgv != null && dgv.IsCurrentCellInEditMode) dgv.CancelEdit();
            var drv = GetRow(focused) as DataRowView;
            rowDirty = false;
            if (drv != null && (drv.IsEdit || drv.IsNew)) drv.CancelEdit();
            Rebuild();
        }

        /// <summary>Adds a row through the source (AddNew), focuses it and raises InitNewRow.</summary>
        internal void AddNewRow()
        {
            if (source == null || !MoveFocus(GridControl.NewItemRowHandle, true)) return;
            object item;
            addingNew = true; syncing = true;
            try { item = source.AddNew(); }
            finally { addingNew = false; syncing = false; }
            rows.Add(item);
            focused = GridControl.NewItemRowHandle;
            Redraw();
            MoveFocus(rows.Count - 1, false);
            if (InitNewRow != null) InitNewRow(this, new Grid.InitNewRowEventArgs(rows.Count - 1));
            DrawRow(rows.Count - 1);
        }

        internal void DoAction(NavigatorButtonType type)
        {
            // A page is always 10 rows here, whereas DevExpress's PrevPage and NextPage move by
            // the rows that fit in the view. For example, focus on row 3 with PrevPage goes to row
            // 0, and NextPage from row 3 goes to row 13, or to the last row if there are fewer.
            int page = 10;
            switch (type)
            {
                case NavigatorButtonType.First: MoveFocus(0, true); break;
                case NavigatorButtonType.PrevPage: MoveFocus(Math.Max(0, focused - page), true); break;
                case NavigatorButtonType.Prev: if (focused > 0) MoveFocus(focused - 1, true); break;
                case NavigatorButtonType.Next: if (focused >= 0 && focused < rows.Count - 1) MoveFocus(focused + 1, true); break;
                case NavigatorButtonType.NextPage: MoveFocus(Math.Min(rows.Count - 1, Math.Max(0, focused) + page), true); break;
                case NavigatorButtonType.Last: MoveFocus(rows.Count - 1, true); break;
                case NavigatorButtonType.Append: if (Editable) AddNewRow(); break;
                case NavigatorButtonType.Remove: if (Editable && focused >= 0) DeleteRow(focused); break;
                case NavigatorButtonType.Edit: ShowEditor(); break;
                case NavigatorButtonType.EndEdit: UpdateCurrentRow(); break;
                case NavigatorButtonType.CancelEdit: CancelRow(); break;
            }
        }

        // ---- source ----
        internal void Attach()
        {
            object ds = GridControl.DataSource;
            if (source == null || !ReferenceEquals(ownSource ? source.DataSource : source, ds))
            {
                Detach();
                if (ds is BindingSource) source = (BindingSource)ds;
                else if (ds != null) { source = new BindingSource(ds, ""); ownSource = true; }
                if (source != null) { source.ListChanged += OnListChanged; source.PositionChanged += OnPositionChanged; }
                parent = source == null || source.DataMember == "" || ResetList == null ? null : source.DataSource as BindingSource;
                if (parent != null) { parent.PositionChanged += OnParentMoved; parent.ListChanged += OnParentMoved; resolvedFor = Current(parent); }
            }
            props = null;
            if (dgv != GridControl.Grid) HookGrid(GridControl.Grid);
            Rebuild();
        }
        internal void Detach()
        {
            if (source != null) { source.ListChanged -= OnListChanged; source.PositionChanged -= OnPositionChanged; if (ownSource) source.Dispose(); }
            if (parent != null) { parent.PositionChanged -= OnParentMoved; parent.ListChanged -= OnParentMoved; }
            parent = null;
            source = null; ownSource = false;
            if (dgv != null) UnhookGrid();
        }
        internal void ClearFilters() { autoFilter.Clear(); activeFilter = ""; Rebuild(); }

        static readonly System.Reflection.MethodInfo ResetList = Type.GetType("Mono.Runtime") == null ? null
            : typeof(BindingSource).GetMethod("ResetList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        BindingSource parent; object resolvedFor;
        static object Current(BindingSource b) { return b.Position >= 0 && b.Position < b.Count ? b.Current : null; }
        /// <summary>Mono's BindingSource keeps a relation's child list of the parent row it started on: re-resolve it when the parent row
        /// changes, or when the current parent row itself changes (its key is set by a save).</summary>
        void OnParentMoved(object sender, EventArgs e)
        {
            var lc = e as ListChangedEventArgs;
            bool edited = lc != null && lc.ListChangedType == ListChangedType.ItemChanged && lc.NewIndex == parent.Position;
            if (!edited && ReferenceEquals(Current(parent), resolvedFor)) return;
            resolvedFor = Current(parent);
            try { ResetList.Invoke(source, null); } catch (System.Reflection.TargetInvocationException) { }
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (addingNew) return;
            if (e.ListChangedType != ListChangedType.ItemChanged) props = null;
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < source.Count)
            {
                int h = rows.IndexOf(source[e.NewIndex]);
                if (h >= 0) { DrawRow(h); return; }
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted) { Redraw(); return; }
            Rebuild();
        }
        void OnPositionChanged(object sender, EventArgs e)
        {
            if (syncing || source.Position < 0 || source.Position >= source.Count) return;
            int h = rows.IndexOf(source.Current);
            if (h >= 0 && h != focused) { syncing = true; try { MoveFocus(h, false); } finally { syncing = false; } }
        }

        /// <summary>Whether a row passes the criteria (ActiveFilterString and the lookup text), in DataView expression syntax.</summary>
        internal Func<object, bool> Matcher(DataRowView sample)
        {
            // A criteria-language function that DataView expressions do not know, such as
            // StartsWith(), makes Table.Select throw, and then no row is filtered out, whereas
            // DevExpress applies it. Rows that are not DataRowView always pass.
            string crit = string.Join(" AND ", new[] { activeFilter, LookupCriteria }.Where(c => c != "").Select(c => "(" + c + ")"));
            if (crit == "" || sample == null) return o => true;
            HashSet<DataRow> keep;
            try { keep = new HashSet<DataRow>(sample.Row.Table.Select(crit)); }
            catch (Exception) { return o => true; }
            return o => !(o is DataRowView) || keep.Contains(((DataRowView)o).Row);
        }
        internal virtual string LookupCriteria { get { return ""; } }

        IEnumerable<object> Filtered(IEnumerable<object> items)
        {
            var list = items.ToList();
            items = list.Where(Matcher(list.OfType<DataRowView>().FirstOrDefault()));
            foreach (var f in autoFilter.Where(x => x.Value != ""))
            {
                GridColumn col = f.Key; string text = f.Value.ToLowerInvariant();
                items = items.Where(o => col.GetDisplayText(GetValue(o, col.FieldName)).ToLowerInvariant().Contains(text));
            }
            foreach (GridColumnSortInfo s in SortInfo.Reverse())
            {
                GridColumnSortInfo si = s;
                Func<object, object> key = o => { object v = GetValue(o, si.Column.FieldName); return v is DBNull ? null : v; };
                items = si.SortOrder == ColumnSortOrder.Descending ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default);
            }
            return items;
        }
        /// <summary>The view's filters applied to other rows (a lookup popup over this view).</summary>
        internal IList<object> FilterRows(IEnumerable<object> items) { return Filtered(items).ToList(); }

        /// <summary>Reloads the rows from the source and keeps the focus on the source's current row.</summary>
        internal void Rebuild()
        {
            if (source == null) { rows.Clear(); Redraw(); return; }
            int oldCount = rows.Count;
            object oldItem = GetRow(focused);
            rows = Filtered(source.Cast<object>()).ToList();
            if (rows.Count != oldCount && RowCountChanged != null) RowCountChanged(this, EventArgs.Empty);
            object want = source.Position >= 0 && source.Position < source.Count ? source.Current : oldItem;
            int h = rows.IndexOf(want);
            if (h < 0) h = rows.IndexOf(oldItem);
            if (h < 0 && focused == GridControl.AutoFilterRowHandle) h = focused;
            else if (h < 0) h = rows.Count > 0 ? Math.Max(0, Math.Min(focused, rows.Count - 1)) : GridControl.InvalidRowHandle;
            Redraw();
            if (h == focused && ReferenceEquals(GetRow(h), oldItem)) { DrawFocus(); return; }
            if (h == focused) focused = GridControl.InvalidRowHandle;
            MoveFocus(h, false);
        }

        // ---- drawing into the DataGridView ----
        internal virtual IEnumerable<GridColumn> ShownColumns { get { return Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex); } }
        GridColumn[] Shown
        {
            get
            {
                var cols = ShownColumns.ToArray();
                if (cols.Length > 0 || Columns.Count > 0) return cols;
                return Props.Cast<PropertyDescriptor>().Select(p => new GridColumn { FieldName = p.Name, Caption = p.DisplayName, Visible = true }).ToArray();
            }
        }
        int Offset { get { return ShowFilterRow ? 1 : 0; } }
        int HandleAt(int index)
        {
            if (index < 0) return GridControl.InvalidRowHandle;
            if (ShowFilterRow && index == 0) return GridControl.AutoFilterRowHandle;
            int h = index - Offset;
            return h < rows.Count ? h : GridControl.NewItemRowHandle;
        }
        int IndexOf(int h)
        {
            if (h == GridControl.AutoFilterRowHandle) return ShowFilterRow ? 0 : -1;
            if (h == GridControl.NewItemRowHandle) return ShowNewItemRow ? rows.Count + Offset : -1;
            return h >= 0 && h < rows.Count ? h + Offset : -1;
        }
        bool ColumnEditable(GridColumn c) { return Editable && !c.OptionsColumn.ReadOnly && c.OptionsColumn.AllowEdit; }

        void HookGrid(DataGridView g)
        {
            if (dgv != null) UnhookGrid();
            dgv = g;
            dgv.CurrentCellChanged += OnCurrentCellChanged;
            dgv.CellBeginEdit += OnCellBeginEdit;
            dgv.CellEndEdit += OnCellEndEdit;
            dgv.CellContentClick += OnCellContentClick;
            dgv.CellClick += OnCellClick;
            dgv.CellFormatting += OnCellFormatting;
            dgv.CellPainting += OnCellPainting;
            dgv.KeyDown += OnGridKeyDown;
            dgv.KeyPress += OnGridKeyPress;
            dgv.KeyUp += OnGridKeyUp;
            dgv.EditingControlShowing += OnEditingControlShowing;
        }
        void UnhookGrid()
        {
            dgv.CurrentCellChanged -= OnCurrentCellChanged;
            dgv.CellBeginEdit -= OnCellBeginEdit;
            dgv.CellEndEdit -= OnCellEndEdit;
            dgv.CellContentClick -= OnCellContentClick;
            dgv.CellClick -= OnCellClick;
            dgv.CellFormatting -= OnCellFormatting;
            dgv.CellPainting -= OnCellPainting;
            dgv.KeyDown -= OnGridKeyDown;
            dgv.KeyPress -= OnGridKeyPress;
            dgv.KeyUp -= OnGridKeyUp;
            dgv.EditingControlShowing -= OnEditingControlShowing;
            dgv = null;
        }

        /// <summary>Rebuilds the DataGridView's columns and rows from the view.</summary>
        internal void Redraw()
        {
            if (dgv == null || InitCount > 0) return;
            if (moving) { redrawLate = true; return; }
            redrawLate = false;
            if (!PopupOpen) CloseInplace(false);
            filling = true;
            try
            {
                if (dgv.IsCurrentCellInEditMode) dgv.CancelEdit();
                dgv.Rows.Clear();
                dgv.Columns.Clear();
                dgv.RowHeadersWidth = Math.Max(24, IndicatorSize);
                dgv.SelectionMode = Editable ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                foreach (GridColumn c in Shown)
                {
                    DataGridViewColumn dc = c.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn()
                        : c.ColumnEdit != null && c.ColumnEdit.GetType() == typeof(RepositoryItemButtonEdit) ? (DataGridViewColumn)new DataGridViewButtonColumn()
                        : new DataGridViewTextBoxColumn();
                    // Clicking a header never sorts in this stub: only SortInfo orders the rows,
                    // whereas DevExpress sorts a column when its header is clicked.
                    dc.HeaderText = c.GetCaption(); dc.Width = Math.Max(20, c.Width); dc.Tag = c; dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dc.DefaultCellStyle.Alignment = c.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Far || c.DisplayFormat.FormatType == FormatType.Numeric ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
                    dgv.Columns.Add(dc);
                }
                if (dgv.Columns.Count == 0) return;
                if (ShowFilterRow)
                {
                    int i = dgv.Rows.Add();
                    foreach (DataGridViewColumn dc in dgv.Columns)
                    {
                        string f; autoFilter.TryGetValue((GridColumn)dc.Tag, out f);
                        if (dc is DataGridViewTextBoxColumn) dgv.Rows[i].Cells[dc.Index].Value = f ?? "";
                        else { dgv.Rows[i].Cells[dc.Index] = new DataGridViewTextBoxCell { Value = f ?? "" }; }
                    }
                    dgv.Rows[i].DefaultCellStyle.BackColor = Color.LightYellow;
                    dgv.Rows[i].HeaderCell.Value = "\u25BD";
                }
                if (rows.Count > 0) dgv.Rows.Add(rows.Count);
                for (int h = 0; h < rows.Count; h++) DrawRow(h);
                // The new-item row is always added after the data rows, for NewItemRowPosition Top
                // as well as Bottom, whereas DevExpress shows a Top new-item row above them.
                if (ShowNewItemRow)
                {
                    int i = dgv.Rows.Add();
                    dgv.Rows[i].HeaderCell.Value = "*";
                    foreach (DataGridViewCell cell in dgv.Rows[i].Cells) cell.ReadOnly = !ColumnEditable((GridColumn)cell.OwningColumn.Tag);
                }
            }
            finally { filling = false; }
            DrawFooter();
            DrawFocus();
        }

        internal void DrawRow(int h)
        {
            int i = IndexOf(h);
            if (dgv == null || i < 0 || i >= dgv.Rows.Count || h < 0) return;
            bool was = filling; filling = true;
            try
            {
                object row = rows[h];
                DataGridViewRow r = dgv.Rows[i];
                foreach (DataGridViewColumn dc in dgv.Columns)
                {
                    var c = (GridColumn)dc.Tag;
                    object v = GetValue(row, c.FieldName);
                    var chk = c.ColumnEdit as RepositoryItemCheckEdit;
                    r.Cells[dc.Index].Value = chk != null ? (object)chk.IsChecked(v) : c.GetDisplayText(v);
                    r.Cells[dc.Index].ReadOnly = !ColumnEditable(c) || chk != null;
                }
                var drv = row as DataRowView;
                r.ErrorText = drv != null && drv.Row.RowState != DataRowState.Detached ? drv.Row.RowError : "";
                r.HeaderCell.Value = IndicatorText(h);
            }
            finally { filling = was; }
            DrawFooter();
        }

        void DrawFooter()
        {
            if (dgv == null) return;
            var items = Columns.SelectMany(c => c.Summary.Cast<GridSummaryItem>()).ToArray();
            var footer = GridControl.Footer;
            footer.Visible = items.Length > 0 && ShowFooterRow;
            footer.Text = string.Join("    ", items.Select(s => Summarize(s)));
        }
        internal virtual bool ShowFooterRow { get { return false; } }
        string Summarize(GridSummaryItem s)
        {
            var vals = rows.Select(r => GetValue(r, s.FieldName)).Where(v => v != null && !(v is DBNull)).ToList();
            object result;
            switch (s.SummaryType)
            {
                case SummaryItemType.Count: result = vals.Count; break;
                case SummaryItemType.Min: result = vals.Count == 0 ? null : (object)vals.Min(v => Convert.ToDecimal(v)); break;
                case SummaryItemType.Max: result = vals.Count == 0 ? null : (object)vals.Max(v => Convert.ToDecimal(v)); break;
                case SummaryItemType.Average: result = vals.Count == 0 ? null : (object)vals.Average(v => Convert.ToDecimal(v)); break;
                // Custom and None also land here and give a sum, whereas DevExpress shows nothing
                // for None and fills a Custom summary from its CustomSummaryCalculate event.
                default: result = vals.Sum(v => Convert.ToDecimal(v)); break;
            }
            return string.IsNullOrEmpty(s.DisplayFormat) ? Convert.ToString(result) : string.Format(s.DisplayFormat, result);
        }

        void DrawFocus()
        {
            if (dgv == null || filling || redrawLate || dgv.Columns.Count == 0) return;
            int i = IndexOf(focused);
            filling = true;
            try
            {
                if (i >= 0 && i < dgv.Rows.Count)
                {
                    int col = dgv.CurrentCell != null ? dgv.CurrentCell.ColumnIndex : 0;
                    if (dgv.CurrentCell == null || dgv.CurrentCell.RowIndex != i) dgv.CurrentCell = dgv.Rows[i].Cells[Math.Max(0, col)];
                }
                else if (dgv.CurrentCell != null && HandleAt(dgv.CurrentCell.RowIndex) != focused) dgv.CurrentCell = null;
            }
            catch (InvalidOperationException) { }
            finally { filling = false; }
        }

        void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (filling || dgv.CurrentCell == null) return;
            int h = HandleAt(dgv.CurrentCell.RowIndex);
            if (h == focused) return;
            // The grid ends its own move (Enter, an arrow, a click) before its rows are drawn again: leaving the row may
            // save it, and a refused save may drop the row.
            bool moved;
            moving = true;
            try { moved = MoveFocus(h, true); }
            finally { moving = false; }
            if (redrawLate) dgv.BeginInvoke((Action)Redraw);
            else if (!moved) dgv.BeginInvoke((Action)DrawFocus);
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (filling) return;
            int h = HandleAt(e.RowIndex);
            var c = (GridColumn)dgv.Columns[e.ColumnIndex].Tag;
            if (h == GridControl.AutoFilterRowHandle) return;
            if (h == GridControl.NewItemRowHandle)
            {
                e.Cancel = true;
                int col = e.ColumnIndex;
                if (typedNew == null) typedNew = "";
                dgv.BeginInvoke((Action)(() =>
                {
                    string typed = typedNew; typedNew = null;
                    if (focused != GridControl.NewItemRowHandle) return; AddNewRow(); int i = IndexOf(focused); if (i >= 0 && dgv.Columns.Count > col) { dgv.CurrentCell = dgv.Rows[i].Cells[col]; ShowEditor(); }
                    var box = dgv.EditingControl as TextBox;
                    if (box != null && !string.IsNullOrEmpty(typed)) { box.Text = typed; box.SelectionStart = typed.Length; }
                }));
                return;
            }
            if (c.ColumnEdit is RepositoryItemPopupBase) { e.Cancel = true; OpenInplace(h, c, e.ColumnIndex, e.RowIndex); return; }
            var cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
            object v = GetValue(rows[h], c.FieldName);
            cell.Value = v == null || v is DBNull ? "" : v is IFormattable && c.DisplayFormat.FormatType == FormatType.DateTime ? ((IFormattable)v).ToString(c.DisplayFormat.FormatString, null) : Convert.ToString(v);
        }

        void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (filling) return;
            int h = HandleAt(e.RowIndex);
            var c = (GridColumn)dgv.Columns[e.ColumnIndex].Tag;
            string text = Convert.ToString(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            if (h == GridControl.AutoFilterRowHandle)
            {
                autoFilter[c] = text;
                if (ColumnFilterChanged != null) ColumnFilterChanged(this, EventArgs.Empty);
                dgv.BeginInvoke((Action)Rebuild);
                return;
            }
            if (h < 0) return;
            var p = Props.Find(c.FieldName, true);
            if (p == null) return;
            object v;
            try { v = text.Trim() == "" ? null : ConvertText(text, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType, c); }
            catch (Exception) { DrawRow(h); return; }
            object old = GetValue(rows[h], c.FieldName);
            if (Equals(old is DBNull ? null : old, v)) { DrawRow(h); return; }
            SetRowCellValue(h, c, v);
            if (c.ColumnEdit != null) c.ColumnEdit.RaiseEditValueChanged(this);
        }
        static object ConvertText(string text, Type t, GridColumn c)
        {
            if (t == typeof(string) || t == typeof(object)) return text;
            if (t == typeof(DateTime))
            {
                DateTime d;
                if (c.DisplayFormat.FormatString != "" && DateTime.TryParseExact(text, c.DisplayFormat.FormatString, null, System.Globalization.DateTimeStyles.None, out d)) return d;
                return DateTime.Parse(text);
            }
            if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(decimal.Parse(text, System.Globalization.NumberStyles.Any), t);
            return TypeDescriptor.GetConverter(t).ConvertFromString(text);
        }

        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var c = (GridColumn)dgv.Columns[e.ColumnIndex].Tag;
            if (c.ColumnEdit != null) { c.ColumnEdit.RaiseEnter(this); c.ColumnEdit.RaiseClick(this); }
            if (c.ColumnEdit is RepositoryItemPopupBase && inplace == null && !dgv.CurrentCell.ReadOnly) dgv.BeginEdit(true);
        }

        void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            int h = HandleAt(e.RowIndex);
            if (h < 0) return;
            var c = (GridColumn)dgv.Columns[e.ColumnIndex].Tag;
            if (h != focused && !MoveFocus(h, true)) return;
            var chk = c.ColumnEdit as RepositoryItemCheckEdit;
            if (chk != null && ColumnEditable(c)) SetRowCellValue(h, c, chk.IsChecked(GetValue(rows[h], c.FieldName)) ? chk.ValueUnchecked : chk.ValueChecked);
            var hl = c.ColumnEdit as RepositoryItemHyperLinkEdit;
            if (hl != null) hl.RaiseOpenLink(this, GetValue(rows[h], c.FieldName));
            else if (c.ColumnEdit is RepositoryItemButtonEdit && dgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                var be = (RepositoryItemButtonEdit)c.ColumnEdit;
                be.RaiseButtonClick(this, be.Buttons.FirstOrDefault(b => b.Visible) ?? new EditorButton());
            }
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int h = e.RowIndex < 0 ? -1 : HandleAt(e.RowIndex);
            if (h < 0 || e.ColumnIndex < 0) return;
            var col = (GridColumn)dgv.Columns[e.ColumnIndex].Tag;
            // Of the format rules, only value rules that have a column take effect, and only their
            // font, fore and back colours. Other rule kinds, such as expression or data bar rules,
            // are skipped here, though DevExpress applies them.
            foreach (var rule in StyleConditions.Concat(FormatRules.Where(r => r.Rule is FormatConditionRuleValue && r.Column != null)
                .Select(r => Tuple.Create(r.Column, r.Rule.Appearance, r.ApplyToRow, (object)r))))
            {
                var r = rule.Item4 as GridFormatRule;
                bool met = r != null ? ((FormatConditionRuleValue)r.Rule).IsMet(GetValue(rows[h], rule.Item1.FieldName)) : ((StyleFormatCondition)rule.Item4).IsMet(GetValue(rows[h], rule.Item1.FieldName));
                GridColumn target = r != null && r.ColumnApplyTo != null ? r.ColumnApplyTo : rule.Item1;
                if (!met || !(rule.Item3 || target == col)) continue;
                if (rule.Item2.Font != null) e.CellStyle.Font = rule.Item2.Font;
                if (!rule.Item2.ForeColor.IsEmpty) e.CellStyle.ForeColor = rule.Item2.ForeColor;
                if (!rule.Item2.BackColor.IsEmpty) e.CellStyle.BackColor = rule.Item2.BackColor;
            }
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int h = e.RowIndex < 0 ? -1 : HandleAt(e.RowIndex);
            if (h < 0 || e.ColumnIndex < 0) return;
            var c = (GridColumn)dgv.Columns[e.ColumnIndex].Tag;
            // Values are clamped to 0..100 whatever range the editor sets, whereas DevExpress's
            // progress bar scales between its Minimum and Maximum. For example, 150 draws a full
            // bar, and 40 fills 40% of the inner width.
            if (c.ColumnEdit is RepositoryItemProgressBar)
            {
                e.PaintBackground(e.CellBounds, true);
                decimal v = 0; object o = GetValue(rows[h], c.FieldName);
                try { if (o != null && !(o is DBNull)) v = Math.Max(0, Math.Min(100, Convert.ToDecimal(o))); } catch (Exception) { }
                var r = Rectangle.Inflate(e.CellBounds, -2, -3);
                e.Graphics.DrawRectangle(Pens.Gray, r);
                e.Graphics.FillRectangle(Brushes.SteelBlue, r.X + 1, r.Y + 1, (int)((r.Width - 1) * v / 100), r.Height - 1);
                if (((RepositoryItemProgressBar)c.ColumnEdit).ShowTitle) TextRenderer.DrawText(e.Graphics, v + "%", e.CellStyle.Font, r, Color.Black);
                e.Handled = true;
                return;
            }
            var painter = Painter as Grid.Drawing.GridPainter;
            if (painter == null || c.ColumnEdit is RepositoryItemCheckEdit || c.ColumnEdit is RepositoryItemButtonEdit && !(c.ColumnEdit is RepositoryItemPopupBase)) return;
            bool sel = (e.State & DataGridViewElementStates.Selected) != 0;
            var cell = new Grid.ViewInfo.GridCellInfo(e.CellBounds, Convert.ToString(e.FormattedValue), sel ? GridRowCellState.Selected : GridRowCellState.Default, e.CellStyle);
            painter.Draw(new Grid.Drawing.GridViewDrawArgs(e.Graphics, new Grid.ViewInfo.GridViewInfo()), cell);
            e.Handled = true;
        }

        void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            RaiseKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Escape && focused >= 0) { CancelRow(); e.Handled = true; }
            else if (e.KeyCode == Keys.Down && focused == rows.Count - 1 && ShowNewItemRow) { MoveFocus(GridControl.NewItemRowHandle, true); e.Handled = true; }
            else if (e.KeyCode == Keys.Space && dgv.CurrentCell != null)
            {
                var c = (GridColumn)dgv.CurrentCell.OwningColumn.Tag;
                if (c.ColumnEdit is RepositoryItemCheckEdit) { OnCellContentClick(dgv, new DataGridViewCellEventArgs(dgv.CurrentCell.ColumnIndex, dgv.CurrentCell.RowIndex)); e.Handled = true; }
            }
        }
        void OnGridKeyPress(object sender, KeyPressEventArgs e)
        {
            if (typedNew != null && !dgv.IsCurrentCellInEditMode && !char.IsControl(e.KeyChar)) typedNew += e.KeyChar;
        }
        // Escape drops Mono's cell editor, and the focus with it: the grid takes the focus back.
        void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var g = dgv;
            e.Control.PreviewKeyDown += (s, a) => { if (a.KeyCode == Keys.Escape) g.BeginInvoke((Action)(() => { if (!g.IsCurrentCellInEditMode) g.Focus(); })); };
        }
        void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            if (dgv.CurrentCell == null) return;
            var c = (GridColumn)dgv.CurrentCell.OwningColumn.Tag;
            if (c.ColumnEdit != null) c.ColumnEdit.RaiseKeyUp(this, e);
        }

        /// <summary>Opens the column's editor over the cell (a copy of its settings); its value goes into the row on close.</summary>
        void OpenInplace(int h, GridColumn c, int col, int rowIndex)
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[c.ColumnEdit.EditorTypeName];
            if (info == null || info.EditorType == null) return;
            CloseInplace(false);
            var ed = (BaseEdit)Activator.CreateInstance(info.EditorType);
            ed.Properties.Assign(c.ColumnEdit);
            ed.Bounds = dgv.GetCellDisplayRectangle(col, rowIndex, false);
            inplace = ed;
            dgv.Controls.Add(ed);
            ed.EditValue = GetValue(rows[h], c.FieldName);  // in the grid first: a value handler may use the form's binding context
            ed.EditValueChanged += (s, e) => { if (inplace == ed && h < rows.Count) { SetRowCellValue(h, c, ed.EditValue); c.ColumnEdit.RaiseEditValueChanged(ed); } };
            ed.box.Leave += (s, e) => dgv.BeginInvoke((Action)(() => { if (inplace == ed && !ed.ContainsFocus && !PopupOpen) CloseInplace(false); }));
            ed.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) { CloseInplace(false); dgv.Focus(); } };
            // Tab moves the grid's cell (its dialog key): the editor closes with its value, and the grid takes the keys that follow.
            ed.box.PreviewKeyDown += (s, e) => { if (e.KeyCode == Keys.Tab) dgv.BeginInvoke((Action)(() => { if (inplace == ed) { CloseInplace(false); dgv.Focus(); } })); };
            ed.box.Focus();
            var pe = ed as PopupBaseEdit;
            if (pe != null) pe.ShowPopup();
        }
        /// <summary>The in-grid editor stays open while its popup is, whether or not the popup has the focus.</summary>
        bool PopupOpen { get { var pe = inplace as PopupBaseEdit; return pe != null && pe.OpenPopup != null; } }
        void CloseInplace(bool commit)
        {
            BaseEdit ed = inplace;
            if (ed == null) return;
            inplace = null;
            if (dgv != null) dgv.Controls.Remove(ed);
            ed.Dispose();
        }

        internal override string PreviewText()
        {
            var cols = Shown;
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(string.Join("\t", cols.Select(c => c.GetCaption())));
            foreach (object r in rows) sb.AppendLine(string.Join("\t", cols.Select(c => c.GetDisplayText(GetValue(r, c.FieldName)))));
            return sb.ToString();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum NewItemRowPosition { None, Top, Bottom }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>
    /// Of these options, only NewItemRowPosition, ShowAutoFilterRow and ShowFooter change what is
    /// drawn. ShowGroupPanel, ShowDetailButtons, ColumnAutoWidth and AllowCellMerge are stored and
    /// never read, while DevExpress uses them for the group panel, detail buttons, fitted column
    /// widths and merged cells.
    /// </summary>
    public class GridOptionsView
    {
        internal Action Changed;
        bool filterRow; NewItemRowPosition newItemRow;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool AllowCellMerge { get; set; }
        public NewItemRowPosition NewItemRowPosition { get { return newItemRow; } set { newItemRow = value; if (Changed != null) Changed(); } }
        public bool ShowAutoFilterRow { get { return filterRow; } set { filterRow = value; if (Changed != null) Changed(); } }
    }
    public class GridOptionsBehavior
    {
        internal Action Changed;
        bool editable = true, readOnly;
        public bool Editable { get { return editable; } set { editable = value; if (Changed != null) Changed(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; if (Changed != null) Changed(); } }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
    }
    /// <summary>
    /// EnableAppearanceFocusedCell is never read here, whereas DevExpress uses it to decide whether
    /// the focused cell gets its own appearance.
    /// </summary>
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }
    /// <summary>
    /// These settings are never read here, whereas DevExpress uses them to allow column dragging,
    /// column resizing and the header filter button.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }
    /// <summary>
    /// Nothing reads these options, and this stub has no column, footer or group panel menus, which
    /// DevExpress shows when they are enabled.
    /// </summary>
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class IndicatorObjectInfoArgs
    {
        internal IndicatorObjectInfoArgs(bool isRowIndicator) { IsRowIndicator = isRowIndicator; }
        public bool IsRowIndicator { get; }
        public string DisplayText { get; set; } = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        internal RowIndicatorCustomDrawEventArgs(int rowHandle) { RowHandle = rowHandle; Info = new IndicatorObjectInfoArgs(true); }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    /// <summary>A table view: rows and columns, with auto-filter row, new-item row, footer and row indicator texts.</summary>
    public class GridView : ColumnView
    {
        public GridView()
        {
            OptionsView.Changed = Redraw;
            OptionsBehavior.Changed = Redraw;
            FormatConditions.Changed += (s, e) => Redraw();
        }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        int indicatorWidth = -1;
        /// <summary>
        /// In DevExpress, -1 means the indicator width is sized automatically. Here any value below
        /// 24, including the default -1, gives a 24-pixel row header, because Redraw takes
        /// Math.Max(24, IndicatorSize).
        /// </summary>
        public int IndicatorWidth { get { return indicatorWidth; } set { indicatorWidth = value; } }
        public int FooterPanelHeight { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string ViewCaption { get; set; }
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        internal override bool Editable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }
        internal override bool ShowFilterRow { get { return OptionsView.ShowAutoFilterRow; } }
        internal override bool ShowNewItemRow { get { return Editable && OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.AllowAddRows != DefaultBoolean.False; } }
        internal override bool ShowFooterRow { get { return OptionsView.ShowFooter; } }
        internal override int IndicatorSize { get { return indicatorWidth; } }

        string lookupText = "", lookupMember = "";
        /// <summary>The text typed into a lookup that shows this view.</summary>
        protected string ExtraFilterText { get { return lookupText; } }
        /// <summary>The criteria (DataView expression) that the lookup text makes: rows whose display value starts with it.</summary>
        protected virtual string OnCreateLookupDisplayFilter(string text, string displayMember)
        {
            return "CONVERT([" + displayMember + "], 'System.String') LIKE '" + System.Text.RegularExpressions.Regex.Replace(text, @"[\[\]*%]", "[$0]").Replace("'", "''") + "*'";
        }
        internal void SetLookupText(string text, string displayMember) { lookupText = text ?? ""; lookupMember = displayMember ?? ""; Rebuild(); }
        internal override string LookupCriteria { get { return lookupText == "" || lookupMember == "" && Columns.Count == 0 ? "" : OnCreateLookupDisplayFilter(lookupText, lookupMember); } }
        internal override string IndicatorText(int rowHandle)
        {
            var e = new RowIndicatorCustomDrawEventArgs(rowHandle);
            if (CustomDrawRowIndicator != null) CustomDrawRowIndicator(this, e);
            return e.Info.DisplayText;
        }
        internal override IEnumerable<Tuple<Columns.GridColumn, AppearanceObject, bool, object>> StyleConditions
        {
            get { return FormatConditions.Where(f => f.Column != null).Select(f => Tuple.Create(f.Column, f.Appearance, f.ApplyToRow, (object)f)); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>One cell as the painter draws it.</summary>
    public class GridCellInfo
    {
        internal GridCellInfo(Rectangle bounds, string text, GridRowCellState state, DataGridViewCellStyle style) { Bounds = bounds; Text = text; State = state; Style = style; }
        public XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; } = new XtraEditors.ViewInfo.BaseEditViewInfo();
        public GridRowCellState State { get; set; }
        internal Rectangle Bounds { get; }
        internal string Text { get; }
        internal DataGridViewCellStyle Style { get; }
        internal Color Back, Fore;
    }

    public class GridViewInfo
    {
        /// <summary>Picks the cell colours for its state.</summary>
        public void UpdateCellAppearance(GridCellInfo cell)
        {
            bool sel = cell.State != GridRowCellState.Default;
            cell.Back = sel ? cell.Style.SelectionBackColor : cell.Style.BackColor;
            cell.Fore = sel ? cell.Style.SelectionForeColor : cell.Style.ForeColor;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class GridViewDrawArgs
    {
        internal GridViewDrawArgs(Graphics graphics, GridViewInfo viewInfo) { Graphics = graphics; ViewInfo = viewInfo; }
        public GridViewInfo ViewInfo { get; }
        internal Graphics Graphics { get; }
    }

    /// <summary>Draws the cells of a grid view; the matched text of a cell is highlighted.</summary>
    public class GridPainter : Base.BaseViewPainter
    {
        public GridPainter(GridView view) : base(view) { }
        public new GridView View { get { return (GridView)base.View; } }
        internal void Draw(GridViewDrawArgs e, GridCellInfo cell) { e.ViewInfo.UpdateCellAppearance(cell); DrawRowCell(e, cell); }
        protected virtual void DrawRowCell(GridViewDrawArgs e, GridCellInfo cell)
        {
            if (cell.Back.IsEmpty) e.ViewInfo.UpdateCellAppearance(cell);
            using (var b = new SolidBrush(cell.Back)) e.Graphics.FillRectangle(b, cell.Bounds);
            e.Graphics.DrawRectangle(SystemPens.ControlLight, cell.Bounds.X, cell.Bounds.Y, cell.Bounds.Width - 1, cell.Bounds.Height - 1);
            string m = cell.ViewInfo.MatchedString ?? "";
            int at = m == "" ? -1 : cell.ViewInfo.MatchedStringUseContains ? cell.Text.IndexOf(m, StringComparison.OrdinalIgnoreCase) : cell.Text.StartsWith(m, StringComparison.OrdinalIgnoreCase) ? 0 : -1;
            var font = cell.Style.Font ?? Control.DefaultFont;
            if (at >= 0)
            {
                int x = cell.Bounds.X + 2 + TextRenderer.MeasureText(e.Graphics, cell.Text.Substring(0, at), font, Size.Empty, TextFormatFlags.NoPadding).Width;
                int w = TextRenderer.MeasureText(e.Graphics, cell.Text.Substring(at, m.Length), font, Size.Empty, TextFormatFlags.NoPadding).Width;
                e.Graphics.FillRectangle(Brushes.Gold, x, cell.Bounds.Y + 2, w, cell.Bounds.Height - 4);
            }
            TextRenderer.DrawText(e.Graphics, cell.Text, font, new Rectangle(cell.Bounds.X + 2, cell.Bounds.Y, cell.Bounds.Width - 4, cell.Bounds.Height), cell.Fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis);
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// This adds nothing to GridView and has no bands, so it draws exactly like a GridView, whereas
    /// DevExpress's AdvBandedGridView arranges its columns under bands.
    /// </summary>
    public class AdvBandedGridView : Grid.GridView { }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraLayout;

    public class LayoutViewOptionsBehavior
    {
        public bool AllowExpandCollapse { get; set; } = true;
        public ScrollVisibility ScrollVisibility { get; set; }
    }
    public class LayoutViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }
    public class OptionsItemText { public int TextToControlDistance { get; set; } }
    /// <summary>
    /// None of these options is read in this stub, whereas DevExpress uses them for card columns,
    /// card captions, expand buttons, and the header and filter panels.
    /// </summary>
    public class LayoutViewOptionsView
    {
        public int DefaultColumnCount { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowCardExpandButton { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowHeaderPanel { get; set; } = true;
    }

    /// <summary>A card view: each record's fields (the template card's items) shown by the shared view logic, one record per line.</summary>
    public class LayoutView : ColumnView
    {
        /// <summary>
        /// CardMinSize is never read, since each record is drawn as one grid line rather than as a
        /// card.
        /// </summary>
        public Size CardMinSize { get; set; }
        public LayoutViewOptionsBehavior OptionsBehavior { get; } = new LayoutViewOptionsBehavior();
        public LayoutViewOptionsCustomization OptionsCustomization { get; } = new LayoutViewOptionsCustomization();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public LayoutViewOptionsView OptionsView { get; } = new LayoutViewOptionsView();
        public LayoutViewCard TemplateCard { get; set; }
        /// <summary>The columns whose fields the template card shows, in card order (top to bottom, left to right).</summary>
        internal override IEnumerable<Columns.GridColumn> ShownColumns
        {
            get
            {
                var cols = Columns.OfType<Columns.LayoutViewColumn>().Where(c => c.LayoutViewField != null && c.LayoutViewField.Visibility != XtraLayout.Utils.LayoutVisibility.Never);
                if (TemplateCard != null) cols = cols.Where(c => TemplateCard.Items.Contains(c.LayoutViewField));
                return cols.OrderBy(c => c.LayoutViewField.Location.Y).ThenBy(c => c.LayoutViewField.Location.X);
            }
        }
    }

    public class LayoutViewField : BaseLayoutItem
    {
        public int EditorPreferredWidth { get; set; }
    }

    public class LayoutViewCard : LayoutControlGroup
    {
        public GroupElementLocation HeaderButtonsLocation { get; set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
    }
}
