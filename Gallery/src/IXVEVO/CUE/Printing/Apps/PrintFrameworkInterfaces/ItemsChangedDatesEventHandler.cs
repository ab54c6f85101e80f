using System;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// This event handler notifies all currently registered parties that a date on one items has changed.
	/// </summary>
    public delegate void ItemsChangedDatesEventHandler( object sender, System.EventArgs args ); 
}
