// Stands in for the Visual Studio TableAdapters of sybevanDataSet: each fills and saves its table over MySql.Data
// on Settings.Default.sybevanConnectionString (the live module database); saves go by primary key only.
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using sybevan.Properties;
using DS = sybevan.DataSets.sybevanDataSet;

namespace sybevan.DataSets.sybevanDataSetTableAdapters
{
    /// <summary>
    /// Every call opens its own connection, so adapters share no connection or transaction.
    /// ClearBeforeFill is the only state an adapter holds.
    /// </summary>
    public class TableAdapter : Component
    {
        /// <summary>
        /// With false, Fill appends. None of the dataset's tables has a primary key, so filling the
        /// same query twice doubles the rows.
        /// </summary>
        public bool ClearBeforeFill { get; set; } = true;

        internal static MySqlConnection Connect()
        {
            // Returns an unopened connection that the caller must dispose. MySqlDataAdapter opens
            // and closes a closed connection by itself.
            return new MySqlConnection(Settings.Default.sybevanConnectionString);
        }

        /// <summary>Runs sql with @p0, @p1 ... bound to args; only the table's own columns are read.</summary>
        protected int Fill(DataTable table, string sql, params object[] args)
        {
            using (MySqlConnection con = Connect())
            using (MySqlDataAdapter da = new MySqlDataAdapter(sql, con))
            {
                // args[i] is bound to @p + i, so the first argument becomes @p0. The SQL may use a
                // parameter more than once, as PrintFaPycTableAdapter does with @p1.
                for (int i = 0; i < args.Length; i++) da.SelectCommand.Parameters.AddWithValue("@p" + i, args[i]);
                // Result columns that the table lacks, such as the extra ones from SELECT p.*, are
                // dropped, and table columns missing from the result get their default values.
                da.MissingSchemaAction = MissingSchemaAction.Ignore;
                // The table is cleared before the query runs, so a query that throws leaves it
                // empty.
                if (ClearBeforeFill) table.Clear();
                // Returns the number of rows added to the table.
                return da.Fill(table);
            }
        }

        /// <summary>A command whose @column parameters take the row's current value and @Original_column its original one.</summary>
        private static MySqlCommand Command(string sql, MySqlConnection con)
        {
            MySqlCommand cmd = new MySqlCommand(sql, con);
            // Each @name becomes a parameter bound to that column's current value, and
            // @Original_name becomes a parameter bound to the original value. For example,
            // "@Original_pyc_id" binds the pyc_id value from before the edit. A name that appears
            // twice, such as @pyc_id in both the UPDATE and its read-back SELECT, gets only one
            // parameter.
            foreach (Match m in Regex.Matches(sql, @"@(Original_)?(\w+)"))
                if (!cmd.Parameters.Contains(m.Value))
                    cmd.Parameters.Add(new MySqlParameter(m.Value, null) { SourceColumn = m.Groups[2].Value,
                        SourceVersion = m.Groups[1].Success ? DataRowVersion.Original : DataRowVersion.Current });
            return cmd;
        }

        /// <summary>Writes the changed rows; a statement followed by a SELECT reads the stored row back into the table.</summary>
        protected int Update(DataTable table, string insert, string update, string delete)
        {
            using (MySqlConnection con = Connect())
            using (MySqlDataAdapter da = new MySqlDataAdapter())
            {
                // Result columns from a read-back SELECT that the table lacks are ignored.
                da.MissingSchemaAction = MissingSchemaAction.Ignore;
                if (insert != null) da.InsertCommand = Command(insert, con);
                if (update != null) da.UpdateCommand = Command(update, con);
                if (delete != null) da.DeleteCommand = Command(delete, con);
                // Added rows use the insert command, Modified rows the update command and Deleted
                // rows the delete command. A row whose command was passed as null makes the
                // DataAdapter throw. Rows that save are accepted, and the count of affected rows
                // is returned.
                return da.Update(table);
            }
        }

        /// <summary>Insert, update and delete of one database table by its key columns; refresh is run after insert and update.</summary>
        protected int Save(DataTable table, string dbTable, string keys, string columns, string refresh)
        {
            // keys and columns are comma lists without spaces, and the names and dbTable are put
            // into the SQL as text, with only row values sent as parameters. For example, keys
            // "pyc_id,acc_id" gives WHERE `pyc_id` = @Original_pyc_id AND `acc_id` =
            // @Original_acc_id.
            string[] cols = columns.Split(',');
            string where = " WHERE " + string.Join(" AND ", keys.Split(',').Select(k => "`" + k + "` = @Original_" + k));
            string after = refresh == null ? "" : "; " + refresh;
            // The WHERE clause matches original key values, so an update can also change the key.
            // refresh is added after the insert and update with "; ", making each of them run two
            // statements.
            return Update(table,
                "INSERT INTO " + dbTable + " (`" + string.Join("`, `", cols) + "`) VALUES (@" + string.Join(", @", cols) + ")" + after,
                "UPDATE " + dbTable + " SET " + string.Join(", ", cols.Select(c => "`" + c + "` = @" + c)) + where + after,
                "DELETE FROM " + dbTable + where);
        }
    }

    /// <summary>Payments of one module; new rows get that module. The server sums the lines and keeps the document state.</summary>
    public class FaPycTableAdapter : TableAdapter
    {
        /// <summary>
        /// Top overrides this, so its fills, saves and read-backs all use fa_pyc_top.
        /// </summary>
        protected virtual string DbTable { get { return "fa_pyc"; } }
        protected virtual string Columns
        {
            // The saved columns leave out the amounts, cnt_print, is_revise, is_cancel and the
            // valid and cancel fields, so edits to those stay in memory only.
            get { return "pyc_id,mod_id,date,date_acc,method,ban_id,giro_no,giro_duedate,cus_id,dep_id,ref_no,card_no,card_holder,card_bank,update_by,trigger_print,child_trigger,trigger_valid,trigger_revise,trigger_cancel"; }
        }
        /// <summary>
        /// The LEFT JOIN keeps payments whose customer is missing, with cus_name as DBNull.
        /// </summary>
        private string Select { get { return "SELECT p.*, c.cus_name FROM " + DbTable + " p LEFT JOIN ms_customer c ON c.cus_id = p.cus_id"; } }

        public int Fill(DS.FaPycDataTable table, string mod_id)
        {
            // The default applies to the whole table, so every row added after this fill gets this
            // module until a fill with another mod_id.
            table.Columns["mod_id"].DefaultValue = mod_id;
            // Newest date first, and within a date the highest pyc_id first.
            return Fill(table, Select + " WHERE p.mod_id = @p0 ORDER BY p.date DESC, p.pyc_id DESC", mod_id);
        }

        public int Update(DS.FaPycDataTable table)
        {
            // The read-back selects the row by its current pyc_id, so after an insert or update
            // the row takes the values the server stored, including the summed amounts.
            return Save(table, DbTable, "pyc_id", Columns, Select + " WHERE p.pyc_id = @pyc_id");
        }
    }

    public class FaPycTopTableAdapter : FaPycTableAdapter
    {
        protected override string DbTable { get { return "fa_pyc_top"; } }
        /// <summary>
        /// Adds the clearing fields to the inherited save list.
        /// </summary>
        protected override string Columns { get { return base.Columns + ",status,date_clear,ban_clear,per_fee,trigger_clear"; } }
    }

    /// <summary>Invoice lines of every payment, with the invoice's dates and amounts; the ARN dialogs write them.</summary>
    public class FaPycCTableAdapter : TableAdapter
    {
        protected virtual string DbTable { get { return "fa_pyc_c"; } }

        public int Fill(DS.FaPycCDataTable table)
        {
            // Loads the lines of all payments without a filter. The line's own amount stays amt,
            // the invoice amount is renamed amt_inv, and the invoice fields are DBNull when the
            // invoice is missing.
            return Fill(table, "SELECT c.pyc_id, c.arn_id, c.amt, a.date, a.date_due, a.amt AS amt_inv, a.amt_due FROM " + DbTable +
                " c LEFT JOIN fa_arn a ON a.arn_id = c.arn_id ORDER BY c.pyc_id, a.date_due, c.arn_id");
        }
    }

    /// <summary>
    /// Same query on the fa_pyc_top_c lines.
    /// </summary>
    public class FaPycTopCTableAdapter : FaPycCTableAdapter { protected override string DbTable { get { return "fa_pyc_top_c"; } } }

    /// <summary>Adjustment lines of every payment, one per account.</summary>
    public class FaPycATableAdapter : TableAdapter
    {
        protected virtual string DbTable { get { return "fa_pyc_a"; } }

        public int Fill(DS.FaPycADataTable table)
        {
            return Fill(table, "SELECT pyc_id, acc_id, remark, amt FROM " + DbTable + " ORDER BY pyc_id, acc_id");
        }

        public int Update(DS.FaPycADataTable table)
        {
            // One line per payment and account, with no read-back after saving.
            return Save(table, DbTable, "pyc_id,acc_id", "pyc_id,acc_id,remark,amt", null);
        }
    }

    /// <summary>
    /// Same load and save on fa_pyc_top_a.
    /// </summary>
    public class FaPycTopATableAdapter : FaPycATableAdapter { protected override string DbTable { get { return "fa_pyc_top_a"; } } }

    public class PrintFaPycTableAdapter : TableAdapter
    {
        protected virtual string DbTable { get { return "fa_pyc"; } }

        public int Fill(DS.PrintFaPycDataTable table, string pyc_id, string use_id)
        {
            // The line table name is DbTable plus "_c", so it is fa_pyc_c or fa_pyc_top_c. @p1
            // both finds the printing user and stands as print_by when no user matches, so
            // print_by is that user's name or else the use_id passed in.
            return Fill(table, "SELECT p.pyc_id, p.date, p.method, b.ban_name, p.giro_no, p.giro_duedate, p.ref_no, p.cus_id, c.cus_name," +
                " p.amt, p.amt_c, p.amt_a, p.cnt_print, d.arn_id, a.date AS arn_date, a.date_due AS arn_date_due, a.amt AS amt_inv," +
                " d.amt AS amt_pay, IFNULL(u.use_name, @p1) AS print_by FROM " + DbTable + " p" +
                " LEFT JOIN " + DbTable + "_c d ON d.pyc_id = p.pyc_id LEFT JOIN fa_arn a ON a.arn_id = d.arn_id" +
                " LEFT JOIN ms_customer c ON c.cus_id = p.cus_id LEFT JOIN ms_bank b ON b.ban_id = p.ban_id" +
                " LEFT JOIN sy_user u ON u.use_id = @p1 WHERE p.pyc_id = @p0 ORDER BY d.arn_id", pyc_id, use_id);
        }
    }

    /// <summary>
    /// The same report built from fa_pyc_top and fa_pyc_top_c.
    /// </summary>
    public class PrintFaPycTopTableAdapter : PrintFaPycTableAdapter { protected override string DbTable { get { return "fa_pyc_top"; } } }

    /// <summary>Invoices of a customer with something still due, oldest due date first.</summary>
    public class ListFaArnTableAdapter : TableAdapter
    {
        public int Fill(DS.ListFaArnDataTable table, string cus_id)
        {
            // amt_due > 0 leaves out settled invoices, and amt starts at 0.00 for each row.
            return Fill(table, "SELECT arn_id, cus_id, date, date_due, amt AS amt_inv, amt_paid, amt_due, 0.00 AS amt FROM fa_arn" +
                " WHERE cus_id = @p0 AND amt_due > 0 ORDER BY date_due, arn_id", cus_id);
        }
    }

    /// <summary>
    /// Reads the same fa_arn invoices as ListFaArnTableAdapter.
    /// </summary>
    public class ListFaArnTopTableAdapter : ListFaArnTableAdapter { }

    public class ListMsBankCashTableAdapter : TableAdapter
    {
        public int Fill(DS.ListMsBankCashDataTable table)
        {
            return Fill(table, "SELECT ban_id, ban_name, type FROM ms_bank ORDER BY ban_id");
        }
    }

    public class ListMsCusFaTableAdapter : TableAdapter
    {
        public int Fill(DS.ListMsCusFaDataTable table)
        {
            // Sorted by name, unlike the other lists, which are sorted by id.
            return Fill(table, "SELECT cus_id, cus_name, CONCAT(cus_id, ' - ', cus_name) AS cus_id_name," +
                " CONCAT(cus_name, ' - ', cus_id) AS cus_name_id FROM ms_customer ORDER BY cus_name");
        }
    }

    /// <summary>Accounts by is_header: 0 lists the accounts that take postings.</summary>
    public class ListMsAccountTableAdapter : TableAdapter
    {
        public int Fill(DS.ListMsAccountDataTable table, int is_header)
        {
            return Fill(table, "SELECT acc_id, acc_name, CONCAT(acc_id, ' - ', acc_name) AS acc_id_name FROM ms_account" +
                " WHERE is_header = @p0 ORDER BY acc_id", is_header);
        }
    }

    public class ListMsDeptTableAdapter : TableAdapter
    {
        public int Fill(DS.ListMsDeptDataTable table)
        {
            return Fill(table, "SELECT dep_id, dep_name, CONCAT(dep_id, ' - ', dep_name) AS dep_id_name FROM ms_dept ORDER BY dep_id");
        }
    }

    public class SyTitleTableAdapter : TableAdapter
    {
        public int Fill(DS.SyTitleDataTable table, string mod_id)
        {
            // New rows take this module until the next fill, as in FaPycTableAdapter.
            table.Columns["mod_id"].DefaultValue = mod_id;
            return Fill(table, "SELECT mod_id, title, remark FROM sy_title WHERE mod_id = @p0 ORDER BY title", mod_id);
        }

        public int Update(DS.SyTitleDataTable table)
        {
            // The key is mod_id with title, so renaming a title updates the row found by its
            // original name.
            return Save(table, "sy_title", "mod_id,title", "mod_id,title,remark", null);
        }
    }

    public class ListSyModuleTableAdapter : TableAdapter
    {
        public int Fill(DS.ListSyModuleDataTable table)
        {
            return Fill(table, "SELECT mod_id, mod_name FROM sy_module ORDER BY mod_id");
        }
    }

    /// <summary>Every menu of a module with the rights of one title or one user; saving stores each changed menu's rights.</summary>
    public abstract class MenuRightsTableAdapter : TableAdapter
    {
        protected abstract string Owner { get; }
        protected abstract string DbTable { get; }

        protected int FillMenu(DataTable table, string mod_id, string owner)
        {
            // The LEFT JOIN lists every menu of the module. Menus with no stored rights get 0 for
            // each right, and the owner passed as @p1 is selected into each row so that saving
            // knows whose rights they are.
            return Fill(table, "SELECT m.mod_id, @p1 AS " + Owner + ", m.mnu_id, m.par_id, m.mnu_name," +
                " IFNULL(r.can_select, 0) AS can_select, IFNULL(r.can_update, 0) AS can_update, IFNULL(r.can_execute, 0) AS can_execute," +
                " IFNULL(r.can_print, 0) AS can_print, m.is_selectable, m.is_insertable, m.is_deletable, m.is_updatable," +
                " m.is_executable, m.is_printable FROM sy_menu m LEFT JOIN " + DbTable + " r ON r.mod_id = m.mod_id" +
                " AND r.mnu_id = m.mnu_id AND r." + Owner + " = @p1 WHERE m.mod_id = @p0 ORDER BY m.seq, m.mnu_id", mod_id, owner);
        }

        public int Update(DS.SyTitleMenuDataTable table)
        {
            // Only an update command is given. Filled rows are Unchanged and become Modified when
            // edited, and the upsert inserts a rights row the first time a menu without one is
            // saved. Adding or deleting rows in this table would find no command.
            return Update(table, null, "INSERT INTO " + DbTable + " (mod_id, " + Owner + ", mnu_id, can_select, can_update, can_execute, can_print)" +
                " VALUES (@mod_id, @" + Owner + ", @mnu_id, @can_select, @can_update, @can_execute, @can_print) ON DUPLICATE KEY UPDATE" +
                " can_select = VALUES(can_select), can_update = VALUES(can_update), can_execute = VALUES(can_execute), can_print = VALUES(can_print)", null);
        }
    }

    public class SyTitleMenuTableAdapter : MenuRightsTableAdapter
    {
        protected override string Owner { get { return "title"; } }
        protected override string DbTable { get { return "sy_title_menu"; } }

        public int Fill(DS.SyTitleMenuDataTable table, string mod_id, string title)
        {
            return FillMenu(table, mod_id, title);
        }
    }

    public class SyUserMenuTableAdapter : MenuRightsTableAdapter
    {
        protected override string Owner { get { return "use_id"; } }
        protected override string DbTable { get { return "sy_user_menu"; } }

        /// <summary>
        /// The arguments come as use_id then mod_id and are reordered for FillMenu.
        /// </summary>
        public int Fill(DS.SyUserMenuDataTable table, string use_id, string mod_id)
        {
            return FillMenu(table, mod_id, use_id);
        }
    }

    /// <summary>Every report of a module with the print right of a title.</summary>
    public class SyTitleReportTableAdapter : TableAdapter
    {
        public int Fill(DS.SyTitleReportDataTable table, string mod_id, string title)
        {
            // The same LEFT JOIN pattern as the menu rights, with the title selected into each
            // row.
            return Fill(table, "SELECT r.mod_id, @p1 AS title, r.rpt_id, r.rpt_name, IFNULL(t.can_print, 0) AS can_print FROM sy_report r" +
                " LEFT JOIN sy_title_report t ON t.mod_id = r.mod_id AND t.rpt_id = r.rpt_id AND t.title = @p1" +
                " WHERE r.mod_id = @p0 ORDER BY r.rpt_id", mod_id, title);
        }

        public int Update(DS.SyTitleReportDataTable table)
        {
            // Also an upsert with no insert or delete command, so only edited rows can be saved.
            return Update(table, null, "INSERT INTO sy_title_report (mod_id, title, rpt_id, can_print) VALUES (@mod_id, @title, @rpt_id, @can_print)" +
                " ON DUPLICATE KEY UPDATE can_print = VALUES(can_print)", null);
        }
    }

    /// <summary>The routines, views and triggers of the connected database, for DbUtil.ClosePeriod.</summary>
    public class InfoSchemaRoutineTableAdapter : TableAdapter
    {
        public int Fill(DS.InfoSchemaRoutineDataTable table)
        {
            // DATABASE() limits the list to the schema named in the connection string.
            return Fill(table, "SELECT ROUTINE_TYPE, ROUTINE_NAME FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE()");
        }
    }

    public class InfoSchemaViewTableAdapter : TableAdapter
    {
        public int Fill(DS.InfoSchemaViewDataTable table)
        {
            return Fill(table, "SELECT TABLE_NAME AS view_name FROM information_schema.VIEWS WHERE TABLE_SCHEMA = DATABASE()");
        }
    }

    public class InfoSchemaTriggerTableAdapter : TableAdapter
    {
        public int Fill(DS.InfoSchemaTriggerDataTable table)
        {
            // Trigger and Table are backquoted because they are SQL keywords. Rows come grouped by
            // table in firing order.
            return Fill(table, "SELECT TRIGGER_NAME AS `Trigger`, ACTION_TIMING AS Timing, EVENT_MANIPULATION AS Event," +
                " EVENT_OBJECT_TABLE AS `Table`, ACTION_STATEMENT AS Statement FROM information_schema.TRIGGERS" +
                " WHERE TRIGGER_SCHEMA = DATABASE() ORDER BY EVENT_OBJECT_TABLE, ACTION_ORDER");
        }
    }

    public class RpFilterTableAdapter : TableAdapter { }

    public class SyUserTableAdapter : TableAdapter { }

    public class SyUserModuleTableAdapter : TableAdapter { }

    public class QueriesTableAdapter : Component
    {
        /// <summary>The refusal text this session's last procedure or trigger stored ('' when none).</summary>
        public object GetErrMsg()
        {
            // No adapter opens this connection, so it is opened here before the command runs.
            using (MySqlConnection con = TableAdapter.Connect())
            {
                con.Open();
                // ExecuteScalar returns the first column of the first row, or null when the call
                // gives no rows.
                return new MySqlCommand("CALL GetErrMsg()", con).ExecuteScalar();
            }
        }
    }

    /// <summary>What the designers set on the manager; the forms save through each adapter themselves.</summary>
    public class TableAdapterManager : Component
    {
        public enum UpdateOrderOption { InsertUpdateDelete = 0, UpdateInsertDelete = 1 }

        public UpdateOrderOption UpdateOrder { get; set; }
        public bool BackupDataSetBeforeUpdate { get; set; }
        public MySqlConnection Connection { get; set; }
        public FaPycTableAdapter FaPycTableAdapter { get; set; }
        public FaPycATableAdapter FaPycATableAdapter { get; set; }
        public FaPycTopTableAdapter FaPycTopTableAdapter { get; set; }
        public FaPycTopATableAdapter FaPycTopATableAdapter { get; set; }
        public ListFaArnTableAdapter ListFaArnTableAdapter { get; set; }
        public ListFaArnTopTableAdapter ListFaArnTopTableAdapter { get; set; }
        public RpFilterTableAdapter RpFilterTableAdapter { get; set; }
        public SyTitleTableAdapter SyTitleTableAdapter { get; set; }
        public SyTitleMenuTableAdapter SyTitleMenuTableAdapter { get; set; }
        public SyTitleReportTableAdapter SyTitleReportTableAdapter { get; set; }
        public SyUserTableAdapter SyUserTableAdapter { get; set; }
        public SyUserMenuTableAdapter SyUserMenuTableAdapter { get; set; }
        public SyUserModuleTableAdapter SyUserModuleTableAdapter { get; set; }
    }
}
