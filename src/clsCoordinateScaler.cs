namespace FaceProfiler
{
    /// <summary>
    /// Extent of a profile's shots in Y and Z. A new scaler holds no extent, so the first shot
    /// scaled sets all four limits.
    /// </summary>
    public class clsCoordinateScaler
    {
        public double Ymin = double.PositiveInfinity;
        public double Ymax = double.NegativeInfinity;
        public double Zmin = double.PositiveInfinity;
        public double Zmax = double.NegativeInfinity;

        /// <summary>
        /// Widens the Y and Z extents to take the shot in.
        /// </summary>
        public void Scale(clsShot Shot)
        {
            Ymin = System.Math.Min(Ymin, Shot.Y);
            Ymax = System.Math.Max(Ymax, Shot.Y);
            ScaleZ(Shot.Z);
        }

        /// <summary>
        /// Widens the Z extent only.
        /// </summary>
        public void ScaleZ(double Z)
        {
            Zmin = System.Math.Min(Zmin, Z);
            Zmax = System.Math.Max(Zmax, Z);
        }
    }
}
