/*
 * Event data for a change in copy count: the constructor stores the old and new values as given,
 * with no range check, and read-only properties return them.
 */
using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class NumCopiesChangedEventArgs : EventArgs
	{
		private const string CLASSNAME = "NumCopiesChangedEventArgs";

		private int _OldNumCopies = 0;
		private int _NewNumCopies = 0;

		public NumCopiesChangedEventArgs(int oldNumCopies, int newNumCopies)
		{
			_OldNumCopies = oldNumCopies;
			_NewNumCopies = newNumCopies;
		}

		public int OldNumCopies 
		{
			get
			{
				return _OldNumCopies;
			}
		}
		public int NewNumCopies 
		{
			get
			{
				return _NewNumCopies;
			}
		}

	}
}
