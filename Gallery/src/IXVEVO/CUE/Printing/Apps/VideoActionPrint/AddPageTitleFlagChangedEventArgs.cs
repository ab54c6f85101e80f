/*
 * Event data pairing the old and new add-page-title flag with a page title; the constructor sets
 * all three and the properties only read them.
 */
using System;
using System.Runtime.InteropServices; 

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	[ComVisible(false)]
	[ClassInterface(ClassInterfaceType.None)]
	public class AddPageTitleFlagChangedEventArgs : EventArgs
	{
		private const string CLASSNAME = "AddPageTitleFlagChangedEventArgs";

		private bool _OldFlag = false;
		private bool _NewFlag = false;
		private string _PageTitle = string.Empty;

		/// <summary>
		/// A null pageTitle overrides the empty-string default, so PageTitle can return null.
		/// </summary>
		public AddPageTitleFlagChangedEventArgs(bool oldAddPageTitleFlag, bool newAddPageTitleFlag, string pageTitle)
		{
			_OldFlag = oldAddPageTitleFlag;
			_NewFlag = newAddPageTitleFlag;
			_PageTitle = pageTitle;
		}

		public bool OldFlag 
		{
			get
			{
				return _OldFlag;
			}
		}
		public bool NewFlag 
		{
			get
			{
				return _NewFlag;
			}
		}
		public string PageTitle
		{
			get
			{
				return _PageTitle;
			}
		}
	}
}
