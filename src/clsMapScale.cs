/*
 * Maps world X/Y values to pixel positions on a bitmap of known size and draws lines, markers and
 * labels into the Graphics object G. Callers set the map size, call ScaleInit, pass every point
 * through ScalePoint to grow a shared bounding box and scale, then call the drawing methods. G
 * must be assigned before drawing. Pixel Y grows downward, so the Y factor is negative and larger
 * world Y values appear higher on the map.
 */
using System;
using System.Drawing;

namespace FaceProfiler
{
    public class clsMapScale
    {
        /// <summary>
        /// mScaleLeft and mScaleTop are the world coordinates at pixel (0,0). mFactorX and mFactorY
        /// are world units per pixel.
        /// </summary>
        private Double mOffsetX, mOffsetY, mScaleTop, mScaleLeft, mScaleWidth, mScaleHeight, mPlotWidth,
            mPlotHeight, mMapHeight, mMapWidth, mFactorY, mFactorX;
        private Int32 mShotCount;
        private Double mShotXmax, mShotXmin, mShotYmax, mShotYmin;
        private SolidBrush MyBrush;
        private Font MyFont;
        private Pen MyBlackPen;

        private SolidBrush MyHighlightBrush;
        private Pen MyHighlightPen;

        public Graphics G;

        public clsMapScale()
        {
            MyBrush = new SolidBrush(Color.Black);
            MyFont = new Font("Tahoma", 7.5F, FontStyle.Regular);
            MyBlackPen = new Pen(Color.Black);

            MyHighlightBrush = new SolidBrush(Color.Red);
            MyHighlightPen = new Pen(Color.Red);
        }

        public Int32 BitmapHeight
        {
            get
            {
                // Rounds the stored size up: a height of 100.2 reports 101.
                return Convert.ToInt32(Math.Ceiling(mMapHeight));
            }
            set
            {
                mMapHeight = Convert.ToDouble(value);
            }
        }

        public Int32 BitmapWidth
        {
            get
            {
                return Convert.ToInt32(Math.Ceiling(mMapWidth));
            }
            set
            {
                mMapWidth = Convert.ToDouble(value);
            }
        }

        public Double PrintOffsetX
        {
            get
            {
                return mOffsetX;
            }
            set
            {
                mOffsetX = value;
            }
        }

        public Double PrintOffsetY
        {
            get
            {
                return mOffsetY;
            }
            set
            {
                mOffsetY = value;
            }
        }

        /// <summary>
        /// PrintHeight and PrintWidth share their fields with BitmapHeight and BitmapWidth, so
        /// either pair sets the same map size.
        /// </summary>
        public Double PrintHeight
        {
            get
            {
                return mMapHeight;
            }
            set
            {
                mMapHeight = value;
            }
        }

        public Double PrintWidth
        {
            get
            {
                return mMapWidth;
            }
            set
            {
                mMapWidth = value;
            }
        }

        public Double ScaleFactorX
        {
            get
            {
                return mFactorX;
            }
        }

        public Double ScaleFactorY
        {
            get
            {
                return mFactorY;
            }
        }

        public Double ScaleLeft
        {
            get
            {
                return mScaleLeft;
            }
            set
            {
                mScaleLeft = value;
            }
        }

        public Double ScaleHeight
        {
            get
            {
                return mScaleHeight;
            }
            set
            {
                mScaleHeight = value;
            }
        }

        public Double ScaleTop
        {
            get
            {
                return mScaleTop;
            }
            set
            {
                mScaleTop = value;
            }
        }

        public Double ScaleWidth
        {
            get
            {
                return mScaleWidth;
            }
            set
            {
                mScaleWidth = value;
            }
        }

        /// <summary>
        /// Initialize scaling facility
        /// </summary>
        public void ScaleInit()
        {
            // Starting at the opposite infinities makes the first point both the minimum and the
            // maximum.
            mShotCount = 0;
            mShotXmax = Double.NegativeInfinity;
            mShotXmin = Double.PositiveInfinity;
            mShotYmax = Double.NegativeInfinity;
            mShotYmin = Double.PositiveInfinity;
        }

        /// <summary>
        /// Add next shot to maps scale
        /// </summary>
        public void ScalePoint(ref Double X, ref Double Y)
        {
            // Each call widens the bounding box and recomputes the whole scale, so the scale stays
            // valid after every point added.
            mShotCount = mShotCount + 1;
            mShotXmax = Math.Max(X, mShotXmax);
            mShotXmin = Math.Min(X, mShotXmin);
            mShotYmax = Math.Max(Y, mShotYmax);
            mShotYmin = Math.Min(Y, mShotYmin);
            mPlotHeight = mShotYmax - mShotYmin;
            mPlotWidth = mShotXmax - mShotXmin;

            // A zero extent, such as all points on one horizontal line, is set to 1 to keep the
            // margins and factors finite.
            if (mPlotHeight == 0)
            {
                mPlotHeight = 1;
            }

            if (mPlotWidth == 0)
            {
                mPlotWidth = 1;
            }

            // The world window is 1.1 times the data extent. Height is negative to flip Y; 6.5% of
            // the width sits left of the minimum, and the top is 7.5% of the height above the
            // maximum.
            mScaleHeight = -(mPlotHeight * 1.1);
            mScaleWidth = mPlotWidth * 1.1;

            if (mShotCount > 1)
            {
                mScaleLeft = mShotXmin - mPlotWidth * 0.065;
                mScaleTop = mPlotHeight * 1.075 + mShotYmin;
                mFactorX = mScaleWidth / mMapWidth;
                mFactorY = mScaleHeight / mMapHeight;

                // Both axes take the larger per-pixel factor so the whole box fits at one scale,
                // and the spare axis is centred. For example, a 200×100 px map with data 100 by 20
                // gives fx = 0.55 and fy = -0.22, so fy becomes -0.55. The map then shows 55 units
                // of height, and the top moves up by (55 − 22) / 2 = 16.5.
                if (Math.Abs(mFactorY) < Math.Abs(mFactorX))
                {
                    mFactorY = -mFactorX;
                    mScaleTop = mScaleTop + (mMapHeight * mFactorX - mPlotHeight * 1.1) / 2;
                }
                else
                {
                    mFactorX = -mFactorY;
                    mScaleLeft = mScaleLeft - (mMapWidth * mFactorX - mPlotWidth * 1.1) / 2;
                }
            }
            else
            {
                // A single point gets a 2×2 unit window centred on it, so it lands in the middle
                // of the map.
                mPlotWidth = 2;
                mPlotHeight = 2;
                mScaleLeft = mShotXmax - 1;
                mScaleWidth = 2;
                mScaleTop = mShotYmax + 1;
                mScaleHeight = -2;
                mFactorX = 2 / mMapWidth;
                mFactorY = -(2 / mMapHeight);
            }
        }

        /// <summary>
        /// Get pixel, given X on map
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        public Int32 GetPixelX(Double X)
        {
            // Uses the factors set by ScalePoint. Before any ScalePoint call the factor is 0, the
            // division yields infinity or NaN, and Convert.ToInt32 throws. For example, X =
            // ScaleLeft + 55 with a factor of 0.55 gives pixel 100.
            return Convert.ToInt32((X - mScaleLeft) / mFactorX);
        }

        /// <summary>
        /// Get pixel, given Y on map
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        public Int32 GetPixelY(Double Y)
        {
            // The negative Y factor turns world values above ScaleTop into negative pixels and
            // values below it into positive pixels.
            return Convert.ToInt32((Y - mScaleTop) / mFactorY);
        }

        /// <summary>
        /// Draw connecting line between shots
        /// </summary>
        /// <param name="X1"></param>
        /// <param name="Y1"></param>
        /// <param name="X2"></param>
        /// <param name="Y2"></param>
        /// 
        public void G_DrawLine(Pen pPen, ref Double X1, ref Double Y1,
            ref Double X2, ref Double Y2)
        {
            Int32 x1a, x2a, y1a, y2a;

            // The same world-to-pixel conversion as GetPixelX and GetPixelY, applied to both ends.
            x1a = Convert.ToInt32((X1 - mScaleLeft) / mFactorX);
            x2a = Convert.ToInt32((X2 - mScaleLeft) / mFactorX);
            y1a = Convert.ToInt32((Y1 - mScaleTop) / mFactorY);
            y2a = Convert.ToInt32((Y2 - mScaleTop) / mFactorY);

            G.DrawLine(pPen, x1a, y1a, x2a, y2a);
        }

        /// <summary>
        /// Draw circle around shot
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        private void G_DrawCircle(Pen pPen, Double X, Double Y)
        {
            Int32 xa, ya;
            // The 3×3 ellipse's box starts one pixel up and left, so the circle is centred on the
            // point.
            xa = Convert.ToInt32((X - mScaleLeft) / mFactorX) - 1;
            ya = Convert.ToInt32((Y - mScaleTop) / mFactorY) - 1;

            G.DrawEllipse(pPen, xa, ya, 3, 3);
        }

        /// <summary>
        /// Draw text at pixel location
        /// </summary>
        public void G_DrawText(ref Graphics G, String Caption, Single X, Single Y)
        {
            // Draws on the Graphics passed as an argument rather than the field G. X and Y are
            // pixels, not world units.
            G.DrawString(Caption, MyFont, MyBrush, X, Y);
        }

        /// <summary>
        /// Shot point on map
        /// </summary>
        /// <param name="X">Easting</param>
        /// <param name="Y">Northing</param>
        /// <param name="PointLabel">Label</param>
        /// <param name="bCross">True for X, false for square</param>
        public void G_DrawPoint(Double X, Double Y, String PointLabel, Boolean bCross)
        {
            Int32 x, y;

            x = Convert.ToInt32((X - mScaleLeft) / mFactorX);
            y = Convert.ToInt32((Y - mScaleTop) / mFactorY);

            if (bCross)
            {
                // A cross is two 5-pixel diagonals. Otherwise a plus is drawn from two thin
                // rectangles, and the label is placed 8 pixels left of and 14 pixels above the
                // point.
                G.DrawLine(MyBlackPen, x - 2, y - 2, x + 2, y + 2);
                G.DrawLine(MyBlackPen, x - 2, y + 2, x + 2, y - 2);
            }
            else
            {
                G.DrawRectangle(MyBlackPen, x - 2, y, 5, 1);
                G.DrawRectangle(MyBlackPen, x, y - 2, 1, 5);
            }
            G.DrawString(PointLabel, MyFont, MyBrush, x - 8, y - 14);
        }
    }
}
