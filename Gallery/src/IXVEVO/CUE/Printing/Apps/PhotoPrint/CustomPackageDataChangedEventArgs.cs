using System;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Printing.Subsystem;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// This Class is used for Package Selection Data Changed Event	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class CustomPackageDataChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Unused here; the class name is kept as a constant, as in the other event argument
		/// classes.
		/// </summary>
		private const string CLASSNAME = "CustomPackageDataChangedEventArgs";

		//	- OLD VALUE ---------------------------------------------------------------------

		private CustomizeData	_OldValue;
		/// <summary>
		/// The constructor stores the reference it is given and nothing sets it afterwards, so a
		/// handler sees whatever object the sender passed.
		/// </summary>
		public  CustomizeData	OldValue { get { return _OldValue; } }


		//	- NEW VALUE ---------------------------------------------------------------------

		private CustomizeData	_NewValue;
		public  CustomizeData	NewValue { get { return _NewValue; } }


		//	- CONSTRUCTOR -------------------------------------------------------------------

		/// <summary>
		/// Set up this instance of CustomizeData EventArgs.
		/// </summary>
		/// <param name="oldValue">The CustomizeData before the change occurred</param>
		/// <param name="newValue">The CustomizeData after the change occurred</param>
		public CustomPackageDataChangedEventArgs(CustomizeData oldValue, CustomizeData newValue)
		{
			// Either value may be null, for example when no custom package existed before the
			// change; nothing here rejects it.
			_OldValue = oldValue;
			_NewValue = newValue;
		}
	}
}
