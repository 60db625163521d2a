using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Resources;


namespace FaceProfiler {
	public class clsReportColumn {										// Used to create space delimited report
		public bool bColumnIsText;
		public string columnHeader;
		public int columnWidth;

		/// <summary>
		/// Column width is never less than the header length.
		/// </summary>
		public clsReportColumn(string headerText, bool isText) {			// Header text sets minimum column width
			bColumnIsText = isText;
			columnHeader = headerText;
			columnWidth = headerText.Length;
		}
		public clsReportColumn(string headerText, int minWidth) {			// User sets minimum column width
			bColumnIsText = false;
			columnHeader = headerText;
			columnWidth = Math.Max(minWidth, headerText.Length);
		}
		public clsReportColumn(string headerText, int minWidth, bool isText) {			// User sets mix and text type
			bColumnIsText = isText;
			columnHeader = headerText;
			columnWidth = Math.Max(minWidth, headerText.Length);
		}
		/// <summary>
		/// Ignores columnWidth, giving the bare header followed by one space.
		/// </summary>
		public string textColumnName() {
			return columnHeader + " ";				// At least one space between columns
		}
		public string paddedHeader() {				// Make header string equal to column width
			// Non-text columns are right aligned and text columns left aligned. Each piece ends
			// with one space.
			if (!bColumnIsText) return columnHeader.PadLeft(columnWidth) + " ";
			return columnHeader.PadRight(columnWidth) + " ";
		}
		public string paddedValue(string value) {	// Make value string equal to column width
			// A value longer than columnWidth is not cut. With width 5, "123456" stays 6
			// characters and shifts the later columns.
			if (!bColumnIsText) return value.PadLeft(columnWidth) + " ";
			return value.PadRight(columnWidth) + " ";
		}
		public string columnUnderline() {			// Because we're using a PC mono-spaced font
			return new string('=', columnWidth) + " ";
		}
	}
}
