/*
 * A grid control whose view, set through _gridViewB, gets a fixed layout, numbered row indicators
 * and a save hook. When the view finishes updating a row, the row goes to MyUpdateMethod. That
 * method raises MyUpdateEvent so subscribers can save the data, and it turns a database error into
 * error text on the row. The error text comes from the GetErrMsg stored procedure on the shared
 * connection in _system, falling back to the exception message.
 */
using System;
using System.Windows.Forms;

using System.Data;
using System.Drawing;


using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraPrinting;

namespace sybevan.BaseClasses
{
    public class MWgridB : DevExpress.XtraGrid.GridControl
    {
        #region properties

        public DevExpress.XtraGrid.Views.Grid.GridView gridViewB;

        public event System.EventHandler MyUpdateEvent;
        public event System.EventHandler MyRejectEvent;

        public string MyString = string.Empty;

        /*------------------------------------*/

        bool glDebug = false;
        DataRowState dataRowState = DataRowState.Unchanged;
        /// <summary>
        /// Being static, the indicator font is created once and shared by every instance.
        /// </summary>
        static readonly Font indicatorFont = new Font("Tahoma", 7.75f);

        public DevExpress.XtraEditors.NavigatorCustomButton ncb = new DevExpress.XtraEditors.NavigatorCustomButton();

        #endregion

        public MWgridB()
        {
            InitializeComponent();
        }
/*=========================================================================================================*/

        public DevExpress.XtraGrid.Views.Grid.GridView _gridViewB
        {
            get { return gridViewB; }
            // Assigning a view applies the layout and hooks its events. Assigning the same view
            // twice adds the handlers twice.
            set
            {
                gridViewB = value;
                gridViewB.Name = "gridViewB";
                gridViewB.OptionsView.ShowGroupPanel = false;
                gridViewB.OptionsView.ShowDetailButtons = false;
                gridViewB.OptionsView.ShowFooter = true;
                gridViewB.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                gridViewB.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

                // 36 pixels leaves room for the row numbers drawn by
                // gridViewB_CustomDrawRowIndicator.
                gridViewB.IndicatorWidth = 36;

                gridViewB.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(gridViewB_RowUpdated);

                gridViewB.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(gridViewB_CustomDrawRowIndicator);
            }
        }

        #region Routine

        /// <summary>
        /// Enables the embedded navigator without its Edit button and prepares the ncb custom
        /// button. It runs from the constructor, before any view is assigned.
        /// </summary>
        protected void InitializeComponent()
        {
            UseEmbeddedNavigator = true;
            EmbeddedNavigator.Buttons.Edit.Visible = false;

            ncb.ImageIndex = 12;
            ncb.Hint = "Show/Hide Filter";
            ncb.Tag = "filter";
        }

        // UPDATE
        protected void MyUpdateMethod(DataRow dr)
        {
            // With no subscriber, nothing is saved and the row is left as it is.
            if (MyUpdateEvent != null)
            {
                try
                {
                    // Exceptions thrown by the subscribers surface here; on success the state is
                    // reset to Unchanged.
                    MyUpdateEvent(this, System.EventArgs.Empty);
                    dataRowState = DataRowState.Unchanged;
                }
                catch (MySql.Data.MySqlClient.MySqlException myEx)
                {
                    // The database's message is fetched first, so it can be set as the row error
                    // or shown to the user.
                    string myErr = GetMyError(myEx);
                    if (glDebug)
                        MessageBox.Show("TableUpdate Exception: " + myEx.Message.ToString() + Environment.NewLine +
                                    "datarowstate: " + dataRowState.ToString());

                    if (dataRowState == DataRowState.Deleted)
                    {  
                        dataRowState = DataRowState.Unchanged;
                        MessageBox.Show(myErr);
                        MyRejectMethod();
                    }
                    else
                    {
                        // Error text on the row marks it in the grid, and the row keeps its edited
                        // values.
                        dr.RowError = myErr;
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is only shown; the row gets no error text.
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        // REJECT
        protected void MyRejectMethod()
        {
            if (MyRejectEvent != null)
            {
                MyRejectEvent(this, System.EventArgs.Empty);
            }
        }

        // GET ERROR
        protected string GetMyError(MySql.Data.MySqlClient.MySqlException myEx)
        { 
            _system.MyCon.Open();

            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("CALL GetErrMsg()", _system.MyCon);
            string myErr;
            try
            {
                // A database null comes back as an empty text.
                myErr = Convert.ToString(cmd.ExecuteScalar());
            }
            finally
            {
                // Closed also when the call throws, so the shared connection can be opened again.
                _system.MyCon.Close();
                cmd.Dispose();
            }

            // When the procedure gives an empty text, the exception's own message is used instead.
            if (myErr == null || myErr == string.Empty)
            {
                myErr = myEx.Message.ToString();
            }

            return myErr;
        }

        // gridViewB RowUpdated
        protected void gridViewB_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            // The view's rows are DataRowViews, so the underlying DataRow is passed on for error
            // marking.
            MyUpdateMethod((e.Row as DataRowView).Row);
        }

        // gridViewB CustomDrawRowIndicator (Row Number)
        private void gridViewB_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator)
            {
                // Negative handles, such as the new-item row, get no number. Handle 0 is drawn as
                // "1." and handle 9 as "10.".
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString() + ".";
                    e.Info.Appearance.Font = indicatorFont;
                    e.Info.Appearance.ForeColor = Color.Gray;
                    e.Info.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                }
            }
        }

        #endregion
    }
}
