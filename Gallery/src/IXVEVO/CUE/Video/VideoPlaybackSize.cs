namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Defines the playback size of the video
    /// </summary>
    public enum VideoPlaybackSize 
    {
        /// <summary>
        /// OriginalSize is zero and therefore the default.
        /// </summary>
        OriginalSize = 0,
        FitToWindow
    }
	
}
