/*
 * Holds one face profile: the surveyed shots down a bench face, the drill hole collar and angle,
 * and the geometry that relates them. Shots come in through AddShot or the Toe and Crest setters,
 * and floor shots are kept apart. CalculateFaceY sorts the shots by descending Z, labels them and
 * fills ShotScaler. When toe or stem adjustment is on, it also fits an adjusted FaceY.
 * CalcDrillParams and CalculateFixedAngle then fit DrillAngle and DrillOffset from those FaceY
 * values, while burden and depth queries trace the hole with BoreY, BoreZ, HoleY and HoleZ and
 * meet it with the face through CalcDHYZ and FindIntersection.
 */
using System;


namespace FaceProfiler
{
    public class clsProfile
    {

        /// <summary>
        /// Field separator for the records read and written by StringForm and setStringFormWM6.
        /// </summary>
        private const char SEPCHAR = '!';
        /// <summary>
        /// Written in place of an empty Note so the Note field in StringForm is never blank; the
        /// setter turns it back into an empty Note.
        /// </summary>
        private const string PLACEHOLDER = "~";
        public clsDrillHole DrillHole;  // Parent drillhole object
        public string ParentDrillHoleName;
        public string ParentDrillHoleProfileName;

        public string Name;
        public bool bProfileNotCommitted;
        /// <summary>
        /// BoreDepth, BoreY, BoreZ, FaceHeight and DrillHoleCoordinate use DrillShot only while it
        /// is non-null and this flag is true; otherwise the crest stands in as the top of the hole.
        /// </summary>
        public bool bDrillShotActive;
        public string DateCreated;
        public string DateModified;
        public bool StemAdjustAngle;
        public bool StemAdjustOffset;
        public double Burden;
        public bool CalculatedSubDrillEnabled = true;
        /// <summary>
        /// Cleared by AddShot whenever a non-floor shot is added, and replaced when a profile
        /// record is read.
        /// </summary>
        public clsDepthBurden DB;
        public double DepthIncrement = 5;
        public double DrillAngle;
        public double DrillOffset;
        public clsShot DrillShot;
        public clsShotCollection FloorShots;
        public clsShot Origin;
        /// <summary>
        /// Counter behind AddShot: each added shot whose PointIdx is 0 gets the next value. It is
        /// saved and restored by StringForm.
        /// </summary>
        public int PointIDX;
        public double RefAngle;
        public clsShotCollection Shots;
        /// <summary>
        /// Replaced with a fresh scaler by each CalculateFaceY; its Zmax is the level from which
        /// CalculateFaceY and CalcDrillParams measure depth.
        /// </summary>
        public clsCoordinateScaler ShotScaler;
        public double StemDepth;
        public string Note;
        public double SubDrill;
        public double ToeHeight;
        public bool ToeHeightActive;

        public clsProfile()
        {

            Name = "";
            DateCreated = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            StemAdjustAngle = false;
            StemAdjustOffset = false;
            // The burden starts from the job-wide value in Globals.Job, so Globals.Job must be set
            // before any profile is built.
            Burden = Globals.Job.Burden;
            CalculatedSubDrillEnabled = true;
            DB = new clsDepthBurden();
            DepthIncrement = 1;
            DrillAngle = 0;
            DrillOffset = 0;
            DrillShot = null;
            FloorShots = new clsShotCollection();
            DateCreated = "";
            Note = "";
            Origin = new clsShot(clsShot.ShotType.cShotTypeOriginFore, Strings.TXT_ORIGIN);
            PointIDX = 0;
            RefAngle = 0;
            Shots = new clsShotCollection();
            ShotScaler = new clsCoordinateScaler();
            StemDepth = 0;
            SubDrill = 0;
            ToeHeight = 0;
            ToeHeightActive = false;

        }

        /// <summary>
        /// Builds the caption from Globals.DrillHole, not from the DrillHole field, plus this
        /// profile's Name. Each label word is prefixed only when the name does not already begin
        /// with it, compared case-insensitively, so the word is not doubled.
        /// </summary>
        public string DrillHoleProfileCaption()
        {
            string strCaption = "";
            if (Globals.DrillHole.Name.ToLower().StartsWith(Strings.TXT_DRILLHOLE.ToLower()))
            {
                strCaption = Globals.DrillHole.Name + "  ";
            }
            else
            {
                strCaption = Strings.TXT_DRILLHOLE + " " + Globals.DrillHole.Name + "  ";
            }
            if (!Name.ToLower().StartsWith(Strings.TXT_PROFILE.ToLower()))
            {
                strCaption = strCaption + Strings.TXT_PROFILE + " " + Name;
            }
            else
            {
                strCaption += Name;
            }
            return strCaption;
        }


        /// <summary>
        /// Works like the parameterless overload for a given drill hole, but the prefixes it adds
        /// are the CAP_ strings while the tests still compare against the TXT_ strings.
        /// </summary>
        public string DrillHoleProfileCaption(clsDrillHole cDrillHole)
        {
            string strCaption = "";
            if (cDrillHole.Name.ToLower().StartsWith(Strings.TXT_DRILLHOLE.ToLower()))
            {
                strCaption = cDrillHole.Name + "  ";
            }
            else
            {
                strCaption = Strings.CAP_DRILLHOLE + " " + cDrillHole.Name + "  ";
            }
            if (!Name.ToLower().StartsWith(Strings.TXT_PROFILE.ToLower()))
            {
                strCaption = strCaption + Strings.CAP_PROFILE + " " + Name;
            }
            else
            {
                strCaption += Name;
            }
            return strCaption;
        }



        /// <summary>
        /// Unlike the drill hole captions, this test is case-sensitive, so a name that starts with
        /// the profile word in another case still gets the prefix.
        /// </summary>
        public string ProfileCaption()
        {
            string strCaption = "";
            if (!Name.StartsWith(Strings.TXT_PROFILE))
            {
                strCaption = Strings.CAP_PROFILE + " " + Name;
            }
            else
            {
                strCaption = Name;
            }
            return strCaption;
        }


        /// <summary>
        /// Vertical height of the face from the toe to the top. With an active drill shot the crest
        /// terms cancel and the height runs from toe to drill shot: crest Z 100, toe Z 90 and drill
        /// shot Z 102 give 10 + 102 - 100 = 12.
        /// </summary>
        public double FaceHeight
        {
            get
            {
                double dblHeight = Crest.Z - Toe.Z;
                if ((DrillShot != null) && bDrillShotActive)
                {
                    dblHeight = dblHeight + DrillShot.Z - Crest.Z;
                }
                return dblHeight;

            }
        }

        public string FaceHeightString
        {
            get
            {
                // Fewer than two shots means there is no toe and crest pair, so an empty caption
                // is returned.
                if (Shots.Count < 2)
                {
                    return "";
                }
                else
                {
                    return Strings.CAP_BENCHHEIGHT + " " + Math.Round(FaceHeight, 2).ToString();
                }
            }
        }



        public string FaceHeightStringWrapped
        {
            get
            {
                if (Shots.Count < 2)
                {
                    return "";
                }
                else
                {
                    // The wrapped form uses crest minus toe only, so it leaves out the drill shot
                    // extension that FaceHeight adds.
                    return Strings.CAP_BENCHHEIGHT + "\n" + Math.Round(Crest.Z - Toe.Z, 2).ToString();
                }
            }
        }

        /// <summary>
        /// Returns the first crest-type shot. When there is none, a new default clsShot comes back,
        /// so callers get a shot with default coordinates rather than null.
        /// </summary>
        public clsShot Crest
        {
            get
            {
                clsShot resultc = new clsShot();
                foreach (clsShot thisshot in Shots)
                {
                    if (thisshot.Type == clsShot.ShotType.cShotTypeCrest)
                    {
                        resultc = thisshot;
                        break;
                    }
                }
                return resultc;
            }
            set
            {
                // The crest always gets point index 2. It is appended only when exactly one shot
                // is present, so the Toe is set first; otherwise the existing crest is replaced in
                // place.
                value.PointIdx = 2;
                if (Shots.Count == 1)
                {
                    AddShot(value);
                }
                else
                {
                    // Shots is indexed from 1 here, as in every index loop over it in this class.
                    for (int i = 1; i <= Shots.Count; i++)
                    {
                        if (Shots[i].Type == clsShot.ShotType.cShotTypeCrest)
                        {
                            Shots[i] = value;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the first toe-type shot, or a new default clsShot when there is none.
        /// </summary>
        public clsShot Toe
        {

            get
            {
                clsShot resultt = new clsShot();
                {
                    foreach (clsShot thisshot in Shots)
                    {
                        if (thisshot.Type == clsShot.ShotType.cShotTypeToe)
                        {
                            resultt = thisshot;
                            break;
                        }
                    }
                    return resultt;
                }
            }
            set
            {
                // The toe gets point index 1 and is appended only to an empty collection. Because
                // PointIdx is already set, AddShot does not advance PointIDX.
                value.PointIdx = 1;
                if (Shots.Count == 0)
                {
                    AddShot(value);
                }
                else
                {
                    for (int i = 1; i <= Shots.Count; i++)
                    {
                        if (Shots[i].Type == clsShot.ShotType.cShotTypeToe)
                        {
                            Shots[i] = value;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collar position: X comes from Origin; Y and Z come from the active drill shot, or else
        /// from the crest moved out by DrillOffset at crest height. A new coordinate is built on
        /// every read.
        /// </summary>
        public clsCoordinate DrillHoleCoordinate
        {
            get
            {
                //      distance from drill hole to the face
                //      Hole Distance
                if (DrillShot != null && bDrillShotActive)
                {
                    return new clsCoordinate(Origin.X, DrillShot.Y, DrillShot.Z);
                }
                else
                {
                    return new clsCoordinate(Origin.X, Crest.Y + DrillOffset, Crest.Z);
                }

            }
        }

        /// <summary>
        /// Projects the toe (its FaceY when toe height is active) onto the hole with CalcDHYZ. If
        /// that fails, it falls back to the toe moved out by DrillOffset. A positive SubDrill then
        /// replaces the point with the bore position SubDrill past HoleDepthAtToeZ. Example:
        /// vertical hole, crest at Y 0, Z 100, offset 3, toe Z 90, SubDrill 1: depth to the toe is
        /// 10, so the result is Y 3, Z 89.
        /// </summary>
        public clsCoordinate SubDrillCoords
        {
            get
            {
                //drill line length within sub drill
                double dblHD;
                clsCoordinate cResult = new clsCoordinate();
                double dblToeY = Toe.Y;

                dblHD = HoleDepthAtToeZ;

                if (ToeHeightActive)
                {
                    dblToeY = Toe.FaceY;
                }

                if (!CalcDHYZ(dblToeY, Toe.Z, ref cResult))
                {
                    cResult.Y = Toe.Y + DrillOffset;
                    cResult.Z = Toe.Z;
                }

                if (SubDrill > 0)
                {
                    cResult.Y = BoreY(dblHD + SubDrill);
                    cResult.Z = BoreZ(dblHD + SubDrill);
                }
                return cResult;
            }
        }

        public clsCoordinate ToeZDrillCoords
        {
            get
            {
                //get hole coords where the ground surface meets the drill chord
                double holeAtToeZ = HoleDepthAtToeZ;
                clsCoordinate cResult = new clsCoordinate();
                cResult.Y = BoreY(holeAtToeZ);
                cResult.Z = Toe.Z;
                return cResult;
            }
        }



        /// <summary>
        /// Distance between SubDrillCoords and the hole point FaceHeight below the collar. In the
        /// SubDrillCoords example, HoleY(10) is 3 and HoleZ(10) is 90, so the result is the
        /// distance to (3, 89), which is 1. When disabled, it reports 0.
        /// </summary>
        public double CalculatedSubDrill
        {
            get
            {
                if (!CalculatedSubDrillEnabled)
                    return 0;
                //drill line length within sub drill
                double dblLen = 0;
                clsCoordinate cResult = SubDrillCoords;

                dblLen = Math.Sqrt(Math.Pow((cResult.Y - HoleY(FaceHeight)), 2) + Math.Pow((HoleZ(FaceHeight) - cResult.Z), 2));
                return dblLen;
            }
        }

        /// <summary>
        /// Along-hole depth to the toe level. The toe, or its FaceY, is first projected onto the
        /// hole. For a DrillAngle of zero or below, the projected point's Z is used; for positive
        /// angles, the toe's own Z. BoreDepth then turns the vertical drop into hole length.
        /// </summary>
        public double HoleDepthAtToeZ
        {
            get
            {
                clsCoordinate cResult = new clsCoordinate();
                double toeY = Toe.Y;
                if (ToeHeightActive)
                {
                    toeY = Toe.FaceY;
                }

                if (!CalcDHYZ(toeY, Toe.Z, ref cResult))
                {
                    cResult.Y = Toe.Y + DrillOffset;
                    cResult.Z = Toe.Z;
                }
                if (!(DrillAngle > 0))
                {
                    return BoreDepth(cResult.Z);
                }
                else
                {
                    return BoreDepth(Toe.Z);
                }


            }
        }

        /// <summary>
        /// Shots with PointIdx 0 get the next number from PointIDX; shots that already have an
        /// index keep it and leave the counter alone. Floor shots go only to FloorShots and do not
        /// clear DB.
        /// </summary>
        public void AddShot(clsShot NewShot)
        {
            if (NewShot.PointIdx == 0)
            {
                PointIDX++;
                NewShot.PointIdx = PointIDX;
            }

            if (NewShot.Type == clsShot.ShotType.cShotTypeFloor)
            {
                FloorShots.Add(NewShot);
            }
            else
            {
                Shots.Add(NewShot);
                DB.Clear();
            }
        }

        /// <summary>
        /// One "PR" record of 20 fields split by '!'. Reading also accepts a 19-field record
        /// without CalculatedSubDrillEnabled, which then keeps its current value.
        /// </summary>
        public string StringForm
        {
            get
            {
                string strResult = null;

                // The getter writes all 20 fields, so it is read back by the 20-field branch.
                // Numbers use Globals.USA so the decimal point is the same on every machine.
                strResult = "PR" + SEPCHAR + Name + SEPCHAR + PointIDX.ToString(Globals.USA) + SEPCHAR + RefAngle.ToString(Globals.USA) + SEPCHAR + ToeHeight.ToString(Globals.USA) + SEPCHAR + ToeHeightActive.ToString(Globals.USA) + SEPCHAR + StemAdjustAngle.ToString(Globals.USA) + SEPCHAR + StemAdjustOffset.ToString(Globals.USA) + SEPCHAR + CalculatedSubDrillEnabled.ToString(Globals.USA) + SEPCHAR + Burden.ToString("G", Globals.USA) +
                    SEPCHAR + DepthIncrement.ToString("G", Globals.USA) + SEPCHAR + DrillAngle.ToString("G", Globals.USA) + SEPCHAR + DrillOffset.ToString("G", Globals.USA) + SEPCHAR + StemDepth.ToString("G", Globals.USA) + SEPCHAR + SubDrill.ToString("G", Globals.USA) + SEPCHAR + DateCreated + SEPCHAR + DateModified + SEPCHAR + Origin.StringForm +
                    SEPCHAR + (Note.Length > 0 ? Note : PLACEHOLDER) + SEPCHAR + DB.StringForm;
                return strResult;
            }
            set
            {
                // Field 0, the record tag, is not checked. A record with any field count other
                // than 20 or 19 changes nothing.
                string[] strArgs = null;
                char[] chSep = { SEPCHAR };

                strArgs = value.Split(chSep);
                if (strArgs.Length == 20)
                {
                    Name = strArgs[1];
                    PointIDX = int.Parse(strArgs[2]);
                    RefAngle = double.Parse(strArgs[3], Globals.USA);
                    ToeHeight = double.Parse(strArgs[4], Globals.USA);
                    ToeHeightActive = bool.Parse(strArgs[5]);
                    StemAdjustAngle = bool.Parse(strArgs[6]);
                    StemAdjustOffset = bool.Parse(strArgs[7]);
                    CalculatedSubDrillEnabled = bool.Parse(strArgs[8]);
                    Burden = double.Parse(strArgs[9], Globals.USA);
                    DepthIncrement = double.Parse(strArgs[10], Globals.USA);
                    DrillAngle = double.Parse(strArgs[11], Globals.USA);
                    DrillOffset = double.Parse(strArgs[12], Globals.USA);
                    StemDepth = double.Parse(strArgs[13], Globals.USA);
                    SubDrill = double.Parse(strArgs[14], Globals.USA);
                    DateCreated = strArgs[15];
                    DateModified = strArgs[16];
                    // Origin and DB are rebuilt from their own string forms, which sit in the last
                    // fields of the record.
                    Origin = new clsShot(strArgs[17]);
                    Note = strArgs[18].Equals(PLACEHOLDER) ? "" : strArgs[18];
                    DB = new clsDepthBurden();
                    DB.StringForm = strArgs[19];

                }
                else if (strArgs.Length == 19)
                {
                    Name = strArgs[1];
                    PointIDX = int.Parse(strArgs[2]);
                    RefAngle = double.Parse(strArgs[3], Globals.USA);
                    ToeHeight = double.Parse(strArgs[4], Globals.USA);
                    ToeHeightActive = bool.Parse(strArgs[5]);
                    StemAdjustAngle = bool.Parse(strArgs[6]);
                    StemAdjustOffset = bool.Parse(strArgs[7]);
                    Burden = double.Parse(strArgs[8], Globals.USA);
                    DepthIncrement = double.Parse(strArgs[9], Globals.USA);
                    DrillAngle = double.Parse(strArgs[10], Globals.USA);
                    DrillOffset = double.Parse(strArgs[11], Globals.USA);
                    StemDepth = double.Parse(strArgs[12], Globals.USA);
                    SubDrill = double.Parse(strArgs[13], Globals.USA);
                    DateCreated = strArgs[14];
                    DateModified = strArgs[15];
                    Origin = new clsShot(strArgs[16]);
                    Note = strArgs[17].Equals(PLACEHOLDER) ? "" : strArgs[17];
                    DB = new clsDepthBurden();
                    DB.StringForm = strArgs[18];
                }
            }
        }

        /// <summary>
        /// Reads a '!' record by fixed positions without checking the field count, so it needs at
        /// least 18 fields. The profile word is prefixed to the stored name.
        /// </summary>
        public void setStringFormWM6(string value)
        {
            string[] strArgs = null;
            char[] chSep = { SEPCHAR };

            strArgs = value.Split(chSep);
            Name = Strings.TXT_PROFILE + " " + strArgs[1];
            PointIDX = int.Parse(strArgs[2]);
            RefAngle = double.Parse(strArgs[3]);
            ToeHeight = double.Parse(strArgs[4]);
            ToeHeightActive = bool.Parse(strArgs[5]);
            StemAdjustAngle = bool.Parse(strArgs[6]);
            StemAdjustOffset = bool.Parse(strArgs[7]);
            CalculatedSubDrillEnabled = bool.Parse(strArgs[8]);
            Burden = double.Parse(strArgs[9], Globals.USA);
            DepthIncrement = double.Parse(strArgs[10], Globals.USA);
            DrillAngle = double.Parse(strArgs[11], Globals.USA);
            DrillOffset = double.Parse(strArgs[12], Globals.USA);
            StemDepth = double.Parse(strArgs[13], Globals.USA);
            SubDrill = double.Parse(strArgs[14], Globals.USA);
            // A date field of two characters or fewer leaves DateCreated as it was, and
            // DateModified is then copied from DateCreated.
            if (strArgs[15].Length > 2)
            {
                DateCreated = strArgs[15];
            }
            DateModified = DateCreated;
            // The Note is taken as written; no PLACEHOLDER mapping is done here.
            Note = strArgs[16];
            Origin = new clsShot();
            Origin.StringForm = strArgs[17];
            // DB is replaced only when a nineteenth field exists; otherwise the current DB stays.
            if (strArgs.Length > 18)
            {
                DB = new clsDepthBurden();
                DB.StringForm = strArgs[18];
            }
        }


        /// <summary>
        /// Calculate the plannar face position (Y = Z) of points in this profile using a  linear regression
        /// </summary>
        /// <remarks></remarks>
        public void CalculateFaceY()
        {
            double Sum = 0;
            double SumXX = 0;
            double SumXY = 0;
            double SumY = 0;
            double SumYY = 0;
            double Count = 0;
            double X;
            double Y;
            clsShot ShotToe = new clsShot();
            double ZMax;
            double ZToe = 0;
            double ZStem = 0;


            // The loops below assume Shots runs from highest to lowest Z.
            Shots.Sort(ShotComparer.SortOn.cSortOnZ, ShotComparer.SortDirection.cSortDescending);

            //find the maximum Z value in the Shots collection
            ShotScaler = new clsCoordinateScaler();
            // First pass: resets each FaceY to the measured Y and each ReportNote to Note, tags
            // stem and toe shots that have no note of their own, and widens ShotScaler. The toe
            // shot is scaled only when Globals.bScaleToeShot is set.
            foreach (clsShot Shot in Shots)
            {
                Shot.FaceY = Shot.Y;
                Shot.ReportNote = Shot.Note;
                if (StemDepth > 0)
                {


                    // Stem zone: shots higher than StemDepth below the top, where the top is the
                    // active drill shot or else the crest.
                    if (Shot.Z > (DrillShot != null && bDrillShotActive ? DrillShot.Z : Crest.Z) - StemDepth)
                    {
                        if (string.IsNullOrEmpty(Shot.ReportNote))
                            Shot.ReportNote = Strings.TXT_STEM;
                    }
                }

                if (ToeHeight > 0)
                {
                    // Toe zone: shots at or below ToeHeight above the toe. A stem tag wins,
                    // because a tag is only written into an empty ReportNote.
                    if (Shot.Z <= ToeHeight + Toe.Z)
                    {
                        if (string.IsNullOrEmpty(Shot.ReportNote))
                            Shot.ReportNote = Strings.TXT_TOE;
                    }
                }
                if ((Shot.Type != clsShot.ShotType.cShotTypeToe) || (Globals.bScaleToeShot))
                {
                    ShotScaler.Scale(Shot);
                }
            }

            //Find the minimum Z value in the floor profile
            foreach (clsShot Shot in FloorShots)
            {
                // Floor shots only widen the Z range; their Y is not scaled.
                ShotScaler.ScaleZ(Shot.Z);
            }

            //find the maximum Z value in the profile
            if (DrillShot != null && bDrillShotActive)
            {
                ShotScaler.Scale(DrillShot);
            }


            // With no toe or stem adjustment, FaceY stays equal to Y for every shot.
            if (!ToeHeightActive & !StemAdjustAngle & !StemAdjustOffset)
            {
                return;
            }
            else
            {

                // The fitting window is measured as depth below ShotScaler.Zmax. It runs from
                // ZStem (StemDepth when StemAdjustAngle is set, else 0) down to ZToe. ZToe is the
                // bore depth to the toe or, with ToeHeightActive, the drop from the top to
                // ToeHeight above the toe.
                Sum = 0;
                ZStem = 0;
                ZToe = BoreDepth(Toe.Z);
                if (StemAdjustAngle)
                {
                    ZStem = StemDepth;
                }

                if (ToeHeightActive)
                {
                    if (DrillShot != null && bDrillShotActive)
                    {
                        ZToe = DrillShot.Z - (ToeHeight + Toe.Z);
                    }
                    else
                    {
                        ZToe = Crest.Z - (ToeHeight + Toe.Z);
                    }
                }

                foreach (clsShot pShot in Shots)
                {
                    ZMax = ShotScaler.Zmax - pShot.Z;
                    X = pShot.Y;
                    if (ZMax >= ZStem & ZMax <= ZToe)
                    {
                        Count = Count + 1;
                        Sum = Sum + ZMax;
                        SumXX = SumXX + ZMax * ZMax;
                        SumXY = SumXY + ZMax * X;
                        SumY = SumY + X;
                        SumYY = SumYY + X * X;
                        // Because Shots is sorted by descending Z, ShotToe ends up as the lowest
                        // shot inside the window.
                        ShotToe = pShot;
                    }
                }

                // With fewer than two points no slope can be fitted, so all three adjustment flags
                // are switched off and FaceY stays equal to Y.
                if (Count < 2)
                {
                    StemAdjustAngle = false;
                    StemAdjustOffset = false;
                    ToeHeightActive = false;
                }

                else
                {
                    // Least-squares slope of Y against depth: (n·Σxy − Σx·Σy)/(n·Σxx − (Σx)²).
                    // Example with ShotScaler.Zmax 100 and window shots at Z 95, Y 2 and Z 90, Y
                    // 4: the depths are 5 and 10, so the slope is (2·50 − 15·6)/(2·125 − 225) =
                    // 10/25 = 0.4.
                    Y = (-(Sum * SumY) + Count * SumXY) / (SumXX * Count - Math.Pow(Sum, 2));
                    foreach (clsShot pShot in Shots)
                    {
                        ZMax = ShotScaler.Zmax - pShot.Z;
                        // Only shots below the window move, and only with ToeHeightActive: the
                        // fitted line is carried down from ShotToe. In the example, a shot at Z 85
                        // gets 4 + 0.4·(15 − 10) = 6. A moved FaceY below the shot's own Y is
                        // raised to it, so a shot at Y 7 keeps 7.
                        if ((ZMax > ZToe) && (ToeHeightActive))
                        {
                            pShot.FaceY = ShotToe.Y + Y * (ShotScaler.Zmax - pShot.Z - (ShotScaler.Zmax - ShotToe.Z));
                            if (pShot.FaceY < pShot.Y)
                            {
                                pShot.FaceY = pShot.Y;
                            }
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Signed burden at a downhole depth. When FindFaceXY finds the face, DoCalcBurden gives
        /// the result from the hole and face points. Otherwise it is the straight distance from the
        /// bore point to the crest, which, when a drill shot exists, is used only if dblZ is above
        /// the crest. It returns false and leaves Burden untouched when neither case applies.
        /// </summary>
        public bool CalcBurden(double depth, double dblZ, ref double Burden)
        {
            bool result = false;
            clsCoordinate pDrillLoc = new clsCoordinate();
            clsCoordinate pFaceLoc = new clsCoordinate();
            if (FindFaceXY(depth, ref pDrillLoc, ref pFaceLoc))
            {
                Burden = DoCalcBurden(pDrillLoc, pFaceLoc);
                result = true;
            }
            else
            {
                double y = BoreY(depth);
                double z = BoreZ(depth);
                if (DrillShot != null)
                {
                    if (dblZ > Crest.Z)
                    {
                        Burden = Math.Sqrt(Math.Pow((y - Crest.Y), 2) + Math.Pow((z - Crest.Z), 2));
                        result = true;
                    }
                }
                else
                {
                    Burden = Math.Sqrt(Math.Pow((y - Crest.Y), 2) + Math.Pow((z - Crest.Z), 2));
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Distance in the Y-Z plane, made negative when the face point lies at greater Y than the
        /// drill point. Example: drill at Y 5, Z 90 and face at Y 2, Z 86 give 5; with the two Y
        /// values swapped the result is −5.
        /// </summary>
        public double DoCalcBurden(clsCoordinate DrillLocation, clsCoordinate FaceLocation)
        {
            double result = 0;
            result = Math.Sqrt(Math.Pow(DrillLocation.Y - FaceLocation.Y, 2) + Math.Pow(DrillLocation.Z - FaceLocation.Z, 2));
            if (FaceLocation.Y > DrillLocation.Y)
            {
                result = -result;
            }
            return result;
        }

        /// <summary>
        /// Converts a vertical drop below the top (active drill shot or crest) into length along
        /// the hole: a drop of 10 at DrillAngle 60 gives 10 / cos 60° = 20.
        /// </summary>
        public double BoreDepth(double DrillIZ)
        {
            return ((DrillShot != null && bDrillShotActive ? DrillShot.Z : Crest.Z) - DrillIZ) / Math.Cos(Trig.Radians(DrillAngle));
        }

        /// <summary>
        /// BoreY and BoreZ take length along the hole, while HoleY and HoleZ take vertical depth. A
        /// positive DrillAngle moves the hole toward lower Y as it goes down.
        /// </summary>
        public double BoreY(double DownHole)
        {
            //y location of hole at downhole depth
            return (DrillShot != null && bDrillShotActive ? DrillShot.Y : Crest.Y + DrillOffset) - (DownHole * Math.Sin(Trig.Radians(DrillAngle)));

        }

        public double BoreZ(double DownHole)
        {
            //z location of hole at downhole depth
            return (DrillShot != null && bDrillShotActive ? DrillShot.Z : Crest.Z) - (DownHole * Math.Cos(Trig.Radians(DrillAngle)));

        }


        /// <summary>
        /// Along-hole length to the toe level plus SubDrill, which is added as it is, without any
        /// angle conversion.
        /// </summary>
        public double TotalHoleDepth()
        {
            return HoleDepthAtToeZ + SubDrill;
        }

        /// <summary>
        /// Depth here is vertical: Y shifts by tan(DrillAngle) per unit of depth from the collar
        /// given by DrillHoleCoordinate.
        /// </summary>
        public double HoleY(double Depth)
        {
            return DrillHoleCoordinate.Y - (Math.Tan(Trig.Radians(DrillAngle)) * Depth);
        }

        public double HoleZ(double Depth)
        {
            return DrillHoleCoordinate.Z - Depth;
        }

        /// <summary>
        /// Fits DrillAngle and DrillOffset so the collar sits BurdenGoal from the face line. The
        /// regression branch reads FaceY and ShotScaler.Zmax, so CalculateFaceY must run first.
        /// </summary>
        public void CalcDrillParams(double BurdenGoal)
        {
            double count = 0;
            double distance = 0;
            double m = 0;
            double b = 0;
            double currentDistance = 0;
            double sumX = 0;
            double sumY = 0;
            double sumXY = 0;
            double sumXX = 0;
            double sumYY = 0;
            double avgX = 0;
            double avgY = 0;

            avgX = 0;
            avgY = 0;
            sumX = 0;
            sumY = 0;
            DrillOffset = 0;
            if (Shots.Count == 2)
            {
                double dblDY;
                double dblDX;
                // With only the toe and crest, the face is a single segment. Example: crest at Y
                // 2, Z 100 and toe at Y 0, Z 90 give Atan2(2, 10) = 11.31 degrees, and the offset
                // is simply BurdenGoal.
                dblDY = Crest.Y - Toe.Y;
                dblDX = Crest.Z - Toe.Z;
                // The lean from vertical, Atan2(dy, dz), in degrees, rounded to 2 places; a vertical
                // face gives 0, as in the regression branch.
                DrillAngle = Math.Round(Math.Atan2(dblDY, dblDX) * 180 / Math.PI, 2);
                DrillOffset = BurdenGoal;
                DrillHoleCoordinate.Y = Crest.Y + BurdenGoal;
            }



            else
            {

                // Regression of FaceY on depth below ShotScaler.Zmax. With StemAdjustAngle set,
                // shots within StemDepth of that level are left out.
                foreach (clsShot pShot in Shots)
                {
                    
                    currentDistance = ShotScaler.Zmax - pShot.Z;
                    if ((!StemAdjustAngle) | (StemAdjustAngle & currentDistance > StemDepth))
                    {
                        count = count + 1;
                        sumX = sumX + currentDistance;
                        sumXX = sumXX + currentDistance * currentDistance;
                        avgY = pShot.FaceY;
                        sumXY = sumXY + (avgY * currentDistance);
                        sumY = sumY + avgY;
                        sumYY = sumYY + avgY * avgY;
                    }
                    
                }
                avgX = sumX / count;
                avgY = sumY / count;
                // regression of X on Y
                m = (sumXY - (count * avgX * avgY)) / (sumXX - (count * (Math.Pow(avgX, 2))));
                // b is the face Y at depth 0 on the fitted line.
                b = avgY - m * avgX;
                DrillAngle = Math.Round(-Trig.CurrentAngle(Math.Atan(m)), 2);

                // Dividing by cos(atan m) turns the perpendicular burden into a horizontal step
                // from the face line: for slope 0.2 and BurdenGoal 4 the step is 4 / 0.981 ≈ 4.08.
                // The collar Y is then held to no less than Crest.Y.
                double dblBurden = b + BurdenGoal / Math.Cos(Math.Atan(m));
                if (dblBurden < Crest.Y)
                    dblBurden = Crest.Y;
                DrillOffset = dblBurden - Crest.Y;
                DrillHoleCoordinate.Y = dblBurden;
            }

            // Minimum-burden pass. Each face point is projected onto the hole; with
            // StemAdjustOffset set, points within StemDepth below the crest are skipped. Where a
            // point's signed burden falls short of BurdenGoal, the offset moves away from that
            // point by the shortfall times cos(DrillAngle). Example: goal 4, burden 3 and angle 0
            // move the offset by 1.
            if (Globals.bMinBurden)
            {
                clsCoordinate faceLocation, drillLocation;

                drillLocation = new clsCoordinate();
                faceLocation = new clsCoordinate();
                double offsetChange;
                foreach (clsShot shot in Shots)
                {
                    currentDistance = Crest.Z - shot.Z;
                    if ((!StemAdjustOffset) | (StemAdjustOffset & currentDistance > StemDepth))
                    {
                        faceLocation = new clsCoordinate(0, shot.FaceY, shot.Z);
                        if (CalcDHYZ(shot.FaceY, shot.Z, ref drillLocation))
                        {
                            distance = DoCalcBurden(drillLocation, faceLocation);
                            if (distance < BurdenGoal)
                            {
                                //change so that offset is perpendicular to the burden line
                                offsetChange = Math.Cos(Trig.Radians(DrillAngle)) * Math.Abs(BurdenGoal - distance);
                                if (faceLocation.Y < drillLocation.Y)
                                {
                                    DrillOffset += offsetChange;
                                    DrillHoleCoordinate.Y += offsetChange;
                                }
                                else
                                {
                                    DrillOffset -= offsetChange;
                                    DrillHoleCoordinate.Y -= offsetChange;
                                }
                            }
                        }
                    }


                }


            }

            //corrects offset to 1 if anticipated premium is < 0 due to drill angle elevation
            if (DrillHoleCoordinate.Y < Crest.Y)
            {
                DrillHoleCoordinate.Y = Crest.Y + 1;
                DrillOffset = 1;
            }
        }

        /// <summary>
        /// Fits a free angle through CalculateFaceY and CalcDrillParams(Burden), then snaps
        /// DrillAngle to the nearest multiple of Globals.DrillAngleIncrement within
        /// ±Globals.MaxDrillAngle. The offset stays as the free fit left it, apart from the
        /// minimum-burden pass and the final floor of 1.
        /// </summary>
        public void CalculateFixedAngle(bool bMinBurden)
        {
            double distance = 0;
            double shortestDistance = 32000;
            double highestAngle = 0;
            double lowestAngle = 0;
            double currentDistance = 0;
            double oldAngle = 0;
            clsCoordinate faceLocation = new clsCoordinate();
            clsCoordinate drillLocation = new clsCoordinate();

            Shots.Sort(ShotComparer.SortOn.cSortOnZ, ShotComparer.SortDirection.cSortDescending);
            CalculateFaceY();
            CalcDrillParams(Burden);
            oldAngle = DrillAngle;
            // lowestAngle and highestAngle become the ends of the allowed angle range, taken in
            // whole increments that do not pass the maximum.
            while (lowestAngle - Globals.DrillAngleIncrement >= -Globals.MaxDrillAngle)
            {
                lowestAngle = lowestAngle - Globals.DrillAngleIncrement;
            }

            while (highestAngle + Globals.DrillAngleIncrement <= Globals.MaxDrillAngle)
            {
                highestAngle = highestAngle + Globals.DrillAngleIncrement;
            }

            // The first step with the smallest gap wins, so a tie goes to the lower angle.
            // Example: increment 2.5, maximum 10, fitted angle 6.2: 5 is 1.2 away and 7.5 is 1.3
            // away, so 5 is chosen.
            for (double stepAngle = lowestAngle; stepAngle <= highestAngle; stepAngle += Globals.DrillAngleIncrement)
            {
                currentDistance = Math.Abs(stepAngle - oldAngle);
                if (currentDistance < shortestDistance)
                {
                    DrillAngle = stepAngle;
                    shortestDistance = currentDistance;
                }
            }


            // Same minimum-burden pass as in CalcDrillParams, measured against Burden and the
            // snapped angle.
            if (Globals.bMinBurden)
            {
                drillLocation = new clsCoordinate();
                double offsetChange;
                foreach (clsShot shot in Shots)
                {
                    currentDistance = Crest.Z - shot.Z;
                    if ((!StemAdjustOffset) || (StemAdjustOffset & (currentDistance > StemDepth)))
                    {
                        faceLocation = new clsCoordinate(0, shot.FaceY, shot.Z);
                        if (CalcDHYZ(shot.FaceY, shot.Z, ref drillLocation))
                        {
                            distance = DoCalcBurden(drillLocation, faceLocation);
                            if (distance < Burden)
                            {
                                //change so that offset is perpendicular to the burden line
                                offsetChange = Math.Cos(Trig.Radians(DrillAngle)) * Math.Abs(Burden - distance);
                                if (faceLocation.Y < drillLocation.Y)
                                {
                                    DrillOffset += offsetChange;
                                    DrillHoleCoordinate.Y += offsetChange;
                                }
                                else
                                {
                                    DrillOffset -= offsetChange;
                                    DrillHoleCoordinate.Y -= offsetChange;
                                }
                            }
                        }
                    }
                }
            }

            //corrects offset to 1 if anticipated premium is < 0 due to drill angle elevation
            if (DrillOffset < 1)
            {
                DrillOffset = 1;
                DrillHoleCoordinate.Y = Crest.Y + 1;
            }


        }


        /// <summary>
        /// Calculate drill hole Y,Z depth location of where a face point is going to be drilled into.  Result is false if line does not intersect drill hole
        /// </summary>
        /// <remarks></remarks>
        public bool CalcDHYZ(double FaceIY, double FaceIZ, ref clsCoordinate result)
        {
            // Projects the face point onto the hole segment that runs from the collar to a point
            // 600 face heights deep. U = (p·d)/|d|² is the fraction along that segment; V is used
            // only in the NaN test. The result is false above the collar, past the far end, or for
            // a zero-length segment. The point is written even then. Example: a vertical hole at Y
            // 3 from Z 100, face point Y 0, Z 95 and face height 10 give Y 3, Z 95 and true.
            bool status = false;
            double distance = 0;
            double U = 0;
            double V = 0;
            double collarY = 0;
            double collarZ = 0;
            double endY = 0;
            double endZ = 0;
            collarY = DrillHoleCoordinate.Y;
            collarZ = DrillHoleCoordinate.Z;
            endY = HoleY(600 * FaceHeight);
            endZ = HoleZ(600 * FaceHeight);
            distance = Math.Sqrt(Math.Pow(endY - collarY, 2) + Math.Pow(endZ - collarZ, 2));
            U = ((collarZ - FaceIZ) * (collarZ - endZ) - (collarY - FaceIY) * (endY - collarY)) / Math.Pow(distance, 2);
            V = ((collarZ - FaceIZ) * (endY - collarY) - (collarY - FaceIY) * (endZ - collarZ)) / Math.Pow(distance, 2);
            result.Y = collarY + U * (endY - collarY);
            result.Z = collarZ + U * (endZ - collarZ);
            if (U < -0.0001 | U > 1 | double.IsNaN(U) | double.IsNaN(V))
            {
                status = false;
            }
            else
            {
                status = true;
            }
            return status;
        }



        /// <summary>
        /// Find the intersection point of two lines - result is false if lines are parallel
        /// </summary>
        public bool FindIntersection(double XA, double YA, double XB, double YB, double XC,
                double YC, double XD, double YD, ref double XI, ref double YI)
        {
            // Parametric test of segment A–B against segment C–D, where U is the fraction along
            // A–B and V the fraction along C–D. Example: A(0,0), B(10,0), C(5,−1), D(5,1) give
            // denominator 20, U = V = 0.5 and the point (5, 0). XI and YI are left unchanged when
            // false is returned.
            double denominator = 0;
            double U = 0;
            double V = 0;
            //Parallel Check
            denominator = ((XB - XA) * (YD - YC)) - ((YB - YA) * (XD - XC));


            if (denominator == 0)
            {
                return false;
            }
            else
            {
                U = (((YA - YC) * (XD - XC)) - ((XA - XC) * (YD - YC))) / denominator;

                // An exact U of 0 returns at once without checking V. It gives B when DrillAngle
                // is 0 or more and Globals.bHorizontalBurdenLines is off, and A otherwise.
                if (U == 0)
                {

                    if (DrillAngle >= 0 && Globals.bHorizontalBurdenLines == false)
                    {
                        //For DrillAngle greater than 0
                        XI = XB;
                        YI = YB;
                    }
                    else
                    {
                        //For DrillAngle less than 0
                        XI = XA;
                        YI = YA;
                    }


                    //intersection is within first line segment
                    return true;
                }
                else
                {


                    V = (((YA - YC) * (XB - XA)) - ((XA - XC) * (YB - YA))) / denominator;
                    // V is rounded to four places, so a hit a hair past either end of C–D still
                    // counts.
                    V = Math.Round(V, 4);

                    if ((U < 0) | (U > 1) | (V < 0) | (V > 1))
                    {
                        return false;
                    }
                    else
                    {
                        XI = XA + (U * (XB - XA));
                        YI = YA + (U * (YB - YA));
                        //intersection is within first line segment
                        return true;
                    }

                }
            }
        }



        /// <summary>
        /// Find face location for downhole Depth
        /// </summary>
        public bool FindFaceXY(double Depth, ref clsCoordinate HoleLocation, ref clsCoordinate FaceLocation)
        {
            // Walks the shot pairs in list order, so the result relies on Shots being sorted, as
            // CalculateFaceY leaves them. The ray starts at the hole point for vertical Depth and
            // runs 200 units toward lower Y, square to the hole. FindIntersection takes its (Y, Z)
            // pairs as X, Y, and the first crossing found wins.
            int i = 0;
            clsShot OldShot = null;
            clsShot NewShot = null;
            double endX = 0;
            double endY = 0;
            double XC = 0;
            double YC = 0;
            double XD = 0;
            double YD = 0;

            //find end of ray
            HoleLocation.Y = HoleY(Depth);
            HoleLocation.Z = HoleZ(Depth);
            endX = HoleLocation.Y - (200 * Math.Cos(Trig.Radians(DrillAngle)));
            endY = HoleLocation.Z + (200 * Math.Sin(Trig.Radians(DrillAngle)));

            i = 1;
            // The loop stops one short of Count because each step pairs shot i with shot i + 1.
            while (i < Shots.Count)
            {
                OldShot = Shots[i];
                NewShot = Shots[i + 1];
                XC = OldShot.FaceY;
                YC = OldShot.Z;
                XD = NewShot.FaceY;
                YD = NewShot.Z;
                if (FindIntersection(HoleLocation.Y, HoleLocation.Z, endX, endY, XC, YC, XD, YD, ref FaceLocation.Y, ref FaceLocation.Z))
                {
                    return true;
                }
                i = i + 1;
            }

            //the drill shot overlaps the crest shot and acts as the extended crest shot
            if (DrillShot != null && bDrillShotActive && DrillShot.Z > Crest.Z && Depth > 0 && Depth <= BoreDepth(Toe.Z))
            {
                // Only depths down to the toe level reach this segment, and a crossing below the
                // toe is refused.
                XC = Crest.Y;
                YC = Crest.Z;
                XD = DrillShot.Y;
                YD = DrillShot.Z;
                if (FindIntersection(HoleLocation.Y, HoleLocation.Z, endX, endY, XC, YC, XD, YD, ref FaceLocation.Y, ref FaceLocation.Z))
                {
                    //use this value only if is greater or equal to toe height
                    if (FaceLocation.Z >= Toe.Z)
                        return true;
                }
            }

            return false;

        }

        /// <summary>
        /// FaceLocation is Horizontal distance
        /// </summary>
        public bool FindFaceXYH(double Depth, ref clsCoordinate FaceLocation)
        {
            // Same search as FindFaceXY, but the ray runs level, 2000 units toward lower Y. The
            // crest-to-drill-shot segment is tried whenever the drill shot is active, with no
            // depth or toe limit. Only the Y and Z of FaceLocation are written.
            clsCoordinate HoleLocation = new clsCoordinate();
            int i = 0;
            clsShot OldShot = null;
            clsShot NewShot = null;
            double endX = 0;
            double endY = 0;
            double XC = 0;
            double YC = 0;
            double XD = 0;
            double YD = 0;

            //find end of ray
            HoleLocation.Y = HoleY(Depth);
            HoleLocation.Z = HoleZ(Depth);
            endX = HoleLocation.Y - 2000;
            endY = HoleLocation.Z;

            i = 1;
            while (i < Shots.Count)
            {
                OldShot = Shots[i];
                NewShot = Shots[i + 1];
                XC = OldShot.FaceY;
                YC = OldShot.Z;
                XD = NewShot.FaceY;
                YD = NewShot.Z;
                if (FindIntersection(HoleLocation.Y, HoleLocation.Z, endX, endY, XC, YC, XD,
                                                    YD, ref FaceLocation.Y, ref FaceLocation.Z))
                {
                    return true;
                }

                i = i + 1;
            }

            //the drill shot overlaps the crest shot and acts as the extended crest shot
            if (DrillShot != null && bDrillShotActive)
            {
                XC = Crest.Y;
                YC = Crest.Z;
                XD = DrillShot.Y;
                YD = DrillShot.Z;
                if (FindIntersection(HoleLocation.Y, HoleLocation.Z, endX, endY, XC, YC, XD, YD, ref FaceLocation.Y, ref FaceLocation.Z))
                {
                    return true;
                }
            }


            return false;

        }

    }
}
