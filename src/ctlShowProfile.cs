/*
 * Shows the current profile's front drawing with its note, and lets the user step through the
 * job's profiles one at a time, including into other drill holes. InitControl reads the shared
 * Globals.Profile and Globals.DrillHole, redraws the image and menus, and then calls
 * RefreshProfileArrows to find the profile's position in the job-wide profile array.
 * ShowNextProfile and ShowPreviousProfile move that position, switch the shared profile and, when
 * needed, the drill hole, and then rerun InitControl. Clicking the drawing reports the depth, and
 * the burden when one can be found, at the clicked height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace FaceProfiler
{
    /// <summary>Displays the front profile drawing of the current profile with its note.</summary>
    /// <remarks>PC Version</remarks>
    public class ctlShowProfile : ctlBaseControl
    {
        private System.ComponentModel.IContainer components;

        private fcRedButton btnClose;
        private System.Windows.Forms.PictureBox PB;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnTest;

        /// <summary>
        /// Position of the shown profile in the array from Globals.Job.getProfiles().
        /// RefreshProfileArrows sets it, and the next and previous handlers step it before looking
        /// up the new profile.
        /// </summary>
        private int iProfileIdx;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.btnClose = new fcRedButton();
            this.PB = new System.Windows.Forms.PictureBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).BeginInit();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB)).BeginInit();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.btnTest);
            this.SC.Panel2.Controls.Add(this.lblNote);
            this.SC.Panel2.Controls.Add(this.PB);
            this.SC.Panel2.Controls.Add(this.btnClose);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(559, 541);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(99, 26);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PB
            // 
            this.PB.BackColor = System.Drawing.SystemColors.Window;
            this.PB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PB.Location = new System.Drawing.Point(26, 8);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(632, 522);
            this.PB.TabIndex = 25;
            this.PB.TabStop = false;
            this.PB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PB_MouseClick);
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(26, 538);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(471, 28);
            this.lblNote.TabIndex = 27;
            this.lblNote.Text = "Note:";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(503, 541);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(50, 27);
            this.btnTest.TabIndex = 28;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // ctlShowProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlShowProfile";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC)).EndInit();
            this.SC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>Constructor</summary>
        public ctlShowProfile()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            btnClose.Text = Strings.BTN_CLOSE;
            lblNote.Text = Strings.CAP_NOTE;
        }

        /// <summary>
        /// handles looking up and initializing form variables
        /// </summary>
        public override void InitControl()
        {
            lblControlCaption.Text = Globals.Profile.DrillHoleProfileCaption();

            // The toe calculation menu item is checked when any one of the toe height, stem angle
            // or stem offset adjustments is active.
            Globals.frmMain.mnuCalcToe.Checked = (Globals.Profile.ToeHeightActive |
                                         Globals.Profile.StemAdjustAngle | Globals.Profile.StemAdjustOffset);

            Globals.frmMain.LoadBurdenDT();

            // The drawing is rebuilt at the current picture box size on every init, including
            // after each step to another profile. The previous bitmap is released.
            Image oldImage = PB.Image;
            // The drawing is made at the picture box's own width and height, so it fills the box
            // without scaling.
            PB.Image = Plotting.DoProfileBMP(PB.Width, PB.Height, false, true, false, false, false, false);
            if (oldImage != null) oldImage.Dispose();

            Globals.frmMain.EnableMenus();
            lblNote.Text = Globals.Profile.Note;

            Globals.frmMain.PreviousControl = this;
            RefreshProfileArrows();
        }

        /// <summary>
        /// Refreshes the profile left and right arrows appropriately
        /// </summary>
        protected void RefreshProfileArrows()
        {
            bool bPrev = false;
            bool bNext = false;
            clsProfile[] profiles = Globals.Job.getProfiles();
            for (int i = 0; i < profiles.Length; i++)
            {
                clsProfile profile = profiles[i];
                // A profile is matched by its name together with its parent drill hole's name, so
                // a profile with the same name under another hole is not taken. For example, with
                // three profiles and a match at i = 2, the previous arrow is enabled and the next
                // arrow is not.
                if (profile.Name == Globals.Profile.Name && profile.ParentDrillHoleName.Equals(Globals.DrillHole.Name))
                {
                    this.iProfileIdx = i;
                    if (i > 0)
                        bPrev = true;
                    if (i < profiles.Length - 1)
                        bNext = true;
                }
            }
            Globals.frmMain.tsbPreviousProfile.Enabled = bPrev;
            Globals.frmMain.tsbNextProfile.Enabled = bNext;
        }

        /// <summary>
        /// Displays the next profile
        /// </summary>
        public void ShowNextProfile(Object sender, EventArgs e)
        {
            // Does nothing at the last profile. With four profiles, an index of 3 returns here.
            if (iProfileIdx == Globals.Job.iProfiles() - 1)
                return;

            // The index is incremented before the lookup, so the array is read at the new
            // position.
            Globals.Profile = Globals.Job.getProfiles()[++iProfileIdx];
            // If the new profile belongs to another hole, Globals.DrillHole is switched to the
            // first hole with that name. If no hole matches, it stays as it was.
            if (!Globals.Profile.ParentDrillHoleName.Equals(Globals.DrillHole.Name))
            {
                foreach (clsDrillHole hole in Globals.Job.DrillHoles)
                {
                    if (Globals.Profile.ParentDrillHoleName.Equals(hole.Name))
                    {
                        Globals.DrillHole = hole;
                        break;
                    }
                }
            }
            Globals.frmMain.LoadBurdenDT();
            // InitControl redraws the image and recomputes iProfileIdx and both arrow states.
            InitControl();
        }

        /// <summary>
        /// Displays the previous profile
        /// </summary>
        public void ShowPreviousProfile(Object sender, EventArgs e)
        {
            // Does nothing at the first profile, so the decrement below never goes below zero.
            if (iProfileIdx == 0)
                return;

            Globals.Profile = Globals.Job.getProfiles()[--iProfileIdx];
            if (!Globals.Profile.ParentDrillHoleName.Equals(Globals.DrillHole.Name))
            {
                foreach (clsDrillHole hole in Globals.Job.DrillHoles)
                {
                    if (Globals.Profile.ParentDrillHoleName.Equals(hole.Name))
                    {
                        Globals.DrillHole = hole;
                        break;
                    }
                }
            }
            Globals.frmMain.LoadBurdenDT();
            InitControl();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.ProfileMenu);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            Globals.frmMain.ActivateControl(Globals.frmMain.ShotTable);
        }

        private void PB_MouseClick(object sender, MouseEventArgs e)
        {
            string sMsg;
            double dBurden = 0;
            // The pixel row is turned into an elevation as e.Y * FactorY + ScaleTop, and the depth
            // is the crest Z minus that elevation. For example, with FactorY = -0.05 and ScaleTop
            // = 110, row 200 gives elevation 100, and a crest Z of 105 gives depth 5.
            double dDepth = Globals.Profile.Crest.Z - ((e.Y * Plotting.PBR.FactorY) + Plotting.PBR.ScaleTop);
            double dElev = (e.Y * Plotting.PBR.FactorY) + Plotting.PBR.ScaleTop;
            // Clicks above the crest, where depth is negative, or below the face height are
            // ignored and no message is shown.
            if (dDepth > Globals.Profile.FaceHeight | dDepth < 0)
                return;
            sMsg = Strings.TXT_DEPTH + " = " + FormatNum(dDepth);
            // CalcBurden fills dBurden through the ref parameter and returns whether a burden was
            // found. The burden line is added only in that case.
            if (Globals.Profile.CalcBurden(dDepth, dElev, ref dBurden))
                sMsg += "\n" + Strings.TXT_BURDEN + " = " + FormatNum(dBurden);

            MessageBox.Show(sMsg, Strings.APP_TITLE);
        }

    }
}
