/*
 * Shows one module update as a single grid card and walks it through download, upload and install
 * steps. The constructor only stores the values it is given. Shown builds the card's row and picks
 * the first action from the server table. Each click on the action button runs start(), which
 * branches on the row's "action" text. The download and save branches set the action to "Install"
 * when they succeed, so the next click launches the saved file and closes the form with
 * DialogResult.Yes.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using MySql.Data.MySqlClient;

namespace sybevan.Forms
{
    public partial class sy_update : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only by the constructor. Shown copies them into the grid row, but start() still
        /// reads url from this field, not from the row.
        /// </summary>
        private string mod_id;
        private string sub_mod;
        private string remark;
        private string version;
        private string version_new;
        private string url;
        public sy_update(string pmod_id, string psub_mod, string premark, string pversion, string pversion_new, string purl)
        {
            InitializeComponent();
            mod_id = pmod_id;
            sub_mod = psub_mod;
            remark = premark;
            version = pversion;
            version_new = pversion_new;
            url = purl;
        }

        private void sy_update_Load(object sender, EventArgs e)
        {
        }

        private void repositoryItemHyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {

        }

        /// <summary>
        /// Runs once, Interval 1000 ms after a handler below or start() restarts it. It commits any
        /// pending value in the card view's editor, then stops itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Validate();
            layoutView2.CloseEditor();
            layoutView2.ValidateEditor();
            timer1.Stop();
        }

        private void gridControl2_Enter(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;
            this.timer1.Start();
        }

        private void repositoryItemHyperLinkEdit1_Click(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;
            this.timer1.Start();
        }

        private void repositoryItemHyperLinkEdit1_Enter(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;
            this.timer1.Start();
        }

        private void repositoryItemHyperLinkEdit1_KeyUp(object sender, KeyEventArgs e)
        {
            this.timer1.Enabled = true;
            this.timer1.Start();
        }

        /// <summary>
        /// Builds the only row the card view shows. The result of r.Read() is not checked, so a
        /// sy_version row must exist for mod_id and sub_mod before GetInt32 is called.
        /// </summary>
        private void sy_update_Shown(object sender, EventArgs e)
        {
            DataRow row = sysDataSet.sy_update.NewRow();
            row["mod_id"] = mod_id;
            row["sub_mod"] = sub_mod;
            row["remark"] = remark;
            row["version"] = version;
            MySqlCommand com = new MySqlCommand(
                "select isnull(bin_data) isnull from sybevan_sys.sy_version where mod_id=@mod_id and sub_mod=@sub_mod ", _system.MySysCon);
            com.Parameters.AddWithValue("@mod_id", mod_id);
            com.Parameters.AddWithValue("@sub_mod", sub_mod);
            _system.MySysCon.Open();
            MySqlDataReader r = com.ExecuteReader();
            r.Read();
            // MySQL isnull() returns 1 when bin_data is NULL. So with no stored binary the action
            // is Download.INET, which fetches from url; otherwise it is Download.LS, which reads
            // the stored blob.
            row["action"] = r.GetInt32("isnull") == 1 ? "Download.INET" : "Download.LS";
            _system.MySysCon.Close();
            row["version_new"] = version_new;
            row["url"] = url;
            sysDataSet.sy_update.Rows.Add(row);
        }

        private void repBtnAction_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            start();
        }
        private void start()
        {
            timer1.Enabled = true;
            timer1.Start();
            DataRow r = layoutView2.GetFocusedDataRow();
            // The action is lower-cased first, so the "Download.INET" and "Install" values written
            // elsewhere match these cases.
            switch (r["action"].ToString().ToLower())
            {
                case "download.inet" :
                    {
                        FolderBrowserDialog fi = new FolderBrowserDialog();
                        fi.ShowDialog();
                        // If the dialog is cancelled, SelectedPath stays empty and nothing is
                        // downloaded. The row's action is left as it was.
                        if (!string.IsNullOrEmpty(fi.SelectedPath.ToString()))
                        {
                            // The file name is the text after the last '/' in url. For example,
                            // folder C:\tmp and url ".../pkg/app.zip" give C:\tmp\app.zip. If url
                            // has no '/', LastIndexOf gives -1 and the whole url becomes the name.
                            r["save"] = fi.SelectedPath + "\\" + url.Substring(url.LastIndexOf("/") + 1);
                            // Commits any open edit before the row itself is passed to the
                            // download call.
                            layoutView2.CloseEditor();
                            Net.Web.download(url, r["save"].ToString(), r);
                        }
                        break;
                    }
                case "download.ls":
                     FolderBrowserDialog f = new FolderBrowserDialog();
                      f.ShowDialog();
                      if (string.IsNullOrEmpty(f.SelectedPath.ToString()))
                          return;
                      r["save"] = f.SelectedPath + "\\" + url.Substring(url.LastIndexOf("/") + 1);
                      FileStream fs = null;
                      MySqlDataReader dr = null;

                      try
                      {
                          _system.MyCon.Open();
                          MySqlCommand cmd = new MySqlCommand(
                               "Select bin_data from sybevan_sys.sy_version where mod_id=@mod_id and sub_mod=@sub_mod", _system.MyCon);
                          cmd.Parameters.AddWithValue("@mod_id", r["mod_id"]);
                          cmd.Parameters.AddWithValue("@sub_mod", r["sub_mod"]);
                          // With SequentialAccess, the first GetBytes call below, given a null
                          // buffer, returns the blob's length. The second call fills the array of
                          // that length.
                          dr = cmd.ExecuteReader(CommandBehavior.SequentialAccess);
                          if (!dr.HasRows)
                              throw new Exception("There are no BLOBs to save");
                          while (dr.Read())
                          {
                              int columnIndex = 0;  
                              byte[] blob = new Byte[(dr.GetBytes(columnIndex, 0, null, 0, int.MaxValue))];
                              dr.GetBytes(0, 0, blob, 0, blob.Length); 
                              // Every row read re-creates the same path with FileMode.Create. If
                              // several rows match, only the last blob is kept.
                              if (fs != null) fs.Close();
                              fs = new FileStream(r["save"].ToString(), FileMode.Create, FileAccess.Write);
                              fs.Write(blob, 0, blob.Length); 
                          }
                          r["action"] = "Install";
                          r["status"] = "Download Selesai";
                      }
                      catch (Exception ex)
                      {
                          // On any failure the action stays Download.LS, so pressing the button
                          // again retries the read.
                          r["status"] = "Gagal. Coba Kembali";
                          MessageBox.Show(ex.Message.ToString());
                      }
                      finally
                      {
                          if (fs != null)
                              fs.Close(); 
                          if (dr != null)
                              dr.Close(); 
                          _system.MyCon.Close();
                      }
                    break;
                case "save":
                     MySqlCommand ccmd = new MySqlCommand(
                               "Update sybevan_sys.sy_version set bin_data=@bin_data , update_date=now() where mod_id=@mod_id and sub_mod=@sub_mod", _system.MyCon);
                    // Reads the file at the row's "save" path and sends its bytes as the blob
                    // parameter. The update also sets update_date to now().
                    byte[] data = _system.convert.file2byte(r["save"].ToString());
                    MySqlParameter blb = new MySqlParameter("@bin_data",
                     MySqlDbType.Blob,data.Length, ParameterDirection.Input, false, 0, 0,
                     null, DataRowVersion.Current, data);
                    ccmd.Parameters.Add(blb);
                    ccmd.Parameters.AddWithValue("@mod_id", r["mod_id"]);
                    ccmd.Parameters.AddWithValue("@sub_mod", r["sub_mod"]);
                    try
                    {
                        _system.MyCon.Open();
                        // The action moves to Install only when at least one row was updated. If
                        // no row matches, nothing about the card changes.
                        if(ccmd.ExecuteNonQuery() > 0)
                        {
                            r["action"] = "Install";
                            r["status"] = "Berhasil Simpan Ke Server";
                        }
                    }
                    catch(MySqlException ex)
                    {
                        // A MySqlException only shows its message. The action and status are left
                        // unchanged.
                        MessageBox.Show(ex.Message.ToString());
                    }
                    finally
                    {
                        _system.MyCon.Close();
                    }
                    break;
                case "install":
                    {
                        // DialogResult Yes tells the caller an install was started. The saved path
                        // is wrapped in quotes so that spaces in it reach explorer.exe as a single
                        // argument.
                        DialogResult = DialogResult.Yes;
                        this.Close();
                        _system.runApp("explorer.exe", "\"" + r["save"].ToString() + "\"");
                        break;
                    }
            }
        }
    }
}
