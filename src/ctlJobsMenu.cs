/*
 * Shows a list of job files and either opens or deletes the chosen one. InitControl fills the list
 * and sets the mode, which also sets the action button's text. btnJobAction_Click cuts the file
 * name out of the selected entry, then either deletes that file or loads it through clsJob.ReadJob
 * and passes control to the drill hole menu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace FaceProfiler
{
    public partial class ctlJobsMenu : ctlBaseControl
    {
        /// <summary>
        /// Set by InitControl; true means the action button deletes, false means it opens.
        /// </summary>
        Boolean bActionIsDelete;

        public ctlJobsMenu()
        {
            InitializeComponent();
            lblControlCaption.Text = Strings.CAP_CHOOSEJOB;
            btnClose.Text = Strings.BTN_CLOSE;
        }

        /// <summary>
        /// Expects at least one entry, since the first one is selected. The main form's menus stay
        /// disabled while this list is shown.
        /// </summary>
        public void InitControl(List<String> jobs, Boolean ActionIsDelete)
        {
            LB.Items.Clear();
            foreach (String job in jobs)
            {
                LB.Items.Add(job);
            }
            LB.SelectedIndex = 0;
            this.Visible = true;
            bActionIsDelete = ActionIsDelete;
            btnJobAction.Text = bActionIsDelete ? Strings.BTN_DELETE : Strings.BTN_OPEN;
            Globals.frmMain.DisableMenus();
        }

        private void btnJobAction_Click(object sender, EventArgs e)
        {
            String item = Convert.ToString(LB.SelectedItem);
            // Entries have the form "file: n holes", so the text before ":" is the file name
            // including its suffix.
            String jobName = item.Substring(0, item.IndexOf(":"));
            if (bActionIsDelete)
            {
                if (jobName.Length == 0)
                {
                    return;
                }
                if (!Confirm(Strings.QRY_DELETEJOB + " " + jobName + Strings.QRY_QUESTIONMARK))
                {
                    return;
                }
                try
                {
                    File.Delete(Globals.DATA_DIR + jobName); // v5.4.0 subbed constant
                }
                catch (Exception ex)
                {
                    ErrorRecorder.LogError(ex, "btnJobAction");
                    MessageBox.Show("btnJobAction:\n" + ex.Message, Strings.APP_TITLE);
                    return;
                }
                // More than one entry before the delete means some files remain, so the list is
                // rebuilt; otherwise the control hides and the main menu shows.
                if (LB.Items.Count > 1)
                {
                    InitControl(clsJob.JobNames(), true);
                    return;
                }
                this.Visible = false;
                ((frmMain)this.ParentForm).MainMenu.Visible = true;
            }
            else
            {
                try
                {
                    // ReadJob catches its own errors and returns false; a file it cannot read is
                    // not opened, and the catch below says so.
                    if (!clsJob.ReadJob(jobName))
                        throw new InvalidDataException(jobName);
                }
                catch
                {
                    MessageBox.Show(Strings.ERR_INVALIDJOBFILE);
                    return;
                }
                this.Visible = false;
                // Globals.Job now holds the job just read, and DrillHoleMenu receives the file
                // name with its suffix.
                Globals.frmMain.DrillHoleMenu.LoadJob(jobName);
                Globals.frmMain.ActivateControl(Globals.frmMain.DrillHoleMenu);
            }
        }

        /// <summary>
        /// Cancel: hides the list and returns to the main menu without acting on anything.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.MainMenu);
        }
    }
}
