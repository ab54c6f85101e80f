namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// This event handler notifies all currently registered parties that an asset has been selected in the collection.
	/// </summary>
    public delegate void AssetSelectedEventHandler(object sender, AssetSelectedEventArgs args);
}
