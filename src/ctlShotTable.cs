/*
 * Lists the profile's shots in a read-only grid and lets the user change a shot's note or delete a
 * shot. The rows come from the drill shot, then the Shots collection after sorting it, then the
 * floor shots. The grid is bound to a one-table DataSet holding text copies of each shot, so a row
 * is matched back to its shot by its Idx and hidden Type columns. A cell click decides from Type
 * and column whether Delete and the note editor appear. The Yes and Delete buttons then change
 * both the shot and the row and save the job with clsJob.WriteJob. The CellString helpers pad text
 * with spaces, measuring it through GDG.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FaceProfiler
{

    public class ctlShotTable : ctlBaseControl
    {
        /// <summary>
        /// Holds one table, "Shots". Every column is added by name only, so each one is a string
        /// column.
        /// </summary>
        protected DataSet gds;
        /// <summary>
        /// Used only by the CellString helpers, to measure text width.
        /// </summary>
        protected Graphics GDG;
        private System.Windows.Forms.DataGridView DG;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblNote;
        private fcImageButton btnYes;
        private fcImageButton btnReturn;
        private fcImageButton btnDelete;

        /// <summary>
        /// With DataSource set, the grid generates one column per table column in the same order.
        /// That makes indexes 0 to 5 equal Idx, AZ, SD, INC, Note and Type, and DG_CellClick relies
        /// on Note being index 4. Type is hidden from view but kept, because the click, save and
        /// delete handlers read it.
        /// </summary>
        public ctlShotTable()
        {
            InitializeComponent();
            lblControlCaption.Text = Strings.CAP_SHOTTABLE;
            btnYes.Image = Globals.Images.Yes;
            btnDelete.Image = Globals.Images.DeleteRR;
            btnReturn.Image = Globals.Images.Return;

            gds = new DataSet();
            gds.Tables.Add("Shots");
            gds.Tables["Shots"].Columns.Add("Idx");
            gds.Tables["Shots"].Columns.Add("AZ");
            gds.Tables["Shots"].Columns.Add("SD");
            gds.Tables["Shots"].Columns.Add("INC");
            gds.Tables["Shots"].Columns.Add("Note");
            gds.Tables["Shots"].Columns.Add("Type");

            DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DG.DataSource = gds.Tables["Shots"];
            DG.Columns[0].DataPropertyName = "Idx";
            DG.Columns[0].HeaderText = "Point #";
            DG.Columns[1].HeaderText = "AZ";
            DG.Columns[1].DataPropertyName = "AZ";
            DG.Columns[2].HeaderText = "SD";
            DG.Columns[2].DataPropertyName = "SD";
            DG.Columns[3].HeaderText = "INC";
            DG.Columns[3].DataPropertyName = "INC";
            DG.Columns[4].HeaderText = "Note";
            DG.Columns[4].DataPropertyName = "Note";
            DG.Columns[5].HeaderText = "Type";
            DG.Columns[5].DataPropertyName = "Type";
            DG.Columns[5].Visible = false;

            IsModal = true;
        }

        /// <summary>
        /// The table is cleared first so that activating the control again does not duplicate rows.
        /// Sort is applied to Globals.Profile.Shots itself, so its order also changes for other
        /// code that reads the collection.
        /// </summary>
        public override void InitControl()
        {

            Globals.Profile.Shots.Sort(ShotComparer.SortOn.cSortOnZ, ShotComparer.SortDirection.cSortDescending);
            gds.Tables["Shots"].Clear();
            if (Globals.Profile.DrillShot != null)
            {
                GDSaddShotRow(Globals.Profile.DrillShot);
            }

            foreach (clsShot oShot in Globals.Profile.Shots)
            {
                GDSaddShotRow(oShot);
            }

            foreach (clsShot oShot in Globals.Profile.FloorShots)
            {
                GDSaddShotRow(oShot);
            }

            DG.DataSource = gds.Tables["Shots"];
            // The Idx column is hidden here even though it gets a header, and the note editor and
            // Delete stay hidden until a cell is clicked.
            DG.Columns[0].Visible = false;
            lblNote.Visible = false;
            btnDelete.Visible = false;
            txtNote.Visible = false;
            btnYes.Visible = false;
        }

        /// <summary>
        /// Type is stored as the enum name so the handlers can Enum.Parse it back, and Idx is
        /// stored as text so Convert.ToInt32 can recover the point number.
        /// </summary>
        public void GDSaddShotRow(clsShot cShot)
        {
            DataRow myrow = null;
            myrow = gds.Tables["Shots"].NewRow();
            myrow.BeginEdit();
            myrow["Idx"] = cShot.PointIdx.ToString();
            myrow["Type"] = cShot.Type.ToString();
            myrow["AZ"] = Utilities.FormatNum(cShot.Azimuth);
            myrow["SD"] = Utilities.FormatNum(cShot.SlopeDistance);
            myrow["INC"] = Utilities.FormatNum(cShot.Inclination);
            myrow["Note"] = cShot.Note;
            myrow.EndEdit();
            gds.Tables["Shots"].Rows.Add(myrow);
        }

        /// <summary>
        /// Delete is shown for every type except crest and toe. The note editor appears only for a
        /// Note cell (column 4) on such rows. For example, the Note cell of a floor shot shows
        /// both, while any cell of a crest row shows neither.
        /// </summary>
        private void DG_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell oCell;
            clsShot.ShotType nType = clsShot.ShotType.cShotTypeOriginFore;

            txtNote.Text = "";
            oCell = DG.CurrentCell;
            // The row bound to the grid row, which a sorted grid shows in another order.
            DataRow r = ((DataRowView)oCell.OwningRow.DataBoundItem).Row;
            nType = (clsShot.ShotType)Enum.Parse(typeof(clsShot.ShotType), r["Type"].ToString(), true);
            btnDelete.Visible = (nType != clsShot.ShotType.cShotTypeCrest & nType != clsShot.ShotType.cShotTypeToe);
            if (nType == clsShot.ShotType.cShotTypeCrest | nType == clsShot.ShotType.cShotTypeToe | oCell.ColumnIndex != 4)
            {
                lblNote.Visible = false;
                btnYes.Visible = false;
                txtNote.Visible = false;
            }
            else
            {
                lblNote.Visible = true;
                txtNote.Visible = true;
                btnYes.Visible = true;
                // The editor is prefilled with the current note and selected, so typing replaces
                // it.
                txtNote.Text = Convert.ToString(oCell.Value);
                txtNote.SelectAll();
                txtNote.Focus();
            }
        }

        /// <summary>
        /// Runs from the Yes button and acts on whatever cell is current when it is pressed.
        /// </summary>
        private void DG_SaveNewShotNote(object sender, EventArgs e)
        {
            DataGridViewCell oCell;
            string sNote;
            int nShotIdx;
            bool bFloorShot;
            clsShot oShot;
            DataRow r;

            oCell = DG.CurrentCell;
            r = ((DataRowView)oCell.OwningRow.DataBoundItem).Row;
            sNote = txtNote.Text;
            bFloorShot = r["Type"].ToString() == clsShot.ShotType.cShotTypeFloor.ToString();
            nShotIdx = Convert.ToInt32(r["Idx"].ToString());
            // The drill shot row is the profile's drill shot. If no other shot matches,
            // FindProfileShot returns a new detached shot, so the note lands only on the grid row.
            oShot = r["Type"].ToString() == clsShot.ShotType.cShotTypeDrillHole.ToString() ? Globals.Profile.DrillShot : FindProfileShot(nShotIdx, bFloorShot);
            // The note is written to the shot object and to the grid row separately, because the
            // row only holds a text copy.
            oShot.Note = sNote;
            r["Note"] = sNote;
            DG_HideNoteEditing();
            clsJob.WriteJob();
        }

        private void DG_HideNoteEditing()
        {
            lblNote.Visible = false;
            txtNote.Visible = false;
            btnYes.Visible = false;
        }

        /// <summary>
        /// For a drill-shot row, DrillShot is cleared after its own confirmation. The loop still
        /// searches Shots, so a shot there with the same point number is offered for removal as
        /// well.
        /// </summary>
        private void DG_DeleteShot(object sender, EventArgs e)
        {
            DataRow r = null;
            int I = 0;
            DataGridViewCell oCell;
            int nShotIdx;
            clsShot.ShotType nType;
            clsShotCollection oShots;

            oCell = DG.CurrentCell;
            r = ((DataRowView)oCell.OwningRow.DataBoundItem).Row;
            nShotIdx = Convert.ToInt32(r["Idx"].ToString());
            nType = (clsShot.ShotType)Enum.Parse(typeof(clsShot.ShotType), r["Type"].ToString(), true);
            oShots = nType == clsShot.ShotType.cShotTypeFloor ? Globals.Profile.FloorShots : Globals.Profile.Shots;
            // The drill shot is in neither collection; it is the profile's own.
            if (nType == clsShot.ShotType.cShotTypeDrillHole)
            {
                if (!Confirm(Strings.QRY_DELETESHOT))
                    return;
                Globals.Profile.DrillShot = null;
            }
            // The collection is read as 1-based, from 1 through Count, and only the first shot
            // with a matching PointIdx is removed. Cancelling the confirmation returns before the
            // row is deleted.
            for (I = 1; I <= oShots.Count; I++)
            {
                if (oShots[I].PointIdx == nShotIdx)
                {
                    if (!Confirm(Strings.QRY_DELETESHOT))
                    {
                        return;
                    }
                    else
                    {
                        oShots.Remove(I);
                    }

                    break;
                }
            }

            // Rows were added without AcceptChanges, so Delete removes the row from the table at
            // once. If no shot matched, the row is deleted without any prompt.
            r.Delete();
            clsJob.WriteJob();
        }

        /// <summary>
        /// Finds a shot by point number in the floor or face collection and also requires a
        /// matching type (floor, or face otherwise).
        /// </summary>
        protected clsShot FindProfileShot(int ShotIdx, bool SearchFloorShots)
        {
            var oShots = SearchFloorShots ? Globals.Profile.FloorShots : Globals.Profile.Shots;
            foreach (clsShot oShot in oShots)
            {
                if (oShot.PointIdx == ShotIdx)
                {
                    if (oShot.Type == (SearchFloorShots ? clsShot.ShotType.cShotTypeFloor : clsShot.ShotType.cShotTypeFace))
                    {
                        return oShot;
                    }
                }
            }
            // No shot is found when the point number is missing or the shot's type is not the one
            // required. For example, a Crest shot with the requested number in Shots does not
            // match. In that case a new clsShot is returned instead of null, so callers can set
            // its Note without a null check.
            return new clsShot();
        }

        /// <summary>
        /// Two trailing spaces are appended, then leading spaces are added until the measured width
        /// plus 3 reaches MinWidth, which right-aligns the text. Text that is already wide enough
        /// comes back with only the trailing spaces added.
        /// </summary>
        protected string CellString(string Value, int MinWidth)
        {
            Value = Value + "  ";
            while (Convert.ToInt32(GDG.MeasureString(Value, Globals.frmMain.TextFont).Width) + 3 < MinWidth)
                Value = " " + Value;

            return Value;
        }

        /// <summary>
        /// Formats the number with FormatNum and 2 first, then pads it the same way as the string
        /// overload.
        /// </summary>
        protected string CellString(double Value, int MinWidth)
        {
            string sTemp = Utilities.FormatNum(Value, 2) + "  ";
            while (Convert.ToInt32(GDG.MeasureString(sTemp, Globals.frmMain.TextFont).Width) + 3 < MinWidth)
                sTemp = " " + sTemp;

            return sTemp;
        }

        /// <summary>
        /// Each pass adds one leading space to Value but a leading space and a trailing "." to
        /// sTemp. The dots stand in for right-hand padding, so Value ends up with about half of the
        /// needed padding on its left, which centers it.
        /// </summary>
        protected string CenteredCellString(string Value, int MinWidth)
        {
            string sTemp = Value;

            while (Convert.ToInt32(GDG.MeasureString(sTemp, Globals.frmMain.TextFont).Width) + 3 < MinWidth)
            {
                Value = " " + Value;
                sTemp = " " + sTemp + ".";
            }

            return Value;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.ProfileMenu);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete is hidden again whether or not the deletion went ahead, so another cell click
            // is needed to show it.
            DG_DeleteShot(sender, e);
            btnDelete.Visible = false;
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            Visible = false;
            // Returns to the ShowProfile view on the main form.
            Globals.frmMain.ActivateControl(Globals.frmMain.ShowProfile);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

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
            this.DG = new System.Windows.Forms.DataGridView();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.btnYes = new FaceProfiler.fcImageButton();
            this.btnReturn = new FaceProfiler.fcImageButton();
            this.btnDelete = new FaceProfiler.fcImageButton();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.btnDelete);
            this.SC.Panel2.Controls.Add(this.btnReturn);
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
            this.lblNote.Location = new System.Drawing.Point(51, 526);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(69, 26);
            this.lblNote.TabIndex = 2;
            this.lblNote.Text = "Note:";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(117, 527);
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
            this.btnYes.Click += new System.EventHandler(this.DG_SaveNewShotNote);
            // 
            // btnReturn
            // 
            this.btnReturn.Image = null;
            this.btnReturn.Location = new System.Drawing.Point(573, 524);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(32, 32);
            this.btnReturn.TabIndex = 7;
            this.btnReturn.Text = "Return";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = null;
            this.btnDelete.Location = new System.Drawing.Point(444, 524);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(32, 32);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ctlShotTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlShotTable";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.Panel2.PerformLayout();
            this.SC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
