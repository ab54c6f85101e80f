namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// VideoState defines what happens when the video state change is triggered
    /// </summary>
    public enum VideoState
    {
        /// <summary>
        /// Playing state
        /// </summary>
        Playing = 0,
        /// <summary>
        /// Paused State
        /// </summary>
        Paused,
        /// <summary>
        /// Stopped State
        /// </summary>
        Stopped,
        /// <summary>
        /// Play completed
        /// </summary>
        PlayCompleted,
        /// <summary>
        /// We cannot determine the current state
        /// </summary>
        None
    }
	
}
