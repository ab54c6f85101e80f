using System;
using System.Windows.Forms;
using System.Drawing;


using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
    #region Delegates
    /// <summary>
    ///     Represents the method that handles the PrintButtonClicked event.
    /// </summary>
    public delegate void PrintButtonClickedEventHandler(object sender, PrintButtonClickedEventArgs e);

    /// <summary>
    ///     Represents the method that handles the selection of a tray item.
    /// </summary>
    public delegate void TrayItemSelectEventHandler(object sender, TrayItemSelectEventArgs e);
    #endregion Delegates

    #region Interfaces

    /// <summary>
    /// Contract for the quick print screen; the host exposes the preview, the options and the
    /// selected tray asset to the print logic.
    /// </summary>
    public interface IQuickPrintUIHost
    {
        event PrintButtonClickedEventHandler PrintButtonClicked;
        event EventHandler PrintMediaChanged;

        /// <summary>
        /// Takes an image URL string and asks the tray to select the matching item.
        /// </summary>
        void ForceTrayToSelectItem(String ImageURL);
        /// <summary>
        /// Passing true shows the low image quality warning and false hides it.
        /// </summary>
        void SetLowImageQualityWarning(bool turnOn);

        ActivePreviewControl ActivePreview { get; }
        MoreOptionsData MoreOptions { get; set; }
        ImagesToPrintOption ImagesToPrint { get; }
        /// <summary>
        /// Size and bounds of the currently chosen paper; PrintMediaChanged announces when they may
        /// change.
        /// </summary>
        SizeF PaperSize { get; }
        RectangleF PaperBounds { get; }
        AssetBase SelectedTrayAsset { get; }
    }
    #endregion

    #region Enums
    /// <summary>
    ///     Defines option 'All Images in Tray' or 'Single Selected Image'
    /// </summary>
    public enum ImagesToPrintOption
    {
        /// <summary>
        /// Explicit values 0 and 1 match the implicit ones in PhotoPrint.ImagesToPrintOption.
        /// </summary>
        All_Images = 0,
        Single_Selection = 1
    };
    #endregion Enums
}
