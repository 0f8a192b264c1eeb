/*
 * Provides a DevExpress base form for list-and-detail record editing: a split container whose
 * Panel1 goes with the top list bar and whose Panel2 goes with the bottom detail bar, and every
 * toolbar click is routed to an act* method. All editing goes through the current row of
 * bindingSourceParent. The actual database work is left to virtual hooks that derived forms
 * override: MyUpdateParent, MyRejectChanges, actRefresh, enableControl, actPrint and actSet.
 * Validate, revise, cancel and authorize share one path: parse Modul_Menu_Table_PkId, check access
 * or ask for authorization, require a reason, call a stored procedure through _system.ExecuteSql,
 * then mark a trigger column and save again. The allow* flags and callState must be set before
 * _frm_Load runs, because it reads them to choose visible buttons and the starting mode.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using MySql.Data.MySqlClient;
using sybevan.Forms;
using sybevan.Properties;

namespace sybevan.BaseForms
{
    public partial class _FrmBase : DevExpress.XtraEditors.XtraForm
    {       
        /// <summary>
        /// These wrap designer fields. bindingSourceParent and DataTableParent are never created in
        /// InitializeComponent, so a derived form or caller must assign them before any act* method
        /// that touches the binding source runs.
        /// </summary>
        public BindingSource _bindingSourceParent { get { return bindingSourceParent; } set { bindingSourceParent = value; } }
        public System.Data.DataTable _DataTableParent { get { return DataTableParent; } set { DataTableParent = value; } }
        /// <summary>
        /// The setter replaces the designer-built data set, so anything bound to the old instance
        /// keeps pointing at it.
        /// </summary>
        public sybevan.DataSets.sybevanDataSet _mainDataSet { get { return sybevanDataSet; } set { sybevanDataSet = value; } }

        //gridView;
        public DevExpress.XtraGrid.Views.Grid.GridView _gridViewParent { get; set; }

        public bool lUpdatable = true;

        /// <summary>
        /// A semicolon-separated key read by the status actions. Part 0 is the module id, part 1
        /// the menu id used for access checks, part 2 the table id passed to the procedures, and
        /// part 3 the key field. Validate and revise split part 3 on "||", so "A;B;C;f1||f2" yields
        /// key fields f1 and f2. Cancel and authorize read part 3 as a single column name. An
        /// optional part 4 of "0" turns off the reason prompt in validate only.
        /// </summary>
        private string Modul_Menu_Table_PkId = string.Empty;
        /// <summary>
        /// By default print, validate, revise, cancel, authorize and set are hidden, while delete,
        /// insert and update are shown. These flags only drive button visibility in _frm_Load and
        /// do not block calls made from code.
        /// </summary>
        private bool allowPrint = false;
        private bool allowValidate = false, allowRevise = false, allowDelete = true, allowCancel =false, allowAuthorize = false;
        private bool allowInsert = true, allowUpdate = true;
        private bool allowSet = false;

        /// <summary>
        /// An empty value means the form starts in list mode, and Exit returns to the list. Any
        /// other value starts in detail mode, and Exit closes the form. "NEW" also begins an insert
        /// on load.
        /// </summary>
        public string callState = string.Empty;
        public string recordId=null;

        public string _Modul_Menu_Table_PkId { set { Modul_Menu_Table_PkId = value; } get { return Modul_Menu_Table_PkId; } }
        public bool _allowPrint { set { allowPrint = value; } get { return allowPrint; } }
        public bool _allowValidate { set { allowValidate = value; } get { return allowValidate; } }
        public bool _allowRevise { set { allowRevise = value; } get { return allowRevise; } }
        public bool _allowDelete { set { allowDelete = value; } get { return allowDelete; } }
        public bool _allowCancel { set { allowCancel = value; } get { return allowCancel; } }
        public bool _allowAuthorize { set { allowAuthorize = value; } get { return allowAuthorize; } }
        public bool _allowInsert { set { allowInsert = value; } get { return allowInsert; } }
        public bool _allowUpdate { set { allowUpdate = value; } get { return allowUpdate; } }
        public bool _allowSet { set { allowSet = value; } get { return allowSet; } }        
        /// <summary>
        /// This writes straight to the button caption, so unlike the allow flags it takes effect
        /// whenever it is set, not only at load.
        /// </summary>
        public string _allowSetCaption { set { barButtonSet.Caption = value; } get { return barButtonSet.Caption; } }

        /// <summary>
        /// Builds the toolbars, panels and data set. Binding sources, the grid view and the key
        /// string must be supplied afterwards.
        /// </summary>
        public _FrmBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks the server for a message with CALL GetErrMsg() on the shared _system.MyCon
        /// connection. If the call returns an empty value or DBNull, Convert.ToString yields an
        /// empty string and the original exception text is used instead. If the call itself fails
        /// with a MySqlException, that error is shown and an empty string is returned.
        /// </summary>
        private string GetMyError(MySqlException myEx)
        {
            string myError = string.Empty;

            try
            {
                // The connection is opened here and closed in the finally block, so it never stays
                // open after this method returns.
                _system.MyCon.Open();
                MySqlCommand Cmd = new MySqlCommand("CALL GetErrMsg()", _system.MyCon);
                myError = Convert.ToString(Cmd.ExecuteScalar());
                if (myError == null || myError == string.Empty)
                {
                    myError = myEx.Message.ToString();
                }
            }
            catch (MySqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                _system.MyCon.Close();
            }

            return myError;
        }

        private void barButtonView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actView();
        }

        protected void barButtonInsert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actInsert();            
        }

        private void barButtonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actDelete();
        }

        private void barButtonRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actRefresh();
        }

        /// <summary>
        /// Toggles the grid's auto-filter row on and off. It does nothing until a derived form
        /// assigns _gridViewParent.
        /// </summary>
        private void barButtonFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_gridViewParent != null)
            {
                _gridViewParent.OptionsView.ShowAutoFilterRow = !_gridViewParent.OptionsView.ShowAutoFilterRow;
            }            
        }

        private void barButtonSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actSave();
        }

        private void barButtonCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actCancel();
        }

        /// <summary>
        /// Both barButtonRevise and the detail bar's barButtonReviseB are wired to this handler.
        /// </summary>
        private void barButtonRevise_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actRevise();
        }

        /// <summary>
        /// Closing happens only after a successful save, so a failed save keeps the detail view
        /// open with the row error visible.
        /// </summary>
        private void barButtonSaveClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (actSave())
            {
                actClose();
            }
        }

        /// <summary>
        /// A new row is started only if the save succeeded, so a row that failed to save is not
        /// left behind by a fresh insert.
        /// </summary>
        private void barButtonSaveNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (actSave())
            {
                actInsert();
            }
        }

        private void barButtonUndo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passing false means undo never restarts an insert, even when the discarded row was a
            // new one.
            actUndo(false);
        }

        /// <summary>
        /// Both print buttons, on the list bar and the detail bar, are wired here.
        /// </summary>
        private void barButtonPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actPrint();
        }

        private void barButtonExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actClose();
        }

        /// <summary>
        /// Switches to detail mode: only Panel2 is shown, the detail bar replaces the list bar, and
        /// focus moves into the editors.
        /// </summary>
        protected virtual void actView()
        {
            splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            splitContainer.Panel2.Focus();
            barDetail.Visible = true;
            barList.Visible = false;
        }

        /// <summary>
        /// Commits any pending edit first so it is not lost. AddNew then creates a row, and IndexOf
        /// makes that row current.
        /// </summary>
        protected virtual void actInsert()
        {
            bindingSourceParent.EndEdit();
            bindingSourceParent.Position = bindingSourceParent.IndexOf(bindingSourceParent.AddNew());
            if (bindingSourceParent.Current != null)
            {
                DataRow dr = ((DataRowView)bindingSourceParent.Current).Row;

                DateTime transactionDate = _system.GetCurrentTimeStamp();
                // When the working period differs from the end period, the default date becomes
                // the last day of the working month. For example, a current period in February
                // 2024 gives 29 February 2024, because DaysInMonth returns 29.
                if (_system.dPeriodCurrent != _system.dPeriodEnd)
                {
                    transactionDate = new DateTime(_system.dPeriodCurrent.Year, _system.dPeriodCurrent.Month, DateTime.DaysInMonth(_system.dPeriodCurrent.Year, _system.dPeriodCurrent.Month));
                }

                // Each column is stamped only if the table has it, so tables without audit or date
                // columns still work.
                if (dr.Table.Columns.Contains("date"))
                {
                    dr["date"] = transactionDate;
                }

                if (dr.Table.Columns.Contains("create_by"))
                {
                    dr["create_by"] = _system.UserId;
                }

                if (dr.Table.Columns.Contains("update_by"))
                {
                    dr["update_by"] = _system.UserId;
                }

                // Commits the defaults so the new row leaves edit mode before the user starts
                // typing.
                bindingSourceParent.EndEdit();
            }
            actView();
            // The navigator stays disabled until a save or undo re-enables it, which keeps the
            // user from moving off an unsaved new row.
            controlNavigator.Enabled = false;
            enableControl(true);
        }

        protected void actDelete()
        {
            // Button2 makes Cancel the default, so pressing Enter does not delete the record.
            if (MessageBox.Show("Hapus Rekod?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                int idxBackup = bindingSourceParent.Position;
                // The row is removed from the binding source first. MyUpdateParent then pushes the
                // deletion, and it must throw to signal failure.
                bindingSourceParent.RemoveCurrent();

                try
                {
                    MyUpdateParent();
                }
                catch (MySqlException ex)
                {
                    MessageBox.Show(GetMyError(ex), "Hapus Gagal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Restores the deleted row through the derived hook, then repositions. With 3
                    // rows and position 2 deleted, the count is 3 again after the reject, and 2+1
                    // equals 3, so it moves next. Otherwise it moves to the previous row.
                    this.MyRejectChanges();
                    if (idxBackup + 1 == bindingSourceParent.Count)
                    {
                        bindingSourceParent.MoveNext();
                    }
                    else
                    {
                        bindingSourceParent.MovePrevious();
                    }
                    ((DataRowView)bindingSourceParent.Current).Row.RowError = string.Empty;
                }
                catch (DBConcurrencyException)
                {
                    MessageBox.Show("Rekod sudah diubah atau dihapus user lain!", "Hapus Gagal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.MyRejectChanges();
                }
            }
        }
        
        /// <summary>
        /// A hook that derived forms override to load data. _frm_Load calls it unless callState is
        /// "NEW".
        /// </summary>
        protected virtual void actRefresh()
        {

        }

        /// <summary>
        /// A hook for locking or unlocking editors. It receives true after an insert starts and
        /// false after a successful save.
        /// </summary>
        protected virtual void enableControl(bool penable)
        {

        }

        /// <summary>
        /// Builds one message from every row that has errors: each row's RowError on its own line,
        /// then "column:error" pairs appended with no separator between them. Nothing is shown for
        /// a null table or when no row has an error.
        /// </summary>
        private static void LogErrors(DataTable dataTable)
        {
            if (dataTable != null)
            {
                DataRow[] errRows = dataTable.GetErrors();

                StringBuilder message = new StringBuilder();
                for (int i = 0; i < errRows.Length; ++i)
                {
                    message.AppendLine(errRows[i].RowError);
                    foreach (DataColumn col in errRows[i].GetColumnsInError())
                    {
                        message.Append(col.ColumnName + ":" + errRows[i].GetColumnError(col));
                    }
                }
                if (message.Length > 0)
                {
                    MessageBox.Show(message.ToString(), "Update Gagal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Returns true on success and also when there is no current row, since nothing is saved in
        /// that case. Returns false for each of the caught failures.
        /// </summary>
        protected bool actSave()
        {
            bool save = true;
            
            try
            {
                this.bindingSourceParent.EndEdit();
                if (this.bindingSourceParent.Current != null)
                {
                    DataRow dr = ((DataRowView)this.bindingSourceParent.Current).Row;
                    // Stamps whichever of the three audit column names the table has, so several
                    // table layouts share this code.
                    if (dr.Table.Columns.Contains("update_by"))
                    {
                        dr["update_by"] = _system.UserId;
                    }
                    if (dr.Table.Columns.Contains("update_use_id"))
                    {
                        dr["update_use_id"] = _system.UserId;
                    }
                    if (dr.Table.Columns.Contains("edit_by"))
                    {
                        dr["edit_by"] = _system.UserId;
                    }

                    this.bindingSourceParent.EndEdit();
                    // A normal return from MyUpdateParent is treated as success. Failures must
                    // surface as the exceptions caught below.
                    MyUpdateParent();
                    controlNavigator.Enabled = true;
                    enableControl(false);
                }
            }
            catch (MySqlException ex)
            {
                save = false;
                string error = GetMyError(ex);
                
                // The server message is also stored as the row error, so a grid bound to the row
                // can mark it.
                MessageBox.Show(error, "Update Gagal", MessageBoxButtons.OK, MessageBoxIcon.Information);

                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = error;
            }
            catch (DBConcurrencyException)
            {
                save = false;
                MessageBox.Show("Rekod sudah diubah atau dihapus user lain!", "Update Gagal", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Data.ConstraintException ex)
            {
                // This also covers constraint failures thrown by EndEdit itself, because that call
                // is inside the try block. CancelEdit runs after the errors are logged.
                save = false;
                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = ex.Message;
                LogErrors(this.DataTableParent);
                this.bindingSourceParent.CancelEdit();
            }
            return save;
        }

        protected void actUndo(bool autoInsert)
        {
            // Does nothing when there is no current row, so closing an empty form is safe to call.
            if (this.bindingSourceParent.Current != null)
            {
                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = string.Empty;
                // The state is read before CancelEdit and MyRejectChanges, because rejecting
                // changes alters it; for example, an added row is removed.
                DataRowState rowState = ((DataRowView)this.bindingSourceParent.Current).Row.RowState;
                this.bindingSourceParent.CancelEdit();
                MyRejectChanges();
                // Starts a new insert only when the caller asks for it and the discarded row was
                // new.
                if (autoInsert && rowState == DataRowState.Added)
                {
                    actInsert();
                }
                controlNavigator.Enabled = true;   
            }
        }

        /// <summary>
        /// A hook run by both print buttons. Derived forms supply the report logic.
        /// </summary>
        protected virtual void actPrint()
        {
            
        }

        /// <summary>
        /// A hook run by the barButtonSet button, whose caption callers can set through
        /// _allowSetCaption.
        /// </summary>
        protected virtual void actSet()
        {
            
        }

        protected virtual void actClose()
        {
            // Exit always discards unsaved edits first and never saves them.
            this.actUndo(false);
            
            if (this.callState == string.Empty)
            {
                splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
                barDetail.Visible = false;
                barList.Visible = true;
            }
            else
            {
                this.Close();
            }
        }

        private void barButtonValidate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Parts 0 to 3 must be present, or the array indexing throws. See the field comment
            // for the format.
            string[] moduleIdTableIdFieldId = Modul_Menu_Table_PkId.Split(';');

            DataRow dr = ((DataRowView)bindingSourceParent.Current).Row;
            
            string mod_id = moduleIdTableIdFieldId[0];
            string menu_id = moduleIdTableIdFieldId[1];
            string ptbl_id = moduleIdTableIdFieldId[2];
            string[] arrayFieldId = moduleIdTableIdFieldId[3].ToString().Split(new string[] { "||" }, StringSplitOptions.None);

            // Reads each key field from the current row and joins the values with "||". For
            // example, key fields "no||line" with values 15 and 2 give pid "15||2".
            var keyValues = arrayFieldId.Select(id =>
            {
                return dr[id];
            });
            var pid = string.Join("||", keyValues);

            bool lNota = true;
            // The reason prompt is skipped only when a fifth part exists and equals "0". A missing
            // fifth part keeps the reason required.
            if (moduleIdTableIdFieldId.Length > 4 && moduleIdTableIdFieldId[4] == "0")
            {
                lNota = false;
            }

            if (MessageBox.Show("Validasi Nota No." + pid + "?", "Konfirmasi", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                bool authorize = false;
                string vuse_id = string.Empty;
                // If the current user has access to the menu id with the "-VALIDATE" suffix, that
                // user is recorded. Otherwise the authorization dialog is shown, and the user id
                // it returns on OK is used.
                if (_system.GetReadAccess(menu_id + "-VALIDATE"))
                {
                    authorize = true;
                    vuse_id = _system.UserId;
                }
                else
                {                     
                    frmSyAuthorize frm = new frmSyAuthorize(mod_id, menu_id + "-VALIDATE");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        authorize = true;
                        vuse_id = frm.cUse_id;
                    }   
                }
                if (authorize)
                {
                    string premark = string.Empty;
                    if (lNota)
                    {
                        premark = Interaction.InputBox("Masukkan alasan Validasi", "Validasi", string.Empty, this.Width / 2, this.Height / 2);
                        // Cancelling the InputBox returns an empty string, so cancelling aborts
                        // validation in the same way as leaving the reason blank.
                        if (String.IsNullOrEmpty(premark))
                        {
                            MessageBox.Show("Alasan validasi harus diisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // Parameters are passed as name/value pairs. Validate sends only the first key
                    // field name as pfield_id, and sends no module id.
                    object[][] Params = new object[5][];
                    Params[0] = new object[2] { "ptbl_id", ptbl_id };
                    Params[1] = new object[2] { "pfield_id", arrayFieldId[0] };
                    Params[2] = new object[2] { "pid", pid };
                    Params[3] = new object[2] { "puse_id", vuse_id };
                    Params[4] = new object[2] { "premark", premark };

                    object vProcessResult;
                    bool b = _system.ExecuteSql("CALL ValidateTrx(@ptbl_id, @pfield_id, @pid, @puse_id, @premark)", Params, out vProcessResult);
                    if (b)
                    {
                        // Local edits are dropped first. If the table has trigger_valid, it is set
                        // to 1 and saved through actSave, so the row passes through MyUpdateParent
                        // again. The success message appears whether or not that column exists.
                        MyRejectChanges();
                        if (dr.Table.Columns.Contains("trigger_valid"))
                        {
                            dr["trigger_valid"] = (byte)1;
                            bindingSourceParent.EndEdit();
                            actSave();
                        }
                        MessageBox.Show("Nota berhasil divalidasi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        
                    }                    
                }
            }
        }

        /// <summary>
        /// Follows the same path as validate, but with the "-REVISE" access suffix and the
        /// ReviseTrx procedure. A reason is always required, and the module id comes from
        /// _system.ModulId rather than from part 0 of the key string.
        /// </summary>
        protected virtual void actRevise()
        {
            string[] moduleIdTableIdFieldId = Modul_Menu_Table_PkId.Split(';');

            DataRow dr = ((DataRowView)bindingSourceParent.Current).Row;

            string mod_id = moduleIdTableIdFieldId[0];
            string menu_id = moduleIdTableIdFieldId[1];
            string ptbl_id = moduleIdTableIdFieldId[2];
            string[] arrayFieldId = moduleIdTableIdFieldId[3].ToString().Split(new string[] { "||" }, StringSplitOptions.None);

            var keyValues = arrayFieldId.Select(id =>
            {
                return dr[id];
            });
            var pid = string.Join("||", keyValues);

            if (MessageBox.Show("Revisi Nota No." + pid + "?", "Konfirmasi", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                bool authorize = false;
                string vuse_id = string.Empty;
                if (_system.GetReadAccess(menu_id + "-REVISE"))
                {
                    authorize = true;
                    vuse_id = _system.UserId;
                }
                else
                {                     
                    frmSyAuthorize frm = new frmSyAuthorize(mod_id, menu_id + "-REVISE");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        authorize = true;
                        vuse_id = frm.cUse_id;
                    }                        
                }
                if (authorize)
                {
                    string preason = string.Empty;
                    preason = Interaction.InputBox("Masukkan alasan Revisi", "Revisi", string.Empty, this.Width / 2, this.Height / 2);
                    // An empty or cancelled reason shows an error message, and nothing is sent to
                    // the server.
                    if (String.IsNullOrEmpty(preason))
                    {
                        MessageBox.Show("Alasan Revisi harus diisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        object[][] Params = new object[5][];
                        Params[0] = new object[2] { "pmod_id", _system.ModulId };
                        Params[1] = new object[2] { "ptbl_id", ptbl_id };
                        Params[2] = new object[2] { "pid", pid };
                        Params[3] = new object[2] { "puse_id", vuse_id };
                        Params[4] = new object[2] { "preason", preason };
                        
                        object vProcessResult;
                        bool b = _system.ExecuteSql("CALL ReviseTrx(@pmod_id, @ptbl_id, @pid, @puse_id, @preason)", Params, out vProcessResult);
                        if (b)
                        {
                            // After success, local edits are rejected. trigger_revise is set and
                            // saved only if the table has that column.
                            MyRejectChanges();
                            if (dr.Table.Columns.Contains("trigger_revise"))
                            {
                                dr["trigger_revise"] = (byte)1;
                                bindingSourceParent.EndEdit();
                                actSave();
                            }
                            
                            MessageBox.Show("Nota berhasil direvisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Uses part 3 of the key string as one column name and turns its value into pid with
        /// ToString, so a "||" compound key is not supported here. The access suffix is "-CANCEL",
        /// and the procedure is CancelTrx.
        /// </summary>
        protected virtual void actCancel()
        {
            string[] moduleIdTableIdFieldId = Modul_Menu_Table_PkId.Split(';');
            
            DataRow dr = ((DataRowView)bindingSourceParent.Current).Row;

            string mod_id = moduleIdTableIdFieldId[0];
            string menu_id = moduleIdTableIdFieldId[1];
            string ptbl_id = moduleIdTableIdFieldId[2];
            string fieldId =  moduleIdTableIdFieldId[3].ToString();
            string pid = dr[fieldId].ToString();
            
            if (MessageBox.Show("Batal Nota No." + pid + "?", "Konfirmasi", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                bool authorize = false;
                string vuse_id = string.Empty;
                if (_system.GetReadAccess(menu_id + "-CANCEL"))
                {
                    authorize = true;
                    vuse_id = _system.UserId;
                }
                else
                {                    
                    frmSyAuthorize frm = new frmSyAuthorize(mod_id, menu_id + "-CANCEL");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        authorize = true;
                        vuse_id = frm.cUse_id;
                    }                        
                }
                if (authorize)
                {
                    string preason = string.Empty;
                    preason = Interaction.InputBox("Masukkan alasan Batal", "Batal", string.Empty, this.Width / 2, this.Height / 2);
                    if (String.IsNullOrEmpty(preason))
                    {
                        MessageBox.Show("Alasan Batal harus diisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        object[][] Params = new object[5][];
                        Params[0] = new object[2] { "pmod_id", _system.ModulId };
                        Params[1] = new object[2] { "ptbl_id", ptbl_id };
                        Params[2] = new object[2] { "pid", pid };
                        Params[3] = new object[2] { "puse_id", vuse_id };
                        Params[4] = new object[2] { "preason", preason };

                        object vProcessResult;
                        bool b = _system.ExecuteSql("CALL CancelTrx(@pmod_id, @ptbl_id, @pid, @puse_id, @preason)", Params, out vProcessResult);
                        if (b)
                        {
                            MyRejectChanges();
                            // trigger_cancel is set to 1 and saved only when the table has that
                            // column. The success message appears in either case.
                            if (dr.Table.Columns.Contains("trigger_cancel"))
                            {
                                dr["trigger_cancel"] = (byte)1;
                                bindingSourceParent.EndEdit();
                                actSave();
                            }
                            
                            MessageBox.Show("Nota berhasil dibatal!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Reached only from the barButtonAuthorize click. It uses the "-AUTH" access suffix, a
        /// single key column like cancel, and the AuthorizeTrx procedure.
        /// </summary>
        private void actAuthorize()
        {
            string[] moduleIdTableIdFieldId = Modul_Menu_Table_PkId.Split(';');

            DataRow dr = ((DataRowView)bindingSourceParent.Current).Row;

            string mod_id = moduleIdTableIdFieldId[0];
            string menu_id = moduleIdTableIdFieldId[1];
            string ptbl_id = moduleIdTableIdFieldId[2];
            string fieldId = moduleIdTableIdFieldId[3].ToString();
            string pid = dr[fieldId].ToString();

            if (MessageBox.Show("Otorisasi Nota No." + pid + "?", "Konfirmasi", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                bool authorize = false;
                string vuse_id = string.Empty;
                if (_system.GetReadAccess(menu_id + "-AUTH"))
                {
                    authorize = true;
                    vuse_id = _system.UserId;
                }
                else
                {
                    frmSyAuthorize frm = new frmSyAuthorize(mod_id, menu_id + "-AUTH");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        authorize = true;
                        vuse_id = frm.cUse_id;
                    }
                }
                if (authorize)
                {
                    string preason = string.Empty;
                    preason = Interaction.InputBox("Masukkan alasan Otorisasi", "Otorisasi", string.Empty, this.Width / 2, this.Height / 2);
                    if (String.IsNullOrEmpty(preason))
                    {
                        MessageBox.Show("Alasan Otorisasi harus diisi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    object[][] Params = new object[5][];
                    Params[0] = new object[2] { "pmod_id", _system.ModulId };
                    Params[1] = new object[2] { "ptbl_id", ptbl_id };
                    Params[2] = new object[2] { "pid", pid };
                    Params[3] = new object[2] { "puse_id", vuse_id };
                    Params[4] = new object[2] { "preason", preason };

                    object vProcessResult;
                    bool b = _system.ExecuteSql("CALL AuthorizeTrx(@pmod_id, @ptbl_id, @pid, @puse_id, @preason)", Params, out vProcessResult);
                    if (b)
                    {
                        // On success, local edits are rejected and trigger_auth is set and saved
                        // if that column exists.
                        MyRejectChanges();
                        if (dr.Table.Columns.Contains("trigger_auth"))
                        {
                            dr["trigger_auth"] = (byte)1;
                            bindingSourceParent.EndEdit();
                            actSave();
                        }

                        MessageBox.Show("Nota berhasil diotorisasi!", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// The "V" header button shows or hides panelParent, which lets the child panel fill the
        /// space.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (panelParent.Visible)
            {
                panelParent.Visible = false;
            }
            else
            {
                panelParent.Visible = true;
            }
        }

        /// <summary>
        /// Derived forms write pending changes here. actSave and actDelete treat a normal return as
        /// success, so a failure must throw a MySqlException or DBConcurrencyException.
        /// </summary>
        protected virtual void MyUpdateParent()
        {
           
        }

        /// <summary>
        /// Derived forms restore their tables here. Undo, failed deletes and completed status
        /// actions call it.
        /// </summary>
        protected virtual void MyRejectChanges()
        {
           
        }

        /// <summary>
        /// Sets child_trigger to 1 on the current parent row and commits it, so the parent row
        /// carries a change into actSave even when only child data was edited. There must be a
        /// current row, and its table must have that column.
        /// </summary>
        protected void MyChildUpdateParent()
        {
            ((DataRowView)bindingSourceParent.Current).Row["child_trigger"] = 1;
            bindingSourceParent.EndEdit();
            
            try
            {
                // If the save fails, this returns early, leaving the navigator and the View button
                // as they were.
                if (!actSave()) return;
                controlNavigator.Enabled = true;
                barButtonView.Enabled = true;  
            }
            catch (MySqlException ex)
            {
                string error = GetMyError(ex);
                MessageBox.Show(error, "Update Gagal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ((DataRowView)this.bindingSourceParent.Current).Row.RowError = error;
            }
            catch (DBConcurrencyException)
            {
                
            }
        }

        protected virtual void _frm_Load(object sender, EventArgs e)
        {
            if (Tag != null && Tag.ToString() != string.Empty)
            {
                Boolean lAccess = _system.GetWriteAccess(Tag.ToString());
            }

            // Each allowed action shows both its button and the blank spacer item next to it. The
            // print and revise pairs exist on both bars.
            if (allowPrint)
            {
                barButtonPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barStaticPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonPrintB.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barStaticPrintB.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barButtonPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barStaticPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonPrintB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barStaticPrintB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }  
            
            if (allowRevise)
            {
                barStaticRevise.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonRevise.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barStaticReviseB.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonReviseB.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barStaticRevise.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonRevise.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barStaticReviseB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonReviseB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }  

            if (allowDelete)
            {
                barStaticDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barStaticDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            if (allowCancel)
            {
                barStaticCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barStaticCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            
            if (allowAuthorize)
            {
                barButtonAuthorize.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barStaticAuthorize.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barButtonAuthorize.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barStaticAuthorize.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            if (allowValidate)
            {
                barButtonValidate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barStaticValidate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barButtonValidate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barStaticValidate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            if (allowInsert)
            {
                barButtonInsert.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barStaticInsert.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barButtonInsert.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barStaticInsert.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            // The three save buttons and their spacers are shown when either insert or update is
            // allowed.
            if (allowInsert || allowUpdate)
            {
                barButtonSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonSaveClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Always; ;
                barButtonSaveNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Always; ;
                barStaticSaveClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barStaticSaveNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barButtonSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonSaveClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonSaveNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barStaticSaveClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barStaticSaveNew.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            
            if (allowSet)
            {
                barButtonSet.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonSet.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barButtonSet.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonSet.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            } 
            
            // "NEW" starts an insert, which already switches to detail view. Every other value
            // loads data through actRefresh.
            if (callState == "NEW")
            {
                actInsert();
            }
            else
            {
                actRefresh();
            } 

            // For "NEW", this keeps Panel2 because the state is not empty, which matches what
            // actInsert set.
            if (callState == string.Empty)
            {
                splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }
            else
            {
                splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            }
        }

        /// <summary>
        /// Syncs the bars with the panel chosen in _frm_Load. Panel1 shows the list bar, and any
        /// other panel setting shows the detail bar.
        /// </summary>
        protected virtual void _frm_Shown(object sender, EventArgs e)
        {
            if (splitContainer.PanelVisibility == DevExpress.XtraEditors.SplitPanelVisibility.Panel1)
            {
                barList.Visible = true;
                barDetail.Visible = false;
            }
            else
            {
                barList.Visible = false;
                barDetail.Visible = true;
            }
        }

        /// <summary>
        /// Turns both print buttons into drop-down buttons backed by the form's own popupMenuPrint.
        /// Its entries are added with addPrintMenuItem.
        /// </summary>
        public void addPrintMenu(DevExpress.XtraBars.PopupMenu popupMenu)
        {            
            barButtonPrint.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            barButtonPrint.DropDownControl = popupMenuPrint;

            barButtonPrintB.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            barButtonPrintB.DropDownControl = popupMenuPrint;
        }

        public void addPrintMenuItem(DevExpress.XtraBars.BarItem barItem)
        {
            popupMenuPrint.AddItem(barItem);
        }

        /// <summary>
        /// Turns both revise buttons into drop-down buttons backed by the form's popupMenuRevise.
        /// Its entries are added with addReviseMenuItem.
        /// </summary>
        public void addReviseMenu(DevExpress.XtraBars.PopupMenu popupMenu)
        {
            barButtonRevise.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            barButtonRevise.DropDownControl = popupMenuRevise;

            barButtonReviseB.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            barButtonReviseB.DropDownControl = popupMenuRevise;
        }

        public void addReviseMenuItem(DevExpress.XtraBars.BarItem barItem)
        {
            popupMenuRevise.AddItem(barItem);
        }

        /// <summary>
        /// Adds an entry to the drop-down list of the authorize button. Clicking the button itself
        /// still runs actAuthorize.
        /// </summary>
        public void addPopupMenuAuthorizeItem(DevExpress.XtraBars.BarItem barItem)
        {
            popupMenuAuthorize.AddItem(barItem);
        }

        private void barButtonAuthorize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actAuthorize();
        }

        private void barButtonSet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            actSet();
        }
    }
}
