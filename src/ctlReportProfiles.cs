/*
 * Lets the user pick which profiles of the current job go into a report. InitControl fills a
 * checkbox list from Globals.Job. Print and Save As gather the picked profiles into
 * Globals.SelectedProfiles before switching to the print or save control, and Close returns to the
 * drill hole menu. Check All and Clear All set every item's box at once.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FaceProfiler
{
    public class ctlReportProfiles : ctlBaseControl
    {
        private System.ComponentModel.IContainer components = null;
        private fcRedButton btnChkAll;
        private fcRedButton btnClose;
        private fcRedButton btnPrint;
        private fcRedButton btnSaveAs;
        private fcRedButton btnClearAll;
        private System.Windows.Forms.ListView LV;
        private System.Windows.Forms.Label lblCaption;

        public ctlReportProfiles()
        {
            this.InitializeComponent();
            // Additional controls initialization
            btnChkAll.Text = Strings.BTN_CHECKALL;
            btnClearAll.Text = Strings.BTN_CLEARALL;
            btnClose.Text = Strings.BTN_CLOSE;
            btnPrint.Text = Strings.BTN_PRINT;
            btnSaveAs.Text = Strings.BTN_SAVEAS;
            // One column, 4 pixels narrower than the list; its header is hidden by the designer
            // settings.
            LV.Columns.Add("Profile", LV.Width - 4);
            lblCaption.Text = Strings.CAP_CHECKPROFILESFORREPORT;
        }

        public override void InitControl()
        {
            // LoadSelectedProfilesCollection casts each item's Tag to clsProfile, so items added
            // here must carry one.
            Globals.Job.LoadProfileNames(ref LV);
            lblControlCaption.Text = Globals.Job.Name + " " + Strings.TXT_PROFILES;
        }

        /// <summary>
        /// Replaces Globals.SelectedProfiles with a new list on each call. A list with exactly one
        /// item selects it whether checked or not; otherwise only checked items are taken, in list
        /// order, and an empty list yields an empty selection.
        /// </summary>
        protected void LoadSelectedProfilesCollection()
        {
            Globals.SelectedProfiles = new List<clsProfile>();

            if (LV.Items.Count == 1) {
                Globals.SelectedProfiles.Add((clsProfile)LV.Items[0].Tag);
            } else {
                foreach (ListViewItem item in LV.Items) {
                    if (item.Checked) {
                        Globals.SelectedProfiles.Add((clsProfile)item.Tag);
                    }
                }
            }
        }

        void btnCheckAll_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem item in LV.Items) {
                item.Checked = true;
            }
        }

        void btnClearAll_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem item in LV.Items) {
                item.Checked = false;
            }
        }

        void btnPrint_Click(object sender, System.EventArgs e)
        {
            LoadSelectedProfilesCollection();
            // Print refuses an empty selection only when the list has two or more items, so an
            // empty list still opens the print control; Save As below refuses any empty selection.
            if ((Globals.SelectedProfiles.Count == 0) && (LV.Items.Count > 1)) {
                // The caption string without its last character, which in the designer text is the
                // colon.
                MessageBox.Show(Strings.CAP_CHECKPROFILESFORREPORT.Substring(0, Strings.CAP_CHECKPROFILESFORREPORT.Length - 1), Strings.APP_TITLE);
            } else {
                this.Visible = false;
                Globals.frmMain.ActivateControl(Globals.frmMain.PrintReport);
            }
        }

        void btnSaveAs_Click(object sender, System.EventArgs e)
        {
            LoadSelectedProfilesCollection();
            if (Globals.SelectedProfiles.Count == 0) {
                MessageBox.Show(Strings.CAP_CHECKPROFILESFORREPORT.Substring(0, Strings.CAP_CHECKPROFILESFORREPORT.Length - 1), Strings.APP_TITLE);
            } else {
                this.Visible = false;
                Globals.frmMain.ActivateControl(Globals.frmMain.SaveReport);
            }
        }

        void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.DrillHoleMenu);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnChkAll = new FaceProfiler.fcRedButton();
            this.btnClose = new FaceProfiler.fcRedButton();
            this.btnClearAll = new FaceProfiler.fcRedButton();
            this.btnSaveAs = new FaceProfiler.fcRedButton();
            this.btnPrint = new FaceProfiler.fcRedButton();
            this.LV = new System.Windows.Forms.ListView();
            this.lblCaption = new System.Windows.Forms.Label();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.lblCaption);
            this.SC.Panel2.Controls.Add(this.LV);
            this.SC.Panel2.Controls.Add(this.btnPrint);
            this.SC.Panel2.Controls.Add(this.btnSaveAs);
            this.SC.Panel2.Controls.Add(this.btnClearAll);
            this.SC.Panel2.Controls.Add(this.btnClose);
            this.SC.Panel2.Controls.Add(this.btnChkAll);
            // 
            // btnChkAll
            // 
            this.btnChkAll.Location = new System.Drawing.Point(440, 53);
            this.btnChkAll.Name = "btnChkAll";
            this.btnChkAll.Size = new System.Drawing.Size(115, 26);
            this.btnChkAll.TabIndex = 1;
            this.btnChkAll.Text = "Check All";
            this.btnChkAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(440, 481);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(115, 26);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(440, 85);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(115, 26);
            this.btnClearAll.TabIndex = 4;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(440, 149);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(115, 26);
            this.btnSaveAs.TabIndex = 5;
            this.btnSaveAs.Text = "Save As...";
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(440, 117);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(115, 26);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // LV
            // 
            this.LV.CheckBoxes = true;
            this.LV.FullRowSelect = true;
            this.LV.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LV.Location = new System.Drawing.Point(89, 53);
            this.LV.Name = "LV";
            this.LV.ShowGroups = false;
            this.LV.Size = new System.Drawing.Size(330, 454);
            this.LV.TabIndex = 7;
            this.LV.UseCompatibleStateImageBehavior = false;
            this.LV.View = System.Windows.Forms.View.List;
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.Location = new System.Drawing.Point(91, 27);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(299, 24);
            this.lblCaption.TabIndex = 8;
            this.lblCaption.Text = "Check profiles for report:";
            // 
            // ctlReportProfiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlReportProfiles";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
