/*
 * Holds the application's process-wide state and shared helpers for a WinForms client backed by
 * MySQL. Static fields carry the connection parameters, the logged-in user and module, the dealer
 * profile and settings, and most database helpers share the single MyCon connection, opening and
 * closing it around each call. CreateConnection builds the connection strings from those fields
 * and has to run before any query helper. The profile, setting and date loaders then fill the
 * shared statics. The ExecuteSql overloads run statements and, on a MySQL error, read a message
 * through the GetErrMsg procedure and show it in a message box instead of throwing. The remaining
 * code formats DevExpress grids and reports, exports query results to delimited files, zips files,
 * launches mysql.exe, and builds an input dialog and number-to-text conversions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

using sybevan.Properties;


namespace sybevan
{
	/// <summary>
	/// Every member is static, so all callers share one set of values and one MyCon object. Helpers
	/// that call MyCon.Open unconditionally expect it to be closed on entry, and two overlapping
	/// calls on different threads would use the same connection object.
	/// </summary>
	public class _system
	{
		 /****************** GLOBAL VARIABLEK ******************/
		#region Variabel Global

		#region Koneksi Database 
		public static string connectionString = "";
		/// <summary>
		/// Connection string for the fixed database sybevan_sys. CreateConnection rebuilds it
		/// together with connectionString.
		/// </summary>
		public static string sysConnectionString = "";
		public static string serverIP 			= "";
		public static string serverPort 		= "";
		/// <summary>
		/// Inserted verbatim as the compress= value of both connection strings, so it has to be a
		/// value the connector accepts, such as "False" or "True".
		/// </summary>
		public static string serverCompress 	= "False";
		/// <summary>
		/// Prefix to which CreateConnection appends a period to form cDbName. The access checks
		/// also use it as the schema qualifier for sy_title_menu.
		/// </summary>
		public static string cDbNameBase 		= "";
		/// <summary>
		/// Database used by MyCon and by the mysql.exe runners. CreateConnection sets it.
		/// </summary>
		public static string cDbName 			= "";
		public static string cDbAlias			= "";
		/// <summary>
		/// The user and password are placed as they stand into both connection strings and onto the
		/// mysql.exe command line.
		/// </summary>
		public static string cDbUser			= "";
		public static string cDbPwd 			= "";
		
		// Set Koneksi Default untuk Aplikasi
		public static MySqlConnection MyCon 	= new MySqlConnection();	
		/// <summary>
		/// Connection to sybevan_sys. CreateConnection replaces its connection string only while
		/// this connection is closed.
		/// </summary>
		public static MySqlConnection MySysCon 	= new MySqlConnection();	
		#endregion

		#region GeneralSettings
		/// <summary>
		/// Together with ModulId, this feeds SetUserMenu and the parameterless GetUserTitle.
		/// </summary>
		public static string UserId				= "";
		/// <summary>
		/// Title that GetWriteAccess and the default GetReadAccess match against sy_title_menu.
		/// </summary>
		public static string UserTitle			= "";
		public static string UserName			= "";

		/// <summary>
		/// Default module id for the menu, title and access lookups.
		/// </summary>
		public static string ModulId			= "";
		/// <summary>
		/// Written into every line that writeToLog appends.
		/// </summary>
		public static string Dept				= "";

		/// <summary>
		/// Filled by SetUserMenu from the GetUserMenu procedure.
		/// </summary>
		public static string userMenuCollection	= "";
		/// <summary>
		/// Filled by SetMenu from the GetVisibleMenu procedure.
		/// </summary>
		public static string menuCollection		= "";
		public static string activePeriod		= "Terkini";
		/// <summary>
		/// Both period dates are set only by GetProfile, from the first row of its result.
		/// </summary>
		public static DateTime dPeriodCurrent;
		public static DateTime dPeriodEnd;



		/// <summary>
		/// Container for the dealer profile. GetProfile fills the scalar fields, GetIsoNumber fills
		/// ISONumber and GetSpDealerCode fills SpCode.
		/// </summary>
		public class DealerProperties
		{
			#region config_file info
			public string Name;
			public string Code;
			public string Address;
			public string Phone;
			public string Fax;
			public string City;
			public string Cor_id;
			public string Uni_id;
			public string Npwp;
			public string Brand;
			/// <summary>
			/// Maps rpt_id to iso_id. Hashtable.Add throws on a repeated key, and GetIsoNumber
			/// never clears this table, so it can be filled only once per run.
			/// </summary>
			public Hashtable ISONumber = new Hashtable();
			/// <summary>
			/// Maps main_sup_id to main_code. It is cleared and refilled on every GetSpDealerCode
			/// call.
			/// </summary>
			public Hashtable SpCode = new Hashtable();
			#endregion
		}
		/// <summary>
		/// Single shared instance; the export header in dt2str reads its Name and City.
		/// </summary>
		public static DealerProperties Dealer = new DealerProperties();
		#endregion

		#region Caption
		public static string cCorporateName = "";
		public static string cUnitName		= "";
		public static string cCor_id		= "";
		public static string cUni_id		= "";
		#endregion

		/// <summary>
		/// Filled by GetSetting and keyed by setting id. Values are the raw boxed database values
		/// and can be DBNull.
		/// </summary>
		public static Hashtable Setting = new Hashtable();
		/// <summary>
		/// Path of the last successful export. Both ExportToCSV overloads reset it to "" at the
		/// start and on failure.
		/// </summary>
		public static string cExportFileName = "";

		/// <summary>
		/// Server date cached by SetCurrentDate and GetCurrentDate.
		/// </summary>
		public static DateTime currentDate;
		/// <summary>
		/// Server timestamp cached by the timestamp methods. dt2str prints it in the export header.
		/// </summary>
		public static DateTime currentTimeStamp;

		/// <summary>
		/// Captured once, when the class is first initialized, from the UI culture of whichever
		/// thread first touches _system. The parameterless setCultureInfo restores both cultures to
		/// this value.
		/// </summary>
		public static CultureInfo defaultCultureInfo = Thread.CurrentThread.CurrentUICulture;

		public static string statusTOP;
		public static string version = "";
		public static string oriFilename = "";
		#endregion

		 #region Culture Info

		//Resets the current culture to default.
		public static void setCultureInfo()
		{
			// Both CurrentCulture, which drives number and date formatting, and CurrentUICulture
			// are reset to the saved UI culture. Only the calling thread is affected.
			Thread.CurrentThread.CurrentCulture = defaultCultureInfo;
			Thread.CurrentThread.CurrentUICulture = defaultCultureInfo;
		}

		// Sets the current thread's culture to culture represented by the provided string.
		public static void setCultureInfo(string strCultureInfo)
		{
			// A culture name the runtime does not know throws on this first line, before either
			// property has changed. For example, "id-ID" switches formatting and resources to
			// Indonesian for the calling thread only.
			Thread.CurrentThread.CurrentCulture = new CultureInfo(strCultureInfo);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(strCultureInfo);
		}

		// Sets the current thread's culture to the provided culture.
		public static void setCultureInfo(CultureInfo CultureInfo)
		{
			// The same instance is assigned to both properties, and only the calling thread
			// changes.
			Thread.CurrentThread.CurrentCulture = CultureInfo;
			Thread.CurrentThread.CurrentUICulture = CultureInfo;
		}
		#endregion
		
		/****************** UI ******************/

		#region Format Grid View

		#region Grid Formatting - Langsung dari sini
		/**
		* Penggunaan: 
		* isi setiap nama kolom dengan nama kolom dari query yang dijalankan
		* jalankan dibagian load form load grid
		* */
		public static void setFormatConditional(GridView gridView, GridColumn colis_primarykey, GridColumn colis_cancel, GridColumn colis_reprint, GridColumn colis_revise, GridColumn colvalid_use_id, GridColumn colis_auth, GridColumn colout_use_id, GridColumn colis_revise_outStatus)
		{
			// Each non-null column argument adds one named rule to gridView.FormatRules; passing
			// null skips that rule. Calling this twice on the same view adds the rules again under
			// the same names. The flag rules compare against a byte 1, so the bound column must
			// hold values that compare equal to a byte.
			if (colis_cancel != null)//blok untuk is_cancel
			{
				// Rows whose cancel flag equals 1 are drawn, across the whole row, in red
				// strikeout Tahoma 8.25.
				FormatConditionRuleValue IsCancel = new FormatConditionRuleValue();
				IsCancel.Value1 = (byte)1;
				IsCancel.Condition = FormatCondition.Equal;
				IsCancel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Strikeout);
				IsCancel.Appearance.ForeColor = Color.Red;
				IsCancel.Appearance.Options.UseFont = true;
				IsCancel.Appearance.Options.UseForeColor = true;
				IsCancel.Appearance.Options.HighPriority = true;
				GridFormatRule gridFormatCancel = new GridFormatRule()
				{
					ApplyToRow = true,
					Rule = IsCancel,
					Column = colis_cancel,
					Name = "FormatCancel"
				};
				gridView.FormatRules.Add(gridFormatCancel);
			}

			if (colis_reprint != null)//blok untuk is_reprint
			{
				// Rows whose reprint flag equals 1 are drawn, across the whole row, in black
				// italic.
				FormatConditionRuleValue IsReprint = new FormatConditionRuleValue();
				IsReprint.Value1 = (byte)1;
				IsReprint.Condition = FormatCondition.Equal;
				IsReprint.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Italic);
				IsReprint.Appearance.ForeColor = Color.Black;
				IsReprint.Appearance.Options.UseFont = true;
				IsReprint.Appearance.Options.UseForeColor = true;
				IsReprint.Appearance.Options.HighPriority = true;
				GridFormatRule gridFormatReprint = new GridFormatRule()
				{
					ApplyToRow = true,
					Rule = IsReprint,
					Column = colis_reprint,
					Name = "FormatReprint"
				};
				gridView.FormatRules.Add(gridFormatReprint);
			}

			if (colis_revise != null)//blok untuk is_revise
			{
				// Rows whose revise flag equals 1 get a light green background, RGB (128, 255,
				// 128).
				FormatConditionRuleValue IsRevise = new FormatConditionRuleValue();
				IsRevise.Value1 = (byte)1;
				IsRevise.Condition = FormatCondition.Equal;
				IsRevise.Appearance.BackColor = Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
				IsRevise.Appearance.Options.UseBackColor = true;
				IsRevise.Condition = FormatCondition.Equal;
				IsRevise.Appearance.Options.HighPriority = true;
				GridFormatRule gridFormatRevise = new GridFormatRule()
				{
					ApplyToRow = true,
					Rule = IsRevise,
					Column = colis_revise,
					Name = "FormatRevise"
				};
				gridView.FormatRules.Add(gridFormatRevise);
			}

			if (colis_auth != null)//blok untuk is_auth
			{
				// The condition here is NotEqual, so every row whose auth value is anything other
				// than 1 is underlined. Unlike the other rules, this one does not set
				// HighPriority.
				FormatConditionRuleValue IsAuth = new FormatConditionRuleValue();
				IsAuth.Value1 = (byte)1;
				IsAuth.Condition = FormatCondition.NotEqual;
				IsAuth.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
				IsAuth.Appearance.ForeColor = Color.Black;
				IsAuth.Appearance.Options.UseFont = true;
				GridFormatRule gridIsAuth = new GridFormatRule()
				{
					ApplyToRow = true,
					Rule = IsAuth,
					Column = colis_auth,
					Name = "FormatAuth"
				};
				gridView.FormatRules.Add(gridIsAuth);
			}

			if (colvalid_use_id != null)//blok untuk valid yang dikenakan ke PK
			{
				// A null Value1 with NotEqual matches when colvalid_use_id has a value. Because
				// ApplyToRow is false and ColumnApplyTo is the primary key column, only that one
				// cell is bolded, not the whole row.
				FormatConditionRuleValue Validate = new FormatConditionRuleValue();
				Validate.Value1 = null;
				Validate.Condition = FormatCondition.NotEqual;
				Validate.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
				Validate.Appearance.ForeColor = Color.Black;
				Validate.Appearance.Options.UseFont = true;
				Validate.Appearance.Options.HighPriority = true;
				GridFormatRule gridValidate = new GridFormatRule()
				{
					ApplyToRow = false,
					ColumnApplyTo = colis_primarykey,
					Rule = Validate,
					Column = colvalid_use_id,
					Name = "FormatValidate"
				};
				gridView.FormatRules.Add(gridValidate);
			}

			if (colout_use_id != null)//blok untuk out_use_id
			{
				// Rows where out_use_id has any value are drawn bold and blue across the whole
				// row.
				FormatConditionRuleValue IsOuted = new FormatConditionRuleValue();
				IsOuted.Value1 = null;
				IsOuted.Condition = FormatCondition.NotEqual;
				IsOuted.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
				IsOuted.Appearance.ForeColor = Color.Blue;
				IsOuted.Appearance.Options.UseFont = true;
				IsOuted.Appearance.Options.HighPriority = true;
				GridFormatRule gridOutStatus = new GridFormatRule()
				{
					ApplyToRow = true,
					Rule = IsOuted,
					Column = colout_use_id,
					Name = "FormatOutStatus"
				};
				gridView.FormatRules.Add(gridOutStatus);
			}

			if (colis_revise_outStatus != null)
			{
				// Uses the same green background as the revise rule, but keyed on a separate flag
				// column.
				FormatConditionRuleValue IsReviseOutStatus = new FormatConditionRuleValue();
				IsReviseOutStatus.Value1 = (byte)1;
				IsReviseOutStatus.Condition = FormatCondition.Equal;
				IsReviseOutStatus.Appearance.BackColor = Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
				IsReviseOutStatus.Appearance.Options.UseBackColor = true;
				IsReviseOutStatus.Condition = FormatCondition.Equal;
				IsReviseOutStatus.Appearance.Options.HighPriority = true;
				GridFormatRule gridFormatReviseOutStatus = new GridFormatRule()
				{
					ApplyToRow = true,
					Rule = IsReviseOutStatus,
					Column = colis_revise_outStatus,
					Name = "FormatIsReviseOutStatus"
				};
				gridView.FormatRules.Add(gridFormatReviseOutStatus);
			}

		}

		/**
		* Digunakan jika ingin membuat format selain format-format yang ada di fungsi setFormatConditional
		* */
        public static void createFormatConditional(GridView gridView, string formatConditionName, GridColumn colcondition, FormatCondition Formatcondition, object value, Color BackColour)		
		{
			// Adds one whole-row background rule under the name given by the caller, with any
			// condition and colour. For example, FormatCondition.Greater with 0 and Color.Yellow
			// highlights rows whose column value is above 0.
			FormatConditionRuleValue Newcolcondition = new FormatConditionRuleValue();
			Newcolcondition.Value1 = value;
			Newcolcondition.Condition = Formatcondition;//harus sesuai parameter variable jika tidak akan tidak berhasil
			Newcolcondition.Appearance.BackColor = BackColour;
			Newcolcondition.Appearance.Options.UseBackColor = true;
			Newcolcondition.Appearance.Options.HighPriority = true;

			GridFormatRule gridFormat = new GridFormatRule()
			{
				ApplyToRow = true,
				Rule = Newcolcondition,
				Column = colcondition,
				Name = formatConditionName
            };
			gridView.FormatRules.Add(gridFormat);
		}

		#endregion
		#endregion

		#region Image
		// IF PRINTING //
		public static void MakeGrayscale1(string filename, Graphics g)
		{
			// Draws the image file onto g at its native pixel size, at the origin. The remap table
			// turns only pixels that are exactly Color.Red into Color.Blue, and every other colour
			// passes through unchanged. The bitmap is disposed after drawing, which releases the
			// file.
			using (Bitmap bm = new Bitmap(filename))
			{
				ColorMap[] colormap = new ColorMap[1];
				colormap[0] = new ColorMap();
				colormap[0].OldColor = Color.Red;
				colormap[0].NewColor = Color.Blue;

				ImageAttributes ia = new ImageAttributes();
				ia.SetRemapTable(colormap);

				Rectangle r = new Rectangle(0, 0, bm.Width, bm.Height);
				g.DrawImage(bm, r, 0, 0, r.Width, r.Height, GraphicsUnit.Pixel, ia);
			}
		}

		// IF SCREEN PRESENTATION (not printing) //
		public static Bitmap MakeGrayscale3(Bitmap original)
		{
			//membuat bitmap hasil warna grayscale
			Bitmap grayscaleBitmap = new Bitmap(original.Width, original.Height);

			//mendekralasi graphics object dari bitmap relfeksi
			Graphics graphics = Graphics.FromImage(grayscaleBitmap);

			//membuat color matrix object
			ColorMatrix colorMatrix = new ColorMatrix(new float[][] {
                           new float[] {.3F, .3F, .3F, 0, 0},
						   new float[] {.59F, .59F, .59F, 0, 0},
						   new float[] {.11F, .11F, .11F, 0, 0},
						   new float[] {0, 0, 0, 1, 0},
						   new float[] {0, 0, 0, 0, 1}
						});

			//membuat attribut gambar
			ImageAttributes attributes = new ImageAttributes();

			//column kelima dari color matrix dimana suku alpha translasi dapat di spesifikasikan
			attributes.SetColorMatrix(colorMatrix);

			//menggambar grayscale bitmap menerapkan color matrix
			graphics.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
							0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

			//mendispose object graphics
			graphics.Dispose();

			// The new bitmap belongs to the caller, and the original is left untouched. The matrix
			// sets each of R, G and B to 0.3R + 0.59G + 0.11B and keeps alpha, so pure red
			// (255,0,0) becomes roughly 76 in every channel.
			return grayscaleBitmap;
		}
		#endregion


		#region Server Connection

		/// <summary>
		/// Copies only connectionString into RealTimeConStr. MyCon and the system connection string
		/// are left as they are.
		/// </summary>
		public static void SetConnection()
		{
			Settings.Default.RealTimeConStr = connectionString;
		}

		public static void CreateConnection()
		{
			// A null period leaves cDbName exactly as it was already set.
			CreateConnection(null);
		}

		/// <summary>
		/// Builds both connection strings from the static server, user, password, port and compress
		/// fields, with a 600-second default command timeout. For example, cDbNameBase "sales" with
		/// period "_a" selects database "sales_a".
		/// </summary>
		public static void CreateConnection(string pPeriod)
		{
			// create default connection
			if (pPeriod != null) cDbName = cDbNameBase + pPeriod;

			connectionString = "server=" + serverIP + ";user id=" + cDbUser + "; password=" + cDbPwd + ";persist security info=True; database=" + cDbName + ";port=" + serverPort + "; compress=" + serverCompress + "; Default Command Timeout=600; ";
			sysConnectionString = "server=" + serverIP + ";user id=" + cDbUser + "; password=" + cDbPwd + ";persist security info=True; database=sybevan_sys; port=" + serverPort + "; compress=" + serverCompress + "; Default Command Timeout=600;";

			// Writes both strings into the settings object, so any code that reads RealTimeConStr
			// or RealTimeSysConStr sees the new database.
			Settings.Default.RealTimeConStr = connectionString;
			Settings.Default.RealTimeSysConStr = sysConnectionString;

			MyCon.ConnectionString = connectionString;
			// If the system connection is open, it keeps its old connection string. The new one is
			// applied only when this runs again while that connection is closed.
			if (MySysCon.State == System.Data.ConnectionState.Closed)
				MySysCon.ConnectionString = sysConnectionString;
		}

		/// <summary>
		/// Works like the period overload, but also switches the server. The period-based name is
		/// overwritten at once by db, so cDbName always ends up equal to db; for example, ("h",
		/// "p", "x") leaves cDbName as "x".
		/// </summary>
		public static void CreateConnection(string ip, string pPeriod, string db)
		{
			// create default connection
			if (pPeriod != null) cDbName = cDbNameBase + pPeriod;

			serverIP = ip;
			cDbName = db;
			connectionString = "server=" + serverIP + ";user id=" + cDbUser + "; password=" + cDbPwd + ";persist security info=True; database=" + cDbName + ";port=" + serverPort + "; compress=" + serverCompress + "; Default Command Timeout=600; ";
			sysConnectionString = "server=" + serverIP + ";user id=" + cDbUser + "; password=" + cDbPwd + ";persist security info=True; database=sybevan_sys; port=" + serverPort + "; compress=" + serverCompress + "; Default Command Timeout=600;";

			Settings.Default.RealTimeConStr = connectionString;
			Settings.Default.RealTimeSysConStr = sysConnectionString;

			MyCon.ConnectionString = connectionString;
			if (MySysCon.State == System.Data.ConnectionState.Closed)
				MySysCon.ConnectionString = sysConnectionString;
		}

		/// <summary>
		/// Teknik dekripsi pwd file config koneksi.
		/// </summary>
		/// <param name="cStr">password hasil enkripsi</param>
		/// <returns>password asli</returns>
		public static string Decode(string cStr)
		{
			// Inverts Encode by mapping each character code c to (c + 10) / 2 with integer
			// division. For example, 'x' (120) becomes 'A' (65). An odd code loses its remainder,
			// so 121 also gives 65.
			char[] ch = cStr.ToCharArray();

			for (int i = 0; i < ch.Length; i++)
			{
				int ch2 = (ch[i] + 10) / 2;
				ch[i] = (char)ch2;
			}
			return new string(ch);
		}

		/// <summary>
		/// Teknik enkripsi pwd file config koneksi.
		/// </summary>
		/// <param name="cStr">password asli</param>
		/// <returns>hasil enkripsi</returns>
		public static string Encode(string cStr)
		{
			// Each character code c becomes 2c − 10, cast back to char; for example, 'A' (65)
			// becomes 'x' (120). Decode(Encode(s)) returns s only when every code lies between 5
			// and 32772, because outside that range the char cast wraps.
			char[] ch = cStr.ToCharArray();

			for (int i = 0; i < ch.Length; i++)
			{
				int ch2 = (ch[i] * 2) - 10;
				ch[i] = (char)ch2;
			}
			return new string(ch);
		}

		/// <summary>
		/// Writes str1 and then str2, each passed through Encode, as two lines of a file named
		/// DevExpress.Xtra.dll in the current working directory. Any existing file with that name
		/// is overwritten.
		/// </summary>
		public static void CreateConfig(string str1, string str2)
		{

			StreamWriter Config = new StreamWriter("DevExpress.Xtra.dll");
			Config.WriteLine(Encode(str1));
			Config.WriteLine(Encode(str2));
			Config.Close();
		}

		#endregion

		#region Profile

		public static void SetUserMenu()
		{
			// UserId and ModulId have to be set before this call.
			userMenuCollection = GetUserMenu(UserId, ModulId);
		}

		/// <summary>
		/// Runs the GetProfile procedure on MyCon and reads only its first row. If there is no row,
		/// the period dates and Dealer keep their previous values. MyCon is opened if needed and is
		/// always left closed, even when the caller had it open.
		/// </summary>
		public static void GetProfile(String pmod_id)
		{
			MySqlCommand cmd = new MySqlCommand();
			cmd.Connection = MyCon;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "GetProfile";
			cmd.Parameters.AddWithValue("pmod_id", pmod_id);

			if (MyCon.State != ConnectionState.Open) MyCon.Open();
			MySqlDataReader myReader = cmd.ExecuteReader();
			if (myReader.Read())
			{
				dPeriodCurrent = myReader.GetDateTime("period_current");
				dPeriodEnd = myReader.GetDateTime("period_end");

				// ToString on a DBNull value gives "", so missing profile columns become empty
				// strings rather than null.
				Dealer.Name = myReader["dealer_name"].ToString();
				Dealer.Code = myReader["dealer_code"].ToString();
				Dealer.Address = myReader["address"].ToString();
				Dealer.Phone = myReader["phone"].ToString();
				Dealer.Fax = myReader["fax"].ToString();
				Dealer.City = myReader["city"].ToString();
				Dealer.Cor_id = myReader["cor_id"].ToString();
				Dealer.Uni_id = myReader["uni_id"].ToString();
				Dealer.Npwp = myReader["npwp"].ToString();
				Dealer.Brand = myReader["brand"].ToString();
			}
			myReader.Close();
			cmd.Dispose();

			if (MyCon.State == ConnectionState.Open) MyCon.Close();
		}

		/// <summary>
		/// Uses its own connection built from the sybevanConnectionString setting, so MyCon's state
		/// does not matter here. If the procedure returns no row, the result is null.
		/// </summary>
		public static String GetUserMenu(string use_id, string pmod_id)
		{
			MySqlConnection MyCn = new MySqlConnection(Settings.Default.sybevanConnectionString);
			MySqlCommand MyCmd = new MySqlCommand();

			MyCmd.Connection = MyCn;
			MyCmd.CommandType = CommandType.StoredProcedure;
			MyCmd.CommandText = "GetUserMenu";
			MyCmd.Parameters.AddWithValue("puse_id", use_id);
			// rental spesial
			MyCmd.Parameters.AddWithValue("pmod_id", (pmod_id == "BR" ? "WS" : pmod_id));

			MyCn.Open();
			string strMenu = (string)MyCmd.ExecuteScalar();
			MyCn.Close();

			return strMenu;
		}

		/// <summary>
		/// Uses the same private-connection pattern as GetUserMenu, calls a procedure with no
		/// parameters, and stores the single returned string in menuCollection.
		/// </summary>
		public static void SetMenu()
		{
			MySqlConnection MyCn = new MySqlConnection(Settings.Default.sybevanConnectionString);
			MySqlCommand MyCmd = new MySqlCommand();

			MyCmd.Connection = MyCn;
			MyCmd.CommandType = CommandType.StoredProcedure;
			MyCmd.CommandText = "GetVisibleMenu";

			MyCn.Open();
			menuCollection = (string)MyCmd.ExecuteScalar();
			MyCn.Close();
		}

		public static String GetUserTitle()
		{
			// The argument order is module first, then user.
			return GetUserTitle(ModulId, UserId);
		}

		/// <summary>
		/// Returns null when the user has no row for the module. The ?name placeholders are bound
		/// to the two parameters.
		/// </summary>
		public static String GetUserTitle(string pmod_id, string puse_id)
		{
			MySqlConnection MyCn = new MySqlConnection(Settings.Default.sybevanConnectionString);
			MySqlCommand MyCmd = new MySqlCommand();

			MyCmd.Connection = MyCn;
			MyCmd.CommandType = CommandType.Text;
			MyCmd.CommandText = "SELECT title FROM sy_user_module WHERE mod_id=?pmod_id AND use_id=?puse_id";
			MyCmd.Parameters.AddWithValue("pmod_id", pmod_id);
			MyCmd.Parameters.AddWithValue("puse_id", puse_id);

			MyCn.Open();
			string cTitle = (string)MyCmd.ExecuteScalar();
			MyCn.Close();

			return cTitle;
		}

		/// <summary>
		/// Opens MyCon unconditionally, so it has to be closed on entry. A repeated rpt_id,
		/// including one left over from an earlier call, makes Hashtable.Add throw.
		/// </summary>
		public static void GetIsoNumber()
		{
			MySqlCommand MyCmd = new MySqlCommand("SELECT rpt_id, iso_id FROM sy_iso", MyCon);

			MyCon.Open();
			MySqlDataReader myReader = MyCmd.ExecuteReader();
			while (myReader.Read())
			{
				Dealer.ISONumber.Add(myReader.GetString("rpt_id"), myReader.GetString("iso_id"));
			}
			myReader.Close();
			MyCon.Close();
		}

		/// <summary>
		/// Clearing first means repeated calls replace the map. A main_sup_id that appears twice in
		/// the table still throws.
		/// </summary>
		public static void GetSpDealerCode()
		{
			Dealer.SpCode.Clear();

			MySqlCommand MyCmd = new MySqlCommand("SELECT * FROM ms_sup_sp_main", MyCon);

			MyCon.Open();
			MySqlDataReader myReader = MyCmd.ExecuteReader();
			while (myReader.Read())
			{
				Dealer.SpCode.Add(myReader["main_sup_id"].ToString(), myReader["main_code"].ToString());
			}
			myReader.Close();
			MyCon.Close();
		}

		/// <summary>
		/// Reads every setting row and picks the value column according to use_val. Codes other
		/// than CHR, BOL, INT and TXT are skipped. Setting is never cleared, so a second call
		/// throws on the first id that is already present.
		/// </summary>
		public static void GetSetting()
		{
			MySqlCommand MyCmd = new MySqlCommand("CALL GetSetting()", MyCon);

			MyCon.Open();
			MySqlDataReader myReader = MyCmd.ExecuteReader();
			while (myReader.Read())
			{
				// For example, a row with id "X", use_val "INT" and val_int 5 stores the boxed
				// val_int value under the key "X".
				switch (myReader["use_val"].ToString())
				{
					case "CHR":
						Setting.Add(myReader["id"].ToString(), myReader["val_chr"]);
						break;
					case "BOL":
						Setting.Add(myReader["id"].ToString(), myReader["val_bol"]);
						break;
					case "INT":
						Setting.Add(myReader["id"].ToString(), myReader["val_int"]);
						break;
					case "TXT":
						Setting.Add(myReader["id"].ToString(), myReader["val_txt"]);
						break;
				}
			}
			myReader.Close();
			MyCon.Close();
		}

		/// <summary>
		/// Takes the date from the database server, not from the client clock. MyCon has to be
		/// closed on entry.
		/// </summary>
		public static void SetCurrentDate()
		{
			MySqlCommand MyCmd = new MySqlCommand("SELECT current_date", MyCon);

			MyCon.Open();
			MySqlDataReader myReader = MyCmd.ExecuteReader();
			while (myReader.Read())
			{
				currentDate = myReader.GetDateTime("current_date");
			}
			myReader.Close();
			MyCon.Close();
		}

		/// <summary>
		/// Runs the same query as SetCurrentDate and returns the cached field. If the query returns
		/// no row, the previous currentDate comes back.
		/// </summary>
		public static DateTime GetCurrentDate()
		{
			MySqlCommand MyCmd = new MySqlCommand("SELECT current_date", MyCon);

			MyCon.Open();
			MySqlDataReader myReader = MyCmd.ExecuteReader();
			while (myReader.Read())
			{
				currentDate = myReader.GetDateTime("current_date");
			}
			myReader.Close();
			MyCon.Close();
			return currentDate;
		}

		/// <summary>
		/// Stores the server's CURRENT_TIMESTAMP, read through the alias "timestamp", in
		/// currentTimeStamp. MyCon has to be closed on entry.
		/// </summary>
		public static void SetCurrentTimeStamp()
		{
			MySqlCommand MyCmd = new MySqlCommand("select CURRENT_TIMESTAMP timestamp", MyCon);

			MyCon.Open();
			MySqlDataReader myReader = MyCmd.ExecuteReader();
			while (myReader.Read())
			{
				currentTimeStamp = myReader.GetDateTime("timestamp");
			}
			myReader.Close();
			MyCon.Close();
		}

		/// <summary>
		/// Unlike SetCurrentTimeStamp, this closes an already open MyCon first, so it can be called
		/// while MyCon is open, but it leaves MyCon closed on return. Both ExportToCSV overloads
		/// call it so that the dt2str header shows a fresh time.
		/// </summary>
		public static DateTime GetCurrentTimeStamp()
		{
			MySqlCommand MyCmd = new MySqlCommand("select CURRENT_TIMESTAMP timestamp", MyCon);

			//paksa untuk tutup koneksi lama
			if (MyCon.State == ConnectionState.Open) MyCon.Close();

			//buka koneksi
			MyCon.Open();
			MySqlDataReader myReader = MyCmd.ExecuteReader();
			while (myReader.Read())
			{
				currentTimeStamp = myReader.GetDateTime("timestamp");
			}
			myReader.Close();
			MyCon.Close();
			return currentTimeStamp;
		}
		#endregion

		#region Akses Menu

		/// <summary>
		/// Returns true only when can_update equals exactly 1 for the current ModulId and
		/// UserTitle. A missing row becomes 0 through IFNULL, so it returns false.
		/// </summary>
		public static bool GetWriteAccess(string mnu_id)
		{
			MySqlConnection MyCn = new MySqlConnection(Settings.Default.sybevanConnectionString);
			MySqlCommand MyCmd = new MySqlCommand();

			MyCmd.Connection = MyCn;
			MyCmd.CommandType = CommandType.Text;
			// The schema name comes from cDbNameBase and is inserted in backticks. The module,
			// title and menu values are bound as parameters.
			MyCmd.CommandText = string.Format("SELECT IFNULL((SELECT can_update AS access FROM `{0}`.sy_title_menu WHERE mod_id=?pmod_id AND title=?ptitle AND mnu_id=?pmnu_id),0) AS access", cDbNameBase);
			MyCmd.Parameters.AddWithValue("pmod_id", ModulId);
			MyCmd.Parameters.AddWithValue("ptitle", UserTitle);
			MyCmd.Parameters.AddWithValue("pmnu_id", mnu_id);

			MyCn.Open();
			byte cek = Convert.ToByte(MyCmd.ExecuteScalar());
			MyCn.Close();

			bool access = false;
			if (cek == 1) access = true;
			return access;
		}

		//get read accesss using default module
		public static bool GetReadAccess(string mnu_id)
		{
			// Uses the session's current module and title.
			return GetReadAccess(mnu_id, ModulId, UserTitle);
		}

		//get read access using custom module
		public static bool GetReadAccess(string mnu_id, string pmod_id, string puser_title)
		{
			// Adds can_select and can_execute and grants read access when the sum is not zero. For
			// example, 0 + 1 gives true, and a missing row gives IFNULL 0, which is false.
			MySqlConnection MyCn = new MySqlConnection(Settings.Default.sybevanConnectionString);
			MySqlCommand MyCmd = new MySqlCommand();

			MyCmd.Connection = MyCn;
			MyCmd.CommandType = CommandType.Text;
			MyCmd.CommandText = string.Format("SELECT IFNULL((SELECT can_select+can_execute AS access FROM {0}.sy_title_menu WHERE mod_id=?pmod_id AND title=?ptitle AND mnu_id=?pmnu_id),0) AS access", cDbNameBase);
			MyCmd.Parameters.AddWithValue("pmod_id", pmod_id);
			MyCmd.Parameters.AddWithValue("ptitle", puser_title);
			MyCmd.Parameters.AddWithValue("pmnu_id", mnu_id);

			MyCn.Open();
			byte cek = Convert.ToByte(MyCmd.ExecuteScalar());
			MyCn.Close();

			bool access = true;
			if (cek == 0) access = false;
			return access;
		}
		#endregion

		#region Execute SQL

		/// <summary>
		/// Each entry of aParams is a name/value pair, for example new object[] { "pid", 5 }.
		/// MyCon.Open and parameter binding happen before the try block, so an open MyCon or a null
		/// aParams throws to the caller instead of being reported. Any later failure returns false
		/// with oResult null, and MyCon is always closed afterwards.
		/// </summary>
		public static bool ExecuteSql(string cSql, object[][] aParams, out object oResult)
		{
			bool bResult = true;
			oResult = null;
			MyCon.Open();
			MySqlCommand MyCmd = new MySqlCommand(cSql, MyCon);

			foreach (object[] param in aParams)
			{
				MyCmd.Parameters.AddWithValue((string)param[0], param[1]);
			}

			try
			{
				oResult = MyCmd.ExecuteScalar();
			}
			catch (MySqlException myEx)
			{
				// After a failed command, MyCon is normally still open, and GetErrMsg is called on
				// it to read a server-side message. If that message is null or empty, the
				// exception text is shown instead. If GetErrMsg itself throws, that exception
				// escapes to the caller, although finally still closes MyCon.
				if (MyCon.State == ConnectionState.Closed) MyCon.Open();
				MySqlCommand myCmd2 = new MySqlCommand("CALL GetErrMsg()", MyCon);
				string cErrMsg = Convert.ToString(myCmd2.ExecuteScalar());

				if (string.IsNullOrEmpty(cErrMsg)) cErrMsg = myEx.Message;

				MessageBox.Show(cErrMsg, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			catch (Exception ex)
			{
				// Any other exception type shows its own message and makes the method return
				// false.
				MessageBox.Show(ex.Message, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			finally
			{
				MyCon.Close();
			}

			return bResult;
		}

		/**
		 * digunakan di : Control
		 */
		public static bool ExecuteSql(string cSql)
		{
			// Opens MyCon before the try block, so MyCon has to be closed on entry. The scalar
			// result is discarded. clearIDLECon sends each KILL through this overload.
			bool bResult = true;
			MyCon.Open();
			MySqlCommand MyCmd = new MySqlCommand(cSql, MyCon);

			try
			{
				MyCmd.ExecuteScalar();
			}
			catch (MySqlException myEx)
			{
				if (MyCon.State == ConnectionState.Closed) MyCon.Open();
				MySqlCommand myCmd2 = new MySqlCommand("CALL GetErrMsg()", MyCon);
				string cErrMsg = Convert.ToString(myCmd2.ExecuteScalar());

				if (string.IsNullOrEmpty(cErrMsg)) cErrMsg = myEx.Message;

				MessageBox.Show(cErrMsg, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			finally
			{
				MyCon.Close();
			}

			return bResult;
		}

		// overload function
		public static bool ExecuteSql(string cSql, bool CreateTempCon)
		{
			bool bResult = true;

			// With CreateTempCon true, a new connection is built from MyCon's connection string,
			// so MyCon's state does not matter and MyCon is never touched.
			if (!CreateTempCon)
			{
				bResult = ExecuteSql(cSql);
			}
			else {
				using (MySqlConnection connection = new MySqlConnection(MyCon.ConnectionString))
				{
					MySqlCommand myCmd = new MySqlCommand(cSql, connection);
					try
					{
						connection.Open();
						myCmd.ExecuteScalar();
					}
					catch (MySqlException myEx)
					{
						// The error message is read on the temporary connection, from the same
						// session that ran the failed statement.
						if (connection.State == ConnectionState.Closed) connection.Open();
						MySqlCommand myCmd2 = new MySqlCommand("CALL GetErrMsg()", connection);
						string cErrMsg = Convert.ToString(myCmd2.ExecuteScalar());

						if (string.IsNullOrEmpty(cErrMsg)) cErrMsg = myEx.Message;

						MessageBox.Show(cErrMsg, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						bResult = false;
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						bResult = false;
					}
					finally
					{
						connection.Close();
						connection.Dispose();

						myCmd.Connection.Close();
						myCmd.Connection.Dispose();
						myCmd.Dispose();
					}
				}
			}

			return bResult;
		}

		/// <summary>
		/// Fills outDataTable, adding to any rows it already holds. With CreateTempCon false, MyCon
		/// is opened only if it is not already open, but it is closed in finally either way. With
		/// true, a separate connection cloned from MyCon's string is used.
		/// </summary>
		public static bool ExecuteSql(string cSql, System.Data.DataTable outDataTable, bool CreateTempCon)
		{
			bool bResult = true;
			MySqlCommand myCmd = null;
			MySqlConnection connection = null;

			try
			{
				if (!CreateTempCon)
				{
					myCmd = new MySqlCommand(cSql, MyCon);
				}
				else {
					connection = new MySqlConnection(MyCon.ConnectionString);
					myCmd = new MySqlCommand(cSql, connection);
				}

				if (myCmd.Connection.State != ConnectionState.Open) myCmd.Connection.Open();
				MySqlDataAdapter myDA = new MySqlDataAdapter(myCmd);
				myDA.Fill(outDataTable);
			}
			catch (MySqlException myEx)
			{
				if (myCmd.Connection.State == ConnectionState.Closed) myCmd.Connection.Open();
				MySqlCommand myCmd2 = new MySqlCommand("CALL GetErrMsg()", myCmd.Connection);
				string cErrMsg = Convert.ToString(myCmd2.ExecuteScalar());

				if (string.IsNullOrEmpty(cErrMsg)) cErrMsg = myEx.Message;

				MessageBox.Show(cErrMsg, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			catch (Exception ex)
			{
				bResult = false;
				MessageBox.Show(ex.Message, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				myCmd.Connection.Close();
			}

			return bResult;
		}


		/**
		 * digunakan di : Control & transaction respective form
		 */
		public static bool ExecuteSql(string cSql, object[][] aParams)
		{
			// Unlike the other overloads, this opens MyCon only when it is closed, so it tolerates
			// an open connection. It still closes MyCon in finally.
			bool bResult = true;

			if (MyCon.State == ConnectionState.Closed) MyCon.Open();
			MySqlCommand MyCmd = new MySqlCommand(cSql, MyCon);

			foreach (object[] param in aParams)
			{
				MyCmd.Parameters.AddWithValue((string)param[0], param[1]);
			}

			try
			{
				MyCmd.ExecuteScalar();
			}
			catch (MySqlException myEx)
			{
				if (MyCon.State == ConnectionState.Closed) MyCon.Open();
				MySqlCommand myCmd2 = new MySqlCommand("CALL GetErrMsg()", MyCon);
				string cErrMsg = Convert.ToString(myCmd2.ExecuteScalar());

				if (string.IsNullOrEmpty(cErrMsg)) cErrMsg = myEx.Message;

				MessageBox.Show(cErrMsg, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			finally
			{
				MyCon.Close();
			}

			return bResult;
		}

		/// <summary>
		/// DataTable.Load merges the reader's rows into dt's existing schema and rows. MyCon has to
		/// be closed on entry. dt2str relies on this overload.
		/// </summary>
		public static bool ExecuteSql(string cSql, DataTable dt)
		{
			bool bResult = true;
			MyCon.Open();
			MySqlCommand MyCmd = new MySqlCommand(cSql, MyCon);

			try
			{
				MySqlDataReader rdr = MyCmd.ExecuteReader();
				dt.Load(rdr);
			}
			catch (MySqlException myEx)
			{
				if (MyCon.State == ConnectionState.Closed) MyCon.Open();
				MySqlCommand myCmd2 = new MySqlCommand("CALL GetErrMsg()", MyCon);
				string cErrMsg = Convert.ToString(myCmd2.ExecuteScalar());

				if (string.IsNullOrEmpty(cErrMsg)) cErrMsg = myEx.Message;

				MessageBox.Show(cErrMsg, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bResult = false;
			}
			finally
			{
				MyCon.Close();
			}

			return bResult;
		}

		/// <summary>
		/// Preserves the connection's state: MyCon is opened only if it was closed, and closed
		/// again only in that case. A caller's open connection therefore stays open.
		/// </summary>
		public static void PromptMySqlErrMsg(MySqlException myEx)
		{
			bool isOpen = false;
			if (MyCon.State == ConnectionState.Open) isOpen = true;
			if (!isOpen) MyCon.Open();

			MySqlCommand myCmd2 = new MySqlCommand("CALL GetErrMsg()", MyCon);
			string cErrMsg = Convert.ToString(myCmd2.ExecuteScalar());
			if (string.IsNullOrEmpty(cErrMsg)) cErrMsg = myEx.Message;

			MessageBox.Show(cErrMsg, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			if (!isOpen) MyCon.Close();
		}

		/// <summary>
		/// Works like PromptMySqlErrMsg but returns the text instead of showing it.
		/// </summary>
		public static string GetMySqlErrMsg(MySqlException myEx)
		{
			bool isOpen = false;
			if (MyCon.State == ConnectionState.Open) isOpen = true;
			if (!isOpen) MyCon.Open();

			MySqlCommand myCmd2 = new MySqlCommand("CALL GetErrMsg()", MyCon);
			string cErrMsg = Convert.ToString(myCmd2.ExecuteScalar());
			if (string.IsNullOrEmpty(cErrMsg)) cErrMsg = myEx.Message;

			if (!isOpen) MyCon.Close();
			return cErrMsg;
		}

		/**
		 * digunakan di : Settings
		 */
		public static void PostAr()
		{
			// First kills long-idle sessions, then forces a fresh MyCon session and runs RepostAr.
			// The string the procedure returns is shown as information. Exceptions are not caught
			// here.
			clearIDLECon();
			if (MyCon.State == ConnectionState.Open) MyCon.Close();
			MyCon.Open();
			MySqlCommand MyCmd = new MySqlCommand();
			MyCmd.Connection = MyCon;
			MyCmd.CommandType = CommandType.StoredProcedure;
			MyCmd.CommandText = "RepostAr";
			string cResult = (string)MyCmd.ExecuteScalar();
			MyCon.Close();
			MessageBox.Show(cResult, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/**
		 * digunakan di : Settings
		 */
		public static void RecalAr()
		{
			// Follows the same sequence as PostAr, but runs RecalAr with psilent set to 0 and
			// shows the string it returns.
			clearIDLECon();
			if (MyCon.State == ConnectionState.Open) MyCon.Close();
			MyCon.Open();
			MySqlCommand MyCmd = new MySqlCommand();
			MyCmd.Connection = MyCon;
			MyCmd.CommandType = CommandType.StoredProcedure;
			MyCmd.CommandText = "RecalAr";
			MyCmd.Parameters.AddWithValue("psilent", (byte)0);
			string cResult = (string)MyCmd.ExecuteScalar();
			MyCon.Close();

			MessageBox.Show(cResult, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region Export
		/// <summary>
		/// Menjalankan query dan menulis hasilnya ke file teks dengan delimiter.
		/// </summary>
		private static bool dt2str(string cSql, string cFileName, string cTitle, bool have_info, bool have_tableHeader, string cDelimitter)
		{
			// If the query fails, ExecuteSql has already shown the error, and this returns false
			// without creating the file. Otherwise the file holds an optional nine-line info block
			// starting with "-- ", then an optional header line, then one line per row.
			bool bResult = true;

			DataTable dataTable = new DataTable();

			if (!ExecuteSql(cSql, dataTable))
				return false;


			StringBuilder sb = new StringBuilder();
			if (have_tableHeader)
			{
				// For example, columns id and name with a tab delimiter produce the header
				// "id\tname".
				string[] columnNames = dataTable.Columns.Cast<DataColumn>().
												  Select(column => column.ColumnName).
												  ToArray();
				sb.AppendLine(string.Join(cDelimitter, columnNames));
			}

			foreach (DataRow row in dataTable.Rows)
			{
				// Each field is written with ToString, without quoting, so DBNull becomes empty, a
				// delimiter inside a value stays as it is, and dates follow the current culture.
				string[] fields = row.ItemArray.Select(field => field.ToString()).
												ToArray();
				sb.AppendLine(string.Join(cDelimitter, fields));
			}

			try
			{
				// File.CreateText overwrites an existing file. A write error is shown under the
				// caption dt2str and makes the method return false.
				using (StreamWriter sw = File.CreateText(cFileName))
				{
					if (have_info)
					{
						sw.WriteLine("-- Title : " + cTitle);
						sw.WriteLine("-- Dealer : " + Dealer.Name);
						sw.WriteLine("-- City : " + Dealer.City);
						// Reads the cached currentTimeStamp, which the ExportToCSV overloads
						// refresh just before calling.
						sw.WriteLine(string.Format("-- Timestamp : {0}", currentTimeStamp.ToString("yyyy-MM-dd HH:mm:ss")));
						sw.WriteLine("-- ");
						sw.WriteLine("-- ");
						sw.WriteLine("-- ");
						sw.WriteLine("-- ");
						sw.WriteLine("-- END");
					}
					sw.Write(sb.ToString());
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "dt2str");
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// sSaveDialogFileExtension is used directly as the SaveFileDialog filter and must follow
		/// that format, for example "Text|*.txt". Cancelling the dialog returns false with no
		/// message. Success returns true and leaves the chosen path in cExportFileName. The default
		/// delimiter is a tab.
		/// </summary>
		public static bool ExportToCSV(string cSql, string sSaveDialogFileExtension
			, string cExportTitle = "IBS Export Tool", string cDelimitter = "\t"
			, bool have_info = true, bool have_tableHeader = true)
		{
			bool bResult = false;
			cExportFileName = "";
			try
			{
				var sfd = new SaveFileDialog
				{
					Filter = sSaveDialogFileExtension
				};

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					if (sfd.FileName != "")
					{
						cExportFileName = sfd.FileName;
						GetCurrentTimeStamp();
						if (!dt2str(cSql, cExportFileName, cExportTitle, have_info, have_tableHeader, cDelimitter))
						{
							cExportFileName = "";
							return false;
						}
						bResult = true;
					}
					else
					{
						MessageBox.Show("Nama File wajib diisi!");
					}
				}
			}
			catch (Exception ex)
			{
				cExportFileName = "";
				bResult = false;
				MessageBox.Show(ex.Message, "ExportToCSV");
			}
			return bResult;
		}

		/// <summary>
		/// An empty sfileLocation opens a folder browser. If that browser is cancelled, the
		/// location stays empty and the method reports that a location is required. The full path
		/// is built from folder, name and extension.
		/// </summary>
		public static bool ExportToCSV(string cSql, string sfileLocation, string sfileName, string sfileExtension
			, string cExportTitle, string cDelimitter
			, bool have_info, bool have_tableHeader)
		{
			bool bResult = false;
			cExportFileName = "";
			try
			{
				if (sfileLocation == string.Empty)
				{
					var fbd = new FolderBrowserDialog();
					fbd.ShowDialog();
					sfileLocation = fbd.SelectedPath;
				}

				// For example, "C:\out" with name "rpt" and extension "txt" becomes
				// "C:\out\rpt.txt". "C:/out/" already ends in a separator once slashes are swapped
				// for the check, so nothing is appended, and the stored path keeps its forward
				// slashes. An empty location skips the check before Substring could fail.
				if (sfileLocation != string.Empty && sfileLocation.Replace("/", "\\").Substring(sfileLocation.Length - 1) != "\\") sfileLocation += "\\";

				if (sfileLocation != string.Empty)
				{
					if (sfileName != string.Empty)
					{
						cExportFileName = string.Format("{0}{1}.{2}", sfileLocation, sfileName, sfileExtension);
						GetCurrentTimeStamp();
						if (!dt2str(cSql, cExportFileName, cExportTitle, have_info, have_tableHeader, cDelimitter))
						{
							cExportFileName = "";
							return false;
						}
						bResult = true;
					}
					else
					{
						MessageBox.Show("Nama File Wajib Diisi!", "ExportToCSV");
					}

				}
				else
				{
					MessageBox.Show("Lokasi Wajib Diisi!", "ExportToCSV");
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "ex : ExportToCSV");
			}

			return bResult;
		}

		/// <summary>
		/// Replaces SrcFile in place with a zip archive holding one entry named after the file. The
		/// steps are: copy to SrcFile.ibszip, open the copy, delete the original, write the archive
		/// at the original path, then delete the copy. A blank path does nothing. An existing
		/// .ibszip file makes File.Copy throw before anything changes.
		/// </summary>
		public static void Zip(string SrcFile, int BufferSize)
		{
			if (SrcFile.Trim().Length > 0)
			{
				string DstFile = SrcFile + ".ibszip";

				File.Copy(SrcFile, DstFile);

				//Header : file awal yg mau di compress
				FileStream streamToZip = new FileStream(DstFile, FileMode.Open, FileAccess.Read);

				// The original can be deleted while the copy's stream is open, because they are
				// different files. From this point on, until the archive is written, the data
				// exist only in the .ibszip copy.
				File.Delete(SrcFile);

				//output : file awal udah di compress, namanya file awal lagi
				FileStream complessed = new FileStream(SrcFile, FileMode.Create, FileAccess.Write);

				//compress the file
				ZipOutputStream compressedzipStream = new ZipOutputStream(complessed);

				//Body : isi dari Header,dibaca sejumlah buffer, dengan cara di iterasi
				byte[] buffer = new byte[BufferSize];

				//footer : penutup header, dengan menggunakan class entry (menuliskan extensi, dsb)
				ZipEntry entry = new ZipEntry(Path.GetFileName(SrcFile));

				// The final Read returns 0, writes zero bytes and ends the loop. With a BufferSize
				// of 0, the first Read already returns 0, so the entry stays empty.
				compressedzipStream.PutNextEntry(entry);

				int sourceBytes;
				do
				{
					//pada awalnya, baca dari header ke body, buffer yang sejumlah buffer size
					sourceBytes = streamToZip.Read(buffer, 0, buffer.Length);
					//writo the data dari body ke output
					compressedzipStream.Write(buffer, 0, sourceBytes);

					//proses ini di iterasi sebanyak sourceBytes berkali kali,
					//sampe ga ada sisa pembacaan buffer.
				} while (sourceBytes > 0);

				//Tutup header
				compressedzipStream.Close();

				//Tutup output
				complessed.Close();

				//Tutup Input
				streamToZip.Close();

				//File hasil kompresi kita hapuskan
				File.Delete(DstFile);
			}
		}

		/// <summary>
		/// Reverses Zip. It copies SrcFile to SrcFile.ibszip, deletes SrcFile, writes only the
		/// first entry into SrcFile's directory under that entry's file name, and then deletes the
		/// copy. For archives made by Zip, the entry name equals the original file name, so the
		/// file returns to its path. An archive with no entries yields a null entry and throws.
		/// </summary>
		public static void UnZip(string SrcFile, int BufferSize)
		{
			string DstFile = SrcFile + ".ibszip";
			File.Copy(SrcFile, DstFile);

			//Remove file yg mau diekstrak(di unzip), karena sudah di compress nantinya akan nmapah content nya keMemory. di baca sama microsoft.
			File.Delete(SrcFile);

			//membaca Source File
			FileInfo dec = new FileInfo(SrcFile);

			//Mengambil direktori si file yg mau di buka
			//ini dibutuhkan karena kita akan mendapatkan file yg di kompress nanti di source file
			string parent = dec.Directory.FullName;

			//compress the output file dengan header nama pada DstFile
			FileStream streamToUnzip = new FileStream(DstFile, FileMode.Open, FileAccess.Read);

			// buat file baru dari header, (class unsip berurusan dengan file -> nama, directory/folder, namafile)
			ZipInputStream unzipStream = new ZipInputStream(streamToUnzip);

			//Membaca extensi file yg mau di ekstrak (animals.txt --> (animals)(.)(txt))
			ZipEntry entry = unzipStream.GetNextEntry();

			//menyiapkan output/destinasi file hasil unzip
			FileStream unzipped = new FileStream(parent + "\\" + Path.GetFileName(entry.Name), FileMode.Create, FileAccess.Write);

			//jumlah total file
			int sourceBytes;

			//Membuah body dari source
			byte[] buffer = new byte[BufferSize];

			// Copies in the same way as Zip, ending when Read returns 0.
			do
			{
				//membaca buffer dari unzipstream ke body
				sourceBytes = unzipStream.Read(buffer, 0, buffer.Length);

				//membaca buffer pada output
				unzipped.Write(buffer, 0, sourceBytes);
				//membaca buffer sampai habis
			} while (sourceBytes > 0);

			unzipStream.Close();
			unzipped.Close();
			streamToUnzip.Close();

			File.Delete(DstFile);
		}

		/// <summary>
		/// Creates a zip archive.
		/// </summary>
		public static void CreateSample(string outPathname, string password, string folderName)
		{
			// Writes the whole folder tree into a new archive at compression level 3. For
			// folderOffset, "C:\data" gives 7 + 1 = 8, so "C:\data\sub\a.txt" is stored as
			// "sub/a.txt". "C:\data\" also gives 8.
			FileStream fsOut = File.Create(outPathname);
			ZipOutputStream zipStream = new ZipOutputStream(fsOut);

			zipStream.SetLevel(3); //0-9, 9 being the highest compression   

			zipStream.Password = password;  // optional. Null is the same as not setting.

			int folderOffset = folderName.Length + (folderName.EndsWith("\\") ? 0 : 1);

			CompressFolder(folderName, zipStream, folderOffset);

			// Setting IsStreamOwner makes zipStream.Close also close fsOut.
			zipStream.IsStreamOwner = true;
			zipStream.Close();
		}

		/// <summary>
		/// Recursively compresses a folder structure
		/// </summary>
		public static void CompressFolder(string path, ZipOutputStream zipStream, int folderOffset)
		{
			// Adds files first and then recurses into subfolders, passing the same folderOffset,
			// so every entry name stays relative to the root folder. Empty folders produce no
			// entries.
			string[] files = Directory.GetFiles(path);

			foreach (string filename in files)
			{
				FileInfo fi = new FileInfo(filename);

				string entryName = filename.Substring(folderOffset); // Makes the name in zip based on the folder
				entryName = ZipEntry.CleanName(entryName); // Removes drive from name and fixes slash direction
				ZipEntry newEntry = new ZipEntry(entryName);
				newEntry.DateTime = fi.LastWriteTime; // Note the zip format stores 2 second granularity

				// To permit the zip to be unpacked by built-in extractor in WinXP and Server2003,
				// WinZip 8, Java, and other older code, you need to do one of the following: 
				// Specify UseZip64.Off, or set the Size.
				// If the file may be bigger than 4GB, or you do not need WinXP built-in compatibility, 
				// you do not need either, and can ignore the Size line below

				newEntry.Size = fi.Length;

				zipStream.PutNextEntry(newEntry);

				// Zip the file in buffered chunks
				// the "using" will close the stream even if an exception occurs
				byte[] buffer = new byte[4096];
				using (FileStream streamReader = File.OpenRead(filename))
				{
					StreamUtils.Copy(streamReader, zipStream, buffer);
				}
				zipStream.CloseEntry();
			}

			string[] folders = Directory.GetDirectories(path);
			foreach (string folder in folders)
			{
				CompressFolder(folder, zipStream, folderOffset);
			}
		}

		/// <summary>
		/// Extracts a zip file generated by the CreateSample method.
		/// </summary>
		public static void ExtractZipFile(string archiveFilenameIn, string password, string outFolder)
		{
			// Extracts every file entry below outFolder, or below the current directory when
			// outFolder is empty. Missing folders are created, and existing files are overwritten
			// through File.Create. A null or empty password leaves Password unset.
			ZipFile zf = null;
			try
			{
				FileStream fs = File.OpenRead(archiveFilenameIn);
				zf = new ZipFile(fs);
				if (!String.IsNullOrEmpty(password))
				{
					zf.Password = password; // AES encrypted entries are handled automatically
				}
				// The trailing separator keeps the StartsWith check exact. Without it, a base of
				// "C:\out" would also accept "C:\output\x"; with "C:\out\" it does not.
				string baseFolder = Path.GetFullPath(String.IsNullOrEmpty(outFolder) ? "." : outFolder);
				if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
					baseFolder += Path.DirectorySeparatorChar;
				foreach (ZipEntry zipEntry in zf)
				{
					if (!zipEntry.IsFile)
					{
						continue;           // Ignore directories
					}
					String entryFileName = zipEntry.Name;

					String fullZipToPath = Path.GetFullPath(Path.Combine(baseFolder, entryFileName));
					if (!fullZipToPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
					{
						continue;           // Ignore entries outside the output folder
					}

					byte[] buffer = new byte[4096];     // 4K is optimum
					Stream zipStream = zf.GetInputStream(zipEntry);

					string directoryName = Path.GetDirectoryName(fullZipToPath);
					if (directoryName.Length > 0)
						Directory.CreateDirectory(directoryName);

					// Unzip file in buffered chunks. This is just as fast as unpacking
					// to a buffer the full size of the file, but does not waste memory.
					// The "using" will close the stream even if an exception occurs.
					using (FileStream streamWriter = File.Create(fullZipToPath))
					{
						StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			finally
			{
				if (zf != null)
				{
					zf.IsStreamOwner = true; // Makes close also shut the underlying stream
					zf.Close(); // Ensure we release resources
				}
			}
		}
		#endregion

		#region input filter
		// Digunakan untuk mengumpulkan pesan kesalahan pada DataTable dan menampilkannya dalam format pesan yang mudah dibaca.
		public static string getRowError(System.Data.DataTable dataTable)
		{
			// Returns "" for a null table or a table without errors. For each row in error, it
			// writes the row error and a newline, then appends the column:error pairs with no
			// separator between them. For example, row error "bad" with a qty error of "neg" gives
			// "bad" + newline + "qty:neg".
			string rowError = "";
			if (dataTable != null)
			{
				System.Data.DataRow[] rowsInError = dataTable.GetErrors();
				System.Text.StringBuilder strRowError = new System.Text.StringBuilder();

				for (int i = 0; i < rowsInError.Length; i++)
				{
					strRowError.AppendLine(rowsInError[i].RowError);
					foreach (System.Data.DataColumn colInError in rowsInError[i].GetColumnsInError())
					{
						strRowError.AppendFormat("{0}:{1}", colInError.ColumnName,
							 rowsInError[i].GetColumnError(colInError));
					}
				}
				if (strRowError.Length > 0)
					rowError = strRowError.ToString();
			}
			return rowError;
		}


		// transaksi form, for version
		public static void getIbsVer(string filename, out string out_version, out string out_orifilename)
		{
			//read information of IBS.exe file
			Assembly asmb = System.Reflection.Assembly.LoadFile(filename);
			// LoadFile loads the file into the current application domain, where it stays loaded.
			// The version strings are then read from the assembly's file version resource at its
			// location.
			System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(asmb.Location);

			out_version = fvi.ProductVersion;
			out_orifilename = fvi.OriginalFilename;
		}

		/// <summary>
		/// to validate report parameters,
		/// </summary>
		public static void setRpt(XtraReport rpt)
		{
			// Hides the parameters and turns off the margins warning, through the overload chain.
			setRpt(rpt, false);
		}
		public static void setRpt(XtraReport rpt, bool RequestParameters)
		{
			setRpt(rpt, RequestParameters, false);
		}
		/// <summary>
		/// A report with no parameters returns immediately, leaving RequestParameters and the
		/// margins warning unchanged. Otherwise each parameter's visibility follows
		/// RequestParameters, so with false the report does not prompt and uses its current
		/// parameter values.
		/// </summary>
		public static void setRpt(XtraReport rpt, bool RequestParameters, bool ShowMarginsWarning)
		{
			//validate berguna jika memang ada parameternya di highlight
			if (rpt.Parameters.Count == 0) return;

			foreach (Parameter parameter in rpt.Parameters)
			{
				parameter.Visible = RequestParameters;
			}
			rpt.RequestParameters = RequestParameters;
			rpt.PrintingSystem.ShowMarginsWarning = ShowMarginsWarning;
		}

		#endregion

		#region open execute file : OpenFileLocation, runApp, runMysql
		/// <summary>
		/// The /select switch makes Explorer open the containing folder with the file highlighted.
		/// </summary>
		public static void OpenFileLocation(string fileLocation)
		{
			string argument = @"/select, " + fileLocation;
			Process.Start("explorer.exe", argument);
		}

		/// <summary>
		/// Backslashes are converted to the platform separator; on Windows, the path is unchanged.
		/// </summary>
		public static void runApp(string fileLocation, string argument)
		{
			Process.Start(fileLocation.Replace('\\', Path.DirectorySeparatorChar), argument);
		}

		/// <summary>
		/// Starts mysql.exe from the directory of the executing assembly, using the static server,
		/// database, user and password fields. The port is the literal in the argument list, not
		/// serverPort. WaitForExit blocks the calling thread until mysql ends, and any failure is
		/// shown with the full exception text.
		/// </summary>
		public static void runMysql(string argument)
		{
			try
			{
				string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
				Process proc = new Process();
				proc.EnableRaisingEvents = false;
				proc.StartInfo.FileName = exePath + "\\mysql.exe";
				proc.StartInfo.UseShellExecute = false;
				proc.StartInfo.Arguments = string.Format("--host={0} --database={1} --user={2} --password={3} --port={4} {5}",
														  serverIP,//0
														  cDbName, //1
														  cDbUser, //2
														  cDbPwd,  //3
														  "3308",  //4
														  argument);	//5

				proc.Start();
				proc.WaitForExit();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), "ex : RunMySQL");
			}
		}

		/// <summary>
		/// Import file .sql ke DB, return proc.ExitCode 0 for success
		/// </summary>
		public static int runMysqlImport(string ImportFile)
		{
			int iExitCode = 0;

			try
			{
				string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
				ProcessStartInfo procStartInfo = new ProcessStartInfo();

				procStartInfo.FileName = exePath + "\\mysql.exe";
				procStartInfo.Arguments = string.Format("--host={0} --database={1} --user={2} --password={3} --port={4} -e \"source {5}\"",
														  serverIP,//0
														  cDbName, //1
														  cDbUser, //2
														  cDbPwd,  //3
														  "3308",  //4
														  ImportFile);	//5

				procStartInfo.ErrorDialog = false;
				procStartInfo.CreateNoWindow = true;
				procStartInfo.UseShellExecute = false;

				procStartInfo.RedirectStandardError = true;
				procStartInfo.RedirectStandardInput = true;
				procStartInfo.RedirectStandardOutput = true;

				procStartInfo.WorkingDirectory = Environment.CurrentDirectory;

				var proc = Process.Start(procStartInfo);
				proc.OutputDataReceived += (o, e) => Console.Out.WriteLine(e.Data);
				proc.ErrorDataReceived += (o, e) => Console.Error.WriteLine(e.Data);

				// The asynchronous reads start before WaitForExit, so the child process cannot
				// stall on a full output or error pipe. Each line is echoed to the console
				// streams.
				proc.BeginErrorReadLine();
				proc.BeginOutputReadLine();

				// Closing standard input means mysql gets an immediate end of input instead of
				// waiting for input on the redirected stream.
				proc.StandardInput.Close();

				proc.WaitForExit();
				iExitCode = proc.ExitCode;
        		proc.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), "ex : runMysqlImport");
			}

			return iExitCode;
		}

		#endregion

		#region "Clear Idle Connection"
		/// <summary>
		/// Melakukan Kill terhadap Koneksi yang sudah idle selama 200 detik
		/// </summary>
		public static void clearIDLECon()
		{
			// The adapter opens and closes MyCon itself when it is closed. Every process-list row
			// whose Command is "Sleep" and whose Time exceeds 200 seconds is killed by its first
			// column, the Id. Each KILL goes through ExecuteSql(string), which opens MyCon and
			// shows a message box on failure.
			DataTable dataTable = new DataTable();
			MySqlDataAdapter myDA = new MySqlDataAdapter("SHOW FULL PROCESSLIST", MyCon);
			myDA.Fill(dataTable);

			try
			{
				int iRowCount = dataTable.Rows.Count;
				if (iRowCount > 0)
				{
					for (int i = 0; i < iRowCount; i++)
					{
						int Timereference = int.Parse(dataTable.Rows[i]["Time"].ToString());
						if (dataTable.Rows[i]["Command"].ToString() == "Sleep" && Timereference > 200)
							ExecuteSql("KILL " + dataTable.Rows[i][0]);
					}
				}
			}
			finally
			{
				dataTable.Dispose();
			}
		}
		#endregion

		#region write log
		/// <summary>
		/// Appends one line to log\yyyyMMdd.log under the startup folder, creating the folder if
		/// needed. For example, Dept "D" and msg "saved" produce "&lt;current time in G format&gt;;
		/// D; saved.". Because the finally block is empty, exceptions still reach the caller.
		/// </summary>
		public static void writeToLog(string msg)
		{
			try
			{
				string path = Application.StartupPath + "\\log\\";
				string filelog = string.Format(@"{0}\log\{1:yyyyMMdd}.log", Application.StartupPath, DateTime.Now);
				if (!Directory.Exists(path)) Directory.CreateDirectory(path);
				using (StreamWriter file = new StreamWriter(filelog, true))
				{
					string buffer = string.Format("{0:G}; {1}; {2}.", DateTime.Now, Dept, msg);
					file.WriteLine(buffer);
					file.Close();
				}
			}
			finally
			{
			}
		}
		#endregion

		#region popup menu

		/// <summary>
		/// Popup untuk RepositoryItemGridLookupEdit
		/// Popup Sebelum masuk
		/// </summary>
		public static void repGlueQueryPopUp(object GridLookUpEdit, string RowFilter, string activeFilter)
		{
			// Acts only while no clone exists, so a second call before repGlueClose does nothing.
			// The editor's DataSource has to be a BindingSource over a DataSet whose DataMember
			// names a table. The source is replaced by a filtered view, and the static clone is
			// shared, so only one lookup can be filtered at a time.
			if (DataViewClone == null)
			{
				DevExpress.XtraEditors.GridLookUpEdit repGlue = (DevExpress.XtraEditors.GridLookUpEdit)GridLookUpEdit;
				BindingSource defaultBS = (BindingSource)repGlue.Properties.DataSource;
				DataTable defaultDT = ((DataSet)defaultBS.DataSource).Tables[defaultBS.DataMember];
				DataView dv = new DataView(defaultDT);

				dv.RowFilter = RowFilter;

				DataViewClone = dv;

				repGlue.Properties.DataSource = new BindingSource(DataViewClone, "") { Filter = RowFilter };
				repGlue.Properties.View.ActiveFilterString = activeFilter;
			}
		}

		/// <summary>
		/// Closing Eventhandler untuk RepositoryItemGridLookupEdit
		/// Popup Sesudah masuk
		/// </summary>
		public static void repGlueClose(object GridLookUpEdit, BindingSource defaultBS, DevExpress.XtraGrid.GridControl GridControl)
		{
			// Disposes the shared clone, which lets the next popup filter again. It then puts back
			// the caller's BindingSource, removes that source's filter, resets the view's filter
			// options and, when a grid is given, closes its active editor.
			if (DataViewClone != null)
			{
				DataViewClone.Dispose();
				DataViewClone = null;
			}

			DevExpress.XtraEditors.GridLookUpEdit repGlue = (DevExpress.XtraEditors.GridLookUpEdit)GridLookUpEdit;
			repGlue.Properties.DataSource = defaultBS;
			defaultBS.RemoveFilter();
			repGlue.Properties.View.OptionsFilter.Reset();

			//close edit dalam view yg sedang aktif
			if (GridControl != null)
				GridControl.FocusedView.CloseEditor();
		}
		/// <summary>
		/// Variabel Untuk RepositoryItemGridLookupEdit
		/// </summary>
		private static DataView DataViewClone = null;

		/// <summary>
		/// Untuk nampilkan input dan tidak bisa di minimize
		/// </summary>
		public static DialogResult CustomInputBox(string title, string promptText, ref string value)
		{
			// Writes the text back into value even when the user cancels, so callers should check
			// the returned DialogResult. Enter triggers OK and Esc triggers Cancel. The width
			// becomes the larger of 300 and the label's right edge plus 10.
			System.Windows.Forms.Form form = new Form();
			System.Windows.Forms.Label label = new Label();
			System.Windows.Forms.TextBox textBox = new TextBox();
			System.Windows.Forms.Button buttonOk = new Button();
			System.Windows.Forms.Button buttonCancel = new Button();

			form.Text = title;
			label.Text = promptText;
			textBox.Text = value;
			buttonOk.Text = "OK";
			buttonCancel.Text = "Cancel";
			buttonOk.DialogResult = DialogResult.OK;
			buttonCancel.DialogResult = DialogResult.Cancel;

			label.SetBounds(9, 20, 372, 13);
			textBox.SetBounds(12, 36, 372, 20);
			buttonOk.SetBounds(228, 72, 75, 23);
			buttonCancel.SetBounds(309, 72, 75, 23);

			label.AutoSize = true;
			textBox.Anchor |= AnchorStyles.Right;
			buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			form.ClientSize = new System.Drawing.Size(396, 107);
			form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
			form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterScreen;
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			form.AcceptButton = buttonOk;
			form.CancelButton = buttonCancel;

			DialogResult dialogResult = form.ShowDialog();
			value = textBox.Text;
			return dialogResult;
		}
		#endregion

		/// <summary>
		/// Static conversion helpers: byte sizes to text, files to byte arrays, and numbers to
		/// Indonesian words.
		/// </summary>
		public class convert
		{
			/// <summary>
			/// Tries GB, MB, KB and Bytes in turn and uses the first unit whose size does not
			/// exceed the value. For example, 1536 is below 1024³ and 1024², so it becomes 1.5 KB;
			/// 5 gives "5 Bytes". Zero and negative values fall through to "0 Bytes", and the
			/// decimal separator follows the current culture.
			/// </summary>
			public static string FormatBytes(long bytes)
			{
				string[] Suffix = { "GB", "MB", "KB", "Bytes" };
				long max = (long)Math.Pow(1024, Suffix.Length - 1);

				foreach (string suffix in Suffix)
				{
					if (bytes >= max) return string.Format("{0:##.##} {1}", decimal.Divide(bytes, max), suffix);
					max /= 1024;
				}
				return "0 Bytes";
			}
			/// <summary>
			/// Reads the whole file into memory in a single call.
			/// </summary>
			public static byte[] file2byte(string filename)
			{
				return File.ReadAllBytes(filename);
			}
			/// <summary>
			/// Builds words from the largest place value down, recursing for multi-digit counts
			/// such as 250 thousand. Any fraction is dropped, 0 returns "", and trailing spaces are
			/// kept. For example, 115 gives "satu ratus satu puluh lima", which the regexes turn
			/// into "seratus lima belas".
			/// </summary>
			public static string terbilang(double n)
			{
				string[] ord = { "", "satu", "dua", "tiga", "empat", "lima", "enam", "tujuh", "delapan", "sembilan" };
				double[] bil = { 1000000000000000, 1000000000000, 1000000000, 1000000, 1000, 100, 10, 1 };
				string[] satuan = { "kuadriliun", "trilyun", "milyar", "juta", "ribu", "ratus", "puluh", "" };
				int i = 0;
				string s = "";
				while (n >= 1)
				{
					double b = bil[i];
					int x = (int)Math.Truncate(n / b);
					n -= b * x;
					s += x >= 10 ? terbilang(x) + " " + satuan[i] + " " :
						(x > 0 && x < 10) ? ord[x] + " " + satuan[i] + " " : "";
					i++;
				}
				// The first regex turns "satu puluh X" into "X belas", so 11 goes from "satu puluh
				// satu" to "satu belas". The second turns "satu" before ribu, ratus, puluh or
				// belas into the "se" prefix, so 11 ends as "sebelas" and 10 becomes "sepuluh".
				s = Regex.Replace(s, @"(?i)satu puluh (\w+)", "$1 belas");
				s = Regex.Replace(s, @"(?i)satu (ribu|ratus|puluh|belas)", "se$1");
				return s;
		
			}
		}
	}
}
