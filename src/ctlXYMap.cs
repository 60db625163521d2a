/*
 * Shows a plan view map of the shot, drawn as a bitmap the size of the picture box, with buttons
 * to print the map and to go back to the profile drawing. The constructor sets the button images
 * and marks the control as modal. InitControl redraws the map each time it runs and disposes the
 * replaced bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace FaceProfiler
{
    /// <summary>
    /// Displays a plan view image of the shot
    /// </summary>
    /// <remarks>PC Version</remarks>
    public class ctlXYMap : ctlBaseControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.PictureBox PB;
        private fcImageButton btnReturn;
        private fcImageButton btnPrint;
        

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
            this.btnReturn = new fcImageButton();
            this.btnPrint = new fcImageButton();
            this.PB = new System.Windows.Forms.PictureBox();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB)).BeginInit();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.PB);
            this.SC.Panel2.Controls.Add(this.btnReturn);
            this.SC.Panel2.Controls.Add(this.btnPrint);
            // 
            // btnReturn
            // 
            this.btnReturn.Image = null;
            this.btnReturn.Location = new System.Drawing.Point(602, 521);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(32, 32);
            this.btnReturn.TabIndex = 9;
            this.btnReturn.Text = "fcImageButton1";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = null;
            this.btnPrint.Location = new System.Drawing.Point(552, 521);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(32, 32);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "fcImageButton1";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // PB
            // 
            this.PB.Location = new System.Drawing.Point(40, 16);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(594, 493);
            this.PB.TabIndex = 10;
            this.PB.TabStop = false;
            // 
            // ctlXYMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlXYMap";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>Constructor</summary>
        public ctlXYMap()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
            btnPrint.Image = Globals.Images.Print;
            btnReturn.Image = Globals.Images.Return;
            // Marks this control as modal for the base control's handling.
            IsModal = true;

        }

        /// <summary>
        /// handles looking up and initializing form variables
        /// </summary>
        public override void InitControl()
        {
            lblControlCaption.Text = Strings.MNU_XYPLOT;
            // The map is redrawn at the picture box size each time the control is activated. The
            // previous bitmap is released.
            Image oldImage = PB.Image;
            PB.Image = Plotting.DrawXYonBMP(PB.Width,PB.Height);
            if (oldImage != null) oldImage.Dispose();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing starts with the XYMap report type, so the printed report is the plan map
            // and not this on-screen bitmap.
            Printing.InitPrinting(Printing.PrintReportTypeCode.XYMap);
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // The map is hidden, and the profile drawing control is activated in its place.
            Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.ShowProfile);
        }
    }
}
