using System.Windows.Forms;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Gallery.PrintTab
{
    #region Delegates

    /// <summary>
    /// Represents the method that handles the selection of a sub tab.
    /// </summary>
    [ComVisible(false)]
    public delegate void SubTabSelectedEventHandler( AssetType assetType );
    #endregion Delegates
}
