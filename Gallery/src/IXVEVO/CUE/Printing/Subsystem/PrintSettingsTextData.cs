/*
 * Holds a printer's settings as five text values plus a page orientation, and carries one such set
 * to event handlers through PrinterSettingsChangedEventArgs. Two sets are equal when all six
 * values match. The hash code comes from the same text that ToString builds. Clone gives a copy
 * whose properties can then be set without touching the source.
 */
using System;

namespace IXVEVO.CUE.Printing.Subsystem
{
	#region PrintSettingsTextData class
    /// <summary>
	/// Data that goes with PrinterSettingsChange event
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute (System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class PrintSettingsTextData: System.ICloneable
	{	
		/// <summary>
		/// Each text field starts empty, but the setters accept null. Equals compares null through
		/// string.Compare, and ToString prints null the same as empty.
		/// </summary>
		string _PrinterName = string.Empty;
		public string PrinterName
		{
			get{return _PrinterName;}
			set{_PrinterName = value;}
		}

		string _PaperSize = string.Empty;
		public string PaperSize
		{
			get{return _PaperSize;}
			set{_PaperSize = value;}
		}

		string _PaperType = string.Empty;
		public string PaperType
		{
			get{return _PaperType;}
			set{_PaperType = value;}
		}

		string _Quality = string.Empty;
		public string Quality
		{
			get{return _Quality;}
			set{_Quality = value;}
		}

		string _PaperTray = string.Empty;
		public string PaperTray
		{
			get{return _PaperTray;}
			set{_PaperTray = value;}
		}

		/// <summary>
		/// A new instance reports Portrait until Orientation is set.
		/// </summary>
		IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.dmOrient _Orientation = IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.dmOrient.Portrait; 
		public IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.dmOrient Orientation
		{
			get{return _Orientation;}
			set{_Orientation = value;}
		}

		public override bool Equals(object obj)
		{
			bool equal = false;

			if (obj == null) equal = false;
			
			// The null check above does not return. A null or wrongly typed argument instead makes
			// the cast or member access throw, and the catch turns that into false.
			try
			{
				// The five strings are compared case-sensitively under the current culture, then
				// the orientation by value. Any mismatch short-circuits to false.
				equal = string.Compare(this.PrinterName,((PrintSettingsTextData)obj).PrinterName,false,System.Globalization.CultureInfo.CurrentCulture)==0 &&
					string.Compare(this.PaperSize,((PrintSettingsTextData)obj).PaperSize,false,System.Globalization.CultureInfo.CurrentCulture)==0 &&
					string.Compare(this.PaperType,((PrintSettingsTextData)obj).PaperType,false,System.Globalization.CultureInfo.CurrentCulture)==0 &&
					string.Compare(this.Quality,((PrintSettingsTextData)obj).Quality,false,System.Globalization.CultureInfo.CurrentCulture)==0 &&
					string.Compare(this.PaperTray,((PrintSettingsTextData)obj).PaperTray,false,System.Globalization.CultureInfo.CurrentCulture)==0 &&
					((PrintSettingsTextData)obj).Orientation==this.Orientation;
			}
			catch {equal = false;}

			return equal;
		}

		/// <summary>
		/// To string method
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append("Printer:");
			sb.Append(this._PrinterName);
			sb.Append(" PaperSize:");
			sb.Append(this._PaperSize);
			sb.Append(" PaperType:");
			sb.Append(this._PaperType);
			sb.Append("  Quality:");
			sb.Append(this._Quality);
			sb.Append(" PaperTray:");
			sb.Append(this._PaperTray);
			sb.Append(" Orientation:");
			sb.Append(this._Orientation.ToString());

			return sb.ToString();
		}
		/// <summary>
		/// hashcode method
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashing the ToString text gives instances with identical values the same hash.
			return this.ToString().GetHashCode();
		}
		/// <summary>
		/// Clone method
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// All six properties are copied onto a new instance; strings are immutable, so later
			// changes to either object leave the other unchanged.
			PrintSettingsTextData t = new PrintSettingsTextData();
			t.PaperSize = this.PaperSize;
			t.PaperTray = this.PaperTray;
			t.PaperType = this.PaperType;
			t.PrinterName = this.PrinterName;
			t.Quality = this.Quality;
			t.Orientation = this.Orientation;
			return t;
		}
	}
	#endregion

	#region PrinterSettingsChangedEventArgs
	/// <summary>
	/// Container of PrintSettingsTextData
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute (System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class PrinterSettingsChangedEventArgs: EventArgs
	{
		PrintSettingsTextData _PrinterSettingsData;

		public PrinterSettingsChangedEventArgs(PrintSettingsTextData pstd)
		{
			// The reference is stored as given, so handlers see the same object the raiser passed
			// in, or null.
			this._PrinterSettingsData = pstd;
		}

		public PrintSettingsTextData PrinterSettings{get{return _PrinterSettingsData;}}
	}
	#endregion

}//end namespace
