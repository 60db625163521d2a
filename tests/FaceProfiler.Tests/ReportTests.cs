/*
 * Checks report output by saving each report type to files and by printing reports and plots.
 * Saving is judged by the file names that appear in the job's REPORT_DIR. Printing is judged by
 * counting page objects in the new PDF files that appear in the folder named by the PDF_DIR
 * environment variable. Both start from SelectAllProfiles, which opens Quarry.fp and ticks its
 * three profiles on the reports screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using FaceProfiler;
using Xunit;

namespace FaceProfiler.Tests
{
    [Collection("Program")]
    public class ReportTests
    {
        /// <summary>Opens Quarry.fp and ticks every profile on the reports screen.</summary>
        private static void SelectAllProfiles()
        {
            App.OpenJob("Quarry.fp");
            App.Ui(() =>
            {
                // The reports screen is reached through the drill-hole menu of the open job, and
                // btnChkAll then ticks every profile listed there.
                App.Click(App.Field<Control>(App.Main.DrillHoleMenu, "btnReports"));
                App.Click(App.Field<Control>(App.Main.Reports, "btnChkAll"));
            });
        }

        [Fact]
        public void SaveAs_WritesTheFilesOfEachReportType()
        {
            App.Reset();
            SelectAllProfiles();
            App.Ui(() => App.Click(App.Field<Control>(App.Main.Reports, "btnSaveAs")));
            fcRefDataCombo types = App.Field<fcRefDataCombo>(App.Main.SaveReport, "cboReportType");
            string dir = Globals.REPORT_DIR;
            // Plot names join the typed name "R" with each hole and profile, so the three profiles
            // give three plot files.
            string[] plots = { "R Drill Hole 1  Profile 1.png", "R Drill Hole 1  Profile 2.png", "R Drill Hole 2  Profile 1.png" };
            Dictionary<int, string[]> expected = new Dictionary<int, string[]>
            {
                { 1, new[] { "R_Job_Report.txt" } },
                { 2, new[] { "R_Job_Report.csv" } },
                { 3, new[] { "R_Profile_List.txt" } },
                { 4, new[] { "R_Profile_List.csv" } },
                { 5, plots },
                { 6, plots.Select(p => p.Replace(".png", "_Summary.png")).ToArray() },
                { 7, new[] { "R_XY.png" } },
            };
            // Type code 8 writes the files of every other type at once, so its expectation is the
            // union of the lists for codes 1 to 7.
            expected[8] = expected.Values.SelectMany(f => f).ToArray();

            for (int i = 0; i < types.Items.Count; i++)
            {
                // Emptying the folder before each type keeps one type's files from being counted
                // under the next.
                foreach (string f in Directory.GetFiles(dir))
                    File.Delete(f);
                List<string> boxes = App.Answering(DialogResult.OK, () =>
                {
                    // Selecting the type inside the answered block catches any box the change
                    // raises; each save must show exactly one TXT_FILESAVED box.
                    types.SelectedIndex = i;
                    App.Field<TextBox>(App.Main.SaveReport, "txtReportFile").Text = "R";
                    App.Click(App.Field<Control>(App.Main.SaveReport, "btnSave"));
                });
                Assert.Equal(new[] { Strings.TXT_FILESAVED }, boxes);
                string[] written = Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f).ToArray();
                // The expectation is looked up by the selected type's Code, not by its list index,
                // so the combo's order does not matter.
                Assert.Equal(expected[types.ReportType.Code].OrderBy(f => f), written);
            }
            // The text job report must also carry its burden values section.
            Assert.Contains("Burden values:", File.ReadAllText(dir + "R_Job_Report.txt"));
        }
    
        /// <summary>
        /// Runs a print with its dialog answered as given, and returns the page count of the PDF
        /// the stand-in printer writes (0 when none comes).
        /// </summary>
        private static int PrintedPages(DialogResult answer, Action print)
        {
            // Only PDF files that are new since before the print are counted, so files left from
            // earlier prints do not count.
            string dir = Environment.GetEnvironmentVariable("PDF_DIR");
            Directory.CreateDirectory(dir);
            HashSet<string> before = new HashSet<string>(Directory.GetFiles(dir));
            App.Answering(answer, print);
            // An OK print may take up to 60 seconds to appear; after Cancel, a 3-second wait with
            // no file is taken as nothing printed, giving 0.
            DateTime end = DateTime.Now.AddSeconds(answer == DialogResult.OK ? 60 : 3);
            while (DateTime.Now < end)
            {
                string pdf = Directory.GetFiles(dir).FirstOrDefault(f => !before.Contains(f));
                if (pdf != null)
                {
                    // The one-second pause gives the printer time to finish writing the file
                    // before it is read.
                    Thread.Sleep(1000);
                    // Pages are counted as "/Type /Page" followed by anything but "s", which
                    // excludes the PDF's /Pages tree node.
                    return Regex.Matches(File.ReadAllText(pdf), @"/Type\s*/Page[^s]").Count;
                }
                Thread.Sleep(200);
            }
            return 0;
        }

        [Fact]
        public void Print_EachReportGivesItsPages()
        {
            App.Reset();
            SelectAllProfiles();
            App.Ui(() =>
            {
                App.Click(App.Field<Control>(App.Main.Reports, "btnClearAll"));
                ListView lv = App.Field<ListView>(App.Main.Reports, "LV");
                // After clearing, only the first two profiles are ticked, so the profile summary
                // prints two pages.
                lv.Items[0].Checked = lv.Items[1].Checked = true;
                App.Click(App.Field<Control>(App.Main.Reports, "btnPrint"));
            });
            ComboBox types = App.Field<ComboBox>(App.Main.PrintReport, "cboReportType");
            Control print = App.Field<Control>(App.Main.PrintReport, "btnPrint");
            // Job report, profile list, profile summary (a page a profile), XY map.
            int[] expected = { 4, 1, 2, 1 };
            for (int i = 0; i < expected.Length; i++)
            {
                // The same print screen is reused for each pass, changing only the report type by
                // index in the order of expected.
                App.Ui(() => types.SelectedIndex = i);
                Assert.Equal(expected[i], PrintedPages(DialogResult.OK, () => App.Click(print)));
            }

            // The depth-burden plot and table print from their own screens, one page each for the
            // single open profile.
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            App.Ui(() => App.Handler(App.Main, "tsbPlot_Click"));
            Assert.Equal(1, PrintedPages(DialogResult.OK, () => App.Click(App.Field<Control>(App.Main.DepthBurdenPlot, "btnPrint"))));
            App.Ui(() => App.Handler(App.Main, "tsbTable_Click"));
            Assert.Equal(1, PrintedPages(DialogResult.OK, () => App.Click(App.Field<Control>(App.Main.DepthBurdenTable, "btnPrint"))));
        }

        [Fact]
        public void Print_JobReportWithShotTableTakesMorePages_AndCancelPrintsNothing()
        {
            App.Reset();
            SelectAllProfiles();
            App.Ui(() => App.Click(App.Field<Control>(App.Main.Reports, "btnPrint")));
            Control print = App.Field<Control>(App.Main.PrintReport, "btnPrint");
            CheckBox shots = App.Field<CheckBox>(App.Main.PrintReport, "chkPrintShotTable");

            // A cancelled print dialog must produce no PDF within the short wait.
            Assert.Equal(0, PrintedPages(DialogResult.Cancel, () => App.Click(print)));
            int without = PrintedPages(DialogResult.OK, () => App.Click(print));
            App.Ui(() => shots.Checked = true);
            int with = PrintedPages(DialogResult.OK, () => App.Click(print));
            // Ticking chkPrintShotTable adds the shot table to the job report, so it must take
            // more pages than the plain report printed just before.
            Assert.True(with > without, with + " pages with the shot table, " + without + " without");
        }
    }
}
