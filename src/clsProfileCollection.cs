/*
 * Keeps clsProfile objects in a list addressed from 1 and saves or restores the whole set as one
 * string, with each profile's StringForm joined by the four characters of SEPCHAR.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FaceProfiler
{
    public class clsProfileCollection : CollectionBase
    {
        //seperator character
        private static char[] SEPCHAR = new char[] { '\\', 'P', 'C', '\\' };

        public void Add(clsProfile Profile)
        {
            List.Add(Profile);
        }

        public void Insert(int Index, clsProfile Profile)
        {
            List.Insert(Index - 1, Profile);
        }

        public void Remove(int Index)
        {
            List.RemoveAt(Index - 1);
        }

        /// <summary>
        /// Every index in this class counts from 1, so Index 1 is the first element.
        /// </summary>
        public clsProfile this[int Index]
        {
            get
            {
                return (clsProfile)List[Index - 1];
            }
            set
            {
                List[Index - 1] = value;
            }
        }

        public string StringForm
        {
            get
            {
                int i = 0;
                // An empty collection gives "", which the setter reads back as no profiles.
                if (List.Count == 0)
                    return "";
                string result = ((clsProfile)List[0]).StringForm;
                if (List.Count > 1)
                {
                    i = 1;
                    while (i < Count)
                    {
                        // The separator goes only between profiles, so a single profile gives its
                        // StringForm alone.
                        result = result + new string(SEPCHAR) + ((clsProfile)List[i]).StringForm;
                        i = i + 1;
                    }
                }
                return result;
            }
            set
            {
                clsProfile Profile = null;

                //clean up any existing objects
                List.Clear();


                if (string.IsNullOrEmpty(value))
                    return;


                // Splitting keeps empty pieces, and each piece is read by clsProfile.StringForm. A
                // piece with neither 19 nor 20 fields yields a profile with constructor defaults,
                // which read Globals.Job.
                string[] strArgs = value.Split(new string[] { new string(SEPCHAR) }, StringSplitOptions.None);

                foreach (var strArg in strArgs)
                {
                    Profile = new clsProfile();
                    Profile.StringForm = strArg;
                    List.Add(Profile);
                }


            }
        }
    }
}
