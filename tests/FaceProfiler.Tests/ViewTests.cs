using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FaceProfiler;
using Xunit;

namespace FaceProfiler.Tests
{
    /// <summary>The plot, the tables and the map of an open profile.</summary>
    [Collection("Program")]
    public class ViewTests
    {
        [Fact]
        public void DepthBurdenPlot_AClickOnTheFaceGivesItsDepthAndBurden()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            App.Ui(() => App.Handler(App.Main, "tsbPlot_Click"));
            // The pixel row of the level 7 below the crest (Z 108, where the face stands at 37.5).
            int y = (int)Math.Round((108 - Plotting.PBR.ScaleTop) / Plotting.PBR.FactorY);
            double depth = 115 - (y * Plotting.PBR.FactorY + Plotting.PBR.ScaleTop);
            List<string> boxes = App.Answering(DialogResult.OK, () =>
                App.Handler(App.Main.DepthBurdenPlot, "PB_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 200, y, 0)));

            string[] lines = boxes.Single().Split('\n');
            Assert.Equal(Strings.TXT_DEPTH + " = " + depth.ToString("0.00"), lines[0]);
            // The hole stands 4 behind the crest at Y 44 and drops straight down.
            Assert.Equal(44 - 37.5, double.Parse(lines[1].Substring(lines[1].IndexOf('=') + 1)), 0.05);
        }

        [Fact]
        public void DepthBurdenTable_NoteReachesProfileAndFile_AndSaveWritesTheRows()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            ctlDepthBurdenTable table = App.Main.DepthBurdenTable;
            App.Ui(() =>
            {
                App.Handler(App.Main, "tsbTable_Click");
                DataGridView dg = App.Field<DataGridView>(table, "DG");
                // Sorted by a header click, the grid shows the fourth table row elsewhere.
                dg.Sort(dg.Columns[0], ListSortDirection.Descending);
                int row = dg.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem).Row == App.Main.gds.Tables["DB"].Rows[3]).Index;
                dg.CurrentCell = dg.Rows[row].Cells[2];
                App.Handler(table, "DG_CellClick", new DataGridViewCellEventArgs(2, row));
                App.Field<TextBox>(table, "txtNote").Text = "Loose";
                App.Click(App.Field<Control>(table, "btnYes"));
            });
            Assert.Equal("Loose", Globals.Profile.DB[4].Note);
            Assert.Equal("Loose", App.Main.gds.Tables["DB"].Rows[3]["Note"]);
            App.Ui(() => clsJob.ReadJob("Quarry.fp"));
            Assert.Equal("Loose", Globals.Job.DrillHoles[1].Profiles[1].DB[4].Note);

            List<string> boxes = App.Answering(DialogResult.OK, "Burden1", () => App.Click(App.Field<Control>(table, "btnSave")));
            Assert.Equal(new[] { Strings.CAP_REPORTFILE, Strings.TXT_FILESAVED }, boxes);
            string[] file = File.ReadAllLines(Globals.REPORT_DIR + "Burden1.txt");
            string[] rows = file.SkipWhile(l => !l.StartsWith(" ====")).Skip(1).ToArray();
            Assert.Equal(App.Main.gds.Tables["DB"].Rows.Count, rows.Length);
            Assert.EndsWith("Loose", rows[3]);
        }

        /// <summary>Opens the shot table, sorted by SD, and saves a note on the shot's row.</summary>
        private static void SaveShotNote(string pointIdx, string note)
        {
            ctlShotTable shots = App.Main.ShotTable;
            App.Ui(() =>
            {
                App.Main.mnuUtilitiesShotTable_Click(null, EventArgs.Empty);
                DataGridView dg = App.Field<DataGridView>(shots, "DG");
                dg.Sort(dg.Columns[2], ListSortDirection.Ascending);
                int row = dg.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == pointIdx).Index;
                dg.CurrentCell = dg.Rows[row].Cells[4];
                App.Handler(shots, "DG_CellClick", new DataGridViewCellEventArgs(4, row));
                App.Field<TextBox>(shots, "txtNote").Text = note;
                App.Click(App.Field<Control>(shots, "btnYes"));
            });
        }

        [Fact]
        public void ShotTable_NoteReachesTheShotAndTheFile()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            SaveShotNote("3", "Overhang");
            Assert.Equal("Overhang", Globals.Profile.Shots.Cast<clsShot>().Single(s => s.PointIdx == 3).Note);
            App.Ui(() => clsJob.ReadJob("Quarry.fp"));
            Assert.Equal("Overhang", Globals.Job.DrillHoles[1].Profiles[1].Shots.Cast<clsShot>().Single(s => s.PointIdx == 3).Note);

            // The drill shot's row is the profile's drill shot.
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "2");
            SaveShotNote("7", "Collar A");
            Assert.Equal("Collar A", Globals.Profile.DrillShot.Note);
            App.Ui(() => clsJob.ReadJob("Quarry.fp"));
            Assert.Equal("Collar A", Globals.Job.DrillHoles[1].Profiles[2].DrillShot.Note);
        }

        /// <summary>The pixel rows of the map that hold anything but white, its frame left out.</summary>
        private static int[] DrawnRows(Bitmap map)
        {
            List<int> rows = new List<int>();
            for (int y = 1; y < map.Height - 1; y++)
                for (int x = 1; x < map.Width - 1; x++)
                    if (Dark(map, x, y))
                    {
                        rows.Add(y);
                        break;
                    }
            return rows.ToArray();
        }

        private static bool Dark(Bitmap map, int x, int y)
        {
            return map.GetPixel(x, y).GetBrightness() < 0.5;
        }

        /// <summary>The drill-hole crosses on the map: an X of 5 by 5 pixels.</summary>
        private static int Crosses(Bitmap map)
        {
            int count = 0;
            for (int y = 2; y < map.Height - 2; y++)
                for (int x = 2; x < map.Width - 2; x++)
                    if (Dark(map, x, y) && Dark(map, x - 2, y - 2) && Dark(map, x + 2, y + 2) && Dark(map, x - 2, y + 2)
                        && Dark(map, x + 2, y - 2) && !Dark(map, x, y - 2) && !Dark(map, x - 2, y))
                        count++;
            return count;
        }

        /// <summary>The crest marks on the map: a plus of two 6 by 2 pixel bars.</summary>
        private static int Pluses(Bitmap map)
        {
            int count = 0;
            for (int y = 2; y < map.Height - 3; y++)
                for (int x = 2; x < map.Width - 3; x++)
                    if (Dark(map, x - 2, y) && Dark(map, x + 3, y) && Dark(map, x, y - 2) && Dark(map, x, y + 3)
                        && !Dark(map, x - 2, y - 2) && !Dark(map, x + 3, y + 3))
                        count++;
            return count;
        }

        [Fact]
        public void XYMap_DrawsHolesAndProfiles_OrSaysThereAreNoOriginCoordinates()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            App.Ui(() => App.Handler(App.Main, "tsbXYMap_Click"));
            int[] drawn = App.Ui(() => DrawnRows(new Bitmap(App.Field<PictureBox>(App.Main.XYMap, "PB").Image)));
            // Three origins and three crests (two holes), at several places on the map.
            Assert.True(drawn.Max() - drawn.Min() > 100, "map rows " + drawn.Min() + " to " + drawn.Max());
            // The origins stand some 40 m out from the faces; each profile's cross is on the map.
            Assert.Equal(3, App.Ui(() => Crosses(new Bitmap(App.Field<PictureBox>(App.Main.XYMap, "PB").Image))));
            // Save As and print draw a square map; the right-most mark, hole 1 profile 2's crest, is whole on it too.
            Assert.Equal(3, App.Ui(() => Pluses(Plotting.DrawXYonBMP(300, 300))));

            App.Reset();
            App.OpenProfile("Bench5.fprd", "Drill Hole 2", "Profile 1");
            App.Ui(() => App.Handler(App.Main, "tsbXYMap_Click"));
            drawn = App.Ui(() => DrawnRows(new Bitmap(App.Field<PictureBox>(App.Main.XYMap, "PB").Image)));
            // Only the one line of text, at the row the map writes it.
            Assert.NotEmpty(drawn);
            Assert.All(drawn, y => Assert.InRange(y, 295, 320));
        }
    }
}
