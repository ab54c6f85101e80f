using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	///  This event handler notifies all currently registered parties that an asset has been removed from the collection.
	/// </summary>
    public delegate void AssetRemovedEventHandler( object sender, AssetRemovedEventArgs args ); 
}
