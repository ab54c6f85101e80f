using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// One frame to extract from a video and save to a file: the frame (by number, or by time in
    /// milliseconds), where the image goes and in which format, the enhancement and the rotation.
    /// A value type, so an array of them can be filled in place.
    /// </summary>
    public struct ExtractionInfo
    {
        private Int64 _FrameNumber;
        private Double _FrameTime;
        private String _ImageSaveLocation;
        private ImageFormat _FormatType;
        private EnhancementType _EnhancementType;
        private RotateFlipType _RotateType;

        public Int64 FrameNumber
        {
            get { return _FrameNumber; }
            set { _FrameNumber = value; }
        }

        /// <summary>
        /// The time of the frame in milliseconds.
        /// </summary>
        public Double FrameTime
        {
            get { return _FrameTime; }
            set { _FrameTime = value; }
        }

        public String ImageSaveLocation
        {
            get { return _ImageSaveLocation; }
            set { _ImageSaveLocation = value; }
        }

        public ImageFormat FormatType
        {
            get { return _FormatType; }
            set { _FormatType = value; }
        }

        public EnhancementType EnhancementType
        {
            get { return _EnhancementType; }
            set { _EnhancementType = value; }
        }

        public RotateFlipType RotateType
        {
            get { return _RotateType; }
            set { _RotateType = value; }
        }
    }
}
