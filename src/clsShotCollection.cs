/*
 * Keeps survey shots in a list addressed from 1, sorted through ShotComparer, which orders shots
 * by X, Y, Z or point index in either direction. The whole list converts to and from one string:
 * each shot's StringForm is joined with '&', and on the way back each piece is rebuilt with the
 * string constructor of clsShot.
 */
using System;
using System.Collections;
using System.Text;

namespace FaceProfiler
{
    public class ShotComparer : IComparer
    {
        public enum SortOn
        {
            cSortOnX = 1,
            cSortOnY = 2,
            cSortOnZ = 3,
            cSortOnPointNumber = 4
        }

        public enum SortDirection
        {
            cSortAscending = 1,
            cSortDescending = 2
        }

        private SortOn SortProperty;

        private SortDirection Direction;

        public ShotComparer(SortOn propertyToSort) : this(propertyToSort, SortDirection.cSortAscending)
        {
        }

        public ShotComparer(SortOn propertyToSort, SortDirection Direction)
        {
            SortProperty = propertyToSort;
            this.Direction = Direction;
        }

        /// <summary>
        /// Both arguments must be clsShot or the cast throws. A SortOn value outside the four cases
        /// leaves both keys 0, so every pair compares equal. Sorting on X uses X, not X3d, and
        /// point indexes are compared as doubles.
        /// </summary>
        public int Compare(object x, object y)
        {
            double ValueX = 0;
            double ValueY = 0;

            switch (SortProperty)
            {
                case (SortOn.cSortOnX):
                    ValueX = ((clsShot)x).X;
                    ValueY = ((clsShot)y).X;
                    break;

                case (SortOn.cSortOnY):
                    ValueX = ((clsShot)x).Y;
                    ValueY = ((clsShot)y).Y;
                    break;

                case (SortOn.cSortOnZ):
                    ValueX = ((clsShot)x).Z;
                    ValueY = ((clsShot)y).Z;
                    break;

                case (SortOn.cSortOnPointNumber):
                    ValueX = ((clsShot)x).PointIdx;
                    ValueY = ((clsShot)y).PointIdx;
                    break;
            }

            // Descending only flips the sign: for keys 2 and 5, ascending returns -1 and
            // descending returns 1.
            if (ValueX == ValueY) return 0;
            else if (ValueX > ValueY)
            {
                if (Direction == SortDirection.cSortAscending)
                    return 1;
                else
                    return -1;
            }
            else
            {
                if (Direction == SortDirection.cSortAscending)
                    return -1;
                else
                    return 1;
            }
        }
    }

    public class clsShotCollection : CollectionBase
    {
        /// <summary>
        /// Separator between shots; a note containing it splits that shot in two when the string is
        /// read back.
        /// </summary>
        private const char SEPCHAR = '&';

        public void Add(clsShot Shot)
        {
            List.Add(Shot);
        }

        /// <summary>
        /// Index is 1-based: Insert(1, s) puts s at the front, and 0 throws.
        /// </summary>
        public void Insert(int Index, clsShot Shot)
        {
            List.Insert(Index - 1, Shot);
        }

        /// <summary>
        /// Also 1-based, so Remove(1) drops the first shot.
        /// </summary>
        public void Remove(int Index)
        {
            List.RemoveAt(Index - 1);
        }

        /// <summary>
        /// 1-based, unlike Sort and StringForm, which use the inner list from 0.
        /// </summary>
        public clsShot this[int Index]
        {
            get
            {
                return ((clsShot)(List[Index - 1]));
            }
            set
            {
                List[Index - 1] = value;
            }
        }

        public void Sort(ShotComparer.SortOn SortCol, ShotComparer.SortDirection Direction)
        {
            ShotComparer comparer = new ShotComparer(SortCol, Direction);
            // Sorts in place; ArrayList.Sort is not stable, so shots with equal keys may swap
            // order.
            InnerList.Sort(comparer);
        }

        // StringForm
        // I am a string with all my members inside me, encoded in StringForm

        public string StringForm
        {
            get
            {
                int i = 0;
                StringBuilder sb;

                // An empty list gives an empty string, which the setter reads back as an empty
                // list; two shots give "SH|...&SH|...".
                if (List.Count == 0) return "";

                sb = new StringBuilder(((clsShot)(List[0])).StringForm);
                if (List.Count > 1)
                {
                    for (i = 1; i < this.Count; i++)
                    {
                        sb.Append(SEPCHAR + ((clsShot)(List[i])).StringForm);
                    }
                }

                return sb.ToString();
            }
            set
            {
                // Clears first, so null or empty text leaves the collection empty, and a piece
                // that fails to parse throws after the earlier pieces have been added.
                List.Clear();

                if (String.IsNullOrEmpty(value))
                {
                    return;
                }

                string[] SSplit = value.Split(SEPCHAR);

                foreach (string stmp in SSplit)
                {
                    List.Add(new clsShot(stmp));
                }
            }
        }
    }
}
