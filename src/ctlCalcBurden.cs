/*
 * Screen for the burden calculation inputs of the current profile. InitControl fills the boxes
 * from Globals.Profile and, when the profile has a drill collar shot, offers it as a choice
 * captioned with its offset and its height relative to the crest. Plot and Table both run
 * CheckCalcBurdenValues, which validates the boxes, writes them to the profile, reloads burden
 * data and saves the job. Only when that succeeds does the control hide itself and open the plot
 * or table control.
 */
using System;
using System.Windows.Forms;

namespace FaceProfiler
{
    public class ctlCalcBurden : ctlBaseControl
    {
        /// <summary>
        /// Offset derived from the drill shot in InitControl and used only in the radio button
        /// caption; CheckCalcBurdenValues declares a local of the same name that hides this field.
        /// </summary>
        private double drillOffset;
        private System.ComponentModel.IContainer components = null;
        private fcRedButton btnPlot;
        private fcRedButton btnTable;
        private fcVTextBox txtSubdrill;
        private fcVTextBox txtDepthIncrement;
        private Label lblSubdrill;
        private Label lblDepthIncrement;
        private Label lblCaption;
        private fcVTextBox txtDrillAngle;
        private fcVTextBox txtDrillOffset;
        private Label lblDrillAngle;
        private Label lblHDFromCrest;
        private Label lblDisplay;
        private RadioButton rbUseDrillCollarShot;
        private RadioButton rbEnterHoleLocation;

        public ctlCalcBurden()
        {
            // rbUseDrillCollarShot gets no caption here because InitControl builds it from the
            // current shot.
            this.InitializeComponent();
            // Additional controls initialization
            lblCaption.Text = Strings.CAP_CALCULATEBURDEN;
            rbEnterHoleLocation.Text = Strings.CAP_ENTERHOLELOCATION;
            lblHDFromCrest.Text = Strings.CAP_HDFROMCREST;
            lblDrillAngle.Text = Strings.CAP_DRILLANGLE;
            lblDepthIncrement.Text = Strings.CAP_DEPTHINCREMENT;
            lblSubdrill.Text = Strings.CAP_SUBDRILL;
            btnPlot.Text = Strings.BTN_PLOT;
            btnTable.Text = Strings.BTN_TABLE;
        }

        public override void InitControl()
        {
            string ShotDirection;
            string ShotDirectionArrow;

            lblControlCaption.Text = Globals.Profile.DrillHoleProfileCaption();

            if (Globals.Profile.DrillShot != null)
            {
                clsShot Shot = Globals.Profile.DrillShot;

                // Shot Y from Trig.Y minus crest Y, clamped at 0. If Trig.Y gives 12.5 and the
                // crest Y is 10, the offset is 2.5; if it gives 8, the -2 becomes 0.
                drillOffset = Math.Max((Trig.Y(Shot.SlopeDistance, 0, Shot.Inclination, Globals.Profile.Origin.Y) - (Globals.Profile.Crest.Y)), 0);

                // Positive h means the shot lies below the crest. Crest Z 100 and shot Z 103 give
                // h = -3, captioned as 3 above the crest.
                double h = Globals.Profile.Crest.Z - Globals.Profile.DrillShot.Z;

                ShotDirection = Strings.CAP_USEDRILLCOLLARSHOT + "  " + Strings.CAP_OFFSETEQUALS + " " + Utilities.FormatNum(drillOffset) + " ";
                ShotDirectionArrow = (h < 0) ? Strings.TXT_ABOVE : Strings.TXT_BELOW;
                // When the shot is level with the crest, no height text is added.
                if (h != 0) {
                    ShotDirection += " " + Utilities.FormatNum(Math.Abs(h), 1) + " " + ShotDirectionArrow + " " + Strings.TXT_CREST;
                }

                rbUseDrillCollarShot.Text = ShotDirection;
                rbUseDrillCollarShot.Visible = true;
                // The drill shot is preselected whenever one exists, so any earlier choice of
                // entering a location is reset each time the control opens.
                rbUseDrillCollarShot.Checked = true;
                rbEnterHoleLocation.Checked = false;
            } else {
                rbUseDrillCollarShot.Visible = false;
                rbUseDrillCollarShot.Checked = false;
                rbEnterHoleLocation.Checked = true;
            }

            // The setter shows each value with two decimals.
            txtDepthIncrement.ValueAsDouble = Globals.Profile.DepthIncrement;
            txtDrillAngle.ValueAsDouble = Globals.Profile.DrillAngle;
            txtDrillOffset.ValueAsDouble = Globals.Profile.DrillOffset;
            txtSubdrill.ValueAsDouble = Globals.Profile.SubDrill;

            Globals.frmMain.PreviousControl = this;
        }

        bool CheckCalcBurdenValues()
        {
            // bDrillShotActive changes only when a shot exists; otherwise it keeps its earlier
            // value, and that value picks the validation branch below.
            if (Globals.Profile.DrillShot != null) {
                Globals.Profile.bDrillShotActive = rbUseDrillCollarShot.Checked;
            }

            // With the drill shot in use, the offset box is not validated. Valid() turns a failing
            // box red, but || stops at the first failure, so boxes after it are neither checked
            // nor marked.
            if (Globals.Profile.bDrillShotActive) {
                if (
                 (!txtDepthIncrement.Valid()) ||
                 (!txtDrillAngle.Valid()) ||
                 (!txtSubdrill.Valid())) {
                    return false;
                }
            } else {
                if (
                 (!txtDepthIncrement.Valid()) ||
                 (!txtDrillAngle.Valid()) ||
                 (!txtDrillOffset.Valid()) ||
                 (!txtSubdrill.Valid())) {
                    return false;
                }
            }

            double depthIncrement = 0;
            double drillAngle = 0;
            double drillOffset = 0;
            double subdrill = 0;

            try {
                // The offset box is read in both branches; text that fails its rule reads as 0.0
                // through ValueAsDouble.
                drillOffset = txtDrillOffset.ValueAsDouble;
                drillAngle = txtDrillAngle.ValueAsDouble;
                depthIncrement = txtDepthIncrement.ValueAsDouble;
                subdrill = txtSubdrill.ValueAsDouble;

                // The profile is updated before LoadBurdenDT so the reload sees the new values. If
                // the reload or WriteJob throws, the profile keeps the new values and the method
                // returns false after the message.
                Globals.Profile.DrillOffset = drillOffset;
                Globals.Profile.DrillAngle = drillAngle;
                Globals.Profile.DepthIncrement = depthIncrement;
                Globals.Profile.SubDrill = subdrill;
                Globals.frmMain.LoadBurdenDT();
                clsJob.WriteJob();
            } catch (Exception ex) {
                MessageBox.Show("CheckCalcBurdenValues:\n" + ex.Message, Strings.APP_TITLE);
                return false;
            }

            return true;
        }

        private void btnPlot_Click(object sender, EventArgs e)
        {
            // The control stays visible when the check fails, so red boxes remain on screen for
            // correction.
            if (CheckCalcBurdenValues()) {
                this.Visible = false;
                Globals.frmMain.ActivateControl(Globals.frmMain.DepthBurdenPlot);
            }
        }

        private void btnTable_Click(object sender, EventArgs e)
        {
            if (CheckCalcBurdenValues()) {
                this.Visible = false;
                Globals.frmMain.ActivateControl(Globals.frmMain.DepthBurdenTable);
            }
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
            this.btnPlot = new FaceProfiler.fcRedButton();
            this.btnTable = new FaceProfiler.fcRedButton();
            this.txtDrillAngle = new FaceProfiler.fcVTextBox();
            this.txtDrillOffset = new FaceProfiler.fcVTextBox();
            this.lblDrillAngle = new System.Windows.Forms.Label();
            this.lblHDFromCrest = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.txtSubdrill = new FaceProfiler.fcVTextBox();
            this.txtDepthIncrement = new FaceProfiler.fcVTextBox();
            this.lblSubdrill = new System.Windows.Forms.Label();
            this.lblDepthIncrement = new System.Windows.Forms.Label();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.rbEnterHoleLocation = new System.Windows.Forms.RadioButton();
            this.rbUseDrillCollarShot = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).BeginInit();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.rbUseDrillCollarShot);
            this.SC.Panel2.Controls.Add(this.rbEnterHoleLocation);
            this.SC.Panel2.Controls.Add(this.lblDisplay);
            this.SC.Panel2.Controls.Add(this.txtSubdrill);
            this.SC.Panel2.Controls.Add(this.txtDepthIncrement);
            this.SC.Panel2.Controls.Add(this.lblSubdrill);
            this.SC.Panel2.Controls.Add(this.lblDepthIncrement);
            this.SC.Panel2.Controls.Add(this.lblCaption);
            this.SC.Panel2.Controls.Add(this.txtDrillAngle);
            this.SC.Panel2.Controls.Add(this.txtDrillOffset);
            this.SC.Panel2.Controls.Add(this.lblDrillAngle);
            this.SC.Panel2.Controls.Add(this.lblHDFromCrest);
            this.SC.Panel2.Controls.Add(this.btnTable);
            this.SC.Panel2.Controls.Add(this.btnPlot);
            // 
            // btnPlot
            // 
            this.btnPlot.Location = new System.Drawing.Point(382, 315);
            this.btnPlot.Name = "btnPlot";
            this.btnPlot.Size = new System.Drawing.Size(115, 26);
            this.btnPlot.TabIndex = 1;
            this.btnPlot.Text = "Plot";
            this.btnPlot.Click += new System.EventHandler(this.btnPlot_Click);
            // 
            // btnTable
            // 
            this.btnTable.Location = new System.Drawing.Point(249, 315);
            this.btnTable.Name = "btnTable";
            this.btnTable.Size = new System.Drawing.Size(115, 26);
            this.btnTable.TabIndex = 2;
            this.btnTable.Text = "Table";
            this.btnTable.Click += new System.EventHandler(this.btnTable_Click);
            // 
            // txtDrillAngle
            // 
            this.txtDrillAngle.Location = new System.Drawing.Point(324, 197);
            this.txtDrillAngle.Name = "txtDrillAngle";
            this.txtDrillAngle.Size = new System.Drawing.Size(91, 26);
            this.txtDrillAngle.TabIndex = 36;
            this.txtDrillAngle.Text = "0.00";
            this.txtDrillAngle.ValidationType = FaceProfiler.fcVTextBox.Vtype.INC;
            this.txtDrillAngle.ValueAsDouble = 0D;
            // 
            // txtDrillOffset
            // 
            this.txtDrillOffset.Location = new System.Drawing.Point(453, 108);
            this.txtDrillOffset.Name = "txtDrillOffset";
            this.txtDrillOffset.Size = new System.Drawing.Size(91, 26);
            this.txtDrillOffset.TabIndex = 35;
            this.txtDrillOffset.Text = "0.00";
            this.txtDrillOffset.ValidationType = FaceProfiler.fcVTextBox.Vtype.GEzero;
            this.txtDrillOffset.ValueAsDouble = 0D;
            // 
            // lblDrillAngle
            // 
            this.lblDrillAngle.Location = new System.Drawing.Point(193, 198);
            this.lblDrillAngle.Name = "lblDrillAngle";
            this.lblDrillAngle.Size = new System.Drawing.Size(125, 23);
            this.lblDrillAngle.TabIndex = 34;
            this.lblDrillAngle.Text = "Drill angle:";
            this.lblDrillAngle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHDFromCrest
            // 
            this.lblHDFromCrest.Location = new System.Drawing.Point(322, 110);
            this.lblHDFromCrest.Name = "lblHDFromCrest";
            this.lblHDFromCrest.Size = new System.Drawing.Size(125, 23);
            this.lblHDFromCrest.TabIndex = 33;
            this.lblHDFromCrest.Text = "HD from crest:";
            this.lblHDFromCrest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.Location = new System.Drawing.Point(192, 48);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(300, 24);
            this.lblCaption.TabIndex = 37;
            this.lblCaption.Text = "Calculate Burden";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSubdrill
            // 
            this.txtSubdrill.Location = new System.Drawing.Point(324, 261);
            this.txtSubdrill.Name = "txtSubdrill";
            this.txtSubdrill.Size = new System.Drawing.Size(91, 26);
            this.txtSubdrill.TabIndex = 41;
            this.txtSubdrill.Text = "0.00";
            this.txtSubdrill.ValidationType = FaceProfiler.fcVTextBox.Vtype.GEzero;
            this.txtSubdrill.ValueAsDouble = 0D;
            // 
            // txtDepthIncrement
            // 
            this.txtDepthIncrement.Location = new System.Drawing.Point(324, 229);
            this.txtDepthIncrement.Name = "txtDepthIncrement";
            this.txtDepthIncrement.Size = new System.Drawing.Size(91, 26);
            this.txtDepthIncrement.TabIndex = 40;
            this.txtDepthIncrement.Text = "0.00";
            this.txtDepthIncrement.ValidationType = FaceProfiler.fcVTextBox.Vtype.GEzero;
            this.txtDepthIncrement.ValueAsDouble = 0D;
            // 
            // lblSubdrill
            // 
            this.lblSubdrill.Location = new System.Drawing.Point(193, 262);
            this.lblSubdrill.Name = "lblSubdrill";
            this.lblSubdrill.Size = new System.Drawing.Size(125, 23);
            this.lblSubdrill.TabIndex = 39;
            this.lblSubdrill.Text = "Subdrill:";
            this.lblSubdrill.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDepthIncrement
            // 
            this.lblDepthIncrement.Location = new System.Drawing.Point(193, 232);
            this.lblDepthIncrement.Name = "lblDepthIncrement";
            this.lblDepthIncrement.Size = new System.Drawing.Size(125, 23);
            this.lblDepthIncrement.TabIndex = 38;
            this.lblDepthIncrement.Text = "Depth increment:";
            this.lblDepthIncrement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDisplay
            // 
            this.lblDisplay.Location = new System.Drawing.Point(139, 312);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(101, 31);
            this.lblDisplay.TabIndex = 42;
            this.lblDisplay.Text = "Display:";
            this.lblDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbEnterHoleLocation
            // 
            this.rbEnterHoleLocation.Checked = true;
            this.rbEnterHoleLocation.Location = new System.Drawing.Point(160, 110);
            this.rbEnterHoleLocation.Name = "rbEnterHoleLocation";
            this.rbEnterHoleLocation.Size = new System.Drawing.Size(158, 21);
            this.rbEnterHoleLocation.TabIndex = 43;
            this.rbEnterHoleLocation.TabStop = true;
            this.rbEnterHoleLocation.Text = "Enter hole location:";
            this.rbEnterHoleLocation.UseVisualStyleBackColor = true;
            // 
            // rbUseDrillCollarShot
            // 
            this.rbUseDrillCollarShot.Location = new System.Drawing.Point(160, 140);
            this.rbUseDrillCollarShot.Name = "rbUseDrillCollarShot";
            this.rbUseDrillCollarShot.Size = new System.Drawing.Size(384, 21);
            this.rbUseDrillCollarShot.TabIndex = 44;
            this.rbUseDrillCollarShot.Text = "Use drill collar shot";
            this.rbUseDrillCollarShot.UseVisualStyleBackColor = true;
            // 
            // ctlCalcBurden
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlCalcBurden";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).EndInit();
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
