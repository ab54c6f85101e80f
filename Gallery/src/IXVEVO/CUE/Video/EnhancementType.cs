namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Describe the enhancement level of image
    /// </summary>
    public enum EnhancementType
    {
        /// <summary>
        /// Ordered from strongest enhancement down to no enhancement.
        /// </summary>
        Super,
        Moderate,
        Normal,
        None
    }
}
