/*
 * Collects print options and starts one of four reports for the selected profiles. The constructor
 * fills the report list in a fixed order, and btnPrint_Click maps each list index to a Printing
 * report code, so the two must be kept in step. The depth increment box is shown only for the
 * first report. Options are pushed into Printing and Globals before printing starts, and Close
 * returns to the reports control.
 */
using System;
using System.Windows.Forms;

namespace FaceProfiler
{
    public class ctlPrintReport : ctlBaseControl
    {
        private System.ComponentModel.IContainer components;
        private fcRedButton btnPrint;
        private fcRedButton btnClose;
        private System.Windows.Forms.Label lblReportType;
        private System.Windows.Forms.CheckBox chkPrintShotTable;
        private System.Windows.Forms.CheckBox chkHorizontalLines;
        private fcVTextBox txtDepthIncrement;
        private System.Windows.Forms.Label lblDepthIncrement;
        private System.Windows.Forms.CheckBox chkBurdenGrid;
        private fcRefDataCombo cboReportType;

        public ctlPrintReport()
        {
            this.InitializeComponent();
            lblControlCaption.Text = Strings.CAP_REPORTS;
            lblReportType.Text = Strings.CAP_REPORTTYPE;
            lblDepthIncrement.Text = Strings.CAP_DEPTHINCREMENT;
            chkBurdenGrid.Text = Strings.CAP_BURDENGRID;
			chkHorizontalLines.Text = Strings.CAP_HORIZONTALBURDENLINES;
			chkPrintShotTable.Text = Strings.CAP_PRINTSHOTTABLE;
            btnClose.Text = Strings.BTN_CLOSE;
            btnPrint.Text = Strings.BTN_PRINT;
            // Item order matters, because btnPrint_Click maps index 0 to ProfileDetails, 1 to
            // ProfileList, 2 to ProfileSummary and 3 to XYMap.
            this.cboReportType.Items.Clear();
            this.cboReportType.Items.Add(Strings.OPT_JOBREPORT);
            this.cboReportType.Items.Add(Strings.OPT_PROFILELIST);
            this.cboReportType.Items.Add(Strings.OPT_PROFILESUMMARY);
            this.cboReportType.Items.Add(Strings.CAP_XYMAP);
        }
        
        public override void InitControl()
        {
            // When this changes the index, cboReportType_SelectedIndexChanged shows the depth
            // increment box for the first report. Without a profile, the box keeps its earlier
            // value, which is 1.5 from the designer on first use.
            cboReportType.SelectedIndex = 0;
            if (Globals.Profile != null)
            {
                txtDepthIncrement.ValueAsDouble = Globals.Profile.DepthIncrement;
            }
        }

        private void cboReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the only report that uses the depth increment, so the label and box are
            // hidden for every other choice.
            lblDepthIncrement.Visible = cboReportType.SelectedIndex == 0;
            txtDepthIncrement.Visible = cboReportType.SelectedIndex == 0;
        }
        
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The depth increment is checked for every report type, including those where its box
            // is hidden; with no profiles selected, the handler returns without a message.
            if (!txtDepthIncrement.Valid())
            {
                return;
            }
            if (Globals.SelectedProfiles.Count == 0)
            {
                return;
            }
            // Options are stored before the try block, so they persist even if starting the print
            // fails.
            Printing.PrintOptionDepthIncrement = txtDepthIncrement.ValueAsDouble;
			Globals.bBurdenGrid = chkBurdenGrid.Checked;
			Printing.PrintOptionShowShotTable = chkPrintShotTable.Checked;
			Globals.bHorizontalBurdenLines = chkHorizontalLines.Checked;
            try
            {
                // An index outside 0 to 3 leaves the code at None.
                Printing.PrintReportTypeCode iReport = Printing.PrintReportTypeCode.None;
                switch (this.cboReportType.SelectedIndex)
                {
                    case 0:
                        iReport = Printing.PrintReportTypeCode.ProfileDetails;
                        break;
                    case 1:
                        iReport = Printing.PrintReportTypeCode.ProfileList;
                        break;
                    case 2:
                        iReport = Printing.PrintReportTypeCode.ProfileSummary;
                        break;
                    case 3:
                        iReport = Printing.PrintReportTypeCode.XYMap;
                        break;
                }
                Printing.InitPrinting(iReport);
            }
            catch (Exception ex)
            {
                // Errors from starting the print are passed to Confirm rather than thrown.
                Confirm(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.Reports);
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
			this.btnPrint = new fcRedButton();
			this.btnClose = new fcRedButton();
			this.lblReportType = new System.Windows.Forms.Label();
			this.chkBurdenGrid = new System.Windows.Forms.CheckBox();
			this.lblDepthIncrement = new System.Windows.Forms.Label();
			this.txtDepthIncrement = new fcVTextBox();
			this.chkHorizontalLines = new System.Windows.Forms.CheckBox();
			this.chkPrintShotTable = new System.Windows.Forms.CheckBox();
			this.cboReportType = new fcRefDataCombo();
			((System.ComponentModel.ISupportInitialize)(this.SC)).BeginInit();
			this.SC.Panel1.SuspendLayout();
			this.SC.Panel2.SuspendLayout();
			this.SC.SuspendLayout();
			this.SuspendLayout();
			// 
			// SC.Panel2
			// 
			this.SC.Panel2.Controls.Add(this.cboReportType);
			this.SC.Panel2.Controls.Add(this.chkPrintShotTable);
			this.SC.Panel2.Controls.Add(this.chkHorizontalLines);
			this.SC.Panel2.Controls.Add(this.txtDepthIncrement);
			this.SC.Panel2.Controls.Add(this.lblDepthIncrement);
			this.SC.Panel2.Controls.Add(this.chkBurdenGrid);
			this.SC.Panel2.Controls.Add(this.lblReportType);
			this.SC.Panel2.Controls.Add(this.btnClose);
			this.SC.Panel2.Controls.Add(this.btnPrint);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(474, 514);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(115, 26);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(341, 514);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(115, 26);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblReportType
			// 
			this.lblReportType.Location = new System.Drawing.Point(164, 135);
			this.lblReportType.Name = "lblReportType";
			this.lblReportType.Size = new System.Drawing.Size(143, 26);
			this.lblReportType.TabIndex = 4;
			this.lblReportType.Text = "Report type:";
			this.lblReportType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkBurdenGrid
			// 
			this.chkBurdenGrid.Location = new System.Drawing.Point(313, 170);
			this.chkBurdenGrid.Name = "chkBurdenGrid";
			this.chkBurdenGrid.Size = new System.Drawing.Size(203, 35);
			this.chkBurdenGrid.TabIndex = 5;
			this.chkBurdenGrid.Text = "Burden grid";
			this.chkBurdenGrid.UseVisualStyleBackColor = true;
			// 
			// lblDepthIncrement
			// 
			this.lblDepthIncrement.Location = new System.Drawing.Point(164, 290);
			this.lblDepthIncrement.Name = "lblDepthIncrement";
			this.lblDepthIncrement.Size = new System.Drawing.Size(143, 26);
			this.lblDepthIncrement.TabIndex = 6;
			this.lblDepthIncrement.Text = "Depth increment:";
			this.lblDepthIncrement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDepthIncrement
			// 
			this.txtDepthIncrement.BackColor = System.Drawing.Color.White;
			this.txtDepthIncrement.Location = new System.Drawing.Point(313, 291);
			this.txtDepthIncrement.Name = "txtDepthIncrement";
			this.txtDepthIncrement.Size = new System.Drawing.Size(100, 26);
			this.txtDepthIncrement.TabIndex = 7;
			this.txtDepthIncrement.Text = "1.50";
			this.txtDepthIncrement.ValidationType = FaceProfiler.fcVTextBox.Vtype.GTzero;
			this.txtDepthIncrement.ValueAsDouble = 1.5D;
			// 
			// chkHorizontalLines
			// 
			this.chkHorizontalLines.Location = new System.Drawing.Point(313, 210);
			this.chkHorizontalLines.Name = "chkHorizontalLines";
			this.chkHorizontalLines.Size = new System.Drawing.Size(203, 35);
			this.chkHorizontalLines.TabIndex = 8;
			this.chkHorizontalLines.Text = "Horizontal burden lines";
			this.chkHorizontalLines.UseVisualStyleBackColor = true;
			// 
			// chkPrintShotTable
			// 
			this.chkPrintShotTable.Location = new System.Drawing.Point(313, 250);
			this.chkPrintShotTable.Name = "chkPrintShotTable";
			this.chkPrintShotTable.Size = new System.Drawing.Size(203, 35);
			this.chkPrintShotTable.TabIndex = 9;
			this.chkPrintShotTable.Text = "Print shot table";
			this.chkPrintShotTable.UseVisualStyleBackColor = true;
			// 
			// cboReportType
			// 
			this.cboReportType.CameraResolutionType = null;
			this.cboReportType.DataValueOption = FaceProfiler.fcRefDataCombo.DataValueDisplayType.ReportFormat;
			this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboReportType.FormattingEnabled = true;
			this.cboReportType.Grads = false;
			this.cboReportType.Location = new System.Drawing.Point(313, 136);
			this.cboReportType.Meters = false;
			this.cboReportType.Name = "cboReportType";
			this.cboReportType.ReportType = null;
			this.cboReportType.Size = new System.Drawing.Size(217, 26);
			this.cboReportType.TabIndex = 16;
			this.cboReportType.UnitAngleType = null;
			this.cboReportType.UnitDistanceType = null;
			this.cboReportType.SelectedIndexChanged += new System.EventHandler(this.cboReportType_SelectedIndexChanged);
			// 
			// ctlPrintReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ctlPrintReport";
			this.SC.Panel1.ResumeLayout(false);
			this.SC.Panel2.ResumeLayout(false);
			this.SC.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SC)).EndInit();
			this.SC.ResumeLayout(false);
			this.ResumeLayout(false);
		}
    }
}
