/*
 * Carries the properties Player reads from a video file: location, frame count, duration in
 * milliseconds, bitrate, frame size and three seek-support flags, each with a settable property
 * and a null, zero or false default. Frames per second is not kept as stored data but worked out
 * on each read from the frame count and the duration.
 */
using System;

namespace IXVEVO.CUE.Video
{
    public class VideoProperties
    {
        private String _VideoLocation = null;
        private Int64 _TotalFrames = 0;
        private Double _Duration = 0;
        private Int32 _Bitrate = 0;
        private Double _FramesPerSecond = 0;
        private Int32 _Height = 0;
        private Int32 _Width = 0;

        private Boolean _IsSeekable = false;
        private Boolean _IsFrameSeekingSupported = false;
        private Boolean _IsTimeSeekingSupported = false;

        public string VideoLocation
        {
            get { return _VideoLocation; }
            set { _VideoLocation = value; }
        }

        public Int64 TotalFrames
        {
            get { return _TotalFrames; }
            set { _TotalFrames = value; }
        }

        public double Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        /// <summary>
        /// Computed as TotalFrames times 1,000 divided by Duration, because Duration is in
        /// milliseconds: 300 frames over 10,000 ms gives 30.0. A zero or negative duration returns
        /// 0 instead of dividing.
        /// </summary>
        public double FramesPerSecond
        {
            get
            {
                if (_Duration > 0)
                    return (double)(_TotalFrames * (1000.0 / _Duration));
                else
                    return 0;
            }
            set { _FramesPerSecond = value; }
        }

        public Int32 Bitrate
        {
            get { return _Bitrate; }
            set { _Bitrate = value; }
        }

        public Int32 Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public Int32 Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public Boolean IsSeekable
        {
            get { return _IsSeekable; }
            set { _IsSeekable = value; }
        }

        public Boolean IsFrameSeekingSupported
        {
            get { return _IsFrameSeekingSupported; }
            set { _IsFrameSeekingSupported = value; }
        }

        public Boolean IsTimeSeekingSupported
        {
            get { return _IsTimeSeekingSupported; }
            set { _IsTimeSeekingSupported = value; }
        }

        /// <summary>
        /// Returns the stored Height for every enhancement type, so the enhancement level does not
        /// change the reported frame size.
        /// </summary>
        public Int32 GetExtractedFrameHeight(EnhancementType enhancementType)
        {
            return Height;
        }

        /// <summary>
        /// Likewise returns the stored Width whatever enhancement type is passed.
        /// </summary>
        public Int32 GetExtractedFrameWidth(EnhancementType enhancementType)
        {
            return Width;
        }


    }
}
