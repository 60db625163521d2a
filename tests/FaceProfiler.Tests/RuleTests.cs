/*
 * Checks rules the job data rests on. Writing Quarry.fp and reading it back must keep holes,
 * profiles, shots, floor shots, notes and burden-table notes. A profile's burden table must mark
 * its seam rows. Drill holes whose names carry a prefix must sort by number.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FaceProfiler;
using Xunit;

namespace FaceProfiler.Tests
{
    /// <summary>The rules the jobs rest on.</summary>
    [Collection("Program")]
    public class RuleTests
    {
        [Fact]
        public void JobFile_WrittenAndReadBack_KeepsHolesProfilesShotsAndBurdenNotes()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            // The burden notes are captured before the write so the round trip can be compared
            // entry by entry, in order.
            string[] notes = Globals.Profile.DB.Cast<clsDBEntry>().Select(e => e.Note).ToArray();
            Assert.Contains(notes, n => n.Contains(Strings.TXT_CREST));
            App.Ui(() => clsJob.WriteJob());

            App.Ui(() => clsJob.ReadJob("Quarry.fp"));
            Assert.Equal(new[] { "1", "2" }, Globals.Job.DrillHoles.Cast<clsDrillHole>().Select(h => h.Name));
            clsProfile p = Globals.Job.DrillHoles[1].Profiles[1];
            Assert.Equal(2, Globals.Job.DrillHoles[1].Profiles.Count);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, p.Shots.Cast<clsShot>().Select(s => s.PointIdx).OrderBy(i => i));
            Assert.Equal(99.5, p.FloorShots[1].Z);
            Assert.Equal("North end", p.Note);
            Assert.Equal(notes, p.DB.Cast<clsDBEntry>().Select(e => e.Note));
            Assert.Equal(44, Globals.Job.DrillHoles[1].Profiles[2].DrillShot.Y);
        }

        [Fact]
        public void BurdenTable_MarksTheRowsBetweenSeamTopAndBottom()
        {
            App.Reset();
            // The seam of hole 1, profile 2 runs from Z 109 to Z 107, below a collar at 115.3.
            App.OpenProfile("Quarry.fp", "1", "2");
            // Depth is held as text in the DB table, so it is parsed before comparing.
            var seamRows = App.Main.gds.Tables["DB"].Rows.Cast<DataRow>()
                .Where(r => r["Note"].ToString().Contains(Strings.TXT_SEAM)).Select(r => double.Parse((string)r["Depth"]));
            // With the collar at 115.3, the seam's Z 109 and 107 lie at depths 6.3 and 8.3, so
            // only the rows at depths 7 and 8 fall between and carry the seam note.
            Assert.Equal(new double[] { 7, 8 }, seamRows);
        }

        [Fact]
        public void DrillHoles_NamedWithThePrefix_SortByNumber()
        {
            App.Reset();
            App.OpenJob("Bench5.fprd");
            // Numeric order puts 2 before 10, where plain string order would put 10 first.
            Assert.Equal(new[] { "Drill Hole 2", "Drill Hole 10" },
                App.Field<ListBox>(App.Main.DrillHoleMenu, "LB").Items.Cast<string>());
        }
    }
}
