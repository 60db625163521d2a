using System;
using System.Windows.Forms;

namespace FaceProfiler
{
    /// <summary>
    /// Defines the structure of a clsDrillHole object
    /// </summary>
    public class clsDrillHole
    {
        #region Variables

        /// <summary>
        /// Separates fields inside one record. A '|' in Name, DateCreated or DateModified shifts
        /// every later field when the record is read back.
        /// </summary>
        private const char SEPCHAR = '|';
        /// <summary>
        /// Read back as an empty note. The getter writes Note unchanged, so an empty note gives an
        /// empty last field.
        /// </summary>
        private const string PLACEHOLDER = "~";
        public string Name;
        public string DateCreated;
        public string DateModified;
        public bool bDrillHoleNotCommitted;
        public string Note;
        public int DrillHoleIdx;   //ordinal number of the drill hole within the collection
        public int ProfileIdx;  //Tracks the number of profiles, but essentially distinctifies profile names within the DrillHole
        public clsProfileCollection Profiles;
        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the clsDrillHole class.</summary>
        public clsDrillHole()
        {
            this.Name = "";
            this.Note = "";
            this.ProfileIdx = 0;
            this.Profiles = new clsProfileCollection();
        }
        #endregion

        #region Properties
        public string DrillHoleCaption
        {
            get
            {
                // Avoids a doubled prefix for names that already carry it, such as those built by
                // setStringFormWM6.
                if (this.Name.StartsWith(Strings.TXT_DRILLHOLE))
                    return Name;

                return Strings.TXT_DRILLHOLE + " " + this.Name;
            }
        }

        public System.Collections.Generic.List<String> ProfileNames()
        {
            System.Collections.Generic.List<String> lstNames = new System.Collections.Generic.List<String>();
            try
            {
                if (this.Profiles.Count == 0)
                    return lstNames;

                foreach (clsProfile profile in Profiles)
                {
                    lstNames.Add(profile.Name);
                }
                return lstNames;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("ProfileNames:\n" + ex.Message, Strings.APP_TITLE);
            }
            return lstNames;
        }


        /// <summary>
        /// Converts the drill hole to and from its delimited string form.
        /// </summary>
        public string StringForm
        {
            get
            {
                string sRet;
                // Field order: "DH", DrillHoleIdx, Name, ProfileIdx, DateCreated, DateModified,
                // Note. The setter reads the same positions and ignores field 0. Fewer than seven
                // fields throws IndexOutOfRangeException. Extra fields from a '|' in Note are
                // dropped.
                sRet = "DH" + SEPCHAR + DrillHoleIdx.ToString(Globals.USA) + SEPCHAR + Name + SEPCHAR +
                     ProfileIdx.ToString(Globals.USA) + SEPCHAR + DateCreated + SEPCHAR +
                     DateModified + SEPCHAR + Note;
                return sRet;
            }
            set
            {
                string[] sFields = value.Split(SEPCHAR);
                this.DrillHoleIdx = int.Parse(sFields[1]);
                this.Name = sFields[2];
                this.ProfileIdx = int.Parse(sFields[3], Globals.USA);
                this.DateCreated = sFields[4];
                this.DateModified = sFields[5];
                this.Note = (sFields[6].Equals(PLACEHOLDER)) ? "" : sFields[6];
            }
        }

        /// <summary>
        /// legacy conversion creator from FP4WM6
        /// </summary>
        /// <param name="value"></param>
        public void setStringFormWM6(string value)
        {
            string[] sFields = value.Split(SEPCHAR);
            // Legacy layout: tag, hole number, profile ordinal, optional note. The name is built
            // from the number, which must parse as an integer.
            this.Name = Strings.TXT_DRILLHOLE + " " + sFields[1];
            this.DrillHoleIdx = int.Parse(sFields[1]);
            this.ProfileIdx = int.Parse(sFields[2], Globals.USA);
            if (sFields.Length > 3)
                this.Note = sFields[3];
        }

        /// <summary>
        /// Increments the profile ordinal.  Handles both adding and creating.
        /// </summary>
        /// <returns>new value of the profile ordinal as a string</returns>
        public string AllocateProfileIdx()
        {
            // Here ProfileIdx is only incremented. Example: at 2, AnticipateProfileIdx returns "
            // 3" without changing state, and this returns "3" and leaves ProfileIdx at 3.
            ProfileIdx++;
            return ProfileIdx.ToString();
        }

        /// <summary>
        /// Handles the new profile creation wizard
        /// </summary>
        /// <returns>next value of the profile ordinal as a string</returns>
        public string AnticipateProfileIdx()
        {
            return " " + (ProfileIdx+1).ToString();
        }

        #endregion
    }
}
