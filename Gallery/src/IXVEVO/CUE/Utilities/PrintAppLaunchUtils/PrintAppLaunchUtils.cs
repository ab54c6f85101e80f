/*
 * Two enumerations: which asset kinds to include, and when an image folder gets cleaned up, with
 * None as zero.
 */
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.InteropServices;


namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
    public enum AssetTypeOption
    {
        AllAssets,
        AudioAsset,
        StillAsset,
        VideoAsset
    }
 
    public enum ImageFolderCleanupOption
    {
        None=0,
        OnInit,
        OnExit,
        OnInitAndExit
    }
}
