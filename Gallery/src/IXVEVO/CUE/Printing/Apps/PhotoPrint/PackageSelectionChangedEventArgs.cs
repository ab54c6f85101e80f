using System;
using System.Runtime.InteropServices;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// Summary description for PackageSelectionChangedEventArgs.
	/// </summary>
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PackageSelectionChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Unused here; the class name is kept as a constant, as in the other event argument
		/// classes.
		/// </summary>
		private const string CLASSNAME = "PackageSelectionChangedEventArgs";


		//	- OLD VALUE ---------------------------------------------------------------------

		private PackageSelectionOption _OldValue = PackageSelectionOption.PACKAGE_1;
		/// <summary>
		/// Never changes after construction, so every handler of one event sees the same old value.
		/// </summary>
		public PackageSelectionOption OldValue { get { return _OldValue; } }


		//	- NEW VALUE ---------------------------------------------------------------------

		private PackageSelectionOption _NewValue = PackageSelectionOption.PACKAGE_1;
		public PackageSelectionOption NewValue { get { return _NewValue; } }




		//	- CONSTRUCTOR -------------------------------------------------------------------

		/// <summary>
		/// Set up this instance of PackageSelectionOption EventArgs.
		/// </summary>
		/// <param name="oldValue">The PackageSelectionOption before the change occurred</param>
		/// <param name="newValue">The PackageSelectionOption after the change occurred</param>
		public PackageSelectionChangedEventArgs(PackageSelectionOption oldValue, PackageSelectionOption newValue)
		{
			// The PACKAGE_1 field defaults are always overwritten here, because this constructor
			// is the only one and takes both values.
			_OldValue		= oldValue;
			// Old and new may be equal; nothing here requires an actual change.
			_NewValue		= newValue;
		}

	}
}
