namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// for video grid size
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GridSizeEnum
    {
        /// <summary>
        /// Grid value n gives an (n+2) by (n+2) grid, so Grid_3x3 is 1 and holds 9 frames.
        /// </summary>
        Grid_2x2 = 0,
        Grid_3x3 = 1,
        Grid_4x4 = 2,
        Grid_5x5 = 3
    }
}
