using System;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// Description for a print framework frame.
	/// </summary>
	public interface IPrintFrameworkFrame2 : IPrintFrameworkFrame
	{
		
        /// <summary>
        /// Method to check is a specific tab is present in the print environment
        /// </summary>
        bool IsTabAvailable(string wellKnownTabName);

        /// <summary>
        /// switches to the taskfrom the currently running task. This method
        /// will resolve the new taskname, set the appropriate task module,
        /// show it, and hide the current task module.
        /// </summary>
        bool SwitchToTab(String[] commandLineArgs,String[] returnCommandLineArgs);
	}
}
