/*
 * A reusable base panel: a caption strip sits above a content panel inside a horizontal split
 * container, with shared helpers for derived controls. The helpers cover OK/Cancel confirmation
 * boxes, a modal text prompt, two-decimal number formatting and a check of the validating text
 * boxes in the content panel. InitControl and ProcessLaserShot do nothing here and are there to be
 * overridden. ControlCaption keeps the stored caption and the label text in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FaceProfiler
{
    public class ctlBaseControl : UserControl
    {
        public ctlBaseControl()
        {
            InitializeComponent();

            // The label still shows its designer text until ControlCaption is set, so the getter
            // and the label can disagree until then.
            m_Caption = "Default title";
            m_Modal = false;
            lblControlCaption.ForeColor = System.Drawing.Color.FromArgb(219, 44, 39);
            this.DoubleBuffered = true;
            // Both panels are painted WhiteSmoke, so the split container's own colour only shows
            // through the 1-pixel splitter, as a red line under the caption.
            SC.BackColor = System.Drawing.Color.FromArgb(219, 44, 39);
            SC.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            SC.Panel2.BackColor = System.Drawing.Color.WhiteSmoke;
        }

        /// <summary>
        /// Hook for derived controls to bind data or reset state; the base version does nothing.
        /// </summary>
        public virtual void InitControl()
        {
        }

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lblControlCaption;
        public System.Windows.Forms.SplitContainer SC;

        protected string m_Caption;

        public virtual string ControlCaption
        {
            get
            {
                return m_Caption;
            }
            set
            {
                // Setting the caption updates the field and the visible label together, so the
                // getter always matches what was last shown.
                m_Caption = value;
                lblControlCaption.Text = value;
            }
        }

        /// <summary>
        /// Receives a measurement string; derived controls override this, and the base version
        /// ignores it.
        /// </summary>
        public virtual void ProcessLaserShot(string data)
        {
        }

        protected bool Confirm(string prompt)
        {
            DialogResult result;
            // The message box is shown while a DialogCenteringService for this control exists, and
            // that service is disposed as soon as the box returns.
            using (new DialogCenteringService(this))
            result = MessageBox.Show(prompt,
                        Strings.APP_TITLE,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);

            // Only OK counts as agreement; Cancel or closing the box gives false.
            return result == DialogResult.OK;
        }

        protected bool Confirm(string prompt, string title)
        {
            DialogResult result;
            using (new DialogCenteringService(this))
            result = MessageBox.Show(prompt,
                        title,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);

            return result == DialogResult.OK;
        }

        protected bool m_Modal;
        public bool IsModal
        {
            get { return m_Modal; }
            set { m_Modal = value; }
        }

        /// <summary>
        /// NaN becomes "0.00"; other values get two decimals with a '.' separator whatever the
        /// user's culture, e.g. 1234.5 gives "1234.50" and 2.345 gives "2.35" or "2.34" depending
        /// on binary rounding.
        /// </summary>
        public string FormatNum(double value)
        {
            if (Double.IsNaN(value))
                return "0.00";
            else
                return value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shows frmInputText modally and returns its Result, which is "" unless OK was pressed on
        /// valid input; the dialog is disposed once the result is read.
        /// </summary>
        protected string FPInputBox(string prompt, string defaultText, fcVTextBox.Vtype vtype)
        {
            string inputBoxResult = "";
            frmInputText inputBox = new frmInputText();
            inputBox.Default = defaultText;
            inputBox.Prompt = prompt;
            inputBox.ValidationType = vtype;
            inputBox.ShowDialog();
            inputBoxResult = inputBox.Result;
            inputBox.Dispose();
            return inputBoxResult;
        }

        protected bool ValidateForm
        {
            get
            {
                // Only direct children of Panel2 are checked, and only those whose exact type is
                // fcVTextBox, so boxes nested in other containers or derived types are skipped;
                // the first invalid box ends the check.
                foreach (Control ctl in SC.Panel2.Controls)
                {
                    if (ctl.GetType() == typeof(fcVTextBox) && !(((fcVTextBox)ctl).Valid()))
                        return false;
                }

                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SC = new System.Windows.Forms.SplitContainer();
            this.lblControlCaption = new System.Windows.Forms.Label();
            this.SC.Panel1.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC
            // 
            this.SC.BackColor = System.Drawing.SystemColors.Control;
            this.SC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SC.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SC.IsSplitterFixed = true;
            this.SC.Location = new System.Drawing.Point(0, 0);
            this.SC.Name = "SC";
            this.SC.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SC.Panel1
            // 
            this.SC.Panel1.Controls.Add(this.lblControlCaption);
            this.SC.Panel1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SC.Panel1MinSize = 30;
            this.SC.Panel2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SC.Size = new System.Drawing.Size(684, 613);
            this.SC.SplitterDistance = 30;
            this.SC.SplitterWidth = 1;
            this.SC.TabIndex = 0;
            // 
            // lblControlCaption
            // 
            this.lblControlCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblControlCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblControlCaption.ForeColor = System.Drawing.Color.Firebrick;
            this.lblControlCaption.Location = new System.Drawing.Point(0, 0);
            this.lblControlCaption.Name = "lblControlCaption";
            this.lblControlCaption.Size = new System.Drawing.Size(684, 30);
            this.lblControlCaption.TabIndex = 0;
            this.lblControlCaption.Text = "Base Control Caption";
            this.lblControlCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlBaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SC);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(483, 540);
            this.Name = "ctlBaseControl";
            this.Size = new System.Drawing.Size(684, 613);
            this.SC.Panel1.ResumeLayout(false);
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
