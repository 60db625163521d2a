/*
 * A fixed-size modal prompt with a label, one validating text box and an OK button. Callers set
 * Default, Prompt and ValidationType, call ShowDialog and then read Result. Load copies the
 * default into the box. OK stores the text and closes only when the box's Valid() passes, so
 * invalid input leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FaceProfiler
{
    public class frmInputText : Form
    {
        # region "Windows Form Designer generated code "

        public frmInputText()
            : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private fcVTextBox txtUserInput;
        private fcRedButton btnOK;
        private System.Windows.Forms.Label lblPrompt;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.


        private void InitializeComponent()
        {
            txtUserInput = new fcVTextBox();
            btnOK = new fcRedButton();
            lblPrompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //txtUserInput
            //
            this.txtUserInput.Location = new System.Drawing.Point(17, 53);
            this.txtUserInput.Name = "txtUserInput";
            this.txtUserInput.Size = new System.Drawing.Size(298, 26);
            this.txtUserInput.TabIndex = 0;
            this.txtUserInput.ValidationType = fcVTextBox.Vtype.Name;
            this.txtUserInput.ValueAsDouble = 0d;
            //
            //btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(216, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            //lblPrompt
            //
            this.lblPrompt.Location = new System.Drawing.Point(14, 22);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(251, 29);
            this.lblPrompt.TabIndex = 2;
            this.lblPrompt.Text = "Prompt:";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //frmInputText
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(333, 139);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtUserInput);
            this.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputText";
            this.Text = "frmInputText";
            this.Load += new System.EventHandler(this.frmInputText_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void frmInputText_Load(System.Object sender, System.EventArgs e)
        {
            this.BackColor = Color.Gainsboro;
            btnOK.Text = Strings.BTN_OK;
            this.Text = Strings.APP_TITLE;
            // Result starts empty on every load, so closing the dialog any other way than a valid
            // OK returns "". The box starts with the caller's default.
            mResult = "";
            txtUserInput.Text = mDefault;
            txtUserInput.Focus();
        }

        /// <summary>
        /// Held until Load copies it into the box, so it must be set before the dialog is shown.
        /// </summary>
        private string mDefault = "";
        public string Default
        {
            set
            {
                mDefault = value;
            }
        }
        /// <summary>
        /// Written straight to the label, so it can be set any time before showing.
        /// </summary>
        public string Prompt
        {
            set
            {
                lblPrompt.Text = value;
            }
        }

        private string mResult = "";
        public string Result
        {
            get
            {
                return mResult;
            }
        }
        /// <summary>
        /// Replaces the Name validation the designer sets on the box.
        /// </summary>
        public fcVTextBox.Vtype ValidationType
        {
            set
            {
                txtUserInput.ValidationType = value;
            }
        }

        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            // Invalid input returns here without closing, so Result stays as it was.
            if (txtUserInput.Valid() == false)
            {
                return;
            }
            mResult = txtUserInput.Text;
            this.Close();
        }
    }
}
