using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// For video extraction.
    /// </summary>
    public interface IPlayerUtility
    {
        /// <summary>
        /// Open the file to playback.
        /// </summary>
        /// <param name="fileLocation">The file to playback.</param>
        /// <param name="operationMode">Set the operation mode.</param>
        void Open(string fileLocation, OpMode operationMode);

        /// <summary>
        /// Close the opened file.
        /// </summary>
        /// <param name="operationMode">Set the operation mode.</param>
        void Close(OpMode operationMode);
        
        /// <summary>
        /// Obtains the details of the video
        /// </summary>
        /// <returns>Return Video Properties object</returns>
        VideoProperties GetVideoProperties();

        /// <summary>
        /// Obtains the image at the specified frame count
        /// </summary>
        /// <param name="frameNumber">frame count</param>
        /// <param name="factor">EnhancementType, The enhancement factor you want to have on the image</param>
        /// <param name="rotateType">Rotation factor</param>
        /// <returns>Bitmap image</returns>
        Bitmap GetBitmapAtFrameNumber(long frameNumber, EnhancementType factor, RotateFlipType rotateType);

        /// <summary>
        /// Obtains the image at a specified play duration
        /// </summary>
        /// <param name="durationMilliSecond">The duration of the play duration in milliseconds. Please note this duration is the amount of time passed for the playback, 
        //***not the position where the bitmap is taken from video.
        /// </param>
        /// <param name="factor">The enhancement factor you want to have on the image</param>
        /// <param name="rotateType">Rotation factor</param>
        /// <returns>Bitmap image</returns>
        Bitmap GetBitmapAtTime(double durationMilliSecond, EnhancementType factor, RotateFlipType rotateType);


        /// <summary>
        /// Save the image into file. File name is specified in extractionInfo.
        /// </summary>
        /// <param name="extractionInfo">Extraction class containing save requirements</param>
        void SaveBitmapAtFrameNumber(ExtractionInfo extractionInfo);


        /// <summary>
        /// Save the image into file. File name is specified in extractionInfo.
        /// </summary>
        /// <param name="extractionInfo">Extraction class containing save requirements</param>
        void SaveBitmapAtTime(ExtractionInfo extractionInfo);

        /// <summary>
        /// Function used to Save the image into a file
        /// </summary>
        /// <param name="extractionInfoList">List of extraction classes containing save requirements</param>
        void SaveImagesInFrameListToFiles(ExtractionInfo[] extractionInfoList);

        /// <summary>
        /// Function used to save the image into file
        /// </summary>
        /// <param name="extractionInfoList">List of extraction classes containing save requirements</param>
        void SaveImagesInTimeListToFiles(ExtractionInfo[] extractionInfoList);

    }
}
