using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	///     This class encapsulates the event arguments for changed Images To Print Option state.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class ImagesToPrintChangedEventArgs : EventArgs
	{        
		/// <summary>
		/// Kept for trace messages; the class does not read it itself.
		/// </summary>
		private const string CLASSNAME = "ImagesToPrintChangedEventArgs";

		/// <summary>
		/// Both values default to All_Images, but the constructor always overwrites them.
		/// </summary>
		private ImagesToPrintOption _OldValue = ImagesToPrintOption.All_Images;
		private ImagesToPrintOption _NewValue = ImagesToPrintOption.All_Images;


        /// <summary>
        ///     ImagesToPrintChangedEventArgs constructor method.  Primarily for initializing image state.
        /// </summary>
        /// <param name="oldValue">old image state</param>
        /// <param name="newValue">new image state</param>
		public ImagesToPrintChangedEventArgs(ImagesToPrintOption oldValue, ImagesToPrintOption newValue)
        {
			// The arguments are stored as given, with no check that old and new differ.
			_OldValue = oldValue;
			_NewValue = newValue;
		}


        /// <summary>
        ///     This method returns the original image state.
        /// </summary>
		public ImagesToPrintOption OldValue
        {
			get {return _OldValue;}
		}

        
        /// <summary>
        ///     This method returns the new image state.
        /// </summary>
		public ImagesToPrintOption NewValue
        {
			get {return _NewValue;}
		}
	} // class ImagesToPrintChangedEventArgs
} // namespace IXVEVO.CUE.Printing.Apps.QuickPrint
