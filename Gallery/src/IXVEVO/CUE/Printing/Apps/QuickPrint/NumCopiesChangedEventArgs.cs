/*
 * Carries the old and new copy counts when the number of copies changes. Both default to 0 and are
 * taken as given with no range check, so a handler sees exactly what the sender passed.
 */
using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// Summary description for NumCopiesChangedEventArgs.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class NumCopiesChangedEventArgs : EventArgs
	{        
		private const string CLASSNAME = "NumCopiesChangedEventArgs";

		private Int32 _OldNumCopies = 0;
		private Int32 _NewNumCopies = 0;

		public NumCopiesChangedEventArgs(Int32 oldNumCopies, Int32 newNumCopies)
        {
			_OldNumCopies = oldNumCopies;
			_NewNumCopies = newNumCopies;

		}

		public Int32 OldNumCopies
        {
			get {return _OldNumCopies;}
		}

		public Int32 NewNumCopies
        {
			get {return _NewNumCopies;}
		}
	}
}
