/*
 * Enumerates print asset groupings kept out of COM, numbered from StillAssets at 0 to DocAssets at
 * 3.
 */
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Gallery.PrintTab
{
    #region Enums

    [ComVisible(false)]
    public enum PrintAssetType
    {
        StillAssets = 0,
        VideoAssets = 1,
        MixedAssets = 2,
        DocAssets = 3
    }
    #endregion Enums
}
