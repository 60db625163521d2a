/*
 * Lets the user choose a report type, a base file name, a depth increment and graph options, then
 * writes text or CSV reports and PNG plots into Globals.REPORT_DIR. The Save handler validates the
 * inputs, copies the options into Globals, applies the depth increment to every selected profile,
 * builds the output name and asks before overwriting, then dispatches to the writer methods. Each
 * writer loops over Globals.SelectedProfiles and makes each one Globals.Profile in turn,
 * recomputing its face and reloading the main form's burden table before reading that table or
 * plotting. The text layouts share one reportColumns array, which an init method rebuilds for each
 * section and which private enums index.
 */
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Linq;

namespace FaceProfiler
{
	/// <summary>
	/// User control that saves the current job's reports; it relies on shared state in Globals and
	/// on Globals.frmMain, so it only works once a job and at least one selected profile exist.
	/// </summary>
	public class ctlSaveReport : ctlBaseControl
	{

	/**
* <summary>
* This is the ctlSaveReport class
* </summary>
* <remarks></remarks>
*/
		public ctlSaveReport() : base()
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();

			// Initialize any captions and options
			lblControlCaption.Text = Strings.CAP_SAVEREPORT;

			// Captions come from the Strings resource, so they replace the literal texts set in
			// InitializeComponent, which has already run.
			lblFileName.Text = Strings.CAP_REPORTFILE;
			lblReportFormat.Text = Strings.CAP_REPORTFORMAT;

			lblDepthIncrement.Text = Strings.CAP_DEPTHINCREMENT;

			lblGraphOptions.Text = Strings.CAP_GRAPHOPTIONS;
			chkBurdenGrid.Text = Strings.CAP_BURDENGRID;
            chkHorizontalLines.Text = Strings.CAP_HORIZONTALBURDENLINES;
			chkScaleToeShot.Text = Strings.CAP_SCALETOESHOT;

			btnClose.Text = Strings.BTN_CLOSE;
			btnSave.Text = Strings.BTN_SAVE;

			// This runs after InitializeComponent and overrides its DropDownList style; the
			// KeyPress handler swallows every key, so the text part still cannot be typed into.
			cboReportType.DropDownStyle = ComboBoxStyle.DropDown;

		}

		/// <summary>
		/// Resets the form each time it is shown: first report type, file base set to the job name,
		/// and graph options taken from Globals. The depth increment comes from
		/// SelectedProfiles[0], so at least one profile must be selected or this line throws.
		/// </summary>
		public override void InitControl()
		{
			cboReportType.SelectedIndex = 0;
			txtReportFile.Text = Globals.Job.Name;
			txtDepthIncrement.ValueAsDouble = Globals.SelectedProfiles[0].DepthIncrement;
			chkHorizontalLines.Checked = Globals.bHorizontalBurdenLines;
			chkScaleToeShot.Checked = Globals.bScaleToeShot;
			chkBurdenGrid.Checked = Globals.bBurdenGrid;
		}

		private void cboReportFormat_SelectedIndexChanged_1(System.Object sender, System.EventArgs e)
		{
			// Only the first two entries of the report list show the depth increment box; Save
			// still writes the box's value into every selected profile whatever is shown.
			lblDepthIncrement.Visible = (cboReportType.SelectedIndex < 2);
			txtDepthIncrement.Visible = (cboReportType.SelectedIndex < 2);

		}

		/**
	 * <summary>
	 * Handler for the Save button
	 * </summary> 
	 */
		private void btnSave_Click(System.Object sender, System.EventArgs e)
		{
            string strFileName = "";
			// If either box fails its own Valid check, Save returns without changing Globals, the
			// profiles or any file.
			if (!txtReportFile.Valid() || !txtDepthIncrement.Valid())
				return;
            try
			{
                // The options are stored in Globals before writing because the plot writers read
                // Globals.bHorizontalBurdenLines and Globals.bBurdenGrid rather than their
                // parameters; they stay stored even if the user later declines the overwrite
                // prompt.
                Globals.bBurdenGrid = chkBurdenGrid.Checked;
				Globals.bHorizontalBurdenLines = chkHorizontalLines.Checked;
				Globals.bScaleToeShot = chkScaleToeShot.Checked;
				string strFileBase = txtReportFile.Text;

                // Keep other profiles depth increment the same
                for (int i = 0; i < Globals.SelectedProfiles.Count; i++)
				{
					// Every selected profile gets the same increment, and this too persists if the
					// save is abandoned at the overwrite prompt.
					Globals.SelectedProfiles[i].DepthIncrement = txtDepthIncrement.ValueAsDouble;
				}

                // Only the four text report types get a file name here, e.g. base "Pit1" with the
                // CSV job report gives "Pit1_Job_Report.csv". For the plot, XY map and Concise
                // types strFileName stays empty, File.Exists on the bare directory path is false,
                // and so no overwrite prompt appears; Concise writes its four text files without
                // asking.
                switch (cboReportType.ReportType.Code)
                {
                    case (int)Globals.eReportType.JobReportBurden:
                        strFileName = strFileBase + "_Job_Report.txt";
                        break;
                    case (int)Globals.eReportType.JobReportBurdenCSV:
                        strFileName = strFileBase + "_Job_Report.csv";
                        break;
                    case (int)Globals.eReportType.ProfileListReport:
                        strFileName = strFileBase + "_Profile_List.txt";
                        break;
                    case (int)Globals.eReportType.ProfileListReportCSV:
                        strFileName = strFileBase + "_Profile_List.csv";
                        break;
                }

                // Do this check for all report types with an associated text file
                if (System.IO.File.Exists(Globals.REPORT_DIR + strFileName) && !Confirm(Strings.QRY_OVERWRITEFILE + " " + strFileName))
                    return;

                // The wait cursor is restored in the finally block even when a writer throws.
                Cursor.Current = Cursors.WaitCursor;

                // Second dispatch on the same code: the text writers receive the name built above,
                // while the plot writers build their own names from strFileBase.
                switch (cboReportType.ReportType.Code)
                {
                    case (int)Globals.eReportType.JobReportBurden:
                        WriteJobReport(false, strFileBase, strFileName);
                        break;
                    case (int)Globals.eReportType.JobReportBurdenCSV:
                        WriteJobReport(true, strFileBase, strFileName);
                        break;
                    case (int)Globals.eReportType.ProfileListReport:
                        WriteProfileListReport(false, strFileName);
                        break;
                    case (int)Globals.eReportType.ProfileListReportCSV:
                        WriteProfileListReport(true, strFileName);
                        break;
                    case (int)Globals.eReportType.ProfilePlots:
                        WriteProfilePlots(strFileBase, Globals.bBurdenGrid, Globals.bHorizontalBurdenLines);
                        break;
                    case (int)Globals.eReportType.SummaryPlot:
                        WriteSummaryPlots(strFileBase, Globals.bBurdenGrid);
                        break;
                    // Without origin coordinates no XY map is written, yet the saved message below
                    // still appears.
                    case (int)Globals.eReportType.XYmap:
                        if (Globals.Job.bOriginCoords)
                        {
                            WriteXYmap(strFileBase);
                        }
                        break;
                    // Concise writes all seven outputs in turn, reusing strFileName for each text
                    // file; an exception in any step stops the ones after it.
                    case (int)Globals.eReportType.Concise:
                        strFileName = strFileBase + "_Job_Report.txt";
                        WriteJobReport(false, strFileBase, strFileName);

                        strFileName = strFileBase + "_Job_Report.csv";
                        WriteJobReport(true, strFileBase, strFileName);

                        strFileName = strFileBase + "_Profile_List.txt";
                        WriteProfileListReport(false, strFileName);

                        strFileName = strFileBase + "_Profile_List.csv";
                        WriteProfileListReport(true, strFileName);

                        WriteProfilePlots(strFileBase, Globals.bBurdenGrid, Globals.bHorizontalBurdenLines);

                        WriteSummaryPlots(strFileBase, Globals.bBurdenGrid);

                        if (Globals.Job.bOriginCoords)
                        {
                            WriteXYmap(strFileBase);
                        }
                        break;

                }

                // Reached only when every writer for the chosen type returned without throwing.
                System.Windows.Forms.MessageBox.Show(Strings.TXT_FILESAVED, Strings.APP_TITLE);

            }
            catch (Exception ex)
			{
				// Any writer's exception ends up here and is shown with a fixed prefix; files
				// already written are left in place and nothing is rethrown.
				MessageBox.Show("WriteJobReportFile:" + "\n" + ex.Message);
            }
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/**
 * <summary>
 * Output a job profile list
 * </summary>
 * <param name="strFileName" />
 */
		protected void WriteJobReport(bool bSpreadsheetFormat, string strFileName, string strOutputFile)
		{
			// Writes one section per selected profile: a header block of profile settings, the
			// burden table by depth, then the drill shot, the regular shots and the floor shots.
			// With bSpreadsheetFormat the rows are comma separated; otherwise they are padded
			// through reportColumns, which this method rebuilds twice per profile.
			double dblBurden = 0;
			double dblDepth = 0;
			DataRow dsRow = null;
            DataTable burdenDataTable = null;

            int i = 0;
			int x = 0;
			int ux = 0;
			string strProfileReport;
			string strPid, strAz, strSd, strInc, strTh, strX, strY, strZ;

            // The StreamWriter creates or overwrites the file; the name is appended directly to
            // REPORT_DIR with no separator added.
            System.IO.StreamWriter txtOut = new System.IO.StreamWriter(Globals.REPORT_DIR + strOutputFile);

            txtOut.WriteLine(Strings.TXT_JOB + ": " + Globals.Job.Name);

            // Write Profile(s)
            for (i = 0; i < Globals.SelectedProfiles.Count; i++)
			{

				// Order matters: the profile becomes Globals.Profile, its face is recalculated,
				// and only then is the burden table reloaded, because the DB table read below is
				// taken from frmMain. After the loop Globals.Profile is left as the last selected
				// profile.
				Globals.Profile = Globals.SelectedProfiles[i];
				Globals.Profile.CalculateFaceY();
				Globals.frmMain.LoadBurdenDT();

                txtOut.WriteLine("");

                txtOut.WriteLine(Strings.CAP_DRILLHOLE + " " + Globals.Profile.ParentDrillHoleName);
				txtOut.WriteLine(Strings.CAP_DRILLHOLEDESCRIPTION + " " + Globals.Profile.DrillHole.Note);
				txtOut.WriteLine(Strings.CAP_PROFILE + " " + Globals.Profile.Name);
				txtOut.WriteLine(Strings.CAP_PROFILEDESCRIPTION + " " + Globals.Profile.Note);
				txtOut.WriteLine(Strings.CAP_DATECREATED + " " + Globals.Profile.DateCreated);
				txtOut.WriteLine(Strings.CAP_DATEMODIFIED + " " + Globals.Profile.DateModified);

                strProfileReport = Strings.TXT_ORIGIN + ": X = " + FormatNum(Globals.Profile.Origin.X);
                strProfileReport += "  Y = " + FormatNum(Globals.Profile.Origin.Y);
                strProfileReport += "  Z = " + FormatNum(Globals.Profile.Origin.Z);
                txtOut.WriteLine(strProfileReport);

                txtOut.WriteLine(Strings.TXT_BENCHHEIGHT + " = " + FormatNum(Globals.Profile.FaceHeight));
                txtOut.WriteLine(Strings.TXT_STEMDEPTH + " = " + FormatNum(Globals.Profile.StemDepth));

                // The toe height line is written only for profiles whose toe height is active.
                if (Globals.Profile.ToeHeightActive)
                {
                    txtOut.WriteLine(Strings.TXT_TOEHEIGHT + " = " + FormatNum(Globals.Profile.ToeHeight));
                }

                txtOut.WriteLine(Strings.TXT_DRILLOFFSET + " = " + FormatNum(Globals.Profile.DrillOffset));
                txtOut.WriteLine(Strings.TXT_DRILLANGLE + " = " + FormatNum(Globals.Profile.DrillAngle));
                txtOut.WriteLine(Strings.TXT_HOLEDEPTH + " = " + FormatNum(Globals.Profile.HoleDepthAtToeZ));
                // A stored sub-drill of exactly zero is reported as the calculated sub-drill under
                // its own label; any other value is written as entered.
                if (Globals.Profile.SubDrill == 0)
                {
                    txtOut.WriteLine(Strings.TXT_CALCULATEDSUBDRILL + " = " + FormatNum(Globals.Profile.CalculatedSubDrill));
                }
                else
                {
                    txtOut.WriteLine(Strings.TXT_SUBDRILL + " = " + FormatNum(Globals.Profile.SubDrill));
                }

                txtOut.WriteLine(Strings.TXT_TOTALHOLEDEPTH + " = " + Utilities.FormatNum(Globals.Profile.TotalHoleDepth()));

                // Write burden values
                txtOut.WriteLine("");
				txtOut.WriteLine("" + Strings.TXT_BURDENVALUES);

				if (bSpreadsheetFormat)
				{
					txtOut.WriteLine(Strings.TXT_DEPTH + "," + Strings.TXT_BURDEN);
				}
				else
				{
					// The burden section uses a two-column layout; its header and underline rows
					// are written from those columns, with a space between the two headers.
					initJobReportBurdenColumns();
					ux = (14 - Strings.TXT_DEPTH.Length) / 2;
					strProfileReport = new string(' ', ux) + Strings.TXT_DEPTH;
					strProfileReport = Utilities.PadString(strProfileReport, 14, false);
					ux = (13 - Strings.TXT_BURDEN.Length) / 2;

					strProfileReport += new string(' ', ux) + Strings.TXT_BURDEN;

					txtOut.WriteLine(reportColumns[(int)bcolHeading.bcolDepth].columnHeader + " " + reportColumns[(int)bcolHeading.bcolBurden].columnHeader);
					txtOut.WriteLine(reportColumns[(int)bcolHeading.bcolDepth].columnUnderline() + reportColumns[(int)bcolHeading.bcolBurden].columnUnderline());
				}

                // The loop is 1-based and reads Rows[x - 1], so an empty table writes no rows.
                // Column 0 holds the depth, column 1 the burden and "Note" the row note.
                burdenDataTable = Globals.frmMain.gds.Tables["DB"];
                for (x = 1; x <= burdenDataTable.Rows.Count; x++)
				{

					dsRow = burdenDataTable.Rows[x - 1];
					dblDepth = System.Convert.ToDouble(dsRow[0]);

					if (Convert.ToString(dsRow[1]).Length > 0 && !Convert.ToString(dsRow[1]).Trim().ToUpper().Equals(Strings.TXT_UNDEF.ToUpper()))
					{
						dblBurden = System.Convert.ToDouble(dsRow[1]);
						if (bSpreadsheetFormat)
						{
							strProfileReport = FormatNum(dblDepth) + "," + FormatNum(dblBurden);
							strProfileReport += "," + System.Convert.ToString(dsRow["Note"]);
						}
						else
						{
							strProfileReport = reportColumns[(int)bcolHeading.bcolDepth].paddedValue(FormatNum(dblDepth)) + reportColumns[(int)bcolHeading.bcolBurden].paddedValue(FormatNum(dblBurden)) + "   " + System.Convert.ToString(dsRow["Note"]);
						}

					}
					else
					{
						// Undefined burden rows print the undefined text in place of a number; in
						// CSV form they carry no note field.
						if (bSpreadsheetFormat)
						{
							strProfileReport = FormatNum(dblDepth) + "," + Strings.TXT_UNDEF;
						}
						else
						{
                            strProfileReport = reportColumns[(int)bcolHeading.bcolDepth].paddedValue(FormatNum(dblDepth)) + reportColumns[(int)bcolHeading.bcolBurden].paddedValue(Strings.TXT_UNDEF) + "   " + System.Convert.ToString(dsRow["Note"]);
                        }
					}

					txtOut.WriteLine(strProfileReport);
				}

				txtOut.WriteLine("");
				// WriteLine adds its own line break after the explicit "\r\n", so a blank line
				// follows the label.
				txtOut.WriteLine("Shots:" + "\r\n");

				// Loop through all shots
				if (bSpreadsheetFormat)
				{
					txtOut.WriteLine(Strings.TXT_SHOT + "," + Strings.TXT_AZ + "," + Strings.TXT_SD + "," + Strings.TXT_INC + "," + Strings.TXT_TH + ",X,Y,Z," + Strings.TXT_NOTE);
				}
				else
				{
					// Shot columns are rebuilt for every profile because the first column's width
					// depends on whether that profile has a drill shot.
					initJobReportShotColumns();
					for (x = 0; x < reportColumns.Count(); x++)
					{
						txtOut.Write(reportColumns[x].paddedHeader());
					}
					txtOut.WriteLine(" ");
					for (ux = 0; ux < reportColumns.Count(); ux++)
					{
						txtOut.Write(reportColumns[ux].columnUnderline());
					}
					txtOut.WriteLine(" ");
				}
				
				// The drill shot, when present, is written first and labelled with the drill-hole
				// text in the first column instead of a point index.
				if (Globals.Profile.DrillShot != null)
				{
					clsShot s = Globals.Profile.DrillShot;
					strAz = FormatNum(s.Azimuth);
					strInc = FormatNum(s.Inclination);
					strSd = FormatNum(s.SlopeDistance);
					strTh = FormatNum(s.TargetHt);
					strX = FormatNum(s.X3d);
					strY = FormatNum(s.Y3d);
					strZ = FormatNum(s.Z);

					if (bSpreadsheetFormat)
					{
						strProfileReport = Strings.TXT_DRILLHOLE + "," + strAz + "," + strSd + "," + strInc + "," + strTh + "," + strX + "," + strY + "," + strZ + ",";
					}
					else
					{
						strProfileReport = reportColumns[(int)shotColHeading.shotColhDrillhole].paddedValue(Strings.TXT_DRILLHOLE) + reportColumns[(int)shotColHeading.shotColAz].paddedValue(strAz) + reportColumns[(int)shotColHeading.shotColDistance].paddedValue(strSd) + reportColumns[(int)shotColHeading.shotColInc].paddedValue(strInc) + reportColumns[(int)shotColHeading.shotColTh].paddedValue(strTh) + reportColumns[(int)shotColHeading.shotColX].paddedValue(strX) + reportColumns[(int)shotColHeading.shotColY].paddedValue(strY) + reportColumns[(int)shotColHeading.shotColZ].paddedValue(strZ);
					}
					// The drill shot appends Note, whereas the regular shots below append
					// ReportNote.
					strProfileReport += "  " + s.Note;

					txtOut.WriteLine(strProfileReport);
				}

                // Regular shots are identified by PointIdx; the eight value fields are the same as
                // for the drill shot.
                foreach (clsShot s1 in Globals.Profile.Shots)
				{
					strPid = s1.PointIdx.ToString();
					strAz = FormatNum(s1.Azimuth);
					strInc = FormatNum(s1.Inclination);
                    strSd = FormatNum(s1.SlopeDistance);
					strTh = FormatNum(s1.TargetHt);
					strX = FormatNum(s1.X3d);
					strY = FormatNum(s1.Y3d);
					strZ = FormatNum(s1.Z);
 
                    if (bSpreadsheetFormat)
					{
						strProfileReport = strPid + "," + strAz + "," + strSd + "," + strInc + "," + strTh + "," + strX + "," + strY + "," + strZ + ",";
					}
					else
					{
						strProfileReport = reportColumns[(int)shotColHeading.shotColhDrillhole].paddedValue(strPid) + reportColumns[(int)shotColHeading.shotColAz].paddedValue(strAz) + reportColumns[(int)shotColHeading.shotColDistance].paddedValue(strSd) + reportColumns[(int)shotColHeading.shotColInc].paddedValue(strInc) + reportColumns[(int)shotColHeading.shotColTh].paddedValue(strTh) + reportColumns[(int)shotColHeading.shotColX].paddedValue(strX) + reportColumns[(int)shotColHeading.shotColY].paddedValue(strY) + reportColumns[(int)shotColHeading.shotColZ].paddedValue(strZ);
					}
					strProfileReport += "  " + s1.ReportNote;

					txtOut.WriteLine(strProfileReport);
				}

                // (Sub)floor shots
                foreach (clsShot s2 in Globals.Profile.FloorShots)
                {
                    strPid = s2.PointIdx.ToString();
                    strAz = FormatNum(s2.Azimuth);
                    strInc = FormatNum(s2.Inclination);
                    strSd = FormatNum(s2.SlopeDistance);
                    strTh = FormatNum(s2.TargetHt);
                    strX = FormatNum(s2.X3d);
                    strY = FormatNum(s2.Y3d);
                    strZ = FormatNum(s2.Z);

                    if (bSpreadsheetFormat)
                    {
                        strProfileReport = strPid + "," + strAz + "," + strSd + "," + strInc + "," + strTh + "," + strX + "," + strY + "," + strZ + ",";
                    }
                    else
                    {
                        strProfileReport = reportColumns[(int)shotColHeading.shotColhDrillhole].paddedValue(strPid) + reportColumns[(int)shotColHeading.shotColAz].paddedValue(strAz) + reportColumns[(int)shotColHeading.shotColDistance].paddedValue(strSd) + reportColumns[(int)shotColHeading.shotColInc].paddedValue(strInc) + reportColumns[(int)shotColHeading.shotColTh].paddedValue(strTh) + reportColumns[(int)shotColHeading.shotColX].paddedValue(strX) + reportColumns[(int)shotColHeading.shotColY].paddedValue(strY) + reportColumns[(int)shotColHeading.shotColZ].paddedValue(strZ);
                    }

                    // Floor shots with no note get the floor text appended with no leading spaces.
                    if (!string.IsNullOrEmpty(s2.Note))
                    {
                        strProfileReport += "  " + s2.Note;
                    }
                    else
                    {
                        strProfileReport += Strings.TXT_FLOOR;
                    }

                    txtOut.WriteLine(strProfileReport);
                }

            }
			// Next Profile

			txtOut.Close();
		}

		/**
 * <summary>
 * Output a profile list report
 * </summary>
 * <param name="strFileName" />
 */
		protected void WriteProfileListReport(bool bSpreadsheetFormat, string strOutputFile)
		{
            // Writes a job header followed by one row per selected profile, each value formatted
            // with "0.00". The drill-hole and profile counts in the header are for the whole job,
            // while the rows cover only SelectedProfiles.
            System.IO.StreamWriter txtOut = new System.IO.StreamWriter(Globals.REPORT_DIR + strOutputFile);

            string strProfileReport;

            txtOut.WriteLine(Strings.TXT_JOB + ": " + Globals.Job.Name);
            if ((Globals.Job.Note.Length > 0))
            {
                txtOut.WriteLine(Strings.CAP_DESCRIPTION + " " + Globals.Job.Note);
            }
            txtOut.WriteLine(Strings.CAP_DRILLHOLES + " " + Globals.Job.DrillHoles.Count);
            txtOut.WriteLine(Strings.CAP_PROFILES + " " + Globals.Job.iProfiles());
            txtOut.WriteLine("");

            if (bSpreadsheetFormat)
			{
                txtOut.WriteLine(Strings.TXT_DRILLHOLE + "," + Strings.TXT_PROFILE + "," + Strings.TXT_BENCHHEIGHT + "," + Strings.TXT_DRILLOFFSET + "," + Strings.TXT_DRILLANGLE + "," + Strings.TXT_SUBDRILL + "," + Strings.TXT_STEMDEPTH + "," + Strings.TXT_TOEHEIGHT + "," + Strings.TXT_HOLEDEPTH + "," + Strings.TXT_NOTE);
            }
			else
			{
				// The padded layout has ten columns; the drill-hole and profile widths are then
				// widened to the longest name among the selected profiles, so those columns line
				// up.
				initProfileListColumns();
                int x, ux;

                foreach (var prof in Globals.SelectedProfiles)
				{
					reportColumns[(int)profileColHeading.profileColDrillHole].columnWidth = Math.Max(reportColumns[(int)profileColHeading.profileColDrillHole].columnWidth, prof.ParentDrillHoleName.Length);
					reportColumns[(int)profileColHeading.profileColProfile].columnWidth = Math.Max(reportColumns[(int)profileColHeading.profileColProfile].columnWidth, prof.Name.Length);
				}

                for (x = 0; x < reportColumns.Count(); x++)
				{
                    txtOut.Write(reportColumns[x].paddedHeader());
				}
                txtOut.WriteLine(" ");
                for (ux = 0; ux < reportColumns.Count(); ux++)
				{
					txtOut.Write(reportColumns[ux].columnUnderline());
				}
                txtOut.WriteLine(" ");
			}
			
			// Loop through and collect all profiles
			foreach (var pr in Globals.SelectedProfiles)
			{
                if (bSpreadsheetFormat)
                {
                    strProfileReport = pr.ParentDrillHoleName + "," + pr.Name + "," + pr.FaceHeight.ToString("0.00") + "," + pr.DrillOffset.ToString("0.00") + "," + pr.DrillAngle.ToString("0.00") + "," + pr.SubDrill.ToString("0.00") + "," + pr.StemDepth.ToString("0.00") + "," + pr.ToeHeight.ToString("0.00") + "," + pr.HoleDepthAtToeZ.ToString("0.00") + "," + pr.Note;
                }
				else
				{
					// The note is appended straight after the padded hole depth field and is not
					// passed through the note column.
					strProfileReport = reportColumns[(int)profileColHeading.profileColDrillHole].paddedValue(pr.ParentDrillHoleName) + reportColumns[(int)profileColHeading.profileColProfile].paddedValue(pr.Name) + reportColumns[(int)profileColHeading.profileColBenchHt].paddedValue(pr.FaceHeight.ToString("0.00")) + reportColumns[(int)profileColHeading.profileColDrillOffset].paddedValue(pr.DrillOffset.ToString("0.00")) + reportColumns[(int)profileColHeading.profileColDrillAngle].paddedValue(pr.DrillAngle.ToString("0.00")) + reportColumns[(int)profileColHeading.profileColSubDrill].paddedValue(pr.SubDrill.ToString("0.00")) + reportColumns[(int)profileColHeading.profileColStemDepth].paddedValue(pr.StemDepth.ToString("0.00")) + reportColumns[(int)profileColHeading.profileColToeHeight].paddedValue(pr.ToeHeight.ToString("0.00")) + reportColumns[(int)profileColHeading.profileColHoleDepth].paddedValue(pr.HoleDepthAtToeZ.ToString("0.00")) + pr.Note;
				}
				txtOut.WriteLine(strProfileReport);
			}

			txtOut.Close();
		}
        /**
         * <summary>
         * Output a job profile plots
         * </summary>
         * <param name="strFileName" />
         */
        private void WriteProfilePlots(string strFileName, bool bBurdenGrid, bool bHorizontalBurdenLines)
		{
            // Writes one 675 by 700 PNG per selected profile, named "<base>
            // <ParentDrillHoleProfileName>.png"; each profile is loaded the same way as in
            // WriteJobReport before plotting, and each bitmap is disposed after saving.
            System.Drawing.Bitmap bmp;

            // Write Profile(s)
            for (var i = 0; i < Globals.SelectedProfiles.Count; i++)
			{
				Globals.Profile = Globals.SelectedProfiles[i];
				Globals.Profile.CalculateFaceY();
				Globals.frmMain.LoadBurdenDT();

                bmp = Plotting.DoProfileBMP(675, 700, true, false, true, Globals.bHorizontalBurdenLines, Globals.bBurdenGrid, true);
                bmp.Save(Globals.REPORT_DIR + strFileName + " " + Globals.Profile.ParentDrillHoleProfileName + ".png", System.Drawing.Imaging.ImageFormat.Png);
                bmp.Dispose();
            }
            //Next i
        }


        /**
         * <summary>
         * Output a job profile plots
         * </summary>
         * <param name="strFileName" />
         */
        private void WriteSummaryPlots(string strFileName, bool bBurdenGrid)
        {
            // Writes one summary PNG per selected profile, named "<base>
            // <ParentDrillHoleProfileName>_Summary.png".
            System.Drawing.Bitmap bmp;
            Tuple<int, System.Drawing.Bitmap> tupleRet;


            // Write Profile(s)
            for (var i = 0; i < Globals.SelectedProfiles.Count; i++)
            {
                Globals.Profile = Globals.SelectedProfiles[i];
                Globals.Profile.CalculateFaceY();
                // The user's increment is saved so it can be restored after the burden table is
                // built with a summary-specific increment.
                double dblSaveDepthIncrement = Globals.Profile.DepthIncrement;

                // Calculate summary diagram DI variable, round up or down to nearest half way point.
                Globals.Profile.DepthIncrement = ((Globals.Profile.FaceHeight + Globals.Profile.SubDrill) / 12);    
                // The quotient is raised to the next multiple of 0.5: a fraction above 0.5 goes to
                // the next whole number and one between 0 and 0.5 goes to .5, while exact whole
                // and .5 values stay. E.g. face 15 and sub-drill 0 give 1.25, which becomes 1.5;
                // face 10 and sub-drill 1 give 0.9167, which becomes 1.0.
                double dblDecimalPart = Globals.Profile.DepthIncrement - Math.Floor(Globals.Profile.DepthIncrement);
                if (dblDecimalPart > 0.5)
                {
                    Globals.Profile.DepthIncrement = Math.Ceiling(Globals.Profile.DepthIncrement);
                }
                if ((dblDecimalPart > 0) && (dblDecimalPart < 0.5))
                {
                    Globals.Profile.DepthIncrement = Math.Floor(Globals.Profile.DepthIncrement) + 0.5;
                }

                // The table must be loaded between setting and restoring the increment, so the
                // summary plot uses rows at the summary increment while the profile keeps the
                // user's value.
                Globals.frmMain.LoadBurdenDT();

                // Put it back.
                Globals.Profile.DepthIncrement = dblSaveDepthIncrement;

                // Only the bitmap in the returned tuple is used.
                tupleRet = Plotting.DoSummaryBMP();
                bmp = tupleRet.Item2;
                string strFileFull = Globals.REPORT_DIR + strFileName + " " + Globals.Profile.ParentDrillHoleProfileName + "_Summary.png";

                bmp.Save(strFileFull, System.Drawing.Imaging.ImageFormat.Png);
                bmp.Dispose();
            }
            //Next i
        }

         /**
 * <summary>
 * Plot the xy map
 * </summary>
 * <param name="strFileName"></param>
 */
        private void WriteXYmap(string strFileName)
        {
            // One 300 by 300 XY map for the job, saved as "<base>_XY.png".
            System.Drawing.Bitmap bmp = Plotting.DrawXYonBMP(300, 300);
            bmp.Save(Globals.REPORT_DIR + strFileName + "_XY.png", System.Drawing.Imaging.ImageFormat.Png);
            bmp.Dispose();
        }

        /// <summary>
        /// Shared by all three text layouts; each init method replaces the array, so an enum index
        /// is only valid right after the matching init call.
        /// </summary>
        private clsReportColumn[] reportColumns;

        private enum bcolHeading { bcolDepth, bcolBurden }
        /// <summary>
        /// Enum order is both the array index and the printed column order; nine members match the
        /// nine-element array built for shots.
        /// </summary>
        private enum shotColHeading { shotColhDrillhole, shotColAz, shotColDistance, shotColInc, shotColTh, shotColX, shotColY, shotColZ, shotColNote }
        /// <summary>
        /// Ten members, matching the ten-element array built for the profile list.
        /// </summary>
        private enum profileColHeading { profileColDrillHole, profileColProfile, profileColBenchHt, profileColDrillOffset, profileColDrillAngle, profileColSubDrill, profileColStemDepth, profileColToeHeight, profileColHoleDepth, profileColNote }

        /// <summary>
        /// Two columns for the burden section, indexed by bcolHeading.
        /// </summary>
        private void initJobReportBurdenColumns()
        {
            reportColumns = new clsReportColumn[2];

            reportColumns[(int)bcolHeading.bcolDepth] = new clsReportColumn(Strings.TXT_DEPTH, false);
            reportColumns[(int)bcolHeading.bcolBurden] = new clsReportColumn(Strings.TXT_BURDEN, false);
        }
        private void initJobReportShotColumns()
        {
            reportColumns = new clsReportColumn[9];

            // When the profile has a drill shot, the first column is as wide as the drill-hole
            // label so that label fits; otherwise it is 9. The other headers carry three trailing
            // spaces.
            reportColumns[(int)shotColHeading.shotColhDrillhole] = new clsReportColumn(Strings.TXT_SHOT + "   ", (Globals.Profile.DrillShot != null ? Strings.TXT_DRILLHOLE.Length : 9));
            reportColumns[(int)shotColHeading.shotColAz] = new clsReportColumn(Strings.TXT_AZ + "   ", 9);
            reportColumns[(int)shotColHeading.shotColDistance] = new clsReportColumn(Strings.TXT_SD + "   ", 9);
            reportColumns[(int)shotColHeading.shotColInc] = new clsReportColumn(Strings.TXT_INC + "   ", 9);
            reportColumns[(int)shotColHeading.shotColTh] = new clsReportColumn(Strings.TXT_TH + "   ", 9);
            reportColumns[(int)shotColHeading.shotColX] = new clsReportColumn("X" + "   ", 11);
            reportColumns[(int)shotColHeading.shotColY] = new clsReportColumn("Y" + "   ", 11);
            reportColumns[(int)shotColHeading.shotColZ] = new clsReportColumn("Z" + "   ", 11);
            // The note column is printed in the header and underline only; shot rows append their
            // note text directly.
            reportColumns[(int)shotColHeading.shotColNote] = new clsReportColumn(Strings.TXT_NOTE, Strings.TXT_NOTE.Length, true);

        }
        private void initProfileListColumns()
        {
            reportColumns = new clsReportColumn[10];

            // Only these two columns are later widened in WriteProfileListReport.
            reportColumns[(int)profileColHeading.profileColDrillHole] = new clsReportColumn(Strings.TXT_DRILLHOLE, true);
            reportColumns[(int)profileColHeading.profileColProfile] = new clsReportColumn(Strings.TXT_PROFILE, true);
            reportColumns[(int)profileColHeading.profileColBenchHt] = new clsReportColumn(Strings.TXT_BENCHHEIGHT, false);
            reportColumns[(int)profileColHeading.profileColDrillOffset] = new clsReportColumn(Strings.TXT_DRILLOFFSET, false);
            reportColumns[(int)profileColHeading.profileColDrillAngle] = new clsReportColumn(Strings.TXT_DRILLANGLE, false);
            reportColumns[(int)profileColHeading.profileColSubDrill] = new clsReportColumn(Strings.TXT_SUBDRILL, false);
            reportColumns[(int)profileColHeading.profileColStemDepth] = new clsReportColumn(Strings.TXT_STEMDEPTH, false);
            reportColumns[(int)profileColHeading.profileColToeHeight] = new clsReportColumn(Strings.TXT_TOEHEIGHT, false);
            reportColumns[(int)profileColHeading.profileColHoleDepth] = new clsReportColumn(Strings.TXT_HOLEDEPTH, false);
            reportColumns[(int)profileColHeading.profileColNote] = new clsReportColumn(Strings.TXT_NOTE, false);

        }

        #region Event Handlers

        /**
 * <summary>
 * Handler for the Close button
 * </summary> 
 */
		private void btnClose_Click(System.Object sender, System.EventArgs e)
		{
            // Hides this control and hands focus back to the main form's Reports control.
            this.Visible = false;
            Globals.frmMain.ActivateControl(Globals.frmMain.Reports);
		}

		private void cboReportFormat_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Swallows every key so the selection can only come from the list.
			e.Handled = true;
		}

        #endregion

        #region "Windows Form Designer generated code "
        /// <summary>
        /// Disposes the designer component container, then lets the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private fcRedButton btnClose;
        private fcRedButton btnSave;
        private System.Windows.Forms.Label lblReportFormat;
        private System.Windows.Forms.Label lblGraphOptions;
        private System.Windows.Forms.CheckBox chkBurdenGrid;
        private System.Windows.Forms.CheckBox chkScaleToeShot;
        private System.Windows.Forms.Label lblFileName;
        private FaceProfiler.fcVTextBox txtReportFile;
        private System.Windows.Forms.CheckBox chkHorizontalLines;
        private FaceProfiler.fcVTextBox txtDepthIncrement;
        private System.Windows.Forms.Label lblDepthIncrement;
        /// <summary>
        /// Its designer Name is set to "cboReportFormat", the name used by the two handlers wired
        /// to it.
        /// </summary>
        private FaceProfiler.fcRefDataCombo cboReportType;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new fcRedButton();
            this.btnSave = new fcRedButton();
            this.lblReportFormat = new System.Windows.Forms.Label();
            this.lblGraphOptions = new System.Windows.Forms.Label();
            this.chkBurdenGrid = new System.Windows.Forms.CheckBox();
            this.chkScaleToeShot = new System.Windows.Forms.CheckBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtReportFile = new FaceProfiler.fcVTextBox();
            this.chkHorizontalLines = new System.Windows.Forms.CheckBox();
            this.txtDepthIncrement = new FaceProfiler.fcVTextBox();
            this.lblDepthIncrement = new System.Windows.Forms.Label();
            this.cboReportType = new FaceProfiler.fcRefDataCombo();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).BeginInit();
            this.SC.Panel1.SuspendLayout();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            this.SuspendLayout();
            //
            //SC.Panel2
            //
            this.SC.Panel2.Controls.Add(this.cboReportType);
            this.SC.Panel2.Controls.Add(this.txtDepthIncrement);
            this.SC.Panel2.Controls.Add(this.lblDepthIncrement);
            this.SC.Panel2.Controls.Add(this.chkHorizontalLines);
            this.SC.Panel2.Controls.Add(this.txtReportFile);
            this.SC.Panel2.Controls.Add(this.lblFileName);
            this.SC.Panel2.Controls.Add(this.chkScaleToeShot);
            this.SC.Panel2.Controls.Add(this.chkBurdenGrid);
            this.SC.Panel2.Controls.Add(this.lblGraphOptions);
            this.SC.Panel2.Controls.Add(this.lblReportFormat);
            this.SC.Panel2.Controls.Add(this.btnSave);
            this.SC.Panel2.Controls.Add(this.btnClose);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(495, 420);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(115, 26);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(362, 420);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 26);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblReportFormat
            // 
            this.lblReportFormat.Location = new System.Drawing.Point(118, 99);
            this.lblReportFormat.Name = "lblReportFormat";
            this.lblReportFormat.Size = new System.Drawing.Size(141, 29);
            this.lblReportFormat.TabIndex = 3;
            this.lblReportFormat.Text = "Report format:";
            this.lblReportFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGraphOptions
            // 
            this.lblGraphOptions.Location = new System.Drawing.Point(118, 133);
            this.lblGraphOptions.Name = "lblGraphOptions";
            this.lblGraphOptions.Size = new System.Drawing.Size(141, 29);
            this.lblGraphOptions.TabIndex = 5;
            this.lblGraphOptions.Text = "Graph options:";
            this.lblGraphOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkBurdenGrid
            // 
            this.chkBurdenGrid.Location = new System.Drawing.Point(260, 136);
            this.chkBurdenGrid.Name = "chkBurdenGrid";
            this.chkBurdenGrid.Size = new System.Drawing.Size(172, 25);
            this.chkBurdenGrid.TabIndex = 6;
            this.chkBurdenGrid.Text = "Burden grid";
            this.chkBurdenGrid.UseVisualStyleBackColor = true;
            // 
            // chkScaleToeShot
            // 
            this.chkScaleToeShot.Location = new System.Drawing.Point(260, 194);
            this.chkScaleToeShot.Name = "chkScaleToeShot";
            this.chkScaleToeShot.Size = new System.Drawing.Size(181, 25);
            this.chkScaleToeShot.TabIndex = 7;
            this.chkScaleToeShot.Text = "Scale toe shot";
            this.chkScaleToeShot.UseVisualStyleBackColor = true;
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(113, 67);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(141, 29);
            this.lblFileName.TabIndex = 9;
            this.lblFileName.Text = "File name:";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReportFile
            // 
            this.txtReportFile.Location = new System.Drawing.Point(260, 69);
            this.txtReportFile.Name = "txtReportFile";
            this.txtReportFile.Size = new System.Drawing.Size(217, 26);
            this.txtReportFile.TabIndex = 10;
            this.txtReportFile.Text = "0.00";
            this.txtReportFile.ValidationType = FaceProfiler.fcVTextBox.Vtype.Name;
            this.txtReportFile.ValueAsDouble = 0;
            // 
            // chkHorizontalLines
            // 
            this.chkHorizontalLines.Location = new System.Drawing.Point(260, 160);
            this.chkHorizontalLines.Name = "chkHorizontalLines";
            this.chkHorizontalLines.Size = new System.Drawing.Size(203, 35);
            this.chkHorizontalLines.TabIndex = 11;
            this.chkHorizontalLines.Text = "Horizontal burden lines";
            this.chkHorizontalLines.UseVisualStyleBackColor = true;
            // 
            // txtDepthIncrement
            // 
            this.txtDepthIncrement.Location = new System.Drawing.Point(260, 222);
            this.txtDepthIncrement.Name = "txtDepthIncrement";
            this.txtDepthIncrement.Size = new System.Drawing.Size(69, 26);
            this.txtDepthIncrement.TabIndex = 14;
            this.txtDepthIncrement.Text = "5.00";
            this.txtDepthIncrement.ValidationType = FaceProfiler.fcVTextBox.Vtype.GTzero;
            this.txtDepthIncrement.ValueAsDouble = 5;
            // 
            // lblDepthIncrement
            // 
            this.lblDepthIncrement.Location = new System.Drawing.Point(113, 220);
            this.lblDepthIncrement.Name = "lblDepthIncrement";
            this.lblDepthIncrement.Size = new System.Drawing.Size(141, 29);
            this.lblDepthIncrement.TabIndex = 13;
            this.lblDepthIncrement.Text = "Depth increment:";
            this.lblDepthIncrement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboReportType
            // 
            this.cboReportType.CameraResolutionType = null;
            this.cboReportType.DataValueOption = FaceProfiler.fcRefDataCombo.DataValueDisplayType.ReportFormat;
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.FormattingEnabled = true;
            this.cboReportType.Grads = false;
            this.cboReportType.Location = new System.Drawing.Point(260, 100);
            this.cboReportType.Meters = false;
            this.cboReportType.Name = "cboReportFormat";
            this.cboReportType.ReportType = null;
            this.cboReportType.Size = new System.Drawing.Size(217, 26);
            this.cboReportType.TabIndex = 15;
            this.cboReportType.UnitAngleType = null;
            this.cboReportType.UnitDistanceType = null;
            this.cboReportType.SelectedIndexChanged += new System.EventHandler(this.cboReportFormat_SelectedIndexChanged_1);
            this.cboReportType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboReportFormat_KeyPress);
            //
            //ctlSaveReport
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlSaveReport";
            this.SC.Panel1.ResumeLayout(false);
            this.SC.Panel2.ResumeLayout(false);
            this.SC.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).EndInit();
            this.SC.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

    }

}
