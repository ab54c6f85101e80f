using System.Linq;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// The mode given to Open should also be passed to Close. VideoExtraction gives frame access
    /// without full playback.
    /// </summary>
    public enum OpMode
    {
        /// <summary>
        /// VideoExtraction: Retrieve images from file without complete video playback functionality
        /// </summary>
        VideoExtraction,
        /// <summary>
        /// VideoPlayback: Full video playback functionality
        /// </summary>
        VideoPlayback,
        /// <summary>
        /// AudioPlayback: Only audio playback is enabled.
        /// </summary>
        AudioPlayback
    }
}
