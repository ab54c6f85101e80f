/*
 * Wraps two native torrorel objects behind one class: a player that opens an audio or video file,
 * draws it into a WinForms panel and handles play, pause, seek, volume, zoom and rotation, and a
 * video utility that opens a file on its own to read its properties, pull single frames as Bitmaps
 * and save them as image files. Open and Close take an OpMode that picks which of the two objects
 * is used, so one file can be open for playback while another is open for extraction. Times cross
 * the native boundary as 100-nanosecond ticks and reach callers as milliseconds, so each
 * conversion multiplies or divides by 10,000. Static members create their own utility object for
 * one-off property reads, format queries and trimmed or rotated re-encoding behind a modal
 * progress dialog.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using Interop.torrorel;

using IXVEVO.CUE.Video.Res;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.IO.PathUtilities;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Frame and property calls on the IPlayerUtility side need a file opened with
    /// OpMode.VideoExtraction first, while Play, seek, volume and zoom act on whatever was opened
    /// for audio or video playback.
    /// </summary>
    public class Player : IPlayer, IPlayerUtility
    {
        // Fields and data

        private Interop.torrorel.Player _Player;                // playback utility 
        /// <summary>
        /// Instance extraction calls use this object; the static methods create and clean up their
        /// own instead.
        /// </summary>
        private Interop.torrorel.VideoUtililtyClass _VidUtil;    // processing utility

        /// <summary>
        /// Must be set before opening with OpMode.VideoPlayback, because Open hands its window
        /// handle to the player; audio playback and extraction do not read it.
        /// </summary>
        private Panel _ViewingPanel;                            // Panel for the player's window to display on 

        /// <summary>
        /// Set at the start of a playback Open, before the native open is tried, and cleared by
        /// Close for either playback mode, including the Close that runs when Open fails.
        /// </summary>
        private string _CurrentFileForPlayback;                 // Current file
        /// <summary>
        /// Follows the same lifecycle for extraction; the instance GetVideoProperties copies it
        /// into VideoLocation, so it is null there when no extraction file is open.
        /// </summary>
        private string _CurrentFileForExtraction;               // Current file

        /// <summary>
        /// These five fields are filled by the native player at the end of a successful audio or
        /// video Open; Close does not reset them and extraction does not touch them, so they keep
        /// the last playback file's values.
        /// </summary>
        private bool _IsSeekableByPosition;     
        private bool _IsSeekableByFrame;
        private bool _IsSeekableByTime;
        private long _DurationTotalFrames;
        private long _DurationTotalTime;        // hnsec (100 nanosec unit)

        /// <summary>
        /// Shared by every instance and created once in the static constructor.
        /// </summary>
        private static HPDebug _HPDebug;

        // Constructors and destructors

        static Player ()
        {
            // The static constructor runs once before the first instance or static member is used,
            // so the debug helper exists before Open or Close log their call stack.
            _HPDebug = HPDebug.GetInstance();

            // The application path is added to the environment before any native object is created
            // here, the same step the static methods take before they create their own utility.
            AppPathUtilities.AddAppPathToEnvironment();
        }

        /// <summary>
        /// Initialize a new instance of the Player class.
        /// </summary>
        public Player ()
        {
            // Both native objects are created for each instance, whichever mode is later used.
            _Player = new Interop.torrorel.PlayerClass ();
            _VidUtil = new Interop.torrorel.VideoUtililtyClass ();

            _ViewingPanel = null;

            _CurrentFileForExtraction = null;
            _CurrentFileForPlayback = null;
        }

        // Properties

        /// <summary>
        /// Get or set the panel to display video on.
        /// </summary>
        public Panel ViewingPanel
        {
            get { return _ViewingPanel; }
            set { _ViewingPanel = value; }
        }


        public bool IsSeekableByPosition
        {
            get { return _IsSeekableByPosition; }
        }

        public bool IsSeekableByFrame
        {
            get { return _IsSeekableByFrame; }
        }

        public bool IsSeekableByTime
        {
            get { return _IsSeekableByTime; }
        }

        public long DurationTotalFrames
        {
            get { return _DurationTotalFrames; }
        }

        /// <summary>
        /// Get the total time of the current playback file.
        /// </summary>
        public double DurationTotalTime
        {
            // Ticks are scaled down to milliseconds at 10,000 ticks per ms, so a stored duration
            // of 50,000,000 ticks reads as 5,000.0.
            get { return _DurationTotalTime * 0.0001; }    // return value in ms
        }

        public string CurrentFileForPlayback
        {
            get { return _CurrentFileForPlayback; }
        }


        /// <summary>
        /// Open the media file and browser for playback or sequence extraction.
        /// </summary>
        /// <param name="fileLocation">The full path file name.</param>
        /// <param name="operationMode">The operation mode to open the file under.</param>
        public void Open(string fileLocation, OpMode operationMode)
        {
            _HPDebug.CallStack(0);

            // Checked before the mode switch, so a missing file throws ArgumentException for every
            // mode and leaves the current state untouched.
            if (!File.Exists(fileLocation))
            {
                throw new ArgumentException ("Invalid video file location.", fileLocation);                
            }

            // Each branch records its current-file field first, then opens natively; on failure it
            // calls Close for the same mode, which clears that field and cleans up the native
            // object, so a failed Open leaves nothing half-loaded.
            switch (operationMode)
            {
                case OpMode.VideoPlayback:
                {
                    _CurrentFileForPlayback = fileLocation;

                    try
                    {
                        // The window handle and size are applied only after the file is open; a
                        // null ViewingPanel throws at the handle read and is then reported as
                        // UnsupportedAssetException by the general catch below.
                        _Player.OpenVideoFile(fileLocation);

                        _Player.PlaybackWindow = (Int32)_ViewingPanel.Handle;
                        _Player.PlaybackWindowSize = PLAYBACK_SIZE.PLAYBACK_SIZE_MAX;

                        // Seekability and duration are read last and fill the fields that the
                        // read-only properties return.
                        _Player.IsSeekable(out _IsSeekableByPosition, out _IsSeekableByFrame, out _IsSeekableByTime);
                        _Player.GetDuration(out _DurationTotalFrames, out _DurationTotalTime);
                    }
                    catch (FileLoadException )
                    {
                        // FileLoadException passes through unchanged after cleanup, so callers can
                        // tell a load failure apart from an unsupported format.
                        Close(OpMode.VideoPlayback);

                        throw;
                    }
                    catch (Exception exc)       // if it's not a FileLoadException then translate into UnsupportedAssetException
                    {
                        // First close the loaded file
                        Close(OpMode.VideoPlayback);

                        StringBuilder msg = new StringBuilder ();
                        msg.AppendFormat ("Unable to open audio file - {0}.", fileLocation);

                        // Any other failure is wrapped, with the original kept as InnerException.
                        throw new UnsupportedAssetException(msg.ToString(), exc);
                    }

                    break;
                }

                case OpMode.AudioPlayback:
                {
                    _CurrentFileForPlayback = fileLocation;
                    
                    try
                    {
                        // Audio mode skips the window setup, so ViewingPanel may be null here.
                        _Player.OpenAudioFile(fileLocation);
                        
                        _Player.IsSeekable(out _IsSeekableByPosition, out _IsSeekableByFrame, out _IsSeekableByTime);
                        _Player.GetDuration(out _DurationTotalFrames, out _DurationTotalTime);
                    }
                    catch (FileLoadException )
                    {
                        Close(OpMode.AudioPlayback);

                        throw;
                    }
                    catch (Exception exc)       // if it's not a FileLoadException then translate into UnsupportedAssetException
                    {
                        // First close the loaded file
                        Close(OpMode.AudioPlayback);

                        StringBuilder msg = new StringBuilder ();
                        msg.AppendFormat ("Unable to open audio file - {0}.", fileLocation);

                        throw new UnsupportedAssetException(msg.ToString(), exc);
                    }
                    break;
                }

                case OpMode.VideoExtraction:
                {
                    _CurrentFileForExtraction = fileLocation;

                    try
                    {
                        // Extraction only opens the file; its properties are read later through
                        // GetVideoProperties.
                        _VidUtil.OpenVideoFile(fileLocation);
                    }
                    catch (FileLoadException )
                    {
                        Close(OpMode.VideoExtraction);

                        throw;
                    }
                    catch (Exception exc)       // if it's not a FileLoadException then translate into UnsupportedAssetException
                    {
                        // First close the loaded file
                        Close(OpMode.VideoExtraction);

                        StringBuilder msg = new StringBuilder ();
                        msg.AppendFormat ("Unable to open video file - {0}.", fileLocation);

                        throw new UnsupportedAssetException(msg.ToString(), exc);
                    }

                    break;
                }
                
                default:
                {
                    // An OpMode outside the three handled values throws here, after the file check
                    // has passed.
                    throw new ArgumentException ("Invalid OpMode enum type - {0}.", operationMode.ToString());
                }
            }
        }


        /// <summary>
        /// Call for playback player to play.
        /// </summary>
        public void Play ()
        {
            // Unlike the volume, position and rotation methods, the transport calls do not wrap
            // native failures in PlaybackControlException.
            _Player.Play ();
        }

        /// <summary>
        /// Have playback player stop.
        /// </summary>
        public void Stop ()
        {
            _Player.Stop ();
        }

        /// <summary>
        /// Have playback player pause.
        /// </summary>
        public void Pause ()
        {
            _Player.Pause ();
        }

        /// <summary>
        /// Close any loaded files and clean up resource from the playback or video operations
        /// </summary>
        public void Close (OpMode operationMode)
        {
            _HPDebug.CallStack(0);

            switch (operationMode)
            {
                // Both playback modes share one native player, so closing either clears the same
                // file field and cleans up the same object.
                case OpMode.AudioPlayback:
                case OpMode.VideoPlayback:
                {
                    if (_CurrentFileForPlayback != null)
                        _CurrentFileForPlayback = null;

                    // CleanUp runs even when no file was loaded, as happens when Open's own
                    // failure path calls Close.
                    _Player.CleanUp();

                    break;
                }

                // Extraction cleanup leaves the playback player and its file alone; an OpMode
                // outside the listed cases does nothing.
                case OpMode.VideoExtraction:
                {
                    if (_CurrentFileForExtraction != null)
                        _CurrentFileForExtraction = null;

                    _VidUtil.CleanUp();

                    break;
                }
            }
        }

        /// <summary>
        /// Sets the desired zoom factor
        /// </summary>
        /// <param name="desireDisplayZoomFactor">The desired zoom factor to set on the Player's video display. (A value of 0 means fit to the window)</param>
        /// <param name="actualDisplayZoomFactor">The actual zoom factor set on the Player's video display.(A value of 0 means fit to the window)</param>
        /// <param name="maxDisplayZoomFactor">The maximum zoom factor that can be set on the Player's video display.(A value of 0 means fit to the window)</param>
        public void SetPlaybackZoomFactor (double desireDisplayZoomFactor, out double actualDisplayZoomFactor, out double maxDisplayZoomFactor)
        {
            // The native call's return value becomes the maximum factor, while the factor actually
            // applied comes back through its out parameter.
            maxDisplayZoomFactor = _Player.SetPlaybackZoomFactor (desireDisplayZoomFactor, out actualDisplayZoomFactor);
        }

        /// <summary>
        /// Probes for audio by writing a fixed volume level to the native player: if that write
        /// throws, the file is taken to have no audio. The write is not undone, so when it succeeds
        /// the volume stays at that level until SetVolume is called.
        /// </summary>
        public bool HasAudio ()
        {
            bool hasAudio = true;

            try
            {
                _Player.Volume = -3000;
            }
            catch
            {
                hasAudio = false;
            }

            return hasAudio;
        }

        /// <summary>
        /// Sets the volume.
        /// </summary>
        /// <param name="level"></param>
        public void SetVolume (int level)
        {
            try 
            {
                // Any native failure is rethrown as PlaybackControlException with the original as
                // InnerException.
                _Player.Volume = level;
            }
            catch (Exception exc)
            {
                throw new PlaybackControlException("Failed to get volume level", exc);
            }
        }

        /// <summary>
        /// Gets the volume.
        /// </summary>
        public int GetVolume ()
        {
            int level = 0;

            try 
            {
                // If this read throws, the 0 default is never returned; the failure is wrapped and
                // thrown instead.
                level = _Player.Volume;
            }
            catch (Exception exc)
            {
                throw new PlaybackControlException("Failed to get volume level", exc);
            }

            return level;
        }

        /// <summary>
        /// Gets the play position.
        /// </summary>
        /// <returns></returns>
        public double GetPlayPosition ()
        {
            double position = 0.0;

            try
            {
                // Converts the native tick position to milliseconds, so 25,000,000 ticks returns
                // 2,500.0.
                position = _Player.CurrentPosition * 0.0001;
            }
            catch (Exception exc)
            {
                throw new PlaybackControlException("Failed GetPlayPosition", exc);
            }

            return position;
        }

        /// <summary>
        /// Sets the play position.
        /// </summary>
        /// <param name="newPosition"></param>
        public void SetPlayPosition(double newPosition)
        {
            try
            {
                // Milliseconds are scaled to ticks and any fraction of a tick is dropped by the
                // cast; 1,234.5 ms becomes 12,345,000 ticks.
                _Player.CurrentPosition = (long)(newPosition * 10000.0);
            }
            catch (Exception exc)
            {
                throw new PlaybackControlException("Failed SetPlayPosition", exc);
            }
        }

        /// <summary>
        /// Rotates the view.
        /// </summary>
        /// <param name="eRotateType"></param>
        public void Rotate(System.Drawing.RotateFlipType eRotateType)
        {
            try
            {
                // Only the three pure rotations are passed on; every other RotateFlipType,
                // including all flip variants, resets the view to no rotation.
                switch (eRotateType)
                {
                    case RotateFlipType.Rotate90FlipNone:
                    {
                        _Player.Rotate = ROTATE_TYPE.Rotate90FlipNone;
                        break;
                    }
                    case RotateFlipType.Rotate180FlipNone:
                    {
                        _Player.Rotate = ROTATE_TYPE.Rotate180FlipNone;
                        break;
                    }
                    case RotateFlipType.Rotate270FlipNone:
                    {
                        _Player.Rotate = ROTATE_TYPE.Rotate270FlipNone;
                        break;
                    }
                    default:
                    {
                        _Player.Rotate = ROTATE_TYPE.RotateNoneFlipNone;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw new PlaybackControlException("Failed Rotate", exc);
            }
        }

        #region IPlayerUtility Members
        /// <summary>
        /// Reads the file opened with OpMode.VideoExtraction; the second native output is
        /// discarded, and FramesPerSecond is left for VideoProperties to derive from TotalFrames
        /// and Duration.
        /// </summary>
        public VideoProperties GetVideoProperties()
        {
            long duration = 0;
            long totalFrames = 0;
            int bitrate = 0;
            int height = 0;
            int width = 0;

            bool isSeekable = false;
            bool isFrameSeek = false;
            bool isTimeSeek = false;

            try
            {
                _VidUtil.GetVideoProperties(out duration, out _, out bitrate, out totalFrames, out height, out width, out isSeekable, out isFrameSeek, out isTimeSeek);
            }
            catch(Exception exc)
            {
                throw new VideoUtilityException("Failed to GetVideoProperties.", exc);
            }

            VideoProperties videoProperties = new VideoProperties();

            videoProperties.VideoLocation = _CurrentFileForExtraction;
            videoProperties.Duration = duration * 0.0001;    // convert to ms
            videoProperties.Bitrate = bitrate;
            videoProperties.Height = height;
            videoProperties.Width = width;
            videoProperties.TotalFrames = totalFrames;
            videoProperties.IsSeekable = isSeekable;
            videoProperties.IsFrameSeekingSupported = isFrameSeek;
            videoProperties.IsTimeSeekingSupported = isTimeSeek;

            return videoProperties;
        }

        /// <summary>
        /// Returns a new Bitmap that the caller must dispose; the frame is fetched by frame number,
        /// turned upright if needed inside CreateBitmap, and only then rotated by rotateType.
        /// </summary>
        public Bitmap GetBitmapAtFrameNumber(long frameNumber, EnhancementType factor, RotateFlipType rotateType)
        {
            Int32 qualityFactor = 0;
            // Maps the enhancement level to the native quality index 3, 2, 1 or 0; an undefined
            // enum value throws before any native call is made.
            switch (factor)
            {
                case EnhancementType.Super:
                    qualityFactor = 3;
                    break;

                case EnhancementType.Moderate:
                    qualityFactor = 2;
                    break;

                case EnhancementType.Normal:
                    qualityFactor = 1;
                    break;

                case EnhancementType.None:
                    qualityFactor = 0;
                    break;

                default:
                    throw new ArgumentException("Invalid EnhancementType passed.", factor.ToString());
            }

            int width = 0;
            int height = 0;
            int bitCount = 0;
            IntPtr bitmapData = IntPtr.Zero;

            try
            {
                // The native call returns a pointer to raw pixel rows and fills in width, height
                // and bits per pixel, with its last three outputs discarded; CreateBitmap takes
                // over that buffer and frees it.
                bitmapData = (IntPtr)_VidUtil.GetFrameData(TIME_FORMAT_TYPE.TIME_FORMAT_TYPE_FRAMESEEKABLE, frameNumber, qualityFactor, out width, out height, out bitCount, out _, out _, out _);
            }
            catch(Exception exc)
            {
                throw new VideoUtilityException("Unable to get frame data", exc);
            }
            
            // Now convert bits to Bitmap

            Bitmap bMap = CreateBitmap(width, height, bitCount, bitmapData);
            
            // Rotation is applied to the managed copy, after CreateBitmap has already released the
            // native buffer.
            bMap.RotateFlip(rotateType);

            return bMap;
        }

        /// <summary>
        /// Follows the same flow as GetBitmapAtFrameNumber but seeks by a time in milliseconds.
        /// </summary>
        public Bitmap GetBitmapAtTime(double durationMilliSecond, EnhancementType factor, RotateFlipType rotateType)
        {
            Int32 qualityFactor = 0;
            switch (factor)
            {
                case EnhancementType.Super:
                    qualityFactor = 3;
                    break;

                case EnhancementType.Moderate:
                    qualityFactor = 2;
                    break;

                case EnhancementType.Normal:
                    qualityFactor = 1;
                    break;

                case EnhancementType.None:
                    qualityFactor = 0;
                    break;

                default:
                    throw new ArgumentException("Invalid EnhancementType passed.", factor.ToString());
            }

            int width = 0;
            int height = 0;
            int bitCount = 0;
            IntPtr bitmapData = IntPtr.Zero;

            try
            {
                // The time is converted to ticks before the native call, so 1,500.5 ms is passed
                // as 15,005,000.
                bitmapData = (IntPtr)_VidUtil.GetFrameData(TIME_FORMAT_TYPE.TIME_FORMAT_TYPE_TIMESEEKABLE, (long)(durationMilliSecond * 10000.0), qualityFactor, out width, out height, out bitCount, out _, out _, out _);
            }
            catch(Exception exc)
            {
                throw new VideoUtilityException("Unable to get frame data", exc);
            }
            
            // Now convert bits to Bitmap

            Bitmap bMap = CreateBitmap(width, height, bitCount, bitmapData);
            
            bMap.RotateFlip(rotateType);

            return bMap;
        }

        /// <summary>
        /// Copies a native pixel buffer into a managed Bitmap and frees the buffer with
        /// Marshal.FreeCoTaskMem, so the caller must neither use nor free that pointer after this
        /// returns.
        /// </summary>
        private Bitmap CreateBitmap(int width, int height, int bitCount, IntPtr bitmapData)
        {
            // Each row is padded up to a multiple of 4 bytes to give the stride: 101 pixels at 24
            // bits is 303 bytes, padded to 304, while at 32 bits every width already divides
            // evenly.
            int lineWidth = width * bitCount / 8;
            if (lineWidth % 4 != 0)
            {
                lineWidth += 4 - (lineWidth % 4);
            }

            System.Drawing.Imaging.PixelFormat format;
            // Only 24- and 32-bit data get a concrete pixel format; any other depth uses DontCare.
            switch (bitCount)
            {
                case 24:
                    format = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                    break;

                case 32:
                    format = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                    break;

                default:
                    format = System.Drawing.Imaging.PixelFormat.DontCare;
                    break;
            }

            // This Bitmap reads straight from the native buffer without copying, and its height is
            // taken as an absolute value because it may be negative; copying it into bMap and
            // disposing it before the free below is what keeps the returned image valid.
            Bitmap tempMap = new Bitmap(width, Math.Abs(height), lineWidth, format, bitmapData);
            Bitmap bMap = new Bitmap(tempMap);
            tempMap.Dispose();

            Marshal.FreeCoTaskMem(bitmapData);

            // A positive height means the rows were stored bottom to top, so the copy is flipped
            // vertically; a negative height is already top row first and is left as read.
            if(height > 0)
            {
                bMap.RotateFlip(RotateFlipType.RotateNoneFlipY);
            }

            return bMap;
        }


        /// <summary>
        /// Rejects save paths shorter than 4 characters before anything is extracted; a null
        /// ImageSaveLocation throws NullReferenceException at this check.
        /// </summary>
        public void SaveBitmapAtFrameNumber(ExtractionInfo extractionInfo)
        {
            if (extractionInfo.ImageSaveLocation.Length < 4)
            {
                throw new ArgumentException ("Invalid save path specified.", extractionInfo.ImageSaveLocation.ToString());
            }

            Bitmap bMap = null;

            try
            {
                bMap = GetBitmapAtFrameNumber(extractionInfo.FrameNumber, extractionInfo.EnhancementType, extractionInfo.RotateType);

                // The image format comes from FormatType, whatever extension the path has.
                bMap.Save (extractionInfo.ImageSaveLocation, extractionInfo.FormatType);
            }
            catch
            {
                // The bare catch rethrows unchanged, while the finally disposes the bitmap whether
                // or not Save succeeded.
                throw;
            }
            finally
            {
                if (bMap != null)
                    bMap.Dispose();
            }
        }

        /// <summary>
        /// Matches SaveBitmapAtFrameNumber except that it seeks by FrameTime in milliseconds.
        /// </summary>
        public void SaveBitmapAtTime(ExtractionInfo extractionInfo)
        {
            if (extractionInfo.ImageSaveLocation.Length < 4)
            {
                throw new ArgumentException ("Invalid save path specified.", extractionInfo.ImageSaveLocation.ToString());
            }

            Bitmap bMap = null;

            try
            {
                bMap = GetBitmapAtTime(extractionInfo.FrameTime, extractionInfo.EnhancementType, extractionInfo.RotateType);

                bMap.Save (extractionInfo.ImageSaveLocation, extractionInfo.FormatType);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (bMap != null)
                    bMap.Dispose();
            }
        }

        /// <summary>
        /// Saves entries in array order and stops at the first exception, leaving files already
        /// written on disk; an empty array does nothing.
        /// </summary>
        public void SaveImagesInFrameListToFiles(ExtractionInfo[] extractionInfoList)
        {
            foreach (ExtractionInfo extractionInfo in extractionInfoList)
            {
                SaveBitmapAtFrameNumber (extractionInfo);
            }
        }

        /// <summary>
        /// Time-based counterpart with the same order and the same stop at the first failure.
        /// </summary>
        public void SaveImagesInTimeListToFiles(ExtractionInfo[] extractionInfoList)
        {
            foreach (ExtractionInfo extractionInfo in extractionInfoList)
            {
                SaveBitmapAtTime (extractionInfo);
            }
        }

        /// <summary>
        /// Returns a VideoProperties class representing the inFilename input.
        /// </summary>
        /// <param name="inFilename">The file to get video properties from.</param>
        /// <returns>VideoProperties class with the properties of the inFilename input file.</returns>
        public static VideoProperties GetVideoProperties(string inFilename)
        {
            AppPathUtilities.AddAppPathToEnvironment();     // so we find the DLLs we need to load

            if (File.Exists(inFilename) == false)
            {
                throw new System.ArgumentException("Invalid inFilename - " + inFilename);
            }

            // This native utility belongs to this call alone, not to any Player instance, and the
            // finally block cleans it up whether or not the reads succeed.
            Interop.torrorel.VideoUtililty videoUtility = new Interop.torrorel.VideoUtililtyClass();

            long duration = 0, totalFrames = 0;
            int bitrate = 0, height = 0, width = 0;

            bool isSeekable = false, isFrameSeek = false, isTimeSeek = false;

            try
            {
                videoUtility.OpenVideoFile(inFilename);
                videoUtility.GetVideoProperties(out duration, out _, out bitrate, out totalFrames, out height, out width, out isSeekable, out isFrameSeek, out isTimeSeek);
            }
            catch (Exception exc)
            {
                throw new VideoUtilityException("Failed to GetVideoProperties.", exc);
            }
            finally
            {
                videoUtility.CleanUp();
            }

            VideoProperties videoProperties = new VideoProperties();

            // VideoLocation is the path passed in, not any instance field.
            videoProperties.VideoLocation = inFilename;
            videoProperties.Duration = duration * 0.0001;    // convert to ms
            videoProperties.Bitrate = bitrate;
            videoProperties.Height = height;
            videoProperties.Width = width;
            videoProperties.TotalFrames = totalFrames;
            videoProperties.IsSeekable = isSeekable;
            videoProperties.IsFrameSeekingSupported = isFrameSeek;
            videoProperties.IsTimeSeekingSupported = isTimeSeek;

            return videoProperties;
        }

        /// <summary>
        /// Edits a video file and saves out the result.
        /// </summary>
        /// <param name="inFilename">The filename of the primary file to edit.</param>
        /// <param name="outFilename">The filename location to save the new file as.</param>
        /// <param name="eSaveType">The save type of the file to save out.</param>
        /// <param name="eRotateType">The rotation to apply to the outFilename.</param>
        /// <param name="trimLeftPosition">The starting location to trim in the video file</param>
        /// <param name="trimRightPosition">The end location to trim in the video file</param>
        /// <param name="totalDuration">The total duration of the input video file.</param>
        /// <param name="runAsync">A boolean of whether to run the save out as a process in the background or not</param>
        /// <exception cref="System.ArgumentException">Thrown if inFilename does not exist.</exception>
        /// <returns>Returns a SaveResult enum representing the result of the save.</returns>
        public static SaveResult SaveVideo(string inFilename, string outFilename, SaveType eSaveType, RotateFlipType eRotateType, double trimLeftPosition, double trimRightPosition, 
                                                double totalDuration, bool runAsync)
        {
AppPathUtilities.AddAppPathToEnvironment();     // so we find the DLLs we need to load

            // Trim positions are in milliseconds; a span under 80 ms is widened by moving the end
            // out 80 ms, so a trim from 1,000 to 1,050 becomes 1,000 to 1,130.
            if (trimRightPosition - trimLeftPosition < 80.0)
            {
                trimRightPosition += 80.0;
            }

            // The end is then clamped to the total duration.
            if (trimRightPosition > totalDuration)
            {
                trimRightPosition = totalDuration;
                // When clamped to the end, the clip keeps its 80 ms minimum by moving the start
                // back if needed. For example, with a total of 5,000 a trim from 4,990 becomes 4,920 to 5,000.
                trimLeftPosition = Math.Min(trimLeftPosition, trimRightPosition - 80.0);
            }

            if (File.Exists(inFilename) == false)
            {
                throw new System.ArgumentException("Invalid inFilename - " + inFilename);
            }

            Interop.torrorel.VideoUtililtyClass videoUtility = new Interop.torrorel.VideoUtililtyClass();
            
            // Convert the rotation type to what the VideoUtility class wants
            int rotation;
            // Only the four pure rotations map to degrees; flip variants fall back to 0.
            switch (eRotateType)
            {
                case(RotateFlipType.RotateNoneFlipNone):
                    {
                        rotation = 0;
                        break;
                    }
                case(RotateFlipType.Rotate90FlipNone):
                    {
                        rotation = 90;
                        break;
                    }
                case(RotateFlipType.Rotate180FlipNone):
                    {
                        rotation = 180;
                        break;
                    }
                case(RotateFlipType.Rotate270FlipNone):
                    {
                        rotation = 270;
                        break;
                    }
                default:
                    {
                        rotation = 0;
                        break;
                    }
            }

            // Convert the save type to what the VideoUtility class wants
            SAVE_TYPE saveType;
            // Any save type not listed falls back to MPEG-1.
            switch(eSaveType)
            {
                case(SaveType.MPEG1):
                    {
                        saveType = SAVE_TYPE.SAVE_TYPE_MPEG1;
                        break;
                    }
                case(SaveType.WMV):
                    {
                        saveType = SAVE_TYPE.SAVE_TYPE_WMV;
                        break;
                    }
                case(SaveType.AVI):
                    {
                        saveType = SAVE_TYPE.SAVE_TYPE_AVI;
                        break;
                    }
                default:
                    {
                        saveType = SAVE_TYPE.SAVE_TYPE_MPEG1;
                        break;
                    }
            }
            

            SaveResult result = SaveResult.OK;
            // The progress dialog is built around the same utility object before the save starts,
            // and the finally block disposes it on every path.
            SaveProgressDialog progressDialog = new SaveProgressDialog(videoUtility);

            try 
            {
                string tempFullFilename = null;

                // Input and output are compared after trimming whitespace and ignoring case; when
                // they name the same file, the encode goes to a temporary file with the input's
                // extension so the source is not overwritten while it is being read.
                if (string.Compare (inFilename.Trim (), outFilename.Trim (), true) == 0)
                {
                    // We need to save to a temp filename first
                    tempFullFilename = TempFileUtil.GetTempFile (Path.GetExtension (inFilename));
                    // Positions are cast to whole milliseconds before scaling, so fractions are
                    // dropped: 1,234.7 ms is passed as 12,340,000 ticks.
                    videoUtility.SaveVideo (inFilename, tempFullFilename, saveType, runAsync, rotation, (long)trimLeftPosition * 10000, (long)trimRightPosition * 10000);
                }
                else
                {
                    videoUtility.SaveVideo (inFilename, outFilename, saveType, runAsync, rotation, (long)trimLeftPosition * 10000, (long)trimRightPosition * 10000);
                }
                
                // Blocks until the dialog closes; its result, not the native save call, decides
                // the outcome.
                DialogResult dlgResult = progressDialog.ShowDialog ();
            
                // Every branch calls SaveVideoDone, and only Cancel calls SaveVideoCancel before
                // it.
                switch (dlgResult)
                {
                    case(DialogResult.Cancel):  // user cancelled save out
                        {
                            videoUtility.SaveVideoCancel();
                            videoUtility.SaveVideoDone();
                            result = SaveResult.Canceled;
                            break;
                        }
                    case(DialogResult.OK):	// success doing save out
                        {
                            videoUtility.SaveVideoDone();
                            result = SaveResult.OK;
                            break;
                        }               
                    case(DialogResult.Abort):	// dialog's internals aborted
                        {
                            videoUtility.SaveVideoDone();
                            result = SaveResult.Aborted;
                            break;
                        }
                    default:
                        {
                            videoUtility.SaveVideoDone();
                            result = SaveResult.Unknown;
                            break;
                        }
                }

                // With a temp file, the output is replaced only on OK and the temp file is always
                // deleted; without one, any result other than OK deletes the output file.
                if (tempFullFilename != null)
                {
                    if (result == SaveResult.OK)
                    {
                        // The copy overwrites the existing output, which in this branch is the
                        // input file itself.
                        File.Copy (tempFullFilename, outFilename, true);
                    }
                    File.Delete (tempFullFilename);
                }
                else
                {
                    if (result != SaveResult.OK)
                    {
                        File.Delete (outFilename);
                    }
                }
            }
            finally 
            {
                if (progressDialog != null)
                {
                    progressDialog.Dispose();
                }
            }
            
            return result;  
        }

         /// <summary>
        /// Gets the supported file formats for saving as output of a Transcode operation.
        /// </summary>
        /// <returns>An array of SaveFormats that are supported.</returns>
        public static SaveFormat[] GetSupportedSaveFormats()
        {
            AppPathUtilities.AddAppPathToEnvironment();     // so we find the DLLs we need to load

            Resources resources = ResourceFactory.Resources;
            Interop.torrorel.VideoUtililty videoUtility = new Interop.torrorel.VideoUtililtyClass();

            int supportedFormats = 0;

            // The native call returns a bit mask of SAVE_TYPE flags, and a format is listed only
            // when all of its bits are set.
            supportedFormats = videoUtility.GetSupportedFormats() ;

	         System.Collections.ArrayList supportedFormatsList =  new System.Collections.ArrayList();

            string formatText;
            // Only MPEG-1 and AVI are checked, in that order, so the array has zero, one or two
            // entries; display names come from string resources and the extensions are fixed.
            if ((supportedFormats & (Int32)SAVE_TYPE.SAVE_TYPE_MPEG1) == (Int32)SAVE_TYPE.SAVE_TYPE_MPEG1)
            {
                formatText = resources.StringResourceManager.GetString ("FormatTypeMPG1");
                supportedFormatsList.Add(new SaveFormat(SaveType.MPEG1, formatText, ".mpg"));
            }
           
           if ((supportedFormats & (Int32)SAVE_TYPE.SAVE_TYPE_AVI) == (Int32)SAVE_TYPE.SAVE_TYPE_AVI)
            {
                formatText = resources.StringResourceManager.GetString ("FormatTypeAVI");
                supportedFormatsList.Add(new SaveFormat(SaveType.AVI, formatText, ".avi"));
            }

            // The untyped list is copied into a typed array for the return value.
            SaveFormat[] formatArray = new SaveFormat[supportedFormatsList.Count];
            supportedFormatsList.CopyTo(formatArray,0);
            return formatArray;
        }
        #endregion
    }
}
