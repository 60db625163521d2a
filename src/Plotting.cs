/*
 * Renders a face profile as a side-view bitmap, a wide summary page built around that bitmap, and
 * a plan map of profile origins. DoProfileBMP rebuilds the shared PBR scaler from the current
 * Globals.Profile. The PBRDraw helpers use PBR to turn world values into pixels, with profile Y
 * across and Z up, so they only give sensible results once that scaling step has run. DoSummaryBMP
 * calls DoProfileBMP, pastes its 450x450 plot into a page, and adds job details and a depth,
 * burden and note table from gds. DrawXYonBMP works on its own, scaling and marking every
 * profile's origin and crest through a clsMapScale.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace FaceProfiler
{
	public static class Plotting
	{
		/// <summary>
		/// World-to-pixel scale shared by the draw helpers. DoProfileBMP replaces it at the start
		/// of each call, so the helpers draw with whatever scale the latest profile plot set.
		/// </summary>
		public static clsPlotScaler PBR;
        /// <summary>
        /// Page bitmap most recently built by DoSummaryBMP; the same bitmap is returned inside that
        /// method's result.
        /// </summary>
        private static Bitmap bmpSummary;
        /// <summary>
        /// Its "DB" table supplies the summary's depth, burden and note columns. DoSummaryBMP reads
        /// it directly, so it has to be set before that call.
        /// </summary>
        public static DataSet gds;

        /// <summary>
        /// Maps the coordinate's Y to a pixel column and its Z to a pixel row as (value − origin) /
        /// factor, rounded to the nearest integer by Convert.ToInt32; X is not used. Scaling
        /// normally makes FactorY negative, so larger Z is drawn higher.
        /// </summary>
        static void PBRDrawLine(ref Graphics G, Pen pPen, clsCoordinate CoordFrom, clsCoordinate CoordTo)
        {
            int XF = 0;
            int XT = 0;
            int YF = 0;
            int YT = 0;

            XF = System.Convert.ToInt32((CoordFrom.Y - PBR.ScaleLeft) / PBR.FactorX);
            XT = System.Convert.ToInt32((CoordTo.Y - PBR.ScaleLeft) / PBR.FactorX);
            YF = System.Convert.ToInt32((CoordFrom.Z - PBR.ScaleTop) / PBR.FactorY);
            YT = System.Convert.ToInt32((CoordTo.Z - PBR.ScaleTop) / PBR.FactorY);
            G.DrawLine(pPen, XF, YF, XT, YT);
        }

        /// <summary>
        /// Same mapping as the coordinate overload, for raw values: callers pass profile Y as the X
        /// arguments and Z as the Y arguments.
        /// </summary>
        static void PBRDrawLine(ref Graphics G, Pen pPen, double Xfrom, double Yfrom, double Xto, double Yto)
        {
            int XF = 0;
            int XT = 0;
            int YF = 0;
            int YT = 0;

            XF = System.Convert.ToInt32((Xfrom - PBR.ScaleLeft) / PBR.FactorX);
            XT = System.Convert.ToInt32((Xto - PBR.ScaleLeft) / PBR.FactorX);
            YF = System.Convert.ToInt32((Yfrom - PBR.ScaleTop) / PBR.FactorY);
            YT = System.Convert.ToInt32((Yto - PBR.ScaleTop) / PBR.FactorY);
            G.DrawLine(pPen, XF, YF, XT, YT);
        }

        /// <summary>
        /// The 4x4 box starts 2 pixels up and left of the mapped point, which puts the point at the
        /// circle's centre.
        /// </summary>
        static void PBRDrawCircle(ref Graphics G, Pen pPen, double X, double Y)
        {
            int PX, PY;

            PX = System.Convert.ToInt32((X - PBR.ScaleLeft) / PBR.FactorX) - 2;
            PY = System.Convert.ToInt32((Y - PBR.ScaleTop) / PBR.FactorY) - 2;
            G.DrawEllipse(pPen, PX, PY, 4, 4);
        }
        /// <summary>
        /// Draws the same circle as PBRDrawCircle, plus a black "F" 6 pixels right of the box's
        /// left edge.
        /// </summary>
        static void PBRDrawCircleF(ref Graphics G, Pen pPen, double X, double Y)
        {
            int PX, PY;

            PX = System.Convert.ToInt32((X - PBR.ScaleLeft) / PBR.FactorX) - 2;
            PY = System.Convert.ToInt32((Y - PBR.ScaleTop) / PBR.FactorY) - 2;
            G.DrawEllipse(pPen, PX, PY, 4, 4);
            using (System.Drawing.SolidBrush Sol = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
            using (System.Drawing.Font MyFont = new System.Drawing.Font("Tahoma", 7, FontStyle.Regular))
                G.DrawString("F", MyFont, Sol, PX + 6, PY);
        }

        /// <summary>
        /// X and Y here are pixel positions, not world values; the caller maps coordinates itself.
        /// </summary>
        static void PBRDrawFloorText(ref Graphics G, string Caption, double X, double Y)
        {
            using (System.Drawing.SolidBrush Sol = new System.Drawing.SolidBrush(System.Drawing.Color.Red))
            using (System.Drawing.Font MyFont = new System.Drawing.Font("Tahoma", 6, FontStyle.Regular))
                G.DrawString(Caption, MyFont, Sol, (float)X, (float)Y);
        }

        /// <summary>
        /// X and Y are pixels for the text's top-left corner. Callers either map world values first
        /// or pass fixed pixel offsets.
        /// </summary>
        static void PBRDrawText(ref Graphics G, string Caption, double X, double Y)
        {
            using (System.Drawing.SolidBrush Sol = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
            using (System.Drawing.Font MyFont = new System.Drawing.Font("Tahoma", 7, FontStyle.Regular))
                G.DrawString(Caption, MyFont, Sol, (float)X, (float)Y);
        }

		/// <summary>
		/// Draws the current profile into a new Width x Height bitmap and returns it. If drawing
		/// throws part way, the error goes to a message box and the partly drawn bitmap is still
		/// returned. Section order matters: scaling sets PBR before any PBRDraw call, and later
		/// sections reuse HighY, LowY, CrestX and CoordB from earlier ones.
		/// </summary>
		public static Bitmap DoProfileBMP(int Width, int Height, bool SuppressText, bool SuppressBurdenLines, bool StemToeReplot, bool HorizontalBurdenLines, bool BurdenGrid, bool HorizontalScale ) 
        {
            PBR = new clsPlotScaler();
            Bitmap PB = new Bitmap(Width, Height);
            DataRow DR = null;
            DataTable DT = null;
            Graphics G = null;
            System.Drawing.SolidBrush Wht = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            Pen Pen1 = new Pen(Color.Black);
            double XDiff;
            double SavedDrillAngle;
            clsCoordinate Coord1 = new clsCoordinate();
            clsCoordinate Coord2 = new clsCoordinate();
            clsCoordinate CoordFace = new clsCoordinate();
            clsCoordinate CoordA = new clsCoordinate();
            // Starts as the profile's subdrill coordinate. With burden lines hidden, its Y and Z
            // are set below to HighY and the toe level. It bounds the plot from below, and for
            // negative drill angles it ends the toe line.
            clsCoordinate CoordB = Globals.Profile.SubDrillCoords;
            int I;
            double StopPoint;
            double CrestX, CrestY, HighX, HighY, LowY, ScaleXmax;
            string BitmapCaption;
            Font MyFont1 = new Font("Tahoma", 9.5f, FontStyle.Regular);
            double XAxisTextOffset;
            double DrillSpace2, DrillSpace;
            double DrillY, PBX;

            try
            {
                G = Graphics.FromImage(PB);
                G.FillRectangle(Wht, 0, 0, Width, Height);
                G.DrawRectangle(Pen1, 0, 0, Width - 1, Height - 1);

                // Sorting by Z, highest first, makes the shot polylines below run from the crest
                // down the face.
                Globals.Profile.Shots.Sort(ShotComparer.SortOn.cSortOnZ, ShotComparer.SortDirection.cSortDescending);

                #region "// Write Hole Info"
                if (!SuppressText)
                {
                    // Caption lines are joined with '\n'. Stem, toe and subdrill lines are added
                    // only when their values are positive.
                    BitmapCaption = Strings.CAP_JOB
                        + Globals.Job.Name
                        + " "
                        + Strings.CAP_HOLE
                        + " "
                        + Globals.DrillHole.Name
                        + '\n'
                        + Globals.Profile.ProfileCaption() + '\n' + Globals.Profile.FaceHeightString + '\n';

                    if (Globals.Profile.StemDepth > 0)
                    {
                        BitmapCaption = BitmapCaption + Strings.TXT_STEMDEPTHabbr + " = " + Utilities.FormatNum(Globals.Profile.StemDepth, 2) + '\n';
                    }
                    if (Globals.Profile.ToeHeight > 0)
                    {
                        BitmapCaption = BitmapCaption + Strings.TXT_TOEHEIGHT + " = " + Utilities.FormatNum(Globals.Profile.ToeHeight, 2) + '\n';
                    }
                    if (Globals.Profile.SubDrill > 0)
                    {
                        BitmapCaption = BitmapCaption + '\n' + Strings.CAP_SUBDRILL + " = "
                            + System.Math.Round(Globals.Profile.SubDrill, 2).ToString();
                    }
                    PBRDrawText(ref G, BitmapCaption, 2, 2);
                }
                #endregion

                #region "// Scaling"
                // HighY is the rightmost horizontal world value shown. It is a quarter of the face
                // height past the crest when burden lines are hidden, otherwise the drill offset
                // past it, and it is never less than the largest shot Y.
                if (SuppressBurdenLines)
                {
                    HighY = Globals.Profile.Crest.Y + Globals.Profile.FaceHeight * 0.25;
                }
                else
                {
                    HighY = Globals.Profile.Crest.Y + Globals.Profile.DrillOffset;
                }
                if (Globals.Profile.ShotScaler.Ymax > HighY) HighY = Globals.Profile.ShotScaler.Ymax;
                if (SuppressBurdenLines)
                {
                    CoordB.Y = HighY;
                    CoordB.Z = Globals.Profile.Toe.Z;
                }
                CoordA = new clsCoordinate(0, HighY, Globals.Profile.Toe.Z);

                // The width is 110% of the range from the smallest shot Y to HighY. It starts 2.5%
                // of that width before the smallest Y, which leaves 7.5% spare on the right.
                PBR.ScaleWidth = 1.1 * (CoordA.Y - Globals.Profile.ShotScaler.Ymin);
                PBR.ScaleLeft = Globals.Profile.ShotScaler.Ymin - PBR.ScaleWidth * 0.025;

                // LowY is the lowest Z shown: the least of the lowest shot, the toe and CoordB.
                // ScaleXmax is the vertical span from LowY up to the highest shot.
                LowY = System.Math.Min(Globals.Profile.ShotScaler.Zmin, CoordA.Z);
                if (LowY > CoordB.Z) LowY = CoordB.Z;
                ScaleXmax = Globals.Profile.ShotScaler.Zmax - LowY;

                // Pixels kept free at the right edge for the depth labels. The width is measured
                // from a sample label with as many whole digits as the face height, plus one
                // decimal.
                if (Globals.Profile.FaceHeight >= 10)
                {   //  different spacing for 2 digit depths
                    XAxisTextOffset = System.Convert.ToDouble(G.MeasureString(System.Math.Round(Globals.Profile.FaceHeight).ToString() + ".8", MyFont1).Width) + 2.0;
                }
                else
                {
                    XAxisTextOffset = System.Convert.ToDouble(G.MeasureString("8.8", MyFont1).Width) + 6.0;
                }

                // The top edge sits 5% of the span above the highest shot, and the height is 110%
                // of the span. Height is negative so Z grows upward on screen. Each Factor is
                // world units per pixel.
                PBR.ScaleTop = ScaleXmax * 1.05 + LowY;
                PBR.ScaleHeight = -(ScaleXmax * 1.1);
                PBR.FactorX = PBR.ScaleWidth / (Width - XAxisTextOffset);
                PBR.FactorY = PBR.ScaleHeight / Height;

                // Both axes must share one scale, so the axis needing more units per pixel wins
                // and the other axis is centred in its spare room. Example: 420 plot pixels over
                // 42 units gives FactorX 0.1, while 450 pixels over 22 units gives |FactorY| ≈
                // 0.049. FactorY then becomes −0.1, showing 45 units, and ScaleTop rises by (45 −
                // 21) / 2 = 12.
                if (System.Math.Abs(PBR.FactorY) < System.Math.Abs(PBR.FactorX))
                {
                    PBR.FactorY = -PBR.FactorX;
                    PBR.ScaleTop = PBR.ScaleTop + (Height * PBR.FactorX - ScaleXmax * 1.05) / 2.0;
                }
                else
                {
                    // Here the vertical scale wins, and the horizontal range is widened by the
                    // same amount on both sides to fill the plot width.
                    PBR.FactorX = -PBR.FactorY;
                    PBR.ScaleLeft = PBR.ScaleLeft - ((Width - XAxisTextOffset) * PBR.FactorX - PBR.ScaleWidth) / 2.0;
                }
                #endregion

                // With burden lines hidden, the shot outline is black for a stem/toe replot and
                // grey otherwise.
                if (SuppressBurdenLines)
                {
                    if (StemToeReplot) Pen1.Color = Color.Black;
                    else Pen1.Color = Color.Gray;
                }

                #region "// lines connecting down holes"
                // CrestY/CrestX hold the previous point (horizontal, vertical), so each shot is
                // joined to the one above it, starting from the crest.
                CrestY = Globals.Profile.Crest.Y;
                CrestX = Globals.Profile.Crest.Z;
                Globals.Profile.Shots.Sort(ShotComparer.SortOn.cSortOnZ, ShotComparer.SortDirection.cSortDescending);
                foreach (clsShot S in Globals.Profile.Shots)
                {
                    // Pixel positions are stored on each shot. Here they place its index label 12
                    // pixels left of and 6 pixels above the point.
                    S.PixelX = System.Convert.ToInt32((S.Y - PBR.ScaleLeft) / PBR.FactorX);
                    S.PixelY = System.Convert.ToInt32((S.Z - PBR.ScaleTop) / PBR.FactorY);

                    PBRDrawLine(ref G, Pen1, CrestY, CrestX, S.Y, S.Z);
                    PBRDrawCircle(ref G, Pen1, S.Y, S.Z);

                    PBRDrawText(ref G, S.PointIdx.ToString(), S.PixelX - 12, S.PixelY - 6);

                    CrestY = S.Y;
                    CrestX = S.Z;
                }
                #endregion

                Pen1.Color = Color.Black;
                #region "// lines connecting bits of face height"
                if (StemToeReplot)
                {
                    // Second polyline through each shot's FaceY instead of Y, in the same top-down
                    // order; drawn only for a stem/toe replot.
                    CrestY = Globals.Profile.Crest.FaceY;
                    CrestX = Globals.Profile.Crest.Z;
                    foreach (clsShot S in Globals.Profile.Shots)
                    {
                        PBRDrawLine(ref G, Pen1, CrestY, CrestX, S.FaceY, S.Z);
                        CrestY = S.FaceY;
                        CrestX = S.Z;
                    }

                }
                #endregion

                #region "// lines connecting the crest and the drill, and the drill and the toe"
                // With an active drill shot, the top line runs from the crest to the drill shot
                // and then level at its Z, ending 2% of the width past HighY. Otherwise one level
                // line runs at crest Z.
                if (Globals.Profile.DrillShot != null && Globals.Profile.bDrillShotActive == true)
                {
                    PBRDrawLine(ref G, Pen1, Globals.Profile.Crest.Y, Globals.Profile.Crest.Z,
                            Globals.Profile.DrillShot.Y, Globals.Profile.DrillShot.Z);
                    PBRDrawLine(ref G, Pen1, Globals.Profile.DrillShot.Y, Globals.Profile.DrillShot.Z,
                            HighY + PBR.ScaleWidth * 0.02, Globals.Profile.DrillShot.Z);
                }
                else
                {
                    //  line at the top
                    PBRDrawLine(ref G, Pen1, Globals.Profile.Crest.Y, Globals.Profile.Crest.Z,
                            HighY + PBR.ScaleWidth * 0.02, Globals.Profile.Crest.Z);
                }

                // For a drill angle of zero or more, the toe line ends where the top line does;
                // for negative angles it stops at CoordB.Y.
                if (Globals.Profile.DrillAngle >= 0)
                {
                    //  the toe line, above drill line
                    PBRDrawLine(ref G, Pen1, Globals.Profile.Toe.Y, Globals.Profile.Toe.Z,
                            HighY + PBR.ScaleWidth * 0.02, Globals.Profile.Toe.Z);
                }
                else
                {
                    //  the toe line, above drill line
                    PBRDrawLine(ref G, Pen1, Globals.Profile.Toe.Y, Globals.Profile.Toe.Z,
                            CoordB.Y, Globals.Profile.Toe.Z);

                    #endregion
                }

                #region "// Show any stem or toe points"
                Pen1.Color = Color.RosyBrown;
                // The stem line needs a positive stem depth plus an adjust flag or a replot. The
                // toe line needs a positive toe height plus the active flag or a replot.
                bool bStemOn = (Globals.Profile.StemDepth > 0) && (Globals.Profile.StemAdjustAngle || Globals.Profile.StemAdjustOffset || StemToeReplot);
                bool bToeOn = (Globals.Profile.ToeHeight > 0) && (Globals.Profile.ToeHeightActive || StemToeReplot);
                if (bStemOn || bToeOn)
                {
                    // DrillAngle is zero only around the FindFaceXYH and BoreDepth calls, so those
                    // lookups run with no drill angle; the saved angle is then restored.
                    SavedDrillAngle = Globals.Profile.DrillAngle;
                    Globals.Profile.DrillAngle = 0;
                    //Do Stem and ToeHeight s if bAdjustAngle (Stem could have been in Profile import that caused bAdjustAngle to be set
                    if (bStemOn)
                    {
                        if (Globals.Profile.FindFaceXYH(Globals.Profile.StemDepth, ref CoordFace))
                        {
                            // The stem line is level at the drill hole's Z less the stem depth,
                            // running from the face point found for that depth out to HighY.
                            // Nothing is drawn when no face point is found.
                            double y = Globals.Profile.DrillHoleCoordinate.Z - Globals.Profile.StemDepth;
                            PBRDrawLine(ref G, Pen1, CoordFace.Y, y, HighY, y);
                        }
                    }
                    if (bToeOn)
                    {
                        // The toe line is level at Toe.Z + ToeHeight. BoreDepth turns that
                        // elevation into a depth so the face point can be found the same way as
                        // for the stem.
                        double depthAtToe = Globals.Profile.BoreDepth(Globals.Profile.Toe.Z + Globals.Profile.ToeHeight);
                        if (Globals.Profile.FindFaceXYH(depthAtToe, ref CoordFace))
                        {
                            PBRDrawLine(ref G, Pen1, CoordFace.Y, Globals.Profile.Toe.Z + Globals.Profile.ToeHeight, HighY, Globals.Profile.Toe.Z + Globals.Profile.ToeHeight);
                        }
                    }
                    Globals.Profile.DrillAngle = SavedDrillAngle;
                }

                Pen1.Color = Color.Red;
                // Each floor shot is marked in red 5% of the width in from the left edge, at its
                // own Z. Its index goes 5 pixels right and 20 pixels up, with a level line from
                // the mark to the crest's Y.
                foreach (clsShot S in Globals.Profile.FloorShots)
                {
                    PBRDrawCircle(ref G, Pen1, PBR.ScaleLeft + PBR.ScaleWidth * 0.05, S.Z);
                    PBRDrawFloorText(ref G, S.PointIdx.ToString(), Convert.ToSingle((PBR.ScaleLeft + PBR.ScaleWidth * 0.05 - PBR.ScaleLeft) / PBR.FactorX + 5),
                            Convert.ToSingle((S.Z - PBR.ScaleTop) / PBR.FactorY - 20));
                    PBRDrawLine(ref G, Pen1, PBR.ScaleLeft + PBR.ScaleWidth * 0.05, S.Z, Globals.Profile.Crest.Y, S.Z);
                }
                #endregion

                Pen1.Color = Color.Black;
                clsCoordinate CoordDrill = Globals.Profile.DrillHoleCoordinate;

                // The drill line ends at the subdrill point when subdrill is positive, otherwise
                // at the drill's position at toe level.
                clsCoordinate CoordToe = (Globals.Profile.SubDrill > 0) ? Globals.Profile.SubDrillCoords : Globals.Profile.ToeZDrillCoords;

                if (!SuppressBurdenLines)
                {
                    #region "// Display a drill shot label at subdrill or toe. Display a lined based on Calculation Method"
                    // This reads the main form's data set, not gds. Each row pairs a face point
                    // with a drill point at one depth.
                    DT = Globals.frmMain.gds.Tables["DB"];
                    Pen1.Color = Color.Red;
                    PBRDrawLine(ref G, Pen1, CoordDrill, CoordToe);

                    for (I = 1, DrillSpace = 0; I <= DT.Rows.Count; I++)
                    {
                        if (I == 1 || I == DT.Rows.Count)
                        {
                            Pen1.Color = Color.Black;
                        }
                        else
                        {
                            Pen1.Color = Color.DarkSlateGray;
                        }

                        DR = DT.Rows[I - 1];
                        // A row whose values fail to convert to double throws here and is skipped;
                        // the other rows are still drawn.
                        try
                        {
                            Console.WriteLine(string.Format("Depth={0} FaceY={1} FaceZ={2} FaceYH={3} FaceZH={4} DrillY={5} DrillZ={6}", DR["Depth"], DR["FaceY"], DR["FaceZ"], DR["FaceYH"], DR["FaceZH"], DR["DrillY"], DR["DrillZ"]));

                            if (HorizontalBurdenLines)
                            {
                                Coord2.Y = Convert.ToDouble(DR["FaceYH"]);
                                Coord2.Z = Convert.ToDouble(DR["FaceZH"]);
                            }
                            else
                            {
                                Coord2.Y = Convert.ToDouble(DR["FaceY"]);
                                Coord2.Z = Convert.ToDouble(DR["FaceZ"]);
                            }
                            Coord1.Y = Convert.ToDouble(DR["DrillY"]);
                            Coord1.Z = Convert.ToDouble(DR["DrillZ"]);

                            // A burden line is drawn only if its face end is at or above the toe
                            // and the drill point has non-zero Y and Z.
                            if (Coord2.Z >= Globals.Profile.Toe.Z && Coord1.Y != 0 && Coord1.Z != 0)
                            {
                                PBRDrawLine(ref G, Pen1, Coord1, Coord2);
                            }
                        }
                        catch { }
                    }
                    #endregion
                }

                #region "// Calculation Area for X Axis !"
                // The grid is a grey level line at crest Z from crest to toe. Vertical lines
                // follow every 5 units from the drill collar's Y down to the toe's Y, skipping the
                // first line and only for a non-zero drill angle.
                if (BurdenGrid)
                {
                    Pen1.Color = Color.Gray;
                    PBRDrawLine(ref G, Pen1, Globals.Profile.Crest.Y, Globals.Profile.Crest.Z, Globals.Profile.Toe.Y, Globals.Profile.Crest.Z);

                    for (DrillSpace = Globals.Profile.DrillHoleCoordinate.Y; DrillSpace >= Globals.Profile.Toe.Y; DrillSpace -= 5.0)
                    {
                        if (Globals.Profile.DrillAngle != 0 && DrillSpace != Globals.Profile.DrillHoleCoordinate.Y)
                        {
                            PBRDrawLine(ref G, Pen1, DrillSpace, Globals.Profile.Crest.Z, DrillSpace, Globals.Profile.Toe.Z);
                        }
                    }
                }
                #endregion

                #region "// Calculation Area for Y Axis !"


                // Default depth-label step for tall faces: the height with calculated subdrill,
                // rounded up to tens, a sixth of that, rounded to tens. Example: 55 + 1.5 → 60 →
                // 10 → 10. The tiers below replace it whenever the face height, rounded up, is 48
                // or less.
                DrillSpace2 = System.Math.Round(System.Math.Ceiling((Globals.Profile.FaceHeight + Globals.Profile.CalculatedSubDrill) / 10.0) * 10.0) / 6.0;
                DrillSpace2 = (System.Math.Round(DrillSpace2 / 10.0)) * 10.0;

                if (System.Math.Ceiling(Globals.Profile.FaceHeight) <= 12)
                {
                    DrillSpace2 = 1.0;
                }
                else if (System.Math.Ceiling(Globals.Profile.FaceHeight) <= 16)
                {
                    DrillSpace2 = 3.0;
                }
                else if (System.Math.Ceiling(Globals.Profile.FaceHeight) < 20)
                {
                    DrillSpace2 = 4.0;
                }
                else if (System.Math.Ceiling(Globals.Profile.FaceHeight) < 30)
                {
                    DrillSpace2 = 5.0;
                }
                else if (System.Math.Ceiling(Globals.Profile.FaceHeight) < 42)
                {
                    DrillSpace2 = 6.0;
                }
                else if (System.Math.Ceiling(Globals.Profile.FaceHeight) <= 48)
                {
                    DrillSpace2 = 7.0;
                }

                // CrestX is the Z where depth zero is measured: the active drill shot's Z, or else
                // the crest's. LowY is the bottom label's Z: the subdrill point when calculated
                // subdrill is on, else the toe.
                CrestX = (Globals.Profile.DrillShot != null && Globals.Profile.bDrillShotActive) ? Globals.Profile.DrillShot.Z : Globals.Profile.Crest.Z;
                HighX = CrestX;
                if (Globals.Profile.CalculatedSubDrillEnabled == true)
                {
                    LowY = CoordB.Z;
                }
                else
                {
                    LowY = Globals.Profile.Toe.Z;
                }
                // Pixel row of the bottom label, measured with FactorY scaled by 0.95, lifted 6
                // pixels and capped at Height − 16 so the text stays on the bitmap. The horizontal
                // scale reuses it as its row.
                HighY = System.Math.Min(System.Convert.ToSingle((LowY - PBR.ScaleTop) / (PBR.FactorY * 0.95)) - 6, Height - 16);
                #endregion

                #region "// Calculation Area for Depths !" 

                // Labels the right margin with depth below CrestX at each step. When the next step
                // would pass LowY, the last label shows the hole depth at the toe instead.
                // Example: CrestX 100, LowY 88.5, step 3 gives labels 0, 3, 6, 9 at Z 100, 97, 94,
                // 91. Next, 88 is below 88.5, so the hole depth is written at 88.5 and the loop
                // stops.
                while (HighX >= LowY)
                {
                    BitmapCaption = System.Convert.ToString(System.Math.Round(CrestX - HighX));
                    PBRDrawText(ref G, BitmapCaption, System.Convert.ToSingle(Width - XAxisTextOffset + 1),
                        System.Math.Min(System.Convert.ToSingle((HighX - PBR.ScaleTop) / (PBR.FactorY * 0.95)) - 6, Height - 16));
                    StopPoint = HighX - DrillSpace2;
                    if (StopPoint < LowY)
                    {
                        HighX = LowY;
                        if (Globals.Profile.CalculatedSubDrillEnabled == true)
                        {
                            BitmapCaption = System.Convert.ToString(System.Math.Round(Globals.Profile.HoleDepthAtToeZ + Globals.Profile.CalculatedSubDrill, 1));
                        }
                        else
                        {
                            BitmapCaption = System.Convert.ToString(System.Math.Round(Globals.Profile.HoleDepthAtToeZ, 1));
                        }
                        HighY = System.Math.Min(System.Convert.ToSingle((HighX - PBR.ScaleTop) / (PBR.FactorY * 0.95)) - 6, Height - 16);
                        PBRDrawText(ref G, BitmapCaption, System.Convert.ToSingle(Width - XAxisTextOffset + 1),
                          System.Math.Min(System.Convert.ToSingle((HighX - PBR.ScaleTop) / (PBR.FactorY * 0.95)) - 6, Height - 16));
                        break;
                    }
                    else
                    {
                        HighX = StopPoint;
                    }
                }

                // Labels 0 at the collar, then 5, 10, … every 5 units toward smaller Y while the
                // point is still above Toe.Y − 5. Example: collar Y 20, toe Y 8 gives labels at Y
                // 15, 10, 5 and 0, so the last one falls past the toe.
                if (HorizontalScale)
                {
                    XDiff = 0;
                    DrillY = Globals.Profile.DrillHoleCoordinate.Y;
                    PBRDrawText(ref G, "0", (DrillY - PBR.ScaleLeft) / PBR.FactorX - 2, HighY);
                    while (DrillY > Globals.Profile.Toe.Y - 5.0)
                    {
                        XDiff = XDiff + 5.0;
                        DrillY = DrillY - 5.0;
                        PBX = (DrillY - PBR.ScaleLeft) / PBR.FactorX - 2;
                        PBRDrawText(ref G, XDiff.ToString(), PBX, HighY);
                    }
                }
                #endregion

            }

            catch (Exception Ex)
            {
                // The message names this method. Drawing stops, but the cleanup and return below
                // still run.
                System.Windows.Forms.MessageBox.Show("DoProfileBMP:\n" + Ex.Message, Strings.APP_TITLE);
            }

            // Released here: left to the finalizer, a drawing surface may be freed after its
            // bitmap, which crashes Mono's graphics library.
            if (G != null) G.Dispose();
            Wht.Dispose();
            Pen1.Dispose();
            MyFont1.Dispose();
            return PB;
        }

        /// <summary>
        /// Builds the printable summary page and returns it with a page count of 1, 2 or 3 chosen
        /// from how tall the depth table is.
        /// </summary>
        public static Tuple<int, Bitmap> DoSummaryBMP()
        {

            Bitmap pb;
            System.Drawing.SolidBrush _brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush _brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            System.Drawing.Pen _pen = new System.Drawing.Pen(System.Drawing.Color.Black);

            double Burden = 0.0;
            double Depth = 0.0;

            DataRow DR = null;
            DataTable DT = null;

	        // Each column string starts with '\n' so its first value sits one line below the
	        // heading drawn at the same position.
	        String depthHeading = Strings.TXT_DEPTH, burdenHeading = Strings.TXT_BURDEN,noteHeading = Strings.TXT_NOTE + "          ",depthColumn="\n",burdenColumn="\n",noteColumn = "\n";

            DT = gds.Tables["DB"];

            for (int i = 0; i < DT.Rows.Count; i++)
            {
                DR = DT.Rows[i];
                Depth = Convert.ToDouble(DR[0]);
                depthColumn = depthColumn  + Utilities.FormatNum(Depth, 2) + "\n";


                // An empty burden cell, or one matching TXT_UNDEF ignoring case and outer spaces,
                // is shown as TXT_UNDEF with a blank note. Any other value must parse as a double.
                if (DR[1].ToString().Length > 0  &&  DR[1].ToString().Trim().ToUpper() != Strings.TXT_UNDEF.Trim().ToUpper())
                {
                    Burden = Convert.ToDouble(DR[1].ToString());
                    burdenColumn = burdenColumn + Utilities.FormatNum(Burden, 2) + "\n";
                    noteColumn = noteColumn + DR["Note"].ToString() + "\n";

                }

                else
                {
                    burdenColumn = burdenColumn + Strings.TXT_UNDEF + "\n";
                    noteColumn = noteColumn + "\n";
                }
	
            }


	        // Labels and values are drawn side by side, so the thirteen '\n'-separated entries in
	        // each string must stay in the same order.
	        String labels= Strings.CAP_JOB + "\n" + Strings.CAP_DRILLHOLE + "\n" + Strings.CAP_PROFILE + "\n" + Strings.CAP_DATECREATED + "\n" + Strings.CAP_DATEMODIFIED + "\n" + Strings.CAP_BENCHHEIGHT + "\n" + Strings.CAP_OFFSET +  
                                "\n" + Strings.CAP_DRILLANGLE + "\n" + Strings.CAP_SUBDRILL  + "\n" + Strings.CAP_STEMDEPTH + "\n" + Strings.CAP_DEPTH + "\n" + Strings.CAP_TOEHEIGHT + "\n" + Strings.TXT_TOTALHOLEDEPTH + ":" ;

	        String values =  Globals.Job.Name + "\n" + Globals.Profile.ParentDrillHoleName  + "\n" + Globals.Profile.Name + "\n" + Globals.Profile.DateCreated + "\n" + Globals.Profile.DateModified +
                                "\n" + Utilities.FormatNum(Globals.Profile.FaceHeight) + "\n" + Utilities.FormatNum(Globals.Profile.DrillOffset ) + "\n" + Utilities.FormatNum(Globals.Profile.DrillAngle) + "\n" + Utilities.FormatNum(Globals.Profile.SubDrill) + 
                                "\n" + Utilities.FormatNum(Globals.Profile.StemDepth) + "\n" + Utilities.FormatNum(Globals.Profile.HoleDepthAtToeZ) + "\n" + ((Globals.Profile.ToeHeightActive == true) ? FormatNum(Globals.Profile.ToeHeight) : Strings.TXT_NOTUSED) + "\n" + Utilities.FormatNum(Globals.Profile.TotalHoleDepth());
	
	
	        var PageOne = new Tuple<int, Bitmap>(1, null);

	        // The 1x1 bitmap only supplies a Graphics to measure text with.
	        Bitmap bmp = new Bitmap(1, 1);
            using (Graphics graph = Graphics.FromImage(bmp))
            {
                System.Drawing.Font MyFont1 = new Font("Tahoma", 10, FontStyle.Regular);
                System.Drawing.Font MyFont2 = new Font("Tahoma", 9.5f, FontStyle.Regular);
                System.Drawing.Font MyFont3 = new Font("Tahoma", 9.5f, FontStyle.Bold | FontStyle.Underline);

                // The plot is drawn 450x450 with the caption hidden, burden lines shown, the
                // stem/toe replot on, no grid and the horizontal scale on.
                pb = DoProfileBMP(450, 450, true, false, true, Globals.bHorizontalBurdenLines, false , true);


                SizeF stringSize1 = new SizeF();
                float height;
                stringSize1 = graph.MeasureString(depthColumn, MyFont2);
                height = stringSize1.Height;


                // Page height follows the depth column's measured height: under 476 gives 500 px
                // (1 page), over 475 gives 1000 px (2), over 975 gives 1500 px (3). A later test
                // overrides an earlier one, and no page is taller than 1500 px.
                if ((height) < 476)
                {
                    bmpSummary = new Bitmap(1200, 500);
                    PageOne = new Tuple<int, Bitmap>(1, bmpSummary);
                }
                
                if ((height) > 475)
                {
                    bmpSummary = new Bitmap(1200, 1000);
                    PageOne = new Tuple<int, Bitmap>(2, bmpSummary);
                }

                if ((height) > 975)
                {
                    bmpSummary = new Bitmap(1200, 1500);
                    PageOne = new Tuple<int, Bitmap>(3, bmpSummary);
                }

                using (Graphics graphs = Graphics.FromImage(bmpSummary))
                {

                    graphs.FillRectangle(_brush1, 0, 0, bmpSummary.Width, bmpSummary.Height);
                    graphs.DrawRectangle(_pen, 0, 0, bmpSummary.Width - 1, bmpSummary.Height - 1);
                    // The plot is centred across the page 24 px down. Labels go at x 15 and values
                    // at x 200, with the table columns at 900, 975 and 1050.
                    graphs.DrawImage(pb, bmpSummary.Width / 2 - pb.Width / 2, 24);
                    graphs.DrawString(labels, MyFont1, _brush, 15, 24);
                    graphs.DrawString(values, MyFont1, _brush, 200, 24);

                    // Headings and column text share the same top; the leading '\n' in each column
                    // keeps them from overlapping.
                    graphs.DrawString(depthHeading, MyFont3, _brush, 900, 24);
                    graphs.DrawString(burdenHeading, MyFont3, _brush, 975, 24);
                    graphs.DrawString(noteHeading, MyFont3, _brush, 1050, 24);

                    graphs.DrawString(depthColumn, MyFont2, _brush, 900, 24);
                    graphs.DrawString(burdenColumn, MyFont2, _brush, 975, 24);
                    graphs.DrawString(noteColumn, MyFont2, _brush, 1050, 24);
                }
                // The profile plot is now part of the page; the page itself goes to the caller.
                pb.Dispose();
                MyFont1.Dispose();
                MyFont2.Dispose();
                MyFont3.Dispose();
            }
            bmp.Dispose();
            _brush.Dispose();
            _brush1.Dispose();
            _pen.Dispose();

	            return PageOne;
        }

		/// <summary>
		/// Draws a plan map with one point for each profile origin, labelled with its drill hole's
		/// name, and one for each crest, labelled with the profile's name. When the job has no
		/// origin coordinates or no profiles, a message is drawn instead.
		/// </summary>
		public static Bitmap DrawXYonBMP( int Width, int Height)
		{
            Bitmap PB = new Bitmap(Width, Height);
            clsMapScale MScale = new clsMapScale();
            Graphics G = null;
            System.Drawing.SolidBrush Wht = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            Pen Pen1 = new Pen(Color.Black);

            MScale.BitmapHeight = Height;
            MScale.BitmapWidth = Width;
            MScale.ScaleInit();
            // MScale draws through its own Graphics on the same bitmap. G's white fill below runs
            // before any point is drawn, so the points are not covered.
            MScale.G = Graphics.FromImage(PB);

            G = Graphics.FromImage(PB);
            G.FillRectangle(Wht, 0, 0, Width, Height);
            G.DrawRectangle(Pen1, 0, 0, Width - 1, Height - 1);


            if (Globals.Job.bOriginCoords && Globals.Job.AllProfileNames().Count > 0)
            {
                #region "// Calculate scaled x3d and y3d values for any originCoords "
                foreach (clsDrillHole DH in Globals.Job.DrillHoles)
                {
                    foreach (clsProfile Profile in DH.Profiles)
                    {
                        // The origin and every shot widen the map scale, so each mark drawn below
                        // lands inside the map.
                        MScale.ScalePoint(ref Profile.Origin.X3d, ref Profile.Origin.Y3d);
                        foreach (clsShot S in Profile.Shots)
                        {
                            MScale.ScalePoint(ref S.X3d, ref S.Y3d);
                        }
                    }
                }
                #endregion

                #region "// Draw all points on map "
                foreach (clsDrillHole DH in Globals.Job.DrillHoles)
                {
                    foreach (clsProfile Profile in DH.Profiles)
                    {
                        clsShot S1 = Profile.Origin;  //Use first point of line because it's X,Y has the origin scaled x3d and y3d
                        MScale.G_DrawPoint(S1.X3d, S1.Y3d, DH.Name, true);
                        S1 = Profile.Crest;
                        // The crest is drawn with the profile name and false, while the origin
                        // above uses the drill hole name and true.
                        MScale.G_DrawPoint(S1.X3d, S1.Y3d, Profile.Name, false);
                    }
                }
                #endregion
            }
            else //No Origin for profiles...so nothing to display
            {
                System.Drawing.Font MyFont5 = new Font("Tahoma", 7.5f, FontStyle.Italic);
                float textW = G.MeasureString(Strings.ERR_NOORIGINCOORDINATES, MyFont5).Width;
                // The message is centred about x = 300 and drawn at y = 300, whatever Width and
                // Height are.
                G.DrawString(Strings.ERR_NOORIGINCOORDINATES, MyFont5, System.Drawing.Brushes.Black, 300 - textW / 2, 300);
                MyFont5.Dispose();
            }
            G.Dispose();
            MScale.G.Dispose();
            Wht.Dispose();
            Pen1.Dispose();
            return PB;
		}

        /// <summary>
        /// Formats to two decimals and turns NaN into "0.00"; used for the summary's toe height.
        /// </summary>
        private static string FormatNum(double value)
        {
            if (double.IsNaN(value)) return "0.00"; //just catch an NaN
            return value.ToString("0.00");
        } 
 
	}
}
