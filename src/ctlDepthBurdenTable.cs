/*
 * Shows the depth/burden rows of the shared data set's "DB" table in a read-only grid and lets the
 * user edit a row's note, save a text report or print. Clicking a Note cell opens an inline
 * editor. Its confirm button writes the note into the table row and the matching profile entry,
 * then saves the job. Save asks for a file name and writes a fixed-layout text report to the
 * report directory; Print and Return hand off to the printing code and the main form. InitControl
 * must run after the "DB" table exists, since it binds the grid to it and indexes nine of its
 * columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Xml.XPath;

namespace FaceProfiler
{
    public class ctlDepthBurdenTable : ctlBaseControl
    {
        public ctlDepthBurdenTable()
            : base()
        {

            InitializeComponent();
            lblControlCaption.Text = Strings.CAP_BURDENTABLE;
            btnYes.Image = Globals.Images.Yes;
            btnSave.Image = Globals.Images.Save;
            btnPrint.Image = Globals.Images.Print;
            btnReturn.Image = Globals.Images.Return;
            // Marked modal so the main form treats this table as a dialog-like view.
            this.IsModal = true;
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView DG;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblNote;
        private fcImageButton btnYes;
        private fcImageButton btnReturn;
        private fcImageButton btnPrint;
        private fcImageButton btnSave;

        /// <summary>
        /// Graphics the CellString helpers measure text with; it must hold a Graphics before any of
        /// them is called.
        /// </summary>
        protected Graphics GDG;
        /// <summary>
        /// Row index in the "DB" table, not in the grid, of the last clicked Note cell;
        /// DG_SaveNewDBNote writes to that row.
        /// </summary>
        private int m_RowIndex;

        public override void InitControl()
        {
            // Binding to the table creates the grid columns from it, so columns 3 to 8 must exist
            // to be hidden, or the indexing throws.
            this.DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DG.DataSource = Globals.frmMain.gds.Tables["DB"];
            this.DG.Columns[0].HeaderText = "Depth";
            this.DG.Columns[0].DataPropertyName = "Depth";
            DG.Columns[1].HeaderText = "Burden";
            DG.Columns[1].DataPropertyName = "Burden";
            DG.Columns[2].HeaderText = "Note";
            DG.Columns[2].DataPropertyName = "Note";
            DG.Columns[3].Visible = false;
            DG.Columns[4].Visible = false;
            DG.Columns[5].Visible = false;
            DG.Columns[6].Visible = false;
            DG.Columns[7].Visible = false;
            DG.Columns[8].Visible = false;
            // The note editor stays hidden until a Note cell is clicked.
            lblNote.Visible = false;
            btnYes.Visible = false;
            txtNote.Visible = false;
        }

        private void DG_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on data rows in column 2, the Note column, open the editor; header
            // clicks arrive with RowIndex -1. ColumnIndex does not change when the user drags
            // columns into another order.
            if (e.ColumnIndex != 2 || e.RowIndex < 0) return;
            txtNote.Text = "";
            // Kept for the save button, which indexes the DB table rows with it; a sorted grid
            // shows the rows in another order, so the index is the bound row's own.
            m_RowIndex = Globals.frmMain.gds.Tables["DB"].Rows.IndexOf(((DataRowView)DG.Rows[e.RowIndex].DataBoundItem).Row);
            lblNote.Visible = true;
            txtNote.Visible = true;
            btnYes.Visible = true;
            // A null or DBNull note becomes an empty string in the box.
            txtNote.Text = Convert.ToString(DG.CurrentCell.Value);
            txtNote.SelectAll();
            txtNote.Focus();
        }

        private void DG_SaveNewDBNote(object sender, EventArgs e)
        {
            // Relies on m_RowIndex from the last Note-cell click; the save button only becomes
            // visible after such a click.
            DataRow dr = Globals.frmMain.gds.Tables["DB"].Rows[m_RowIndex];
            string Note = txtNote.Text;
            dr.BeginEdit();
            dr["Note"] = Note;
            dr.EndEdit();
            // Accepting the changes on the row and the table leaves no pending edit in the data
            // set after the note is stored.
            dr.AcceptChanges();
            Globals.frmMain.gds.Tables["DB"].AcceptChanges();
            DG_HideNoteEditing();
            // Profile.DB is offset by one from the table, so table row 0 updates Profile.DB[1];
            // the job is then written out with the new note.
            Globals.Profile.DB[m_RowIndex + 1].Note = Note;
            clsJob.WriteJob();
        }

        private void DG_HideNoteEditing()
        {
            lblNote.Visible = false;
            txtNote.Visible = false;
            btnYes.Visible = false;
        }

        /// <summary>
        /// Right-aligns text in a column MinWidth pixels wide: two trailing spaces are added, then
        /// spaces go on the left until the measured width plus 3 reaches MinWidth. Text already
        /// wider gets no padding.
        /// </summary>
        protected string CellString(string Value, int MinWidth)
        {
            Value = Value + "  ";
            while (Convert.ToInt32(GDG.MeasureString(Value, Globals.frmMain.TextFont).Width) + 3 < MinWidth)
                Value = " " + Value;

            return Value;
        }

        /// <summary>
        /// Same padding as the string form, applied to the value formatted with two decimals.
        /// </summary>
        protected string CellString(double Value, int MinWidth)
        {
            string str = Utilities.FormatNum(Value, 2) + "  ";
            while (Convert.ToInt32(GDG.MeasureString(str, Globals.frmMain.TextFont).Width) + 3 < MinWidth)
                str = " " + str;

            return str;
        }

        /// <summary>
        /// Each pass puts a space on the left of both strings and a dot on the right of the
        /// measured copy only. The measured copy therefore grows on both sides, while the result
        /// keeps only the left padding, about half the spare width, which centres the text.
        /// </summary>
        protected string CenteredCellString(string Value, int MinWidth)
        {
            string s1 = Value;
            while (Convert.ToInt32(GDG.MeasureString(s1, Globals.frmMain.TextFont).Width) + 3 < MinWidth)
            {
                Value = " " + Value;
                s1 = " " + s1 + ".";
            }

            return Value;
        }

        /// <summary>
        /// Writes the header block of job and profile values, then one line for each "DB" row, to
        /// REPORT_DIR + name + ".txt`; an existing file of that name is replaced.
        /// </summary>
        protected void WriteBurdenFile(string strFileName)
        {
            DataRow DBRow;
            double drill;
            double burden = 0;
            string LineStr;
            int i;
            int j;
            LineStr = null;
            DataTable db = Globals.frmMain.gds.Tables["DB"];
            System.IO.StreamWriter txs = new StreamWriter(Globals.REPORT_DIR + strFileName + ".txt");
            txs.WriteLine(Strings.TXT_JOB + ": " + Globals.Job.Name);
            txs.WriteLine(Globals.Profile.DrillHoleProfileCaption());
            txs.WriteLine(Strings.TXT_PROFILEDESCRIPTION + ": " + Globals.Profile.Note);
            txs.WriteLine(Strings.CAP_DATECREATED + " " + Globals.Profile.DateCreated);
            txs.WriteLine(Strings.CAP_DATEMODIFIED + " " + Globals.Profile.DateModified);
            txs.WriteLine(Utilities.UnitsString());
            txs.WriteLine("");
            LineStr = Strings.TXT_ORIGIN + ": X = " + Utilities.FormatNum(Globals.Profile.Origin.X, 2) + "  Y = " + Utilities.FormatNum(Globals.Profile.Origin.Y, 2) + "  Z = " + Utilities.FormatNum(Globals.Profile.Origin.Z, 2);
            txs.WriteLine(LineStr);
            txs.WriteLine(Strings.TXT_BENCHHEIGHT + " = " + Utilities.FormatNum(Globals.Profile.Crest.Z - Globals.Profile.Toe.Z, 2));
            txs.WriteLine(Strings.TXT_STEMDEPTH + " = " + Utilities.FormatNum(Globals.Profile.StemDepth, 2));
            if (Globals.Profile.ToeHeightActive == true) txs.WriteLine(Strings.TXT_TOEHEIGHT + " = " + Utilities.FormatNum(Globals.Profile.ToeHeight, 2));
            txs.WriteLine(Strings.TXT_DRILLOFFSET + " = " + Utilities.FormatNum(Globals.Profile.DrillOffset, 2));
            txs.WriteLine(Strings.TXT_DRILLANGLE + " = " + Utilities.FormatNum(Globals.Profile.DrillAngle, 2));
            txs.WriteLine(Strings.TXT_HOLEDEPTH + " = " + Utilities.FormatNum(Globals.Profile.HoleDepthAtToeZ, 2));
            // A SubDrill of zero means none was entered, so the report gives the profile's
            // calculated subdrill instead.
            if (Globals.Profile.SubDrill == 0)
            {
                txs.WriteLine(Strings.TXT_CALCULATEDSUBDRILL + " = " + Utilities.FormatNum(Globals.Profile.CalculatedSubDrill, 2));
            }
            else
            {
                txs.WriteLine(Strings.TXT_SUBDRILL + " = " + Utilities.FormatNum(Globals.Profile.SubDrill, 2));
            }
            txs.WriteLine(Strings.TXT_TOTALHOLEDEPTH + " = " + Utilities.FormatNum(Globals.Profile.TotalHoleDepth(), 2));
            txs.WriteLine("");
            // Centres each heading over its column: a 5-character heading gets (14 - 5) / 2 = 4
            // leading spaces. The depth heading must be at most 14 characters and the burden
            // heading at most 13.
            i = (14 - Strings.TXT_DEPTH.Length) / 2;
            LineStr = new String(' ', i) + Strings.TXT_DEPTH;
            LineStr = Utilities.PadString(LineStr, 14, false);
            i = (13 - Strings.TXT_BURDEN.Length) / 2;
            LineStr = LineStr + new String(' ', i) + Strings.TXT_BURDEN;
            txs.WriteLine(LineStr);
            txs.WriteLine(" ===========   ==========");
            j = 1;
            // j runs from 1 to the row count and reads row j - 1, covering every row once; an
            // empty table writes only the headings.
            for (; j <= db.Rows.Count; j++)
            {
                DBRow = db.Rows[j - 1];
                drill = Convert.ToDouble(DBRow[0]);
                // Depth and burden are formatted to two decimals and padded by PadString to widths
                // 10 and 12 so they sit under the headings.
                LineStr = Utilities.PadString(Utilities.FormatNum(drill, 2), 10, true);
                // A burden equal to the undefined marker, ignoring case and surrounding spaces,
                // prints the marker; the note is written only for rows with a numeric burden.
                if (DBRow[1].ToString().ToUpper().Trim() != Strings.TXT_UNDEF.ToUpper())
                {
                    burden = Convert.ToDouble(DBRow[1]);
                    LineStr += Utilities.PadString(Utilities.FormatNum(burden, 2), 12, true);
                    LineStr = LineStr + " " + Convert.ToString(DBRow["Note"]);
                }
                else
                {
                    LineStr += Utilities.PadString(Strings.TXT_UNDEF, 12, true);
                }
                txs.WriteLine(LineStr);
            }
            txs.Close();
            // The confirmation is shown only after the file is closed.
            MessageBox.Show(Strings.TXT_FILESAVED, Strings.APP_TITLE);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string strFileName = null;
            try
            {
                //get name of file to write to
                strFileName = FPInputBox(Strings.CAP_REPORTFILE, "", fcVTextBox.Vtype.Name).Trim();
                if (string.IsNullOrEmpty(strFileName)) return;
                // ask to overwrite existing file?
                if (File.Exists(Globals.REPORT_DIR + strFileName + ".txt"))
                {
                    if (MessageBox.Show(Strings.QRY_OVERWRITEFILE, Strings.APP_TITLE,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                        != DialogResult.OK)
                    {
                        return;
                    }
                }
                Cursor.Current = Cursors.WaitCursor;
                //write file
                WriteBurdenFile(strFileName);
            }
            catch (Exception ex)
            {
                //Warning for exceptions
                MessageBox.Show("WriteBurdenReportFile:\n" + ex.Message);
            }
            // Early returns happen before the wait cursor is set, so every path that changed the
            // cursor passes through here.
            Cursor.Current = Cursors.Default;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing builds and prints the burden-table report itself; this control only names
            // the report type.
            Printing.InitPrinting(Printing.PrintReportTypeCode.BurdenTable);
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Returns to whichever control the main form showed before this one.
            Globals.frmMain.ActivateControl(Globals.frmMain.PreviousControl);
        }

        #region "Windows Form Designer generated code"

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
            this.DG = new System.Windows.Forms.DataGridView();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.btnYes = new FaceProfiler.fcImageButton();
            this.btnSave = new FaceProfiler.fcImageButton();
            this.btnReturn = new FaceProfiler.fcImageButton();
            this.btnPrint = new FaceProfiler.fcImageButton();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.btnReturn);
            this.SC.Panel2.Controls.Add(this.btnPrint);
            this.SC.Panel2.Controls.Add(this.btnSave);
            this.SC.Panel2.Controls.Add(this.btnYes);
            this.SC.Panel2.Controls.Add(this.txtNote);
            this.SC.Panel2.Controls.Add(this.lblNote);
            this.SC.Panel2.Controls.Add(this.DG);
            // 
            // DG
            // 
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.AllowUserToOrderColumns = true;
            this.DG.AllowUserToResizeColumns = false;
            this.DG.AllowUserToResizeRows = false;
            this.DG.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DG.Location = new System.Drawing.Point(77, 24);
            this.DG.MultiSelect = false;
            this.DG.Name = "DG";
            this.DG.ReadOnly = true;
            this.DG.RowHeadersVisible = false;
            this.DG.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DG.ShowCellErrors = false;
            this.DG.ShowCellToolTips = false;
            this.DG.ShowEditingIcon = false;
            this.DG.ShowRowErrors = false;
            this.DG.Size = new System.Drawing.Size(531, 487);
            this.DG.TabIndex = 1;
            this.DG.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_CellClick);
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(51, 528);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(69, 26);
            this.lblNote.TabIndex = 2;
            this.lblNote.Text = "Note:";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(117, 529);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(203, 26);
            this.txtNote.TabIndex = 3;
            // 
            // btnYes
            // 
            this.btnYes.Image = null;
            this.btnYes.Location = new System.Drawing.Point(329, 524);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(32, 32);
            this.btnYes.TabIndex = 4;
            this.btnYes.Text = "fcImageButton1";
            this.btnYes.Click += new System.EventHandler(this.DG_SaveNewDBNote);
            // 
            // btnSave
            // 
            this.btnSave.Image = null;
            this.btnSave.Location = new System.Drawing.Point(473, 524);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(32, 32);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "fcImageButton1";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Image = null;
            this.btnReturn.Location = new System.Drawing.Point(573, 524);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(32, 32);
            this.btnReturn.TabIndex = 7;
            this.btnReturn.Text = "fcImageButton1";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = null;
            this.btnPrint.Location = new System.Drawing.Point(523, 524);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(32, 32);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "fcImageButton1";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // ctlDepthBurdenTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlDepthBurdenTable";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.Panel2.PerformLayout();
            this.SC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
