namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Define the save type.
    /// </summary>
    public enum SaveType
    {
        /// <summary>
        /// MPEG1 is fixed at zero, so it is the default for an unset field.
        /// </summary>
        MPEG1 = 0,
        WMV,
        AVI
    }
}
