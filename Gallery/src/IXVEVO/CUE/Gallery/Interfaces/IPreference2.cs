using System.Windows.Forms;

namespace IXVEVO.CUE.Gallery.Interfaces
{
	/// <summary>
	/// struct to only let us put the limited amount of data we want to use on the preference page
	/// nice and expandable as needed to be sure
	/// </summary>
	public struct PreferencePage
	{
		/// <summary>
		/// Label that should be on the link on the left side of the treeview
		/// </summary>
		public string PageName;

		/// <summary>
		/// used when the IPreference.GetPageData is called.  to identify the page(s) that are being requested
		/// </summary>
		public int PageID;

		/// <summary>
		/// const for HelpLinks that do not have HelpLink data
		/// </summary>
		public const int NoPageSpecificHelp = 0;

		/// <summary>
		/// for those pages that have help link.  The desktop preference UI has a universal help link.
		/// But some items may have unique help content that is page specific.  When we get the UserControl from the next  
		/// caller, they have a public property for this, and we can update the control with the correct
		/// data.  Then in accordance with the standard, HelpRequested, just shell execute to URL
		/// at this page
		/// </summary>
		public int HelpLink;
	}
	/// <summary>
	/// the preference interface
	/// </summary>
	public interface IPreference2
	{
		/// <summary>
		/// this is the first entry point, after the component object is loaded in the App Domain, the desktop will
		/// call this with a null pointer.  This method takes the place of the clsid of the
		/// TreeViewPage elements used in VC++ code.  The path names up to the last element are
		/// the path to node.  The last element of each array string should be the name
		/// of the page (the caption of the label in the .ops file).
		/// This has the same syntax as every TreeViewPage->InsertItem member function.
		/// </summary>
		PreferencePage[] GetPreferences();

		/// <summary>
		/// to allow the caller to get the page.  Now unlike the old code, the way this works is
		/// that when the treeview is clicked, the PageID for that node is passed into this method
		/// and then a window is returned.  The GenShell code executes ::SetParent( size it, etc )
		/// So should be a totally generic pattern established by GenShell.
		/// Note you can return the same UserControl in with more than one PageID... just if you do,
		/// you have to figure out which to return via your internal state.
		/// </summary>
		Control GetPageData(int pageID);

		// called when the data is done being edited
		void UpdateData();
	}
}
