/*
 * Lists the paper choices for index printing, hidden from COM; values count up from Letter at 0,
 * so _10x15cm is 5.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
    #region Enums
    [ComVisible(false)]
    public enum PaperTypes
    {
        Letter = 0,
        A4,
        Index,
        L,
        L2,
        _10x15cm
    };
    #endregion Enums
}
