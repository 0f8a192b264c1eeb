/*
 * Adds a grid view type named "CustomGridView" whose cells are drawn with matching text
 * highlighted. The control registers CustomGridInfoRegistrator and builds its default view by that
 * name. The registrator creates the CustomGridView and pairs it with CustomGridPainter, which
 * marks in each cell the text returned by the view's GetExtraFilterText.
 */
using System.Windows.Forms;
using DevExpress.Data;
using MySql.Data.MySqlClient;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;



namespace GridLookUpEdit_MultiAutoSearch
{
    public class CustomGridControl : GridControl
    {
        public CustomGridControl()
            : base()
        {
        }
        /// <summary>
        /// Keeps the standard views and adds the custom registrator, so CreateView can find
        /// "CustomGridView".
        /// </summary>
        protected override void RegisterAvailableViewsCore(
                DevExpress.XtraGrid.Registrator.InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new CustomGridInfoRegistrator());
        }
        protected override BaseView CreateDefaultView()
        {
            // The name must match the registrator's ViewName, because it is the key that selects
            // that registrator.
            return CreateView("CustomGridView");
        }
    }
    public class CustomGridPainter : DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter
    {
        public CustomGridPainter(DevExpress.XtraGrid.Views.Grid.GridView view) : base(view) { }
        public virtual CustomGridView View
        {
            // The cast holds because this painter is created only by the registrator below, for
            // its own views.
            get { return (CustomGridView)base.View; }
        }

        protected override void DrawRowCell(DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs e, DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cell)
        {
            // Contains-matching highlights the text anywhere in the cell, such as "an" inside
            // "Banana", not only at the start.
            cell.ViewInfo.MatchedStringUseContains = true;
            cell.ViewInfo.MatchedString = View.GetExtraFilterText;
            //this is very important, because of this highlight is not overwritten with selection color too
            cell.State = GridRowCellState.Default;
            // Recomputes the cell's appearance for the reset state before drawing.
            e.ViewInfo.UpdateCellAppearance(cell);
            //Since we have set all the relevent properties,we now call the base function to do 
            //the rest of the Drawing
            base.DrawRowCell(e, cell);
        }
    }
    public class CustomGridInfoRegistrator : DevExpress.XtraGrid.Registrator.GridInfoRegistrator
    {
        public CustomGridInfoRegistrator() : base() { }
        public override DevExpress.XtraGrid.Views.Base.BaseViewPainter CreatePainter(DevExpress.XtraGrid.Views.Base.BaseView view)
        {
            return new CustomGridPainter(view as DevExpress.XtraGrid.Views.Grid.GridView);
        }
        public override string ViewName
        {
            get { return "CustomGridView"; }
        }
        public override BaseView CreateView(GridControl grid)
        {
            CustomGridView v = new CustomGridView();
            v.SetGridControlAccessMetod(grid);
            return v;
        }
    }
}
