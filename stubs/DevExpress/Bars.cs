// Stands in for the DevExpress suite: toolbars and menus (DevExpress.XtraBars), built as WinForms ToolStrips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarLinkUserDefines { None, Caption, PaintStyle, Width }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemCaptionAlignment { Default, Left, Top, Right, Bottom }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command shown by every bar or menu that links it; its state shows in all of them.</summary>
    public abstract class BarItem : Component
    {
        internal readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        string caption = ""; Image glyph; BarItemVisibility visibility; bool enabled = true;

        public string Caption { get { return caption; } set { caption = value ?? ""; Update(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Update(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Update(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }
        public BorderStyles Border { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public string AccessibleName { get; set; }
        public event ItemClickEventHandler ItemClick;
        internal void PerformClick() { if (enabled && ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); }

        /// <summary>The tool strip item that shows this item in a bar (or, inMenu, in a drop-down menu).</summary>
        internal ToolStripItem CreateToolItem(bool inMenu)
        {
            ToolStripItem t = inMenu ? new ToolStripMenuItem() : CreateBarItem();
            t.Click += (s, e) => { if (!(t is ToolStripSplitButton)) { DevExpress.XtraEditors.BaseEdit.PostActive(t.Owner); PerformClick(); } };
            if (!inMenu && Alignment == BarItemLinkAlignment.Right) t.Alignment = ToolStripItemAlignment.Right;
            shown.Add(t);
            Apply(t);
            return t;
        }
        internal virtual ToolStripItem CreateBarItem() { return new ToolStripButton(); }
        void Apply(ToolStripItem t)
        {
            t.Text = caption; t.Image = glyph; t.Enabled = enabled;
            t.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            // Here any item with a glyph shows both image and text, whatever PaintStyle says. In
            // DevExpress the Standard style shows only the glyph on a toolbar.
            t.DisplayStyle = glyph != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            t.TextImageRelation = TextImageRelation.ImageBeforeText;
        }
        internal void Update() { shown.RemoveAll(t => t.IsDisposed); foreach (var t in shown) Apply(t); }
    }

    public class BarButtonItem : BarItem
    {
        BarButtonStyle buttonStyle; PopupMenu dropDown;
        public BarButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; Rebuild(); } }
        public PopupMenu DropDownControl { get { return dropDown; } set { dropDown = value; Rebuild(); } }
        /// <summary>A style or menu set after the bar is built replaces the shown button by the new kind.</summary>
        void Rebuild()
        {
            foreach (ToolStripItem t in shown.ToArray())
            {
                ToolStrip o = t.Owner;
                if (o == null || t is ToolStripMenuItem || t.IsDisposed) continue;
                int i = o.Items.IndexOf(t);
                shown.Remove(t);
                o.Items.Insert(i, CreateToolItem(false));
                o.Items.Remove(t);
            }
        }
        /// <summary>A drop-down button: its main part raises ItemClick, its arrow opens the popup menu's items.</summary>
        internal override ToolStripItem CreateBarItem()
        {
            if (ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null) return new ToolStripButton();
            var split = new ToolStripSplitButton();
            split.ButtonClick += (s, e) => { DevExpress.XtraEditors.BaseEdit.PostActive(split.Owner); PerformClick(); };
            split.DropDownOpening += (s, e) => DropDownControl.Fill(split.DropDownItems);
            DropDownControl.Fill(split.DropDownItems);
            return split;
        }
    }

    public class BarLargeButtonItem : BarButtonItem
    {
        /// <summary>
        /// CaptionAlignment and MinSize are only stored, and the stub draws the item as an ordinary
        /// button. DevExpress draws a large glyph with the caption placed by CaptionAlignment.
        /// </summary>
        public BarItemCaptionAlignment CaptionAlignment { get; set; }
        public Size MinSize { get; set; }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        internal override ToolStripItem CreateBarItem() { return new ToolStripLabel(); }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        /// <summary>
        /// Only Item is kept here. DevExpress also records the paint style and which settings the
        /// link overrides, so in this stub the link always takes the item's own settings.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) { Item = item; }
        /// <summary>
        /// Only Item and BeginGroup are kept. The caption, width, glyph, visibility and paint style
        /// that DevExpress applies to this one link are dropped in this stub.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image glyph, BarItemPaintStyle paintStyle)
        {
            Item = item; BeginGroup = beginGroup;
        }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class LinksInfo : NotifyingCollection<LinkPersistInfo> { }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DisableClose { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
    }

    /// <summary>A toolbar: its links in order, docked into the manager's dock control of its side.</summary>
    public class Bar
    {
        internal ToolStrip Strip;
        internal BarManager Manager;
        bool visible = true;
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public Point FloatLocation { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public bool Visible { get { return visible; } set { visible = value; if (Strip != null) { Strip.Visible = value; Manager.Fit(); } } }

        public void AddItem(BarItem item)
        {
            LinksPersistInfo.Add(new LinkPersistInfo(item));
            if (Strip != null) { Strip.Items.Add(item.CreateToolItem(false)); Manager.Fit(); }
        }

        internal void Build(BarManager manager)
        {
            Manager = manager;
            Strip = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Text = Text, Visible = visible, CanOverflow = true, Stretch = true };
            // MultiLine is the only bar option this stub reads. The other BarOptions, DockCol and
            // FloatLocation change nothing here, though DevExpress honours them.
            if (OptionsBar.MultiLine) Strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            foreach (LinkPersistInfo l in LinksPersistInfo)
            {
                if (l.BeginGroup) Strip.Items.Add(new ToolStripSeparator());
                Strip.Items.Add(l.Item.CreateToolItem(false));
            }
        }
    }

    public class Bars : NotifyingCollection<Bar> { }
    public class BarItems : NotifyingCollection<BarItem> { }
    public class BarDockControls : NotifyingCollection<BarDockControl> { }

    /// <summary>The strip along one side of the form that holds the bars docked there; it is as high as its visible bars.</summary>
    public class BarDockControl : Control { }

    /// <summary>Builds its bars into the dock controls when initialisation ends.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { if (container != null) container.Add(this); }
        public Bars Bars { get; } = new Bars();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public Control Form { get; set; }
        public BarItems Items { get; } = new BarItems();
        public int MaxItemId { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Bar StatusBar { get; set; }
        public Bar MainMenu { get; set; }

        void ISupportInitialize.BeginInit() { }
        /// <summary>
        /// Bars are built only here. A bar added to Bars after EndInit is never shown in this stub,
        /// while DevExpress shows it.
        /// </summary>
        void ISupportInitialize.EndInit() { Build(); }

        void Build()
        {
            foreach (Bar b in Bars.OrderByDescending(b => b.DockRow))
            {
                if (b.Strip != null) continue;
                b.Build(this);
                BarDockControl dock = Dock(b.DockStyle);
                if (dock != null) dock.Controls.Add(b.Strip);
                else if (Form != null) { b.Strip.Dock = b.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top; Form.Controls.Add(b.Strip); }
            }
            Fit();
        }
        BarDockControl Dock(BarDockStyle side)
        {
            DockStyle want = side == BarDockStyle.Bottom ? DockStyle.Bottom : side == BarDockStyle.Left ? DockStyle.Left : side == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            return DockControls.FirstOrDefault(d => d.Dock == want);
        }
        /// <summary>Sizes each dock control to the bars it shows.</summary>
        internal void Fit()
        {
            foreach (BarDockControl d in DockControls)
            {
                var strips = d.Controls.OfType<ToolStrip>().Where(s => Bars.Any(b => b.Strip == s && b.Visible)).ToList();
                int size = strips.Sum(s => s.PreferredSize.Height);
                // Left and right dock controls get width 0 even when they hold bars. DevExpress
                // widens them to fit their vertical bars.
                if (d.Dock == DockStyle.Top || d.Dock == DockStyle.Bottom) d.Height = size; else d.Width = 0;
                d.Visible = size > 0;
            }
        }
    }

    public class PopupMenuBase : Component
    {
        public BarManager Manager { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A menu of item links, opened from a drop-down button.</summary>
    public class PopupMenu : PopupMenuBase, ISupportInitialize
    {
        readonly List<BarItem> links = new List<BarItem>();
        public PopupMenu() { }
        public PopupMenu(IContainer container) { if (container != null) container.Add(this); }
        public void AddItem(BarItem item) { links.Add(item); }
        internal void Fill(ToolStripItemCollection target)
        {
            foreach (ToolStripItem old in target.Cast<ToolStripItem>().ToList()) old.Dispose();
            target.Clear();
            foreach (BarItem i in links) target.Add(i.CreateToolItem(true));
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
