#region Using System
#endregion


namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// AudioState, Mute State
    /// </summary>
    #region tAudioState
    public enum AudioState
    {
        /// <summary>
        /// Player is in Mute state
        /// </summary>
        Mute=0,
        
        /// <summary>
        /// Player is in unmuted state.
        /// </summary>
        Unmute,
        
        /// <summary>
        /// None.
        /// </summary>
        None
    }
    #endregion

}
