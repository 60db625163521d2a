/*
 * Starts the desktop application. It stops when the drive root of the startup folder is a network
 * drive, or when that drive cannot be inspected. Otherwise it loads strings, reference data,
 * defaults and any saved settings, prepares sounds and runs the main form. The order of these
 * steps matters: Globals.Reference must exist before InitGlobals reads a camera resolution from
 * it, and InitGlobals must set Globals.DATA_DIR before the settings file is looked up there.
 * Settings persist in two places: the data folder path in a current-user registry value, and all
 * other options as one pipe-separated line whose field order ReadAppSettings and SaveAppSettings
 * must share.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using Microsoft.Win32;


namespace FaceProfiler
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// 
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //DANGER on a desktop, verify that we are NOT running from a network drive

            try
            {
                DriveInfo di;
                // GetDirectoryRoot reduces the startup path to its root, for example a folder on
                // drive C gives "C:\", and DriveInfo then reports that root's drive type.
                di = new DriveInfo(System.IO.Directory.GetDirectoryRoot(Application.StartupPath));

                if (di.DriveType == DriveType.Network)
                {
                    MessageBox.Show("FaceProfiler cannot run from a network server.", "Running On Network",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception while inspecting the drive is treated like a network drive: a
                // message is shown and Main returns without running the form.
                MessageBox.Show("FaceProfiler cannot run from a network drive.", ex.Message,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.DoEvents();
            Strings.LoadStrings();
            // Created before InitGlobals because InitGlobals takes PhotoSize from
            // Reference.CameraResolutions.
            Globals.Reference = new ReferenceData();
            // Sets the defaults and Globals.DATA_DIR, which the settings-file check below depends
            // on.
            InitGlobals();
            // Settings saved at an earlier Exit come back; on a first start there are none yet.
            if (File.Exists(Globals.DATA_DIR + "FPDHsettings.cyvonex"))
                ReadAppSettings();
            Utilities.Sounds.InitSounds();
            LaserData.HD = 0;

            // The form is kept in Globals.frmMain as well as passed to Application.Run, which
            // blocks until that form closes.
            Globals.frmMain = new frmMain();
            Application.Run(Globals.frmMain);
        }

        private static void InitGlobals()
        {
            Globals.License = "";
            LaserData.Grads = false;
            LaserData.Meters = false;
            Globals.Beep = true;
            // Index 1, so CameraResolutions must hold at least two entries or this throws.
            Globals.PhotoSize = Globals.Reference.CameraResolutions[1];
            Globals.PlotLabels = true;
            // Every number and boolean in the settings line is written and parsed with this en-US
            // culture, so a decimal such as 5.5 keeps its point on machines whose regional format
            // uses a comma.
            Globals.USA = new CultureInfo("en-US");

            LaserData.CommPort = "COM1";
            LaserData.InstHT = 5.5;
            LaserData.OriginHeight = 0;
            LaserData.TargetHT = 0;
            LaserData.TraverseTH = 5.5;
            // The default data folder lies under the user's Documents folder. The folder created
            // below is this default one; a different InitDir read from the registry afterwards is
            // not created by this method.
            Globals.DATA_DIR = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\FaceProfiler\Data\";

            //First run this computer?

            if (!Directory.Exists(Globals.DATA_DIR))
            {
                Directory.CreateDirectory(Globals.DATA_DIR);
            }

            //Get data directory from registry

            try
            {
                // CreateSubKey opens the key or creates it. GetValue falls back to the default
                // path when InitDir is absent, so a first start ends with the default folder.
                RegistryKey rkLocation = Registry.CurrentUser.CreateSubKey(Globals.REGISTRY_PATH);
                Globals.DATA_DIR = (String)rkLocation.GetValue("InitDir", 
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\FaceProfiler\Data\");
                rkLocation.Close();
            }
            catch
            {
                // A registry failure leaves the default folder in place instead of stopping
                // startup.
                Globals.DATA_DIR = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\FaceProfiler\Data\";
            }

            // Writes the chosen folder back to the registry, so InitDir exists after the first
            // start.
            SaveCurrentDirectoryToRegistry();

            // The error log and the temporary image stay under Documents even when DATA_DIR points
            // elsewhere.
            Globals.ERROR_LOG = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\FaceProfiler\ErrorLog.xml";

            Globals.IMAGE_FILE = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                @"\FaceProfiler\Data\tmp.bmp";

            // This name differs from the FPDHsettings.cyvonex file the read and save methods use.
            Globals.SETTINGS_FILE = Globals.DATA_DIR + "FPsettings.cyvonex";
        }

        /// <summary>
        /// Reads setings from text file
        /// </summary>
        public static void ReadAppSettings()
        {
            try
            {
                // Only the first line is read. It must hold 18 fields separated by '|', in the
                // order that SaveAppSettings writes them.
                StreamReader sr = new StreamReader(Globals.DATA_DIR + "FPDHsettings.cyvonex");
                String fStr = sr.ReadLine();
                String[] A;
                sr.Close();

                // Fewer than 18 fields raises IndexOutOfRangeException, and a malformed boolean or
                // number raises FormatException; both end in the message box. Fields assigned
                // before the failure keep their file values, and the rest keep the InitGlobals
                // defaults.
                A = fStr.Split(new Char[] { '|' });
                LaserData.CommPort = A[0];
                LaserData.Grads = Boolean.Parse(A[1]);
                LaserData.Meters = Boolean.Parse(A[2]);
                LaserData.InstHT = Double.Parse(A[3], Globals.USA);
                LaserData.TargetHT = Double.Parse(A[4], Globals.USA);
                // The license text is stored as a plain field, so a '|' inside it would shift
                // every later field by one.
                Globals.License = A[5];
                Globals.bProfileNote = Boolean.Parse(A[6]);
                Globals.bOriginCoords = Boolean.Parse(A[7]);
                Globals.bPlotFloorShots = Boolean.Parse(A[8]);
                Globals.DrillAngle = Double.Parse(A[9], Globals.USA);
                Globals.DrillAngleIncrement = Double.Parse(A[10], Globals.USA);
                Globals.DrillOffset = Double.Parse(A[11], Globals.USA);
                Globals.MaxDrillAngle = Double.Parse(A[12], Globals.USA);
                Globals.DefaultStemDepth = Double.Parse(A[13], Globals.USA);
                Globals.bFixedMin = Boolean.Parse(A[14]);
                Globals.bFixedOpt = Boolean.Parse(A[15]);
                Globals.FixedMinBurden = Double.Parse(A[16], Globals.USA);
                Globals.FixedOptBurden = Double.Parse(A[17], Globals.USA);

            }
            catch (Exception ex)
            {
                MessageBox.Show("ReadAppSettings:\n" + ex.Message);
            }

        }

        /// <summary>
        /// Saves settings to text file
        /// </summary>
        public static void SaveAppSettings()
        {
            // The registry copy of DATA_DIR is refreshed on every save.
            SaveCurrentDirectoryToRegistry();
            String writeStr = "";
            StreamWriter sr = null;
            // Field positions must match the indexes 0 to 17 in ReadAppSettings. Booleans are
            // written as "True" or "False", which Boolean.Parse reads back.
            writeStr = LaserData.CommPort + "|" +
                LaserData.Grads.ToString(Globals.USA) + "|" +
                LaserData.Meters.ToString(Globals.USA) + "|" +
                LaserData.InstHT.ToString("G", Globals.USA) + "|" +
                LaserData.TargetHT.ToString("G", Globals.USA) + "|" +
                Globals.License + "|" +
                Globals.bProfileNote.ToString(Globals.USA) + "|" +
                Globals.bOriginCoords.ToString(Globals.USA) + "|" +
                Globals.bPlotFloorShots.ToString(Globals.USA) + "|" +
                Globals.DrillAngle.ToString("G", Globals.USA) + "|" +
                Globals.DrillAngleIncrement.ToString("G", Globals.USA) + "|" +
                Globals.DrillOffset.ToString("G", Globals.USA) + "|" +
                Globals.MaxDrillAngle.ToString("G", Globals.USA) + "|" +
                Globals.DefaultStemDepth.ToString("G", Globals.USA) + "|" +
                Globals.bFixedMin.ToString(Globals.USA) + "|" +
                Globals.bFixedOpt.ToString(Globals.USA) + "|" +
                Globals.FixedMinBurden.ToString(Globals.USA) + "|" +
                Globals.FixedOptBurden.ToString(Globals.USA);

            // The file is overwritten. Nothing here catches I/O errors, so they reach the caller.
            sr = new StreamWriter(Globals.DATA_DIR + "FPDHsettings.cyvonex");
            sr.WriteLine(writeStr);
            sr.Close();
        }

        /// <summary>
        /// Saves current directory to registry to preserve
        /// user location choices between sessions
        /// </summary>
        public static void SaveCurrentDirectoryToRegistry()
        {
            try
            {
                RegistryKey rkLocation = Registry.CurrentUser.CreateSubKey(Globals.REGISTRY_PATH);
                rkLocation.SetValue("InitDir", Globals.DATA_DIR);
                rkLocation.Close();
            }
            catch (Exception ex)
            {
                // A registry write failure is only logged; the user sees no message.
                ErrorRecorder.LogError(ex, "SaveCurrentDirectoryToRegistry");
            }
        }

        /// <summary>
        /// Version number text
        /// </summary>
        /// <returns></returns>
        public static String VersionString()
        {
            int majorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
            return (majorVersion).ToString() + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
        }
    }
}
