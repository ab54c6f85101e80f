using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
	/// <summary>
	/// Event data of ActivePreviewUserControl.ActivePreviewPrint: the page layout document of the
	/// pages shown in the preview, as they are to be printed.
	/// </summary>
	[ComVisible(false)]
	public class ActivePreviewPrintEventArgs : EventArgs
	{
		private string _PageLayoutDoc;

		public ActivePreviewPrintEventArgs(string pageLayoutDoc)
		{
			_PageLayoutDoc = pageLayoutDoc;
		}

		/// <summary>
		/// The serialized page layout of the preview's pages.
		/// </summary>
		public string PageLayoutDoc
		{
			get { return _PageLayoutDoc; }
		}
	}
}
