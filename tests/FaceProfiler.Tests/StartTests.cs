/*
 * Tests that drive the running application through the App helper: starting it, opening jobs from
 * a .fp and a .fprd file, plotting a profile and building its coordinate table. Each test first
 * calls App.Stop/Start or App.Reset, because the open job and profile live in the shared Globals
 * and would otherwise carry over from an earlier test. Reads of control state go through App.Ui.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FaceProfiler;
using Xunit;

namespace FaceProfiler.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so tests sharing the single
    /// application instance never overlap.
    /// </summary>
    [Collection("Program")]
    public class StartTests
    {
        [Fact]
        public void Start_ShowsTheStartScreenWithTheMenusInEnglish()
        {
            // Stopping first makes Start show a fresh start screen instead of whatever an earlier
            // test left open.
            App.Stop();
            App.Start();
            // The expected caption comes from the resx file, so the test checks the English
            // resource text without repeating it in code.
            XDocument resx = XDocument.Load(System.IO.Path.Combine(App.TestDir, "localstrings.resx"));
            string text = resx.Root.Elements("data").First(d => (string)d.Attribute("name") == "MNU_UTILITIES").Element("value").Value;

            Assert.Same(App.Main.MainMenu, App.Main.CurrentControl);
            Assert.True(App.Ui(() => App.Main.MainMenu.Visible));
            // Items[2] is the third top-level entry of the menu strip.
            Assert.Equal(text, App.Main.MainMenuStrip.Items[2].Text);
            Assert.Equal(Strings.APP_TITLE, App.Main.MainMenu.lblControlCaption.Text);
            // No message box was left open by the start.
            Assert.Single(App.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray()));
        }

        [Fact]
        public void OpenJob_ReadsTheHolesProfilesAndShotsOfBothFileKinds()
        {
            App.Reset();
            App.OpenJob("Quarry.fp");
            Assert.True(App.Main.DrillHoleMenu.Visible);
            Assert.Equal(new[] { "1", "2" }, App.Field<ListBox>(App.Main.DrillHoleMenu, "LB").Items.Cast<string>());
            clsDrillHole hole = Globals.Job.DrillHoles[1];
            Assert.Equal(2, hole.Profiles.Count);
            Assert.Equal(5, hole.Profiles[1].Shots.Count);
            Assert.Equal(1, hole.Profiles[1].FloorShots.Count);
            Assert.Equal(115, hole.Profiles[1].Crest.Z);
            Assert.Equal(6, hole.Profiles[2].Shots.Count);
            Assert.Equal(44, hole.Profiles[2].DrillShot.Y);

            App.Reset();
            App.OpenJob("Bench5.fprd");
            Assert.Equal("Bench5", Globals.Job.Name);
            Assert.Equal(2, Globals.Job.DrillHoles.Count);
            clsProfile p = Globals.Job.DrillHoles[1].Profiles[1];
            Assert.Equal("Drill Hole 10", Globals.Job.DrillHoles[1].Name);
            Assert.Equal(4, p.Shots.Count);
            Assert.Equal(62, p.Crest.Z);
            Assert.Equal(50, p.Toe.Z);

            // A listed job whose file can no longer be read is not opened.
            App.Reset();
            App.Ui(() => App.Click(App.Field<Control>(App.Main.MainMenu, "btnOpen")));
            // The file is corrupted only after the jobs list is shown, so the list still offers
            // the job but reading it fails.
            System.IO.File.WriteAllText(Globals.DATA_DIR + "Quarry.fp", "Not a job");
            ListBox jobs = App.Field<ListBox>(App.Main.JobsMenu, "LB");
            // Answering presses OK on each message box and returns their texts, so exactly one
            // box, the invalid-file error, must appear.
            Assert.Equal(new[] { Strings.ERR_INVALIDJOBFILE }, App.Answering(DialogResult.OK, () =>
            {
                jobs.SelectedIndex = 1;
                App.Click(App.Field<Control>(App.Main.JobsMenu, "btnJobAction"));
            }));
            Assert.True(App.Main.JobsMenu.Visible);
        }

        [Fact]
        public void ShowProfile_PlotsEveryShotInsideThePicture()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "2");
            Assert.Same(App.Main.ShowProfile, App.Main.CurrentControl);
            System.Drawing.Image plot = App.Field<PictureBox>(App.Main.ShowProfile, "PB").Image;
            foreach (clsShot s in Globals.Profile.Shots)
            {
                // InRange is inclusive, so each shot must fall on a pixel from 0 to Width-1 and
                // from 0 to Height-1.
                Assert.InRange(s.PixelX, 0, plot.Width - 1);
                Assert.InRange(s.PixelY, 0, plot.Height - 1);
            }
            Assert.NotEqual(Globals.Profile.Crest.PixelY, Globals.Profile.Toe.PixelY);
        }

        [Fact]
        public void CoordinateTable_ListsDrillFaceAndFloorShots()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            App.Ui(() => App.Main.mnuCoordinateTable_Click(null, System.EventArgs.Empty));
            System.Data.DataTable t = App.Main.gds.Tables["Coords"];
            // The rows are checked in display order, not point order: shots 2 to 5, then 1, then
            // 6.
            Assert.Equal(new[] { "2", "3", "4", "5", "1", "6" }, t.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Idx"]));
            Assert.Equal("5060.00", t.Rows[0]["Y"]);
            Assert.Equal("115.00", t.Rows[0]["Z"]);
            Assert.Equal("99.50", t.Rows[5]["Z"]);

            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "2");
            App.Ui(() => App.Main.mnuCoordinateTable_Click(null, System.EventArgs.Empty));
            // t still refers to the table fetched for profile 1, so these checks pass only if the
            // command refills that same table. Profile 2 has 6 shots plus its drill shot, which
            // gives 7 rows with the drill shot first.
            Assert.Equal("7", t.Rows[0]["Idx"]);
            Assert.Equal("Collar", t.Rows[0]["Note"]);
            Assert.Equal(7, t.Rows.Count);
        }
    }
}
