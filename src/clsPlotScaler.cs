namespace FaceProfiler
{
    /// <summary>
    /// Plot-to-pixel scale of the last profile drawing: ScaleLeft and ScaleTop are the plot values
    /// at pixel 0, FactorX and FactorY the plot units per pixel (FactorY negative, Z up).
    /// </summary>
    public class clsPlotScaler
    {
        public double ScaleLeft;
        public double ScaleTop;
        public double ScaleWidth;
        public double ScaleHeight;
        public double FactorX;
        public double FactorY;
    }
}
