// Stands in for the DevExpress suite: the data grid (DevExpress.XtraGrid, .Columns, .Registrator), drawn by a WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Keeps the DevExpress grid's types and members so that designer code builds and runs, and
    /// attaches the main view to the grid only once initialization has ended and a main view
    /// exists. FormatConditionEnum has just five of the conditions DevExpress defines, so Between,
    /// GreaterOrEqual, LessOrEqual, Expression and the rest are missing.
    /// </summary>
    public enum FormatConditionEnum { None, Equal, NotEqual, Greater, Less }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }
    public class GridLevelNodeCollection : NotifyingCollection<GridLevelNode> { }

    /// <summary>Row or cell looks applied where Column's value equals Value1.</summary>
    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ApplyToRow { get; set; }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
        internal bool IsMet(object v)
        {
            var rule = new FormatConditionRuleValue { Value1 = Value1, Condition = (FormatCondition)Condition };
            return rule.IsMet(v);
        }
    }
    public class StyleFormatConditionCollection : NotifyingCollection<StyleFormatCondition> { }

    public class GridSummaryItem
    {
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }
    public class GridColumnSummaryItemCollection : NotifyingCollection<GridSummaryItem> { }

    public class GridFormatRule
    {
        public bool ApplyToRow { get; set; }
        public FormatConditionRuleAppearanceBase Rule { get; set; }
        public GridColumn Column { get; set; }
        public GridColumn ColumnApplyTo { get; set; }
        public string Name { get; set; }
    }
    public class GridFormatRuleCollection : NotifyingCollection<GridFormatRule> { }
    public class ViewRepositoryCollection : NotifyingCollection<BaseView> { }

    public class GridEmbeddedNavigator : ControlNavigatorBase { }

    /// <summary>The grid: shows its MainView over DataSource in a DataGridView, with an optional navigator below.</summary>
    public class GridControl : Control, ISupportInitialize, INavigatableControl
    {
        public const int AutoFilterRowHandle = -2147483646;
        internal const int NewItemRowHandle = -2147483647, InvalidRowHandle = int.MinValue;
        internal readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false,
            MultiSelect = false, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2, BackgroundColor = SystemColors.Window, RowHeadersWidth = 24 };
        internal readonly Label Footer = new Label { Dock = DockStyle.Bottom, Height = 18, Visible = false, TextAlign = ContentAlignment.MiddleRight };
        readonly GridEmbeddedNavigator navigator = new GridEmbeddedNavigator { Dock = DockStyle.Bottom, Visible = false };
        object dataSource; BaseView mainView; InfoCollection registrators; int initCount;

        public GridControl()
        {
            Controls.Add(Grid); Controls.Add(Footer); Controls.Add(navigator);
            navigator.Target = this;
            Size = new Size(400, 200);
            ViewCollection.Changed += (s, e) => { foreach (BaseView v in ViewCollection) if (v.GridControl == null) v.GridControl = this; };
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                var b = value as BindingSource;
                if (b != null && Type.GetType("Mono.Runtime") != null) { keptMember = b.DataMember; b.DataMemberChanged += KeepMember; }
                dataSource = value;
                RefreshView();
            }
        }
        string keptMember;
        /// <summary>Mono's BindingSource drops a relation DataMember when DataSource (the parent source) is set after it, as designers do: put it back.</summary>
        void KeepMember(object sender, EventArgs e)
        {
            var b = (BindingSource)sender;
            if (b.DataMember != "") keptMember = b.DataMember;
            else if (!string.IsNullOrEmpty(keptMember) && b.DataSource is BindingSource) try { b.DataMember = keptMember; } catch (ArgumentException) { }
        }
        public BaseView MainView
        {
            get { if (mainView == null) MainView = CreateDefaultView(); return mainView; }
            set
            {
                if (mainView == value) return;
                if (mainView is ColumnView) ((ColumnView)mainView).Detach();
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
                RefreshView();
            }
        }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool UseEmbeddedNavigator { get { return navigator.Visible; } set { navigator.Visible = value; } }
        public GridEmbeddedNavigator EmbeddedNavigator { get { return navigator; } }
        /// <summary>
        /// This always returns the main view here. In DevExpress it is whichever view has focus,
        /// which can be a detail view inside a master-detail grid.
        /// </summary>
        public BaseView FocusedView { get { return MainView; } }
        /// <summary>
        /// The level tree is stored, but nothing here reads it, so no detail views open under
        /// master rows as they do in DevExpress.
        /// </summary>
        public GridLevelNode LevelTree { get; } = new GridLevelNode();

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection) { collection.Add(new GridInfoRegistrator()); }
        protected virtual BaseView CreateDefaultView() { return CreateView("GridView"); }
        /// <summary>Creates a view by the name its registrator reports, with that registrator's painter.</summary>
        public BaseView CreateView(string name)
        {
            if (registrators == null) { registrators = new InfoCollection(); RegisterAvailableViewsCore(registrators); }
            GridInfoRegistrator r = registrators.LastOrDefault(x => x.ViewName == name);
            if (r == null) throw new ArgumentException("Unknown view: " + name);
            BaseView v = r.CreateView(this);
            v.Painter = r.CreatePainter(v);
            return v;
        }

        internal void RefreshView()
        {
            if (initCount > 0 || mainView == null) return;
            var cv = mainView as ColumnView;
            if (cv != null) cv.Attach();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Grid.Focus(); }
        void ISupportInitialize.BeginInit() { initCount++; }
        void ISupportInitialize.EndInit() { if (--initCount <= 0) { initCount = 0; RefreshView(); } }

        void INavigatableControl.DoAction(NavigatorButtonType type) { var cv = FocusedView as ColumnView; if (cv != null) cv.DoAction(type); }
        string INavigatableControl.RecordText { get { var cv = mainView as ColumnView; return cv == null || cv.FocusedRowHandle < 0 ? "" : "Record " + (cv.FocusedRowHandle + 1) + " of " + cv.RowCount; } }
        event EventHandler navigationChanged;
        event EventHandler INavigatableControl.NavigationChanged { add { navigationChanged += value; } remove { navigationChanged -= value; } }
        internal void OnNavigationChanged() { if (navigationChanged != null) navigationChanged(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Names a view kind and creates its view and painter.</summary>
    public class GridInfoRegistrator
    {
        public GridInfoRegistrator() { }
        public virtual string ViewName { get { return "GridView"; } }
        public virtual BaseView CreateView(GridControl grid) { var v = new GridView(); v.GridControl = grid; return v; }
        public virtual BaseViewPainter CreatePainter(BaseView view) { return new Views.Grid.Drawing.GridPainter((GridView)view); }
    }
    public class InfoCollection : NotifyingCollection<GridInfoRegistrator> { }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class GridColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public RepositoryItem ColumnEdit { get; set; }
        internal string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        internal string GetDisplayText(object v)
        {
            if (ColumnEdit != null && !(ColumnEdit is RepositoryItemCheckEdit)) return ColumnEdit.GetDisplayText(v);
            return DisplayFormat.Format(v);
        }
    }

    public class LayoutViewColumn : GridColumn
    {
        public Views.Layout.LayoutViewField LayoutViewField { get; set; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
    public class GridColumnSortInfoCollection : NotifyingCollection<GridColumnSortInfo> { }
    public class GridColumnCollection : NotifyingCollection<GridColumn> { }
}
