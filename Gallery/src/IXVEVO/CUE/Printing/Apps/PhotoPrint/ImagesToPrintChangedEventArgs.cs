using System;
using System.Runtime.InteropServices;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// Summary description for ImagesToPrintChangedEventArgs.
	/// </summary>
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ImagesToPrintChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Unused here; the class name is kept as a constant, as in the other event argument
		/// classes.
		/// </summary>
		private const string CLASSNAME = "ImagesToPrintChangedEventArgs";


		//	- OLD VALUE ---------------------------------------------------------------------

		private ImagesToPrintOption _OldValue = ImagesToPrintOption.ALL_IMAGES;
		/// <summary>
		/// Never changes after construction, so every handler of one event sees the same old value.
		/// </summary>
		public ImagesToPrintOption OldValue { get { return _OldValue; } }


		//	- NEW VALUE ---------------------------------------------------------------------

		private ImagesToPrintOption _NewValue = ImagesToPrintOption.ALL_IMAGES;
		public ImagesToPrintOption NewValue { get { return _NewValue; } }




		//	- CONSTRUCTOR -------------------------------------------------------------------

		/// <summary>
		/// Set up this instance of ImagesToPrintOption EventArgs.
		/// </summary>
		/// <param name="oldValue">The ImagesToPrintOption before the change occurred</param>
		/// <param name="newValue">The ImagesToPrintOption after the change occurred</param>
		public ImagesToPrintChangedEventArgs(ImagesToPrintOption oldValue, ImagesToPrintOption newValue)
		{
			// The ALL_IMAGES field defaults are always overwritten here, because this constructor
			// is the only one and takes both values.
			_OldValue		= oldValue;
			// Old and new may be equal; nothing here requires an actual change.
			_NewValue		= newValue;
		}

	}
}
