using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Windows;

using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Video;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;
using IXVEVO.CUE.Windows.Controls.OneVoice;

using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// Class for Video Action Printing Video Frame Image functionality.
    /// </summary>
    public class VideoFrameImage
    {
        #region "Constants"

        /// <summary>
        /// Class name passed to every trace call made by VideoFrameImage's methods.
        /// </summary>
        private const string             CLASSNAME              = "VideoFrameImage";
        /// <summary>
        /// Enhancement setting stamped onto each ExtractionInfo built by GetFrameImages and
        /// GetTimeImages, so every extracted image is requested with the same level.
        /// </summary>
        private const EnhancementType EXTRACTION_ENHANCEMENT = EnhancementType.Super;

        #endregion

        #region "Fields"

        /// <summary>
        /// Single video library handle shared by every method that opens a clip; GetVideoClipData,
        /// GetFrameImages and GetTimeImages each open it and close it again in their finally
        /// blocks, so a nested call closes whatever the outer call had open.
        /// </summary>
        private IXVEVO.CUE.Video.VideoUtility _VideoUtilityObj;
        /// <summary>
        /// Localized string resources; the extraction methods read their error dialog caption and
        /// text from it.
        /// </summary>
        private Resources _pitResourceAssembly;

        #endregion

        #region "Properties"

        /// <summary>
        /// Get / Set PitResourceAssembly Property.
        /// </summary>
        public Resources PitResourceAssembly
        {
            get
            {
                return this._pitResourceAssembly;
            }

            set
            {
                this._pitResourceAssembly = value;
            }
        }

        /// <summary>
        /// Get / Set Video Utility Property.
        /// </summary>
        public IXVEVO.CUE.Video.VideoUtility VideoUtilityObj
        {
            get
            {
                return this._VideoUtilityObj;
            }

            // Can be replaced after construction; whatever is assigned here is the object every
            // open, extract and close call in this class goes through.
            set
            {
                this._VideoUtilityObj = value;
            }
        }

        #endregion   // "Properties"

        #region "Methods"

        /// <summary>
        /// Constructor
        /// </summary>
        public VideoFrameImage()
        {
            // Fetches the shared resources and then creates the video utility; a missing resources
            // object makes construction fail instead of yielding an instance without the strings
            // its error dialogs need.
            string sMessage = string.Empty;

            try
            {
                sMessage = String.Format("{0} entered", "VideoFrameImage Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               "VideoFrameImage Ctor",
                                               sMessage);

                sMessage = "Assign PIT (Print) Resource Manager.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               "VideoFrameImage Ctor",
                                               sMessage);

                // Initialize the resource assembly object
                this.PitResourceAssembly = ResourcesFactory.Resources;
                if (this.PitResourceAssembly == null)
                {
                    throw new NullReferenceException("Unable to Create Resources Object.");
                }

                sMessage = "Construct Video Utility Object.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               "VideoFrameImage Ctor",
                                               sMessage);

                // Created only after the resources check has passed, so a failed resources lookup
                // never creates a VideoUtility.
                this.VideoUtilityObj = new VideoUtility();
            }
            catch (Exception e)
            {
                // Every construction failure is traced at exception level and rethrown to the
                // caller; the finally block still traces the exit.
                sMessage = String.Format(" *** Exception : {0}", e.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                               CLASSNAME,
                                               "VideoFrameImage Ctor",
                                               sMessage);
                throw e;
            }
            finally
            {
                sMessage = String.Format("{0} exited", "VideoFrameImage Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                                               CLASSNAME,
                                               "VideoFrameImage Ctor",
                                               sMessage);
            }
        }

        /// <summary>
        /// Build array of FrameImageData Objects from Array of ExtractionInfo.
        /// </summary>
        /// <param name="extractionInfoList"> array of ExtractionInfo</param>
        /// <returns></returns>
        private ArrayList BuildFrameImageDataArray(ExtractionInfo[] extractionInfoList)
        {
            // Copies each ExtractionInfo, in order, into a new FrameImageData and collects them in
            // an ArrayList; there is no catch block, so any failure propagates to the caller after
            // the exit trace.
            string sMessage = String.Empty;
            string sText    = String.Empty;

            try
            {
                sMessage = String.Format("{0} entered", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                ArrayList extractedFramesData = new ArrayList();

                // An empty input array yields an empty list rather than an error.
                for (int index = 0; index < extractionInfoList.Length; index++)
                {
                    FrameImageData frameImageData = new FrameImageData();

                    // FrameNumber arrives as a 64-bit value; Convert.ToInt32 throws
                    // OverflowException beyond the int range, and the FrameImageData setter raises
                    // anything below 1 to 1, so the -1 written by GetTimeImages comes out as frame
                    // 1.
                    frameImageData.FrameNumber = Convert.ToInt32(extractionInfoList[index].FrameNumber);
                    // Times below 0.01 ms, including a -1 error result from FrameToMilliseconds,
                    // are stored as 0 by the FrameImageData setter.
                    frameImageData.FrameTimeMillisecond = extractionInfoList[index].FrameTime;
                    frameImageData.ImageLocation = extractionInfoList[index].ImageSaveLocation;

                    extractedFramesData.Add(frameImageData);

                    // The per-frame dump is assembled only when detailed tracing is on; the index
                    // it shows is one-based, so the first entry reads 1.
                    if (Tracing.GetTrace().DetailedInfo == true)
                    {
                        sMessage = "\n<<FrameImageData>>\n";
                        sText = String.Format("   + Frame Index:\t{0}\n", (index + 1).ToString());
                        sMessage += sText;
                        sText = String.Format("   + Frame Number:\t{0}\n", frameImageData.FrameNumber.ToString());
                        sMessage += sText;
                        sText = String.Format("   + Frame Time:\t{0}\n", frameImageData.FrameTimeMillisecond.ToString());
                        sMessage += sText;
                        sText = String.Format("   + Image Location:\t{0}\n", frameImageData.ImageLocation);
                        sMessage += sText;

                        VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().DetailedInfo,
                                                       CLASSNAME,
                                                       MethodBase.GetCurrentMethod().Name,
                                                       sMessage);
                    }
                }

                sMessage = "Return Array of FrameImageData Objects.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // The list has the same length and order as the input array, so entry i matches
                // frame i and image path i given to the extraction methods.
                return extractedFramesData;
            }
            finally
            {
                sMessage = String.Format("{0} exited", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);
            }
        }

        /// <summary>
        /// Convert the given frame number to Milliseconds for the given video location.
        /// </summary>
        /// <param name="videoLocation">Video Location</param>
        /// <param name="frameNum">Frame Number to Convert</param>
        /// <returns>Less than 0 = Error Occurred; Greater than 0 = Milliseconds</returns>
        public double FrameToMilliseconds(string videoLocation, int frameNum)
        {
            // Converts a one-based frame number to the offset of that frame, using the frame rate
            // and frame count the clip reports through GetVideoClipData; every failure, bad
            // arguments included, is caught below and reported as -1 instead of an exception.
            string sMessage  = String.Empty;
            double frameTime = -1;
            double msec      = -1;

            VideoClipData videoClipData = null;
            double fps         = 0;
            int totalFrames    = -1;
            double dblFrameNum = -1;

            try
            {
                sMessage = String.Format("{0} entered", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = "Check Input.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // These argument exceptions never reach the caller; the catch block turns them
                // into a -1 return.
                if (videoLocation == null)
                {
                    throw new ArgumentNullException("Invalid Video File Location.");
                }
                if (!File.Exists(videoLocation))
                {
                    throw new ArgumentException("Invalid Video File Location.");
                }

                sMessage = String.Format("   ... Video Location = [{0}]", videoLocation);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = String.Format("   ... Frame Number   = [{0}]",
                                         frameNum.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // Frame numbers of 0 or below map to 0 ms without opening the clip, as does frame
                // 1 through the formula below, so 0 is a valid result and only negative values
                // mean failure.
                if (frameNum < 1)
                {
                    sMessage = "If Frame Number is Less Than One Then Return Milliseonds = 0.0.";
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                                   CLASSNAME,
                                                   MethodBase.GetCurrentMethod().Name,
                                                   sMessage);

                    msec = 0;
                    return msec;
                }

                sMessage = "Get Frames Per Second (fps).";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // GetVideoClipData opens and then closes VideoUtilityObj, so this call must not
                // run while a caller holds the clip open for extraction; its
                // UnsupportedVideoAssetException on failure ends up as -1 here.
                videoClipData = GetVideoClipData(videoLocation);
                if (videoClipData == null)
                {
                    throw new NullReferenceException("Unable to Get Video Clip Data.");
                }

                sMessage = "Get Frames Per Second (fps).";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // Frame rate and frame count are read from the file itself, so the result follows
                // the clip on disk rather than any VideoClipData a caller holds.
                fps = videoClipData.FramesPerSecond;
                sMessage = String.Format("   ... Frames Per Second (fps)  = [{0}]",
                                         fps.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                totalFrames = videoClipData.NumOfFrames;
                sMessage = String.Format("   ... Total Frames in Clip = [{0}]",
                                         totalFrames.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = "Check if Frame Number Against Total Frames.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // Frames past the end are clamped to the last frame, e.g. frame 500 in a 300-frame
                // clip is timed as frame 300.
                if (frameNum > totalFrames)
                {
                    sMessage = String.Format("Frame Number [{0}] Greater Than Total Frames - Assign Frame Number to Total Frames [{1}].",
                                             frameNum, totalFrames);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                                   CLASSNAME,
                                                   MethodBase.GetCurrentMethod().Name,
                                                   sMessage);

                    frameNum = totalFrames;
                }

                sMessage = String.Format("   ... Total Frames in Clip = [{0}]",
                                         totalFrames.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                dblFrameNum = Convert.ToDouble(frameNum);
                sMessage = String.Format("Convert Integer Frame Number value to Double   ... Frame Number = [{0}]", 
                                         dblFrameNum.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);


                sMessage = "Calculate Frame Time in Milliseconds.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // Frames are one-based, so frame n starts n - 1 frame durations in: at 30 fps,
                // frame 31 gives (31 - 1) / 30 = 1 second, i.e. 1000 ms, and frame 1 gives 0.
                frameTime = (dblFrameNum - 1) / fps;
                msec = frameTime * 1000;

                sMessage = String.Format("... Frame Time = [{0}] seconds", 
                                         frameTime.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = String.Format("... Frame Time = [{0}] milliseconds", 
                                         msec.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                return msec;
            }
            catch (Exception e)
            {
                sMessage = String.Format(" *** Exception : {0}", e.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // Callers can tell an error only by the negative value; the cause is left in the
                // trace.
                return -1;
            }
            finally
            {
                sMessage = String.Format("{0} exited", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);
            }
        }

        /// <summary>
        /// Convert the given frame number to Seconds for the given video location.
        /// </summary>
        /// <param name="videoLocation">Video Location</param>
        /// <param name="frameNum">Frame Number to Convert</param>
        /// <returns>Less than 0 = Error Occurred; Greater than 0 = Seconds</returns>
        public double FrameToSeconds(string videoLocation, int frameNum)
        {
            // Scales the millisecond result by 1/1000 without checking it, so an error from
            // FrameToMilliseconds arrives as -0.001; it is still negative, so callers must test
            // for any value below 0 rather than for exactly -1.
            double seconds = -1;
            double msec    = -1;

            msec = FrameToMilliseconds(videoLocation, frameNum);
            seconds = msec / 1000;

            return seconds;
        }

        /// <summary>
        /// Method to Save Video Frame Image for Given Frame Numbers and Video and Save to Given Location.
        /// </summary>
        /// <param name="videoClip">video clip data</param>
        /// <param name="frames">array of frame numbers for images</param>
        /// <param name="framesPerSecond">frames per second rate</param>
        /// <param name="imageLocations">array of image locations</param>
        /// <returns>array of frame image data</returns>
        public ArrayList GetFrameImages(VideoClipData videoClip, int[] frames, double framesPerSecond,
                                        string[] imageLocations)
        {
            // Extracts one JPEG per requested frame number into the matching path of
            // imageLocations and returns the results as FrameImageData objects; the clip must be
            // seekable and frame-based as recorded in videoClip, and frame times are looked up
            // from the file before it is opened for extraction.
            string sMessage = String.Empty;

            ExtractionInfo[] frameList;
            ExtractionInfo frameInfo;

            ArrayList extractedImagesData;

            // Starts empty rather than null so the error dialog in the catch block can always
            // append it, even when validation fails before it is read from videoClip.
            string videoLocation = String.Empty;
            string cap           = String.Empty;
            string text          = String.Empty;

            try
            {
                sMessage = String.Format("{0} entered", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = "Check Input Data.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                if (videoClip == null)
                {
                    throw new ArgumentNullException("Invalid Video Clip Data Object!");
                }
                videoLocation = videoClip.VideoLocation;
                // A null VideoLocation fails here with NullReferenceException rather than the
                // argument exception; both are handled by the outer catch.
                if (videoLocation.Length == 0)
                {
                    throw new ArgumentNullException("Invalid Video Location!");
                }
                if (!File.Exists(videoLocation))
                {
                    throw new ArgumentNullException("Invalid Video Location!");
                }
                // Only emptiness is checked; the loop below reads imageLocations[i] for every
                // index of frames, so it needs at least as many entries as frames or an
                // IndexOutOfRangeException ends the call.
                if (imageLocations.Length == 0)
                {
                    throw new ArgumentNullException("No Images Specified!");
                }
                // Rates below 1, including 0, are rejected before anything is opened.
                if (framesPerSecond < 1)
                {
                    throw new ArgumentOutOfRangeException("Invalid Frames Per Second Rate!");
                }

                // One ExtractionInfo per requested frame; the array length follows frames, not
                // imageLocations.
                frameList = new ExtractionInfo[frames.Length];

                for (int i = 0; i < frameList.Length; i++)
                {
                    // Numbers below 1 are raised to frame 1 and written back into the caller's
                    // frames array.
                    if (frames[i] < 1)
                    {
                        frames[i] = 1;
                    }

                    if (imageLocations[i].Length == 0)
                    {
                        throw new ArgumentNullException("Invalid Image Location!");
                    }

                    frameInfo = new ExtractionInfo();
                    frameInfo.EnhancementType = EXTRACTION_ENHANCEMENT;
                    frameInfo.FormatType = ImageFormat.Jpeg;
                    frameInfo.FrameNumber = Convert.ToInt64(frames[i]);
                    // Must run before OpenVideo below: FrameToMilliseconds goes through
                    // GetVideoClipData, which opens and closes VideoUtilityObj, so calling it
                    // after the clip is open would close it again. Each frame reopens the file
                    // once more, and a failed lookup stores -1, which FrameImageData later reports
                    // as 0.
                    frameInfo.FrameTime = FrameToMilliseconds(videoLocation, frames[i]);
                    frameInfo.ImageSaveLocation = imageLocations[i];

                    frameList[i] = frameInfo;
                }

                try
                {
                    // An open failure is rewrapped as a plain Exception whose message carries the
                    // library's text, then passes through the outer catch and its dialog.
                    this.VideoUtilityObj.OpenVideo(videoLocation);
                }
                catch (Exception exOpen)
                {
                    sMessage = String.Format(" *** FAILED OPEN *** Invoke Open Method of Video Library's VideoUtil Class To Open Clip!\n{0}", exOpen.Message);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                                   CLASSNAME,
                                                   MethodBase.GetCurrentMethod().Name,
                                                   sMessage);
                    throw new Exception(message: sMessage);
                }

                // Only seekable frame-based clips are extracted here; time-based clips and clips
                // that support neither seek mode go to the else branch, and the time-based ones
                // are the case GetTimeImages accepts.
                if (videoClip.IsSeekable && !videoClip.IsTimeBaseClip)
                {
                    try
                    {
                        // The library works through the whole frameList in one call; any failure
                        // inside it is rewrapped with the library's message and reported by the
                        // outer catch.
                        this.VideoUtilityObj.SaveImagesInFrameListToFiles(frameList);
                    }
                    catch (Exception exExtract)
                    {
                        sMessage = String.Format(" *** FAILED EXTRACTION *** Invoke SaveImagesInFrameListToFiles Method of Video Library's VideoUtil Class!\n{0}", exExtract.Message);
                        VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                                       CLASSNAME,
                                                       MethodBase.GetCurrentMethod().Name,
                                                       sMessage);
                        throw new Exception(message: sMessage);
                    }
                }
                else
                {
                    sMessage = String.Format("Video Clip Is NOT Seekable ... i.e., Cannot Be Extracted.\n{0}",
                                               videoClip.VideoLocation);
                    // Non-seekable and time-based clips both fail here with
                    // UnsupportedVideoAssetException, which the outer catch also reports through
                    // the error dialog.
                    throw new UnsupportedVideoAssetException(sMessage);
                }

                // Built from frameList after extraction; entries stay in the same order as frames
                // and imageLocations.
                extractedImagesData = BuildFrameImageDataArray(frameList);

                sMessage = "Return Array of Frame Images Data.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                return extractedImagesData;
            }
            catch (Exception e)
            {
                // Every failure, validation errors included, shows a localized dialog naming the
                // video path before the exception is rethrown to the caller.
                cap = this.PitResourceAssembly.StringResourceManager.GetString("VideoActionPrint", Thread.CurrentThread.CurrentCulture);
                text = this.PitResourceAssembly.StringResourceManager.GetString("VideoFileError1", Thread.CurrentThread.CurrentCulture);
                text = text + "\n\n" + videoLocation;
                MessageDialog.Show(text, cap);

                sMessage = String.Format(" *** Exception : {0}", e.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                throw e;
            }
            finally
            {
                // Runs on every exit, including failures that happen before OpenVideo was called,
                // and leaves VideoUtilityObj closed for the next call.
                VideoUtilityObj.Close();

                sMessage = String.Format("{0} exited", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);
            }
        }

        /// <summary>
        /// Method to Save Video Frame Image for Given Frame Times in Milliseconds and Video and Save to Given Location.
        /// </summary>
        /// <param name="videoClip">video clip data</param>
        /// <param name="frames">array of frame times in milliseconds for images</param>
        /// <param name="framesPerSecond">frames per second rate</param>
        /// <param name="imageLocations">array of image locations</param>
        /// <returns>array of frame image data</returns>
        public ArrayList GetTimeImages(VideoClipData videoClip, double[] frames, double framesPerSecond, 
                                       string[] imageLocations)
        {
            // Time-based counterpart of GetFrameImages: each entry of frames is a millisecond
            // offset rather than a frame number, and extraction goes to the library's time-list
            // method, which requires a seekable time-based clip.
            string sMessage = String.Empty;

            ExtractionInfo[] frameList;

            ArrayList extractedImagesData;

            string videoLocation = String.Empty;
            string cap           = String.Empty;
            string text          = String.Empty;

            try
            {
                sMessage = String.Format("{0} entered", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = "Check Input Data.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                if (videoClip == null)
                {
                    throw new ArgumentNullException("Invalid Video Clip Data Object!");
                }
                videoLocation = videoClip.VideoLocation;
                if (videoLocation.Length == 0)
                {
                    throw new ArgumentNullException("Invalid Video Location!");
                }
                if (!File.Exists(videoLocation))
                {
                    throw new ArgumentNullException("Invalid Video Location!");
                }
                if (imageLocations.Length == 0)
                {
                    throw new ArgumentNullException("No Images Specified!");
                }
                if (framesPerSecond < 1)
                {
                    throw new ArgumentOutOfRangeException("Invalid Frames Per Second Rate!");
                }

                // frameList is sized by frames; the loop below fills the fields of each element by
                // index.
                frameList = new ExtractionInfo[frames.Length];

                for (int i = 0; i < frameList.Length; i++)
                {
                    // Offsets below 0.01 ms, negatives included, become 0 and are written back
                    // into the caller's frames array; this matches the 0.01 threshold in
                    // FrameImageData.FrameTimeMillisecond.
                    if (frames[i] < 0.01)
                    {
                        frames[i] = 0;
                    }

                    // As in GetFrameImages, imageLocations must hold at least one path per entry
                    // in frames.
                    if (imageLocations[i].Length == 0)
                    {
                        throw new ArgumentNullException("Invalid Image Location!");
                    }

                    // The frame number is set to -1 here; BuildFrameImageDataArray later passes it
                    // through the FrameImageData setter, which reports it as frame 1.
                    frameList[i].FrameNumber = -1;
                    // The time is used as given, with no lookup through FrameToMilliseconds, so
                    // this loop never opens the clip and ordering against OpenVideo does not
                    // matter.
                    frameList[i].FrameTime = frames[i];
                    frameList[i].ImageSaveLocation = imageLocations[i];
                    frameList[i].EnhancementType = EXTRACTION_ENHANCEMENT;
                }

                try
                {
                    // Same open-and-rewrap handling as GetFrameImages; a failure here still
                    // reaches the dialog in the outer catch.
                    this.VideoUtilityObj.OpenVideo(videoLocation);
                }
                catch (Exception exOpen)
                {
                    sMessage = String.Format(" *** FAILED OPEN *** Invoke Open Method of Video Library's VideoUtil Class To Open Clip!\n{0}", exOpen.Message);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                                   CLASSNAME,
                                                   MethodBase.GetCurrentMethod().Name,
                                                   sMessage);
                    throw new Exception(message: sMessage);
                }

                // Requires both flags, the reverse of the IsTimeBaseClip test in GetFrameImages,
                // so each seekable clip is accepted by exactly one of the two extraction methods.
                if (videoClip.IsSeekable && videoClip.IsTimeBaseClip)
                {
                    try
                    {
                        this.VideoUtilityObj.SaveImagesInTimeListToFiles(frameList);
                    }
                    catch (Exception exExtract)
                    {
                        sMessage = String.Format(" *** FAILED EXTRACTION *** Invoke SaveImagesInTimeListToFiles Method of Video Library's VideoUtil Class!\n{0}", exExtract.Message);
                        VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                                       CLASSNAME,
                                                       MethodBase.GetCurrentMethod().Name,
                                                       sMessage);
                        throw new Exception(message: sMessage);
                    }
                }
                else
                {
                    sMessage = String.Format("Video Clip Is NOT Seekable ... i.e., Cannot Be Extracted.\n{0}",
                                               videoClip.VideoLocation);
                    throw new UnsupportedVideoAssetException(sMessage);
                }

                // The returned FrameImageData entries carry the requested times and paths; their
                // frame numbers read 1 because of the -1 stored above.
                extractedImagesData = BuildFrameImageDataArray(frameList);

                sMessage = "Return Array of Frame Images Data.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                return extractedImagesData;
            }
            catch (Exception e)
            {
                // Same dialog and rethrow as GetFrameImages, built from the same resource keys and
                // the video path.
                cap = this.PitResourceAssembly.StringResourceManager.GetString("VideoActionPrint", Thread.CurrentThread.CurrentCulture);
                text = this.PitResourceAssembly.StringResourceManager.GetString("VideoFileError1", Thread.CurrentThread.CurrentCulture);
                text = text + "\n\n" + videoLocation;
                MessageDialog.Show(text, cap);

                sMessage = String.Format(" *** Exception : {0}", e.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                throw e;
            }
            finally
            {
                // Closes even when validation failed before the clip was opened.
                VideoUtilityObj.Close();

                sMessage = String.Format("{0} exited", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);
            }
        }

        /// <summary>
        /// Get video clip data for the given video location.
        /// </summary>
        /// <param name="videoLocation">Video Location</param>
        /// <returns>Video Clip Data</returns>
        /// <exception cref="Exception">If an error occurs.</exception>
        public VideoClipData GetVideoClipData(string videoLocation)
        {
            // Opens the clip, copies its properties into a new VideoClipData and closes it again
            // in the finally block, so it works when nothing is open but will close any clip
            // already open on VideoUtilityObj. Failures while opening or reading reach the caller
            // as UnsupportedVideoAssetException.
            string sMessage = String.Empty;
            VideoClipData vcd = null;
            VideoProperties vp = null;

            try
            {
                sMessage = String.Format("{0} entered", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                this.VideoUtilityObj.OpenVideo(videoLocation);
                vp = this.VideoUtilityObj.GetVideoProperties();
                vcd = new VideoClipData();

                vcd.DurationMillisecond = vp.Duration;
                vcd.FramesPerSecond = vp.FramesPerSecond;
                vcd.Height = vp.Height;
                // IsSeekable is copied first and may be overridden below when the clip supports
                // neither seek mode.
                vcd.IsSeekable = vp.IsSeekable;
                // Frame seeking wins when both modes are supported: such a clip is treated as
                // frame-based, so GetFrameImages accepts it and GetTimeImages rejects it.
                if (vp.IsFrameSeekingSupported)
                {
                    vcd.IsTimeBaseClip = false;
                }
                else if (vp.IsTimeSeekingSupported)
                {
                    vcd.IsTimeBaseClip = true;
                }
                else
                {
                    // A clip that supports neither seek mode is marked not seekable whatever the
                    // library reported, which makes both extraction methods refuse it.
                    vcd.IsSeekable = false;
                    vcd.IsTimeBaseClip = false;
                }
                // TotalFrames is narrowed to int; a value beyond the int range throws
                // OverflowException, which the general catch turns into
                // UnsupportedVideoAssetException.
                vcd.NumOfFrames = Convert.ToInt32(vp.TotalFrames);
                // The location comes from the opened video's properties, not from the
                // videoLocation argument.
                vcd.VideoLocation = vp.VideoLocation;
                vcd.Width = vp.Width;

                return vcd;
            }
            catch (UnsupportedVideoAssetException uvaex)
            {
                sMessage = String.Format(" *** Unsupported Video Asset Exception : {0}", uvaex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);
                // Already the expected type, so it is rethrown without wrapping; the general catch
                // below wraps every other exception in that type.
                throw uvaex;
            }
            catch (Exception e)
            {
                sMessage = String.Format(" *** Exception : {0}", e.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = String.Format(" *** Unsupported Video Asset Exception : {0}", e.Message);
                throw new UnsupportedVideoAssetException(sMessage);
            }
            finally
            {
                // Closing here makes the returned VideoClipData a detached snapshot; any caller
                // that wants frames must open the clip again itself.
                VideoUtilityObj.Close();

                sMessage = String.Format("{0} exited", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);
            }
        }

        /// <summary>
        /// Convert the given millisecond value to a Frame Number for the given video location.
        /// </summary>
        /// <param name="videoLocation">Video Location</param>
        /// <param name="milliseconds">Millisecond Value to Convert</param>
        /// <returns>
        /// Less than 0 = Error Occurred; Greater than 0 = Frame Number
        ///</returns>
        public int MillisecondsToFrame( string videoLocation, double milliseconds)
        {
            // Maps a time offset to the one-based frame that contains it, the inverse of
            // FrameToMilliseconds, using the clip's frame rate and frame count; every failure is
            // caught and returned as -1.
            string sMessage = String.Empty;

            VideoClipData videoClipData = null;
            double fps     = 0;
            double fpms    = 0;
            int frameNum   = -1;

            try
            {
                sMessage = String.Format("{0} entered", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = "Check Input.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // These argument exceptions are caught below, so a missing or absent file yields
                // -1 rather than an exception.
                if (videoLocation == null)
                {
                    throw new ArgumentNullException("Invalid Video File Location.");
                }
                if (!File.Exists(videoLocation))
                {
                    throw new ArgumentException("Invalid Video File Location.");
                }

                sMessage = String.Format("   ... Video Location = [{0}]", videoLocation);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = String.Format("   ... Milliseconds   = [{0}]",
                                         milliseconds.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // The small negative tolerance lets rounding noise around 0 fall through to the
                // calculation, where it truncates to frame 1 anyway; clearly negative times return
                // frame 1 without opening the clip.
                if (milliseconds < -0.000001)
                {
                    sMessage = "Milliseconds Less Than Zero - Return Frame 1.";
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                                   CLASSNAME,
                                                   MethodBase.GetCurrentMethod().Name,
                                                   sMessage);

                    frameNum = 1;
                    return frameNum;
                }

                sMessage = "Get Frames Per Second (fps).";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // Opens and closes VideoUtilityObj through GetVideoClipData, so this must not run
                // while an extraction holds the clip open.
                videoClipData = GetVideoClipData(videoLocation);
                if (videoClipData == null)
                {
                    throw new NullReferenceException("Unable to Get Video Clip Data.");
                }

                sMessage = "Get Frames Per Second (fps).";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                fps = videoClipData.FramesPerSecond;
                sMessage = String.Format("   ... Frames Per Second (fps)  = [{0}]",
                                         fps.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = "Calculate Frames Per Millisecond (fpms).";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // Frames per millisecond; at 30 fps this is 0.03.
                fpms = fps / 1000;
                sMessage = String.Format("   ... Frames Per Millisecond (fpms) = [{0}]", 
                                         fpms.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                sMessage = "Convert to Frame Number.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // The product is converted to decimal before truncating; that conversion keeps at
                // most 15 significant digits, which absorbs binary rounding just below a whole
                // number. A NaN or out-of-range product throws OverflowException, caught below as
                // -1.
                decimal tempCalc = Convert.ToDecimal(fpms * milliseconds);
                // Truncation toward zero and then +1 make frames one-based: at 30 fps, 1000 ms
                // gives 30 and frame 31, and 1010 ms gives 30.3, truncated to 30, also frame 31,
                // which FrameToMilliseconds maps back to 1000 ms.
                tempCalc = decimal.Truncate(tempCalc);
                frameNum = Convert.ToInt32(tempCalc, CultureInfo.InvariantCulture);
                ++frameNum;

                sMessage = String.Format("   ... Total Frames in Clip = [{0}]",
                                         videoClipData.NumOfFrames.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                // Times past the end clamp to the last frame: a 300-frame clip at 30 fps asked for
                // 20000 ms computes 601 and returns 300.
                if (videoClipData.NumOfFrames < frameNum)
                {
                    sMessage = String.Format("Calculated Frame Number [{0}] Greater Than Total Frames - Return Frame Number as Total Frames [{1}].",
                                             frameNum, 
                                             videoClipData.NumOfFrames);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                                   CLASSNAME,
                                                   MethodBase.GetCurrentMethod().Name,
                                                   sMessage);

                    frameNum = videoClipData.NumOfFrames;
                    return frameNum;
                }

                sMessage = String.Format("Return Frame Number   ...  [{0}]",
                                         frameNum.ToString(CultureInfo.InvariantCulture));
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);

                return frameNum;
            }
            catch(Exception e)
            {
                sMessage = String.Format(" *** Exception : {0}", e.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);
                // Only the negative value signals failure; SecondsToFrame passes it on unchanged.
                return -1;
            }
            finally
            {
                sMessage = String.Format("{0} exited", MethodBase.GetCurrentMethod().Name);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                                               CLASSNAME,
                                               MethodBase.GetCurrentMethod().Name,
                                               sMessage);
            }
        }

        /// <summary>
        /// Convert the given seconds value to a Frame Number for the given video location.
        /// </summary>
        /// <param name="videoLocation">Video Location</param>
        /// <param name="seconds">seconds to convert</param>
        /// <returns>Less than 0 = Error Occurred; Greater than 0 = Frame Number</returns>
        public int SecondsToFrame(string videoLocation, double seconds)
        {
            // Scales seconds to milliseconds and leaves everything else, including validation,
            // clamping and the -1 error value, to MillisecondsToFrame; e.g. 1.5 s at 30 fps
            // becomes 1500 ms, 45 after truncation, frame 46.
            int frameNum;
            double msec = -1;

            msec = seconds * 1000;
            frameNum = MillisecondsToFrame(videoLocation, msec);

            return frameNum;
        }

        #endregion  // Methods
    }

    /// <summary>
    /// Class for Video Action Printing Frame Image Data
    /// </summary>
    public class FrameImageData
    {
        #region "Constants"

        /// <summary>
        /// Class name passed to the trace calls made by the FrameImageData constructor.
        /// </summary>
        private const string CLASSNAME = "FrameImageData";

        #endregion

        #region "Fields"

        /// <summary>
        /// Backing fields; the constructor and setters keep the frame number at 1 or above and the
        /// time either at 0 or at 0.01 ms and above.
        /// </summary>
        private int _frameNumber;
        private double _frameTimeMillisecond;
        private string _imageLocation;

        #endregion  // "Fields"

        #region "Properties"

        /// <summary>
        /// Property for Frame Number
        /// </summary>
        public int FrameNumber
        {
            get
            {
                return this._frameNumber;
            }
            set
            {
                // Values below 1, such as the -1 set for time-based extractions, are stored as 1,
                // so a reader cannot tell a clamped value from a real first frame.
                if (value < 1)
                {
                    this._frameNumber = 1;
                }
                else
                {
                    this._frameNumber = value;
                }
            }
        }

        /// <summary>
        /// Property for Frame Time Millisecond
        /// </summary>
        public double FrameTimeMillisecond
        {
            get
            {
                return this._frameTimeMillisecond;
            }
            set
            {
                // Anything below 0.01 ms, negatives and -1 error results included, is stored as 0;
                // e.g. 0.005 becomes 0 while 0.01 is kept.
                if (value < 0.01)
                {
                    this._frameTimeMillisecond = 0;
                }
                else
                {
                    this._frameTimeMillisecond = value;
                }
            }
        }

        /// <summary>
        /// Property for Image Location
        /// </summary>
        public string ImageLocation
        {
            get
            {
                return this._imageLocation;
            }
            // No checks are applied; an empty or null path is stored as given.
            set
            {
                this._imageLocation = value;
            }
        }

        #endregion   // "Properties"

        #region "Methods"

        /// <summary>
        /// Constructor
        /// </summary>
        public FrameImageData()
        {
            // Sets the same defaults the setters fall back to, frame 1, 0 ms and an empty path,
            // and traces entry and exit around them.
            string sMessage = String.Empty;

            try
            {
                sMessage = String.Format("{0} entered", "FrameImageData Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                                               CLASSNAME,
                                               "FrameImageData Ctor",
                                               sMessage);

                _frameNumber = 1;
                _frameTimeMillisecond = 0;
                _imageLocation = String.Empty;
            }
            finally
            {
                sMessage = String.Format("{0} exited", "FrameImageData Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                                               CLASSNAME,
                                               "FrameImageData Ctor",
                                               sMessage);
            }
        }

        #endregion // "Methods"
    }

}
