using System;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// This event handler notifies all currently registered parties that all assets have been removed from the collection.
	/// </summary>
    public delegate void AllAssetsRemovedEventHandler( object sender, System.EventArgs args ); 
}
