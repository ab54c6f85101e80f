using System.Runtime.InteropServices;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Gallery.PrintTab
{
    #region Delegates

    /// <summary>
    /// Represents the method that handles the selection of a Print Application.
    /// </summary>
    /// <param name="plugInName">The name of the plug-in that corresponds to the Print Application</param>
    [ComVisible(false)]
    public delegate void PrintAppSelectedEventHandler(string plugInName);
    
    #endregion Delegates
}
