using System;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// This event handler notifies all currently registered parties that an item has been deleted in the tray.
	/// </summary>
    public delegate void ItemsDeletedEventHandler( object sender, System.EventArgs args ); 
}
