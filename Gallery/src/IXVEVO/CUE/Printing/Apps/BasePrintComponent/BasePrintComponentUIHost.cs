/*
 * Declares three enums shared by print components; each starts at 0 and the later members count up
 * by one, so PACKAGE_CUSTOM is 4.
 */
using System.Windows.Forms;

using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    public enum PhotoPackageID
    {
        PACKAGE_1 = 0,
        PACKAGE_2,
        PACKAGE_3,
        PACKAGE_4,
        PACKAGE_CUSTOM
    }
    
    public enum PrintComponentID
    {
        EDIT_PRINT = 0,
        INDEX_PRINT,
        KIOSK_PRINT,
        PANO_PRINT,
        PHOTO_PRINT,
        QUICK_PRINT,
        VIDEO_ACTION_PRINT,
        /// <summary>
        /// Takes value 7 by implicit numbering, so inserting a member above it changes this value.
        /// </summary>
        BUY_PRINTS_FROM_HP
    }
    
    public enum VideoFramesLayoutID
    {
        LAYOUT_2x2 = 0,
        LAYOUT_3x3,
        LAYOUT_4x4,
        LAYOUT_5x5
    }
}
