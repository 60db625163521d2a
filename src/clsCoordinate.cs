/*
 * Stores a 3D point as three public doubles and turns it to and from text. Starting from
 * InitPosInfinity or InitNegInfinity and then calling ScaleMin or ScaleMax for each point gives a
 * running per-axis minimum or maximum, as for a bounding box. StringForm writes each axis with
 * Globals.USA between separator markers, and its setter reads the same format back.
 */
using System;

namespace FaceProfiler
{
    public class clsCoordinate
    {
        /// <summary>
        /// The separator is three literal characters: backslash, C, backslash. The setter's regex
        /// escapes both backslashes so that it matches this same text.
        /// </summary>
        const string SEPCHAR = @"\C\";
        public double X;
        public double Y;
        public double Z;

        public clsCoordinate()
        {
            this.X = 0.0;
            this.Y = 0.0;
            this.Z = 0.0;
        }

        public clsCoordinate(double InitValues)
        {
            this.X = InitValues;
            this.Y = InitValues;
            this.Z = InitValues;
        }

        public clsCoordinate(double Xvalue, double Yvalue, double Zvalue)
        {
            this.X = Xvalue;
            this.Y = Yvalue;
            this.Z = Zvalue;
        }

        public void InitPosInfinity()
        {
            this.X = double.PositiveInfinity;
            this.Y = double.PositiveInfinity;
            this.Z = double.PositiveInfinity;
        }

        public void InitNegInfinity()
        {
            this.X = double.NegativeInfinity;
            this.Y = double.NegativeInfinity;
            this.Z = double.NegativeInfinity;
        }

        /// <summary>
        /// Each axis moves independently. Starting from InitNegInfinity, calls with (1,5,2) and
        /// then (3,4,2) leave (3,5,2).
        /// </summary>
        public void ScaleMax(double Xvalue, double Yvalue, double Zvalue)
        {
            this.X = Math.Max(this.X, Xvalue);
            this.Y = Math.Max(this.Y, Yvalue);
            this.Z = Math.Max(this.Z, Zvalue);
        }

        public void ScaleMin(double Xvalue, double Yvalue, double Zvalue)
        {
            this.X = Math.Min(this.X, Xvalue);
            this.Y = Math.Min(this.Y, Yvalue);
            this.Z = Math.Min(this.Z, Zvalue);
        }

        public string StringForm
        {
            // Formats and parses with the same Globals.USA provider so that a value written here
            // reads back unchanged in the setter.
            get { return this.X.ToString(Globals.USA)+SEPCHAR+
                            this.Y.ToString(Globals.USA)+SEPCHAR+
                            this.Z.ToString(Globals.USA); }

            set {
                // The text needs at least three parts: fewer makes the index throw, and extra
                // parts are ignored. double.Parse throws on malformed numbers.
                string[] parts = System.Text.RegularExpressions.Regex.Split(value,@"\\C\\");
                this.X = double.Parse(parts[0],Globals.USA);
                this.Y = double.Parse(parts[1],Globals.USA);
                this.Z = double.Parse(parts[2],Globals.USA);
            }
        }
    }

}
