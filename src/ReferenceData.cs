/*
 * Builds the fixed option lists the program offers for angle units, distance units, camera
 * resolutions and report formats, each held in a public list filled once in the constructor. The
 * lists hold small nested types whose ToString returns the display name, so an entry can be added
 * straight to a combo box or list box and shows that name. The unit and resolution types sort by
 * that name, not by code or size. The enums supply the codes, and ReportFormatCode values are cast
 * to int when the report list is built.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace FaceProfiler
{
	public class ReferenceData
	{
		/// <summary>
		/// Listed in the same order as the CameraResolutions entries, so the int value of a member
		/// equals that entry's Code, from 0 for cr640x480 up to 5 for cr2048x1536.
		/// </summary>
		public enum CameraResolutionCode { cr640x480, cr800x600, cr1024x768, cr1280x960, cr1600x1200, cr2048x1536 }
		public enum OrientationType { Left, Right, Fore, Back }
		/// <summary>
		/// Members take the default values 0 to 3 in the order listed.
		/// </summary>
		public enum RecordTypeCode { Origin, Deck, Toe, Traverse }
		/// <summary>
		/// Numbered from 1, so each member's int value is the Code stored in its ReportFormatType
		/// entry, and no report format has code 0.
		/// </summary>
		public enum ReportFormatCode { JobReportTxt = 1, JobReportCsv = 2, ProfileListTxt = 3, ProfileListCsv = 4, ProfilePlot = 5, SummaryPlot = 6, XYmap = 7, AllTypes = 8 }

		/// <summary>
		/// Public fields, so callers read and change these lists directly; each has at least two
		/// entries once the constructor has run.
		/// </summary>
		public List<UnitAngleType> AngleUnits;
		public List<CameraResolutionType> CameraResolutions;
		public List<UnitDistanceType> DistanceUnits;
		public List<ReportFormatType> ReportFormatTypes;

		/// <summary>
		/// Fills every list in display order. Each new ReferenceData builds its own lists and
		/// entries, so changing an entry on one instance does not touch another.
		/// </summary>
		public ReferenceData()
		{
			AngleUnits = new List<UnitAngleType>();
			// In both unit lists the first entry has Flag false and the second has Flag true.
			AngleUnits.Add(new UnitAngleType("D", false, Strings.OPT_DEGREES));
			AngleUnits.Add(new UnitAngleType("G", true, Strings.OPT_GRADS));
		
			CameraResolutions = new List<CameraResolutionType>();
			// Code equals the entry's position in the list, 0 to 5. The constructor takes width
			// before height, so "1 MP" is 1280 wide and 960 tall.
			CameraResolutions.Add(new CameraResolutionType(0, "640x480", 640, 480));
			CameraResolutions.Add(new CameraResolutionType(1, "800x600", 800, 600));
			CameraResolutions.Add(new CameraResolutionType(2, "1024x768", 1024, 768));
			CameraResolutions.Add(new CameraResolutionType(3, "1 MP", 1280, 960));
			CameraResolutions.Add(new CameraResolutionType(4, "2 MP", 1600, 1200));
			CameraResolutions.Add(new CameraResolutionType(5, "3 MP", 2048, 1536));

			DistanceUnits = new List<UnitDistanceType>();
			DistanceUnits.Add(new UnitDistanceType("F", false, Strings.OPT_FEET));
			DistanceUnits.Add(new UnitDistanceType("M", true, Strings.OPT_METERS));

			ReportFormatTypes = new List<ReportFormatType>();
			// Added out of enum order, with the CSV form of each list before the TXT form, so a
			// list position is not the code: the first entry has Code 2. Look formats up by Code,
			// not by index.
			ReportFormatTypes.Add(new ReportFormatType((int)ReportFormatCode.JobReportCsv, Strings.OPT_JOBREPORTCSV, ".csv", false));
			ReportFormatTypes.Add(new ReportFormatType((int)ReportFormatCode.JobReportTxt, Strings.OPT_JOBREPORTTXT, ".txt", false));
			ReportFormatTypes.Add(new ReportFormatType((int)ReportFormatCode.ProfileListCsv, Strings.OPT_PROFILELISTCSV, ".csv", false));
			ReportFormatTypes.Add(new ReportFormatType((int)ReportFormatCode.ProfileListTxt, Strings.OPT_PROFILELISTTXT, ".txt", false));
			// ShowGraphOpts is true for the three bitmap outputs and for AllTypes, and false for
			// the text and CSV reports.
			ReportFormatTypes.Add(new ReportFormatType((int)ReportFormatCode.ProfilePlot, Strings.OPT_PROFILEPLOT, ".bmp", true));
			ReportFormatTypes.Add(new ReportFormatType((int)ReportFormatCode.SummaryPlot, Strings.OPT_PROFILESUMMARY, ".bmp", true));
			ReportFormatTypes.Add(new ReportFormatType((int)ReportFormatCode.XYmap, Strings.CAP_XYMAP, ".bmp", true));
			// AllTypes has an empty suffix, so appending ReportFileSuffix to a file name adds
			// nothing for it.
			ReportFormatTypes.Add(new ReportFormatType((int)ReportFormatCode.AllTypes, Strings.OPT_ALLTYPES, "", true));
		}

		/// <summary>
		/// Pairs an int code with a display name and sorts by the name.
		/// </summary>
		public class RecordType : IComparable<RecordType>
		{
			private int m_code;
			private string m_name;

			public int Code { get { return m_code; } set { m_code = value; } }
			public string Name { get { return m_name; } set { m_name = value; } }

			public override string ToString()
			{
				return m_name;
			}

			public int CompareTo(RecordType other)
			{
				// Uses string.CompareTo, which is culture-sensitive. A null other, or a null name
				// on this instance, throws NullReferenceException.
				return this.m_name.CompareTo(other.Name);
			}

			public RecordType(int code, string name)
			{
				m_code = code;
				m_name = name;
			}
		}

		/// <summary>
		/// Describes one report output: its ReportFormatCode value, display name, file suffix and
		/// whether graph options apply. Unlike the other nested types it defines no ordering.
		/// </summary>
		public class ReportFormatType
		{
			private int m_code;
			private string m_name;
			private string m_report_file_suffix;
			private bool m_show_graph_opts;

			public int Code { get { return m_code; } set { m_code = value; } }
			public string Name { get { return m_name; } set { m_name = value; } }
			public string ReportFileSuffix { get { return m_report_file_suffix; } set { m_report_file_suffix = value; } }
			public bool ShowGraphOpts { get { return m_show_graph_opts; } set { m_show_graph_opts = value; } }

			public override string ToString()
			{
				return m_name;
			}

			public ReportFormatType(int code, string name, string suffix, bool show_graph_opts)
			{
				m_code = code;
				m_name = name;
				m_report_file_suffix = suffix;
				m_show_graph_opts = show_graph_opts;
			}
		}

		/// <summary>
		/// Sorting compares names, not pixel counts, so "640x480" sorts after "1024x768" because
		/// '6' follows '1'.
		/// </summary>
		public class CameraResolutionType : IComparable<CameraResolutionType>
		{
			/// <summary>
			/// The lowest resolution, the same as the first entry of CameraResolutions.
			/// </summary>
			public static readonly CameraResolutionType cameraResLow = new CameraResolutionType(0, "640x480", 640, 480);

			private int m_code;
			private string m_name;
			private int m_height;
			private int m_width;

			public int Code { get { return m_code; } set { m_code = value; } }
			public string Name { get { return m_name; } set { m_name = value; } }
			public int Height { get { return m_height; } set { m_height = value; } }
			public int Width { get { return m_width; } set { m_width = value; } }

			public override string ToString()
			{
				return m_name;
			}

			public int CompareTo(CameraResolutionType other)
			{
				return this.m_name.CompareTo(other.Name);
			}
			
			/// <summary>
			/// Callers pass width before height, even though the body stores height first.
			/// </summary>
			public CameraResolutionType(int code, string name, int width, int height)
			{
				m_code = code;
				m_name = name;
				m_height = height;
				m_width = width;
			}
		}
		/// <summary>
		/// Holds a one-letter unit code, a flag and a display name; list controls show the name
		/// through ToString.
		/// </summary>
		public class UnitDistanceType : IComparable<UnitDistanceType>
		{
			private string m_code;
			private bool m_flag;
			private string m_name;

			public string Code { get { return m_code; } set { m_code = value; } }
			public bool Flag { get { return m_flag; } set { m_flag = value; } }
			public string Name { get { return m_name; } set { m_name = value; } }

			public override string ToString()
			{
				return m_name;
			}

			public int CompareTo(UnitDistanceType other)
			{
				return this.m_name.CompareTo(other.Name);
			}

			public UnitDistanceType(string code, bool flag, string name)
			{
				m_code = code;
				m_flag = flag;
				m_name = name;
			}
		}


		/// <summary>
		/// Same shape and name ordering as UnitDistanceType, used for the angle list.
		/// </summary>
		public class UnitAngleType : IComparable<UnitAngleType>
		{
			private string m_code;
			private bool m_flag;
			private string m_name;

			public string Code { get { return m_code; } set { m_code = value; } }
			public bool Flag { get { return m_flag; } set { m_flag = value; } }
			public string Name { get { return m_name; } set { m_name = value; } }

			public override string ToString()
			{
				return m_name;
			}

			public int CompareTo(UnitAngleType other)
			{
				return this.m_name.CompareTo(other.Name);
			}

			public UnitAngleType(string code, bool flag, string name)
			{
				m_code = code;
				m_flag = flag;
				m_name = name;
			}
		}
	}
}
