/*
 * Event data for a toggle of the print-frame-number flag: the constructor records the old and new
 * booleans, which the two getters expose read-only.
 */
using System;
using System.Runtime.InteropServices; 

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PrintFrameNumFlagChangedEventArgs : EventArgs
	{
		private const string CLASSNAME = "PrintFrameNumFlagChangedEventArgs";

		private bool _OldFlag = false;
		private bool _NewFlag = false;

		/// <summary>
		/// Nothing requires the two flags to differ.
		/// </summary>
		public PrintFrameNumFlagChangedEventArgs(bool oldPrintFrameNumFlag, bool newPrintFrameNumFlag)
		{
			_OldFlag = oldPrintFrameNumFlag;
			_NewFlag = newPrintFrameNumFlag;
		}

		public bool OldFlag 
		{
			get
			{
				return _OldFlag;
			}
		}
		public bool NewFlag 
		{
			get
			{
				return _NewFlag;
			}
		}
	}
}
