/*
 * Keeps a list of depth/burden entries and converts it to and from a single string. Entries are
 * joined with \DB\, and each entry's five fields are joined with \DBE\. Numbers are written and
 * read with Globals.USA, so the text reads back the way it was written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FaceProfiler
{
	public class clsDepthBurden : CollectionBase
	{
		public void Add(clsDBEntry Entry)
		{
			List.Add(Entry);
		}

		/// <summary>
		/// The index is 1-based: this[1] is the first entry, and this[0] asks List for index -1,
		/// which throws ArgumentOutOfRangeException.
		/// </summary>
		public clsDBEntry this[int Index]
		{
			get
			{
				return (clsDBEntry)List[Index - 1];
			}
			set
			{
				List[Index - 1] = value;
			}
		}

		private static String SEPCHAR = @"\DB\";

		public string StringForm
		{
			get
			{
				// An empty list is written as "~", and the setter reads that back as an empty
				// list.
				if (List.Count == 0) return "~";
				int i = 0;
				string s = ((clsDBEntry)(List[0])).StringForm;
				if (List.Count > 1) // Add if another entry.
				{
					i = 1;
					while (i <= Count - 1)
					{
						s += SEPCHAR + ((clsDBEntry)(List[i])).StringForm;
						i++;
					}
				}
				return s;
			}
			set
			{
				clsDBEntry e = null;

				List.Clear(); // re-initialize 
				// The list is cleared before these checks, so null, empty or "~" input leaves it
				// empty instead of keeping the old entries.
				if (String.IsNullOrEmpty(value)) return;
				if (value.Equals("~")) return;

				// The pattern escapes each backslash so it matches the literal text \DB\. Each
				// piece becomes one entry, so "a\DB\b" gives two.
				string[] pa = Regex.Split(value, @"\\DB\\");
				foreach (string p in pa)
				{
					e = new clsDBEntry();
					e.StringForm = p;
					List.Add(e);
				}
			}
		}
	}


	// This is an entry in the Depth/Burden array.
	public class clsDBEntry
	{
		/// <summary>
		/// Starts with zero depth and burden, an empty note and new coordinates, so StringForm can
		/// be read before anything is set.
		/// </summary>
		public clsDBEntry()
		{
			Depth = 0;
			Burden = 0;
			Note = "";
			Face = new clsCoordinate();
			Drill = new clsCoordinate();
		}

		private static String SEPCHAR = @"\DBE\";

		public string StringForm
		{
			get
			{
				string s = null;
				// Fields are written in the order Depth, Burden, Note, Face, Drill, and the setter
				// reads them back by position.
				s = Depth.ToString(Globals.USA) + SEPCHAR + Burden.ToString(Globals.USA) + SEPCHAR + Note + SEPCHAR + Face.StringForm + SEPCHAR + Drill.StringForm;
				return s;
			}
			set
			{
				string[] pa = Regex.Split(value, @"\\DBE\\");
				// A parse failure is swallowed. Fields set before it keep their new values and the
				// rest keep their old ones: with three pieces, Depth, Burden and Note are set,
				// then pa[3] throws and Face and Drill stay unchanged.
				try
				{
					Depth = double.Parse(pa[0],Globals.USA);
					Burden = double.Parse(pa[1], Globals.USA);
					Note = pa[2];
					Face.StringForm = pa[3];
					Drill.StringForm = pa[4];
				}
				catch
				{
				}
			}
		}

		public Double Depth;
		public Double Burden;
		public String Note;
		public clsCoordinate Face;
		public clsCoordinate Drill;
	}
}
