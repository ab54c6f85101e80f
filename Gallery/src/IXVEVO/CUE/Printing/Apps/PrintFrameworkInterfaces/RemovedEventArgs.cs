using System;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{	
	/// <summary>
	/// An event that notifies listeners when an object is removed from an collection
	/// </summary>
	public delegate void RemovedEventHandler(object sender, RemovedEventArgs e);

	/// <summary>
	/// Event data holding the index of a removed page.
	/// </summary>
	public class RemovedEventArgs : EventArgs
	{
	    /// <summary>
	    /// the index of the removed page
	    /// </summary>
	    private int _RemovedPage;

	    /// <summary>
	    /// Default Ctor
	    /// </summary>
	    public RemovedEventArgs() {}

	    /// <summary>
	    /// Ctor
	    /// </summary>
	    public RemovedEventArgs(int index)
	    {
		    // The index is stored as given; no range check is made, so negative values are kept
		    // too.
		    _RemovedPage = index;
	    }

	    /// <summary>
	    /// The page number of removed page
	    /// </summary>
	    public int RemovedPage
	    {
		    // Returns 0 when the default constructor was used and the value was never set.
		    get
		    {
			    return _RemovedPage;
		    }
		    set
		    {
			    _RemovedPage = value;
		    }
	    }
	}
}
