using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
    /// This event handler notifies all currently registered parties that an asset has been added to the collection.
    /// </summary>
    public delegate void AssetAddedEventHandler( object sender, AssetAddedEventArgs args ); 
}
