/*
 * Carries the MoreOptionsData before and after a change as event data. The constructor sets both
 * values once, and they can then only be read.
 */
using System;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Printing.Subsystem;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// This Class is used for Package Selection Data Changed Event	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class MorePackageDataChangedEventArgs : EventArgs
	{
		private const string CLASSNAME = "MorePackageDataChangedEventArgs";

		//	- OLD VALUE -------------------------------------------------------------------------------

		private MoreOptionsData	_OldValue = null;
		/// <summary>
		/// Holds whatever the constructor received, null included, because the constructor always
		/// overwrites the null initializer.
		/// </summary>
		public  MoreOptionsData	OldValue { get { return _OldValue; } }

		//	- NEW VALUE -------------------------------------------------------------------------------

		private MoreOptionsData	_NewValue = null;
		public  MoreOptionsData	NewValue { get { return _NewValue; } }

		//	- CONSTRUCTOR -----------------------------------------------------------------------------
		public MorePackageDataChangedEventArgs(MoreOptionsData oldValue, MoreOptionsData newValue)
		{
			// The two values are stored as given, with no check that they differ.
			_OldValue = oldValue;
			_NewValue = newValue;
		}
	}
}
