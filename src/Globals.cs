/*
 * Holds the application's shared state as static members that other classes read and write
 * directly: fixed names, the current job, drill hole and profile, session flags, drawing and
 * burden options, file paths and embedded button images. Path fields get default values at type
 * initialization. ReadAppSettings then moves the data folder, creates it if needed, repoints the
 * error log and settings file, and loads the COM port and metric flag. SaveAppSettings writes
 * those two values back in the same one-line form. REPORT_DIR is worked out from the current Job
 * on every read, and the nested Images class loads all its bitmaps together when it is first used.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace FaceProfiler {
	public static class Globals {
		// Constants ==============================
		public const string	APP_TITLE			= "Face Profiler";
		public const string REGISTRY_PATH		= @"Software\CYVONEX\FaceProfiler";
		public const string FILE_SUFFIX			= ".fp";
		public const string FILE_SUFFIX_WM6		= ".fprd";
		// Properties =============================
		public static frmMain frmMain;											// Pointer to App's main form
		/// <summary>
		/// Also the assembly that RM reads its string table from; static field initializers run top
		/// to bottom, so this is set before RM uses it.
		/// </summary>
		public static Assembly Assy = Assembly.GetExecutingAssembly();			// Pointer to the App's Assembly
		public static ReferenceData Reference;									// Holds current job's reference data
		public static ResourceManager RM = new ResourceManager("FaceProfiler.Resources.Lang-EN",Assy);				// All labels and prompts
		public static CultureInfo CurrentCultureInfo = CultureInfo.CurrentCulture;
		/// <summary>
		/// A fixed en-US culture, so numbers formatted with it always use a period as the decimal
		/// separator whatever the user's culture is, as the adjust screen does when it writes
		/// depths into its boxes.
		/// </summary>
		public static CultureInfo USA = new CultureInfo("en-US");
		// Session Variables ======================
		public static bool Metric			= false;
		public static bool Beep				= false;
		public static bool PlotLabels		= false;
		// License Keys ===========================
		public static string License			= "";
		// Reminders ==============================
		public static bool RecallLastNote		= true;
		public static bool Reminders			= false;
		public static bool StoreNotes			= true;
		public static ReferenceData.CameraResolutionType PhotoSize
												= ReferenceData.CameraResolutionType.cameraResLow;
		// Classes
		public static clsJob		Job			= null;
		public static clsDrillHole	DrillHole	= null;
		public static clsProfile	Profile		= null;
		public static bool			bMinBurden	= false;
		public static int			iBurdenProc	= 0;
		public static int			iExitProc	= 0;
		public static clsShot		cLastShot	= null;

		public static int ProductCode			= 1;
		public static int ScreenHeight			= 0;
		public static int ScreenWidth			= 0;
		public static string Comm_Port			= "COM1";
		// Directories and File Names =============
		public static string DATA_DIR			= Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\FaceProfiler\Data\";
		public static string ERROR_LOG			= Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\FaceProfiler\ErrorLog.xml";
		public static string IMAGE_FILE			= Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\FaceProfiler\Data\tmp.bmp";
		/// <summary>
		/// Built from DATA_DIR when the class initializes, which works only because DATA_DIR is
		/// declared above it; ReadAppSettings rebuilds it after moving DATA_DIR.
		/// </summary>
		public static string SETTINGS_FILE		= DATA_DIR + "FPsettings.cyvonex";

		// Options ================================
		public static int iAngleEncoder			= 1;
		public static bool bOriginCoords		= true;
		public static bool bPlotFloorShots		= false;
		public static bool bProfileNote			= true;
		public static bool bReshootProfile		= false;
		public static bool bReshootFace			= false;
		public static bool bScaleToeShot		= true;
		public static bool bHorizontalBurdenLines=false;
		public static bool bBurdenGrid			= false;
		public static bool bFixedMin			= true;
		public static bool bFixedOpt			= false;
		public static double MaxDrillAngle		= 25;
		public static double DrillAngle			= 0;
		public static double DrillAngleIncrement= 5;
		public static double DrillOffset		= 10;
		public static double DefaultStemDepth	= 0;
		public static double FixedMinBurden		= 0;
		public static double FixedOptBurden		= 0;
		public static List<clsProfile> SelectedProfiles = new List<clsProfile>();

		/// <summary>
		/// Report types of Save As; each carries the ReportFormatCode of its format.
		/// </summary>
		public enum eReportType {
			JobReportBurden			= ReferenceData.ReportFormatCode.JobReportTxt,
			JobReportBurdenCSV		= ReferenceData.ReportFormatCode.JobReportCsv,
			ProfileListReport		= ReferenceData.ReportFormatCode.ProfileListTxt,
			ProfileListReportCSV	= ReferenceData.ReportFormatCode.ProfileListCsv,
			ProfilePlots			= ReferenceData.ReportFormatCode.ProfilePlot,
			SummaryPlot				= ReferenceData.ReportFormatCode.SummaryPlot,
			XYmap					= ReferenceData.ReportFormatCode.XYmap,
			Concise					= ReferenceData.ReportFormatCode.AllTypes
		}

		public static class Images {
			// NOTE: These MUST match the actual file names AND case-sensitive
			private static Bitmap LoadImg(string name) {
				// Resources are named FaceProfiler.Images.<name>.bmp, so "AdjustR" reads
				// FaceProfiler.Images.AdjustR.bmp. A missing resource gives a null stream, the
				// Bitmap constructor throws, and the catch shows a message and returns null, so
				// any image field below may be null.
				try {
					System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
					return new System.Drawing.Bitmap(asm.GetManifestResourceStream("FaceProfiler.Images." + name + ".bmp"));
				} catch {
					MessageBox.Show(name + ".bmp Not Found");
				}
				return null;
}
			/// <summary>
			/// These fields are filled in declaration order the first time any member of Images is
			/// used, each by its own resource read, so several missing images mean several message
			/// boxes in a row.
			/// </summary>
			public static Bitmap	OpeningScreenVertical = LoadImg("OpeningScreenVertical");
			public static Bitmap	AdjustR				= LoadImg("AdjustR");
			public static Bitmap	BurdenEnterR		= LoadImg("BurdenEnterR");
			public static Bitmap	BurdenShootR		= LoadImg("BurdenShootR");
			public static Bitmap	CameraR				= LoadImg("CameraR");
			public static Bitmap	CommSettingsR		= LoadImg("CommSettingsR");
			public static Bitmap	CoordinateTableR	= LoadImg("CoordinateTableR");
			public static Bitmap	CreateR				= LoadImg("CreateR");
			/// <summary>
			/// The field name need not match the resource: Crest loads ShootToCrest, Floor loads
			/// ShootToFloor and Toe loads ShootToToe.
			/// </summary>
			public static Bitmap	Crest				= LoadImg("ShootToCrest");
			public static Bitmap	DeleteG				= LoadImg("DeleteG");
			public static Bitmap	DeleteR				= LoadImg("DeleteR");
			public static Bitmap	DeleteRR			= LoadImg("DeleteRR");
			public static Bitmap	DrillHoleR			= LoadImg("DrillHoleR");
			public static Bitmap	ExitG				= LoadImg("ExitG");
			public static Bitmap	ExitR				= LoadImg("ExitR");
			public static Bitmap	FixedAngleR			= LoadImg("FixedAngleR");
			public static Bitmap	Floor				= LoadImg("ShootToFloor");
			public static Bitmap	FPReportIcon		= LoadImg("FPreportIcon");
			public static Bitmap	OpenG				= LoadImg("OpenG");
			public static Bitmap	OpenR				= LoadImg("OpenR");
			public static Bitmap	OptionsR			= LoadImg("OptionsR");
			public static Bitmap	PlotR				= LoadImg("PlotR");
			public static Bitmap	Print				= LoadImg("PrintR");
			public static Bitmap	ReportsR			= LoadImg("ReportsR");
			public static Bitmap	Return				= LoadImg("Return");
			public static Bitmap	Save				= LoadImg("Save");
			public static Bitmap	ShootProfile		= LoadImg("ShootProfileR");
			public static Bitmap	ShotTableR			= LoadImg("ShotTableR");
			public static Bitmap	TableR				= LoadImg("TableR");
			public static Bitmap	Toe					= LoadImg("ShootToToe");
			public static Bitmap	XYMap				= LoadImg("XYMapR");
			public static Bitmap	Yes					= LoadImg("Yes");
		}

		/// <summary>
		/// With no job or an empty job name this is the base folder. Otherwise a per-job subfolder
		/// is created if needed. The path always ends with a separator, the platform's own, since
		/// report images are saved by the native graphics library, which takes a path as it is.
		/// </summary>
		public static string REPORT_DIR {
			get {
				string sDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "FaceProfiler") + Path.DirectorySeparatorChar;
				if (Job==null || Job.Name.Length == 0) return sDir;
				// With a job named Pit3 the result is <Personal>\FaceProfiler\Pit3\, and that
				// folder is made on the first read, so reading this property can change the disk.
				sDir += Job.Name;
				if (!Directory.Exists(sDir)) Directory.CreateDirectory(sDir);
				return sDir + Path.DirectorySeparatorChar;
			}
		}
		public static void ReadAppSettings() {
			// The data folder is taken from the parent of the Personal folder, not from Personal
			// as in the field defaults, and the error log and settings file are then moved into it
			// so all three agree.
			DATA_DIR = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName + @"\FaceProfiler\Data\";
			if (!Directory.Exists(DATA_DIR)) Directory.CreateDirectory(DATA_DIR);
			ERROR_LOG = DATA_DIR + "ErrorLog.xml";
			SETTINGS_FILE = DATA_DIR + "FPsettings.cyvonex";
			// Only the first line is read, in the form port|metric, for example COM3|True. A
			// missing or empty file, a line with no pipe, or a flag bool.Parse rejects throws, and
			// the empty catch keeps the earlier values. With COM3 and no second field, Comm_Port
			// is already COM3 when the index fails, so only Metric keeps its old value.
			try {
				StreamReader objReader = new StreamReader(SETTINGS_FILE);
				string strProfile = objReader.ReadLine();
				objReader.Close();
				string[] sSettings = strProfile.Split('|');
				Comm_Port	= sSettings[0];
				Metric		= bool.Parse(sSettings[1]);
			}
			catch {}
		}
		/// <summary>
		/// Writes the single line that ReadAppSettings parses; bool.ToString gives True or False,
		/// which bool.Parse reads back. The write needs DATA_DIR to exist, which ReadAppSettings
		/// ensures, and any failure is logged rather than thrown.
		/// </summary>
		public static void SaveAppSettings() {
			try {
				string sSetting = Comm_Port + "|" + Metric.ToString();
				StreamWriter sw = new StreamWriter(SETTINGS_FILE);
				sw.WriteLine(sSetting);
				sw.Close();
			} catch (Exception ex) {
				ErrorRecorder.LogError(ex, "SaveAppSettings");
			}
		}
	}
}
