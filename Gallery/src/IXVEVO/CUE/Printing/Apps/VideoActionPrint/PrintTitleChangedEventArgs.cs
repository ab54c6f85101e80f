/*
 * Event data for a print title change: the constructor stores the old and new titles, and the two
 * read-only properties return them.
 */
using System;
using System.Runtime.InteropServices; 

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PrintTitleChangedEventArgs : EventArgs
	{
		private const string CLASSNAME = "PrintTitleChangedEventArgs";

		private string _OldTitle = string.Empty;
		private string _NewTitle = string.Empty;

		/// <summary>
		/// Null arguments replace the empty-string defaults, so handlers may see null titles.
		/// </summary>
		public PrintTitleChangedEventArgs(string oldPrintTitle, string newPrintTitle)
		{
			_OldTitle = oldPrintTitle;
			_NewTitle = newPrintTitle;
		}

		public string OldTitle 
		{
			get
			{
				return _OldTitle;
			}
		}
		public string NewTitle 
		{
			get
			{
				return _NewTitle;
			}
		}
	}
}
