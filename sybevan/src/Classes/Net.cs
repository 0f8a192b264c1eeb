/*
 * Talks to one web server whose base address is read once from config.ini into tunnel.
 * HaveInternetConnection probes that address, PhpPost sends an action plus collected fields as one
 * form POST, download fetches a file in the background while writing its state into a caller's
 * DataRow, and postUserLog builds a PhpPost on tunnel from _system values.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace sybevan
{
    /// <summary>
    /// Access to the vendor's web server: its base URL is line 4 of config.ini beside the programs.
    /// </summary>
    public class Net
    {
        /// <summary>
        /// Set once, when Net is first touched, so editing config.ini later has no effect until the
        /// program restarts.
        /// </summary>
        public static string tunnel = ReadTunnel();

        private static string ReadTunnel()
        {
            string file = Path.Combine(Application.StartupPath, "config.ini");
            string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            // The fourth line (index 3), trimmed, wins; a shorter file or a blank fourth line
            // falls back to the local address.
            string url = lines.Length > 3 && lines[3].Trim() != "" ? lines[3].Trim() : "http://127.0.0.1:8088/";
            return url.EndsWith("/") ? url : url + "/";
        }

        // True when the web server answers.
        public static bool HaveInternetConnection()
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(tunnel);
                req.Timeout = 5000;
                // GetResponse also throws for error statuses such as 404, so only a successful
                // answer within five seconds gives true.
                using (req.GetResponse()) return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public class Web
        {
            public class PhpPost
            {
                private readonly string url;
                private readonly NameValueCollection fields = new NameValueCollection();
                public string ActionText { get; set; }

                public PhpPost(string url)
                {
                    this.url = url;
                }

                public void Add(string key, string value)
                {
                    // The indexer replaces an earlier value for the same key, so the last Add
                    // wins.
                    fields[key] = value;
                }

                // Form POST of action and the added fields; returns the body.
                public string GetResponse()
                {
                    NameValueCollection form = new NameValueCollection { { "action", ActionText } };
                    // action goes first; a field also named action is added to that same key
                    // rather than replacing it.
                    form.Add(fields);
                    using (WebClient wc = new WebClient())
                        return Encoding.UTF8.GetString(wc.UploadValues(url, "POST", form));
                }
            }

            // Downloads in the background; the row's progress, status and action follow it.
            public static void download(string url, string path, DataRow row)
            {
                WebClient wc = new WebClient();
                wc.DownloadProgressChanged += (s, e) => row["progress"] = e.ProgressPercentage;
                wc.DownloadFileCompleted += (s, e) =>
                {
                    if (e.Error == null && !e.Cancelled)
                    {
                        row["progress"] = 100;
                        row["action"] = "Save";
                        row["status"] = "Download Selesai";
                    }
                    else
                        row["status"] = "Gagal. Coba Kembali";
                    // Disposed here, not with using, because the transfer outlives this method.
                    wc.Dispose();
                };
                try
                {
                    row["status"] = "Download...";
                    wc.DownloadFileAsync(new Uri(url), path);
                }
                catch (Exception)
                {
                    // Reached when the start itself fails, such as a malformed url rejected by
                    // Uri; no completed event follows, so the client is disposed here.
                    row["status"] = "Gagal. Coba Kembali";
                    wc.Dispose();
                }
            }

            // Posts the login (user, module, database, this computer) to the server's user log.
            public void postUserLog()
            {
                PhpPost php = new PhpPost(tunnel + "syuserlog.php");
                php.ActionText = "Insert";
                php.Add("use_id", _system.UserId);
                php.Add("mod_id", _system.ModulId);
                php.Add("db", _system.cDbName);
                php.Add("computer", Environment.MachineName);
                php.Add("network", HardwareInfo.GetNetwork());
                try
                {
                    php.GetResponse();
                }
                catch (WebException)
                {
                    // no server, no log: the login goes on
                }
            }
        }
    }
}
