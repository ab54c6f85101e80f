namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// number of frames on a page of each grid size
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FramesPerPage
    {
        Frames04 = 4,
        Frames09 = 9,
        Frames16 = 16,
        Frames25 = 25
    }
}
