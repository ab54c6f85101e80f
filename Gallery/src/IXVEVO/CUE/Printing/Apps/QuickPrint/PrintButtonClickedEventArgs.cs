/*
 * Carries the document and copy count from a print button click to its handlers; a copy count of
 * zero or less leaves the default of one.
 */
using System;
using System.Drawing.Printing;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// Summary description for PrintButtonClickedEventArgs.
	/// </summary>
	public class PrintButtonClickedEventArgs : EventArgs
	{
		PrintDocument _PrintDocument = null;
		int _NumberCopies = 1;

		public PrintButtonClickedEventArgs(PrintDocument printDoc, int numberCopies)
		{
			_PrintDocument = printDoc;
			if(numberCopies > 0)
			{
				_NumberCopies = numberCopies;
			}
		}

		public PrintDocument PrintDocument
		{
			get{return _PrintDocument;}
		}
		public int NumberOfCopies
		{
			get{return _NumberCopies;}
		}
	}
}
