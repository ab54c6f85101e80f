/*
 * Carries the image URL of a tray item to select, fixed at construction.
 */
using System;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	public class TrayItemSelectEventArgs : EventArgs
	{
		private string _ImageURL = String.Empty;		
		public string ImageURL
		{
			get{return _ImageURL;}
		}

		public TrayItemSelectEventArgs(string imageURL)
		{
			_ImageURL = imageURL;
		}
	}
}
