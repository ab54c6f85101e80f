/*
 * Carries the old and new PhotoSizeWrapper when the chosen photo size changes. References are kept
 * as passed and null is accepted; comparing them with PhotoSizeWrapper.Equals matches them by
 * localized display name.
 */
using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class PhotoSizeChangedEventArgs : EventArgs
	{        
		private const string CLASSNAME = "PhotoSizeChangedEventArgs";

		private PhotoSizeWrapper _OldPhotoSize = null;
		private PhotoSizeWrapper _NewPhotoSize = null;

		public PhotoSizeChangedEventArgs(PhotoSizeWrapper oldPhotoSize, PhotoSizeWrapper newPhotoSize)
        {
			_OldPhotoSize = oldPhotoSize;
			_NewPhotoSize = newPhotoSize;
		}

		public PhotoSizeWrapper OldPhotoSize
        {
			get {return _OldPhotoSize;}
		}

		public PhotoSizeWrapper NewPhotoSize
        {
			get {return _NewPhotoSize;}
		}

	}
}
