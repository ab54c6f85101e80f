/*
 * Declares event handler delegates that follow the sender and argument pattern, plus option enums
 * for photo printing. Each enum starts at 0 and counts up by one.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Apps.ModalPrint;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
    #region Delegates
    public delegate void GetPhotoPrintDataEventHandler(object sender, GetPhotoPrintDataEventArgs args);

    public delegate void TrayItemSelectEventHandler(object sender, TrayItemSelectEventArgs e);
    #endregion Delegates

    #region Enums
    public enum ImagesToPrintOption
    {
        ALL_IMAGES = 0,
        SINGLE_SELECTION
    };

    /// <summary>
    /// Its values match PhotoPackageID one for one, from PACKAGE_1 at 0 to PACKAGE_CUSTOM at 4.
    /// </summary>
    public enum PackageSelectionOption
    {
        PACKAGE_1 = 0,
        PACKAGE_2,
        PACKAGE_3,
        PACKAGE_4,
        PACKAGE_CUSTOM,
    };

    /// <summary>
    /// This type is separate from the six-member PaperTypes in the IndexPrint namespace, so code
    /// using both namespaces must qualify the name.
    /// </summary>
    [ComVisible(false)]
    public enum PaperTypes
    {
        Letter = 0,
        A4,
        Unknown
    };

    [ComVisible(false)]
    public enum TemplateRegion
    {
        US = 0,
        Japan,
        Euro,
        AP
    };
    #endregion Enums
}
