/*
 * Gives fixed array positions 0 to 3, so reordering or renumbering members changes which element
 * is picked.
 */
namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// index of videoFramesOptionsArray
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FramesPerPageIndex
    {
        Frames04Index = 0,
        Frames09Index = 1,
        Frames16Index = 2,
        Frames25Index = 3
    }
}
