/*
 * Models one survey point, holding the raw instrument readings (azimuth, inclination, slope
 * distance, instrument and target heights) beside derived profile and plan coordinates. A point is
 * built empty, from a type and note, from given coordinates, from a pipe-separated string, or by
 * projecting a measured shot from an origin point. StringForm writes and reads that pipe-separated
 * text, and parseShotType turns the stored type name or number back into the enum.
 * setStringFormWM6 reads the same layout but treats both note fields as optional. Pixel positions
 * are never written to or read from the text.
 */
using System;

namespace FaceProfiler
{
    public class clsShot
    {
        // this class could represent a laser shot from an instrument, or
        //        a navigation point (thesis at top of face)
        // it includes raw data (azimuth, inclination, slope dist) as well
        //     as calculted values


        public enum ShotType 
        {
            /// <summary>
            /// Values 0 to 8 match the digit strings parseShotType accepts, though StringForm
            /// writes the names.
            /// </summary>
            cShotTypeOriginFore = 0,
            cShotTypeFloor = 1,
            cShotTypeToe = 2,
            cShotTypeCrest = 3,
            cShotTypeFace = 4,
            cShotTypeInterpolated = 5,
            cShotTypeDrillHole = 6,
            cShotTypeNone = 7,
            cShotTypeOriginBack = 8
        }

        /// <summary>
        /// Field separator inside one shot's text; a note containing it adds fields, so the notes
        /// are read from the wrong positions.
        /// </summary>
        private const char SEPCHAR = '|';

        /// <summary>
        /// Read back by the StringForm setter as an empty note.
        /// </summary>
        private const string PLACEHOLDER = "~";

        /// <summary>
        /// The projecting constructor sets X to 0 and puts its computed offset in X3d; the
        /// coordinate constructor sets both to the same value.
        /// </summary>
        public double X;
        public double X3d;
        /// <summary>
        /// For projected shots Y is the origin's Y plus SlopeDist * cos(Incline), while Y3d is the
        /// second plan offset.
        /// </summary>
        public double Y;
        public double Y3d;
        public double FaceY;
        public double Z;
        public double InstHt;
        public double TargetHt;
        public double Azimuth;
        public double Inclination;
        public double SlopeDistance;
        public int PointIdx;
        public string Note;
        public string ReportNote;
        public ShotType Type;

        /// <summary>
        /// Not part of StringForm and not set by any constructor here, so they are lost on a round
        /// trip through text.
        /// </summary>
        public int PixelX;
        public int PixelY;

        public clsShot()
        {
            this.Azimuth = 0;
            this.InstHt = 0;
            this.Inclination = 0;
            this.SlopeDistance = 0;
            this.Note = "";
            this.ReportNote = "";
            this.TargetHt = 0;
            this.X = 0;
            this.X3d = 0;
            this.Y = 0;
            this.Y3d = 0;
            this.FaceY = 0;
            this.Z = 0;
        }

        /// <summary>
        /// Delegates to the StringForm setter, so the text needs at least 16 fields; PixelX and
        /// PixelY keep their defaults.
        /// </summary>
        public clsShot(string StringForm)
        {
            this.StringForm = StringForm;
        }

        public clsShot(ShotType Type, string NoteStr)
        {
            this.Azimuth = 0;
            this.InstHt = 0;
            this.Inclination = 0;
            this.SlopeDistance = 0;
            this.Note = NoteStr;
            this.ReportNote = "";
            this.TargetHt = 0;
            this.Type = Type;
            this.X = 0;
            this.X3d = 0;
            this.Y = 0;
            this.Y3d = 0;
            this.FaceY = 0;
            this.Z = 0;
        }

        /// <summary>
        /// Stores the given position in both the X/Y and X3d/Y3d pairs; ReportNote is not assigned
        /// here and so stays null.
        /// </summary>
        public clsShot(ShotType Type, double X, double Y, double Z, string NoteStr)
        {
            this.Azimuth = 0;
            this.InstHt = 0;
            this.Inclination = 0;
            this.SlopeDistance = 0;
            this.Note = NoteStr;
            this.TargetHt = 0;
            this.Type = Type;
            this.X = X;
            this.X3d = X;
            this.Y = Y;
            this.Y3d = Y;
            this.FaceY = 0;
            this.Z = Z;
        }

        public clsShot(ShotType Type, double Azimuth, double SlopeDist, double Incline, clsShot OriginShot, double InstHt, double TargetHt, double RefAZ, string NoteStr)
        {
            double tempX = 0;
            double tempY = 0;
            double tempZ = 0;
            double tempY3d;

            this.Azimuth = Azimuth;
            this.InstHt = InstHt;
            this.Inclination = Incline;
            this.SlopeDistance = SlopeDist;
            this.Note = NoteStr;
            this.ReportNote = "";
            this.TargetHt = TargetHt;
            this.Type = Type;
            this.FaceY = 0;
            // RefAZ becomes the shot's total bearing, the reference plus the measured azimuth,
            // e.g. 30 + 45 = 75.
            RefAZ = RefAZ + Azimuth;

            // Both plan offsets share the factor SlopeDist * sin(Get90() - Incline), which the
            // bearing then splits: cosine of (Get90() - RefAZ) goes into X3d, sine into Y3d, each
            // added to the origin's value and rounded to 8 decimals.
            tempX = System.Math.Round((OriginShot.X3d + SlopeDist * System.Math.Sin(Trig.Radians(Trig.Get90() - Incline)) * System.Math.Cos(Trig.Radians(Trig.Get90() - RefAZ))), 8);  //* sin(Get90-inclination) * cos(90-RefAZ)
            // Not rounded, and built on the origin's Y rather than Y3d, so a shot projected from
            // another projected shot adds onto that shot's Y.
            tempY = OriginShot.Y + SlopeDist * System.Math.Cos(Trig.Radians(Incline));  // * cos(Incline)
            tempY3d = System.Math.Round((OriginShot.Y3d + SlopeDist * System.Math.Sin(Trig.Radians(Trig.Get90() - Incline)) * System.Math.Sin(Trig.Radians(Trig.Get90() - RefAZ))), 8);  //* sin(Get90-Incline) * sin(90-RefAZ)
            // Rounding happens before the height term, which comes from LaserData.InstHT and
            // LaserData.TargetHT; the InstHt and TargetHt arguments are only stored on the shot.
            tempZ = System.Math.Round(OriginShot.Z + SlopeDist * System.Math.Cos(Trig.Radians(Trig.Get90() - Incline)), 8) + LaserData.InstHT - LaserData.TargetHT;  //* cos(Get90 - Incline)
            // X stays 0, matching getCoordinate, which also reports X as 0.
            this.X = 0;
            this.X3d = tempX;
            this.Y = tempY;
            this.Y3d = tempY3d;
            this.Z = tempZ;

        }

        /// <summary>
        /// Builds the position from Y and Z with X forced to 0; X3d and Y3d are not used.
        /// </summary>
        public clsCoordinate getCoordinate(){
            return new clsCoordinate(0, Y, Z);
        }

        public string debugString
        {
            get
            {
                // Formats through Globals.USA, as StringForm does, so the numbers read the same as
                // in the text form.
                return PointIdx + " " + Type + " X = " + X.ToString("G", Globals.USA) +
                    "  X3d = " + X3d.ToString("G", Globals.USA) + 
                    "  Y = " + Y.ToString("G", Globals.USA) +
                    "  Y3d = " + Y3d.ToString("G", Globals.USA) +
                    "  FaceY = " + FaceY.ToString("G", Globals.USA) +
                    "   Z = " + Z.ToString("G", Globals.USA); 
            }
        }

        public string StringForm
        {
            // string form is a way to pass the object as a string; it contains
            // all members except the pixel positions

            get
            {
                // Field 0 is the tag "SH", which the setter skips. The type goes out as its enum
                // name, and notes go out unchanged, so an empty note leaves an empty last field
                // rather than the placeholder. A floor shot with index 3 starts
                // "SH|cShotTypeFloor|3|".
                return "SH" + SEPCHAR +
                       Type.ToString() + SEPCHAR +
                       PointIdx.ToString() + SEPCHAR +
                       Azimuth.ToString("G", Globals.USA) + SEPCHAR +
                       Inclination.ToString("G", Globals.USA) + SEPCHAR +
                       SlopeDistance.ToString("G", Globals.USA) + SEPCHAR +
                       X.ToString("G", Globals.USA) + SEPCHAR +
                       X3d.ToString("G", Globals.USA) + SEPCHAR +
                       Y.ToString("G", Globals.USA) + SEPCHAR +
                       Y3d.ToString("G", Globals.USA) + SEPCHAR +
                       FaceY.ToString("G", Globals.USA) + SEPCHAR +
                       Z.ToString("G", Globals.USA) + SEPCHAR +
                       InstHt.ToString("G", Globals.USA) + SEPCHAR +
                       TargetHt.ToString("G", Globals.USA) + SEPCHAR +
                       ReportNote + SEPCHAR +
                       Note;
            }
            set
            {
                string[] SSplit;
                // Fields are read by fixed position from index 1. Fewer than 16 fields make
                // indexing throw, and a malformed number throws FormatException after the earlier
                // fields have already been changed.
                SSplit = value.Split(SEPCHAR);
                Type = this.parseShotType(SSplit[1]);
                PointIdx = int.Parse(SSplit[2], Globals.USA);
                Azimuth = double.Parse(SSplit[3], Globals.USA);
                Inclination = double.Parse(SSplit[4], Globals.USA);
                SlopeDistance = double.Parse(SSplit[5], Globals.USA);
                X = double.Parse(SSplit[6], Globals.USA);
                X3d = double.Parse(SSplit[7], Globals.USA);
                Y = double.Parse(SSplit[8], Globals.USA);
                Y3d = double.Parse(SSplit[9], Globals.USA);
                FaceY = double.Parse(SSplit[10], Globals.USA);
                Z = double.Parse(SSplit[11], Globals.USA);
                InstHt = double.Parse(SSplit[12], Globals.USA);
                TargetHt = double.Parse(SSplit[13], Globals.USA);
                // Only a "~" field becomes an empty note; any other text, including an empty
                // field, is kept as given.
                ReportNote = (SSplit[14].Equals(PLACEHOLDER))? "": SSplit[14];
                Note = (SSplit[15].Equals(PLACEHOLDER)) ? "" : SSplit[15];
            }
        }

        /// <summary>
        /// Reads the same layout as the StringForm setter but accepts text that ends after
        /// TargetHt: ReportNote and Note are assigned only when their fields exist, otherwise they
        /// keep their current values, and "~" is not mapped to empty.
        /// </summary>
        public void setStringFormWM6(string value)
        {
            string[] SSplit;
            SSplit = value.Split(SEPCHAR);
            Type = this.parseShotType(SSplit[1]);
            // PointIdx is parsed with the current culture here, unlike the numbers that follow.
            PointIdx = int.Parse(SSplit[2]);
            Azimuth = double.Parse(SSplit[3], Globals.USA);
            Inclination = double.Parse(SSplit[4], Globals.USA);
            SlopeDistance = double.Parse(SSplit[5], Globals.USA);
            X = double.Parse(SSplit[6], Globals.USA);
            X3d = double.Parse(SSplit[7], Globals.USA);
            Y = double.Parse(SSplit[8], Globals.USA);
            Y3d = double.Parse(SSplit[9], Globals.USA);
            FaceY = double.Parse(SSplit[10], Globals.USA);
            Z = double.Parse(SSplit[11], Globals.USA);
            InstHt = double.Parse(SSplit[12], Globals.USA);
            TargetHt = double.Parse(SSplit[13], Globals.USA);

            if (SSplit.Length > 14) ReportNote = SSplit[14];
            if (SSplit.Length > 15) Note = SSplit[15];
        }

        /// <summary>
        /// Matches either the enum's digit or its exact-case name; "cShotTypeOrigin" also maps to
        /// cShotTypeOriginFore, and any other text gives cShotTypeNone.
        /// </summary>
        public ShotType parseShotType(string value)
        {
            ShotType ret = ShotType.cShotTypeNone;

            switch (value)
            {
                case ("0"):
                case ("cShotTypeOrigin"):
                case ("cShotTypeOriginFore"):
                    return ShotType.cShotTypeOriginFore;

                case ("1"):
                case ("cShotTypeFloor"):
                    return ShotType.cShotTypeFloor;

                case ("2"):
                case ("cShotTypeToe"):
                    return ShotType.cShotTypeToe;

                case ("3"):
                case ("cShotTypeCrest"):
                    return ShotType.cShotTypeCrest;

                case ("4"):
                case ("cShotTypeFace"):
                    return ShotType.cShotTypeFace;

                case ("5"):
                case ("cShotTypeInterpolated"):
                    return ShotType.cShotTypeInterpolated;

                case ("6"):
                case ("cShotTypeDrillHole"):
                    return ShotType.cShotTypeDrillHole;

                case ("7"):
                case ("cShotTypeNone"):
                    return ShotType.cShotTypeNone;

                case ("8"):
                case ("cShotTypeOriginBack"):
                    return ShotType.cShotTypeOriginBack;
            }

            return ret;
        }

    }
}
