/*
 * Shared helpers: version and date strings, numeric parsing and formatting, padding, file-name
 * cleanup, licensing checks built on device identity from native calls, and playback of embedded
 * sounds. The outer serial-number path runs GetDeviceID, then SerialNumberString, SerialNumber and
 * ValidateKey. The nested Licensing class is a second path: ReadID hashes the application title
 * with the device unique ID, and its ValidateKey compares a key against that number. Sounds keeps
 * one shared dictionary that InitSounds fills and Play reads, so InitSounds must run first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace FaceProfiler
{
    public static class Utilities
    {
        private const int ERROR_NOT_SUPPORTED = 50;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        public static int METHOD_BUFFERED = 0;
        public static int FILE_ANY_ACCESS = 0;
        public static int FILE_DEVICE_HAL = 0x101;

        /// <summary>
        /// Packs the control code in the usual Windows CTL_CODE layout: device type shifted 16
        /// bits, access 14, function 2, method 0. That gives 0x01010000 | 0x54 = 0x01010054.
        /// </summary>
        public static int IOCTL_HAL_GET_DEVICEID =
              FILE_DEVICE_HAL * 0x10000 |
              FILE_ANY_ACCESS * 0x4000 |
              21 * 0x4 | METHOD_BUFFERED;

       
        /// <summary>
        /// Imported from CoreDll.dll. Where that library cannot be loaded, the call throws instead
        /// of returning false, and callers must catch it.
        /// </summary>
        [DllImport("CoreDll.dll", EntryPoint = "KernelIoControl", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf,
        int nInBufSize, byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned);

        /// <summary>
        /// Returns the Path of the application, ending with a backslash
        /// </summary>
        public static String AppPath
        {
            get
            {
                return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\";
            }
        }

        /// <summary>
        /// Returns the Application Name without version number, etc.
        /// </summary>
        public static String AssemblyString
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            }
        }

        /// <summary>
        /// Returns the current date and time
        /// </summary>
        public static String DateString
        {
            get
            {
                DateTime dt = DateTime.Now;
                return dt.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            }
        }

        /// <summary>
        /// Returns the version of the app in dotted form without build number
        /// </summary>
        public static String VersionString
        {
            get
            {
                String s;
                Int32 b;
                Int32 majorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
                s = majorVersion.ToString() + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
                b = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;
                // The build part is appended only when positive: version 1.4.0 gives "1.4", and
                // 1.4.7 gives "1.4.7".
                if (b > 0) s = s + "." + b.ToString();
                return s;
            }
        }

        public static Boolean IsNumeric(String text)
        {
            try
            {
                // Parses with Globals.USA, the format the value boxes write; a null or unparsable
                // input returns false.
                Double.Parse(text, Globals.USA);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the last six digits of the SerialNumber as a Long
        /// </summary>
        /// <returns></returns>
        public static Int64 SerialNumber()
        {
            Char cX;
            Int64 lResult;
            Int32 i;
            String strSNString;
            String strRawSN;

            // Starts at the error sentinel. Every numeric character of the raw string is appended
            // after a leading "0", so "A1B2" becomes "012", which is 12. A string with no digits
            // leaves "0", and the sentinel is returned.
            lResult = ErrorRecorder.errSERIAL_NUMBER;
            try
            {
                strSNString = "0";
                strRawSN = SerialNumberString();
                for (i = 0; i < strRawSN.Length; i++)
                {
                    cX = strRawSN[i];
                    if (Char.IsNumber(cX))
                    {
                        strSNString = strSNString + cX;
                    }
                }
                if (strSNString != "0")
                {
                    lResult = Convert.ToInt64(strSNString);
                }
            }
            catch
            {
                // Any conversion failure shows a message and returns the sentinel, so callers only
                // need to compare against it.
                MessageBox.Show("SN Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
     MessageBoxDefaultButton.Button1);
                lResult = ErrorRecorder.errSERIAL_NUMBER;
            }
            return lResult;
        }

        /// <summary>
        /// returns a 12 character string representative of the 
        /// 11 character device ID of a Windows CE device
        /// </summary>
        /// <returns></returns>
        public static String SerialNumberString()
        {
            String strResult = "";
            String strID = "";
            Char[] chrDigits = "0123456789ABCDEF".ToCharArray();
            String strFinding = "";
            try
            {
                strID = Utilities.GetDeviceID(false);

                // The decimal form ends with '-' when the second ID part is empty. The loop then
                // walks back over up to 11 characters before the dash, keeping hexadecimal
                // characters and skipping spaces. An ID shorter than 12 characters makes Substring
                // throw, and the catch returns "".
                if (strID.EndsWith("-"))
                {

                    //All is well, get Sn from back

                    for (Int32 i = 1; i <= 11; i++)
                    {
                        strFinding = strID.Substring(strID.Length - i - 1, 1);
                        if ("0123456789ABCDEF".IndexOf(strFinding) > -1)
                        {
                            strResult = strFinding + strResult;
                        }
                    }
                }
                else
                {

                    //Get the hex values for the ID and do it again

                    strID = Utilities.GetDeviceID(true);
                    // The hex form keeps the first 12 characters that are hexadecimal digits, so a
                    // first ID part of at least 6 bytes supplies all of them. If that part is
                    // shorter, the dash is skipped and the remaining characters come from the
                    // second part.
                    for (Int32 i = 0; i <= 11; i++)
                    {
                        strFinding = strID.Substring(i, 1);
                        if ("0123456789ABCDEF".IndexOf(strFinding) > -1)
                        {
                            strResult += strFinding;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("SNS Default Error\n" + er.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                strResult = "";
            }
            return strResult;
        }

        /// <summary>
        /// Returns false if the license key is invalid; or true
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static Boolean ValidateKey(String Key)
        {
            Int32 i;
            Int64 lChk;
            Int64 lSN;
            String strTmp;

            // Keys shorter than six characters are rejected before the device is queried.
            if (Key.Length < 6)
            {
                return false;
            }

            lSN = SerialNumber();
            // A serial number equal to the sentinel means no device number could be read, so no
            // key can match.
            if (lSN == ErrorRecorder.errSERIAL_NUMBER)
            {
                return false;
            }

            if (CalcChecksum(Key.Substring(1, Key.Length - 2)) != Key.Substring(Key.Length - 1))
            {
                return false;
            }

            i = 4;
            strTmp = "";

            while ((Char.IsNumber(Key[i]) == true) && (i < Key.Length))
            {
                strTmp = strTmp + Key[i += 1];
                i++;
            }

            lChk = Convert.ToInt64("&H" + strTmp);
            // The decoded value minus 4, halved and truncated, must equal the device serial; for
            // example, 250 gives 123.
            lChk = (long)(((double)(lChk - 4)) / 2);

            if (lChk != lSN)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checksum for CE reg string
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        private static String CalcChecksum(String strInput)
        {
            Int32 sum;
            Int32 i;
            String strTmp;

            sum = 0;
            for (i = 0; i < strInput.Length; i++)
            {
                // XOR of the character codes. For example, "AB" gives 0x41 ^ 0x42 = 0x03,
                // formatted as "03". Characters above 0xFF can make the result longer than two
                // digits.
                sum = sum ^ strInput[i];
            }
            strTmp = sum.ToString("X2");
            if (strTmp.Length == 1)
            {
                strTmp = "0" + strTmp;
            }
            return strTmp;
        }

        #region "Device Serial Number Methods"

        /// <summary>
        /// The object returned by the function must have the 
        /// following structure. Notice that the size of the buffer
        /// must exceed dwDeviceSize + dwPresetIDOffset to accommodate
        /// storage for the raw device ID.
        /// </summary>
        /// <param name="ResultsAsHex"></param>
        /// <returns></returns>
        public static String GetDeviceID(Boolean ResultsAsHex)
        {
            Byte[] rbIn = new Byte[20];
            int rbInSize = rbIn.Length;
            int bufSize;
            int nReturned = 0;
            bool Done = false;
            int lastErr=0;
            int iUniqueID = 0;
            int iIDSize = 0;
            int iPresetID = 0;
            int iPresetIDSize = 0;
            StringBuilder sb = new StringBuilder();

            // The first four bytes carry the buffer size, 20, as the request header that the call
            // reads.
            Array.Copy(BitConverter.GetBytes(rbInSize), 0, rbIn, 0, 4);

            bufSize = 0;

            // Make sure request is supported

            while (!Done)
            {
                // The call repeats until it succeeds. On an insufficient buffer, the size written
                // back into the first four bytes is used to allocate a larger buffer, and the loop
                // retries. Any other error throws.
                if (!KernelIoControl(IOCTL_HAL_GET_DEVICEID,
                  IntPtr.Zero, 0, rbIn, rbInSize, ref bufSize))
                {
                    lastErr =Marshal.GetLastWin32Error();

                    switch (lastErr)
                    {
                        case ERROR_NOT_SUPPORTED:
                            throw new NotSupportedException(
                          "IOCTL_HAL_GET_DEVICEID is not supported on this device",
                          new Win32Exception(lastErr));
                        case ERROR_INSUFFICIENT_BUFFER:
                            {
                                // Expand buffer size to accomodate stuff

                                rbInSize = BitConverter.ToInt32(rbIn, 0);
                                rbIn = new Byte[rbInSize + 1];
                                Array.Copy(BitConverter.GetBytes(
                                  rbInSize), 0, rbIn, 0, 4);
                                break;
                            }
                        default:
                            throw new Win32Exception(lastErr, "Unexpected error");
                    }

                }
                else
                {
                    Done = true;
                }
            }

            // Get UniqueID and Preset IDs from buffer

            iUniqueID = BitConverter.ToInt32(rbIn, 4);
            iIDSize = BitConverter.ToInt32(rbIn, 8);
            iPresetID = BitConverter.ToInt32(rbIn, 12);
            iPresetIDSize = BitConverter.ToInt32(rbIn, 16);

            // In decimal mode each byte is written as its decimal number and a zero byte as "A".
            // For example, bytes 0x1F 0x00 give "31A", while hex mode gives "1F00".
            for (int i = iUniqueID; i <= iUniqueID + iIDSize - 1; i++)
            {
                if (ResultsAsHex)
                {
                    sb.Append(String.Format("{0:X2}", rbIn[i]));
                }
                else if (rbIn[i] > 0)
                {
                    sb.Append(rbIn[i]);
                }
                else
                {
                    sb.Append("A");
                }
            }

            sb.Append("-");

            for (int i = iPresetID; i <= iPresetID + iPresetIDSize- 1; i++)
            {
                if (ResultsAsHex)
                {
                    sb.Append(String.Format("{0:X2}", rbIn[i]));
                }
                else if (rbIn[i] > 0)
                {
                    sb.Append(rbIn[i]);
                }
                else
                {
                    // Zero bytes in the second part become spaces rather than "A", and
                    // SerialNumberString later skips them.
                    sb.Append(" ");
                }
            }
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Returns the position of the matching public static field in the array GetFields returns,
        /// not the enum's numeric value. An unknown name and the first field both return 0.
        /// </summary>
        public static long EnumParse(Type enumType, string Value)
        {
            System.Reflection.FieldInfo[] fieldInfo;
            Int32 i;

            fieldInfo = enumType.GetFields(System.Reflection.BindingFlags.Public |
                                           System.Reflection.BindingFlags.Static);

            for (i = 0; i <= fieldInfo.Length - 1; i++)
            {
                if (fieldInfo[i].Name == Value)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Formats a Double for String output
        /// </summary>
        /// <param name="value">Double value to format</param>
        /// <returns></returns>
        public static String FormatNum(Double value)
        {
            if (Double.IsNaN(value))
            {
                // NaN becomes "0.00". Other values use two fixed decimals in the current culture,
                // so 3.14159 gives "3.14".
                return "0.00";
            }
            else
            {
                return value.ToString("F2");
            }
        }

        /// <summary>
        /// Formats a Double for String output
        /// </summary>
        /// <param name="value">Double value to format</param>
        /// <param name="NumDecimals">Number of decimal places</param>
        /// <returns></returns>
        public static String FormatNum(Double value, Int32 NumDecimals)
        {
            if (Double.IsNaN(value))
            {
                // NaN becomes "0." followed by NumDecimals zeros; for example, 3 gives "0.000".
                return "0." + new string('0', NumDecimals);
            }
            else
            {
                return value.ToString("F" + NumDecimals.ToString());
            }

        }
        /// <summary>
        /// Current desktop mapping units
        /// </summary>
        /// <returns></returns>
        public static String UnitsString()
        {
            return Strings.TXT_UNITS + ": " + (LaserData.Meters ? Strings.OPT_METERS : Strings.OPT_FEET) +
                             ", " + (LaserData.Grads ? Strings.OPT_GRADS : Strings.OPT_DEGREES);
        }

        /// <summary>
        /// Used to create string with fixed decimal places
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="PadTarget"></param>
        /// <returns></returns>
        public static Int32 PadSize(double Value, Int32 PadTarget)
        {
            Int32 iRet;
            iRet = 0;

            // Negative values get one less pad width to leave room for the minus sign; for
            // example, PadTarget 8 gives 7 for -1.5.
            if (Value >= 0)
            {
                iRet = PadTarget;
            }
            else
            {
                iRet = PadTarget - 1;
            }
            return iRet;
        }

        /// <summary>
        /// This function pads a string out to TargetLen
        /// </summary>
        /// <param name="strX">String to pad</param>
        /// <param name="TargetLen">Length to end up with</param>
        /// <param name="FrontPad">true to pad spaces in front, false for spaces in back of string</param>
        /// <returns></returns>
        /// 
        public static String PadString(String strX, Int32 TargetLen, Boolean FrontPad)
        {
            if (FrontPad == true)
            {
                // Front padding prepends 80 spaces and keeps the last TargetLen characters: "42"
                // with 5 gives "   42". Longer strings are cut from the front.
                String strTmp = new String(' ', 80) + strX;

                return strTmp.Substring(strTmp.Length - TargetLen);
            }
            else
            {
                String strTmp = strX + new String(' ', 80);
                // Back padding returns TargetLen − 1 characters: "42" with 5 gives "42  ".
                // TargetLen must be at least 1 and no more than the string length plus 81.
                return strTmp.Substring(0, TargetLen - 1);
            }
        }

        /// <summary>
        /// Turns FileName from tree view into a file name that we
        /// can use without the String containing invalid characters
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        /// 
        public static String SanitizeString(String Result)
        {
            Int32 i;
            char[] Chrs = { '~', '`', '\\', '|', 'µ', '§', '¤' };

            // The count of 7 matches the length of Chrs; each listed character becomes '_'.
            for (i = 0; i < 7; i++)
            {
                Result = Result.Replace(Chrs[i], '_');
            }
            return Result;
        }


        public static class Licensing
        {
            /// <summary>
            /// ReadID returns this value as text on failure, and ValidateKey parses it back and
            /// compares it.
            /// </summary>
            private const Int64 errSERIAL_NUMBER = 10024700L;
            private static readonly Char[] digits =
               { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

            [DllImport("coredll.dll", EntryPoint = "GetDeviceUniqueID")]
            private static extern Int32 GetDeviceUniqueID([In, Out] byte[] appdata, Int32 cbApplictionData,
            Int32 dwDeviceIDVersion, [In, Out] byte[] deviceIDOuput, out UInt32 pcbDeviceIDOutput);

            // Use the DeviceUniqueID to derive the licensing string
            public static String ReadID()
            {
                try
                {
                    String s;

                    s = Strings.APP_TITLE;

                    // The title is forced to exactly 12 characters: "ABCDEFGH" becomes
                    // "ABCDEFGH1234", and longer titles are cut. A title under 3 characters would
                    // need more than the 9 padding characters, so Substring throws and the
                    // sentinel is returned.
                    if (s.Length < 12)
                    {
                        s = s + "123456789".Substring(0, 12 - s.Length);
                    }

                    if (s.Length > 12)
                    {
                        s = s.Substring(0, 12);
                    }

                    byte[] _hwid = GetDeviceID(s);
                    StringBuilder sb = new StringBuilder();

                    for (int i = 0; i < _hwid.Length; i++)
                    {
                        // Each of the 20 bytes becomes two lowercase hex digits, and only the
                        // second is kept when it is 0–9. For example, 0x27 adds '7', while 0x3a
                        // adds nothing.
                        string hex = String.Format("{0:x2}", _hwid[i]);

                        if (Array.IndexOf(digits, hex[1]) > -1)
                        {
                            sb.Append(hex[1]);
                        }
                    }

                    return sb.ToString();
                }
                catch
                {
                    return errSERIAL_NUMBER.ToString();
                }
            }

            /// <summary>
            /// Returns false if the license key is invalid; or true
            /// </summary>
            /// <param name="Key"></param>
            /// <returns></returns>
            public static Boolean ValidateKey(String Key, Int32 product_code)
            {
                Int32 i;
                Int64 lChk;
                Int64 lSN;
                String LicValue;

                if (Key.Length < 6)
                {
                    ErrorRecorder.LogError(new Exception("KeyLength<6"), "ValidateKey");
                    return false;
                }

                LicValue = ReadID();
                // An empty ID string or one beyond the Int64 range makes Convert.ToInt64 throw,
                // and that exception leaves ValidateKey.
                lSN = Convert.ToInt64(LicValue);
                if (lSN == errSERIAL_NUMBER)
                {
                    ErrorRecorder.LogError(new Exception("errSERIAL_NUMBER"), "ValidateKey");
                    return false;
                }

                // The key's last two characters must equal CalcChecksum of everything before them.
                if (CalcChecksum(Key.Substring(0, Key.Length - 2)) !=
                    Key.Substring(Key.Length - 2, 2))
                {
                    ErrorRecorder.LogError(new Exception("Checksum"), "ValidateKey");
                    return false;
                }

                i = 3;
                LicValue = "";

                // Starting at index 3, each digit at position 3, 5, 7 and so on admits the
                // character after it. "KEY1A2Bx" collects "AB", and the 'x' at index 7 stops the
                // loop.
                while ((Char.IsNumber(Key[i]) == true) && (i < (Key.Length - 1)))
                {
                    LicValue = LicValue + Key[i + 1];
                    i += 2;
                }

                // The collected text is read as hex, Globals.ProductCode is subtracted, and the
                // result is halved by integer division. For example, "AB" = 171 with ProductCode 1
                // gives 85, which must equal the device number.
                lChk = Convert.ToInt64(LicValue, 16) - Globals.ProductCode;
                lChk = lChk / 2;

                if (lChk != lSN)
                {
                    ErrorRecorder.LogError(new Exception("lKey"), "ValidateKey");
                    return false;
                }

                return true;
            }

            // This method returns 20 bytes of device ID
            private static byte[] GetDeviceID(String AppString)
            {
                Int32 appDataSize;
                byte[] appData;
                uint deviceIDSize;
                byte[] deviceIDOutput;
                int i;

                appData = new byte[AppString.Length];
                for (i = 0; i < AppString.Length; i++)
                {
                    // Each character is cast to a byte, keeping its low 8 bits, to form the
                    // application data that is mixed into the ID.
                    appData[i] = (byte)(AppString[i]);
                }
                appDataSize = appData.Length;

                deviceIDOutput = new byte[20];
                deviceIDSize = 20;

                // Requests version 1 of the ID into a 20-byte output buffer and returns that
                // buffer.
                GetDeviceUniqueID(appData, appDataSize, 1, deviceIDOutput,
                                   out deviceIDSize);
                return deviceIDOutput;
            }

            /// <summary>
            /// Checksum for CE reg string
            /// </summary>
            /// <param name="strInput"></param>
            /// <returns></returns>
            public static String CalcChecksum(String strInput)
            {
                Int32 i;
                Int32 sum;
                String strTmp;

                sum = 0;
                for (i = 0; i < strInput.Length; i++)
                {
                    sum = sum ^ (char)(strInput[i]);
                }

                // Formats the XOR of all character codes as uppercase hex with at least two
                // digits.
                strTmp = String.Format("{0:X2}", sum);
                return strTmp;
            }
        }

        public static class Sounds
        {
            /// <summary>
            /// Maps each sound key to its resource stream. It stays null until InitSounds runs.
            /// </summary>
            public static Dictionary<String, UnmanagedMemoryStream> mSounds;

            public static void InitSounds()
            {
                System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();

                mSounds = new Dictionary<string, UnmanagedMemoryStream>();

                foreach (string s in a.GetManifestResourceNames())
                {
                    // Matches resource names ending in "wav" in any letter case.
                    if (s.ToLower().EndsWith("wav"))
                    {
                        UnmanagedMemoryStream ums = (UnmanagedMemoryStream)a.GetManifestResourceStream(s);

                        // The key drops the first 20 characters of the resource name. A shorter
                        // name throws, and two names that are equal after the cut make Add throw.
                        mSounds.Add(s.Substring(20), ums);
                    }
                }
            }

            public static void Play(String SoundName)
            {
                // An unknown name throws KeyNotFoundException. The shared stream is rewound
                // because each play reuses the same stream.
                UnmanagedMemoryStream ums = mSounds[SoundName];

                ums.Seek(0, SeekOrigin.Begin);

                System.Media.SoundPlayer sp = new System.Media.SoundPlayer(ums);
                sp.Play();
                sp.Dispose();
            }
        }
    }
}
