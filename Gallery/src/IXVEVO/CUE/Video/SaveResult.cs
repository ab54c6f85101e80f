namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Defines the resulting status of save operation.
    /// </summary>
    public enum SaveResult
    {
        /// <summary>
        /// OK is the only value that means the save finished.
        /// </summary>
        OK,
        Aborted,
        Canceled,
        Unknown
    }
}
