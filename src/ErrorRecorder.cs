/*
 * Keeps an XML error log at Globals.ERROR_LOG and shows user alerts. LogError reads the stored
 * list of ErrorRecord entries, keeps those younger than 30 days, appends one built from the given
 * exception and rewrites the whole file. Report shows a modal message box titled with the app
 * name. ErrorRecord is the serialized entry: it stores its time both as a tick count, used for the
 * age test, and as readable text.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FaceProfiler
{
    public static class ErrorRecorder
    {
        public static int errSERIAL_NUMBER;

        /// <summary>
        /// Runs once before the class is first used, leaving errSERIAL_NUMBER at 1.
        /// </summary>
        static ErrorRecorder()
        {
            errSERIAL_NUMBER = 1;
        }

        /// <summary>
        /// The whole log is read and rewritten on every call. Any exception along the way, such as
        /// a missing folder or malformed XML, falls into the empty catch, and the call returns
        /// without recording anything.
        /// </summary>
        public static void LogError(Exception ex, string source)
        {
            try {
                List<ErrorRecord> erl = new List<ErrorRecord>();
                List<ErrorRecord> erl_old = new List<ErrorRecord>();
                XmlSerializer ser = new XmlSerializer(erl.GetType());
                StreamReader sr;
                // With no file yet, erl_old stays empty and the new file holds only this error.
                if (File.Exists(Globals.ERROR_LOG)) {
                    using (sr = new StreamReader(Globals.ERROR_LOG)) {
                        erl_old = (List<ErrorRecord>)ser.Deserialize(sr);
                    }
                }
                // An entry is kept only if its stored ticks are later than this cutoff; one logged
                // 31 days ago falls before it and is dropped. A non-numeric ErrorDateTicks makes
                // Convert.ToInt64 throw, which abandons the whole write.
                DateTime dif = DateTime.Now.Subtract(new TimeSpan(30, 0, 0, 0)); // 30 days ago
                foreach (ErrorRecord er in erl_old) {
                    if (dif.Ticks < Convert.ToInt64(er.ErrorDateTicks)) {
                        erl.Add(er);
                    }
                }
                erl.Add(new ErrorRecord(ex, source));

                XmlWriterSettings xwSettings = new XmlWriterSettings();
                xwSettings.CloseOutput = true;
                // Writes UTF-16; the StreamReader above detects that from the byte order mark when
                // reading back.
                xwSettings.Encoding = System.Text.Encoding.Unicode;
                xwSettings.Indent = true;
                // Newlines inside values, such as in multi-line stack traces, are written as
                // character references so they are not normalized away on the next read.
                xwSettings.NewLineHandling = NewLineHandling.Entitize;
                using (XmlWriter writer = XmlWriter.Create(Globals.ERROR_LOG, xwSettings)) {
                    ser.Serialize(writer, erl);
                }
            } catch {
            }
        }

        public static void Report(string msg)
        {
            MessageBoxButtons btns = MessageBoxButtons.OK;
            MessageBoxIcon icns = MessageBoxIcon.Exclamation;
            MessageBoxDefaultButton dflt = MessageBoxDefaultButton.Button1;
            MessageBox.Show(msg, Globals.APP_TITLE, btns, icns, dflt);
        }
    }

    /// <summary>
    /// XmlSerializer needs the public parameterless constructor and the public get/set properties;
    /// when reading, it builds with the first constructor and then overwrites the properties from
    /// the file.
    /// </summary>
    public class ErrorRecord
    {
        public string ErrorDateTicks { get; set; }
        public string ErrorDate { get; set; }
        public string InnerExceptionMessage { get; set; }
        public string InnerExceptionStackTrace { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
        public string StackTrace { get; set; }

        public ErrorRecord()
        {
            InnerExceptionMessage = "";
            InnerExceptionStackTrace = "";
            Message = "";
            Source = "";
            StackTrace = "";
            DateTime tnow = DateTime.Now;
            // Kept as a string; LogError converts it back with Convert.ToInt64 for the 30-day
            // test.
            ErrorDateTicks = tnow.Ticks.ToString();
            ErrorDate = tnow.ToShortDateString() + " " + tnow.ToShortTimeString();
        }

        public ErrorRecord(Exception ex, string source)
        {
            DateTime tnow = DateTime.Now;
            ErrorDateTicks = tnow.Ticks.ToString();
            ErrorDate = tnow.ToShortDateString() + " " + tnow.ToShortTimeString();
            // Only one level of inner exception is recorded.
            if (ex.InnerException != null) {
                InnerExceptionMessage = ex.InnerException.Message;
                InnerExceptionStackTrace = ex.InnerException.StackTrace;
            } else {
                InnerExceptionMessage = "";
                InnerExceptionStackTrace = "";
            }
            Message = ex.Message;
            Source = source;
            StackTrace = ex.StackTrace;
        }
    }
}
