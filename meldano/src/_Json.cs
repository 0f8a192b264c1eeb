/*
 * Stores binary payloads from a JSON message in the sy_update table. The JSON is mapped onto the
 * nested private classes. Each entry's base64 data_bin is then decoded and written against its id
 * through the shared sybevan._system.MySysCon connection. Errors are shown in a message box and
 * not rethrown.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json;
using meldano;

#pragma warning disable IDE1006, CS0168


namespace meldano
{
    class _Json
    {

        /// <summary>
        /// Maps the top-level JSON object, whose data array holds one entry per row to update.
        /// </summary>
        private class sy_update_bin_data
        {
            [JsonProperty("table")]
            public string Table { get; set; }
            [JsonProperty("effected")]
            public int Effected { get; set; }
            [JsonProperty("data")]
            public IList<syupdatebindatalist> data { get; set; }
        }
        private class syupdatebindatalist
        {
            [JsonProperty("id")]
            public string Id { get; set; }
            [JsonProperty("data_bin")]
            public string dataBin { get; set; }
        }

        public static void updateSyUpdateBinData(string str)
        {
            try
            {
                sy_update_bin_data result = JsonConvert.DeserializeObject<sy_update_bin_data>(str);
                // If the JSON has no data array, result.data is null and the foreach throws, and
                // the general catch reports it.
                foreach (syupdatebindatalist data in result.data)
                {
                    string sql = "Update sy_update set data_bin=@bin_data where id=@id";
                    using (MySqlCommand cmd = new MySqlCommand(sql, sybevan._system.MySysCon))
                    {
                        // Invalid base64 throws FormatException here, which ends the loop, so
                        // later entries are not written.
                        byte[] binData = Convert.FromBase64String(data.dataBin);
                        // Typed as LongBlob with the size set to the byte count, so the whole
                        // array is sent as binary.
                        MySqlParameter file = new MySqlParameter("@bin_data", MySqlDbType.LongBlob, binData.Length, ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, binData);
                        cmd.Parameters.Add(file);
                        cmd.Parameters.AddWithValue("@id", data.Id);
                        try
                        {
                            // Opened only when closed, and the finally below closes it after every
                            // row, even when the command throws.
                            if (sybevan._system.MySysCon.State == ConnectionState.Closed)
                            {
                                sybevan._system.MySysCon.Open();
                            }
                            if (cmd.ExecuteNonQuery() > 0)
                            {

                            }
                        }
                        finally
                        {
                            sybevan._system.MySysCon.Close();
                        }
                    }
                }
            }
            catch (JsonException j)
            {
                MessageBox.Show(j.Message.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
    }
}
