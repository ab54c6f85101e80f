/*
 * Carries the previous and the new MoreOptionsData when the more-options settings change, so
 * handlers can compare them. Both values are stored exactly as given, may be null, and are exposed
 * read-only.
 */
using System;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Printing.Subsystem;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class MoreOptionsSettingsChangedEventArgs : EventArgs
	{        
        private const string CLASSNAME = "MorePhotoSettingsDataChangedEventArgs";

        private MoreOptionsData _OldValue = null;
        private MoreOptionsData _NewValue = null;


        public MoreOptionsSettingsChangedEventArgs(MoreOptionsData oldValue, MoreOptionsData newValue)
        {
            _OldValue = oldValue;
            _NewValue = newValue;
		}


        public MoreOptionsData OldValue
        {
			get {return _OldValue;}
		}

        public MoreOptionsData NewValue
        {
			get {return _NewValue;}
		}
	}
}
