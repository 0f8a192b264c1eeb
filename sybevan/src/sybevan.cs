/*
 * Starts the WinForms application and provides static helpers that take JSON text and deserialize
 * it into private envelope classes, each holding a table name, an affected count and a data
 * payload. The helpers then write the results into tables of the sybevan_sys schema through
 * _system.ExecuteSql. updateSyVersion upserts version rows, updateSyUpdate inserts rows only when
 * their key is new, and syncmsnofa runs a SQL text carried in the payload. JSON and database
 * errors are shown in a message box and do not propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MySql.Data.MySqlClient;
using sybevan.Forms;


namespace sybevan
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for COM-based features
        /// such as the clipboard and common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Both settings must be applied before the first window is created; Run then blocks
            // until frmChangeLogoDealer closes.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmChangeLogoDealer());
        }
    }
    internal class _Json
    {
        /// <summary>
        /// Row shape of the sy_version payload; each JSON key feeds the column of the same name in
        /// updateSyVersion.
        /// </summary>
        private class syversionlist
        {
            [JsonProperty(PropertyName = "id")]
            public string id { get; set; }

            [JsonProperty(PropertyName = "mod_id")]
            public string mod_id { get; set; }


            [JsonProperty(PropertyName = "sub_mod")]
            public string sub_mod { get; set; }


            [JsonProperty(PropertyName = "version")]
            public string version { get; set; }


            [JsonProperty(PropertyName = "remark")]
            public string remark { get; set; }

            [JsonProperty(PropertyName = "update_date")]
            public DateTime update_date { get; set; }

            [JsonProperty(PropertyName = "is_must_update")]
            public byte is_must_update { get; set; }


            [JsonProperty(PropertyName = "url")]
            public string url { get; set; }
        }

        /// <summary>
        /// If the JSON has no data array, data stays null and the loop in updateSyVersion throws,
        /// which its general handler reports.
        /// </summary>
        private class sy_version
        {
            public string table { get; set; }
            public int effected { get; set; }
            public IList<syversionlist> data { get; set; }
        }

        private class syupdatelist
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("db_dest")]
            public string DbDest { get; set; }

            [JsonProperty("dept")]
            public string Dept { get; set; }

            [JsonProperty("db_count")]
            public string DbCount { get; set; }

            [JsonProperty("is_active")]
            public string IsActive { get; set; }
        }

        private class sy_update
        {
            [JsonProperty("table")]
            public string Table { get; set; }

            [JsonProperty("effected")]
            public int Effected { get; set; }

            [JsonProperty("data")]
            public IList<syupdatelist> data { get; set; }
        }

        private class msnofadvslist
        {
            [JsonProperty("nofa_id")]
            public int NofaId { get; set; }

            [JsonProperty("cor_id")]
            public string CorId { get; set; }

            [JsonProperty("uni_id")]
            public string UniId { get; set; }

            [JsonProperty("dvs")]
            public string Dvs { get; set; }

            [JsonProperty("batch")]
            public string Batch { get; set; }

            [JsonProperty("year")]
            public int Year { get; set; }

            [JsonProperty("number_start")]
            public string NumberStart { get; set; }

            [JsonProperty("number_end")]
            public string NumberEnd { get; set; }

            [JsonProperty("spare")]
            public string Spare { get; set; }

            [JsonProperty("last_number")]
            public string LastNumber { get; set; }
        }

        /// <summary>
        /// Unlike the other envelopes, data here is a single string, which syncmsnofa trims and
        /// executes.
        /// </summary>
        private class ms_nofa_dvs
        {
            [JsonProperty("table")]
            public string Table { get; set; }

            [JsonProperty("effected")]
            public int Effected { get; set; }

            [JsonProperty("data")]
            public string data { get; set; }
        }

        /// <summary>
        /// Escapes quotes and backslashes for use inside a MySQL string literal. Null stays null,
        /// and C# concatenation turns null into an empty string, so a missing field is stored as
        /// ''.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }
        
        public static void updateSyVersion(string str)
        {
            try
            {
                sy_version ver = JsonConvert.DeserializeObject<sy_version>(str);
                foreach (var i in ver.data)
                {
                    // Upsert on the table's unique key: a new row is inserted with bin_data NULL.
                    // For an existing row, is_must_update and url are always overwritten, while
                    // update_date and bin_data change only when the incoming version differs.
                    // MySQL applies these assignments left to right, so `version` is set last and
                    // the earlier comparisons still see the stored value. With 1.2 stored and 1.3
                    // arriving, update_date takes the new value, bin_data becomes NULL and version
                    // becomes 1.3.
                    _system.ExecuteSql(
                        "INSERT INTO sybevan_sys.sy_version (id,mod_id,sub_mod,`version`,remark,update_date,is_must_update, bin_data, url) values " +
                        "('" + Esc(i.id) + "','" + Esc(i.mod_id) + "','" + Esc(i.sub_mod) + "','" + Esc(i.version) + "','" + Esc(i.remark) + "','" + i.update_date.ToString("yyyy-MM-dd HH:mm:ss") +
                        "','" + i.is_must_update + "' , NULL ,'" + Esc(i.url) + "') " +
                        "ON DUPLICATE KEY UPDATE update_date=if(VALUES(version)<>version,'"
                        + i.update_date.ToString("yyyy-MM-dd HH:mm:ss") +
                        "',update_date), is_must_update=VALUES(is_must_update), url=VALUES(url) , bin_data=if(VALUES(version)<>version,NULL,bin_data), `version`=if(VALUES(version)<>version,VALUES(version),version)",
                        true);
                }
            }
            catch (JsonException jex)
            {
                // Malformed JSON, or a value that cannot convert, such as a non-date update_date,
                // fails before any row is written.
                MessageBox.Show(jex.Message.ToString(), "Jex : updateSyVersion");
            }
            catch (Exception ex)
            {
                // A database error stops the loop at the failing row, and this method does not
                // undo rows already executed.
                MessageBox.Show(ex.Message.ToString(), "Ex : updateSyVersion");
            }
        }

        public static void updateSyUpdate(string str)
        {
            try
            {
                sy_update ver = JsonConvert.DeserializeObject<sy_update>(str);
                // An envelope without a data array has nothing to insert, so the method returns
                // without a message.
                if (ver.data == null)
                {
                    return;
                }
                foreach (var i in ver.data)
                {
                    Console.WriteLine(i);
                    // Counts ';'-separated entries, empty ones included: "a;b;c" gives 3, and
                    // "a;b;" also gives 3.
                    int db_count = i.DbDest.Split(';').Length;

                    // INSERT IGNORE leaves an existing row with the same key untouched, so
                    // repeated syncs never overwrite db_dest or dept.
                    _system.ExecuteSql(
                        "INSERT IGNORE  sybevan_sys.`sy_update` ( `id`, `db_dest`, `dept`, `db_count`)"
                        + " VALUE('" + Esc(i.Id) + "','" + Esc(i.DbDest) + "','" + Esc(i.Dept) + "'," + db_count + ")", true);
                }
            }
            catch (JsonException jex)
            {
                MessageBox.Show(jex.Message.ToString(), "jex : updateSyUpdate");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ex : updateSyUpdate");
            }
            finally
            {
            }
        }

        public static void getsyannouncement(string str)
        {
            sy_version ver = JsonConvert.DeserializeObject<sy_version>(str);
            foreach (var i in ver.data)
            {

            }
        }

        public static void syncmsnofa(string str)
        {

            try
            {
                ms_nofa_dvs ver = JsonConvert.DeserializeObject<ms_nofa_dvs>(str);
                // An empty payload has nothing to run. A null data throws here instead, and the
                // general handler reports it.
                if (ver.data.Length == 0)
                {
                    return;
                }
                // Drops the last two characters of the payload before execution. A one-character
                // payload makes Substring throw, and the general handler shows the error.
                _system.ExecuteSql(ver.data.Substring(0, ver.data.Length - 2));
            }
            catch (JsonException jex)
            {
                MessageBox.Show(jex.Message.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
            }
        }
    }
}
