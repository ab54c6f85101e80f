/*
 * Declares the crop, paper size and photo size options for modal printing, each starting at 0 and
 * ending in None.
 */
using System.Windows.Forms;


using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;

namespace IXVEVO.CUE.Printing.Apps.ModalPrint
{
    #region Enums
    public enum Crop
    {
        CropToFit = 0,
        ShrinkToFit,
        None
    }

    public enum PaperSize
    {
        DefaultLargePaperSize = 0,
        DefaultSmallPaperSize,
        /// <summary>
        /// None is 2 here and in Crop, but 3 in PhotoSize.
        /// </summary>
        None
    }

    public enum PhotoSize
    {
        DefaultSmallPhotoSize = 0,
        FullPage,
        UseWorldPhotoSize,
        None
    }
    #endregion Enums
}
