// Stands in for the DevExpress suite: editors and popups (DevExpress.XtraEditors, .XtraEditors.Popup), one implementation for all editors.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>Gives editors their look; the layout control is the one used.</summary>
    public interface IStyleController { }

    /// <summary>
    /// The editor base: a text box plus the editor buttons of its settings. EditValue is the typed value (bindable);
    /// the box shows its display text. Every editor kind differs only in how text and value map and in its popup.
    /// </summary>
    public class BaseEdit : Control
    {
        readonly RepositoryItem properties;
        internal readonly TextBox box = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, Dock = DockStyle.Fill };
        object editValue;
        bool settingText, typing;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, false);
            properties = EditorRegistrationInfo.Default.CreateItem(EditorTypeName, typeof(RepositoryItemTextEdit));
            properties.PropertiesChanged += (s, e) => ApplyProperties();
            Controls.Add(box);
            box.TextChanged += (s, e) => { if (!settingText) OnTextTyped(); };
            box.KeyDown += (s, e) => OnBoxKeyDown(e);
            box.KeyUp += (s, e) => OnKeyUp(e);
            box.KeyPress += (s, e) => OnKeyPress(e);
            box.Click += (s, e) => OnBoxClick();
            box.Leave += (s, e) => { CommitText(); UpdateText(); };
            box.Validated += (s, e) => PushToSource();
            DataBindings.CollectionChanged += (s, e) => { var bs = e.Element is Binding ? ((Binding)e.Element).DataSource as BindingSource : null; if (bs != null && e.Action == CollectionChangeAction.Add) bs.ListChanged += OnBoundListChanged; };
            Size = new Size(100, 20);
            ApplyProperties();
        }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }
        /// <summary>
        /// StyleController is only stored, and this stub never takes appearance or sizes from it.
        /// In DevExpress the controller supplies both to the editor.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public bool EnterMoveNextControl { get; set; }

        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (value is DBNull) value = null;
                if (Equals(editValue, value)) return;
                editValue = value;
                UpdateText();
                OnEditValueChanged();
            }
        }
        public event EventHandler EditValueChanged;
        internal virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
        }

        public override string Text { get { return box == null ? base.Text : box.Text; } set { if (box == null) base.Text = value; else { box.Text = value; CommitText(); } } }

        /// <summary>The value as typed text gives it; editors that only pick values keep theirs.</summary>
        internal void CommitText()
        {
            var t = properties as RepositoryItemTextEdit;
            if (t == null || box.ReadOnly) return;
            if (box.Text == "" && editValue == null) return;
            object v = t.ParseText(box.Text, editValue);
            if (v is string && (string)v == "" && editValue == null) return;
            EditValue = v;
        }

        /// <summary>Typed text sets the value; the box keeps the text as typed until it is left or the value is set from code.</summary>
        void OnTextTyped()
        {
            if (!(properties.GetType() == typeof(RepositoryItemTextEdit) || properties is RepositoryItemMemoEdit || properties.GetType() == typeof(RepositoryItemButtonEdit))) return;
            typing = true;
            try { CommitText(); }
            finally { typing = false; }
        }

        internal void UpdateText()
        {
            if (typing) return;
            settingText = true;
            try { box.Text = properties.GetDisplayText(editValue); }
            finally { settingText = false; }
        }

        /// <summary>Posts the focused editor of the owner's form to its row, as a click on a bar item does.</summary>
        internal static void PostActive(Control owner)
        {
            Form f = owner == null ? null : owner.FindForm();
            for (Control c = f == null ? null : f.ActiveControl; c != null; c = c.Parent)
                if (c is BaseEdit) { ((BaseEdit)c).CommitText(); ((BaseEdit)c).PushToSource(); return; }
        }

        /// <summary>Reads the bound row again when it is changed elsewhere (e.g. read back after a save).</summary>
        void OnBoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged && e.ListChangedType != ListChangedType.Reset) return;
            foreach (Binding b in DataBindings)
                if (b.DataSource == sender && b.PropertyName == "EditValue" && b.BindingManagerBase != null && b.BindingManagerBase.Count > 0) b.ReadValue();
        }

        /// <summary>Writes EditValue back to the bound row when it differs from the row's value.</summary>
        internal void PushToSource()
        {
            foreach (Binding b in DataBindings)
            {
                if (b.PropertyName != "EditValue" || b.BindingManagerBase == null || b.BindingManagerBase.Count == 0) continue;
                var pd = b.BindingManagerBase.GetItemProperties().Find(b.BindingMemberInfo.BindingField, true);
                if (pd == null) continue;
                object row = b.BindingManagerBase.Current, src = pd.GetValue(row), v = editValue;
                if (src is DBNull) src = null;
                if (Equals(src, v)) continue;
                Type t = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
                if (v is string && (string)v == "" && t != typeof(string)) v = null;
                try
                {
                    if (v != null && !t.IsInstanceOfType(v)) v = v is string ? TypeDescriptor.GetConverter(t).ConvertFromString((string)v) : Convert.ChangeType(v, t);
                    if (!Equals(src, v)) pd.SetValue(row, v ?? (row is System.Data.DataRowView ? DBNull.Value : null));
                }
                catch (Exception) { EditValue = src; }
            }
        }

        void OnBoxKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Enter && EnterMoveNextControl && !box.Multiline)
            {
                CommitText();
                Form f = FindForm();
                if (f != null) f.SelectNextControl(box, true, true, true, true);
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (this is PopupBaseEdit) ((PopupBaseEdit)this).PopupKey(e);
        }
        internal virtual void OnBoxClick() { OnClick(EventArgs.Empty); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); box.Focus(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); box.BackColor = Enabled ? SystemColors.Window : SystemColors.Control; }

        internal virtual bool TextEditable { get { return !properties.ReadOnly; } }

        /// <summary>Puts the settings onto the box and rebuilds the buttons.</summary>
        internal void ApplyProperties()
        {
            var t = properties as RepositoryItemTextEdit;
            box.ReadOnly = !TextEditable;
            if (t != null)
            {
                box.CharacterCasing = t.CharacterCasing;
                box.PasswordChar = t.PasswordChar;
            }
            properties.Appearance.ApplyTo(box);
            foreach (Control c in Controls.OfType<Button>().ToArray()) { Controls.Remove(c); c.Dispose(); }
            var be = properties as RepositoryItemButtonEdit;
            if (be != null)
                foreach (EditorButton b in be.Buttons.Count == 0 && this is PopupBaseEdit ? new[] { new EditorButton(ButtonPredefines.Combo) } : be.Buttons.Reverse())
                {
                    if (!b.Visible) continue;
                    EditorButton eb = b;
                    var btn = new Button { Text = b.Face, Image = b.Image, Enabled = b.Enabled, TabStop = false, FlatStyle = FlatStyle.Flat, Width = b.Width > 0 ? b.Width : 20, Dock = b.IsLeft ? DockStyle.Left : DockStyle.Right, Tag = b };
                    btn.Click += (s, e) => { if ((!properties.ReadOnly || eb.Kind != ButtonPredefines.Combo) && this is ButtonEdit) ((ButtonEdit)this).OnEditorButtonClick(eb); };
                    Controls.Add(btn);
                }
            box.BringToFront();
            UpdateText();
        }

        protected override void OnCreateControl() { base.OnCreateControl(); properties.EnsureLoaded(); }
    }

    public class TextEdit : BaseEdit
    {
        public override string EditorTypeName { get { return "TextEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        public int SelectionStart { get { return box.SelectionStart; } set { box.SelectionStart = value; } }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { box.Multiline = true; box.AcceptsReturn = true; box.ScrollBars = ScrollBars.Vertical; }
        public override string EditorTypeName { get { return "MemoEdit"; } }
        public string[] Lines { get { return box.Lines; } }
    }

    public class ButtonEdit : TextEdit
    {
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        public event ButtonPressedEventHandler ButtonClick;
        internal override bool TextEditable { get { return base.TextEditable && Properties.TextEditStyle == TextEditStyles.Standard; } }
        internal virtual void OnEditorButtonClick(EditorButton b)
        {
            if (ButtonClick != null) ButtonClick(this, new ButtonPressedEventArgs(b));
            Properties.RaiseButtonClick(this, b);
        }
    }

    /// <summary>An editor with a drop-down: its Combo button, F4 or Alt+Down open the popup form.</summary>
    public abstract class PopupBaseEdit : ButtonEdit
    {
        public event CancelEventHandler QueryPopUp;
        protected abstract PopupBaseForm CreatePopupForm();

        internal void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled) return;
            var e = new CancelEventArgs();
            if (QueryPopUp != null) QueryPopUp(this, e);
            var p = (RepositoryItemPopupBase)base.Properties;
            if (e.Cancel || !p.RaiseQueryPopUp(this)) return;
            PopupBaseForm f = CreatePopupForm();
            f.ShowUnder(this);
            p.RaisePopup(this);
        }
        internal override void OnEditorButtonClick(EditorButton b) { if (b.Kind == ButtonPredefines.Combo) ShowPopup(); else base.OnEditorButtonClick(b); }
        internal void PopupKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.Alt && e.KeyCode == Keys.Down) { ShowPopup(); e.Handled = true; }
        }
        internal override void OnBoxClick() { base.OnBoxClick(); if (!TextEditable) ShowPopup(); }
        internal PopupBaseForm OpenPopup { get { return Application.OpenForms.OfType<PopupBaseForm>().FirstOrDefault(f => f.OwnerEdit == this && f.Visible); } }
        protected override void Dispose(bool disposing) { if (disposing && OpenPopup != null) OpenPopup.Close(); base.Dispose(disposing); }
    }

    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "DateEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        protected override PopupBaseForm CreatePopupForm() { return new PopupDateEditForm(this); }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        int lastIndex = -1;
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        public event EventHandler SelectedIndexChanged;
        internal override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int i = Properties.Items.IndexOf(EditValue);
            if (i == lastIndex) return;
            lastIndex = i;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }
        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupLookUpEditForm(this, Properties.Items.Cast<object>().ToList(), new[] { "" }, new[] { "" }, o => o, new PropertyDescriptorCollection(null));
        }
    }

    public abstract class LookUpEditBase : PopupBaseEdit
    {
        /// <summary>
        /// Lookups here never accept typed text, whatever TextEditStyle says. In DevExpress, a
        /// lookup with the Standard style lets the user type to search its list.
        /// </summary>
        internal override bool TextEditable { get { return false; } }
        /// <summary>Lists the DataSource rows with the given columns; picking one sets EditValue to its ValueMember.</summary>
        internal PopupLookUpEditForm CreateListForm(string[] fields, string[] captions)
        {
            var p = (RepositoryItemLookUpEditBase)base.Properties;
            IList list = p.List;
            var props = p.ItemProperties;
            if (fields.Length == 0) { fields = props.Cast<PropertyDescriptor>().Select(d => d.Name).ToArray(); captions = fields; }
            return new PopupLookUpEditForm(this, list == null ? new System.Collections.Generic.List<object>() : list.Cast<object>().ToList(), fields, captions,
                row => RepositoryItemLookUpEditBase.Field(props, row, p.ValueMember), props);
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            var bl = ((RepositoryItemLookUpEditBase)base.Properties).List as IBindingList;
            if (bl != null) bl.ListChanged += (s, e) => { if (!box.Focused) UpdateText(); };
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        protected override PopupBaseForm CreatePopupForm()
        {
            var cols = Properties.Columns.Where(c => c.Visible).ToArray();
            return CreateListForm(cols.Select(c => c.FieldName).ToArray(), cols.Select(c => c.Caption ?? c.FieldName).ToArray());
        }
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
        protected override PopupBaseForm CreatePopupForm() { return new PopupGridLookUpEditForm(this); }
    }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public ImageLayout BackgroundImageLayoutStore { get { return BackgroundImageLayout; } set { BackgroundImageLayout = value; } }
        public Image BackgroundImageStore { get { return BackgroundImage; } set { BackgroundImage = value; } }
        /// <summary>
        /// FormBorderEffect and ActiveGlowColor, like LookAndFeel above, are only stored. The stub
        /// form keeps the plain system border, with no DevExpress shadow or glow.
        /// </summary>
        public FormBorderEffect FormBorderEffect { get; set; }
        public Color ActiveGlowColor { get; set; }
        protected override void OnLoad(EventArgs e)
        {
            if (Appearance.Options.UseBackColor && Appearance.BackColor.A == 255) BackColor = Appearance.BackColor;
            if (Appearance.Font != null) Font = Appearance.Font;
            base.OnLoad(e);
        }
        bool disposeAfterLoop;
        /// <summary>
        /// A dialog disposed inside its own modal loop is hidden, and disposed once ShowDialog has ended the loop and destroyed
        /// its window: Mono's loop ends on a WM_QUIT once the window is gone, and a message box shown after takes that WM_QUIT.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Modal) { disposeAfterLoop = true; Hide(); return; }
            base.Dispose(disposing);
        }
        protected override void DestroyHandle()
        {
            base.DestroyHandle();
            if (disposeAfterLoop) { disposeAfterLoop = false; Dispose(); }
        }
    }

    public enum FormBorderEffect { Default, None, Shadow, Glow }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        LabelAutoSizeMode autoSizeMode;
        /// <summary>
        /// Vertical acts like Horizontal here, since both only turn on WinForms AutoSize, which
        /// widens the label. In DevExpress, Vertical keeps the width and wraps the text, so the
        /// label grows in height.
        /// </summary>
        public new LabelAutoSizeMode AutoSizeMode { get { return autoSizeMode; } set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; } }
        BorderStyles borderStyle;
        /// <summary>
        /// Every style except NoBorder and Default is drawn here as a plain single line. DevExpress
        /// draws each border style in its own way.
        /// </summary>
        public new BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Appearance.ApplyTo(this);
            TextAlign = Appearance.Alignment;
        }
    }

    /// <summary>
    /// This is a plain WinForms button, with none of the DevExpress button's Appearance or
    /// skinning.
    /// </summary>
    public class SimpleButton : Button { }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public new BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(true); }
    }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public class SplitGroupPanel : Panel { }

    /// <summary>Two panels side by side (or stacked) with a draggable splitter; PanelVisibility shows one or both.</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        const int Gap = 5;
        SplitPanelVisibility visibility; int position = 100; bool horizontal = true, dragging;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel(); Panel2 = new SplitGroupPanel();
            Controls.Add(Panel1); Controls.Add(Panel2);
            Cursor = Cursors.VSplit;
        }
        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public SplitPanelVisibility PanelVisibility
        {
            get { return visibility; }
            set { visibility = value; Panel1.Visible = value != SplitPanelVisibility.Panel2; Panel2.Visible = value != SplitPanelVisibility.Panel1; PerformLayout(); }
        }
        public int SplitterPosition { get { return position; } set { position = Math.Max(0, value); PerformLayout(); } }
        public bool Horizontal { get { return horizontal; } set { horizontal = value; Cursor = value ? Cursors.VSplit : Cursors.HSplit; PerformLayout(); } }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle r = ClientRectangle;
            if (visibility == SplitPanelVisibility.Panel1) { Panel1.Bounds = r; return; }
            if (visibility == SplitPanelVisibility.Panel2) { Panel2.Bounds = r; return; }
            int total = horizontal ? r.Width : r.Height, p = Math.Min(position, Math.Max(0, total - Gap));
            if (horizontal) { Panel1.Bounds = new Rectangle(0, 0, p, r.Height); Panel2.Bounds = new Rectangle(p + Gap, 0, Math.Max(0, r.Width - p - Gap), r.Height); }
            else { Panel1.Bounds = new Rectangle(0, 0, r.Width, p); Panel2.Bounds = new Rectangle(0, p + Gap, r.Width, Math.Max(0, r.Height - p - Gap)); }
        }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); dragging = visibility == SplitPanelVisibility.Both; }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dragging) SplitterPosition = horizontal ? e.X : e.Y; }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); dragging = false; }
        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(true); }
    }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }
    public enum NavigatorButtonsTextLocation { None, Center, Begin, End }

    public class NavigatorButtonBase
    {
        internal event EventHandler Changed;
        bool visible = true;
        internal NavigatorButtonBase(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; }
        public bool Visible { get { return visible; } set { visible = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
        public object Tag { get; set; }
        /// <summary>
        /// Hint is only stored, and the stub shows no tooltip for it, unlike the DevExpress
        /// navigator.
        /// </summary>
        public string Hint { get; set; }
    }
    public class NavigatorButton : NavigatorButtonBase { internal NavigatorButton(NavigatorButtonType type) : base(type) { } }
    public class NavigatorCustomButton : NavigatorButtonBase
    {
        public NavigatorCustomButton() : base(NavigatorButtonType.Custom) { }
        /// <summary>
        /// This stub's navigator builds only the built-in buttons in Buttons.All, so a custom
        /// button is never drawn and ImageIndex is never read. DevExpress navigators draw custom
        /// buttons.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons()
        {
            All = new[] { First = NewButton(NavigatorButtonType.First), PrevPage = NewButton(NavigatorButtonType.PrevPage), Prev = NewButton(NavigatorButtonType.Prev), Next = NewButton(NavigatorButtonType.Next),
                NextPage = NewButton(NavigatorButtonType.NextPage), Last = NewButton(NavigatorButtonType.Last), Append = NewButton(NavigatorButtonType.Append), Remove = NewButton(NavigatorButtonType.Remove),
                Edit = NewButton(NavigatorButtonType.Edit), EndEdit = NewButton(NavigatorButtonType.EndEdit), CancelEdit = NewButton(NavigatorButtonType.CancelEdit) };
        }
        static NavigatorButton NewButton(NavigatorButtonType t) { return new NavigatorButton(t); }
        internal readonly NavigatorButton[] All;
        public NavigatorButton First { get; }
        public NavigatorButton PrevPage { get; }
        public NavigatorButton Prev { get; }
        public NavigatorButton Next { get; }
        public NavigatorButton NextPage { get; }
        public NavigatorButton Last { get; }
        public NavigatorButton Append { get; }
        public NavigatorButton Remove { get; }
        public NavigatorButton Edit { get; }
        public NavigatorButton EndEdit { get; }
        public NavigatorButton CancelEdit { get; }
    }

    /// <summary>What a navigator drives: a grid, through its focused view.</summary>
    public interface INavigatableControl
    {
        void DoAction(NavigatorButtonType type);
        string RecordText { get; }
        event EventHandler NavigationChanged;
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButtonBase button) { Button = button; }
        public NavigatorButtonBase Button { get; }
        public bool Handled { get; set; }
    }
    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>A row of record buttons (first, previous, next, last, append, remove, edit, save, cancel) acting on its target.</summary>
    public class ControlNavigatorBase : Control
    {
        static readonly string[] Faces = { "*", "|\u25C2", "\u25C2\u25C2", "\u25C2", "\u25B8", "\u25B8\u25B8", "\u25B8|", "+", "\u2212", "\u270E", "\u2713", "\u2717" };
        readonly Label info = new Label { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        INavigatableControl target;

        public ControlNavigatorBase()
        {
            foreach (var b in Buttons.All) b.Changed += (s, e) => Rebuild();
            Height = 24;
            Rebuild();
        }
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        /// <summary>
        /// BorderStyle is only stored, and the navigator draws no border of its own here, unlike
        /// DevExpress.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        NavigatorButtonsTextLocation textLocation;
        public NavigatorButtonsTextLocation TextLocation { get { return textLocation; } set { textLocation = value; Rebuild(); } }
        public event NavigatorButtonClickEventHandler ButtonClick;

        internal INavigatableControl Target
        {
            get { return target; }
            set
            {
                if (target != null) target.NavigationChanged -= OnTargetChanged;
                target = value;
                if (target != null) target.NavigationChanged += OnTargetChanged;
                OnTargetChanged(null, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Begin, Center and End all show the record text the same way here: in the label filling
        /// the space right of the buttons. DevExpress places the text according to TextLocation.
        /// </summary>
        void OnTargetChanged(object sender, EventArgs e) { info.Text = textLocation != NavigatorButtonsTextLocation.None && target != null ? target.RecordText : ""; }

        void Rebuild()
        {
            SuspendLayout();
            foreach (Control c in Controls.OfType<Button>().ToArray()) { Controls.Remove(c); c.Dispose(); }
            Controls.Remove(info);
            Controls.Add(info);
            foreach (var b in Buttons.All.Reverse())
            {
                if (!b.Visible) continue;
                NavigatorButtonBase nb = b;
                var btn = new Button { Text = Faces[(int)b.ButtonType], Width = 26, Dock = DockStyle.Left, FlatStyle = FlatStyle.Flat, TabStop = false, Tag = b };
                btn.Click += (s, e) => OnButton(nb);
                Controls.Add(btn);
            }
            ResumeLayout(true);
            OnTargetChanged(null, EventArgs.Empty);
        }

        void OnButton(NavigatorButtonBase b)
        {
            var e = new NavigatorButtonClickEventArgs(b);
            if (ButtonClick != null) ButtonClick(this, e);
            if (!e.Handled && target != null && b.ButtonType != NavigatorButtonType.Custom) target.DoAction(b.ButtonType);
        }
    }

    public class ControlNavigator : ControlNavigatorBase
    {
        public INavigatableControl NavigatableControl { get { return Target; } set { Target = value; } }
    }

    /// <summary>
    /// Only these five conditions exist in this stub. DevExpress also offers others, such as
    /// Between, GreaterOrEqual and Expression.
    /// </summary>
    public enum FormatCondition { None, Equal, NotEqual, Greater, Less }

    public class FormatConditionRuleAppearanceBase
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>A rule met when the cell value compares to Value1 by Condition.</summary>
    public class FormatConditionRuleValue : FormatConditionRuleAppearanceBase
    {
        public object Value1 { get; set; }
        public FormatCondition Condition { get; set; }
        internal bool IsMet(object v)
        {
            bool eq = Value1 == null ? v == null || v is DBNull : v != null && !(v is DBNull) && (Equals(v, Value1) || Convert.ToString(v) == Convert.ToString(Value1));
            switch (Condition)
            {
                case FormatCondition.Equal: return eq;
                case FormatCondition.NotEqual: return !eq;
                case FormatCondition.Greater: case FormatCondition.Less:
                    // Only values convertible to decimal can compare here. Dates or text throw in
                    // Convert.ToDecimal and give false, so they never meet Greater or Less in this
                    // stub, whereas DevExpress compares them by their own ordering.
                    try { int c = Comparer.Default.Compare(Convert.ToDecimal(v), Convert.ToDecimal(Value1)); return Condition == FormatCondition.Greater ? c > 0 : c < 0; }
                    catch (Exception) { return false; }
                default: return false;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>A borderless window under its editor; it closes when it loses focus or on Escape.</summary>
    public class PopupBaseForm : Form
    {
        internal PopupBaseForm(PopupBaseEdit owner)
        {
            OwnerEdit = owner;
            FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; KeyPreview = true;
            Size = new Size(Math.Max(owner.Width, 200), 220);
            Deactivate += (s, e) => BeginInvoke((Action)Close);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }
        internal PopupBaseEdit OwnerEdit { get; }
        internal void ShowUnder(Control c)
        {
            Location = c.PointToScreen(new Point(0, c.Height));
            Form owner = c.FindForm();
            if (owner != null) Show(owner); else Show();
            Activate();
        }
        /// <summary>Sets the editor's value as a user pick and closes.</summary>
        internal void Pick(object value)
        {
            OwnerEdit.EditValue = value;
            Close();
            OwnerEdit.box.Focus();
        }
    }

    internal class PopupDateEditForm : PopupBaseForm
    {
        public PopupDateEditForm(DateEdit owner) : base(owner)
        {
            // The popup is a bare month calendar. The Today and Clear buttons of the DevExpress
            // date popup are not offered in this stub.
            var cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (owner.EditValue is DateTime) cal.SetDate((DateTime)owner.EditValue);
            cal.DateSelected += (s, e) => Pick(owner.EditValue is DateTime ? e.Start.Date + ((DateTime)owner.EditValue).TimeOfDay : e.Start.Date);
            Controls.Add(cal);
            ClientSize = cal.Size;
        }
    }

    /// <summary>A list of rows with an optional filter box; Enter, click or double-click picks the row.</summary>
    public class PopupLookUpEditForm : PopupBaseForm
    {
        internal readonly DataGridView list = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly TextBox filter = new TextBox { Dock = DockStyle.Top };

        readonly Func<object, object> valueOf;
        internal PopupLookUpEditForm(PopupBaseEdit owner, System.Collections.Generic.IList<object> rows, string[] fields, string[] captions, Func<object, object> valueOf, PropertyDescriptorCollection props) : base(owner)
        {
            this.valueOf = valueOf;
            for (int i = 0; i < fields.Length; i++) list.Columns.Add(fields[i] == "" ? "value" : fields[i], captions[i]);
            list.ColumnHeadersVisible = fields.Length > 1 || fields[0] != "";
            foreach (object row in rows)
            {
                int r = list.Rows.Add(fields.Select(f => (object)Convert.ToString(RepositoryItemLookUpEditBase.Field(props, row, f))).ToArray());
                list.Rows[r].Tag = row;
                if (RepositoryItemLookUpEditBase.SameKey(valueOf(row), owner.EditValue)) list.CurrentCell = list.Rows[r].Cells[0];
            }
            Controls.Add(list);
            filter.TextChanged += (s, e) => ApplyFilter();
            list.CellClick += (s, e) => { if (e.RowIndex >= 0) Pick(valueOf(list.Rows[e.RowIndex].Tag)); };
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && list.CurrentRow != null) { e.Handled = true; Pick(valueOf(list.CurrentRow.Tag)); } };
        }

        /// <summary>Shows the filter box above the list (the popup view's auto-filter row).</summary>
        internal void ShowFilter() { Controls.Add(filter); filter.BringToFront(); list.BringToFront(); ActiveControl = filter; }

        /// <summary>Which rows the typed text keeps: by default those with a cell containing it.</summary>
        internal virtual Func<DataGridViewRow, bool> Matching(string text)
        {
            string f = text.Trim().ToLowerInvariant();
            return r => f == "" || r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value).ToLowerInvariant().Contains(f));
        }

        void ApplyFilter()
        {
            var keep = Matching(filter.Text);
            list.CurrentCell = null;
            foreach (DataGridViewRow r in list.Rows) r.Visible = keep(r);
        }
    }

    /// <summary>The grid lookup popup: the view's visible columns over the lookup's rows, plus an optional OK button.</summary>
    public class PopupGridLookUpEditForm : PopupLookUpEditForm
    {
        protected bool fShowOkButton;
        public PopupGridLookUpEditForm(GridLookUpEdit ownerEdit) : base(ownerEdit, Rows(ownerEdit), Fields(ownerEdit, false), Fields(ownerEdit, true), Key(ownerEdit), ownerEdit.Properties.ItemProperties)
        {
            OkButton = new SimpleButton { Dock = DockStyle.Bottom, Height = 24 };
            if (ownerEdit.Properties.View.OptionsView.ShowAutoFilterRow) ShowFilter();
        }
        public SimpleButton OkButton { get; }
        protected override void OnLoad(EventArgs e) { if (fShowOkButton) Controls.Add(OkButton); base.OnLoad(e); }
        GridLookUpEdit Lookup { get { return (GridLookUpEdit)OwnerEdit; } }
        /// <summary>The typed text goes to the view as its lookup filter (OnCreateLookupDisplayFilter); the list keeps the view's rows.</summary>
        internal override Func<DataGridViewRow, bool> Matching(string text)
        {
            var view = Lookup.Properties.View;
            view.SetLookupText(text, Lookup.Properties.DisplayMember);
            var keep = view.Matcher(list.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).OfType<System.Data.DataRowView>().FirstOrDefault());
            return r => keep(r.Tag);
        }
        protected override void OnFormClosed(FormClosedEventArgs e) { Lookup.Properties.View.SetLookupText("", Lookup.Properties.DisplayMember); base.OnFormClosed(e); }

        static System.Collections.Generic.IList<object> Rows(GridLookUpEdit e) { IList l = e.Properties.List; return l == null ? new System.Collections.Generic.List<object>() : e.Properties.View.FilterRows(l.Cast<object>()); }
        static string[] Fields(GridLookUpEdit e, bool captions)
        {
            var cols = e.Properties.View.Columns.Cast<XtraGrid.Columns.GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
            if (cols.Length == 0) return e.Properties.ItemProperties.Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();
            return cols.Select(c => captions ? c.GetCaption() : c.FieldName).ToArray();
        }
        static Func<object, object> Key(GridLookUpEdit e) { var p = e.Properties; var props = p.ItemProperties; return row => RepositoryItemLookUpEditBase.Field(props, row, p.ValueMember); }
    }
}
