using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Gallery.Interfaces
{
	public interface IGalleryFramework
	{
		// Set Title Bar of Framework
		void SetTitleBar (string title);

		// get a reference to the frameworks status bar
		StatusBar GalleryStatusBar();

		// launch the frameworks about box
		void LaunchAboutBox ();

		// get the frameworks main window
		IntPtr GetMainWindowHandle ();
	}

	/// <summary>
	/// Splitter settings let an active tab resize the host layout. SwitchToTab carries the
	/// arguments for the new tab along with the return arguments.
	/// </summary>
	public interface IGalleryFramework2 : IGalleryFramework
	{
		// Get or set flag indicating whether the splitter is enabled
		bool MainSplitterEnabled { get; set; }

		// Get or set the minimum splitter size
		int MainSplitterMinSize { get; set; }

		// Get or set the minimum extra splitter size
		int MainSplitterMinExtra { get; set; }

		// Get or set the splitter location
		System.Drawing.Point MainSplitterLocation { get; set; }

		/// <summary>
		/// determines if a particular type of tab component activity is available
		/// </summary>
		/// <param name="wellKnownTabName">the type to look for</param>
		/// <returns>true if we have a tab of this type</returns>
		bool IsTabAvailable(string wellKnownTabName);
		
		/// <summary>
		/// switch to a tab
		/// </summary>
		/// <param name="commandLineArgs">args to send to the new tab</param>
		/// <returns>true if no errors</returns>
		bool SwitchToTab(string[] commandLineArgs, string[] returnCommandLineArgs);
	}
}
