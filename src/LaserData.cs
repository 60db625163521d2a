namespace FaceProfiler
{
    /// <summary>
    /// Laser and unit settings shared by the whole program: the port, the angle and distance units,
    /// the instrument and target heights, and the flags that let laser readings through.
    /// </summary>
    public static class LaserData
    {
        public static string CommPort = "COM1";
        public static bool Grads = false;
        public static bool Meters = false;
        public static double InstHT = 0;
        public static double TargetHT = 0;
        public static double OriginHeight = 0;
        public static double TraverseTH = 0;
        public static double HD = 0;
        public static bool bAZ = false;
        public static bool bINC = false;
        public static bool bSD = false;
    }
}
