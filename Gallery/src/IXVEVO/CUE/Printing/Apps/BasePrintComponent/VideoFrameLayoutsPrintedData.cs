/*
 * Holds the copy count, page count and frame-grid layout of one video-frame print. The layout is
 * either passed as a VideoFramesLayoutID or converted from a frames-per-page count. The values are
 * fixed once the object is constructed.
 */
using System.Drawing.Printing;
using IXVEVO.CUE.Printing;
using IXVEVO.CUE.Printing.Apps;
using IXVEVO.CUE.Printing.Apps.PhotoPrint;


namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    public class VideoFrameLayoutsPrintedData
    {
        private int _NumCopies;
        private int _NumPages;
        private VideoFramesLayoutID _FramesLayout;


        public int NumCopies
        {
            get { return _NumCopies; }
        }


        public int NumPages
        {
            get { return _NumPages; }
        }


        public VideoFramesLayoutID FramesLayout
        {
            get { return _FramesLayout; }
        }


        public VideoFrameLayoutsPrintedData(int numCopies, int numPages, VideoFramesLayoutID framesLayout)
        {
            _NumCopies = numCopies;
            _NumPages = numPages;
            _FramesLayout = framesLayout;
        }


        /// <summary>
        /// Only the square counts 4, 9, 16 and 25 map to their own grids. Any other count, for
        /// example 6 or 0, falls back to LAYOUT_2x2, which is the same result as 4. The passed
        /// count therefore can't be recovered from FramesLayout.
        /// </summary>
        public VideoFrameLayoutsPrintedData(int numCopies, int numPages, int framesPerPage)
        {
            _NumCopies = numCopies;
            _NumPages = numPages;
            switch (framesPerPage)
            {
                case 4:
                    _FramesLayout = VideoFramesLayoutID.LAYOUT_2x2;
                    break;
                case 9:
                    _FramesLayout = VideoFramesLayoutID.LAYOUT_3x3;
                    break;
                case 16:
                    _FramesLayout = VideoFramesLayoutID.LAYOUT_4x4;
                    break;
                case 25:
                    _FramesLayout = VideoFramesLayoutID.LAYOUT_5x5;
                    break;
                default:
                    _FramesLayout = VideoFramesLayoutID.LAYOUT_2x2;
                    break;
            }
        }
    }
}
