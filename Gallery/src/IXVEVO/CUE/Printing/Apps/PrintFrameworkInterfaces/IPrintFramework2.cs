using System;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{	
	/// <summary>
	/// Provides services to plug-ins
	/// </summary>
	public interface IPrintFramework2 : IPrintFramework
	{
		
        /// <summary>
        /// Method to check is a specific tab is present in the print environment
        /// </summary>
        /// <param name="wellKnownTabName">Wellknow name of the tab in the enviornment</param>
        /// <returns>Returns true is the tab is configured in the current print environment</returns>
        bool IsTabAvailable(string wellKnownTabName);

        /// <summary>
        /// switches to the taskfrom the currently running task. This method
        /// will resolve the new taskname, set the appropriate task module,
        /// show it, and hide the current task module.
        /// </summary>
        /// <param name="commandLineArgs">
        /// Arguments to be passed to new module
        /// </param>
        /// <param name="returnCommandLineArgs">
        /// Arguments to be passed by new module on deactivatation
        /// </param>
        /// <returns>
        /// true to signal successful switch; otherwise, false
        /// </returns>
        bool SwitchToTab(String[] commandLineArgs,String[] returnCommandLineArgs);

	}
}
