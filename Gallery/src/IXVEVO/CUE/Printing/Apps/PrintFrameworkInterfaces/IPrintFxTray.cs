using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// The IPrintFxTray interface defines the interface of the tray interfaces.
	/// </summary>
	public interface IPrintFxTray
	{
	    /// <summary>Select a new item as current, given an asset</summary>
	    /// <returns>no return value</returns>
	    void SelectItem(AssetBase asset);

	    /// <summary>returns the current asset in the tray</summary>
	    /// <returns>returns the current asset</returns>
		AssetBase GetCurrentItem();

	    /// <summary>
	    /// This function returns the a list of all of the current assets contained within the tray
	    /// </summary>
	    /// <returns>A IXVEVO.CUE.Gallery.Asset.AssetList</returns>
		AssetList GetAssets();

		/// <summary>
		/// The event handler for removedItem event
		/// </summary>
		event AssetRemovedEventHandler AssetRemoved;

		/// <summary>
		/// The event handler for addedItem event
		/// </summary>
		event AssetAddedEventHandler AssetAdded;

		/// <summary>
		/// The event handler for selectedItem event
		/// </summary>
		event AssetSelectedEventHandler AssetSelected;

		/// <summary>
		/// The event handler for removedKeyframes event
		/// </summary>
		event AllAssetsRemovedEventHandler AllAssetsRemoved;

		/// <summary>
		/// The event handler for date changed event
		/// </summary>
		event ItemsChangedDatesEventHandler ItemsChangedDates;

		/// <summary>
		/// The event handler for asset(s) renamed event
		/// </summary>
		event ItemsRenamedEventHandler ItemsRenamed;

		/// <summary>
		/// The event handler for asset(s) deleted event
		/// </summary>
		event ItemsDeletedEventHandler ItemsDeleted; 
	}
}
