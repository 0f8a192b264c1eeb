/*
 * Exercises the payment data layer against the fa_demo database through the same static _system
 * session the forms use, and checks what the server's procedures and triggers leave in the rows.
 * Each test builds its own invoice and payment with ids from Unique, so runs do not collide with
 * existing rows. NewPayment inserts a header through FaPycTableAdapter, and PaymentOnInvoice adds
 * an invoice line under it and saves the header again. Run calls a procedure through
 * _system.ExecuteSql and then saves the row once more, so the server's new values are read back
 * into it. Scalar works on a separate connection for setup and checks, so those never touch the
 * session's connection.
 */
using System;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using sybevan;
using sybevan.DataSets;
using sybevan.DataSets.sybevanDataSetTableAdapters;
using Xunit;

namespace Tests
{
    // The data layer as the forms use it, on fa_demo with the session that Login leaves.
    public class DataLayerTests
    {
        /// <summary>
        /// Connection string of the separate connection used by Scalar; it points at the same
        /// database as the session.
        /// </summary>
        const string Db = "server=127.0.0.1;port=3308;user id=sybevan;password=sybevan;database=fa_demo";

        /// <summary>
        /// xUnit builds a new instance for each fact, so this reset of the static session runs
        /// before every test, whatever an earlier test left in it.
        /// </summary>
        public DataLayerTests()
        {
            _system.serverIP = "127.0.0.1"; _system.serverPort = "3308";
            _system.cDbUser = "sybevan"; _system.cDbPwd = "sybevan";
            _system.cDbNameBase = _system.cDbName = "fa_demo"; _system.ModulId = "FA";
            _system.CreateConnection();
        }

        static object Scalar(string sql, params object[] args) => Sql.Scalar(Db, sql, args);

        /// <summary>
        /// Example: ticks ending in 123456789 with prefix PYH give PYH123456789; the modulo keeps
        /// at most nine digits after the prefix.
        /// </summary>
        static string Unique(string prefix) { return prefix + DateTime.Now.Ticks % 1000000000; }

        // A new payment as frmFaPyc enters it: a row added through the bound view of the filled table, saved by the adapter.
        static DataRow NewPayment(sybevanDataSet ds, string pyc_id)
        {
            // Filling first gives the table its schema and the module's rows, so AddNew yields a
            // row the adapter can insert.
            new FaPycTableAdapter().Fill(ds.FaPyc, "FA");
            DataRowView drv = ds.FaPyc.DefaultView.AddNew();
            drv["pyc_id"] = pyc_id; drv["date"] = DateTime.Now; drv["cus_id"] = "C002"; drv["method"] = "TUNAI";
            drv["ban_id"] = "KAS01"; drv["dep_id"] = "H2"; drv["ref_no"] = "KW-" + pyc_id; drv["update_by"] = "ADMIN";
            // EndEdit commits the pending view row into the table as Added; without it Update
            // would find nothing to insert.
            drv.EndEdit();
            new FaPycTableAdapter().Update(ds.FaPyc);
            // The caller keeps this same DataRow, and later saves through the adapter bring the
            // server's values back into it for the tests to assert.
            return drv.Row;
        }

        // A payment paying amt on a new invoice of 800000: the line as the invoice dialog writes it, then summed by the header's save.
        static DataRow PaymentOnInvoice(sybevanDataSet ds, string arn_id, decimal amt)
        {
            // The invoice is written on the side connection with amt and amt_due both 800000, so a
            // validated payment of 300000 leaves 500000 due.
            Scalar("INSERT INTO fa_arn (arn_id, cus_id, `date`, date_due, amt, amt_due) VALUES (@p0, 'C002', CURDATE(), CURDATE() + INTERVAL 30 DAY, 800000, 800000)", arn_id);
            DataRow row = NewPayment(ds, Unique("PYV"));
            // The line bypasses the dataset, so the header's amt changes only when the header
            // itself is saved again below.
            Scalar("INSERT INTO fa_pyc_c (pyc_id, arn_id, amt) VALUES (@p0, @p1, @p2)", row["pyc_id"], arn_id, amt);
            // Setting child_trigger is the header's one change; its save lets the server sum the
            // lines into amt, e.g. 300000 for a single line of 300000.
            row["child_trigger"] = (byte)1;
            new FaPycTableAdapter().Update(ds.FaPyc);
            return row;
        }

        // As _FrmBase: the procedure through _system.ExecuteSql, then only the trigger column saved on the refreshed row.
        static bool Run(DataRow row, string trigger, string sql, params object[] args)
        {
            // Flat name/value args become pairs: ten args give five pairs such as {"ptbl_id",
            // "fa_pyc"}.
            object[][] p = new object[args.Length / 2][];
            for (int i = 0; i < p.Length; i++) p[i] = new object[] { args[2 * i], args[2 * i + 1] };
            object result;
            // On a refusal the row is left untouched and false is returned.
            if (!_system.ExecuteSql(sql, p, out result)) return false;
            // Any local edits are dropped first, so the following save carries only the trigger
            // column.
            row.Table.RejectChanges();
            row[trigger] = (byte)1;
            // The save is an UPDATE of that single column, and the refreshed row brings back the
            // procedure's results, e.g. trigger_valid back at 0 and the validator filled in.
            new FaPycTableAdapter().Update((sybevanDataSet.FaPycDataTable)row.Table);
            return true;
        }

        static bool Validate(DataRow row)
        {
            // ptbl_id and pfield_id name the table and its key column, and pid names the payment;
            // the remark ends up in valid_remark.
            return Run(row, "trigger_valid", "CALL ValidateTrx(@ptbl_id, @pfield_id, @pid, @puse_id, @premark)",
                "ptbl_id", "fa_pyc", "pfield_id", "pyc_id", "pid", row["pyc_id"], "puse_id", "ADMIN", "premark", "cek");
        }

        [Fact]
        public void PaymentHeaderSavedThroughAdapter_IsReadBackWithTheServersValues()
        {
            var ds = new sybevanDataSet();
            string id = Unique("PYH");
            NewPayment(ds, id);

            // A fresh dataset reads the row back from the server, so the values come from the
            // database rather than from the row as entered.
            var again = new sybevanDataSet();
            new FaPycTableAdapter().Fill(again.FaPyc, "FA");
            DataRow row = again.FaPyc.Select("pyc_id = '" + id + "'").Single();
            Assert.Equal("FA", row["mod_id"]);
            Assert.Equal("CV Maju Jaya", row["cus_name"]);
            Assert.Equal("KW-" + id, row["ref_no"]);
            Assert.IsType<DateTime>(row["update_at"]);
            // No lines were added, so the header's amount is zero and the payment is not yet
            // validated.
            Assert.Equal(0m, row["amt"]);
            Assert.Equal(DBNull.Value, row["valid_date"]);
        }

        [Fact]
        public void LoginProcedure_GivesNoRowForAWrongPassword_AndAnInactiveFlagForAnInactiveUser()
        {
            // The lambda opens and closes the session connection itself, so every call leaves it
            // closed, as the other helpers expect.
            Func<string, string, object[]> login = (user, pwd) =>
            {
                _system.MyCon.Open();
                try
                {
                    var cmd = new MySqlCommand("Login", _system.MyCon) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.Add("puse_id", MySqlDbType.VarChar).Value = user;
                    cmd.Parameters.Add("ppwd", MySqlDbType.VarChar).Value = pwd;
                    // No row means the procedure rejected the credentials; vis_active goes through
                    // Convert so the comparison holds whatever integer type the server returns.
                    using (MySqlDataReader rd = cmd.ExecuteReader())
                        return rd.Read() ? new object[] { rd["use_id"], Convert.ToInt32(rd["vis_active"]) } : null;
                }
                finally { _system.MyCon.Close(); }
            };

            Assert.Null(login("ADMIN", "salah"));
            Assert.Equal(new object[] { "NONAKTIF", 0 }, login("NONAKTIF", "nonaktif"));
            Assert.Equal(new object[] { "ADMIN", 1 }, login("ADMIN", "admin"));
        }

        [Fact]
        public void ValidateTrx_RecordsValidatorAndPaysInvoice_SecondValidationIsRefusedWithTheServersText()
        {
            var ds = new sybevanDataSet();
            string arn = Unique("ARV");
            DataRow row = PaymentOnInvoice(ds, arn, 300000m);
            // 300000 is the single line's amount, summed into the header by PaymentOnInvoice.
            Assert.Equal(300000m, row["amt"]);

            Assert.True(Validate(row));
            Assert.Equal("ADMIN", row["valid_use_id"]);
            Assert.IsType<DateTime>(row["valid_date"]);
            Assert.Equal((byte)0, row["trigger_valid"]);
            Assert.Equal("cek", Scalar("SELECT valid_remark FROM fa_pyc WHERE pyc_id = @p0", row["pyc_id"]));
            // The 800000 due less the validated 300000.
            Assert.Equal(500000m, Scalar("SELECT amt_due FROM fa_arn WHERE arn_id = @p0", arn));

            bool again = true;
            // The server refuses the second validation, so Run returns false before touching the
            // row.
            var said = Ui.Answer(() => again = Validate(row));
            Assert.False(again);
            Assert.Equal(new[] { "Nota sudah divalidasi!" }, said);
        }

        [Fact]
        public void CancelTrx_RecordsWhoAndWhyAndReopensInvoice_ThenAnEditIsRefusedThroughGetErrMsg()
        {
            var ds = new sybevanDataSet();
            string arn = Unique("ARC");
            DataRow row = PaymentOnInvoice(ds, arn, 250000m);
            Assert.True(Validate(row));

            Assert.True(Run(row, "trigger_cancel", "CALL CancelTrx(@pmod_id, @ptbl_id, @pid, @puse_id, @preason)",
                "pmod_id", "FA", "ptbl_id", "fa_pyc", "pid", row["pyc_id"], "puse_id", "SPV", "preason", "dobel"));
            Assert.Equal((byte)1, row["is_cancel"]);
            Assert.Equal("SPV", row["cancel_use_id"]);
            Assert.IsType<DateTime>(row["cancel_dt"]);
            Assert.Equal("dobel", Scalar("SELECT cancel_reason FROM fa_pyc WHERE pyc_id = @p0", row["pyc_id"]));
            // Cancelling the payment restores the full 800000 due on its invoice.
            Assert.Equal(800000m, Scalar("SELECT amt_due FROM fa_arn WHERE arn_id = @p0", arn));

            // As frmFaPyc's catch: the refused save's text is asked of QueriesTableAdapter.
            row["ref_no"] = "UBAH";
            // The server refuses edits to a cancelled payment, so the adapter's save throws.
            Assert.Throws<MySqlException>(() => new FaPycTableAdapter().Update(ds.FaPyc));
            Assert.Equal("Nota sudah dibatal!", new QueriesTableAdapter().GetErrMsg());
            // A second call returns an empty string: the text is handed out only once.
            Assert.Equal("", new QueriesTableAdapter().GetErrMsg());
        }

        [Fact]
        public void ExecuteSql_AQueryWhoseConnectionIsEndedByTheServer_IsSaidToHaveFailed()
        {
            // Another session ends the connection while the query runs (as KILL, or the server going down, does).
            Func<Func<string, bool>, bool> cut = run =>
            {
                // The marker becomes the column alias, so the running query's text can be found in
                // the process list.
                string marker = Unique("cut");
                var killer = System.Threading.Tasks.Task.Run(() =>
                {
                    // Up to 50 looks 100 ms apart, about as long as the five-second SLEEP, so a
                    // query that is never seen ends the loop without a kill.
                    for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(100))
                    {
                        // ID <> CONNECTION_ID() leaves out this lookup itself, whose text also
                        // holds the marker.
                        object id = Scalar("SELECT ID FROM information_schema.PROCESSLIST WHERE INFO LIKE @p0 AND ID <> CONNECTION_ID()", "%" + marker + "%");
                        if (id != null) { Scalar("KILL " + id); return; }
                    }
                });
                bool ok = true;
                var said = Ui.Answer(() => ok = run("SELECT SLEEP(5) AS " + marker));
                // Waiting for the killer means no KILL from this round is still pending when the
                // next round starts.
                killer.Wait();
                Assert.Single(said);
                return ok;
            };
            // Both the DataTable overload and the plain overload must report the cut connection as
            // a failure.
            Assert.False(cut(sql => _system.ExecuteSql(sql, new DataTable(), true)));
            Assert.False(cut(sql => _system.ExecuteSql(sql)));
        }

        [Fact]
        public void RecalAr_RecomputesAnInvoicesDueFromItsValidatedPayments()
        {
            var ds = new sybevanDataSet();
            string arn = Unique("ARR");
            Assert.True(Validate(PaymentOnInvoice(ds, arn, 300000m)));
            // The invoice is reset to unpaid by hand, so only a correct recomputation can bring
            // its due back to 500000.
            Scalar("UPDATE fa_arn SET amt_paid = 0, amt_due = amt WHERE arn_id = @p0", arn);

            // As _system.RecalAr calls it (without its kill of other sessions' idle connections on the shared server).
            _system.MyCon.Open();
            string result;
            try
            {
                // The procedure is called on the session connection, which is opened just before
                // the call and closed in the finally.
                var cmd = new MySqlCommand("RecalAr", _system.MyCon) { CommandType = CommandType.StoredProcedure };
                // With psilent at 0 the call yields a summary text, which ExecuteScalar reads and
                // the test checks below.
                cmd.Parameters.AddWithValue("psilent", (byte)0);
                result = (string)cmd.ExecuteScalar();
            }
            finally { _system.MyCon.Close(); }

            Assert.StartsWith("Hitung ulang piutang selesai", result);
            // 800000 less the validated 300000 is due, and 300000 counts as paid.
            Assert.Equal(500000m, Scalar("SELECT amt_due FROM fa_arn WHERE arn_id = @p0", arn));
            Assert.Equal(300000m, Scalar("SELECT amt_paid FROM fa_arn WHERE arn_id = @p0", arn));
        }
    }
}
