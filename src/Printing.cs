using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace FaceProfiler
{
    /// <summary>
    /// Prints the reports through the standard print dialog. Each report is first laid out as a
    /// list of text lines, pictures and page breaks, built from the plots and tables the program
    /// already makes; PrintPage then fills the pages from that list.
    /// </summary>
    public static class Printing
    {
        public enum PrintReportTypeCode { None, ProfileDetails, ProfileList, ProfileSummary, XYMap, ProfilePlot, BurdenTable }

        public static double PrintOptionDepthIncrement = 1;
        public static bool PrintOptionShowShotTable = false;

        /// <summary>
        /// One piece of a report: a text line, a picture, or (neither) a break to a new page.
        /// </summary>
        private class PrintBlock
        {
            public string Text;
            public Bitmap Picture;
        }

        private static List<PrintBlock> blocks;
        private static int nextBlock;
        private static int pageNumber;
        private static string reportTitle;
        private static Font textFont = new Font(FontFamily.GenericMonospace, 9F);
        private static Font titleFont = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);

        /// <summary>
        /// Asks for the printer and prints the report there; Cancel prints nothing. Errors go up
        /// to the caller.
        /// </summary>
        public static void InitPrinting(PrintReportTypeCode ReportType)
        {
            if (ReportType == PrintReportTypeCode.None)
                return;

            PrintDocument doc = new PrintDocument();
            PrintDialog dlg = new PrintDialog();
            dlg.Document = doc;
            dlg.UseEXDialog = true;
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            blocks = new List<PrintBlock>();
            switch (ReportType)
            {
                case PrintReportTypeCode.ProfileDetails:
                    reportTitle = Strings.TXT_JOBREPORT;
                    foreach (clsProfile p in Globals.SelectedProfiles)
                    {
                        // Prepared as the saved job report prepares each profile.
                        Globals.Profile = p;
                        Globals.DrillHole = p.DrillHole;
                        p.DepthIncrement = PrintOptionDepthIncrement;
                        p.CalculateFaceY();
                        Globals.frmMain.LoadBurdenDT();
                        AddPageBreak();
                        AddProfileHeader();
                        AddPicture(Plotting.DoProfileBMP(675, 700, true, false, true, Globals.bHorizontalBurdenLines, Globals.bBurdenGrid, true));
                        AddPageBreak();
                        AddBurdenRows();
                        if (PrintOptionShowShotTable)
                        {
                            AddPageBreak();
                            AddShotTable();
                        }
                    }
                    break;
                case PrintReportTypeCode.ProfileList:
                    reportTitle = Strings.TXT_PROFILELIST;
                    // The ten columns need the width of a landscape page.
                    doc.DefaultPageSettings.Landscape = true;
                    List<string[]> rows = new List<string[]>();
                    foreach (clsProfile pr in Globals.SelectedProfiles)
                    {
                        rows.Add(new string[] { pr.ParentDrillHoleName, pr.Name, pr.FaceHeight.ToString("0.00"), pr.DrillOffset.ToString("0.00"),
                            pr.DrillAngle.ToString("0.00"), pr.SubDrill.ToString("0.00"), pr.StemDepth.ToString("0.00"),
                            pr.ToeHeight.ToString("0.00"), pr.HoleDepthAtToeZ.ToString("0.00"), pr.Note });
                    }
                    AddLine(Strings.TXT_JOB + ": " + Globals.Job.Name);
                    AddLine("");
                    AddTable(new string[] { Strings.TXT_DRILLHOLE, Strings.TXT_PROFILE, Strings.TXT_BENCHHEIGHT, Strings.TXT_DRILLOFFSET,
                        Strings.TXT_DRILLANGLE, Strings.TXT_SUBDRILL, Strings.TXT_STEMDEPTH, Strings.TXT_TOEHEIGHT, Strings.TXT_HOLEDEPTH,
                        Strings.TXT_NOTE }, rows);
                    break;
                case PrintReportTypeCode.ProfileSummary:
                    reportTitle = Strings.TXT_PROFILESUMMARY;
                    foreach (clsProfile p in Globals.SelectedProfiles)
                    {
                        Globals.Profile = p;
                        p.CalculateFaceY();
                        Globals.frmMain.LoadBurdenDT();
                        AddPageBreak();
                        AddPicture(Plotting.DoSummaryBMP().Item2);
                    }
                    break;
                case PrintReportTypeCode.XYMap:
                    reportTitle = Strings.CAP_XYMAP;
                    AddPicture(Plotting.DrawXYonBMP(600, 600));
                    break;
                case PrintReportTypeCode.ProfilePlot:
                    reportTitle = Strings.TXT_PLOTREPORT;
                    AddLine(Globals.Profile.DrillHoleProfileCaption());
                    AddPicture(Plotting.DoProfileBMP(675, 700, true, false, true, false, false, false));
                    break;
                case PrintReportTypeCode.BurdenTable:
                    reportTitle = Strings.TXT_BURDENREPORT;
                    AddProfileHeader();
                    AddBurdenRows();
                    break;
            }

            nextBlock = 0;
            pageNumber = 0;
            doc.DocumentName = reportTitle;
            doc.PrintPage += new PrintPageEventHandler(PrintPage);
            doc.Print();
        }

        private static void AddLine(string Text)
        {
            PrintBlock b = new PrintBlock();
            b.Text = Text;
            blocks.Add(b);
        }

        private static void AddPicture(Bitmap Picture)
        {
            PrintBlock b = new PrintBlock();
            b.Picture = Picture;
            blocks.Add(b);
        }

        private static void AddPageBreak()
        {
            blocks.Add(new PrintBlock());
        }

        /// <summary>
        /// The job, drill hole, profile, dates and parameters of Globals.Profile, as the saved job
        /// report lists them.
        /// </summary>
        private static void AddProfileHeader()
        {
            clsProfile p = Globals.Profile;
            AddLine(Strings.TXT_JOB + ": " + Globals.Job.Name);
            AddLine(Strings.CAP_DRILLHOLE + " " + Globals.DrillHole.Name);
            AddLine(Strings.CAP_DRILLHOLEDESCRIPTION + " " + Globals.DrillHole.Note);
            AddLine(Strings.CAP_PROFILE + " " + p.Name);
            AddLine(Strings.CAP_PROFILEDESCRIPTION + " " + p.Note);
            AddLine(Strings.CAP_DATECREATED + " " + p.DateCreated);
            AddLine(Strings.CAP_DATEMODIFIED + " " + p.DateModified);
            AddLine(Strings.TXT_ORIGIN + ": X = " + Utilities.FormatNum(p.Origin.X) + "  Y = " + Utilities.FormatNum(p.Origin.Y) +
                    "  Z = " + Utilities.FormatNum(p.Origin.Z));
            AddLine(Strings.TXT_BENCHHEIGHT + " = " + Utilities.FormatNum(p.FaceHeight));
            AddLine(Strings.TXT_STEMDEPTH + " = " + Utilities.FormatNum(p.StemDepth));
            if (p.ToeHeightActive)
                AddLine(Strings.TXT_TOEHEIGHT + " = " + Utilities.FormatNum(p.ToeHeight));
            AddLine(Strings.TXT_DRILLOFFSET + " = " + Utilities.FormatNum(p.DrillOffset));
            AddLine(Strings.TXT_DRILLANGLE + " = " + Utilities.FormatNum(p.DrillAngle));
            AddLine(Strings.TXT_HOLEDEPTH + " = " + Utilities.FormatNum(p.HoleDepthAtToeZ));
            if (p.SubDrill == 0)
                AddLine(Strings.TXT_CALCULATEDSUBDRILL + " = " + Utilities.FormatNum(p.CalculatedSubDrill));
            else
                AddLine(Strings.TXT_SUBDRILL + " = " + Utilities.FormatNum(p.SubDrill));
            AddLine(Strings.TXT_TOTALHOLEDEPTH + " = " + Utilities.FormatNum(p.TotalHoleDepth()));
            AddLine("");
        }

        /// <summary>
        /// The depth, burden and note rows of the DB table as they stand.
        /// </summary>
        private static void AddBurdenRows()
        {
            List<string[]> rows = new List<string[]>();
            foreach (DataRow dr in Globals.frmMain.gds.Tables["DB"].Rows)
            {
                string burden = Convert.ToString(dr["Burden"]).Trim();
                if (burden.Length == 0 || burden.ToUpper() == Strings.TXT_UNDEF.Trim().ToUpper())
                    burden = Strings.TXT_UNDEF;
                else
                    burden = Utilities.FormatNum(Convert.ToDouble(burden));
                rows.Add(new string[] { Utilities.FormatNum(Convert.ToDouble(dr["Depth"])), burden, Convert.ToString(dr["Note"]) });
            }
            AddLine(Strings.TXT_BURDENVALUES);
            AddTable(new string[] { Strings.TXT_DEPTH, Strings.TXT_BURDEN, Strings.TXT_NOTE }, rows);
        }

        /// <summary>
        /// The drill shot, the face shots and the floor shots of Globals.Profile, with the notes
        /// the saved job report gives them.
        /// </summary>
        private static void AddShotTable()
        {
            List<string[]> rows = new List<string[]>();
            clsProfile p = Globals.Profile;
            if (p.DrillShot != null)
                rows.Add(ShotRow(Strings.TXT_DRILLHOLE, p.DrillShot, p.DrillShot.Note));
            foreach (clsShot s in p.Shots)
                rows.Add(ShotRow(s.PointIdx.ToString(), s, s.ReportNote));
            foreach (clsShot s in p.FloorShots)
                rows.Add(ShotRow(s.PointIdx.ToString(), s, string.IsNullOrEmpty(s.Note) ? Strings.TXT_FLOOR : s.Note));
            AddLine(Strings.CAP_SHOTTABLE);
            AddTable(new string[] { Strings.TXT_SHOT, Strings.TXT_AZ, Strings.TXT_SD, Strings.TXT_INC, Strings.TXT_TH, "X", "Y", "Z", Strings.TXT_NOTE }, rows);
        }

        private static string[] ShotRow(string Label, clsShot s, string Note)
        {
            return new string[] { Label, Utilities.FormatNum(s.Azimuth), Utilities.FormatNum(s.SlopeDistance), Utilities.FormatNum(s.Inclination),
                Utilities.FormatNum(s.TargetHt), Utilities.FormatNum(s.X3d), Utilities.FormatNum(s.Y3d), Utilities.FormatNum(s.Z), Note };
        }

        /// <summary>
        /// Lines of a space-delimited table: each column as wide as its header or widest value,
        /// numbers right-aligned, the last column (the note) left as it is.
        /// </summary>
        private static void AddTable(string[] Headers, List<string[]> Rows)
        {
            clsReportColumn[] columns = new clsReportColumn[Headers.Length];
            for (int c = 0; c < Headers.Length; c++)
            {
                columns[c] = new clsReportColumn(Headers[c], c == Headers.Length - 1);
                foreach (string[] row in Rows)
                    columns[c].columnWidth = Math.Max(columns[c].columnWidth, row[c].Length);
            }
            string header = "", underline = "";
            foreach (clsReportColumn col in columns)
            {
                header += col.paddedHeader();
                underline += col.columnUnderline();
            }
            AddLine(header);
            AddLine(underline);
            foreach (string[] row in Rows)
            {
                string line = "";
                for (int c = 0; c < columns.Length; c++)
                    line += columns[c].paddedValue(row[c]);
                AddLine(line);
            }
        }

        /// <summary>
        /// Fills one page: the report title and page number, then blocks until the page is full or
        /// a page break is reached. A picture shrinks to the room left, but moves on to the next
        /// page when less than half the page is left.
        /// </summary>
        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Drawn in points, which both Windows and Mono print alike; the margins come in
            // hundredths of an inch.
            g.PageUnit = GraphicsUnit.Point;
            RectangleF area = new RectangleF(e.MarginBounds.X * 0.72F, e.MarginBounds.Y * 0.72F,
                                             e.MarginBounds.Width * 0.72F, e.MarginBounds.Height * 0.72F);
            float lineHeight = textFont.GetHeight(g);
            bool pageEmpty = true;

            pageNumber++;
            string pageText = Strings.TXT_PAGE + " " + pageNumber.ToString();
            g.DrawString(reportTitle, titleFont, Brushes.Black, area.Left, area.Top);
            g.DrawString(pageText, textFont, Brushes.Black, area.Right - g.MeasureString(pageText, textFont).Width, area.Top);
            float y = area.Top + titleFont.GetHeight(g) + lineHeight;

            while (nextBlock < blocks.Count)
            {
                PrintBlock b = blocks[nextBlock];
                if (b.Picture != null)
                {
                    if (!pageEmpty && area.Bottom - y < area.Height / 2)
                        break;
                    float scale = Math.Min(area.Width / (float)b.Picture.Width, (area.Bottom - y) / b.Picture.Height);
                    g.DrawImage(b.Picture, area.Left, y, b.Picture.Width * scale, b.Picture.Height * scale);
                    y += b.Picture.Height * scale;
                }
                else if (b.Text != null)
                {
                    if (!pageEmpty && y + lineHeight > area.Bottom)
                        break;
                    g.DrawString(b.Text, textFont, Brushes.Black, area.Left, y);
                    y += lineHeight;
                }
                else if (!pageEmpty)
                {
                    nextBlock++;
                    break;
                }
                else
                {
                    // A break at the top of a page is already met.
                    nextBlock++;
                    continue;
                }
                pageEmpty = false;
                nextBlock++;
            }
            e.HasMorePages = nextBlock < blocks.Count;
        }
    }
}
