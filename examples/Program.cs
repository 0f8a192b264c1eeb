/*
 * Logs in through sybevan's Login with the module id and version from the arguments, then runs the
 * screen named in the third argument as the main form.
 */
using System;
using System.Windows.Forms;
using sybevan;
using sybevan.Forms;

namespace example
{
    // A module program's part: log in through sybevan's Login, then open the one screen named.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("example <mod_id> <versi> <frmFaPyc|frmFaPycTop|frmSyTitle|frmSyUserMenu> [use_id]");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string mod_id = args[0];
            // Any dialog result but OK ends the program before a screen is built.
            if (new Login(mod_id, args[1]).ShowDialog() != DialogResult.OK) return;
            Form frm;
            switch (args[2])
            {
                case "frmFaPyc": frm = new frmFaPyc(); break;
                case "frmFaPycTop": frm = new frmFaPycTop(); break;
                case "frmSyTitle": frm = new frmSyTitle(mod_id); break;
                // For "example M1 1 frmSyUserMenu U7", the menu opens for user U7; without a
                // fourth argument, _system.UserId is used.
                case "frmSyUserMenu": frm = new frmSyUserMenu(args.Length > 3 ? args[3] : _system.UserId, mod_id); break;
                default: Console.WriteLine("Layar tidak dikenal: " + args[2]); return;
            }
            Application.Run(frm);
        }
    }
}
