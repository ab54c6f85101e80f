/*
 * Event data for a change in frames per page, holding the old and new counts that the constructor
 * receives.
 */
using System;
using System.Runtime.InteropServices; 

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class NumFramesChangedEventArgs : EventArgs
	{
		private const string CLASSNAME = "NumFramesChangedEventArgs";

		private int _OldFramesPerPage = 0;
		private int _NewFramesPerPage = 0;

		/// <summary>
		/// Values are stored without checks, so a zero or equal pair reaches handlers as given.
		/// </summary>
		public NumFramesChangedEventArgs(int oldFramesPerPage, int newFramesPerPage)
		{
			_OldFramesPerPage = oldFramesPerPage;
			_NewFramesPerPage = newFramesPerPage;
		}

		public int OldFramesPerPage 
		{
			get
			{
				return _OldFramesPerPage;
			}
		}
		public int NewFramesPerPage 
		{
			get
			{
				return _NewFramesPerPage;
			}
		}
	}
}
