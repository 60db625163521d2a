namespace FaceProfiler
{
	partial class ctlProfileMenu
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnClose = new FaceProfiler.fcRedButton();
			this.LB = new System.Windows.Forms.ListBox();
			this.btnOpenProfile = new FaceProfiler.fcRedButton();
			this.btnRenameProfile = new FaceProfiler.fcRedButton();
			((System.ComponentModel.ISupportInitialize)(this.SC)).BeginInit();
			this.SC.Panel1.SuspendLayout();
			this.SC.Panel2.SuspendLayout();
			this.SC.SuspendLayout();
			this.SuspendLayout();
			// 
			// SC.Panel2
			// 
			this.SC.Panel2.Controls.Add(this.btnRenameProfile);
			this.SC.Panel2.Controls.Add(this.btnOpenProfile);
			this.SC.Panel2.Controls.Add(this.LB);
			this.SC.Panel2.Controls.Add(this.btnClose);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(448, 517);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(115, 26);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// LB
			// 
			this.LB.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LB.FormattingEnabled = true;
			this.LB.ItemHeight = 18;
			this.LB.Location = new System.Drawing.Point(97, 53);
			this.LB.Name = "LB";
			this.LB.Size = new System.Drawing.Size(331, 490);
			this.LB.TabIndex = 3;
			// 
			// btnOpenProfile
			// 
			this.btnOpenProfile.Location = new System.Drawing.Point(448, 53);
			this.btnOpenProfile.Name = "btnOpenProfile";
			this.btnOpenProfile.Size = new System.Drawing.Size(115, 26);
			this.btnOpenProfile.TabIndex = 4;
			this.btnOpenProfile.Text = "Open";
			this.btnOpenProfile.Click += new System.EventHandler(this.btnOpenProfile_Click);
			// 
			// btnRenameProfile
			// 
			this.btnRenameProfile.Location = new System.Drawing.Point(448, 85);
			this.btnRenameProfile.Name = "btnRenameProfile";
			this.btnRenameProfile.Size = new System.Drawing.Size(115, 26);
			this.btnRenameProfile.TabIndex = 5;
			this.btnRenameProfile.Text = "Rename";
			this.btnRenameProfile.Click += new System.EventHandler(this.btnRenameProfile_Click);
			// 
			// ctlProfileMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ctlProfileMenu";
			this.SC.Panel1.ResumeLayout(false);
			this.SC.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SC)).EndInit();
			this.SC.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private fcRedButton btnClose;
		private System.Windows.Forms.ListBox LB;
		private fcRedButton btnOpenProfile;
		private fcRedButton btnRenameProfile;
	}
}
