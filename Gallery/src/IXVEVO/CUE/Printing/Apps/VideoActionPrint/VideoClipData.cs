/*
 * Holds metadata for one video clip in plain fields behind get and set properties. The constructor
 * resets every field to a default and writes trace messages on entry and exit. The same file
 * declares UnsupportedVideoAssetException, which carries no state beyond that of its base class.
 */
using System;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    public class VideoClipData
    {
        private const string CLASSNAME = "VideoClipData";

        #region Fields

        private double _durationMillisecond;
        private double _framesPerSecond;
        private int _height;
        /// <summary>
        /// Field initializers run before the constructor body, so the values assigned in the
        /// constructor are the ones that take effect.
        /// </summary>
        private bool _IsSeekable = true;
        private bool _IsTimeBaseClip = false;
        private int _numOfFrames;
        private string _videoLocation;
        private int _width;

        #endregion Fields

        #region Properties
        public double DurationMillisecond
        {
            get { return _durationMillisecond; }
            set { _durationMillisecond = value; }
        }

        public double FramesPerSecond
        {
            get { return _framesPerSecond; }
            set { _framesPerSecond = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public bool IsSeekable
        {
            get { return _IsSeekable; }
            set { _IsSeekable = value; }
        }

        public bool IsTimeBaseClip
        {
            get { return _IsTimeBaseClip; }
            set { _IsTimeBaseClip = value; }
        }

        public int NumOfFrames
        {
            get { return _numOfFrames; }
            set { _numOfFrames = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public string VideoLocation
        {
            get { return _videoLocation; }
            set { _videoLocation = value; }
        }
        #endregion Properties

        #region Constructors

        public VideoClipData()
        {
            // Holds the formatted trace text; it is rebuilt for the exit message.
            String methodName = String.Empty;
            try
            {
                methodName = string.Format("{0} entered", "FrameCacheData Ctor");
                VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME,
                                               "FrameCacheData Ctor", methodName);

                _durationMillisecond = 0;
                // Frame rate, height and width start at 1 while frame count and duration start at
                // 0, so a new instance reports 1 fps, a 1x1 size and no frames.
                _framesPerSecond = 1;
                _height = 1;
                _IsSeekable = true;
                _IsTimeBaseClip = false;
                _numOfFrames = 0;
                // Starts as an empty string rather than null.
                _videoLocation = string.Empty;
                _width = 1;
            }
            finally
            {
                // Because this runs in finally, the exit trace is written even if the body throws.
                methodName = string.Format("{0} exited", "FrameCacheData Ctor");
                VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME,
                                               "FrameCacheData Ctor", methodName);
            }
        }
        #endregion Constructors
    }

    /// <summary>
    /// Derives from ApplicationException and provides the three usual constructors: none, a
    /// message, or a message with an inner exception.
    /// </summary>
    public class UnsupportedVideoAssetException : ApplicationException
    {
        #region Constructors

        public UnsupportedVideoAssetException() : base()
        {
        }

        public UnsupportedVideoAssetException(string message)
            : base(message)
        {
        }

        public UnsupportedVideoAssetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion Constructors
    }
}
