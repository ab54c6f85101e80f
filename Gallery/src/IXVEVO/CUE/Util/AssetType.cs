namespace IXVEVO.CUE.Util
{
    ///<summary>
    /// Media type IDs used by the DAPI
    ///</summary>
    public enum AssetType : int
    {
        /// <summary>
        /// All assets
        /// </summary>
        Asset_All,
        /// <summary>
        /// Audio assets
        /// </summary>
        Asset_Audio,
        /// <summary>
        /// Photo or image assets
        /// </summary>
        Asset_Still,
        /// <summary>
        /// Video assets
        /// </summary>
        Asset_Video
    };
}
