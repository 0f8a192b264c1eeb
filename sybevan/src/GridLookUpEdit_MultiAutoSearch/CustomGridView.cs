using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace GridLookUpEdit_MultiAutoSearch
{
    /// <summary>
    /// The view that CustomGridInfoRegistrator creates for CustomGridControl. The text typed into the lookup that hosts
    /// it keeps only the rows that contain that text anywhere in a visible column (not only at the start of the display
    /// column), and CustomGridPainter highlights it in the cells.
    /// </summary>
    public class CustomGridView : GridView
    {
        public CustomGridView() : base() { }

        /// <summary>
        /// Gives the registrator access to the protected SetGridControl.
        /// </summary>
        public void SetGridControlAccessMetod(GridControl newControl)
        {
            SetGridControl(newControl);
        }

        /// <summary>
        /// The text typed into the lookup, for the painter to highlight.
        /// </summary>
        public virtual string GetExtraFilterText
        {
            get { return ExtraFilterText; }
        }

        /// <summary>
        /// Any visible column containing the text, e.g. "jaya" keeps "CV Maju Jaya"; without visible columns, the
        /// display column.
        /// </summary>
        protected override string OnCreateLookupDisplayFilter(string text, string displayMember)
        {
            string like = Regex.Replace(text, @"[\[\]*%]", "[$0]").Replace("'", "''");
            return string.Join(" OR ", Columns.Where(c => c.Visible).Select(c => c.FieldName).DefaultIfEmpty(displayMember)
                .Select(f => "CONVERT([" + f + "], 'System.String') LIKE '*" + like + "*'"));
        }
    }
}
