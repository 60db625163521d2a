/*
 * Drives the screens of an open job and the calculation screens, checking visible controls, the
 * Globals state and the saved job file. The data comes from Quarry.fp and Bench5.fprd. Face and
 * FaceY restate the face of hole 1, profile 1, so burden values can be computed apart from the
 * program. ProfileField reads one '!'-separated field of a profile line from the job file, showing
 * that edits made on screen were written. CalculationTests shares the "Program" collection, so it
 * runs serially with the screen tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FaceProfiler;
using Xunit;

namespace FaceProfiler.Tests
{
    /// <summary>The screens of an open job, driven as a user would drive them.</summary>
    [Collection("Program")]
    public class ScreenTests
    {
        /// <summary>The face of Quarry.fp, hole 1, profile 1, as (Z, Y) from crest to toe.</summary>
        private static readonly double[,] Face = { { 115, 40 }, { 112, 39 }, { 108, 37.5 }, { 104, 36.5 }, { 100, 35 } };

        /// <summary>The face's Y at a level, between its surveyed shots.</summary>
        private static double FaceY(double z)
        {
            // Walks the shots from crest down to find the pair whose levels bracket z, then
            // interpolates Y linearly; for z = 110 the pair is (112, 39) and (108, 37.5), giving
            // 37.5 + 1.5 × 2 / 4 = 38.25.
            for (int i = 0; i < Face.GetLength(0) - 1; i++)
                if (z <= Face[i, 0] && z >= Face[i + 1, 0])
                    return Face[i + 1, 1] + (Face[i, 1] - Face[i + 1, 1]) * (z - Face[i + 1, 0]) / (Face[i, 0] - Face[i + 1, 0]);
            // Levels above 115 or below 100 lie outside the surveyed face and are rejected.
            throw new ArgumentOutOfRangeException("z");
        }

        private static string ProfileField(string job, string profileLineStart, int field)
        {
            // Takes the first job-file line starting with the given prefix and returns the
            // requested '!'-separated field; if no line matches, First throws.
            return App.JobFile(job).Split('\n').First(l => l.StartsWith(profileLineStart)).Split('!')[field];
        }

        [Fact]
        public void JobList_DeleteRemovesTheJobFileAndItsEntry()
        {
            App.Reset();
            ListBox lb = App.Field<ListBox>(App.Main.JobsMenu, "LB");
            List<string> boxes = App.Answering(DialogResult.OK, () =>
            {
                // Pressing the main menu's delete before the job action makes that action ask to
                // delete the selected job.
                App.Click(App.Field<Control>(App.Main.MainMenu, "btnDelete"));
                // Index 1 is Quarry.fp, the second listed job.
                lb.SelectedIndex = 1;
                App.Click(App.Field<Control>(App.Main.JobsMenu, "btnJobAction"));
            });
            Assert.Equal(new[] { Strings.QRY_DELETEJOB + " Quarry.fp?" }, boxes);
            Assert.False(File.Exists(Globals.DATA_DIR + "Quarry.fp"));
            // Only Bench5.fprd stays listed once the file is gone.
            Assert.Equal(new[] { "Bench5.fprd: 2 Drill Holes" }, App.Ui(() => lb.Items.Cast<string>().ToArray()));
        }

        [Fact]
        public void Rename_WritesTheNewName_AndRefusesATakenOne()
        {
            App.Reset();
            App.OpenJob("Quarry.fp");
            ListBox holes = App.Field<ListBox>(App.Main.DrillHoleMenu, "LB");
            Control rename = App.Field<Control>(App.Main.DrillHoleMenu, "btnRename");
            // The string is the text entered in the input box before it is answered OK.
            App.Answering(DialogResult.OK, "North", () => { holes.SelectedItem = "1"; App.Click(rename); });
            // Drill-hole lines start with "DH|" and hold the name between '|' separators.
            Assert.Contains("|North|", App.JobFile("Quarry.fp").Split('\n').First(l => l.StartsWith("DH|1|")));

            string before = App.JobFile("Quarry.fp");
            // Hole 2 is offered the name hole 1 now holds; the boxes seen are the input caption,
            // its default text and the duplicate-name error.
            List<string> boxes = App.Answering(DialogResult.OK, "North", () => { holes.SelectedItem = "2"; App.Click(rename); });
            // The box offers the hole's own name.
            Assert.Equal(new[] { Strings.CAP_DRILLHOLENAME, "2", Strings.ERR_DUPLICATENAME }, boxes);
            // The refused rename leaves the job file byte for byte unchanged.
            Assert.Equal(before, App.JobFile("Quarry.fp"));

            App.Ui(() => { holes.SelectedItem = "North"; App.Click(App.Field<Control>(App.Main.DrillHoleMenu, "btnOpen")); });
            ListBox profiles = App.Field<ListBox>(App.Main.ProfileMenu, "LB");
            Control renameProfile = App.Field<Control>(App.Main.ProfileMenu, "btnRenameProfile");
            App.Answering(DialogResult.OK, "1a", () => { profiles.SelectedIndex = 0; App.Click(renameProfile); });
            // Field 1 of the profile line holds the profile's name.
            Assert.Equal("1a", ProfileField("Quarry.fp", "PR!", 1));

            before = App.JobFile("Quarry.fp");
            // Hole North already has a profile named "2", so renaming its first profile to "2" is
            // refused and the file stays the same.
            boxes = App.Answering(DialogResult.OK, "2", () => { profiles.SelectedIndex = 0; App.Click(renameProfile); });
            Assert.Equal(Strings.ERR_DUPLICATENAME, boxes.Last());
            Assert.Equal(before, App.JobFile("Quarry.fp"));
        }

        [Fact]
        public void PreviousAndNext_CrossDrillHolesAndStopAtTheEnds()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "2");
            // Next from the last profile of hole 1 crosses into hole 2; its first profile is the
            // job's last, so Next is disabled there.
            App.Ui(() => App.Handler(App.Main, "tsbNextProfile_Click"));
            Assert.Equal("2", Globals.DrillHole.Name);
            Assert.Same(Globals.Job.DrillHoles[2].Profiles[1], Globals.Profile);
            Assert.False(App.Main.tsbNextProfile.Enabled);
            Assert.True(App.Main.tsbPreviousProfile.Enabled);

            // Two steps back reach hole 1, profile 1, the first profile, where Previous is
            // disabled.
            App.Ui(() => App.Handler(App.Main, "tsbPreviousProfile_Click"));
            App.Ui(() => App.Handler(App.Main, "tsbPreviousProfile_Click"));
            Assert.Same(Globals.Job.DrillHoles[1].Profiles[1], Globals.Profile);
            Assert.False(App.Main.tsbPreviousProfile.Enabled);
            Assert.True(App.Main.tsbNextProfile.Enabled);
        }

        [Fact]
        public void Adjust_KeepsAStemOrToeWithTwoFaceShotsBeyondIt_AndRefusesOneWithout()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            ctlAdjust adjust = App.Main.Adjust;
            App.Ui(() =>
            {
                App.Main.mnuCalcToe_Click(null, EventArgs.Empty);
                // Both adjust options are ticked first, so the refused stem depth below can be
                // seen to clear them.
                App.Field<CheckBox>(adjust, "chkAdjustAngle").Checked = true;
                App.Field<CheckBox>(adjust, "chkAdjustOffset").Checked = true;
            });
            // A stem depth of 5 is accepted and written as field 13 of the profile line starting
            // "PR!1!".
            App.Type(adjust, "txtStemDepth", "5");
            Assert.Equal(5, Globals.Profile.StemDepth);
            Assert.Equal("5", ProfileField("Quarry.fp", "PR!1!", 13));

            // A stem depth of 9 is refused with ERR_INVALIDSTEMDEPTH; the depth stays 5, and both
            // adjust options are cleared on screen and in the profile.
            List<string> boxes = App.Answering(DialogResult.OK, () => App.Field<TextBox>(adjust, "txtStemDepth").Text = "9");
            Assert.Equal(new[] { Strings.ERR_INVALIDSTEMDEPTH }, boxes);
            Assert.Equal(5, Globals.Profile.StemDepth);
            Assert.False(App.Field<CheckBox>(adjust, "chkAdjustAngle").Checked || App.Field<CheckBox>(adjust, "chkAdjustOffset").Checked);
            Assert.False(Globals.Profile.StemAdjustAngle || Globals.Profile.StemAdjustOffset);

            App.Ui(() => App.Field<CheckBox>(adjust, "chkAdjustToe").Checked = true);
            // A toe height of 5 is accepted, activates the toe and is written as field 4.
            App.Type(adjust, "txtToeHeight", "5");
            Assert.True(Globals.Profile.ToeHeightActive);
            Assert.Equal("5", ProfileField("Quarry.fp", "PR!1!", 4));

            // A toe height of 10 is refused: the height stays 5, but the toe is switched off and
            // its box unticked.
            boxes = App.Answering(DialogResult.OK, () => App.Field<TextBox>(adjust, "txtToeHeight").Text = "10");
            Assert.Equal(new[] { Strings.ERR_INVALIDTOEHEIGHT }, boxes);
            Assert.Equal(5, Globals.Profile.ToeHeight);
            Assert.False(Globals.Profile.ToeHeightActive);
            Assert.False(App.Field<CheckBox>(adjust, "chkAdjustToe").Checked);
        }

        [Fact]
        public void DrillHoleMenu_OffersNothingThatNeedsAProfile()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            // Once the drill-hole menu shows, the Calculate menu and the XY map button must both
            // be disabled.
            App.Ui(() => App.Main.mnuMenuDrillHoles_Click(null, EventArgs.Empty));
            Assert.True(App.Main.DrillHoleMenu.Visible);
            Assert.False(App.Field<ToolStripItem>(App.Main, "mnuCalculate").Enabled);
            Assert.False(App.Field<ToolStripItem>(App.Main, "tsbXYMap").Enabled);
        }

        [Fact]
        public void Burden_TableStepsDownTheHoleWithTheFacesBurdens()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            ctlCalcBurden burden = App.Main.CalcBurden;
            App.Ui(() => App.Handler(App.Main, "mnuCalculateEnterHole_Click"));
            Assert.NotEqual(App.Field<RadioButton>(burden, "rbEnterHoleLocation").Text, App.Field<Label>(burden, "lblCaption").Text);
            // An offset of 4 behind the crest at Y 40, with no lean, puts the hole at Y 44; rows
            // step by 1.5, with 1 of subdrill below the toe.
            App.Type(burden, "txtDrillOffset", "4");
            App.Type(burden, "txtDrillAngle", "0");
            App.Type(burden, "txtDepthIncrement", "1.5");
            App.Type(burden, "txtSubdrill", "1");
            App.Ui(() => App.Click(App.Field<Control>(burden, "btnTable")));

            Assert.True(App.Main.DepthBurdenTable.Visible);
            DataRow[] rows = App.Main.gds.Tables["DB"].Rows.Cast<DataRow>().ToArray();
            // Depths step by 1.5 from the collar to the toe at 15 (Z 100), then one more row at 16
            // for the subdrill.
            Assert.Equal(new[] { 0, 1.5, 3, 4.5, 6, 7.5, 9, 10.5, 12, 13.5, 15, 16 }, rows.Select(r => double.Parse((string)r["Depth"])));
            // At depth 0 the hole stands 4 from the crest, so the burden equals the offset.
            Assert.Equal(4.0, double.Parse((string)rows[0]["Burden"]));
            for (int i = 1; i <= 10; i++)
            {
                double depth = double.Parse((string)rows[i]["Depth"]);
                // A vertical hole's burden is 44 less the face's Y at Z 115 − depth; at depth 4.5,
                // Z is 110.5, FaceY gives 38.4375, and the burden is 5.5625. The tolerance allows
                // for values rounded to two places.
                Assert.Equal(44 - FaceY(115 - depth), double.Parse((string)rows[i]["Burden"]), 0.0051);
            }
            // The notes mark row 0 as crest, row 1 as stem, row 10 as toe and row 11 as subdrill.
            Assert.Contains(Strings.TXT_CREST, (string)rows[0]["Note"]);
            Assert.Contains(Strings.TXT_STEM, (string)rows[1]["Note"]);
            Assert.Contains(Strings.TXT_TOE, (string)rows[10]["Note"]);
            Assert.Contains(Strings.TXT_SUBDRILL, (string)rows[11]["Note"]);
            // The depth increment is written as field 10 of the profile line.
            Assert.Equal("1.5", ProfileField("Quarry.fp", "PR!1!", 10));

            // A leaning hole's burden is the distance from the hole to the face point of its row.
            App.Ui(() => App.Click(App.Field<Control>(App.Main.DepthBurdenTable, "btnReturn")));
            App.Type(burden, "txtDrillAngle", "10");
            App.Ui(() => App.Click(App.Field<Control>(burden, "btnTable")));
            // With a 10-degree lean the drill point moves off Y 44, so the expected burden is
            // rebuilt from row 2's own DrillY, DrillZ, FaceY and FaceZ.
            DataRow row = App.Main.gds.Tables["DB"].Rows[2];
            double dy = double.Parse((string)row["DrillY"]) - double.Parse((string)row["FaceY"]);
            double dz = double.Parse((string)row["DrillZ"]) - double.Parse((string)row["FaceZ"]);
            Assert.Equal(Math.Sqrt(dy * dy + dz * dz), double.Parse((string)row["Burden"]), 0.0051);
        }
    }

    [Collection("Program")]
    public class CalculationTests
    {
        [Fact]
        public void DrillHole_OptimumAndMinimumFollowTheFace_AndNeedFourShots()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            ctlCalcDrillHole calc = App.Main.CalcDrillHole;
            App.Ui(() => App.Main.mnuCalculateDrillHole_Click(null, EventArgs.Empty));
            App.Type(calc, "txtBurden", "4");
            // btnCalcOpt fits the face shots and stores the resulting drill angle and offset in
            // Globals.Profile.
            App.Ui(() => App.Click(App.Field<Control>(calc, "btnCalcOpt")));
            // The regression of the face on depth: Y = 39.967 - 0.3287 depth, so the hole leans
            // 18.20 degrees and stands 4 / cos(18.2) - 0.033 behind the crest.
            Assert.Equal(18.2, Globals.Profile.DrillAngle);
            Assert.Equal(4.177, Globals.Profile.DrillOffset, 0.001);
            Assert.Contains("18.2", App.Field<Label>(calc, "lblHDfromCrest").Text);

            // The minimum pushes the hole out until no face shot is nearer than the burden.
            App.Ui(() => App.Click(App.Field<Control>(calc, "btnCalcMin")));
            Assert.Equal(18.2, Globals.Profile.DrillAngle);
            // The minimum keeps the angle of 18.2 and moves the hole out from 4.177 to 4.316.
            Assert.Equal(4.316, Globals.Profile.DrillOffset, 0.001);

            // Opt, as Min, refuses an empty depth increment instead of stepping by 0.
            App.Type(calc, "txtDepthIncrement", "");
            // BeginInvoke with a 10-second wait lets the test fail rather than hang if the click
            // never returns; DepthIncrement must keep its 1.
            IAsyncResult opt = App.Main.BeginInvoke(new Action(() => App.Click(App.Field<Control>(calc, "btnCalcOpt"))));
            Assert.True(opt.AsyncWaitHandle.WaitOne(10000), "Calc Opt did not return");
            Assert.Equal(1, Globals.Profile.DepthIncrement);

            App.Reset();
            // Hole 2, profile 1 has too few face shots, so the error box shows and the drill angle
            // stays 0.
            App.OpenProfile("Quarry.fp", "2", "1");
            App.Ui(() => App.Main.mnuCalculateDrillHole_Click(null, EventArgs.Empty));
            App.Type(calc, "txtBurden", "4");
            List<string> boxes = App.Answering(DialogResult.OK, () => App.Click(App.Field<Control>(calc, "btnCalcOpt")));
            Assert.Equal(new[] { Strings.ERR_MUSTHAVETWOFACESHOTS }, boxes);
            Assert.Equal(0, Globals.Profile.DrillAngle);
        }

        [Fact]
        public void FixedAngle_SnapsToTheIncrement_AndRefusesAMaximumOutside1To45()
        {
            App.Reset();
            App.OpenProfile("Quarry.fp", "1", "1");
            ctlCalcFixedAngle calc = App.Main.CalcFixedAngle;
            App.Ui(() => App.Main.mnuCalcDHfixed_Click(null, EventArgs.Empty));
            App.Type(calc, "txtMinBurden", "4");
            App.Type(calc, "txtDrillIncrement", "5");
            App.Type(calc, "txtMaxAngle", "25");
            App.Ui(() => App.Click(App.Field<Control>(calc, "btnEstimateFAOpt")));
            // The face gives 18.2 degrees; the nearest step of 5 is 20.
            Assert.Equal(20, Globals.Profile.DrillAngle);
            // A successful estimate enables the table button and leaves a subdrill of 1.
            Assert.True(App.Field<Control>(calc, "btnTable").Enabled);
            Assert.Equal(1, Globals.Profile.SubDrill);
            // The fixed angle turns the calculated subdrill off, and the job file keeps that.
            App.Ui(() => clsJob.ReadJob("Quarry.fp"));
            // Reading the file back shows that CalculatedSubDrillEnabled false was written.
            Assert.False(Globals.Job.DrillHoles[1].Profiles[1].CalculatedSubDrillEnabled);

            // A maximum of 50 lies outside 1 to 45, so the error box shows and the stored maximum
            // stays 25.
            App.Type(calc, "txtMaxAngle", "50");
            List<string> boxes = App.Answering(DialogResult.OK, () => App.Click(App.Field<Control>(calc, "btnEstimateFAOpt")));
            Assert.Equal(new[] { Strings.ERR_INVALIDMAXDRILLANGLE }, boxes);
            Assert.Equal(25, Globals.MaxDrillAngle);
        }
    }
}
