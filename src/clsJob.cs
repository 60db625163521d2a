/*
 * Holds a job's settings and its tree of drill holes, profiles and shots, and reads and writes
 * that tree as a line-based text file in the data directory. ReadJob builds a new Globals.Job from
 * a file and keeps Globals.DrillHole and Globals.Profile pointing at the latest hole and profile,
 * so that later lines attach to them. WriteJob writes Globals.Job back in the order ReadJob
 * expects. JobNames reads every job file in order to list it, then puts the three globals back.
 * The remaining members flatten the hole/profile tree into name lists, list-view items, arrays and
 * counts for the UI.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace FaceProfiler
{
    public class clsJob
    {
        #region Class Variables
        /// <summary>
        /// Field separator for the header line, and also the joiner in the "hole|profile" tags
        /// built by AllProfileNames.
        /// </summary>
        private const Char SEPCHAR = '|';
        /// <summary>
        /// Written in place of an empty laser model or note so that field is never empty in the
        /// file; the setter turns it back into "".
        /// </summary>
        private const String PLACEHOLDER = "~";
        public String Name;
        public String LaserModel;
        public String DateCreated;
        public String DateModified;
        /// <summary>
        /// Counter behind the hole numbers handed out by AllocateDrillHoleIdx; it is stored in
        /// field 6 of the header line.
        /// </summary>
        public Int32 DrillHoleIdx;
        public Boolean DMS;
        public Boolean GPS;
        public Double DrillAngle;
        public Double DrillOffset;
        public Double Burden;
        public clsDrillHoleCollection DrillHoles;
        public Boolean Meters;
        public String Note;
        public Double StemDepth;
        public Double SubDrill;
        /// <summary>
        /// Only the .fp header sets this; a job read from the WM6 format keeps this default.
        /// </summary>
        public Boolean bProfileNotes = true;
        public Boolean bOriginCoords;
        #endregion

        /// <summary>
        /// Starts an empty job whose created and modified dates are both now, and whose units and
        /// burden come from the current laser setting and the fixed minimum. It also sets the
        /// static hole-name prefix that NameComparator reads, so that comparer depends on a job
        /// having been constructed.
        /// </summary>
        public clsJob()
        {
            Name = "";
            LaserModel = "";
            DMS = false;
            GPS = false;
            Meters = LaserData.Meters;
            DrillHoles = new clsDrillHoleCollection();
            DrillHoleIdx = 0;
            Burden = Globals.FixedMinBurden;
            DateCreated = Utilities.DateString;
            DateModified = DateCreated;
            Note = "";
            strDrillHole = Strings.TXT_DRILLHOLE + " ";
            iDrillHolePrefixLength = strDrillHole.Length;
        }

        /// <summary>
        /// Returns the names of holes that have at least one profile, sorted by NameComparator. If
        /// an error occurs, a message is shown and the names gathered so far are returned, possibly
        /// unsorted.
        /// </summary>
        public List<String> DrillHoleNames()
        {
            List<String> sOut = new List<String>();
            try
            {
                if (DrillHoles.Count == 0)
                    return sOut;
                foreach (clsDrillHole dh in DrillHoles)
                {
                    if (dh.Profiles.Count > 0)
                        sOut.Add(dh.Name);
                }
                sOut.Sort(new NameComparator());
            }
            catch (Exception ex)
            {
                MessageBox.Show("DrillHoleNames:\n" + ex.Message, Strings.APP_TITLE);
            }
            return sOut;
        }
        /// <summary>
        /// Orders two names by the integer that follows the hole prefix when both start with the
        /// prefix and both suffixes parse, so "&lt;prefix&gt;2" sorts before "&lt;prefix&gt;10".
        /// Any other pair, including one numeric and one not, is compared as lower-cased text.
        /// </summary>
        class NameComparator : IComparer<String>
        {
            public int Compare(String name1, String name2)
            {
                int num1;
                int num2;
                if (name1.StartsWith(strDrillHole) && name2.StartsWith(strDrillHole))
                {
                    if (tryParse(name1.Substring(iDrillHolePrefixLength), out num1)
                        && tryParse(name2.Substring(iDrillHolePrefixLength), out num2))
                        return num1.CompareTo(num2);
                    else
                        return name1.ToLower().CompareTo(name2.ToLower());
                }
                else
                    return name1.ToLower().CompareTo(name2.ToLower());
            }
        }
        /// <summary>
        /// Prefix text and its length, shared by all instances and set again by each constructor.
        /// </summary>
        private static String strDrillHole;
        private static Int32 iDrillHolePrefixLength;
        /// <summary>
        /// Wraps Int32.Parse so that any parse failure returns false with val 0: "12" gives true
        /// and 12, while "12a" gives false and 0.
        /// </summary>
        private static bool tryParse(String s, out int val)
        {
            bool bOk = true;
            val = 0;
            try
            {
                val = Int32.Parse(s);
            }
            catch
            {
                bOk = false;
            }
            return bOk;
        }
        // v4.4 additional public method
        public List<ListViewItem> AllProfileNames()
        {
            // Creates one item per profile, in hole order, captioned with the hole and profile
            // names. The Tag holds "hole|profile" joined by SEPCHAR so the pair can be split back
            // apart.
            List<ListViewItem> sOut = new List<ListViewItem>();
            try
            {
                foreach (clsDrillHole dh in DrillHoles)
                {
                    foreach (clsProfile p in dh.Profiles)
                    {
                        ListViewItem it = new ListViewItem(Strings.TXT_HOLE + " " + dh.Name + " " + Strings.TXT_PROFILE + " " + p.Name);
                        it.Tag = dh.Name + SEPCHAR + p.Name;
                        sOut.Add(it);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("AllProfileNames:\n" + ex.Message, Strings.APP_TITLE);
            }
            return sOut;
        }

        /// <summary>
        /// Refills LV with one item per profile whose Tag is the profile object itself. Along the
        /// way it sets each profile's links to its hole, the hole name and its caption.
        /// Globals.DrillHole ends up pointing at the last hole.
        /// </summary>
        public void LoadProfileNames(ref ListView LV)
        {
            try
            {
                LV.Items.Clear();
                foreach (clsDrillHole dh in DrillHoles)
                {
                    // v5.4.0 Install fix - must happen before the "Globals.DrillHole" is overwritten in next "foreach()" iteration
                    Globals.DrillHole = dh;

                    foreach (clsProfile p in dh.Profiles)
                    {
                        p.DrillHole = dh;
                        p.ParentDrillHoleName = dh.Name;
                        p.ParentDrillHoleProfileName = p.DrillHoleProfileCaption();
                        ListViewItem it = new ListViewItem(p.DrillHoleProfileCaption());

                        it.Tag = p;
                        LV.Items.Add(it);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("LoadProfileNames:\n" + ex.Message, Strings.APP_TITLE);
            }
        }

        /// <summary>
        /// Replaces Globals.Job with a job read from the named file in DATA_DIR and returns true.
        /// On failure it logs the error and returns false, and Globals.Job keeps whatever was read
        /// before the failure. The suffix picks the format; a name with neither suffix reads only
        /// the first line and returns true with an empty job.
        /// </summary>
        public static Boolean ReadJob(String JobName)
        {
            String line = "";
            StreamReader sr = null;
            try
            {
                Globals.Job = new clsJob();
                sr = new StreamReader(Globals.DATA_DIR + JobName); // v5.4.0 subbed constant
                line = sr.ReadLine();
                if (JobName.EndsWith(Globals.FILE_SUFFIX))
                {
                    Globals.Job.Name = JobName.Replace(Globals.FILE_SUFFIX, "");
                    // The first line is the 15-field header parsed by StringForm; the job name
                    // comes from the file name without its suffix.
                    Globals.Job.StringForm = line;
                    while (sr.Peek() >= 0)
                    {
                        line = sr.ReadLine();
                        // Each PR line attaches to the last DH read and each SH line to the last
                        // PR, so a hole must come before its profiles and a profile before its
                        // shots. Lines with any other start are skipped.
                        if (line.StartsWith("DH"))
                        {
                            clsDrillHole dh = new clsDrillHole();
                            dh.StringForm = line;
                            Globals.Job.DrillHoles.Add(dh);
                            Globals.DrillHole = dh;
                        }
                        if (line.StartsWith("PR"))
                        {
                            clsProfile p = new clsProfile();
                            p.StringForm = line;
                            Globals.DrillHole.Profiles.Add(p);
                            Globals.Profile = p;
                            Globals.Profile.DrillHole = Globals.DrillHole;
                        }
                        if (line.StartsWith("SH"))
                        {
                            clsShot sh = new clsShot();
                            sh.StringForm = line;
                            switch (sh.Type)
                            {
                                // Interpolated shots are parsed but not kept on the profile.
                                case clsShot.ShotType.cShotTypeInterpolated:
                                    break;
                                case clsShot.ShotType.cShotTypeOriginFore:
                                    Globals.Profile.Origin = sh;
                                    break;
                                case clsShot.ShotType.cShotTypeFloor:
                                    Globals.Profile.FloorShots.Add(sh);
                                    break;
                                case clsShot.ShotType.cShotTypeDrillHole:
                                    // Reading a drill-hole shot also marks the profile's drill
                                    // shot as active.
                                    Globals.Profile.DrillShot = sh;
                                    Globals.Profile.bDrillShotActive = true;
                                    break;
                                // A shot read back is not a new shot: the depth/burden table
                                // read with its profile stays.
                                default:
                                    Globals.Profile.Shots.Add(sh);
                                    break;
                            }
                        }
                    }
                }
                else if (JobName.EndsWith(Globals.FILE_SUFFIX_WM6))
                {
                    // The WM6 header carries no dates, so both are set to now. Field 0 of the
                    // header then overwrites the name taken from the file name.
                    Globals.Job.Name = JobName.Replace(Globals.FILE_SUFFIX_WM6, "");
                    Globals.Job.setStringFormWM6(line);
                    Globals.Job.DateCreated = Utilities.DateString;
                    Globals.Job.DateModified = Globals.Job.DateCreated;
                    // Holes and profiles from this format are marked committed. Crest and toe
                    // shots get their own slots, and ordinary shots go through AddShot rather than
                    // straight into Shots.
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.StartsWith("DH"))
                        {
                            clsDrillHole dh = new clsDrillHole();
                            dh.setStringFormWM6(line);
                            dh.bDrillHoleNotCommitted = false;
                            Globals.Job.DrillHoles.Add(dh);
                            Globals.DrillHole = dh;
                        }
                        if (line.StartsWith("PR"))
                        {
                            clsProfile p = new clsProfile();
                            p.setStringFormWM6(line);
                            p.bProfileNotCommitted = false;
                            Globals.DrillHole.Profiles.Add(p);

                            Globals.Profile = p;
                        }
                        if (line.StartsWith("SH"))
                        {
                            clsShot sh = new clsShot();
                            sh.setStringFormWM6(line);
                            switch (sh.Type)
                            {
                                case clsShot.ShotType.cShotTypeInterpolated:
                                    break;
                                case clsShot.ShotType.cShotTypeCrest:
                                    Globals.Profile.Crest = sh;
                                    break;
                                case clsShot.ShotType.cShotTypeDrillHole:
                                    Globals.Profile.DrillShot = sh;
                                    break;
                                case clsShot.ShotType.cShotTypeFloor:
                                    Globals.Profile.FloorShots.Add(sh);
                                    break;
                                case clsShot.ShotType.cShotTypeOriginFore:
                                    Globals.Profile.Origin = sh;
                                    break;
                                case clsShot.ShotType.cShotTypeToe:
                                    Globals.Profile.Toe = sh;
                                    break;
                                default:
                                    Globals.Profile.AddShot(sh);
                                    break;
                            }
                        }
                    }
                }
                sr.Close();
                return true;
            }
            catch (Exception ex)
            {
                // The reader is closed before logging so the file is not left open after a parse
                // failure.
                if (sr != null) sr.Close();
                ErrorRecorder.LogError(ex, "Program::ReadJob");
                return false;
            }
        }

        /// <summary>
        /// Overwrites &lt;Name&gt;&lt;FILE_SUFFIX&gt; in DATA_DIR with Globals.Job: the header,
        /// then each hole's DH line, then for each profile its PR line followed by its SH lines,
        /// which is the layout ReadJob reads back. DateModified is set first so the header carries
        /// the save time. Errors are logged and reported, and the file may be left partly written.
        /// </summary>
        public static void WriteJob()
        {
            StreamWriter sw = null;
            try
            {
                Globals.Job.DateModified = Utilities.DateString;
                sw = new StreamWriter(Globals.DATA_DIR + Globals.Job.Name + Globals.FILE_SUFFIX, false); // v5.4.0 subbed constant
                sw.WriteLine(Globals.Job.StringForm);
                foreach (clsDrillHole dh in Globals.Job.DrillHoles)
                {
                    sw.WriteLine(dh.StringForm);
                    foreach (clsProfile p in dh.Profiles)
                    {
                        sw.WriteLine(p.StringForm);
                        // Sorting by point number reorders the profile's own Shots and FloorShots
                        // lists in memory, not just the output.
                        p.Shots.Sort(ShotComparer.SortOn.cSortOnPointNumber, ShotComparer.SortDirection.cSortAscending);
                        foreach (clsShot sh in p.Shots)
                        {
                            sw.WriteLine(sh.StringForm);
                        }
                        p.FloorShots.Sort(ShotComparer.SortOn.cSortOnPointNumber, ShotComparer.SortDirection.cSortAscending);
                        foreach (clsShot sh in p.FloorShots)
                        {
                            sw.WriteLine(sh.StringForm);
                        }
                        // The drill shot is written last, and only if one exists.
                        if (p.DrillShot != null)
                            sw.WriteLine(p.DrillShot.StringForm);
                    }
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                if (sw != null) sw.Close();
                ErrorRecorder.LogError(ex, "Program::WriteJob");
                ErrorRecorder.Report(Strings.ERR_INVALIDJOBFILE);
            }
        }
        // v4.4 changes start here: added "ProfileCount" property and replaced calls to ProfileNames function.
        public Int32 ProfileCount
        {
            // The sum of profiles over all holes; it gives the same result as iProfiles.
            get
            {
                if (DrillHoles.Count == 0)
                {
                    return 0;
                }
                int Count = 0;
                foreach (clsDrillHole dh in DrillHoles)
                {
                    Count += dh.Profiles.Count;
                }
                return Count;
            }
        }
        public Int32 iProfiles()
        {
            int Count = 0;
            foreach (clsDrillHole dh in DrillHoles)
            {
                Count += dh.Profiles.Count;
            }
            return Count;
        }
        /// <summary>
        /// Flattens all profiles into an array sized by iProfiles, in hole-then-profile order, and
        /// sets each profile's parent hole name and caption as it goes.
        /// </summary>
        public clsProfile[] getProfiles()
        {
            int i = 0;
            clsProfile[] sout = new clsProfile[iProfiles()];
            foreach (clsDrillHole dh in DrillHoles)
            {
                foreach (clsProfile p in dh.Profiles)
                {
                    sout[i++] = p;
                    p.ParentDrillHoleName = dh.Name;
                    p.ParentDrillHoleProfileName = p.DrillHoleProfileCaption();
                }
            }
            return sout;
        }
        /// <summary>
        /// Builds "count|DH hole P profile|…": for example, profiles A and B in hole 1 give "2|DH 1
        /// P A|DH 1 P B". With no profiles it returns "0".
        /// </summary>
        public String ProfileNames()
        {
            String returnString = "";
            try
            {
                if (ProfileCount == 0)
                {
                    return "0";
                }
                returnString += ProfileCount.ToString();
                foreach (clsDrillHole dh in DrillHoles)
                {
                    foreach (clsProfile p in dh.Profiles)
                    {
                        returnString += "|DH " + dh.Name + " P " + p.Name;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ProfileNames:\n" + ex.Message, Strings.APP_TITLE);
            }
            return returnString;
        }
        // changes in v4.4 end here.
        // v4.5 added functions start here.
        public static void DeleteAllJobs()
        {
            // Deletes each file JobNames lists, and JobNames lists only files that ReadJob could
            // read, so unreadable job files are left in place. JobNames restores the open job
            // afterwards.
            try
            {
                List<String> sJobname = JobNames();
                if (sJobname.Count == 0 || sJobname[0] == "0")
                {
                    return;
                }
                for (int i = 0; i < sJobname.Count; i++)
                {
                    // The entries from JobNames have the form "file.ext: n holes"; the file name
                    // is the text before ":", as ctlJobsMenu cuts it.
                    File.Delete(Globals.DATA_DIR + sJobname[i].Substring(0, sJobname[i].IndexOf(":"))); // v5.4.0 subbed constant
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("DeleteAllJobs:\n" + ex.Message, Strings.APP_TITLE);
            }
        }

        /// <summary>
        /// Filled by addJobItems during a JobNames call. Each call replaces it, and the caller
        /// receives this same list object.
        /// </summary>
        static List<string> items;
        /// <summary>
        /// Lists every .fp and .fprd file with its hole count, sorted by text. Each file is fully
        /// read to get the count; the job, drill hole and profile that were open are put back
        /// afterwards.
        /// </summary>
        public static List<String> JobNames()
        {
            // Saved because each ReadJob call below replaces Globals.Job and can move
            // Globals.DrillHole and Globals.Profile.
            clsJob openJob = Globals.Job;
            clsDrillHole openDrillHole = Globals.DrillHole;
            clsProfile openProfile = Globals.Profile;
            items = new List<string>();
            addJobItems(Directory.GetFiles(Globals.DATA_DIR, "*" + Globals.FILE_SUFFIX)); // v5.4.0 subbed constant
            addJobItems(Directory.GetFiles(Globals.DATA_DIR, "*" + Globals.FILE_SUFFIX_WM6)); // v5.4.0 subbed constant
            Globals.Job = openJob;
            Globals.DrillHole = openDrillHole;
            Globals.Profile = openProfile;
            // Plain string sort on the whole entry, so the order follows the file names.
            items.Sort();
            return items;
        }
        /// <summary>
        /// Reads each path as a job through ReadJob and, when that returns true, adds
        /// "&lt;name&gt;&lt;suffix&gt;: n &lt;word&gt;". Counts above 1 take TXT_DRILLHOLES, while
        /// 0 and 1 take TXT_DRILLHOLE. Files that fail to read are left out.
        /// </summary>
        private static void addJobItems(String[] Files)
        {
            String sItem;
            for (int i = 0; i <= Files.GetUpperBound(0); i++)
            {
                sItem = Files[i];
                // Strips the directory, whichever separator GetFiles joined it with.
                sItem = Path.GetFileName(sItem); // v5.4.0 subbed constant
                try
                {
                    if (ReadJob(sItem))
                    {
                        string s = sItem + ": " + Globals.Job.DrillHoles.Count.ToString() + " " + (Globals.Job.DrillHoles.Count > 1 ? Strings.TXT_DRILLHOLES : Strings.TXT_DRILLHOLE);
                        items.Add(s);
                    }
                }
                catch { }
            }
        }
        // v4.5 changes end here.


        #region String Form Functions
        /// <summary>
        /// Serialized string form used to write the Job's header line to file
        /// </summary>
        public String StringForm
        {
            // Writes 15 fields joined by SEPCHAR in this order: laser model, DMS, GPS, Meters,
            // profile notes, origin coords, hole index, drill angle, drill offset, burden, stem
            // depth, sub-drill, created, modified and note. Numbers use Globals.USA so the decimal
            // separator does not follow the device culture, and the setter reads the same indices
            // 0 to 14.
            get
            {
                String sOut = null;
                sOut = (LaserModel.Length > 0 ? LaserModel : PLACEHOLDER) + SEPCHAR;
                sOut += DMS.ToString() + SEPCHAR;
                sOut += GPS.ToString() + SEPCHAR;
                sOut += Meters.ToString() + SEPCHAR;
                sOut += bProfileNotes.ToString() + SEPCHAR;
                sOut += bOriginCoords.ToString(Globals.USA) + SEPCHAR;
                sOut += DrillHoleIdx.ToString(Globals.USA) + SEPCHAR;
                sOut += DrillAngle.ToString("G", Globals.USA) + SEPCHAR;
                sOut += DrillOffset.ToString("G", Globals.USA) + SEPCHAR;
                sOut += Burden.ToString("G", Globals.USA) + SEPCHAR;
                sOut += StemDepth.ToString("G", Globals.USA) + SEPCHAR;
                sOut += SubDrill.ToString("G", Globals.USA) + SEPCHAR;
                sOut += DateCreated + SEPCHAR;
                sOut += DateModified + SEPCHAR;
                sOut += Note.Length > 0 ? Note : PLACEHOLDER;
                return sOut;
            }
            set
            {
                // Expects at least 15 fields; a missing field, or a value the Parse calls cannot
                // read, throws, and ReadJob turns that into false.
                String[] fields = value.Split(SEPCHAR);
                // A placeholder or the text "null" in the field reads as no laser model.
                LaserModel = (fields[0].Equals(PLACEHOLDER) || fields[0].Equals("null")) ? "" : fields[0];
                DMS = Boolean.Parse(fields[1]);
                GPS = Boolean.Parse(fields[2]);
                Meters = Boolean.Parse(fields[3]);
                bProfileNotes = Boolean.Parse(fields[4]);
                bOriginCoords = Boolean.Parse(fields[5]);
                DrillHoleIdx = Int32.Parse(fields[6], Globals.USA);
                DrillAngle = Double.Parse(fields[7], Globals.USA);
                DrillOffset = Double.Parse(fields[8], Globals.USA);
                Burden = Double.Parse(fields[9], Globals.USA);
                StemDepth = Double.Parse(fields[10], Globals.USA);
                SubDrill = Double.Parse(fields[11], Globals.USA);
                DateCreated = fields[12];
                DateModified = fields[13];
                Note = fields[14].Equals(PLACEHOLDER) ? "" : fields[14];
            }
        }
        /// <summary>
        /// Reads the 7-field WM6 header: name, origin coords, hole index, drill angle, drill
        /// offset, burden and sub-drill. Every other field, including StemDepth, keeps its
        /// constructor value.
        /// </summary>
        public void setStringFormWM6(String value)
        {
            String[] fields = value.Split(SEPCHAR);
            Name = fields[0];
            bOriginCoords = Boolean.Parse(fields[1]);
            DrillHoleIdx = Int32.Parse(fields[2], Globals.USA);
            DrillAngle = Double.Parse(fields[3], Globals.USA);
            DrillOffset = Double.Parse(fields[4], Globals.USA);
            Burden = Double.Parse(fields[5], Globals.USA);
            SubDrill = Double.Parse(fields[6], Globals.USA);

        }
        #endregion
        /// <summary>
        /// Advances the counter and saves at once through WriteJob, which writes Globals.Job rather
        /// than this instance. It returns the new value, so 4 becomes "5".
        /// </summary>
        public String AllocateDrillHoleIdx()
        {
            DrillHoleIdx++;
            WriteJob();
            return DrillHoleIdx.ToString();
        }
        /// <summary>
        /// Previews the next number, with a leading space, without changing the counter: with
        /// DrillHoleIdx at 4 it returns " 5".
        /// </summary>
        public String AnticipateDrillHoleIdx()
        {
            return " " + (DrillHoleIdx + 1).ToString();
        }
    }
}
