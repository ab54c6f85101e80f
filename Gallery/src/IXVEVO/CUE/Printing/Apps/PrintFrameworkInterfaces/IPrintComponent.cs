using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// This interface define the standard data and behavior of all modules running within the 
	/// Printing environment hosted by the PrintFramework.
	/// The "top-down" responsibilities are as follows:
	/// 
	/// 1) Provide an areas for defining the panels hat appear according to the flow chart.
	/// 2) Provide the "connection interface for proivding lists of assets to the components.
	/// </summary>
	[ComVisible(false)]
	public interface IPrintComponent
	{
		/// <summary>
		/// toplevel entry into the plug-in. Governs activation and initialization of plugin resources.
		/// </summary>
		/// <param name="framework">host</param>
		/// <param name="workArea">New panel to be used by plugin</param>
		void ActivateWorkArea(IPrintFramework framework, System.Windows.Forms.Panel workArea);

		/// <summary>
		/// Called when the host needs to load the plugin. Plugin is used to passing in arbitrary information.
		/// </summary>
		/// <param name="plugInData">Param defines by the plugin itself.</param>
		void Load(string plugInData);

		/// <summary>
		/// Called when the plugin is about to be deactivated from the print frame. Return true
		/// to allow the plugin to save/commit data and deactivate itself. If you return false,
		/// deactivation will not take place.
		/// </summary>
		/// <returns>True to allow file save/commit/upload, etc. to take place. False to prevent and not allow deactivation.</returns>
		bool OkToDeactivateWorkArea();

		/// <summary>
		/// deactivate this viewer's work area.
		/// </summary>
		void DeactivateWorkArea();
	
		/// <summary>
		/// This method gets called by the tray whenever it need to insert assets into this
		/// plugIn. It is called when the PlugIn is becoming active.
		/// </summary>
		/// <param name="theTray">the tray with the assets in it.</param>
		void SendTrayAssets(PrintTray theTray);

		/// <summary>
		/// This method causes the component to unregister with the old tray, grab the assets from the next tray
		/// and register with it. It is typically called by the print frame when switching between Print components.
		/// </summary>
		/// <param name="tray">the new tray</param>
		void SendTray(IPrintFxTray tray);

		/// <summary>
		/// This method is used to determine if the Print component is OK to terminate in case the Print framework gets closed by the user.
		/// </summary>
		/// <returns>true to allow component unloading to proceed; false to override.</returns>
		bool OkToTerminateComponent();

		/// <summary>
		/// This method performs any clean up when the Print framework gets closed by the user.
		/// </summary>
		void TerminateComponent();
    }
}
