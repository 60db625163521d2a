/*
 * Lets the user set stem depth, stem angle and offset adjustment, and toe height on the profile in
 * Globals.Profile, with a plot of that profile beside the inputs. InitControl copies the profile's
 * values into the controls while bInitializing is set, so the change handlers wired to those
 * controls ignore them. After that, every checkbox or text change runs RememberStem or
 * RememberToe. These skip unchanged state, check that at least two shots stay inside the new
 * range, store the values, re-sort the shots and recompute the face, redraw the plot and save the
 * job. Clicking the plot fills whichever box has focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FaceProfiler {
	public class ctlAdjust : ctlBaseControl {
		/// <summary>
		/// Set while the code itself changes control values, so the CheckedChanged and TextChanged
		/// handlers return at once instead of applying those values.
		/// </summary>
		bool bInitializing;
		/// <summary>
		/// The stem and toe state last applied, compared on each event so that an event with
		/// nothing new does no work; the two text fields start null.
		/// </summary>
		bool bLastStemAngleFlag;
		bool bLastStemOffsetFlag;
		bool bLastToeFlag;
		string strLastStemText;
		string strLastToeText;
		private IContainer components;
		private fcRedButton btnClose;
		private PictureBox PB;
		protected ContextMenu cmNew;
		protected MenuItem cmDrillHole;
		protected MenuItem cmProfile;
		protected MenuItem cmCancel;
		private Label lblToeHeight;
		private Label lblStemDepth;
		private CheckBox chkAdjustToe;
		private CheckBox chkAdjustOffset;
		private CheckBox chkAdjustAngle;
		private fcVTextBox txtToeHeight;
		private fcVTextBox txtStemDepth;
		private Label lblLine;

		public ctlAdjust() {
			InitializeComponent();
			chkAdjustAngle.Text		= Strings.CAP_ADJUSTANGLE;
			chkAdjustOffset.Text	= Strings.CAP_ADJUSTOFFSET;
			chkAdjustToe.Text		= Strings.CAP_ADJUSTTOE;
			lblStemDepth.Text		= Strings.CAP_STEMDEPTH;
			lblToeHeight.Text		= Strings.CAP_TOEHEIGHT;
			btnClose.Text			= Strings.BTN_CLOSE;
		}

		public override void InitControl() {
			bInitializing = true;
			lblControlCaption.Text	= Globals.Profile.DrillHoleProfileCaption();
			// The previous bitmap is disposed only after the new one is assigned, so the picture
			// box never holds a disposed image.
			Image oldImage			= PB.Image;
			PB.Image				= Plotting.DoProfileBMP(PB.Width, PB.Height, true, true, true, false, false, false);
			if (oldImage != null) oldImage.Dispose();
			chkAdjustAngle.Checked	= Globals.Profile.StemAdjustAngle;
			chkAdjustOffset.Checked	= Globals.Profile.StemAdjustOffset;
			chkAdjustToe.Checked	= Globals.Profile.ToeHeightActive;
			txtStemDepth.ValueAsDouble	= Globals.Profile.StemDepth;
			txtToeHeight.ValueAsDouble	= Globals.Profile.ToeHeight;
			bLastStemAngleFlag		= Globals.Profile.StemAdjustAngle;
			bLastStemOffsetFlag		= Globals.Profile.StemAdjustOffset;
			bLastToeFlag			= Globals.Profile.ToeHeightActive;
			bInitializing			= false;
		}

		private void btnClose_Click(object sender, EventArgs e) {
			this.Visible = false;
			Globals.frmMain.ActivateControl(Globals.frmMain.ShowProfile);
		}

		private void RememberStem(object sender, EventArgs e) {
			if (bInitializing) return;
			double D = 0;
			if (strLastStemText == txtStemDepth.Text && bLastStemAngleFlag == chkAdjustAngle.Checked &&
				bLastStemOffsetFlag == chkAdjustOffset.Checked) return;
			Globals.Profile.StemAdjustAngle = chkAdjustAngle.Checked;
			Globals.Profile.StemAdjustOffset = chkAdjustOffset.Checked;
			// A non-numeric depth skips the check and leaves StemDepth as it was, but the checkbox
			// flags set above still go through the redraw and save below.
			if (Utilities.IsNumeric(txtStemDepth.Text)) {
				D = txtStemDepth.ValueAsDouble;
				int iCount = 0;
				// With ShotScaler.Zmax 100 and depth 3, only shots at Z 97 or lower count, toe
				// shots excluded; fewer than two such shots rejects the depth.
				foreach (clsShot S in Globals.Profile.Shots) {
					if (S.Z <= Globals.Profile.ShotScaler.Zmax - D && S.Type != clsShot.ShotType.cShotTypeToe)
						iCount++;
				}
				// On rejection both stem adjustments are turned off. Unchecking the boxes raises
				// CheckedChanged; bInitializing keeps that from running this handler again.
				if (iCount < 2) {
					MessageBox.Show(Strings.ERR_INVALIDSTEMDEPTH, Strings.APP_TITLE);
					bInitializing = true;
					Globals.Profile.StemAdjustAngle = false;
					chkAdjustAngle.Checked = false;
					Globals.Profile.StemAdjustOffset = false;
					chkAdjustOffset.Checked = false;
					bInitializing = false;
				} else {
					Globals.Profile.StemDepth = D;
					Globals.Profile.StemAdjustAngle = chkAdjustAngle.Checked;
					Globals.Profile.StemAdjustOffset = chkAdjustOffset.Checked;
				}
			}
			Globals.frmMain.mnuCalcToe.Checked = Globals.Profile.ToeHeightActive || Globals.Profile.StemAdjustAngle || Globals.Profile.StemAdjustOffset;
			// Recomputes before drawing so the new plot shows the adjusted lines; the job is then
			// written to disk on every accepted change.
			RecalcStemToeLines();
			Image oldImage = PB.Image;
			PB.Image = Plotting.DoProfileBMP(PB.Width, PB.Height, true, true, true, false, false, false);
			if (oldImage != null) oldImage.Dispose();
			clsJob.WriteJob();
			bLastStemAngleFlag = Globals.Profile.StemAdjustAngle;
			bLastStemOffsetFlag = Globals.Profile.StemAdjustOffset;
			strLastStemText = txtStemDepth.Text;
		}

		private void RememberToe(object sender, EventArgs e) {
			if (bInitializing) return;
			double D = 0;
			if (strLastToeText == txtToeHeight.Text && bLastToeFlag == chkAdjustToe.Checked) return;
			Globals.Profile.ToeHeightActive = chkAdjustToe.Checked;
			if (Utilities.IsNumeric(txtToeHeight.Text)) {
				D = txtToeHeight.ValueAsDouble;
				int iCount = 0;
				foreach (clsShot s in Globals.Profile.Shots) {
					// With toe Z 50 and height 2, only shots at Z 52 or higher count, crest shots
					// excluded; fewer than two rejects the height and unchecks toe adjustment.
					if (s.Z >= D + Globals.Profile.Toe.Z && s.Type != clsShot.ShotType.cShotTypeCrest) iCount++;
				}
				if (iCount < 2) {
					MessageBox.Show(Strings.ERR_INVALIDTOEHEIGHT, Strings.APP_TITLE);
					Globals.Profile.ToeHeightActive = false;
					bInitializing = true;
					chkAdjustToe.Checked = false;
					bInitializing = false;
				} else {
					Globals.Profile.ToeHeight = D;
					Globals.Profile.ToeHeightActive = chkAdjustToe.Checked;
				}
			}
			Globals.frmMain.mnuCalcToe.Checked = Globals.Profile.ToeHeightActive || Globals.Profile.StemAdjustAngle || Globals.Profile.StemAdjustOffset;
			RecalcStemToeLines();
			Image oldImage = PB.Image;
			PB.Image = Plotting.DoProfileBMP(PB.Width, PB.Height, true, true, true, false, false, false);
			if (oldImage != null) oldImage.Dispose();
			clsJob.WriteJob();
			bLastToeFlag = Globals.Profile.ToeHeightActive;
			strLastToeText = txtToeHeight.Text;
		}

		protected void RecalcStemToeLines() {
			Globals.Profile.Shots.Sort(ShotComparer.SortOn.cSortOnZ, ShotComparer.SortDirection.cSortDescending);
			Globals.Profile.CalculateFaceY();
		}

		private void PB_Click(object sender, MouseEventArgs e) {
			// Pixel Y becomes an elevation through Plotting.PBR, then a depth below the crest:
			// crest 100, Y 50, FactorY 0.1 and ScaleTop 92 give elevation 97 and d 3. Clicks above
			// the crest or deeper than FaceHeight are ignored.
			double d = Globals.Profile.Crest.Z - (e.Y * Plotting.PBR.FactorY + Plotting.PBR.ScaleTop);
			if (d > Globals.Profile.FaceHeight || d < 0) return;
			// Values are rounded to one decimal and written in en-US form; setting Text raises
			// TextChanged, so RememberToe or RememberStem applies the value at once.
			if (txtToeHeight.Focused) {
				txtToeHeight.Text = Math.Round(Globals.Profile.FaceHeight - d, 1).ToString(Globals.USA);
				txtToeHeight.SelectAll();
			}
			if (txtStemDepth.Focused) {
				txtStemDepth.Text = Math.Round(d, 1).ToString(Globals.USA);
				txtStemDepth.SelectAll();
			}
			PB.Refresh();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.btnClose			= new fcRedButton();
			this.PB					= new PictureBox();
			this.cmNew				= new ContextMenu();
			this.cmDrillHole		= new MenuItem();
			this.cmProfile			= new MenuItem();
			this.cmCancel			= new MenuItem();
			this.chkAdjustAngle		= new CheckBox();
			this.chkAdjustOffset	= new CheckBox();
			this.chkAdjustToe		= new CheckBox();
			this.lblStemDepth		= new Label();
			this.lblToeHeight		= new Label();
			this.txtStemDepth		= new fcVTextBox();
			this.txtToeHeight		= new fcVTextBox();
			this.lblLine			= new Label();
			this.SC.Panel1.SuspendLayout();
			this.SC.Panel2.SuspendLayout();
			this.SC.SuspendLayout();
			((ISupportInitialize)(this.PB)).BeginInit();
			this.SuspendLayout();
			// SC.Panel2
			this.SC.Panel2.Controls.Add(this.lblLine);
			this.SC.Panel2.Controls.Add(this.txtToeHeight);
			this.SC.Panel2.Controls.Add(this.txtStemDepth);
			this.SC.Panel2.Controls.Add(this.lblToeHeight);
			this.SC.Panel2.Controls.Add(this.lblStemDepth);
			this.SC.Panel2.Controls.Add(this.chkAdjustToe);
			this.SC.Panel2.Controls.Add(this.chkAdjustOffset);
			this.SC.Panel2.Controls.Add(this.chkAdjustAngle);
			this.SC.Panel2.Controls.Add(this.PB);
			this.SC.Panel2.Controls.Add(this.btnClose);
			// btnClose
			this.btnClose.Location	= new Point(521, 523);
			this.btnClose.Name		= "btnClose";
			this.btnClose.Size		= new Size(99, 26);
			this.btnClose.TabIndex	= 1;
			this.btnClose.Text		= "Close";
			this.btnClose.Click		+= new EventHandler(this.btnClose_Click);
			// PB
			this.PB.BackColor		= SystemColors.Window;
			this.PB.BorderStyle		= BorderStyle.Fixed3D;
			this.PB.Location		= new Point(60, 101);
			this.PB.Name			= "PB";
			this.PB.Size			= new Size(564, 418);
			this.PB.TabIndex		= 25;
			this.PB.TabStop			= false;
			this.PB.MouseClick		+= new MouseEventHandler(this.PB_Click);
			// cmNew
			this.cmNew.MenuItems.AddRange(new MenuItem[] { this.cmDrillHole, this.cmProfile, this.cmCancel });
			// cmDrillHole
			this.cmDrillHole.Index	= 0;
			this.cmDrillHole.Text	= "Drill Hole";
			// cmProfile
			this.cmProfile.Index	= 1;
			this.cmProfile.Text		= "Profile";
			// cmCancel
			this.cmCancel.Index		= 2;
			this.cmCancel.Text		= "Cancel";
			// chkAdjustAngle
			this.chkAdjustAngle.Location	= new Point(154, 10);
			this.chkAdjustAngle.Name		= "chkAdjustAngle";
			this.chkAdjustAngle.Size		= new Size(135, 25);
			this.chkAdjustAngle.TabIndex	= 26;
			this.chkAdjustAngle.Text		= "Adjust angle";
			this.chkAdjustAngle.UseVisualStyleBackColor = true;
			this.chkAdjustAngle.CheckedChanged += new EventHandler(this.RememberStem);
			// chkAdjustOffset
			this.chkAdjustOffset.Location	= new Point(154, 31);
			this.chkAdjustOffset.Name		= "chkAdjustOffset";
			this.chkAdjustOffset.Size		= new Size(135, 25);
			this.chkAdjustOffset.TabIndex	= 27;
			this.chkAdjustOffset.Text		= "Adjust offset";
			this.chkAdjustOffset.UseVisualStyleBackColor = true;
			this.chkAdjustOffset.CheckedChanged += new EventHandler(this.RememberStem);
			// chkAdjustToe
			this.chkAdjustToe.Location		= new Point(154, 70);
			this.chkAdjustToe.Name			= "chkAdjustToe";
			this.chkAdjustToe.Size			= new Size(135, 25);
			this.chkAdjustToe.TabIndex		= 28;
			this.chkAdjustToe.Text			= "Adjust Toe";
			this.chkAdjustToe.UseVisualStyleBackColor = true;
			this.chkAdjustToe.CheckedChanged += new EventHandler(this.RememberToe);
			// lblStemDepth
			this.lblStemDepth.Location		= new Point(311, 10);
			this.lblStemDepth.Name			= "lblStemDepth";
			this.lblStemDepth.Size			= new Size(125, 23);
			this.lblStemDepth.TabIndex		= 29;
			this.lblStemDepth.Text			= "Stem depth:";
			this.lblStemDepth.TextAlign		= ContentAlignment.MiddleRight;
			// lblToeHeight
			this.lblToeHeight.Location		= new Point(311, 70);
			this.lblToeHeight.Name			= "lblToeHeight";
			this.lblToeHeight.Size			= new Size(125, 23);
			this.lblToeHeight.TabIndex		= 30;
			this.lblToeHeight.Text			= "Toe height:";
			this.lblToeHeight.TextAlign		= ContentAlignment.MiddleRight;
			// txtStemDepth
			this.txtStemDepth.Location		= new Point(442, 7);
			this.txtStemDepth.Name			= "txtStemDepth";
			this.txtStemDepth.Size			= new Size(91, 26);
			this.txtStemDepth.TabIndex		= 31;
			this.txtStemDepth.Text			= "0.00";
			this.txtStemDepth.ValidationType = fcVTextBox.Vtype.GEzero;
			this.txtStemDepth.ValueAsDouble	= 0;
			this.txtStemDepth.TextChanged	+= new EventHandler(this.RememberStem);
			// txtToeHeight
			this.txtToeHeight.Location		= new Point(442, 69);
			this.txtToeHeight.Name			= "txtToeHeight";
			this.txtToeHeight.Size			= new Size(91, 26);
			this.txtToeHeight.TabIndex		= 32;
			this.txtToeHeight.Text			= "0.00";
			this.txtToeHeight.ValidationType = fcVTextBox.Vtype.GEzero;
			this.txtToeHeight.ValueAsDouble	= 0;
			this.txtToeHeight.TextChanged	+= new EventHandler(this.RememberToe);
			// lblLine
			this.lblLine.BackColor			= Color.DarkGray;
			this.lblLine.Location			= new Point(155, 60);
			this.lblLine.Name				= "lblLine";
			this.lblLine.Size				= new Size(375, 2);
			this.lblLine.TabIndex			= 33;
			// ctlAdjust
			this.AutoScaleDimensions	= new SizeF(6F, 13F);
			this.AutoScaleMode			= AutoScaleMode.Font;
			this.Name					= "ctlAdjust";
			this.SC.Panel1.ResumeLayout(false);
			this.SC.Panel2.ResumeLayout(false);
			this.SC.Panel2.PerformLayout();
			this.SC.ResumeLayout(false);
			((ISupportInitialize)(this.PB)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
