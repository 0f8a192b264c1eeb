// Stands in for the DevExpress suite: the tree list (DevExpress.XtraTreeList, .Columns, .Nodes), drawn by a WinForms DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo Format { get; } = new FormatInfo();
    }
    public class TreeListColumnCollection : NotifyingCollection<TreeListColumn> { }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>One row of the tree.</summary>
    public class TreeListNode
    {
        internal TreeListNode(TreeList tree, object row, int level) { Tree = tree; Row = row; Level = level; }
        internal TreeList Tree { get; }
        internal object Row { get; }
        /// <summary>
        /// Level, Children and Expanded are internal in this stub, while the library's TreeListNode
        /// exposes Level, Expanded and its child nodes publicly.
        /// </summary>
        internal int Level { get; }
        internal List<TreeListNode> Children { get; } = new List<TreeListNode>();
        internal bool Expanded { get; set; }
        /// <summary>The row's value for a column (shown or not), a field name or a column index.</summary>
        public object GetValue(object columnID)
        {
            var col = columnID as TreeListColumn;
            string field = col != null ? col.FieldName : columnID is int ? Tree.Columns[(int)columnID].FieldName : Convert.ToString(columnID);
            return Tree.Field(Row, field);
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        internal GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node) { Column = column; Node = node; }
        public TreeListColumn Column { get; }
        public TreeListNode Node { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    /// <summary>
    /// These args carry only the column, the node and Handled. The library's version also passes
    /// Graphics, Bounds and Appearance for the handler to draw with, whereas here a handled cell
    /// only gets its background painted.
    /// </summary>
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        internal CustomDrawNodeCellEventArgs(TreeListColumn column, TreeListNode node) { Column = column; Node = node; }
        public TreeListColumn Column { get; }
        public TreeListNode Node { get; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    /// <summary>
    /// Rows of DataSource as a tree by KeyFieldName/ParentFieldName; roots are rows whose parent key is not a key.
    /// Check cells (from CustomNodeCellEdit) toggle into an editor value that CloseEditor/PostEditor (or leaving the cell) write into the row.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        readonly DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, MultiSelect = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.CellSelect, BackgroundColor = SystemColors.Window };
        BindingSource source; object dataSource;
        List<TreeListNode> roots = new List<TreeListNode>(), shown = new List<TreeListNode>();
        TreeListColumn[] visibleCols = new TreeListColumn[0];
        int initCount; bool filling;
        TreeListNode editNode; TreeListColumn editColumn; object editValue;

        public TreeList()
        {
            Controls.Add(dgv);
            Size = new Size(300, 200);
            dgv.CellPainting += OnCellPainting;
            dgv.CellMouseClick += OnCellMouseClick;
            dgv.CurrentCellChanged += (s, e) => { if (!filling) PostEditor(); };
            dgv.KeyDown += OnGridKeyDown;
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (source != null) source.ListChanged -= OnListChanged;
                dataSource = value;
                source = value as BindingSource ?? (value == null ? null : new BindingSource(value, ""));
                props = null;
                if (source != null) source.ListChanged += OnListChanged;
                Rebuild();
            }
        }
        public TreeListColumn FocusedColumn { get { return dgv.CurrentCell == null ? null : visibleCols[dgv.CurrentCell.ColumnIndex]; } }
        public TreeListNode FocusedNode { get { return dgv.CurrentCell == null || dgv.CurrentCell.RowIndex >= shown.Count ? null : shown[dgv.CurrentCell.RowIndex]; } }

        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CancelEventHandler ShowingEditor;

        PropertyDescriptorCollection props;
        PropertyDescriptorCollection Props { get { return props ?? (props = source == null ? new PropertyDescriptorCollection(null) : source.GetItemProperties(null)); } }
        internal object Field(object row, string field)
        {
            var p = row == null ? null : Props.Find(field, true);
            return p == null ? null : p.GetValue(row);
        }

        public void ExpandAll() { Walk(roots, n => n.Expanded = true); Redraw(); }
        static void Walk(List<TreeListNode> nodes, Action<TreeListNode> a) { foreach (var n in nodes) { a(n); Walk(n.Children, a); } }

        /// <summary>Ends the cell editor; its value stays pending until posted.</summary>
        public void CloseEditor() { PostEditor(); }
        /// <summary>Writes the pending editor value into its row.</summary>
        public void PostEditor()
        {
            if (editNode == null) return;
            var p = Props.Find(editColumn.FieldName, true);
            TreeListNode n = editNode; editNode = null;
            if (p != null) p.SetValue(n.Row, editValue);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { dgv.Invalidate(); RefreshCells(); } else { props = null; Rebuild(); }
        }

        void Rebuild()
        {
            if (initCount > 0) return;
            editNode = null;
            var expanded = new HashSet<object>();
            Walk(roots, n => { if (n.Expanded) expanded.Add(Field(n.Row, KeyFieldName)); });
            roots = new List<TreeListNode>();
            if (source != null)
            {
                var rows = source.Cast<object>().ToList();
                var keys = new HashSet<object>(rows.Select(r => Field(r, KeyFieldName)).Where(k => k != null && !(k is DBNull)));
                var byParent = rows.ToLookup(r => { object p = Field(r, ParentFieldName); return p != null && keys.Contains(p) ? p : null; });
                Func<object, int, List<TreeListNode>> build = null;
                build = (parent, level) => byParent[parent].Select(r =>
                {
                    var n = new TreeListNode(this, r, level) { Expanded = expanded.Contains(Field(r, KeyFieldName)) };
                    object k = Field(r, KeyFieldName);
                    if (k != null && !Equals(k, parent)) n.Children.AddRange(build(k, level + 1));
                    return n;
                }).ToList();
                roots = build(null, 0);
            }
            Redraw();
        }

        void Redraw()
        {
            if (initCount > 0) return;
            filling = true;
            try
            {
                var focusedRow = FocusedNode == null ? null : FocusedNode.Row;
                int col = dgv.CurrentCell == null ? 0 : dgv.CurrentCell.ColumnIndex;
                dgv.Rows.Clear(); dgv.Columns.Clear();
                visibleCols = Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToArray();
                foreach (var c in visibleCols) dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = c.Caption ?? c.FieldName, Width = Math.Max(20, c.Width), SortMode = DataGridViewColumnSortMode.NotSortable });
                shown = new List<TreeListNode>();
                Action<List<TreeListNode>> add = null;
                add = nodes => { foreach (var n in nodes) { shown.Add(n); if (n.Expanded) add(n.Children); } };
                add(roots);
                if (visibleCols.Length == 0) return;
                foreach (var n in shown) dgv.Rows.Add();
                RefreshCells();
                int at = shown.FindIndex(n => n.Row == focusedRow);
                if (shown.Count > 0) dgv.CurrentCell = dgv.Rows[Math.Max(0, at)].Cells[Math.Min(col, visibleCols.Length - 1)];
            }
            finally { filling = false; }
        }

        /// <summary>The editor of a cell: the event's choice, else plain text.</summary>
        RepositoryItem EditorOf(TreeListNode n, TreeListColumn c)
        {
            var e = new GetCustomNodeCellEditEventArgs(c, n);
            if (CustomNodeCellEdit != null) CustomNodeCellEdit(this, e);
            return e.RepositoryItem;
        }

        void RefreshCells()
        {
            bool was = filling; filling = true;
            try
            {
                for (int i = 0; i < shown.Count && i < dgv.Rows.Count; i++)
                {
                    var n = shown[i];
                    for (int j = 0; j < visibleCols.Length; j++)
                    {
                        var c = visibleCols[j];
                        object v = n == editNode && c == editColumn ? editValue : Field(n.Row, c.FieldName);
                        // Of the editors the event returns, only a check editor changes how a cell
                        // shows or edits, and any other item leaves plain text. The library
                        // instead opens whatever repository item the event supplies as the cell's
                        // editor.
                        var chk = EditorOf(n, c) as RepositoryItemCheckEdit;
                        string text = chk != null ? (chk.IsChecked(v) ? "\u2611" : "\u2610") : c.Format.Format(v);
                        if (j == 0) text = new string(' ', n.Level * 4) + (n.Children.Count > 0 ? (n.Expanded ? "\u25BE " : "\u25B8 ") : "  ") + text;
                        dgv.Rows[i].Cells[j].Value = text;
                        dgv.Rows[i].Cells[j].Style.Alignment = chk != null ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                    }
                }
            }
            finally { filling = was; }
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= shown.Count || CustomDrawNodeCell == null) return;
            var args = new CustomDrawNodeCellEventArgs(visibleCols[e.ColumnIndex], shown[e.RowIndex]);
            CustomDrawNodeCell(this, args);
            if (!args.Handled) return;
            e.PaintBackground(e.CellBounds, (e.State & DataGridViewElementStates.Selected) != 0);
            e.Handled = true;
        }

        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= shown.Count) return;
            var n = shown[e.RowIndex];
            if (e.ColumnIndex == 0 && n.Children.Count > 0 && e.X < n.Level * 16 + 24) { n.Expanded = !n.Expanded; Redraw(); return; }
            Toggle(n, visibleCols[e.ColumnIndex]);
        }

        void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            var n = FocusedNode;
            if (n == null) return;
            if (e.KeyCode == Keys.Space) { Toggle(n, FocusedColumn); e.Handled = true; }
            else if ((e.KeyCode == Keys.Add || e.KeyCode == Keys.Right) && !n.Expanded && n.Children.Count > 0) { n.Expanded = true; Redraw(); e.Handled = true; }
            else if ((e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Left) && n.Expanded) { n.Expanded = false; Redraw(); e.Handled = true; }
        }

        /// <summary>Asks ShowingEditor for the focused cell; unless cancelled, a check cell flips its editor value.</summary>
        void Toggle(TreeListNode n, TreeListColumn c)
        {
            var e = new CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, e);
            var chk = EditorOf(n, c) as RepositoryItemCheckEdit;
            if (e.Cancel || chk == null || chk.ReadOnly) return;
            object v = n == editNode && c == editColumn ? editValue : Field(n.Row, c.FieldName);
            if (editNode != null && (editNode != n || editColumn != c)) PostEditor();
            editNode = n; editColumn = c; editValue = chk.IsChecked(v) ? chk.ValueUnchecked : chk.ValueChecked;
            RefreshCells();
        }

        void ISupportInitialize.BeginInit() { initCount++; }
        void ISupportInitialize.EndInit() { if (--initCount <= 0) { initCount = 0; Rebuild(); } }
    }
}
