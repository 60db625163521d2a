/*
 * Shows the shot coordinates of Globals.Profile in a read-only grid bound to the shared "Coords"
 * table of the main form's dataset. InitControl must run after Globals.Profile is set. It sorts
 * the profile's Shots list in place, so other code then sees it in the same order. It clears the
 * table, adds the drill shot if there is one, then the face shots and the floor shots, and binds
 * the table. The binding then sets the headers, and Return hides this screen and shows the profile
 * screen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FaceProfiler
{
    /// <summary>
    /// Modal list of the current profile's shot coordinates: the drill shot, the face shots and
    /// the floor shots.
    /// </summary>
    public class ctlCoordinateTable : ctlBaseControl
    {
        private DataGridView DG;
        private fcImageButton btnReturn;

        public ctlCoordinateTable()
        {
            InitializeComponent();
            lblControlCaption.Text = Strings.CAP_COORDINATETABLE;
            btnReturn.Image = Globals.Images.Return;
            IsModal = true;
        }

        public override void InitControl()
        {
            // The table must already have the Idx, Type, X, Y, Z and Note columns, because this
            // method only adds rows.
            DataTable dt = Globals.frmMain.gds.Tables["Coords"];

            // Face shots are listed from the highest Z down, as in the shot table.
            Globals.Profile.Shots.Sort(ShotComparer.SortOn.cSortOnZ, ShotComparer.SortDirection.cSortDescending);
            // Clearing first keeps rows of an earlier profile, or an earlier opening, from being
            // listed twice.
            dt.Clear();
            if (Globals.Profile.DrillShot != null)
            {
                AddCoordinateRow(dt, Globals.Profile.DrillShot);
            }
            foreach (clsShot oShot in Globals.Profile.Shots)
            {
                AddCoordinateRow(dt, oShot);
            }
            foreach (clsShot oShot in Globals.Profile.FloorShots)
            {
                AddCoordinateRow(dt, oShot);
            }

            // Binding makes the grid create its columns and raise DataBindingComplete, where the
            // headers are set.
            DG.DataSource = dt;
        }

        /// <summary>
        /// Headers and the hidden Type column are set once the grid has made its columns, which
        /// Mono does again when the screen shows.
        /// </summary>
        private void DG_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The columns are looked up by name, so a renamed table column throws here.
            DG.Columns["X"].HeaderText = Strings.CAP_X;
            DG.Columns["Y"].HeaderText = Strings.CAP_Y;
            DG.Columns["Z"].HeaderText = Strings.CAP_Z;
            DG.Columns["Type"].Visible = false;
        }

        /// <summary>
        /// One row a shot, with the coordinates in two decimals as the saved job report prints
        /// them.
        /// </summary>
        private void AddCoordinateRow(DataTable dt, clsShot cShot)
        {
            DataRow dr = dt.NewRow();
            dr["Idx"] = cShot.PointIdx.ToString();
            dr["Type"] = cShot.Type.ToString();
            dr["X"] = FormatNum(cShot.X3d);
            dr["Y"] = FormatNum(cShot.Y3d);
            dr["Z"] = FormatNum(cShot.Z);
            dr["Note"] = cShot.Note;
            dt.Rows.Add(dr);
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // The screen is hidden before the profile screen is activated, so both are not shown
            // at once.
            Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.ShowProfile);
        }

        private void InitializeComponent()
        {
            this.DG = new DataGridView();
            this.btnReturn = new fcImageButton();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.btnReturn);
            this.SC.Panel2.Controls.Add(this.DG);
            // 
            // DG
            // 
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DG.Location = new Point(77, 24);
            this.DG.MultiSelect = false;
            this.DG.Name = "DG";
            this.DG.ReadOnly = true;
            this.DG.RowHeadersVisible = false;
            this.DG.ScrollBars = ScrollBars.Vertical;
            this.DG.Size = new Size(531, 487);
            this.DG.TabIndex = 1;
            this.DG.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.DG_DataBindingComplete);
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new Point(573, 524);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new Size(32, 32);
            this.btnReturn.TabIndex = 2;
            this.btnReturn.Text = "Return";
            this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
            // 
            // ctlCoordinateTable
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ctlCoordinateTable";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
