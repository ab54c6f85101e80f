using IXVEVO.CUE.Utilities.WorldPhoto;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    /// <summary>
    /// CountImageSizeData
    /// </summary>
    public class CountImageSizeData
    {
        /// <summary>
        /// Both fields are set only in the constructor, so an instance is read-only after it is
        /// built.
        /// </summary>
        private PhotoSizeEnum _ImageSize;
        private int _NumImages;

        /// <summary>
        /// ImageSize
        /// </summary>
        public PhotoSizeEnum ImageSize
        {
            get { return _ImageSize; }
        }

        /// <summary>
        /// NumImages
        /// </summary>
        public int NumImages
        {
            get { return _NumImages; }
        }

        /// <summary>
        /// CountImageSizeData
        /// </summary>
        /// <param name="numImages"></param>
        /// <param name="imageSize"></param>
        public CountImageSizeData(int numImages, PhotoSizeEnum imageSize)
        {
            _ImageSize = imageSize;
            _NumImages = numImages;
        }
    } // end of -- class CountImageSizeData
} // end of -- namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
