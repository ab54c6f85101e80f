/*
 * Event data for a toggle of the print-frame-time flag, storing the old and new values passed to
 * the constructor behind read-only getters.
 */
using System;
using System.Runtime.InteropServices; 

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PrintFrameTimeFlagChangedEventArgs : EventArgs
	{
		private const string CLASSNAME = "PrintFrameTimeFlagChangedEventArgs";

		private bool _OldFlag = false;
		private bool _NewFlag = false;

		/// <summary>
		/// The flags may be equal; no check enforces an actual change.
		/// </summary>
		public PrintFrameTimeFlagChangedEventArgs(bool oldPrintFrameTimeFlag, bool newPrintFrameTimeFlag)
		{
			_OldFlag = oldPrintFrameTimeFlag;
			_NewFlag = newPrintFrameTimeFlag;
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
