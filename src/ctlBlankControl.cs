/*
 * Shows only Next and Cancel under the new-profile caption: Next hides it and shows ShowProfile,
 * while Cancel hides it and returns to ProfileMenu. InitControl does nothing, so nothing has to be
 * loaded before it is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FaceProfiler {
	public class ctlBlankControl : ctlBaseControl {
		private IContainer components;
		private fcRedButton btnNext;
		private fcRedButton btnCancel;

		public ctlBlankControl() {
			InitializeComponent();
			lblControlCaption.Text = Strings.MNU_NEWPROFILE;
		}

		public override void InitControl() {}

		private void btnNext_Click(object sender, EventArgs e) {
			Visible = false;
			Globals.frmMain.ActivateControl(Globals.frmMain.ShowProfile);
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			Visible = false;
			Globals.frmMain.ActivateControl(Globals.frmMain.ProfileMenu);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.btnNext	= new fcRedButton();
			this.btnCancel	= new fcRedButton();
			this.SC.Panel1.SuspendLayout();
			this.SC.Panel2.SuspendLayout();
			this.SC.SuspendLayout();
			this.SuspendLayout();
			// SC.Panel2
			this.SC.Panel2.Controls.Add(this.btnCancel);
			this.SC.Panel2.Controls.Add(this.btnNext);
			// btnNext
			this.btnNext.Location	= new Point(474, 514);
			this.btnNext.Name		= "btnNext";
			this.btnNext.Size		= new Size(115, 26);
			this.btnNext.TabIndex	= 1;
			this.btnNext.Text		= "Next";
			this.btnNext.Click		+= new EventHandler(this.btnNext_Click);
			// btnCancel
			this.btnCancel.Location	= new Point(341, 514);
			this.btnCancel.Name		= "btnCancel";
			this.btnCancel.Size		= new Size(115, 26);
			this.btnCancel.TabIndex	= 2;
			this.btnCancel.Text		= "Cancel";
			this.btnCancel.Click	+= new EventHandler(this.btnCancel_Click);
			// ctlBlankControl
			this.AutoScaleDimensions	= new SizeF(6F, 13F);
			this.AutoScaleMode			= AutoScaleMode.Font;
			this.Name					= "ctlBlankControl";
			this.SC.Panel1.ResumeLayout(false);
			this.SC.Panel2.ResumeLayout(false);
			this.SC.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
