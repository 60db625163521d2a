/*
 * Drives the running program through its job-level screens. Each test checks both the state held
 * in Globals and what reaches the job file on disk. Each starts from App.Reset, opens a job or
 * profile, then acts through click handlers or through controls fetched by name. Where a change
 * must persist, Quarry.fp is read back with clsJob.ReadJob, so a value held only in memory would
 * fail. Message boxes are answered through App.Answering, and the prompt texts it returns are
 * compared to the expected Strings entries.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FaceProfiler;
using Xunit;

namespace FaceProfiler.Tests
{
    /// <summary>
    /// xUnit runs classes of the same "Program" collection one after another, never in parallel,
    /// which is needed because every test drives the one shared Globals and App.Main.
    /// </summary>
    [Collection("Program")]
    public class JobTests
    {
        [Fact]
        public void ShotTable_DeleteRemovesTheShotFromTableProfileAndFile()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            App.Ui(() => App.Main.mnuUtilitiesShotTable_Click(null, EventArgs.Empty));
            DataGridView dg = App.Field<DataGridView>(App.Main.ShotTable, "DG");
            int rows = App.Ui(() => dg.Rows.Count);
            // The shot is found by its point number in the first cell rather than by a fixed row
            // index, so the test holds whatever order the table lists shots in.
            int row = App.Ui(() => dg.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "4").Index);

            Control delete = App.Field<Control>(App.Main.ShotTable, "btnDelete");
            var boxes = App.Answering(DialogResult.OK, () =>
            {
                // Setting the current cell and raising DG_CellClick by hand selects the row as a
                // user click would; the delete button then acts on that selection.
                dg.CurrentCell = dg.Rows[row].Cells[0];
                App.Handler(App.Main.ShotTable, "DG_CellClick", new DataGridViewCellEventArgs(0, row));
                App.Click(delete);
            });

            Assert.Equal(new[] { Strings.QRY_DELETESHOT }, boxes);
            // The row after it can be the toe, which is never deleted: the button waits for a click.
            Assert.False(App.Ui(() => delete.Visible));
            Assert.Equal(rows - 1, App.Ui(() => dg.Rows.Count));
            Assert.DoesNotContain(Globals.Profile.Shots.Cast<clsShot>(), s => s.PointIdx == 4);
            App.Ui(() => App.Click(App.Field<Control>(App.Main.ShotTable, "btnReturn")));
            // Quarry.fp's hole 1, profile 1 holds points 1 to 5, so after deleting point 4 and
            // returning, 4 shots remain.
            Assert.Equal(4, Globals.Profile.Shots.Count);
            // Reading the file back proves the deletion was written, leaving points 1, 2, 3 and 5.
            App.Ui(() => clsJob.ReadJob("Quarry.fp"));
            Assert.Equal(new[] { 1, 2, 3, 5 }, Globals.Job.DrillHoles[1].Profiles[1].Shots.Cast<clsShot>().Select(s => s.PointIdx).OrderBy(i => i));

            // The drill shot's row deletes the profile's drill shot.
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "2");
            App.Ui(() => App.Main.mnuUtilitiesShotTable_Click(null, EventArgs.Empty));
            // Point 7 is hole 1, profile 2's drill shot; deleting its row must leave DrillShot
            // null both in memory and in the re-read file.
            row = App.Ui(() => dg.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "7").Index);
            boxes = App.Answering(DialogResult.OK, () =>
            {
                dg.CurrentCell = dg.Rows[row].Cells[0];
                App.Handler(App.Main.ShotTable, "DG_CellClick", new DataGridViewCellEventArgs(0, row));
                App.Click(delete);
            });
            Assert.Equal(new[] { Strings.QRY_DELETESHOT }, boxes);
            Assert.Null(Globals.Profile.DrillShot);
            App.Ui(() => clsJob.ReadJob("Quarry.fp"));
            Assert.Null(Globals.Job.DrillHoles[1].Profiles[2].DrillShot);
        }

        [Fact]
        public void DeleteAllReports_DeletesReportFilesOnlyWhenConfirmed()
        {
            App.Reset();
            // Reports live under the user's Personal folder in FaceProfiler, with a subfolder per
            // job; one report is planted at the top level and two in Quarry's folder.
            string baseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "FaceProfiler");
            Directory.CreateDirectory(Path.Combine(baseDir, "Quarry"));
            string[] reports = { Path.Combine(baseDir, "all.csv"), Path.Combine(baseDir, "Quarry", "R_Job_Report.txt"),
                                 Path.Combine(baseDir, "Quarry", "R_XY.png") };
            foreach (string f in reports)
                File.WriteAllText(f, "report");
            // ErrorLog.xml is not a report and must survive the deletion.
            File.WriteAllText(Path.Combine(baseDir, "ErrorLog.xml"), "<log/>");

            // Cancel still shows the single confirmation prompt but leaves every report in place.
            Assert.Equal(new[] { Strings.QRY_DELETEALLREPORTS },
                App.Answering(DialogResult.Cancel, () => App.Main.mnuUtilitiesDeleteReports_Click(null, EventArgs.Empty)));
            Assert.All(reports, f => Assert.True(File.Exists(f)));

            App.Answering(DialogResult.OK, () => App.Main.mnuUtilitiesDeleteReports_Click(null, EventArgs.Empty));
            Assert.All(reports, f => Assert.False(File.Exists(f)));
            Assert.True(File.Exists(Path.Combine(baseDir, "ErrorLog.xml")));
            // The job files are not touched: both jobs are still listed.
            Assert.Equal(2, App.Ui(() => clsJob.JobNames()).Count);
        }

        [Fact]
        public void Settings_AreBackAfterExitAndANewStart()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            App.Ui(() =>
            {
                App.Main.mnuCalcDHfixed_Click(null, EventArgs.Empty);
                App.Field<TextBox>(App.Main.CalcFixedAngle, "txtDrillIncrement").Text = "2.5";
                App.Click(App.Field<Control>(App.Main.CalcFixedAngle, "btnEstimateFAOpt"));
            });
            // The drill offset is set straight on Globals, so finding it again after restart shows
            // the exit saves it from Globals rather than from a screen.
            Globals.DrillOffset = 12.5;
            // WaitForExit holds the test until the program has closed, so the next Reset does not
            // overlap it.
            App.Ui(() => App.Main.mnuMenuExit_Click(null, EventArgs.Empty));
            App.WaitForExit();

            // A new process starts with the field's own value.
            Globals.DrillAngleIncrement = 5;
            // The 5 just put in memory must be replaced on start by the saved 2.5, which the box
            // shows to two places as "2.50".
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            App.Ui(() => App.Main.mnuCalcDHfixed_Click(null, EventArgs.Empty));
            Assert.Equal("2.50", App.Field<TextBox>(App.Main.CalcFixedAngle, "txtDrillIncrement").Text);

            // A machine whose numbers take a decimal comma reads the saved drill offset alike.
            App.Ui(() => App.Main.mnuMenuExit_Click(null, EventArgs.Empty));
            App.WaitForExit();
            Globals.DrillOffset = 0;
            // DefaultThreadCurrentCulture applies to threads that have not set their own culture,
            // so the restarted program parses and formats under de-DE, with a decimal comma.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try
            {
                App.Reset();
                Assert.Equal(12.5, Globals.DrillOffset);
                // There the value boxes read back the numbers they show: the face's 18.2 degrees
                // snap to the step of 2.50.
                App.OpenProfile("Quarry.fp", "1", "1");
                // An empty list means no error box: the value boxes parse their own
                // comma-formatted text. 18.2 lies 0.7 from 17.5 and 1.8 from 20, so the step of
                // 2.50 picks 17.5.
                Assert.Empty(App.Answering(DialogResult.OK, () =>
                {
                    App.Main.mnuCalcDHfixed_Click(null, EventArgs.Empty);
                    App.Click(App.Field<Control>(App.Main.CalcFixedAngle, "btnEstimateFAOpt"));
                }));
                Assert.Equal(17.5, Globals.Profile.DrillAngle);
            }
            finally
            {
                // Clearing the culture and stopping the program in finally keeps later tests in
                // the collection from starting under de-DE, even after a failed assertion.
                CultureInfo.DefaultThreadCurrentCulture = null;
                App.Stop();
            }
        }

        [Fact]
        public void JobList_AndCaptions_ShowThePlainJobName()
        {
            App.Reset();
            // Each entry shows the job's file name and its drill-hole count.
            Assert.Equal(new[] { "Bench5.fprd: 2 Drill Holes", "Quarry.fp: 2 Drill Holes" }, App.Ui(() => clsJob.JobNames()));
            App.OpenJob("Quarry.fp");
            // The job's Name drops the file extension, while the caption checked below keeps the
            // full file name.
            Assert.Equal("Quarry", Globals.Job.Name);
            // Listing the jobs again reads every file, and keeps the open job.
            clsJob open = Globals.Job;
            // tsbOpen_Click lists the jobs again; Assert.Same requires the very same job object,
            // not a copy read back from the file.
            App.Ui(() => App.Handler(App.Main, "tsbOpen_Click"));
            Assert.Same(open, Globals.Job);
            Assert.Equal(Strings.CAP_JOB + " Quarry.fp", App.Main.DrillHoleMenu.lblControlCaption.Text);
            // REPORT_DIR ends in a folder named after the job with a trailing separator, so a file
            // name can be appended to it directly, as ReportTests does.
            Assert.EndsWith(Path.DirectorySeparatorChar + "Quarry" + Path.DirectorySeparatorChar, Globals.REPORT_DIR);
        }
    }
}
