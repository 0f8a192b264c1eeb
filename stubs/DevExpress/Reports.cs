// Stands in for the DevExpress suite: reports and wait panel (DevExpress.XtraReports.UI, .XtraReports.Parameters, .XtraPrinting, .XtraWaitForm); a report renders as text.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystemBase
    {
        public bool ShowMarginsWarning { get; set; } = true;
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public object Value { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class ParameterCollection : NotifyingCollection<Parameter> { }
}

namespace DevExpress.XtraReports.UI
{
    using DevExpress.XtraReports.Parameters;

    /// <summary>
    /// A report over DataSource (and DataMember). CreateDocument renders it as text (RenderedText): the title, the
    /// parameters and every record's fields; a report class overrides RenderText for its own layout.
    /// </summary>
    public class XtraReport : Component
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
        public string DisplayName { get; set; }
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public bool RequestParameters { get; set; } = true;
        public XtraPrinting.PrintingSystemBase PrintingSystem { get; } = new XtraPrinting.PrintingSystemBase();
        /// <summary>The text of the last rendered document.</summary>
        public string RenderedText { get; private set; }

        public void CreateDocument() { RenderedText = RenderText(); }

        /// <summary>The records of DataSource/DataMember.</summary>
        protected IList Records { get { return ListHelper.List(DataSource, DataMember); } }

        protected virtual string RenderText()
        {
            var sb = new StringBuilder();
            sb.AppendLine(DisplayName ?? GetType().Name);
            foreach (Parameter p in Parameters.Where(p => p.Visible)) sb.AppendLine((p.Description ?? p.Name) + ": " + p.Value);
            IList records = Records;
            var props = ListHelper.Props(records);
            foreach (object r in records)
            {
                sb.AppendLine();
                foreach (PropertyDescriptor p in props) sb.AppendLine(p.DisplayName + ": " + Convert.ToString(p.GetValue(r)));
            }
            return sb.ToString();
        }
    }

    public static class XtraReportExtensions
    {
        /// <summary>Renders the report and shows it in a preview window (not modal).</summary>
        public static void ShowPreview(this XtraReport report)
        {
            report.CreateDocument();
            PreviewWindow.Show(report.DisplayName ?? report.GetType().Name, report.RenderedText);
        }
    }

    /// <summary>A plain window showing rendered text, with a print button.</summary>
    internal static class PreviewWindow
    {
        internal static Form Show(string title, string text)
        {
            var f = new Form { Text = "Preview - " + title, Size = new Size(720, 600), StartPosition = FormStartPosition.CenterScreen };
            var box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), Text = (text ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine) };
            var print = new Button { Text = "Print", Dock = DockStyle.Top };
            print.Click += (s, e) =>
            {
                var doc = new System.Drawing.Printing.PrintDocument { DocumentName = title };
                doc.PrintPage += (ps, pe) => pe.Graphics.DrawString(box.Text, box.Font, Brushes.Black, pe.MarginBounds);
                using (var dlg = new PrintDialog { Document = doc }) if (dlg.ShowDialog(f) == DialogResult.OK) doc.Print();
            };
            f.Controls.Add(box); f.Controls.Add(print);
            f.Show();
            return f;
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A "please wait" panel: its text over a running marquee bar.</summary>
    public class ProgressPanel : Control
    {
        public ProgressPanel()
        {
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 12 });
            Size = new Size(246, 66);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, 0, Width, Height - 12), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
    }
}
