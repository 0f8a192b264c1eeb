// Stands in for the DevExpress suite: shared utilities (DevExpress.Utils, .Data, .LookAndFeel, .Skins, .UserSkins) and namespace holders.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum GroupElementLocation { Default, BeforeText, AfterText }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool HighPriority { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Looks of an element: stored values, applied by the owner where it paints.</summary>
    public class AppearanceObject
    {
        Font font;
        public Font Font { get { return font; } set { font = value; Options.UseFont = value != null; } }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        /// <summary>Puts the used values onto a WinForms control.</summary>
        internal void ApplyTo(Control c)
        {
            if (font != null) c.Font = font;
            if (!ForeColor.IsEmpty) c.ForeColor = ForeColor;
            if (!BackColor.IsEmpty && (Options.UseBackColor || BackColor != Color.Transparent)) try { c.BackColor = BackColor; } catch (ArgumentException) { }
        }

        internal ContentAlignment Alignment
        {
            get
            {
                switch (TextOptions.HAlignment)
                {
                    case HorzAlignment.Center: return ContentAlignment.MiddleCenter;
                    case HorzAlignment.Far: return ContentAlignment.MiddleRight;
                    default: return ContentAlignment.MiddleLeft;
                }
            }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        /// <summary>Formats a value as the grid and editors display it.</summary>
        internal string Format(object v)
        {
            if (v == null || v is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && v is IFormattable)
                return FormatString.Contains("{") ? string.Format(FormatString, v) : ((IFormattable)v).ToString(FormatString, null);
            return Convert.ToString(v);
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    /// <summary>
    /// This SuperToolTip holds no items and nothing ever shows it, whereas DevExpress's
    /// SuperToolTip carries content that is shown on hover.
    /// </summary>
    public class SuperToolTip { }

    /// <summary>Rows and fields of a data source (Mono lacks some ListBindingHelper overloads).</summary>
    internal static class ListHelper
    {
        internal static System.Collections.IList List(object source, string member)
        {
            return source == null ? new System.Collections.ArrayList() : ListBindingHelper.GetList(source, member ?? "") as System.Collections.IList ?? new System.Collections.ArrayList();
        }
        internal static PropertyDescriptorCollection Props(System.Collections.IList list)
        {
            var typed = list as ITypedList;
            if (typed != null) return typed.GetItemProperties(null);
            return list != null && list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : new PropertyDescriptorCollection(null);
        }
    }

    public class ToolTipController : Component
    {
        /// <summary>
        /// This stub's controller only joins the container: it holds no settings and never shows a
        /// tooltip, unlike the DevExpress controller.
        /// </summary>
        public ToolTipController(IContainer container) { if (container != null) container.Add(this); }
    }
}

// Namespaces the sources import without naming a type from them: each holds one marker type.
namespace DevExpress.Utils.Drawing { public static class NamespaceDoc { } }
namespace DevExpress.Utils.Frames { public static class NamespaceDoc { } }
namespace DevExpress.XtraEditors.DXErrorProvider { public static class NamespaceDoc { } }
namespace DevExpress.XtraGrid.Blending { public static class NamespaceDoc { } }
namespace DevExpress.XtraGrid.Filter { public static class NamespaceDoc { } }
namespace DevExpress.XtraGrid.Frames { public static class NamespaceDoc { } }
namespace DevExpress.XtraGrid.Repository { public static class NamespaceDoc { } }
namespace DevExpress.XtraGrid.Views { public static class NamespaceDoc { } }
namespace DevExpress.XtraPrintingLinks { public static class NamespaceDoc { } }
namespace DevExpress.XtraRichEdit { public static class NamespaceDoc { } }
namespace DevExpress.XtraRichEdit.Forms { public static class NamespaceDoc { } }

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    /// <summary>
    /// Style and UseDefaultLookAndFeel are only stored in this stub and nothing reads them, whereas
    /// in DevExpress they change how the owning controls are painted.
    /// </summary>
    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>Skinned form frames do not exist here: WinForms draws the frame.</summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>There are no skins to register here.</summary>
        public static void Register() { }
    }
}
