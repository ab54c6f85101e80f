using System;
using System.Collections;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Remembers the paper size last used with each printer, so that switching back to a printer
	/// restores its paper size.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class PaperSizeManager
	{
		private Hashtable _PaperSizes = new Hashtable();

		public PaperSizeManager()
		{
		}

		/// <summary>
		/// Records the paper size for the printer, replacing the one recorded before.
		/// </summary>
		public void AddPaperSize(string printerName, PaperSize paperSize)
		{
			_PaperSizes[printerName] = paperSize;
		}

		/// <summary>
		/// The paper size recorded for the printer, or null when none was.
		/// </summary>
		public PaperSize GetPaperSizeForPrinter(string printerName)
		{
			return (PaperSize)_PaperSizes[printerName];
		}

		/// <summary>
		/// Forgets the paper sizes of all printers.
		/// </summary>
		public void ClearCache()
		{
			_PaperSizes.Clear();
		}
	}
}
