/*
 * Computes a fixed drilling angle for the current profile, in either optimum-burden or
 * minimum-burden mode. InitControl loads the input boxes from Globals and Globals.Profile and
 * disables Table and Plot. Both calculate buttons share one handler. It validates the inputs,
 * writes them back into the shared profile and settings, and runs the profile's calculation. It
 * then shows the drill offset from the crest, the drill angle and the total hole depth. Table and
 * Plot unlock only after a calculation completes, and each one revalidates and stores the inputs
 * before handing over to the depth-burden table or plot control.
 */
using System;
using System.Windows.Forms;

namespace FaceProfiler
{
    public class ctlCalcFixedAngle : ctlBaseControl
    {
        private System.ComponentModel.IContainer components;
        private fcRedButton btnPlot;
        private fcRedButton btnTable;
        private fcVTextBox txtSubdrill;
        private fcVTextBox txtDepthIncrement;
        private System.Windows.Forms.Label lblSubdrill;
        private System.Windows.Forms.Label lblDepthIncrement;
        private fcRedButton btnEstimateFAOpt;
        private System.Windows.Forms.Label lblTotalHoleDepth;
        private System.Windows.Forms.Label lblHDfromCrest;
        private fcVTextBox txtStemDepth;
        private System.Windows.Forms.Label lblStem;
        private fcVTextBox txtMaxAngle;
        private System.Windows.Forms.Label lblMaxAngle;
        private fcVTextBox txtDrillIncrement;
        private System.Windows.Forms.Label lblDrillAngleIncrement;
        private fcVTextBox txtMinBurden;
        private System.Windows.Forms.Label lblBurden;
        private System.Windows.Forms.Label lblOptBurden;
        private fcRedButton btnEstimateFAMin;

        public ctlCalcFixedAngle()
        {
            this.InitializeComponent();
            // Captions come from Strings and replace the designer text; the calculate handler
            // tells its two buttons apart by comparing against BTN_CALCMIN, so that text must stay
            // distinct from BTN_CALCOPT.
            this.lblBurden.Text = Strings.CAP_BURDEN;
            this.lblDepthIncrement.Text = Strings.CAP_DEPTHINCREMENT;
            this.lblDrillAngleIncrement.Text = Strings.CAP_DRILLANGLEINCREMENT;
            this.lblMaxAngle.Text = Strings.CAP_MAXANGLE;
            this.lblStem.Text = Strings.CAP_STEM;
            this.lblSubdrill.Text = Strings.CAP_SUBDRILL;
            this.lblOptBurden.Text = Strings.CAP_OPTBURDEN;
            this.btnPlot.Text = Strings.BTN_PLOT;
            this.btnTable.Text = Strings.BTN_TABLE;
            this.btnEstimateFAOpt.Text = Strings.BTN_CALCOPT;
            this.btnEstimateFAMin.Text = Strings.BTN_CALCMIN;
        }

        public override void InitControl()
        {
            // Resets the panel each time it is shown: the result labels are emptied, Table and
            // Plot stay disabled until a new calculation, and each input is copied from Globals or
            // Globals.Profile.
            this.lblControlCaption.Text = Globals.Profile.DrillHoleProfileCaption();
            this.lblHDfromCrest.Text = "";
            this.lblTotalHoleDepth.Text = "";
            this.btnTable.Enabled = false;
            this.btnPlot.Enabled = false;
            this.txtDepthIncrement.ValueAsDouble = Globals.Profile.DepthIncrement;
            this.txtDrillIncrement.ValueAsDouble = Globals.DrillAngleIncrement;
            this.txtMaxAngle.ValueAsDouble = Globals.MaxDrillAngle;
            this.txtMinBurden.ValueAsDouble = Globals.Profile.Burden;
            this.txtStemDepth.ValueAsDouble = Globals.Profile.StemDepth;
            this.txtSubdrill.ValueAsDouble = Globals.Profile.SubDrill;
            Globals.frmMain.PreviousControl = this;
       }
        
        // calculate fixed drilling angle for optimum or minimum burden,
        // indicated by the button that was clicked
        private void btnEstimateFA_Click(object sender, EventArgs e)
        {
            // Used to strip trailing colons from the crest caption, so the label reads
            // caption=value rather than caption:=value.
            char[] delimiterChars = { ':' };

            if (!CheckCalcFADrillHoleValues())
            {
                return;
            }

			// The clicked button's text chooses the mode, and the choice is stored globally before
			// the remaining checks run.
			bool bMinBurden = (((fcRedButton)sender).Text == Strings.BTN_CALCMIN);
			Globals.bMinBurden = bMinBurden;
            try
            {
                Globals.MaxDrillAngle = this.txtMaxAngle.ValueAsDouble;
                // The burden box is validated only when Globals.bFixedOpt is set.
                if (Globals.bFixedOpt && !txtMinBurden.Valid())
                {
                    return;
                }
                // Fewer than four shots in the profile stops here with a message and no
                // calculation.
                if (Globals.Profile.Shots.Count < 4)
                {
                    MessageBox.Show(Strings.ERR_MUSTHAVETWOFACESHOTS, Strings.APP_TITLE);
                    return;
                }
                Globals.Profile.Burden = txtMinBurden.ValueAsDouble;

                
                // Hides the old results and lets the form repaint through Application.DoEvents
                // before the calculation starts.
                lblHDfromCrest.Visible = false;
                lblHDfromCrest.Refresh();
                lblTotalHoleDepth.Visible = false;
                lblTotalHoleDepth.Refresh();
                Application.DoEvents();
                
                // Inputs are written to the globals and profile, and settings are saved, before
                // the calculation, so they stay stored even if the calculation throws.
                Globals.DrillAngleIncrement = txtDrillIncrement.ValueAsDouble;
                Globals.Profile.StemDepth = txtStemDepth.ValueAsDouble;
                Globals.DefaultStemDepth = Globals.Profile.StemDepth;
                Program.SaveAppSettings();

                Globals.Profile.SubDrill = txtSubdrill.ValueAsDouble;
                Globals.Profile.DepthIncrement = txtDepthIncrement.ValueAsDouble;
				
				Globals.Profile.CalculateFixedAngle(bMinBurden);

                Globals.frmMain.LoadBurdenDT();

                lblHDfromCrest.Text = Strings.CAP_HDFROMCREST.TrimEnd(delimiterChars) + "=" + Utilities.FormatNum(Globals.Profile.DrillOffset, 2)
                    + "  " + Strings.TXT_DRILLANGLE+"="+ Globals.Profile.DrillAngle.ToString();
                lblHDfromCrest.Visible = true;
                // Total depth adds the subdrill to the depth at the toe; a toe depth of 12.4 with
                // subdrill 0.8 gives 13.2, passed to FormatNum with 2.
                lblTotalHoleDepth.Text = Strings.TXT_TOTALHOLEDEPTH + "=" + Utilities.FormatNum(Globals.Profile.HoleDepthAtToeZ + Globals.Profile.SubDrill, 2);
                lblTotalHoleDepth.Visible = true;
                // Complete
                clsJob.WriteJob();
                Program.SaveAppSettings();
                // This point is reached only when nothing above threw, so Table and Plot unlock
                // only after a full calculation and save.
                btnTable.Enabled = true;
                btnPlot.Enabled = true;
            }
            catch (Exception ex)
            {
                // Results hidden earlier stay hidden, and Table and Plot keep their previous
                // state.
                MessageBox.Show("EstDrillAngle:\n" + ex.Message, Strings.APP_TITLE);
            }
        }

        /// <summary>
        /// Stops at the first invalid box among the five inputs. On success it stores the depth
        /// increment, subdrill and stem depth in the profile, turns off the calculated subdrill,
        /// reloads the burden table and writes the job. It returns false on any failure, including
        /// an exception while storing.
        /// </summary>
        private bool CheckCalcFADrillHoleValues()
        {
            if (!txtDepthIncrement.Valid())
            {
                return false;
            }
            if (!txtDrillIncrement.Valid())
            {
                return false;
            }
            if (!txtMaxAngle.Valid() )
            {
                return false;
            }
            if (!txtStemDepth.Valid() )
            {
                return false;
            }
            if (!txtSubdrill.Valid() )
            {
                return false;
            }

            double dVal = txtMaxAngle.ValueAsDouble;
            // The max angle must lie from 1 to 45 inclusive, so 0.5 or 46 is rejected and 45 is
            // accepted.
            if (dVal < 1 | dVal > 45)
            {
                MessageBox.Show(Strings.ERR_INVALIDMAXDRILLANGLE);
                return false;
            }
            try
            {
                Globals.Profile.DepthIncrement = txtDepthIncrement.ValueAsDouble;
                Globals.Profile.SubDrill = txtSubdrill.ValueAsDouble;
                Globals.Profile.StemDepth = txtStemDepth.ValueAsDouble;
 
                Globals.Profile.CalculatedSubDrillEnabled = false;
                Globals.frmMain.LoadBurdenDT();
                clsJob.WriteJob();
            }
            catch (Exception ex)
            {
                MessageBox.Show("CheckEnterDrillHoleValues:\n" + ex.Message, Strings.APP_TITLE);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Runs the same check as the calculate buttons, so edits made after the last calculation
        /// reach the profile before the plot is shown; an invalid input keeps this panel open.
        /// </summary>
        private void btnPlot_Click(object sender, EventArgs e)
        {
            if (!CheckCalcFADrillHoleValues())
            {
                return;
            }
            this.Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.DepthBurdenPlot);
       }
        
        /// <summary>
        /// Follows the same flow as btnPlot_Click but ends on the depth-burden table.
        /// </summary>
        private void btnTable_Click(object sender, EventArgs e)
        {
            if (!CheckCalcFADrillHoleValues())
            {
                return;
            }
            this.Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.DepthBurdenTable);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.btnPlot = new fcRedButton();
            this.btnTable = new fcRedButton();
            this.txtSubdrill = new fcVTextBox();
            this.txtDepthIncrement = new fcVTextBox();
            this.lblSubdrill = new System.Windows.Forms.Label();
            this.lblDepthIncrement = new System.Windows.Forms.Label();
            this.btnEstimateFAOpt = new fcRedButton();
            this.lblHDfromCrest = new System.Windows.Forms.Label();
            this.lblTotalHoleDepth = new System.Windows.Forms.Label();
            this.txtMinBurden = new fcVTextBox();
            this.lblBurden = new System.Windows.Forms.Label();
            this.txtDrillIncrement = new fcVTextBox();
            this.lblDrillAngleIncrement = new System.Windows.Forms.Label();
            this.txtMaxAngle = new fcVTextBox();
            this.lblMaxAngle = new System.Windows.Forms.Label();
            this.txtStemDepth = new fcVTextBox();
            this.lblStem = new System.Windows.Forms.Label();
            this.lblOptBurden = new System.Windows.Forms.Label();
            this.btnEstimateFAMin = new fcRedButton();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).BeginInit();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.btnEstimateFAMin);
            this.SC.Panel2.Controls.Add(this.lblOptBurden);
            this.SC.Panel2.Controls.Add(this.txtStemDepth);
            this.SC.Panel2.Controls.Add(this.lblStem);
            this.SC.Panel2.Controls.Add(this.txtMaxAngle);
            this.SC.Panel2.Controls.Add(this.lblMaxAngle);
            this.SC.Panel2.Controls.Add(this.txtDrillIncrement);
            this.SC.Panel2.Controls.Add(this.lblDrillAngleIncrement);
            this.SC.Panel2.Controls.Add(this.txtMinBurden);
            this.SC.Panel2.Controls.Add(this.lblBurden);
            this.SC.Panel2.Controls.Add(this.lblTotalHoleDepth);
            this.SC.Panel2.Controls.Add(this.lblHDfromCrest);
            this.SC.Panel2.Controls.Add(this.btnEstimateFAOpt);
            this.SC.Panel2.Controls.Add(this.txtSubdrill);
            this.SC.Panel2.Controls.Add(this.txtDepthIncrement);
            this.SC.Panel2.Controls.Add(this.lblSubdrill);
            this.SC.Panel2.Controls.Add(this.lblDepthIncrement);
            this.SC.Panel2.Controls.Add(this.btnTable);
            this.SC.Panel2.Controls.Add(this.btnPlot);
            // 
            // btnPlot
            // 
            this.btnPlot.Location = new System.Drawing.Point(353, 378);
            this.btnPlot.Name = "btnPlot";
            this.btnPlot.Size = new System.Drawing.Size(115, 26);
            this.btnPlot.TabIndex = 1;
            this.btnPlot.Text = "Plot";
            this.btnPlot.Click += new System.EventHandler(this.btnPlot_Click);
            // 
            // btnTable
            // 
            this.btnTable.Location = new System.Drawing.Point(220, 378);
            this.btnTable.Name = "btnTable";
            this.btnTable.Size = new System.Drawing.Size(115, 26);
            this.btnTable.TabIndex = 2;
            this.btnTable.Text = "Table";
            this.btnTable.Click += new System.EventHandler(this.btnTable_Click);
            // 
            // txtSubdrill
            // 
            this.txtSubdrill.Location = new System.Drawing.Point(443, 149);
            this.txtSubdrill.Name = "txtSubdrill";
            this.txtSubdrill.Size = new System.Drawing.Size(91, 26);
            this.txtSubdrill.TabIndex = 47;
            this.txtSubdrill.Text = "0.00";
            this.txtSubdrill.ValidationType = FaceProfiler.fcVTextBox.Vtype.GEzero;
            this.txtSubdrill.ValueAsDouble = 0D;
            // 
            // txtDepthIncrement
            // 
            this.txtDepthIncrement.Location = new System.Drawing.Point(353, 320);
            this.txtDepthIncrement.Name = "txtDepthIncrement";
            this.txtDepthIncrement.Size = new System.Drawing.Size(91, 26);
            this.txtDepthIncrement.TabIndex = 46;
            this.txtDepthIncrement.Text = "0.00";
            this.txtDepthIncrement.ValidationType = FaceProfiler.fcVTextBox.Vtype.GEzero;
            this.txtDepthIncrement.ValueAsDouble = 0D;
            // 
            // lblSubdrill
            // 
            this.lblSubdrill.Location = new System.Drawing.Point(353, 149);
            this.lblSubdrill.Name = "lblSubdrill";
            this.lblSubdrill.Size = new System.Drawing.Size(86, 23);
            this.lblSubdrill.TabIndex = 45;
            this.lblSubdrill.Text = "Subdrill:";
            this.lblSubdrill.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDepthIncrement
            // 
            this.lblDepthIncrement.Location = new System.Drawing.Point(225, 319);
            this.lblDepthIncrement.Name = "lblDepthIncrement";
            this.lblDepthIncrement.Size = new System.Drawing.Size(125, 23);
            this.lblDepthIncrement.TabIndex = 44;
            this.lblDepthIncrement.Text = "Depth increment:";
            this.lblDepthIncrement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEstimateFAOpt
            // 
            this.btnEstimateFAOpt.Location = new System.Drawing.Point(220, 189);
            this.btnEstimateFAOpt.Name = "btnEstimateFAOpt";
            this.btnEstimateFAOpt.Size = new System.Drawing.Size(115, 26);
            this.btnEstimateFAOpt.TabIndex = 49;
            this.btnEstimateFAOpt.Text = "Calc Opt";
            this.btnEstimateFAOpt.Click += new System.EventHandler(this.btnEstimateFA_Click);
            // 
            // lblHDfromCrest
            // 
            this.lblHDfromCrest.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHDfromCrest.Location = new System.Drawing.Point(168, 237);
            this.lblHDfromCrest.Name = "lblHDfromCrest";
            this.lblHDfromCrest.Size = new System.Drawing.Size(330, 25);
            this.lblHDfromCrest.TabIndex = 50;
            this.lblHDfromCrest.Text = "HD from crest:";
            this.lblHDfromCrest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalHoleDepth
            // 
            this.lblTotalHoleDepth.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalHoleDepth.Location = new System.Drawing.Point(168, 262);
            this.lblTotalHoleDepth.Name = "lblTotalHoleDepth";
            this.lblTotalHoleDepth.Size = new System.Drawing.Size(330, 25);
            this.lblTotalHoleDepth.TabIndex = 51;
            this.lblTotalHoleDepth.Text = "Total hole depth:";
            this.lblTotalHoleDepth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMinBurden
            // 
            this.txtMinBurden.Location = new System.Drawing.Point(212, 117);
            this.txtMinBurden.Name = "txtMinBurden";
            this.txtMinBurden.Size = new System.Drawing.Size(91, 26);
            this.txtMinBurden.TabIndex = 53;
            this.txtMinBurden.Text = "0.00";
            this.txtMinBurden.ValidationType = FaceProfiler.fcVTextBox.Vtype.GTzero;
            this.txtMinBurden.ValueAsDouble = 0D;
            // 
            // lblBurden
            // 
            this.lblBurden.Location = new System.Drawing.Point(40, 117);
            this.lblBurden.Name = "lblBurden";
            this.lblBurden.Size = new System.Drawing.Size(168, 23);
            this.lblBurden.TabIndex = 52;
            this.lblBurden.Text = "Burden:";
            this.lblBurden.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDrillIncrement
            // 
            this.txtDrillIncrement.Location = new System.Drawing.Point(212, 83);
            this.txtDrillIncrement.Name = "txtDrillIncrement";
            this.txtDrillIncrement.Size = new System.Drawing.Size(91, 26);
            this.txtDrillIncrement.TabIndex = 55;
            this.txtDrillIncrement.Text = "0.00";
            this.txtDrillIncrement.ValidationType = FaceProfiler.fcVTextBox.Vtype.GTzero;
            this.txtDrillIncrement.ValueAsDouble = 0D;
            // 
            // lblDrillAngleIncrement
            // 
            this.lblDrillAngleIncrement.Location = new System.Drawing.Point(30, 83);
            this.lblDrillAngleIncrement.Name = "lblDrillAngleIncrement";
            this.lblDrillAngleIncrement.Size = new System.Drawing.Size(178, 23);
            this.lblDrillAngleIncrement.TabIndex = 54;
            this.lblDrillAngleIncrement.Text = "Drill Angle Increment:";
            this.lblDrillAngleIncrement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxAngle
            // 
            this.txtMaxAngle.Location = new System.Drawing.Point(443, 83);
            this.txtMaxAngle.Name = "txtMaxAngle";
            this.txtMaxAngle.Size = new System.Drawing.Size(91, 26);
            this.txtMaxAngle.TabIndex = 57;
            this.txtMaxAngle.Text = "0.00";
            this.txtMaxAngle.ValidationType = FaceProfiler.fcVTextBox.Vtype.GTzero;
            this.txtMaxAngle.ValueAsDouble = 0D;
            // 
            // lblMaxAngle
            // 
            this.lblMaxAngle.Location = new System.Drawing.Point(314, 83);
            this.lblMaxAngle.Name = "lblMaxAngle";
            this.lblMaxAngle.Size = new System.Drawing.Size(125, 23);
            this.lblMaxAngle.TabIndex = 56;
            this.lblMaxAngle.Text = "Max angle:";
            this.lblMaxAngle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStemDepth
            // 
            this.txtStemDepth.Location = new System.Drawing.Point(443, 116);
            this.txtStemDepth.Name = "txtStemDepth";
            this.txtStemDepth.Size = new System.Drawing.Size(91, 26);
            this.txtStemDepth.TabIndex = 59;
            this.txtStemDepth.Text = "0.00";
            this.txtStemDepth.ValidationType = FaceProfiler.fcVTextBox.Vtype.GEzero;
            this.txtStemDepth.ValueAsDouble = 0D;
            // 
            // lblStem
            // 
            this.lblStem.Location = new System.Drawing.Point(353, 116);
            this.lblStem.Name = "lblStem";
            this.lblStem.Size = new System.Drawing.Size(86, 23);
            this.lblStem.TabIndex = 58;
            this.lblStem.Text = "Stem:";
            this.lblStem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOptBurden
            // 
            this.lblOptBurden.Location = new System.Drawing.Point(46, 378);
            this.lblOptBurden.Name = "lblOptBurden";
            this.lblOptBurden.Size = new System.Drawing.Size(168, 23);
            this.lblOptBurden.TabIndex = 60;
            this.lblOptBurden.Text = "Opt burden:";
            this.lblOptBurden.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEstimateFAMin
            // 
            this.btnEstimateFAMin.Location = new System.Drawing.Point(353, 189);
            this.btnEstimateFAMin.Name = "btnEstimateFAMin";
            this.btnEstimateFAMin.Size = new System.Drawing.Size(115, 26);
            this.btnEstimateFAMin.TabIndex = 61;
            this.btnEstimateFAMin.Text = "Calc Min";
            this.btnEstimateFAMin.Click += new System.EventHandler(this.btnEstimateFA_Click);
            // 
            // ctlCalcFixedAngle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlCalcFixedAngle";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).EndInit();
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
