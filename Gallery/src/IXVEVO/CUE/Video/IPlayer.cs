using System.Windows.Forms;
using System.Drawing;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Playback contract for a player drawn on a Windows Forms panel. Callers should check the
    /// IsSeekable flags before seeking, since a player may support only some kinds of relative
    /// movement. DurationTotalFrames and DurationTotalTime report what has been played, not the
    /// length of the file, and DurationTotalTime is in seconds while the extraction interface takes
    /// milliseconds. Open and Close take an operation mode, so a player opened for audio playback
    /// may not provide video features such as zoom or rotation. SetPlaybackZoomFactor returns
    /// through its out parameters the zoom actually applied and the maximum supported, which may
    /// differ from the requested value, so callers should read them back rather than assume the
    /// request was applied.
    /// </summary>
    public interface IPlayer
    {
        /// <summary>
        /// Get the panel of the video player.
        /// </summary>
        /// <value>The viewing panel.</value>
        Panel ViewingPanel { set; get; }

        /// <summary>
        /// Get if this Player supports to do relative movement by byte positions.
        /// </summary>
        /// <value>True: supports, False: not support.</value>
        bool IsSeekableByPosition { get; }

        /// <summary>
        /// Get if this player supports to do relative movement by frame count.
        /// For example, this player could move to a some# of frames ahead & back by the current frame.
        /// </summary>
        /// <value>True: supports, False: not support.</value>
        bool IsSeekableByFrame { get; }

        /// <summary>
        /// Get if this player supports to do relative movement by seconds. 
        /// For example, this player could move to a some# of seconds ahead & back by the current time.
        /// </summary>
        /// <value>True: supports, False: not support.</value>
        bool IsSeekableByTime { get; }

        /// <summary>
        /// Get the total played frames by this player.
        /// </summary>
        /// <value>The total frames played by this player.</value>
        long DurationTotalFrames { get; }

        /// <summary>
        /// Get the total played time (seconds) of this player.
        /// </summary>
        /// <value>The total time played by this player.</value>
        double DurationTotalTime { get; }

        /// <summary>
        /// Get the file for playback.
        /// </summary>
        /// <value>File location.</value>
        string CurrentFileForPlayback { get; }

        /// <summary>
        /// Open the file to playback.
        /// </summary>
        /// <param name="fileLocation">The file to playback.</param>
        /// <param name="operationMode">The operation mode</param>
        void Open(string fileLocation, OpMode operationMode);

        /// <summary>
        /// Close the opened file.
        /// </summary>
        void Close(OpMode operationMode);

        /// <summary>
        /// Play the video.
        /// </summary>
        void Play();

        /// <summary>
        /// Stop the video.
        /// </summary>
        void Stop();

        /// <summary>
        /// Pause the video.
        /// </summary>
        void Pause();

        /// <summary>
        /// Check the if the player has an audio stream.
        /// </summary>
        /// <returns>True: has audio stream. False: no audio stream</returns>
        bool HasAudio();

        /// <summary>
        /// Adjust audio level.
        /// </summary>
        /// <param name="level">Audio level to be set.</param>
        void SetVolume(int level);

        /// <summary>
        /// Get the audio volume.
        /// </summary>
        /// <returns>Audio volume.</returns>
        int GetVolume();

        /// <summary>
        /// Change the zoom factor. 
        /// </summary>
        /// <param name="desireDisplayZoomFactor">Zooming factor. 1 is 100% of normal view.</param>
        /// <param name="actualDisplayZoomFactor">Returned actual zooming factor the player supported.</param>
        /// <param name="maxDisplayZoomFactor">Returned maximum zooming factor the player would support.</param>
        void SetPlaybackZoomFactor(double desireDisplayZoomFactor, out double actualDisplayZoomFactor, out double maxDisplayZoomFactor);

        /// <summary>
        /// Get the current playback position
        /// </summary>
        /// <returns></returns>
        double GetPlayPosition();

        /// <summary>
        /// put on the Player at new playback position
        /// </summary>
        void SetPlayPosition(double newPosition);

        /// <summary>
        /// Rotate the video
        /// </summary>
        /// <param name="eRotateType">Rotate type</param>
        void Rotate(RotateFlipType eRotateType);

        /// <summary>
        /// Obtains the details of the video
        /// </summary>
        /// <returns>Return Video Properties object</returns>
        VideoProperties GetVideoProperties();
    }
}
