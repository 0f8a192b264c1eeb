using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraReports.UI;
using sybevan.DataSets;
using sybevan.Forms;

namespace sybevan.Reports
{
    /// <summary>
    /// The payment receipt ("Nota Pembayaran Piutang") of a PrintFaPyc or PrintFaPycTop table: one row
    /// per paid invoice, the payment's own columns repeated on each. The header carries the dealer (with
    /// its logo when the logo file exists), the footer the total, the total in words and who printed it.
    /// </summary>
    public class rptFaPyc : XtraReport
    {
        /// <summary>The dealer's logo of the header; null when there is no logo file.</summary>
        public Image Logo { get; private set; }

        public rptFaPyc(sybevanDataSet.PrintFaPycDataTable table)
        {
            DataSource = table;
            DisplayName = "Nota Pembayaran Piutang";
            if (File.Exists(frmChangeLogoDealer.LogoFile))
            {
                using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(frmChangeLogoDealer.LogoFile))))
                    Logo = new Bitmap(img);
            }
        }

        /// <summary>An amount in Indonesian words, in rupiah (and sen).</summary>
        public static string Words(decimal amt)
        {
            decimal abs = Math.Abs(amt), rupiah = Math.Truncate(abs), sen = Math.Round((abs - rupiah) * 100);
            string s = (rupiah == 0 ? "nol " : _system.convert.terbilang((double)rupiah)) + "rupiah";
            if (sen > 0) s += " " + _system.convert.terbilang((double)sen) + "sen";
            // terbilang leaves a double space after a group (e.g. "lima ratus  ribu").
            s = Regex.Replace((amt < 0 ? "minus " : "") + s, @"\s+", " ");
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        protected override string RenderText()
        {
            DataTable t = (DataTable)DataSource;
            StringBuilder sb = new StringBuilder();
            string line = new string('-', 86);

            if (Logo != null) sb.AppendLine("[Logo " + Path.GetFileName(frmChangeLogoDealer.LogoFile) + " " + Logo.Width + "x" + Logo.Height + "]");
            sb.AppendLine(_system.Dealer.Name);
            sb.AppendLine(_system.Dealer.Address + (string.IsNullOrEmpty(_system.Dealer.City) ? "" : ", " + _system.Dealer.City));
            sb.AppendLine("Telp. " + _system.Dealer.Phone + "   Fax " + _system.Dealer.Fax);
            sb.AppendLine();
            sb.AppendLine("NOTA PEMBAYARAN PIUTANG".PadLeft(55));
            sb.AppendLine();
            if (t.Rows.Count == 0) return sb.AppendLine("Nota tidak ditemukan.").ToString();

            DataRow h = t.Rows[0];
            sb.AppendLine(string.Format("{0,-16}: {1,-40}{2,-10}: {3:dd/MM/yyyy}", "No. Pembayaran", h["pyc_id"], "Tanggal", h["date"]));
            sb.AppendLine(string.Format("{0,-16}: {1} - {2}", "Customer", h["cus_id"], h["cus_name"]));
            sb.AppendLine(string.Format("{0,-16}: {1,-40}{2,-10}: {3}", "Cara Bayar", h["method"], "Kas/Bank", h["ban_name"]));
            if (h["giro_no"].ToString() != string.Empty)
                sb.AppendLine(string.Format("{0,-16}: {1,-40}{2,-10}: {3:dd/MM/yyyy}", "No. Giro", h["giro_no"], "Jth. Tempo", h["giro_duedate"]));
            if (h["ref_no"].ToString() != string.Empty)
                sb.AppendLine(string.Format("{0,-16}: {1}", "No. Ref. / Ket.", h["ref_no"]));

            sb.AppendLine(line);
            sb.AppendLine(string.Format("{0,-20}{1,-14}{2,-14}{3,19}{4,19}", "No. Faktur", "Tgl. Faktur", "Jth. Tempo", "Jumlah Faktur", "Jumlah Bayar"));
            sb.AppendLine(line);
            foreach (DataRow r in t.Rows)
            {
                if (r["arn_id"] == DBNull.Value) continue;
                sb.AppendLine(string.Format("{0,-20}{1,-14:dd/MM/yyyy}{2,-14:dd/MM/yyyy}{3,19:n2}{4,19:n2}", r["arn_id"], r["arn_date"], r["arn_date_due"], r["amt_inv"], r["amt_pay"]));
            }
            sb.AppendLine(line);
            sb.AppendLine(string.Format("{0,67}{1,19:n2}", "Total Bayar Faktur : ", h["amt_c"]));
            sb.AppendLine(string.Format("{0,67}{1,19:n2}", "Penyesuaian : ", h["amt_a"]));
            sb.AppendLine(string.Format("{0,67}{1,19:n2}", "Total : ", h["amt"]));
            sb.AppendLine();
            sb.AppendLine("Terbilang : # " + Words((decimal)h["amt"]) + " #");
            sb.AppendLine();
            sb.AppendLine(string.Format("Dicetak oleh : {0}, {1:dd/MM/yyyy HH:mm} (cetakan ke-{2})", h["print_by"], DateTime.Now, (int)h["cnt_print"] + 1));
            return sb.ToString();
        }
    }
}
