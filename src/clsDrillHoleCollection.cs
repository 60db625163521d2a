using System;
using System.Collections;
using System.Windows.Forms;

namespace FaceProfiler
{
    /// <summary>Defines a collection of shot holes objects.</summary>
    public class clsDrillHoleCollection : System.Collections.CollectionBase
    {
        #region Methods

        /// <summary>
        /// Adds, inserts and removes drill holes.
        /// </summary>
        /// <remarks>Insert and Remove use a one-based index.</remarks>
        public void Add(clsDrillHole DrillHole) { List.Add(DrillHole); }
        /// <summary>
        /// Index is one-based. Insert(1, x) puts x first, and an index of 0 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int Index, clsDrillHole DrillHole) { List.Insert(Index - 1,DrillHole); }
        public void Remove(int Index) { List.RemoveAt(Index - 1); }

        #endregion

        #region Indexers
        /// <summary>
        /// Returns the DrillHole at the passed in one-based index.
        /// </summary>
        /// <param name="Index">One-based index</param>
        /// <returns>A clsDrillHole object</returns>
        public clsDrillHole this[int Index]
        {
            // One-based here, while StringForm walks List with zero-based indexes.
            get { return ((clsDrillHole)List[Index-1]); }
            set { List[Index-1] = (value); }
        }

        /// <summary>Converts to and from a string to fill the collection.</summary>
        public string StringForm
        {
            get
            {
                int i = 0;
                // An empty collection gives "". The setter turns null or "" back into an empty
                // collection, so this round-trips.
                if (this.List.Count == 0)
                    return "";
                string sDrillHoles = ((clsDrillHole)List[0]).StringForm;
                if (this.List.Count > 1)
                {
                    for (i = 1; i < Count; i++)
                    {
                        // Records are joined with the four-character sequence built from SEPCHAR.
                        // A field containing it would split one record into two.
                        sDrillHoles += new string(SEPCHAR) + ((clsDrillHole)List[i]).StringForm;
                    }
                }
                return sDrillHoles;
            }
            set
            {
                clsDrillHole DrillHole = null;
                // Clears first, so assigning null or "" always leaves the collection empty.
                List.Clear();
                if (String.IsNullOrEmpty(value)) return;
                string[] sDrillHoles = value.Split(new string[] { new string(SEPCHAR) }, StringSplitOptions.None);

                foreach (string sDrillHole in sDrillHoles)
                {
                    DrillHole = new clsDrillHole();
                    // A malformed record throws here, leaving the records before it already added.
                    DrillHole.StringForm = sDrillHole;
                    List.Add(DrillHole);
                }
            }
        }

        #endregion

        private static char[] SEPCHAR = new char[4] { '\\', 'D', 'C', '\\' };
    }
}
