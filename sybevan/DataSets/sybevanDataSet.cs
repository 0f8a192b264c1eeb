// Stands in for the Visual Studio typed DataSet sybevanDataSet: the tables, columns and relations the forms bind to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace sybevan.DataSets
{
    /// <summary>
    /// Holds one instance of every table class below, built once in the constructor and exposed
    /// through get-only properties, and links each payment header table to its invoice and
    /// adjustment line tables by pyc_id. A DataSet needs every table name in its Tables collection
    /// to be unique, and the name passed to each table's constructor is what keeps a base table and
    /// its Top counterpart apart.
    /// </summary>
    public class sybevanDataSet : DataSet
    {
        /// <summary>A table whose columns are added by name groups of one type; rows are plain DataRows, enumerable as with
        /// TypedTableBase.</summary>
        public class Table : DataTable, IEnumerable<DataRow>
        {
            /// <summary>
            /// Only derived tables call this, and the name becomes TableName. Two tables with the
            /// same name make the AddRange in the dataset constructor throw.
            /// </summary>
            protected Table(string name) { TableName = name; }

            /// <summary>
            /// DataRowCollection is not generic, so Cast gives typed rows in their current order.
            /// Rows marked Deleted but not yet accepted are still listed, and reading their fields
            /// throws, so callers that read values must check RowState.
            /// </summary>
            public IEnumerator<DataRow> GetEnumerator() { return Rows.Cast<DataRow>().GetEnumerator(); }
            /// <summary>
            /// The non-generic form forwards to the generic one, so foreach and LINQ walk the same
            /// rows.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Each space-separated name becomes a column of the given type, and a null default is
            /// stored as DBNull. For example, Dec("amt amt_c amt_a") adds three decimal columns
            /// that start at 0 in every new row. Names must be separated by exactly one space,
            /// because Split(' ') gives an empty entry for a doubled space, and a repeated name
            /// throws.
            /// </summary>
            protected void Add(Type type, object defaultValue, string names)
            {
                foreach (string name in names.Split(' '))
                    Columns.Add(name, type).DefaultValue = defaultValue ?? DBNull.Value;
            }

            /// <summary>
            /// Strings and dates start as DBNull in new rows, decimals start as 0m, and the byte
            /// columns added by Flag start as 0.
            /// </summary>
            protected void Str(string names) { Add(typeof(string), null, names); }
            protected void Date(string names) { Add(typeof(DateTime), null, names); }
            protected void Dec(string names) { Add(typeof(decimal), 0m, names); }
            protected void Flag(string names) { Add(typeof(byte), (byte)0, names); }
        }

        public class FaPycDataTable : Table
        {
            public FaPycDataTable() : this("FaPyc") { }
            /// <summary>
            /// Columns are matched by name when a table is filled, so the order of these calls sets
            /// only the column order seen by bindings.
            /// </summary>
            protected FaPycDataTable(string name) : base(name)
            {
                // cus_name comes from the customer join in FaPycTableAdapter's query and is left
                // out of that adapter's save list, so editing it never reaches the database.
                Str("pyc_id mod_id method ban_id giro_no cus_id cus_name dep_id ref_no card_no card_holder card_bank update_by valid_use_id cancel_use_id");
                Date("date date_acc giro_duedate update_at valid_date cancel_dt");
                // These amounts are not in the adapter's save list. A new row shows 0 until the
                // read-back after insert brings the server's totals.
                Dec("amt amt_c amt_a");
                Add(typeof(int), 0, "cnt_print");
                // The trigger_ columns are saved by the adapter, while is_revise and is_cancel are
                // only read.
                Flag("is_revise is_cancel trigger_print child_trigger trigger_valid trigger_revise trigger_cancel");
            }
        }

        /// <summary>
        /// Adds the clearing columns to the full header column set under its own table name.
        /// </summary>
        public class FaPycTopDataTable : FaPycDataTable
        {
            public FaPycTopDataTable() : base("FaPycTop")
            {
                Date("date_clear");
                Str("ban_clear");
                // Unlike Str, status defaults to an empty string, so a new row inserted through
                // FaPycTopTableAdapter, whose save list includes status, sends '' and not NULL.
                Add(typeof(string), "", "status");
                // amt_net is read only, and per_fee is saved.
                Dec("amt_net per_fee");
                Flag("is_revise_stat trigger_clear");
            }
        }

        /// <summary>Invoice lines of a payment, with the invoice's dates and amounts.</summary>
        public class FaPycCDataTable : Table
        {
            public FaPycCDataTable() : this("FaPycC") { }
            protected FaPycCDataTable(string name) : base(name)
            {
                // Only pyc_id, arn_id and amt belong to the line itself. The dates, amt_inv and
                // amt_due are copied from the invoice by FaPycCTableAdapter's join.
                Str("pyc_id arn_id");
                Date("date date_due");
                Dec("amt amt_inv amt_due");
            }
        }

        /// <summary>
        /// Same columns as FaPycC under the name FaPycTopC.
        /// </summary>
        public class FaPycTopCDataTable : FaPycCDataTable { public FaPycTopCDataTable() : base("FaPycTopC") { } }

        /// <summary>Adjustment lines of a payment.</summary>
        public class FaPycADataTable : Table
        {
            public FaPycADataTable() : this("FaPycA") { }
            protected FaPycADataTable(string name) : base(name)
            {
                // These four columns are exactly what FaPycATableAdapter saves, keyed on pyc_id
                // and acc_id, so a payment holds at most one line per account.
                Str("pyc_id acc_id remark");
                Dec("amt");
            }
        }

        /// <summary>
        /// Same columns as FaPycA under the name FaPycTopA.
        /// </summary>
        public class FaPycTopADataTable : FaPycADataTable { public FaPycTopADataTable() : base("FaPycTopA") { } }

        /// <summary>A payment with one row per paid invoice, for rptFaPyc.</summary>
        public class PrintFaPycDataTable : Table
        {
            public PrintFaPycDataTable() : this("PrintFaPyc") { }
            protected PrintFaPycDataTable(string name) : base(name)
            {
                // The header fields repeat on every row, one row per paid invoice. A payment with
                // no invoice lines still yields one row, whose arn_ fields and amt_pay are DBNull.
                Str("pyc_id method ban_name giro_no ref_no cus_id cus_name arn_id print_by");
                Date("date giro_duedate arn_date arn_date_due");
                Dec("amt amt_c amt_a amt_inv amt_pay");
                Add(typeof(int), 0, "cnt_print");
            }
        }

        /// <summary>
        /// Same columns as PrintFaPyc under the name PrintFaPycTop.
        /// </summary>
        public class PrintFaPycTopDataTable : PrintFaPycDataTable { public PrintFaPycTopDataTable() : base("PrintFaPycTop") { } }

        /// <summary>Open invoices of a customer; amt is the part to pay now.</summary>
        public class ListFaArnDataTable : Table
        {
            public ListFaArnDataTable() : this("ListFaArn") { }
            protected ListFaArnDataTable(string name) : base(name)
            {
                Str("arn_id cus_id");
                Date("date date_due");
                // The adapter fills amt with 0.00 on every row, and the form then sets the part to
                // pay, next to amt_due.
                Dec("amt_inv amt_paid amt_due amt");
            }
        }

        /// <summary>
        /// Same columns as ListFaArn under the name ListFaArnTop.
        /// </summary>
        public class ListFaArnTopDataTable : ListFaArnDataTable { public ListFaArnTopDataTable() : base("ListFaArnTop") { } }

        public class ListMsBankCashDataTable : Table
        {
            public ListMsBankCashDataTable() : base("ListMsBankCash") { Str("ban_id ban_name type"); }
        }

        public class ListMsCusFaDataTable : Table
        {
            /// <summary>
            /// The two display columns are built by the adapter. For example, cus_id C01 and
            /// cus_name Alpha give "C01 - Alpha" and "Alpha - C01".
            /// </summary>
            public ListMsCusFaDataTable() : base("ListMsCusFa") { Str("cus_id cus_name cus_id_name cus_name_id"); }
        }

        public class ListMsAccountDataTable : Table
        {
            public ListMsAccountDataTable() : base("ListMsAccount") { Str("acc_id acc_name acc_id_name"); }
        }

        public class ListMsDeptDataTable : Table
        {
            public ListMsDeptDataTable() : base("ListMsDept") { Str("dep_id dep_name dep_id_name"); }
        }

        public class SyTitleDataTable : Table
        {
            /// <summary>
            /// SyTitleTableAdapter saves these rows keyed on mod_id and title.
            /// </summary>
            public SyTitleDataTable() : base("SyTitle") { Str("mod_id title remark"); }
        }

        public class ListSyModuleDataTable : Table
        {
            public ListSyModuleDataTable() : base("ListSyModule") { Str("mod_id mod_name"); }
        }

        /// <summary>The menus of a module with the rights of one title (owner "title") or one user (owner "use_id").</summary>
        public class SyTitleMenuDataTable : Table
        {
            public SyTitleMenuDataTable() : this("SyTitleMenu", "title") { }
            protected SyTitleMenuDataTable(string name, string owner) : base(name)
            {
                Str("mod_id " + owner + " mnu_id par_id mnu_name");
                // These rights hold 0 for menus that have no stored rights row, because the
                // adapter replaces a missing value with 0.
                Add(typeof(long), 0L, "can_select can_update can_execute can_print");
                // These flags come from the menu definition and are never saved.
                Flag("is_selectable is_insertable is_deletable is_updatable is_executable is_printable");
            }
        }

        /// <summary>
        /// Deriving from SyTitleMenuDataTable lets MenuRightsTableAdapter.Update accept this table,
        /// with use_id in place of title.
        /// </summary>
        public class SyUserMenuDataTable : SyTitleMenuDataTable { public SyUserMenuDataTable() : base("SyUserMenu", "use_id") { } }

        /// <summary>The reports of a module with the print right of one title.</summary>
        public class SyTitleReportDataTable : Table
        {
            public SyTitleReportDataTable() : base("SyTitleReport")
            {
                Str("mod_id title rpt_id rpt_name");
                Add(typeof(long), 0L, "can_print");
            }
        }

        public class InfoSchemaRoutineDataTable : Table
        {
            /// <summary>
            /// The uppercase names match the information_schema columns the adapter selects without
            /// aliases.
            /// </summary>
            public InfoSchemaRoutineDataTable() : base("InfoSchemaRoutine") { Str("ROUTINE_TYPE ROUTINE_NAME"); }
        }

        public class InfoSchemaViewDataTable : Table
        {
            public InfoSchemaViewDataTable() : base("InfoSchemaView") { Str("view_name"); }
        }

        /// <summary>Columns named as SHOW TRIGGERS names them.</summary>
        public class InfoSchemaTriggerDataTable : Table
        {
            /// <summary>
            /// InfoSchemaTriggerTableAdapter aliases its columns to exactly these names.
            /// </summary>
            public InfoSchemaTriggerDataTable() : base("InfoSchemaTrigger") { Str("Trigger Timing Event Table Statement"); }
        }

        /// <summary>
        /// Each property is set once in the constructor and points at the same object held in
        /// Tables.
        /// </summary>
        public FaPycDataTable FaPyc { get; private set; }
        public FaPycCDataTable FaPycC { get; private set; }
        public FaPycADataTable FaPycA { get; private set; }
        public FaPycTopDataTable FaPycTop { get; private set; }
        public FaPycTopCDataTable FaPycTopC { get; private set; }
        public FaPycTopADataTable FaPycTopA { get; private set; }
        public PrintFaPycDataTable PrintFaPyc { get; private set; }
        public PrintFaPycTopDataTable PrintFaPycTop { get; private set; }
        public ListFaArnDataTable ListFaArn { get; private set; }
        public ListFaArnTopDataTable ListFaArnTop { get; private set; }
        public ListMsBankCashDataTable ListMsBankCash { get; private set; }
        public ListMsCusFaDataTable ListMsCusFa { get; private set; }
        public ListMsAccountDataTable ListMsAccount { get; private set; }
        public ListMsDeptDataTable ListMsDept { get; private set; }
        public SyTitleDataTable SyTitle { get; private set; }
        public ListSyModuleDataTable ListSyModule { get; private set; }
        public SyTitleMenuDataTable SyTitleMenu { get; private set; }
        public SyUserMenuDataTable SyUserMenu { get; private set; }
        public SyTitleReportDataTable SyTitleReport { get; private set; }
        public InfoSchemaRoutineDataTable InfoSchemaRoutine { get; private set; }
        public InfoSchemaViewDataTable InfoSchemaView { get; private set; }
        public InfoSchemaTriggerDataTable InfoSchemaTrigger { get; private set; }

        public sybevanDataSet()
        {
            DataSetName = "sybevanDataSet";
            // Each property is assigned inside the array initializer, so the properties and Tables
            // reference the same tables.
            Tables.AddRange(new DataTable[] {
                FaPyc = new FaPycDataTable(), FaPycC = new FaPycCDataTable(), FaPycA = new FaPycADataTable(),
                FaPycTop = new FaPycTopDataTable(), FaPycTopC = new FaPycTopCDataTable(), FaPycTopA = new FaPycTopADataTable(),
                PrintFaPyc = new PrintFaPycDataTable(), PrintFaPycTop = new PrintFaPycTopDataTable(),
                ListFaArn = new ListFaArnDataTable(), ListFaArnTop = new ListFaArnTopDataTable(),
                ListMsBankCash = new ListMsBankCashDataTable(), ListMsCusFa = new ListMsCusFaDataTable(),
                ListMsAccount = new ListMsAccountDataTable(), ListMsDept = new ListMsDeptDataTable(),
                SyTitle = new SyTitleDataTable(), ListSyModule = new ListSyModuleDataTable(),
                SyTitleMenu = new SyTitleMenuDataTable(), SyUserMenu = new SyUserMenuDataTable(), SyTitleReport = new SyTitleReportDataTable(),
                InfoSchemaRoutine = new InfoSchemaRoutineDataTable(), InfoSchemaView = new InfoSchemaViewDataTable(),
                InfoSchemaTrigger = new InfoSchemaTriggerDataTable() });
            // Children are filled before their parent and unfiltered, so the relations carry no constraints.
            Relate("FaPyc_FaPycC", FaPyc, FaPycC);
            Relate("FaPyc_FaPycA", FaPyc, FaPycA);
            // The Top relations link only Top tables, so headers and lines of the two families
            // never mix.
            Relate("FaPycTop_FaPycTopC", FaPycTop, FaPycTopC);
            Relate("FaPycTop_FaPycTopA", FaPycTop, FaPycTopA);
        }

        private void Relate(string name, DataTable parent, DataTable child)
        {
            // Both tables must have a pyc_id column, or the lookup returns null and the relation
            // cannot be built. Passing false means no unique key is put on the parent's pyc_id and
            // no foreign key on the child, so duplicate or orphaned pyc_id values are accepted and
            // only change what GetChildRows returns.
            Relations.Add(new DataRelation(name, parent.Columns["pyc_id"], child.Columns["pyc_id"], false));
        }
    }
}
