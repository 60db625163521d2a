/*
 * A modal screen that shows a bitmap from Plotting.DoProfileBMP sized to the picture box. A click
 * turns the pixel row into an elevation through Plotting.PBR, measures depth below
 * Globals.Profile.Crest.Z, and adds a burden when Profile.CalcBurden supplies one. Because clicks
 * are scaled with PBR, InitControl should have drawn the current bitmap at the box's present size
 * first. The buttons start printing or hide this control and reactivate the main form's previous
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FaceProfiler
{
    public class ctlDepthBurdenPlot : ctlBaseControl
    {
        protected Graphics GDG;
        private IContainer components;
        private fcImageButton btnReturn;
        private fcImageButton btnPrint;
        private PictureBox PB;

        public ctlDepthBurdenPlot()
        {
            InitializeComponent();

            lblControlCaption.Text = Strings.CAP_SHOTTABLE;

            btnPrint.Image = Globals.Images.Print;
            btnReturn.Image = Globals.Images.Return;

            IsModal = true;
        }

        #region Base overrides

        public override void InitControl()
        {
            // Replaces the caption set in the constructor with the profile's own caption each time
            // the control is initialised.
            lblControlCaption.Text = Globals.Profile.DrillHoleProfileCaption();

            // Regenerates the plot bitmap at the picture box's current size so the pixel scaling
            // used by clicks matches what is drawn. The previous bitmap is released.
            Image oldImage = PB.Image;
            PB.Image = Plotting.DoProfileBMP(
                PB.Width,
                PB.Height,
                true,
                false,
                true,
                false,
                false,
                false);
            // Disposed only after the new image is assigned, so the picture box never shows a
            // disposed bitmap.
            if (oldImage != null) oldImage.Dispose();
        }

        #endregion Base overrides

        #region Control event handlers

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Printing.InitPrinting(Printing.PrintReportTypeCode.ProfilePlot);
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // The control hides itself before the main form switches back to whichever control was
            // active before it.
            Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.PreviousControl);
        }

        private void PB_MouseClick(object sender, MouseEventArgs e)
        {
            double burden = 0.0;
            double depth = 0.0;
            double Y;
            string clickMessage;

            // Converts pixel row to elevation. For example, e.Y = 200, FactorY = -0.05 and
            // ScaleTop = 120 give Y = 110.
            Y = (e.Y) * Plotting.PBR.FactorY + Plotting.PBR.ScaleTop;
            // Repeats the elevation expression and subtracts it from the crest. With Crest.Z = 115
            // and the example above, depth is 5.
            depth = Globals.Profile.Crest.Z - (e.Y * Plotting.PBR.FactorY + Plotting.PBR.ScaleTop);

            // Both bounds are inclusive, so depth 0 and depth equal to FaceHeight still produce a
            // message.
            if (depth > Globals.Profile.FaceHeight | depth < 0)
                return; // don't display anything in the bench

            clickMessage = Strings.TXT_DEPTH + " = " + FormatNum(depth);

            // Burden starts at 0 and is filled by reference. If CalcBurden returns false, the
            // message shows depth alone.
            if (Globals.Profile.CalcBurden(depth, Y, ref burden))
                clickMessage += "\n" + Strings.TXT_BURDEN + " = " + FormatNum(burden);

            MessageBox.Show(clickMessage, Strings.APP_TITLE);

        }

        #endregion Control event handlers

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnReturn = new FaceProfiler.fcImageButton();
            this.btnPrint = new FaceProfiler.fcImageButton();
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
            this.btnReturn.Location = new System.Drawing.Point(582, 519);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(32, 32);
            this.btnReturn.TabIndex = 7;
            this.btnReturn.Text = "fcImageButton1";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = null;
            this.btnPrint.Location = new System.Drawing.Point(532, 519);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(32, 32);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "fcImageButton1";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // PB
            // 
            this.PB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PB.Location = new System.Drawing.Point(71, 19);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(543, 494);
            this.PB.TabIndex = 8;
            this.PB.TabStop = false;
            this.PB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PB_MouseClick);
            // 
            // ctlDepthBurdenPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlDepthBurdenPlot";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
