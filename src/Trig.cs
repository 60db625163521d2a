/*
 * Angle and coordinate helpers whose units follow LaserData.Grads: degree mode counts 360 to a
 * turn and grad mode 400. Radians and CurrentAngle convert between the current unit and radians.
 * X, Y and Z turn a slope distance, azimuth and inclination into coordinates offset from an
 * origin.
 */
using System;

namespace FaceProfiler
{
    public static class Trig
    {
        /// <summary>
        /// Returns an angle in [0, 2π). Math.Atan2 gives (-π, π], and negative results get 2π
        /// added; for example y = -1, x = 0 gives -π/2, which becomes 3π/2.
        /// </summary>
        public static Double atan2pi(Double y, Double x)
        {

            Double atanVal = 0;

            if (x == 0 && y == 0)
            {
                return 0;
            }

            atanVal = Math.Atan2(y, x);

            if (atanVal < 0)
            {
                atanVal = atanVal + Math.PI * 2;

            }
            return atanVal;
        }

        public static Double CurrentAngle(double Rads)
        {
            if (LaserData.Grads)
            {
                // Radians to grads uses 200/π per radian; the else branch uses 180/π per radian
                // for degrees.
                return Rads * 63.6619772368;
            }
            else
            {
                return Rads * 57.2957795131;
            }
        }

        public static Double Radians(double Angle)
        {
            if (LaserData.Grads)
            {
                // The inverse factors: π/200 per grad and π/180 per degree.
                return Angle * 0.015707963268;
            }
            else
            {
                return Angle * 0.017453292519;
            }
        }

        /// <summary>
        /// Horizontal distance SD·cos(INC) is split by azimuth, with azimuth measured from +Y
        /// toward +X. For example, AZ = 90° puts the whole horizontal distance on X.
        /// </summary>
        public static Double X(Double SD, Double AZ, Double INC, Double Xo)
        {
            return Xo + Math.Sin(Radians(AZ)) * SD * Math.Cos(Radians(INC));
        }

        public static Double Y(Double SD, Double AZ, Double INC, Double Yo)
        {
            return Yo + Math.Cos(Radians(AZ)) * SD * Math.Cos(Radians(INC));
        }

        /// <summary>
        /// The vertical rise is SD·sin(INC), adjusted by instrument height minus target height. For
        /// example, SD 10, INC 30°, IH 5.5, TH 0 and Zo 0 give 5 + 5.5 = 10.5.
        /// </summary>
        public static Double Z(Double SD, Double INC, Double IH, Double TH, Double Zo)
        {
            return Zo + SD * Math.Sin(Radians(INC)) + IH - TH;
        }

        /// <summary>
        /// This method and the Get… methods below it return a quarter, half or full turn in the
        /// current angle unit.
        /// </summary>
        public static Double Get90()
        {
            if (LaserData.Grads)
            {
                return 100;
            }
            else
            {
                return 90;
            }
        }

        public static Double GetMinus90()
        {
            if (LaserData.Grads)
            {
                return -100;
            }
            else
            {
                return -90;
            }
        }

        public static Double Get180()
        {
            if (LaserData.Grads)
            {
                return 200;
            }
            else
            {
                return 180;
            }
        }

        public static Double GetMinus180()
        {
            if (LaserData.Grads)
            {
                return -200;
            }
            else
            {
                return -180;
            }
        }

        public static Double Get360()
        {
            if (LaserData.Grads)
            {
                return 400;
            }
            else
            {
                return 360;
            }
        }

        /// <summary>
        /// The unit letters are "G" or "D" for angles, and below, "M" or "F" for distance.
        /// </summary>
        public static String UnitAngle()
        {
            if (LaserData.Grads)
            {
                return "G";
            }
            else
            {
                return "D";
            }
        }

        public static String UnitDistance()
        {
            if (LaserData.Meters)
            {
                return "M";
            }
            else
            {
                return "F";
            }
        }

        /// <summary>
        /// Math arcsine
        /// </summary>
        /// <param name="SineValue"></param>
        /// <returns></returns>
        /// 
        public static double Asin(double SineValue)
        {

            // Computes arcsine as atan(x / √(1 − x²)). At x = ±1 the division gives ±∞, which Atan
            // maps to ±π/2. For |x| > 1 the square root is NaN, so the result is NaN.
            return Math.Atan(SineValue / Math.Sqrt(-SineValue * SineValue + 1));
        }

    }
}
