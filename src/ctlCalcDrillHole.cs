/*
 * Lets the user enter burden, depth increment and subdrill for the current profile, run a
 * drill-hole calculation in Opt or Min mode, and see the resulting drill offset, drill angle and
 * total hole depth. InitControl fills the inputs and result labels from the shared
 * Globals.Profile. Each calc button validates its input and checks the shot count. It then writes
 * the inputs back into Globals.Profile and Globals.Job, recalculates, reloads the main form's
 * burden table, refreshes the labels and saves the job. The Plot and Table buttons hide this
 * control and activate other views on the main form.
 */
using System;
using System.Windows.Forms;

namespace FaceProfiler
{

    public class ctlCalcDrillHole : ctlBaseControl
    {
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private fcRedButton btnPlot;
        private fcRedButton btnTable;
        private fcVTextBox txtSubdrill;
        private fcVTextBox txtDepthIncrement;
        private System.Windows.Forms.Label lblSubdrill;
        private System.Windows.Forms.Label lblDepthIncrement;
        private fcVTextBox txtBurden;
        private System.Windows.Forms.Label lblBurden;
        private fcRedButton btnCalcOpt;
        private fcRedButton btnCalcMin;
        private System.Windows.Forms.Label lblTotalHoleDepth;
        private System.Windows.Forms.Label lblHDfromCrest;

        //UserControl overrides Dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.btnPlot = new FaceProfiler.fcRedButton();
            this.btnTable = new FaceProfiler.fcRedButton();
            this.txtSubdrill = new FaceProfiler.fcVTextBox();
            this.txtDepthIncrement = new FaceProfiler.fcVTextBox();
            this.lblSubdrill = new System.Windows.Forms.Label();
            this.lblDepthIncrement = new System.Windows.Forms.Label();
            this.txtBurden = new FaceProfiler.fcVTextBox();
            this.lblBurden = new System.Windows.Forms.Label();
            this.btnCalcOpt = new FaceProfiler.fcRedButton();
            this.btnCalcMin = new FaceProfiler.fcRedButton();
            this.lblHDfromCrest = new System.Windows.Forms.Label();
            this.lblTotalHoleDepth = new System.Windows.Forms.Label();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.lblTotalHoleDepth);
            this.SC.Panel2.Controls.Add(this.lblHDfromCrest);
            this.SC.Panel2.Controls.Add(this.btnCalcOpt);
            this.SC.Panel2.Controls.Add(this.btnCalcMin);
            this.SC.Panel2.Controls.Add(this.txtSubdrill);
            this.SC.Panel2.Controls.Add(this.txtDepthIncrement);
            this.SC.Panel2.Controls.Add(this.lblSubdrill);
            this.SC.Panel2.Controls.Add(this.lblDepthIncrement);
            this.SC.Panel2.Controls.Add(this.txtBurden);
            this.SC.Panel2.Controls.Add(this.lblBurden);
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
            this.txtSubdrill.Location = new System.Drawing.Point(353, 310);
            this.txtSubdrill.Name = "txtSubdrill";
            this.txtSubdrill.Size = new System.Drawing.Size(91, 26);
            this.txtSubdrill.TabIndex = 47;
            this.txtSubdrill.Text = "0.00";
            this.txtSubdrill.ValidationType = FaceProfiler.fcVTextBox.Vtype.GEzero;
            this.txtSubdrill.ValueAsDouble = 0D;
            // 
            // txtDepthIncrement
            // 
            this.txtDepthIncrement.Location = new System.Drawing.Point(353, 278);
            this.txtDepthIncrement.Name = "txtDepthIncrement";
            this.txtDepthIncrement.Size = new System.Drawing.Size(91, 26);
            this.txtDepthIncrement.TabIndex = 46;
            this.txtDepthIncrement.Text = "0.00";
            this.txtDepthIncrement.ValidationType = FaceProfiler.fcVTextBox.Vtype.GEzero;
            this.txtDepthIncrement.ValueAsDouble = 0D;
            // 
            // lblSubdrill
            // 
            this.lblSubdrill.Location = new System.Drawing.Point(224, 310);
            this.lblSubdrill.Name = "lblSubdrill";
            this.lblSubdrill.Size = new System.Drawing.Size(125, 23);
            this.lblSubdrill.TabIndex = 45;
            this.lblSubdrill.Text = "Subdrill:";
            this.lblSubdrill.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDepthIncrement
            // 
            this.lblDepthIncrement.Location = new System.Drawing.Point(224, 278);
            this.lblDepthIncrement.Name = "lblDepthIncrement";
            this.lblDepthIncrement.Size = new System.Drawing.Size(125, 23);
            this.lblDepthIncrement.TabIndex = 44;
            this.lblDepthIncrement.Text = "Depth increment:";
            this.lblDepthIncrement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBurden
            // 
            this.txtBurden.Location = new System.Drawing.Point(353, 107);
            this.txtBurden.Name = "txtBurden";
            this.txtBurden.Size = new System.Drawing.Size(91, 26);
            this.txtBurden.TabIndex = 43;
            this.txtBurden.Text = "0.00";
            this.txtBurden.ValidationType = FaceProfiler.fcVTextBox.Vtype.GTzero;
            this.txtBurden.ValueAsDouble = 0D;
            // 
            // lblBurden
            // 
            this.lblBurden.Location = new System.Drawing.Point(222, 107);
            this.lblBurden.Name = "lblBurden";
            this.lblBurden.Size = new System.Drawing.Size(125, 23);
            this.lblBurden.TabIndex = 42;
            this.lblBurden.Text = "Burden:";
            this.lblBurden.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCalcOpt
            // 
            this.btnCalcOpt.Location = new System.Drawing.Point(220, 147);
            this.btnCalcOpt.Name = "btnCalcOpt";
            this.btnCalcOpt.Size = new System.Drawing.Size(115, 26);
            this.btnCalcOpt.TabIndex = 49;
            this.btnCalcOpt.Text = "Calc Opt";
            this.btnCalcOpt.Click += new System.EventHandler(this.btnCalcOpt_Click);
            // 
            // btnCalcMin
            // 
            this.btnCalcMin.Location = new System.Drawing.Point(353, 147);
            this.btnCalcMin.Name = "btnCalcMin";
            this.btnCalcMin.Size = new System.Drawing.Size(115, 26);
            this.btnCalcMin.TabIndex = 48;
            this.btnCalcMin.Text = "Calc Min";
            this.btnCalcMin.Click += new System.EventHandler(this.btnCalcMin_Click);
            // 
            // lblHDfromCrest
            // 
            this.lblHDfromCrest.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHDfromCrest.Location = new System.Drawing.Point(168, 195);
            this.lblHDfromCrest.Name = "lblHDfromCrest";
            this.lblHDfromCrest.Size = new System.Drawing.Size(330, 25);
            this.lblHDfromCrest.TabIndex = 50;
            this.lblHDfromCrest.Text = "HD from crest:";
            this.lblHDfromCrest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalHoleDepth
            // 
            this.lblTotalHoleDepth.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalHoleDepth.Location = new System.Drawing.Point(168, 220);
            this.lblTotalHoleDepth.Name = "lblTotalHoleDepth";
            this.lblTotalHoleDepth.Size = new System.Drawing.Size(330, 25);
            this.lblTotalHoleDepth.TabIndex = 51;
            this.lblTotalHoleDepth.Text = "Total hole depth:";
            this.lblTotalHoleDepth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlCalcDrillHole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlCalcDrillHole";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.Panel2.PerformLayout();
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Every caption the designer sets is replaced here with text from Strings, so the
        /// designer's Text values only show at design time.
        /// </summary>
        public ctlCalcDrillHole()
        {
            InitializeComponent();
            lblBurden.Text = Strings.CAP_BURDEN;
            lblDepthIncrement.Text = Strings.CAP_DEPTHINCREMENT;
            lblSubdrill.Text = Strings.CAP_SUBDRILL;
            btnPlot.Text = Strings.BTN_PLOT;
            btnTable.Text = Strings.BTN_TABLE;
            btnCalcMin.Text = Strings.BTN_CALCMIN;
            btnCalcOpt.Text = Strings.BTN_CALCOPT;
        }

        /// <summary>
        /// Shows the values already stored in the profile without recalculating, then records this
        /// control as the main form's PreviousControl.
        /// </summary>
        public override void InitControl()
        {
            lblControlCaption.Text = Globals.Profile.DrillHoleProfileCaption();

            // The offset goes through FormatNum with 2 as its second argument, while DrillAngle
            // uses its default ToString. The calc handlers build this label the same way.
            lblHDfromCrest.Text = Strings.TXT_HDFROMCREST + "=" + Utilities.FormatNum(Globals.Profile.DrillOffset, 2) + "  " + Strings.TXT_DRILLANGLE + "=" + Globals.Profile.DrillAngle.ToString();
            lblTotalHoleDepth.Text = Strings.TXT_TOTALHOLEDEPTH + "= " + Utilities.FormatNum(Globals.Profile.TotalHoleDepth(), 2);
            txtBurden.ValueAsDouble = Globals.Profile.Burden;
            txtDepthIncrement.ValueAsDouble = Globals.Profile.DepthIncrement;
            txtSubdrill.ValueAsDouble = Globals.Profile.SubDrill;
            Globals.frmMain.PreviousControl = this;
        }

        private void btnCalcOpt_Click(object sender, System.EventArgs e)
        {
            if (!txtBurden.Valid())
                return;
            if (!txtDepthIncrement.Valid())
                return;

            // The check runs before any assignment, so with three or fewer shots the profile, job
            // and labels are left untouched.
            if (Globals.Profile.Shots.Count < 4)
            {
                System.Windows.Forms.MessageBox.Show(Strings.ERR_MUSTHAVETWOFACESHOTS, Strings.APP_TITLE);
                return;
            }

            // If any step throws, the handler name and message are shown. Assignments made before
            // the failing step stay in Globals.Profile and Globals.Job, and WriteJob is not
            // reached.
            try
            {
                // Opt and Min differ only in this flag; everything else runs the same steps in the
                // same order.
                Globals.bMinBurden = false;
                Globals.Profile.Burden = txtBurden.ValueAsDouble;
                Globals.Job.Burden = txtBurden.ValueAsDouble;
                // CalculateFaceY runs first, then CalcDrillParams is passed the burden just
                // stored.
                Globals.Profile.CalculateFaceY();
                Globals.Profile.CalcDrillParams(Globals.Profile.Burden);
                // DepthIncrement and SubDrill are stored after CalcDrillParams but before
                // LoadBurdenDT and the label refresh, so those later steps read the new values
                // from the profile.
                Globals.Profile.DepthIncrement = txtDepthIncrement.ValueAsDouble;
                Globals.Profile.SubDrill = txtSubdrill.ValueAsDouble;
                Globals.frmMain.LoadBurdenDT();

                lblHDfromCrest.Text = Strings.TXT_HDFROMCREST + "=" + Utilities.FormatNum(Globals.Profile.DrillOffset, 2) + "  " + Strings.TXT_DRILLANGLE + "=" + Globals.Profile.DrillAngle.ToString();
                lblTotalHoleDepth.Text = Strings.TXT_TOTALHOLEDEPTH + "= " + Utilities.FormatNum(Globals.Profile.TotalHoleDepth(), 2);

                clsJob.WriteJob();
            }
            catch (Exception eX)
            {
                System.Windows.Forms.MessageBox.Show("CalcDrillHoleOpt:" + '\n' + eX.Message, Strings.APP_TITLE);
            }
        }

        /// <summary>
        /// Matches btnCalcOpt_Click step for step, except that it sets bMinBurden to true and uses
        /// a different error prefix.
        /// </summary>
        private void btnCalcMin_Click(object sender, System.EventArgs e)
        {
            if (!txtBurden.Valid())
                return;
            if (!txtDepthIncrement.Valid())
                return;

            if (Globals.Profile.Shots.Count < 4)
            {
                System.Windows.Forms.MessageBox.Show(Strings.ERR_MUSTHAVETWOFACESHOTS, Strings.APP_TITLE);
                return;
            }

            try
            {
                // The flag is global and stays true after this handler returns, until an Opt
                // calculation sets it back to false.
                Globals.bMinBurden = true;
                Globals.Profile.Burden = txtBurden.ValueAsDouble;
                Globals.Job.Burden = txtBurden.ValueAsDouble;
                Globals.Profile.CalculateFaceY();
                Globals.Profile.CalcDrillParams(Globals.Profile.Burden);
                Globals.Profile.DepthIncrement = txtDepthIncrement.ValueAsDouble;
                Globals.Profile.SubDrill = txtSubdrill.ValueAsDouble;
                Globals.frmMain.LoadBurdenDT();

                lblHDfromCrest.Text = Strings.TXT_HDFROMCREST + "=" + Utilities.FormatNum(Globals.Profile.DrillOffset, 2) + "  " + Strings.TXT_DRILLANGLE + "=" + Globals.Profile.DrillAngle.ToString();
                lblTotalHoleDepth.Text = Strings.TXT_TOTALHOLEDEPTH + "= " + Utilities.FormatNum(Globals.Profile.TotalHoleDepth(), 2);


                clsJob.WriteJob();
            }
            catch (Exception eX)
            {
                System.Windows.Forms.MessageBox.Show("CalcDrillHoleMin:" + '\n' + eX.Message, Strings.APP_TITLE);
            }
        }

        private void btnPlot_Click(object sender, System.EventArgs e)
        {
            // Hiding this control before activating the target leaves the plot as the visible
            // view; the Table button does the same for the table view.
            Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.DepthBurdenPlot);
        }

        private void btnTable_Click(object sender, System.EventArgs e)
        {
            Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.DepthBurdenTable);
        }
    }

}
