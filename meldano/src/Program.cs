/*
 * Starts the application by filling the shared static settings in sybevan._system from the saved
 * connection string, two local files and then CreateConnection. After that it acts on the
 * command-line arguments. With "/frm /ExecuteSQL" it runs frmExecuteSQL as the main form, and with
 * "copy" it moves a file. The settings must be filled before CreateConnection is called.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using MySql.Data.MySqlClient;

namespace meldano
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            sybevan._system.connectionString = meldano.Properties.Settings.Default.sybevanConnectionString;
            sybevan._system.MyCon.ConnectionString = sybevan._system.connectionString;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.UserSkins.BonusSkins.Register();

            // The first two lines of this file are each passed through Decode and kept as the
            // database user and password. A missing line makes ReadLine return null, so ToString
            // throws.
            StreamReader r = new StreamReader(@"DevExpress.Xtra.dll");
            sybevan._system.cDbUser = sybevan._system.Decode(r.ReadLine().ToString());
            sybevan._system.cDbPwd = sybevan._system.Decode(r.ReadLine().ToString());
            r.Close();

            // The first line of config.ini is the server address, followed by an optional base
            // database name and port. Any line left out keeps that member's earlier value.
            StreamReader c = new StreamReader(@"config.ini");
            sybevan._system.serverIP = c.ReadLine().ToString();
            if (!c.EndOfStream)
            {
                sybevan._system.cDbNameBase = c.ReadLine().ToString();
            }
            if (!c.EndOfStream)
            {
                sybevan._system.serverPort = c.ReadLine().ToString();
            }
            sybevan._system.cDbName = sybevan._system.cDbNameBase;
            c.Close();
            sybevan._system.CreateConnection();

            if (args.Length != 0)
            {
                if (args[0] == "/frm" && args.Length > 1 && args[1] == "/ExecuteSQL")
                {
                    // Application.Run blocks until this form closes, and the checks below then run
                    // on the same arguments.
                    Application.Run(new frmExecuteSQL() { TopMost = true, ActiveGlowColor = System.Drawing.Color.Red, IsMdiContainer = true });
                }
                if (args.Length > 7)
                {
                    string sql = args[7];
                    for (int i = 8; i < args.Length; i++)
                    {
                        sql = sql + " " + args[i];
                    }
                }
                // Moves the file: copy to the folder in args[2] under the same name, then delete
                // the source, which fails (exit code 1) if the target file is already there.
                if (args[0] == "copy")
                {
                    try
                    {
                        // A missing source file is skipped without error, so the exit code stays
                        // 0.
                        if (File.Exists(args[1]))
                        {
                            FileInfo f = new FileInfo(args[1]);
                            File.Copy(args[1], args[2] + "\\" + f.Name);
                            File.Delete(args[1]);
                        }
                    }
                    catch (Exception ex)
                    {
                        Environment.ExitCode = 1;
                    }
                }
            }
        }
    }
    class system
    {

    }
}
