using System.Drawing;
namespace FaceProfiler
{
    partial class ctlJobsMenu
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnJobAction = new fcRedButton();
            this.btnClose = new fcRedButton();
            this.LB = new System.Windows.Forms.ListBox();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.LB);
            this.SC.Panel2.Controls.Add(this.btnClose);
            this.SC.Panel2.Controls.Add(this.btnJobAction);
            // 
            // btnJobAction
            // 
            this.btnJobAction.Location = new System.Drawing.Point(440, 53);
            this.btnJobAction.Name = "btnJobAction";
            this.btnJobAction.Size = new System.Drawing.Size(115, 26);
            this.btnJobAction.TabIndex = 1;
            this.btnJobAction.Text = "Open";
            this.btnJobAction.Click += new System.EventHandler(this.btnJobAction_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(440, 481);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(115, 26);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Cancel";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // LB
            // 
            this.LB.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB.FormattingEnabled = true;
            this.LB.ItemHeight = 18;
            this.LB.Location = new System.Drawing.Point(89, 53);
            this.LB.Name = "LB";
            this.LB.Size = new System.Drawing.Size(331, 454);
            this.LB.TabIndex = 3;
            // 
            // ctlJobsMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlJobsMenu";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        fcRedButton btnJobAction;
        fcRedButton btnClose;
        System.Windows.Forms.ListBox LB;

    }
}
