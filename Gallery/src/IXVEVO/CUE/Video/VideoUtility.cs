/*
 * Wraps a Player, held only through its IPlayerUtility interface, to read properties and still
 * images from a video file. Every public method forwards to that one instance. OpenVideo and Close
 * both pass OpMode.VideoExtraction, and the bitmap getters fix rotation to none.
 */
using IXVEVO.CUE.IO.PathUtilities;
using System.Drawing;


namespace IXVEVO.CUE.Video
{
    public class VideoUtility
    {

        IPlayerUtility _PlayerUtility = null;
        
        /// <summary>
        /// Runs once, before the first instance is built or any static member is used, so the
        /// environment change comes before any Player this class creates.
        /// </summary>
        static VideoUtility()
        {
            AppPathUtilities.AddAppPathToEnvironment();
        }


        public VideoUtility()
        {
            _PlayerUtility = new Player();
        }


        public void OpenVideo(string videoLocation)
        {
            _PlayerUtility.Open(videoLocation, OpMode.VideoExtraction);
        }

        public VideoProperties GetVideoProperties()
        {
            return _PlayerUtility.GetVideoProperties();
        }

        public Bitmap GetBitmapAtTime(double durationMilliSecond, EnhancementType factor)
        {
            // Rotation is fixed at no rotation and no flip, so this wrapper offers no way to
            // rotate.
            return _PlayerUtility.GetBitmapAtTime(durationMilliSecond, factor, System.Drawing.RotateFlipType.RotateNoneFlipNone);
        }

        public Bitmap GetBitmapAtFrameNumber(long frameNumber, EnhancementType factor)
        {
            return _PlayerUtility.GetBitmapAtFrameNumber(frameNumber, factor, System.Drawing.RotateFlipType.RotateNoneFlipNone);

        }


        public void SaveBitmapAtFrameNumber(ExtractionInfo extractionInfoList)
        {
            _PlayerUtility.SaveBitmapAtFrameNumber(extractionInfoList);
        }


        public void SaveBitmapAtTime(ExtractionInfo extractionInfo)
        {
            _PlayerUtility.SaveBitmapAtTime(extractionInfo);
        }

        public void SaveImagesInFrameListToFiles(ExtractionInfo[] extractionInfoList)
        {
            _PlayerUtility.SaveImagesInFrameListToFiles(extractionInfoList);
        }

        public void SaveImagesInTimeListToFiles(ExtractionInfo[] extractionInfoList)
        {
            _PlayerUtility.SaveImagesInTimeListToFiles(extractionInfoList);
        }


        public void Close()
        {
            // Passes the same extraction mode that OpenVideo used to open the file.
            _PlayerUtility.Close(OpMode.VideoExtraction);
        }
    }
}
