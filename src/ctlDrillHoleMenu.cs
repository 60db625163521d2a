/*
 * Lists the drill holes of one job and lets the user open one, rename it, or go to the reports or
 * jobs screens. LoadJob reads the job and fills the list box. The button handlers find the
 * selected name in Globals.Job.DrillHoles and put the match in Globals.DrillHole. They then hide
 * this control and pass control to the main form through ActivateControl. Changes are saved with
 * clsJob.WriteJob, after which the global selection is cleared and the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FaceProfiler
{
    public class ctlDrillHoleMenu : ctlBaseControl
    {
        
        /// <summary>
        /// Designer container, released in Dispose only when disposing is true.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SC comes from the base control; the list and buttons go into its second panel while
        /// layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new FaceProfiler.fcRedButton();
            this.LB = new System.Windows.Forms.ListBox();
            this.btnOpen = new FaceProfiler.fcRedButton();
            this.btnReports = new FaceProfiler.fcRedButton();
            this.btnRename = new FaceProfiler.fcRedButton();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).BeginInit();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.btnRename);
            this.SC.Panel2.Controls.Add(this.btnReports);
            this.SC.Panel2.Controls.Add(this.btnOpen);
            this.SC.Panel2.Controls.Add(this.LB);
            this.SC.Panel2.Controls.Add(this.btnClose);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(447, 517);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(115, 26);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // LB
            // 
            this.LB.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB.FormattingEnabled = true;
            this.LB.ItemHeight = 18;
            this.LB.Location = new System.Drawing.Point(96, 53);
            this.LB.Name = "LB";
            this.LB.Size = new System.Drawing.Size(331, 490);
            this.LB.TabIndex = 3;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(447, 53);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(115, 26);
            this.btnOpen.TabIndex = 4;
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpenDrillHole_Click);
            // 
            // btnReports
            // 
            this.btnReports.Location = new System.Drawing.Point(447, 117);
            this.btnReports.Name = "btnReports";
            this.btnReports.Size = new System.Drawing.Size(115, 26);
            this.btnReports.TabIndex = 6;
            this.btnReports.Text = "Reports";
            this.btnReports.Click += new System.EventHandler(this.btnReports_Click);
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(447, 85);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(115, 26);
            this.btnRename.TabIndex = 7;
            this.btnRename.Text = "Rename";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // ctlDrillHoleMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlDrillHoleMenu";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC)).EndInit();
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private fcRedButton btnClose;
        private ListBox LB;
        private fcRedButton btnReports;
        private fcRedButton btnOpen;
        private fcRedButton btnRename;

        /// <summary>
        /// Names returned by the job, in the order shown in LB; replaced on every ReadDrillHoles
        /// call.
        /// </summary>
        private List<string> drillHoleNames;
        
        public ctlDrillHoleMenu()
        {
            // Button captions set by the designer are replaced here with the Strings resources.
            InitializeComponent();
            btnOpen.Text = Strings.BTN_OPEN;
            btnRename.Text = Strings.BTN_RENAME;
            btnReports.Text = Strings.BTN_REPORTS;
            btnClose.Text = Strings.BTN_CLOSE;
        }

        public override void InitControl()
        {
            // No drill hole or profile is current on this screen, so the menus are in the
            // job-level state.
            Globals.Profile = null;
            Globals.DrillHole = null;

            Globals.frmMain.DisableMenus();
        }

        public void LoadJob(string strJobName)
        {
            m_Caption = Strings.CAP_JOB + " " + strJobName;
            lblControlCaption.Text = m_Caption;

            // The job must be read first, because ReadDrillHoles takes the names from Globals.Job.
            clsJob.ReadJob(strJobName);
            ReadDrillHoles();
        }

        /// <summary>
        /// Rebuilds LB from the job's names and selects the first entry, so SelectedItem is set
        /// whenever the list is not empty.
        /// </summary>
        private void ReadDrillHoles()
        {
            drillHoleNames = Globals.Job.DrillHoleNames();

            LB.Items.Clear();
            foreach (string dh in drillHoleNames)
            {
                LB.Items.Add(dh);
            }
            if (LB.Items.Count > 0) { LB.SelectedIndex = 0; }
        }

        private void btnOpenDrillHole_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty list has no SelectedItem to read.
                if (LB.Items.Count == 0) { return; }

                string strName = LB.SelectedItem.ToString();

                // Matching is by exact name, and the first drill hole with that name is taken.
                foreach (clsDrillHole dh in Globals.Job.DrillHoles)
                {
                    if (dh.Name == strName)
                    {
                        Globals.DrillHole = dh;
                        break;
                    }
                }
                this.Visible = false;

                // A hole with one profile goes straight to that profile and skips the profile
                // menu; Profiles is indexed from 1, so its only entry is at 1.
                if (Globals.DrillHole.Profiles.Count == 1)
                {
                    Globals.Profile = Globals.DrillHole.Profiles[1];
                    Globals.frmMain.ActivateControl(Globals.frmMain.ShowProfile);
                }
                else
                {
                    Globals.frmMain.ActivateControl(Globals.frmMain.ProfileMenu);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("OpenDrillHole:\n" + ex.Message, Strings.APP_TITLE);
            }
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            if (LB.Items.Count == 0) { return; }

            // Cleared first so that a name not found in the job stops at the null check below,
            // instead of renaming a hole chosen earlier.
            Globals.DrillHole = null;
            string strDHDrillHoleName = LB.SelectedItem.ToString();

            foreach (clsDrillHole dh in Globals.Job.DrillHoles)
            {
                if (dh.Name == strDHDrillHoleName)
                {
                    Globals.DrillHole = dh;
                    break;
                }
            }
            if (Globals.DrillHole == null) { return; }

            // Input is trimmed, and a blank entry ends the rename with no change.
            string strName = FPInputBox(Strings.CAP_DRILLHOLENAME, strDHDrillHoleName, fcVTextBox.Vtype.Name).Trim();
            if (string.IsNullOrEmpty(strName)) { return; }

            bool bDuplicateName = false;
            // Case-sensitive check against every hole, including the one being renamed, so
            // re-entering its current name is reported as a duplicate; "Hole A" does not clash
            // with "hole a".
            foreach (clsDrillHole dh in Globals.Job.DrillHoles)
            {
                if (dh.Name.Equals(strName))
                {
                    bDuplicateName = true;
                    break;
                }
            }
            if (bDuplicateName)
            {
                Confirm(Strings.ERR_DUPLICATENAME);
                return;
            }

            Globals.DrillHole.Name = strName;

            // Each profile keeps its parent's name, and its caption is recomputed after the new
            // name is set on both the hole and the profile.
            foreach (clsProfile pf in Globals.DrillHole.Profiles)
            {
                pf.ParentDrillHoleName = strName;
                pf.ParentDrillHoleProfileName = pf.DrillHoleProfileCaption();
            }

            Globals.DrillHole.DateModified = Utilities.DateString;
            clsJob.WriteJob();
            // The job is saved before InitControl clears the global selection; ReadDrillHoles then
            // reloads the list with the new name.
            InitControl();
            ReadDrillHoles();
        }

        private void btnDeleteDrillHole_Click(object sender, EventArgs e)
        {
            if (LB.Items.Count == 0) { return; }

            string strName = "";
            string strFull = "";
            try
            {
                strFull = LB.SelectedItem.ToString();

                // Only entries that start with the drill-hole prefix yield a name, namely the text
                // after the prefix and one more character; the prefix, a space, then "12" gives
                // "12". Any other entry leaves strName empty and returns.
                if (strFull.StartsWith(Strings.TXT_DRILLHOLE))
                {
                    strName = strFull.Substring(Strings.TXT_DRILLHOLE.Length + 1);
                }
                if (strName.Length == 0) { return; }

                if (!Confirm(Strings.QRY_DELETEDRILLHOLE + " " + strName + "?")) { return; }

                // Runs from 1 to Count inclusive, matching the collection's indexing from 1; only
                // the first match is removed.
                for (int i = 1; i <= Globals.Job.DrillHoles.Count; i++)
                {
                    if (Globals.Job.DrillHoles[i].Name == strName)
                    {
                        Globals.Job.DrillHoles.Remove(i);
                        break;
                    }
                }
                if (Globals.Job.DrillHoleIdx.ToString() == strName) { Globals.Job.DrillHoleIdx--; }

                clsJob.WriteJob();
                InitControl();
                ReadDrillHoles();
            }

            catch (Exception ex)
            {
                MessageBox.Show("DeleteDrillHole:\n" + ex.Message, Strings.APP_TITLE);
            }
        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            // Reports open only when the job has at least one drill hole.
            if (LB.Items.Count == 0) { return; }

            this.Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.Reports);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.JobsMenu);
        }
    }
}
