// Stands in for the DevExpress suite: editor settings (XtraEditors.Repository, .Controls, .Registrator, .Mask, .Drawing, .ViewInfo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Left, Right, Up, Down, OK, Delete }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// The stub keeps only kind, caption, width, enabled, visible, isLeft, image and tag. It
        /// drops imageLocation, shortcut, appearance, toolTip, superTip and
        /// enableImageTransparency, whereas the library's EditorButton stores these in its own
        /// properties.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; Image = image; Tag = tag;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }

        /// <summary>Text painted on the button when it has no caption.</summary>
        internal string Face
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.Down: return "\u25BE";
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.Left: return "\u25C2";
                    case ButtonPredefines.Right: return "\u25B8";
                    case ButtonPredefines.Up: return "\u25B4";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Delete: return "X";
                    default: return Image == null ? "+" : "";
                }
            }
        }
    }

    /// <summary>A list that tells its owner when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;
        public void AddRange(T[] items) { foreach (T i in items) Items.Add(i); OnChanged(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton> { }
    public class ComboBoxItemCollection : NotifyingCollection<object> { }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, caption, 0, FormatType.None, "", true, HorzAlignment.Default) { }
        /// <summary>
        /// Width, formatType, formatString and alignment are ignored in this stub, while the
        /// library's LookUpColumnInfo keeps them as column settings.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName; Caption = caption; Visible = visible;
        }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
    }

    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, Numeric, RegEx, Simple }
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Painting is done by WinForms; the painter only names the editor's kind in the registry.</summary>
    public class BaseEditPainter { }
    public class ButtonEditPainter : BaseEditPainter { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public string MatchedString { get; set; } = "";
        public bool MatchedStringUseContains { get; set; }
    }
    public class GridLookUpEditBaseViewInfo : BaseEditViewInfo { }
}

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfo
    {
        /// <summary>
        /// ViewInfoType, painter and designTimeVisible are not stored in this stub, while the
        /// library's EditorClassInfo exposes them as properties.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, Drawing.BaseEditPainter painter, bool designTimeVisible)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType;
        }
        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
    }

    /// <summary>Editor kinds by name; registering a name again replaces the entry.</summary>
    public class EditorClassInfoCollection
    {
        readonly Dictionary<string, EditorClassInfo> map = new Dictionary<string, EditorClassInfo>();
        public void Add(EditorClassInfo info) { lock (map) map[info.Name] = info; }
        public EditorClassInfo this[string name] { get { EditorClassInfo i; lock (map) map.TryGetValue(name ?? "", out i); return i; } }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        EditorRegistrationInfo()
        {
            // Only these seven kinds are registered here. Names such as CheckEdit, HyperLinkEdit
            // or ProgressBarControl therefore give null from Editors, and CreateItem uses its
            // fallback type, whereas the library's default registry lists those kinds too.
            var p = new Drawing.ButtonEditPainter();
            Editors.Add(new EditorClassInfo("TextEdit", typeof(TextEdit), typeof(Repository.RepositoryItemTextEdit), typeof(ViewInfo.BaseEditViewInfo), p, true));
            Editors.Add(new EditorClassInfo("MemoEdit", typeof(MemoEdit), typeof(Repository.RepositoryItemMemoEdit), typeof(ViewInfo.BaseEditViewInfo), p, true));
            Editors.Add(new EditorClassInfo("ButtonEdit", typeof(ButtonEdit), typeof(Repository.RepositoryItemButtonEdit), typeof(ViewInfo.BaseEditViewInfo), p, true));
            Editors.Add(new EditorClassInfo("DateEdit", typeof(DateEdit), typeof(Repository.RepositoryItemDateEdit), typeof(ViewInfo.BaseEditViewInfo), p, true));
            Editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(Repository.RepositoryItemComboBox), typeof(ViewInfo.BaseEditViewInfo), p, true));
            Editors.Add(new EditorClassInfo("LookUpEdit", typeof(LookUpEdit), typeof(Repository.RepositoryItemLookUpEdit), typeof(ViewInfo.BaseEditViewInfo), p, true));
            Editors.Add(new EditorClassInfo("GridLookUpEdit", typeof(GridLookUpEdit), typeof(Repository.RepositoryItemGridLookUpEdit), typeof(ViewInfo.GridLookUpEditBaseViewInfo), p, true));
        }

        /// <summary>The settings object for an editor kind: the registered type, else the given built-in one.</summary>
        internal Repository.RepositoryItem CreateItem(string editorTypeName, Type fallback)
        {
            EditorClassInfo info = Editors[editorTypeName];
            Type t = info != null && info.PropertiesType != null ? info.PropertiesType : fallback;
            return (Repository.RepositoryItem)Activator.CreateInstance(t);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of one editor kind, shared by a stand-alone editor and by grid cells.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        int updating; bool loaded;
        internal event EventHandler PropertiesChanged;

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        bool readOnly;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Changed(); } }
        public bool AllowFocused { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public virtual string EditorTypeName { get { return ""; } }

        public event EventHandler EditValueChanged, Click, Enter;
        public event KeyEventHandler KeyUp;
        internal void RaiseEditValueChanged(object sender) { if (EditValueChanged != null) EditValueChanged(sender, EventArgs.Empty); }
        internal void RaiseClick(object sender) { if (Click != null) Click(sender, EventArgs.Empty); }
        internal void RaiseEnter(object sender) { if (Enter != null) Enter(sender, EventArgs.Empty); }
        internal void RaiseKeyUp(object sender, KeyEventArgs e) { if (KeyUp != null) KeyUp(sender, e); }

        /// <summary>
        /// This stub's Assign copies only the settings listed below and leaves Appearance
        /// untouched, unlike the library's Assign, which also copies appearance.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                Name = item.Name; AutoHeight = item.AutoHeight; ReadOnly = item.ReadOnly; AllowFocused = item.AllowFocused; BorderStyle = item.BorderStyle;
                DisplayFormat.FormatString = item.DisplayFormat.FormatString; DisplayFormat.FormatType = item.DisplayFormat.FormatType;
                EditFormat.FormatString = item.EditFormat.FormatString; EditFormat.FormatType = item.EditFormat.FormatType;
            }
            finally { EndUpdate(); }
        }

        protected virtual void OnLoaded() { }
        internal void EnsureLoaded() { if (!loaded) { loaded = true; OnLoaded(); } }

        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (--updating <= 0) { updating = 0; Changed(); } }
        internal void Changed() { if (updating == 0 && PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty); }

        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); EnsureLoaded(); }

        /// <summary>Text shown for a value.</summary>
        internal virtual string GetDisplayText(object value) { return DisplayFormat.Format(value); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override string EditorTypeName { get { return "TextEdit"; } }
        public MaskProperties Mask { get; } = new MaskProperties();
        CharacterCasing casing; char passwordChar; string nullText = "";
        public CharacterCasing CharacterCasing { get { return casing; } set { casing = value; Changed(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; Changed(); } }
        public string NullText { get { return nullText; } set { nullText = value ?? ""; Changed(); } }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var t = item as RepositoryItemTextEdit;
            if (t == null) return;
            Mask.EditMask = t.Mask.EditMask; Mask.MaskType = t.Mask.MaskType; CharacterCasing = t.CharacterCasing; PasswordChar = t.PasswordChar; NullText = t.NullText;
        }

        internal override string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText;
            if (DisplayFormat.FormatType == FormatType.None && Mask.MaskType == MaskType.Numeric && value is IFormattable && Mask.EditMask != "")
                return ((IFormattable)value).ToString(Mask.EditMask, null);
            return DisplayFormat.Format(value);
        }

        /// <summary>Turns typed text into the value, keeping the type of the previous value; null when the text does not parse.</summary>
        internal virtual object ParseText(string text, object previous)
        {
            if (Mask.MaskType != MaskType.Numeric && !(previous is decimal || previous is double || previous is int || previous is long)) return text;
            if (text.Trim() == "") return null;
            decimal d;
            if (!decimal.TryParse(text, System.Globalization.NumberStyles.Any, null, out d)) return previous;
            Type t = previous != null && !(previous is string) ? previous.GetType() : typeof(decimal);
            try { return Convert.ChangeType(d, t); } catch (Exception) { return d; }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName { get { return "MemoEdit"; } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => Changed(); }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        TextEditStyles textEditStyle;
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; Changed(); } }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, EditorButton b) { if (ButtonClick != null) ButtonClick(sender, new ButtonPressedEventArgs(b)); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var b = item as RepositoryItemButtonEdit;
            if (b == null) return;
            Buttons.Clear(); foreach (EditorButton x in b.Buttons) Buttons.Add(x);
            TextEditStyle = b.TextEditStyle;
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool PopupSizeable { get; set; } = true;
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); if (QueryPopUp != null) QueryPopUp(sender, e); return !e.Cancel; }
        internal void RaisePopup(object sender) { if (Popup != null) Popup(sender, EventArgs.Empty); }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "DateEdit"; } }
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();

        string Pattern { get { return Mask.EditMask != "" ? Mask.EditMask : EditFormat.FormatString != "" ? EditFormat.FormatString : "dd/MM/yyyy"; } }
        internal override string GetDisplayText(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString(DisplayFormat.FormatString != "" ? DisplayFormat.FormatString : Pattern);
            return base.GetDisplayText(value);
        }
        internal override object ParseText(string text, object previous)
        {
            if (text.Trim() == "") return null;
            DateTime d;
            if (DateTime.TryParseExact(text.Trim(), Pattern, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d)
                || DateTime.TryParse(text, out d))
                return previous is DateTime ? d.Date + ((DateTime)previous).TimeOfDay : d;
            return previous;
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.Changed += (s, e) => Changed(); }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    /// <summary>Lookup settings: the rows of DataSource, shown by DisplayMember and keyed by ValueMember.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource; string displayMember = "", valueMember = "";
        public object DataSource { get { return dataSource; } set { dataSource = value; Changed(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; Changed(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; Changed(); } }
        public BestFitMode BestFitMode { get; set; }
        public bool ImmediatePopup { get; set; }
        public int PopupWidth { get; set; }

        internal IList List { get { return dataSource == null ? null : ListHelper.List(dataSource, ""); } }
        internal PropertyDescriptorCollection ItemProperties { get { return ListHelper.Props(List); } }

        internal static object Field(PropertyDescriptorCollection props, object row, string name)
        {
            var p = string.IsNullOrEmpty(name) ? null : props.Find(name, true);
            return p == null ? row : p.GetValue(row);
        }
        internal static bool SameKey(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull) return false;
            return Equals(a, b) || Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture) == Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Index in the (filtered) list of the row whose ValueMember is the key, or -1.</summary>
        internal int IndexOfKey(object key)
        {
            IList list = List;
            if (list == null || key == null) return -1;
            var props = ItemProperties;
            for (int i = 0; i < list.Count; i++) if (SameKey(Field(props, list[i], ValueMember), key)) return i;
            return -1;
        }

        internal override string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText;
            IList list = List;
            if (list == null) return Convert.ToString(value);
            int i = IndexOfKey(value);
            return i < 0 ? "" : Convert.ToString(Field(ItemProperties, list[i], DisplayMember != "" ? DisplayMember : ValueMember));
        }
        internal override object ParseText(string text, object previous) { return previous; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var l = item as RepositoryItemLookUpEditBase;
            if (l == null) return;
            DataSource = l.DataSource; DisplayMember = l.DisplayMember; ValueMember = l.ValueMember;
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool HotTrackItems { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; } = true;
        public bool ShowLines { get; set; } = true;
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        GridView view = new GridView();
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }
        /// <summary>The grid view whose columns the popup shows.</summary>
        public GridView View { get { return view; } set { view = value ?? new GridView(); Changed(); } }
        public int GetIndexByKeyValue(object keyValue) { return IndexOfKey(keyValue); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var g = item as RepositoryItemGridLookUpEdit;
            if (g != null) View = g.View;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override string EditorTypeName { get { return "CheckEdit"; } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        /// <summary>Checked when the value equals ValueChecked (same boxed type).</summary>
        internal bool IsChecked(object v) { return Equals(v, ValueChecked); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        public bool ShowTitle { get; set; }
        public int Step { get; set; } = 10;
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "HyperLinkEdit"; } }
        public event OpenLinkEventHandler OpenLink;
        internal void RaiseOpenLink(object sender, object value) { if (OpenLink != null) OpenLink(sender, new OpenLinkEventArgs(value)); }
    }

    public class RepositoryItemCollection : NotifyingCollection<RepositoryItem> { }
}
