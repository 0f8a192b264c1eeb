// Stands in for the DevExpress suite: layout and tabs (DevExpress.XtraLayout, .XtraLayout.Utils, .XtraTab).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Keeps the DevExpress layout and tab types so that designer code builds. LayoutControl places
    /// each control at its item's Location and Size, offset by the paddings of its groups, once
    /// initialization has ended.
    /// </summary>
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum MoveFocusDirection { AcrossThenDown, DownThenAcross }

    public class OptionsFocus { public MoveFocusDirection MoveFocusDirection { get; set; } }
    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }

    /// <summary>A cell of the layout: its rectangle in the group, its caption and whether it shows.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        LayoutVisibility visibility;
        internal LayoutControlGroup Group;
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// MaxSize, MinSize, SizeConstraintsType and Spacing are stored but never read when items
        /// are placed here. DevExpress uses them to limit item sizes and to space items apart.
        /// </summary>
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public Size TextSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public bool TextVisible { get; set; } = true;
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2, 2, 2, 2);
        public Utils.Padding Spacing { get; set; }
        public LayoutVisibility Visibility { get { return visibility; } set { visibility = value; Relayout(); } }
        internal bool Shown { get { return visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization && (Group == null || Group.Shown); } }
        internal void Relayout() { LayoutControl lc = Owner; if (lc != null) lc.PerformLayout(); }
        internal virtual LayoutControl Owner { get { return Group == null ? null : Group.Owner; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { Relayout(); }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        internal Label Caption;
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }
    }

    public class LayoutGroupItemCollection : XtraEditors.Controls.NotifyingCollection<BaseLayoutItem> { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        internal LayoutControl Control;
        public LayoutControlGroup()
        {
            Padding = new Utils.Padding(5, 5, 5, 5);
            Items.Changed += (s, e) => { foreach (BaseLayoutItem i in Items) i.Group = this; Relayout(); };
        }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        /// <summary>
        /// This is stored only: no border or group caption is drawn here, whereas DevExpress draws
        /// them when this is true.
        /// </summary>
        public bool GroupBordersVisible { get; set; } = true;
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
        internal override LayoutControl Owner { get { return Control ?? base.Owner; } }
        internal IEnumerable<LayoutControlItem> AllItems
        {
            get { return Items.SelectMany(i => i is LayoutControlGroup ? ((LayoutControlGroup)i).AllItems : i is LayoutControlItem ? new[] { (LayoutControlItem)i } : new LayoutControlItem[0]); }
        }
    }

    /// <summary>Places each item's control in the item's rectangle, after a caption label of the item's text width; hidden items hide both.</summary>
    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        LayoutControlGroup root; int initCount;
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public LayoutControlGroup Root { get { return root; } set { root = value; if (value != null) value.Control = this; PerformLayout(); } }

        /// <summary>
        /// Items keep their designed Location and Size here whatever the control's size. DevExpress
        /// stretches the root group and its items to fill the control as it resizes.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (root == null || initCount > 0) return;
            Place(root, new Point(root.Padding.Left, root.Padding.Top));
        }

        void Place(LayoutControlGroup g, Point origin)
        {
            foreach (BaseLayoutItem i in g.Items)
            {
                var sub = i as LayoutControlGroup;
                if (sub != null) { Place(sub, new Point(origin.X + sub.Location.X + sub.Padding.Left, origin.Y + sub.Location.Y + sub.Padding.Top)); continue; }
                var item = i as LayoutControlItem;
                if (item == null || item.Control == null) continue;
                if (item.Control.Parent != this) Controls.Add(item.Control);
                bool shown = item.Shown;
                int textW = item.TextVisible && item.Text != "" ? item.TextSize.Width + 3 : 0;
                var r = new Rectangle(origin.X + item.Location.X + item.Padding.Left, origin.Y + item.Location.Y + item.Padding.Top,
                    item.Size.Width - item.Padding.Left - item.Padding.Right, item.Size.Height - item.Padding.Top - item.Padding.Bottom);
                int h = item.Control is MemoEdit ? r.Height : Math.Min(r.Height, Math.Max(item.Control.Height, 20));
                item.Control.SetBounds(r.X + textW, r.Y, Math.Max(10, r.Width - textW), h);
                item.Control.Visible = shown;
                if (textW > 0)
                {
                    if (item.Caption == null) { item.Caption = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft }; Controls.Add(item.Caption); }
                    item.Caption.Text = item.Text;
                    item.Caption.SetBounds(r.X, r.Y, textW, Math.Min(h, 20));
                    item.Caption.Visible = shown;
                }
            }
        }

        void ISupportInitialize.BeginInit() { initCount++; }
        void ISupportInitialize.EndInit()
        {
            if (--initCount > 0) return;
            initCount = 0;
            if (root != null && OptionsFocus.MoveFocusDirection == MoveFocusDirection.DownThenAcross)
            {
                int n = 0;
                foreach (var item in root.AllItems.Where(i => i.Control != null).OrderBy(i => i.Location.X).ThenBy(i => i.Location.Y)) item.Control.TabIndex = n++;
            }
            PerformLayout();
        }
    }
}

namespace DevExpress.XtraTab
{
    public class PageAppearance { public AppearanceObject Header { get; } = new AppearanceObject(); }

    public class XtraTabPage : TabPage
    {
        bool enabled = true;
        /// <summary>A disabled page cannot be selected and its content is disabled.</summary>
        public bool PageEnabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (Control c in Controls) c.Enabled = value;
                var tc = Parent as XtraTabControl;
                if (!value && tc != null && tc.SelectedTab == this) { var other = tc.TabPages.OfType<XtraTabPage>().FirstOrDefault(p => p.PageEnabled); if (other != null) tc.SelectedTab = other; }
                if (Parent != null) Parent.Invalidate();
            }
        }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); e.Control.Enabled = enabled; }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            var p = e.TabPage as XtraTabPage;
            if (p != null && !p.PageEnabled) e.Cancel = true;
            base.OnSelecting(e);
        }
        /// <summary>
        /// Puts the header font on the whole tab control, so pages and their controls inherit it
        /// unless they set their own font. DevExpress applies it only to the tab headers.
        /// </summary>
        protected override void OnCreateControl() { base.OnCreateControl(); if (AppearancePage.Header.Font != null) Font = AppearancePage.Header.Font; }
        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(true); }
    }
}
