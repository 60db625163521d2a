/*
 * Builds the start screen from a picture and three image-text buttons, then sets their text and
 * images from Strings and Globals.Images. Each click handler passes its sender and arguments
 * unchanged to the matching menu handler of the main form: job list, job deletion or exit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FaceProfiler
{
    /// <summary>
    /// Start screen: the opening picture with buttons to open a job, delete a job or exit.
    /// </summary>
    public class ctlMainMenu : ctlBaseControl
    {
        private PictureBox PB;
        private fcImageTextButton btnOpen;
        private fcImageTextButton btnDelete;
        private fcImageTextButton btnExit;

        public ctlMainMenu()
        {
            // The controls are created in InitializeComponent, so it must run before any of them
            // is given text or images.
            InitializeComponent();
            lblControlCaption.Text = Strings.APP_TITLE;
            PB.Image = Globals.Images.OpeningScreenVertical;
            btnOpen.Text = Strings.BTN_OPEN;
            btnOpen.ImageR = Globals.Images.OpenR;
            btnOpen.ImageG = Globals.Images.OpenG;
            btnDelete.Text = Strings.BTN_DELETE;
            btnDelete.ImageR = Globals.Images.DeleteR;
            btnDelete.ImageG = Globals.Images.DeleteG;
            btnExit.Text = Strings.BTN_EXIT;
            btnExit.ImageR = Globals.Images.ExitR;
            btnExit.ImageG = Globals.Images.ExitG;
        }

        // frmMain builds this screen before Globals.frmMain is set, so the buttons reach the main
        // form only when clicked.
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Opening a job goes through the same handler as the main form's job menu.
            Globals.frmMain.mnuMenuJobs_Click(sender, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Globals.frmMain.mnuUtilitiesDeleteJobs_Click(sender, e);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Globals.frmMain.mnuMenuExit_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.PB = new PictureBox();
            this.btnOpen = new fcImageTextButton();
            this.btnDelete = new fcImageTextButton();
            this.btnExit = new fcImageTextButton();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.btnExit);
            this.SC.Panel2.Controls.Add(this.btnDelete);
            this.SC.Panel2.Controls.Add(this.btnOpen);
            this.SC.Panel2.Controls.Add(this.PB);
            // 
            // PB
            // 
            this.PB.Location = new Point(40, 30);
            this.PB.Name = "PB";
            this.PB.Size = new Size(240, 480);
            this.PB.SizeMode = PictureBoxSizeMode.CenterImage;
            this.PB.TabStop = false;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new Point(340, 150);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(340, 210);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(340, 270);
            this.btnExit.Name = "btnExit";
            this.btnExit.TabIndex = 3;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // ctlMainMenu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ctlMainMenu";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
