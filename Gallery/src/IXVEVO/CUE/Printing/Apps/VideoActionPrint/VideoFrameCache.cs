/*
 * Keeps a per-clip cache of the frames used by a frames-per-page layout and writes those frames
 * out as .jpg-named images. AddAsset and AddVideoClip append one VideoCacheData per clip.
 * ExtractFrames walks the clips in order and sends each one to a time-based or a frame-based path.
 * Each path asks DetermineFramesToExtract for entries whose ExtractFlag is still false, builds
 * file names, has VideoFrameImageObj produce the images, and lets UpdatePostExtraction set the
 * flags so later calls skip those frames. ResetFrameCache clears the flags, and LoadFrom copies
 * another cache.
 */
using System;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Collections;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class VideoFrameCache
    {
        /// <summary>
        /// This is the trace source name. Most methods declare a local constant with the same name
        /// and value that shadows it, while GetImageFileName uses this one.
        /// </summary>
        private const string CLASSNAME = "VideoFrameCache";

        /// <summary>
        /// Holds the index tables behind GetIndexArray, which turns a layout choice into positions
        /// within each clip's FrameCacheDataArray. Each VideoCacheData built by AddVideoClip is
        /// handed this same object.
        /// </summary>
        private FrameNumberData _FrameNumberData;

        /* Name: FrameNumberDataObj 
         * Description: The name of the frame number data object
        */
        public FrameNumberData FrameNumberDataObj
        {
            get { return _FrameNumberData; }
            set { _FrameNumberData = value; }
        }

        /// <summary>
        /// Holds VideoCacheData items, one per clip, in the order they were added. That position is
        /// the clipIndex the extraction methods use. Every read casts the item, so an item of any
        /// other type fails with InvalidCastException.
        /// </summary>
        private ArrayList _VideoCacheDataArray;

        /* Name: VideoCacheDataArray 
         * Description: The name of the video cache data array
        */
        public ArrayList VideoCacheDataArray
        {
            get { return _VideoCacheDataArray; }
            set { _VideoCacheDataArray = value; }
        }

        /// <summary>
        /// Supplies clip metadata in AddAsset and produces the frame images in both extraction
        /// paths.
        /// </summary>
        private VideoFrameImage _VideoFrameImageObj;

        /* Name: VideoFrameImageObj 
         * Description: The name of the frame image object
        */
        public VideoFrameImage VideoFrameImageObj
        {
            get { return _VideoFrameImageObj; }
            set { _VideoFrameImageObj = value; }
        }

        /* Name : VideoFrameCache 
         * Description: VideoFrameCache constructor.
        */
        public VideoFrameCache()
        {
            const string CLASSNAME = "VideoFrameCache";
            string methodMessage = string.Empty;

            // The three collaborators are created in order. There is no catch, so an exception
            // from any constructor reaches the caller after the exit trace in finally.
            try
            {
                methodMessage = string.Format("{0} entered", "VideoFrameCache Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "VideoFrameCache Ctor",
                                               methodMessage);

                methodMessage = "Construct Frame Number Data Object.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "VideoFrameCache Ctor",
                                               methodMessage);
                FrameNumberDataObj = new FrameNumberData();

                methodMessage = "Construct Video Cache Data Array Object.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "VideoFrameCache Ctor",
                                               methodMessage);
                VideoCacheDataArray = new ArrayList();

                methodMessage = "Construct Video Frame Image Object.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "VideoFrameCache Ctor",
                                               methodMessage);
                VideoFrameImageObj = new VideoFrameImage();
            }
            finally
            {
                methodMessage = string.Format("{0} exited", "VideoFrameCache Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "VideoFrameCache Ctor",
                                               methodMessage);
            }
        }

        /* Name: AddAsset 
         * Description: Adds an asset to the video frame cache object.
        */
        public void AddAsset(string assetPathName, VideoActionPrintData printData)
        {
            const string CLASSNAME = "VideoFrameCache";

            VideoClipData videoClipDataObj = null;
            string methodMessage = string.Empty;

            // Neither catch rethrows, so the caller gets no signal of failure. A failed add just
            // leaves VideoCacheDataArray without a new entry.
            try
            {
                methodMessage = string.Format("{0} entered", "AddAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "AddAsset", methodMessage);

                // Call VideoFrameImage object to add asset and obtain all relevant info about it in a VideoClipData object.
                videoClipDataObj = VideoFrameImageObj.GetVideoClipData(assetPathName);

                // Add reference to VideoClipData in the VideoFrameCache
                AddVideoClip(videoClipDataObj);
            }
            catch (UnsupportedVideoAssetException ex)
            {
                // Trace is info rather than warning because this is
                // a valid conditon beyond our control; as it turns out, it is a 
                // BI chart that is resident on the device.
                methodMessage = string.Format("File Is NOT Supported. Check Type and Version of File!\n{0}\n", assetPathName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "AddAsset", methodMessage);
                methodMessage = string.Format("***** EXCEPTION *****\n{0}\n", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().DetailedInfo, CLASSNAME, "AddAsset", methodMessage);
            }
            catch (Exception ex)
            {
                // Any other failure, including one that AddVideoClip rethrows, is traced at
                // exception level and then dropped.
                methodMessage = string.Format(" *** Exception : Unable to Add Asset!\n{0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "AddAsset", methodMessage);
            }
            finally
            {
                methodMessage = string.Format("{0} exited", "AddAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "AddAsset", methodMessage);
            }
        }

        /* Name: AddVideoClip 
         * Description: This method adds a video clip to the video frame cache object.
        */
        public void AddVideoClip(VideoClipData clip)
        {
            const string CLASSNAME = "VideoFrameCache";

            string methodMessage = string.Empty;
            VideoCacheData videoCacheDataObj = null; ;

            // The new entry goes at the end, so its index equals the array count before the call.
            // That index is the clipIndex the extraction methods later use.
            try
            {
                methodMessage = string.Format("{0} entered", "AddVideoClip");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "AddVideoClip", methodMessage);

                // Construct Video Cache Data adding its reference to the video cache data array.
                videoCacheDataObj = new VideoCacheData(clip, this.FrameNumberDataObj);
                // Add is the last step, so a failing VideoCacheData constructor leaves the array
                // unchanged before the exception is traced and rethrown.
                this.VideoCacheDataArray.Add(videoCacheDataObj);
            }
            catch (Exception ex)
            {
                methodMessage = string.Format("*** ERROR *** Unable to add Video Clip Data to Video Cache Data Array!\n{0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "AddVideoClip", methodMessage);
                throw ex;
            }
            finally
            {
                methodMessage = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "AddVideoClip", methodMessage);
            }
        }

        /* Name: DetermineFramesToExtract
         * Description: Determine Frames to Extract.
        */
        private ArrayList DetermineFramesToExtract(FramesPerPageIndex frameIndex, int videoIndex)
        {
            const string CLASSNAME = "VideoFrameCache";
            string methodMessage = string.Empty;
            int frameCacheIndex = 0;
            bool extractFlag = false;
            ArrayList frameDataList = null;
            int[] frameIndexArray = null;
            FrameCacheData frameDataObj = null;
            VideoCacheData videoDataObj = null;

            try
            {
                methodMessage = string.Format("{0} entered", "DetermineFramesToExtract");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "DetermineFramesToExtract", methodMessage);
                // Gives the positions in a clip's FrameCacheDataArray that the chosen layout uses.
                // The returned list keeps the order of these positions.
                frameIndexArray = FrameNumberDataObj.GetIndexArray(frameIndex);
                // videoIndex must be a valid position in VideoCacheDataArray. This method has no
                // catch, so an out-of-range index or a wrong item type propagates to the
                // extraction path, which traces it and rethrows.
                videoDataObj = (VideoCacheData)VideoCacheDataArray[videoIndex];
                frameDataList = new ArrayList();
                for (int loopIndex = 0; loopIndex < frameIndexArray.Length; loopIndex++)
                {
                    frameCacheIndex = frameIndexArray[loopIndex];
                    frameDataObj = videoDataObj.FrameCacheDataArray[frameCacheIndex];
                    extractFlag = frameDataObj.ExtractFlag;
                    // Only entries not yet extracted are returned. If every listed position is
                    // already flagged, the list is empty and the caller skips the clip.
                    if (false == extractFlag)
                    {
                        frameDataList.Add(frameDataObj);
                    }
                }
                return (frameDataList);
            }
            finally
            {
                methodMessage = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "DetermineFramesToExtract", methodMessage);
            }
        }

        /* Name: ExtractClipFrameBased 
         * Description: Extract Frames From Frame Based Video Clip
        */
        private bool ExtractClipFrameBased(VideoClipData clipData, int clipIndex, int numClips, FramesPerPageIndex frameIndex,
                                          string imageFolder)
        {
            const string CLASSNAME = "VideoFrameCache";
            string methodMessage = string.Empty;
            int clipNumber = 0;
            ArrayList frameList = null;
            int imageCount = 0;
            ArrayList frameDataList = null;
            int[] frameIndexArray = null;
            double framesPerSec = 0.0D;
            string imageFileName = string.Empty;
            string[] imagePathNameArray;
            int loopCount = 0;
            int loopNumber = 0;
            string videoPathName = string.Empty;

            try
            {
                methodMessage = string.Format("{0} entered", "ExtractClipFrameBased");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ExtractClipFrameBased",
                                               methodMessage);

                // This one-based number is used only for the progress display, while clipIndex
                // stays zero-based for array access.
                clipNumber = clipIndex + 1;

                videoPathName = clipData.VideoLocation;
                // GetImageFileName calls methods on this string, so a null location is rejected
                // before any work is done.
                if (null == videoPathName)
                {
                    throw new NullReferenceException("Null Video Location.");
                }

                framesPerSec = clipData.FramesPerSecond;
                // A rate below 0.9999, such as 0 or 0.5, is replaced by 1.0 before it is passed to
                // the image extractor. A rate of 29.97 passes through unchanged.
                if (framesPerSec < 0.9999)
                {
                    framesPerSec = 1.0;
                }

                // Determine Which Frames Need to be Extracted...
                //
                // Note: Assume the property clipData.ContainerTimeBase is valid.
                //       See file VideoFrameMetaData.cs for this property...
                // If clipData.ContainerTimeBase is NOT valid the chances of 
                // extracting each frame twice is possible.
                //
                frameDataList = DetermineFramesToExtract(frameIndex, clipIndex);
                // Returning false means nothing was requested for this clip: no progress phase
                // starts and no image files are produced.
                if (0 >= frameDataList.Count)
                {
                    // NO Frames to Extract...Return!
                    return (false);
                }

                // The FrameNum values are kept in the order DetermineFramesToExtract returned
                // them. imagePathNameArray is filled in the same order so the two arrays line up
                // by position.
                frameIndexArray = new int[frameDataList.Count];
                for (int loopIndex = 0; loopIndex < frameDataList.Count; loopIndex++)
                {
                    frameIndexArray[loopIndex] = ((FrameCacheData)frameDataList[loopIndex]).FrameNum;
                }
                loopCount = frameIndexArray.Length;

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.SpecifyProgressBarParameters(0, loopCount, 0, 1);

                imagePathNameArray = new string[loopCount];
                // This loop only builds target paths; no image is produced here, though the
                // sub-task bar advances once per frame.
                for (int loopIndex = 0; loopIndex < loopCount; loopIndex++)
                {
                    loopNumber = loopIndex + 1;

                    // Update Progress Bar
                    FullPanelUserControl.PROGRESS_FORM.UpdateSubTaskState(SubTaskEnum.Frame_n_of_n, loopNumber, loopCount, true);

                    imageFileName = GetImageFileName(videoPathName, frameIndexArray[loopIndex]);
                    if (null == imageFileName)
                    {
                        throw new NullReferenceException("Invalid Image Filename.");
                    }
                    // The folder and file name are joined by plain concatenation, so imageFolder
                    // must already end with a path separator. Without one, the file name is glued
                    // onto the last folder name.
                    imagePathNameArray[loopIndex] = imageFolder + imageFileName;
                }

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.InitialPhaseState(PhaseEnum.ExtractingFramesPhase);

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.UpdateTaskState(TaskEnum.Video_n_of_n, clipNumber, numClips, false);

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.UpdateSubTaskState(SubTaskEnum.PleaseWait, 0, 1, false);

                frameList = new ArrayList();
                // GetFrameImages receives the frame numbers, the adjusted rate and the matching
                // target paths. A null result is treated as a failure of the whole clip.
                frameList = VideoFrameImageObj.GetFrameImages(clipData, frameIndexArray, framesPerSec, imagePathNameArray);
                if (null == frameList)
                {
                    throw new NullReferenceException("Invalid Frame Image Data List!");
                }

                // The bar is re-ranged to the number of images actually returned, and
                // UpdatePostExtraction then steps through them one at a time.
                imageCount = frameList.Count;

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.SpecifyProgressBarParameters(0, imageCount, 0, 1);

                // Marks the returned frames as extracted, so a later ExtractFrames call with the
                // same layout skips them.
                UpdatePostExtraction(frameIndex, clipIndex, frameList);
                return (true);
            }
            catch (Exception ex)
            {
                // The error is traced and rethrown, so ExtractFrames stops at this clip and the
                // clips after it are not processed.
                methodMessage = string.Format("*** ERROR *** Unable to extract frames!\n{0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ExtractClipFrameBased",
                                               methodMessage);
                throw ex;
            }
            finally
            {
                methodMessage = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ExtractClipFrameBased",
                                               methodMessage);
            }
        }

        /* Name: ExtractClipTimeBased 
         * Description: Extract Frames From Time Based Video Clip
        */
        private bool ExtractClipTimeBased(VideoClipData clipData, int clipIndex, int numClips,
                                          FramesPerPageIndex frameIndex, string imageFolder)
        {
            const string CLASSNAME = "VideoFrameCache";
            string methodMessage = string.Empty;
            int clipNumber = 0;
            ArrayList frameList = null;
            int imageCount = 0;
            ArrayList frameDataList = null;
            double[] frameIndexArray = null;
            double framesPerSec = 0.0D;
            string imageFileName = string.Empty;
            int imageTimeInMillisec = 0;
            string[] imagePathNameArray;
            int loopCount = 0;
            int loopNumber = 0;
            string videoPathName = string.Empty;

            try
            {
                methodMessage = string.Format("{0} entered", "ExtractClipTimeBased");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ExtractClipTimeBased", methodMessage);

                clipNumber = clipIndex + 1;

                videoPathName = clipData.VideoLocation;
                if (null == videoPathName)
                {
                    throw new NullReferenceException("Null Video Location.");
                }

                framesPerSec = clipData.FramesPerSecond;
                if (framesPerSec < 0.9999)
                {
                    framesPerSec = 1.0;
                }

                // Determine Which Frames Need to be Extracted...
                //
                // Note: Assume the property clipData.ContainerTimeBase is valid.
                //       See file VideoFrameMetaData.cs for this property...
                // If clipData.ContainerTimeBase is NOT valid the chances of 
                // extracting each frame twice is possible.
                //
                frameDataList = DetermineFramesToExtract(frameIndex, clipIndex);
                if (0 >= frameDataList.Count)
                {
                    // NO Frames to Extract...Return!
                    return (false);
                }

                // The time-based path reads FrameTimeMillisec instead of frame numbers. The values
                // stay as doubles so GetTimeImages can receive them unrounded.
                frameIndexArray = new double[frameDataList.Count];
                for (int loopIndex = 0; loopIndex < frameDataList.Count; loopIndex++)
                {
                    frameIndexArray[loopIndex] = ((FrameCacheData)frameDataList[loopIndex]).FrameTimeMillisec;
                }
                loopCount = frameIndexArray.Length;

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.SpecifyProgressBarParameters(0, loopCount, 0, 1);

                imagePathNameArray = new string[loopCount];
                for (int loopIndex = 0; loopIndex < loopCount; loopIndex++)
                {
                    loopNumber = loopIndex + 1;

                    // Update Progress Bar
                    FullPanelUserControl.PROGRESS_FORM.UpdateSubTaskState(SubTaskEnum.Frame_n_of_n, loopNumber, loopCount, true);

                    // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                    // number: 1000.5 ms gives 1000 and 1001.5 ms gives 1002. The rounded time
                    // takes the place of the frame number in the name, so 1500 ms gives a name
                    // ending _001500.jpg. Two times that round to the same value get the same
                    // name.
                    imageTimeInMillisec = Convert.ToInt32(frameIndexArray[loopIndex]);
                    imageFileName = GetImageFileName(videoPathName, imageTimeInMillisec);
                    if (null == imageFileName)
                    {
                        throw new NullReferenceException("Invalid Image Filename.");
                    }
                    imagePathNameArray[loopIndex] = imageFolder + imageFileName;
                }

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.InitialPhaseState(PhaseEnum.ExtractingFramesPhase);

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.UpdateTaskState(TaskEnum.Video_n_of_n, clipNumber, numClips, false);

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.UpdateSubTaskState(SubTaskEnum.PleaseWait, 0, 1, false);

                frameList = new ArrayList();
                // GetTimeImages receives the unrounded times, while the file names were built from
                // the rounded ones.
                frameList = VideoFrameImageObj.GetTimeImages(clipData, frameIndexArray, framesPerSec,
                                                             imagePathNameArray);
                if (null == frameList)
                {
                    throw new NullReferenceException("Invalid Frame Image Data List!");
                }

                imageCount = frameList.Count;

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.SpecifyProgressBarParameters(0, imageCount, 0, 1);

                // UpdatePostExtraction matches by frame number, not by time, so a returned image
                // is marked only if it carries the FrameNum of its cache entry.
                UpdatePostExtraction(frameIndex, clipIndex, frameList);
                return (true);
            }
            catch (Exception ex)
            {
                methodMessage = string.Format("*** ERROR *** Unable to extract frames!\n{0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ExtractClipTimeBased",
                                               methodMessage);
                throw ex;
            }
            finally
            {
                methodMessage = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ExtractClipTimeBased",
                                               methodMessage);
            }
        }

        /* Name: ExtractFrames 
         * Description: This method extracts frames for the entire video frame cache object.
        */
        public void ExtractFrames(FramesPerPageIndex frameIndex, string imageFolder)
        {
            const string CLASSNAME = "VideoFrameCache";

            string methodMessage = string.Empty;
            bool boolValue = true;
            int count = 0;
            int loopCounter = 0, Number = 0;
            string mssg = string.Empty;
            int numberOfImages = 0;
            VideoClipData videoClipDataObj = null;

            try
            {
                methodMessage = string.Format("{0} entered", "ExtractFrames");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ExtractFrames", methodMessage);

                // Both the progress form and the array are used below without any further null
                // check.
                Trace.Assert(null != FullPanelUserControl.PROGRESS_FORM, "Unable to Extract Frames",
                             "Progress Form is Null.");
                Trace.Assert(null != VideoCacheDataArray, "Unable to Extract Frames",
                             "Video Cache Data Array is Null.");

                // Check if Path Exist, if not then create all directories and subdirectories in the specified path
                if (!Directory.Exists(imageFolder)) Directory.CreateDirectory(imageFolder);

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.InitialPhaseState(PhaseEnum.DetermineFramesPhase);

                methodMessage = "Get Number of Images.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ExtractFrames", methodMessage);
                // numberOfImages is only written to the trace. An enum value outside these four
                // cases leaves it at 0, and the layout itself reaches the helpers as frameIndex.
                switch (frameIndex)
                {
                    case FramesPerPageIndex.Frames04Index:
                        numberOfImages = 4;
                        break;
                    case FramesPerPageIndex.Frames09Index:
                        numberOfImages = 9;
                        break;
                    case FramesPerPageIndex.Frames16Index:
                        numberOfImages = 16;
                        break;
                    case FramesPerPageIndex.Frames25Index:
                        numberOfImages = 25;
                        break;
                }
                methodMessage = string.Format("Number of Images = {0}", numberOfImages.ToString());
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ExtractFrames", methodMessage);

                methodMessage = "Get Number of Video Clips.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ExtractFrames", methodMessage);
                // The count is read once, and the loop visits positions 0 to count-1. An empty
                // cache runs no iterations and extracts nothing.
                count = VideoCacheDataArray.Count;

                // Update Progress Bar
                FullPanelUserControl.PROGRESS_FORM.SpecifyProgressBarParameters(0, count, 0, 1);

                methodMessage = "S T A R T  ... Loop Through All Video Clips.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ExtractFrames", methodMessage);
                // loopCounter is passed on as clipIndex, which ties each helper call to the same
                // position in VideoCacheDataArray.
                for (loopCounter = 0; loopCounter < count; loopCounter++)
                {
                    Number = loopCounter + 1;
                    // Update Progress Bar
                    FullPanelUserControl.PROGRESS_FORM.UpdateTaskState(TaskEnum.Video_n_of_n, Number, count, false);

                    // Each clip is checked on its own, so a clip with no frames left to extract
                    // does not cause later clips to be skipped.
                    boolValue = true;
                    if (boolValue)
                    {
                        // The cast assumes every item in the array is a VideoCacheData.
                        videoClipDataObj = ((VideoCacheData)VideoCacheDataArray[loopCounter]).VideoClipDataObj;
                        if (null == videoClipDataObj)
                        {
                            throw new NullReferenceException("Null Video Clip Data Object.");
                        }

                        // A clip that cannot seek raises UnsupportedVideoAssetException. The catch
                        // below traces and rethrows it, ending the whole run instead of skipping
                        // just this clip.
                        if (false == videoClipDataObj.IsSeekable)
                        {
                            mssg = string.Format("Extraction is Not Possible for this Video Clip.\n{0}", videoClipDataObj.VideoLocation);
                            throw new UnsupportedVideoAssetException(mssg);
                        }

                        // Time-based clips are addressed by millisecond positions through
                        // ExtractClipTimeBased; all other clips are addressed by frame numbers.
                        if (videoClipDataObj.IsTimeBaseClip)
                        {
                            boolValue = ExtractClipTimeBased(videoClipDataObj, loopCounter,
                                                             count, frameIndex,
                                                             imageFolder);
                        }
                        else
                        {
                            boolValue = ExtractClipFrameBased(videoClipDataObj, loopCounter,
                                                              count, frameIndex,
                                                              imageFolder);
                        }
                    }
                }
                methodMessage = "E N D  ... Loop Through All Video Clips.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ExtractFrames", methodMessage);
            }
            catch (Exception ex)
            {
                // Failures from the helpers, already traced there, are traced again here and
                // rethrown to the caller.
                methodMessage = string.Format("*** ERROR *** Unable to extract frames!\n{0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ExtractFrames", methodMessage);
                throw ex;
            }
            finally
            {
                methodMessage = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ExtractFrames", methodMessage);
            }
        }

        /* Name: GetImageFileName 
         * Description: This method returns an image filename from the specified parameters.
        */
        private string GetImageFileName(string videoLocation, int frameNumber)
        {
            string METHOD_NAME = "GetImageFileName()";
            string mssg = null;
            string imageFileName = null;
            int index = 0;

            try
            {
                mssg = string.Format("{0} entered", METHOD_NAME);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, METHOD_NAME, mssg);

                mssg = "Modify Video Full Path Filename.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, mssg);
                // Backslashes become forward slashes, so the last separator is found whichever
                // style the path uses.
                videoLocation = videoLocation.Replace("\\", "/");

                mssg = "Get Index of Video Full Path Filename Final Slash Delimiter.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, mssg);
                index = videoLocation.LastIndexOf("/");
                // A path that ends in a separator has no file name and is rejected. A path with no
                // separator gives index -1, and Substring below then keeps the whole string.
                if (index == videoLocation.Length - 1)
                {
                    throw new ArgumentOutOfRangeException("Invalid Video File Name!");
                }
                mssg = "Extract Video File Name.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, mssg);
                videoLocation = videoLocation.Substring(index + 1);
                // Dots and spaces become underscores, so the extension ends up as part of the base
                // name.
                videoLocation = videoLocation.Replace(".", "_");
                videoLocation = videoLocation.Replace(" ", "_");

                mssg = "Construct Image File Name.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, mssg);
                // For example, C:\Videos\My clip.mp4 with frame 42 becomes My_clip_mp4 and then
                // ~_My_clip_mp4_000042.jpg. The 000000 format pads to six digits, and a longer
                // number keeps all its digits. The invariant culture gives the same digits under
                // any locale.
                imageFileName = "~_" + videoLocation + "_" +
                    frameNumber.ToString("000000", CultureInfo.InvariantCulture) + ".jpg";

                return (imageFileName);
            }
            catch (FormatException ex)
            {
                // Both handled exception types are traced at Info level and rethrown. Other
                // exceptions, such as the NullReferenceException from a null videoLocation, pass
                // through with only the exit trace.
                mssg = string.Format(" *** Format Exception : {0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, mssg);
                throw ex;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                mssg = string.Format(" *** Argument Out Of Range Exception : {0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, METHOD_NAME, mssg);
                throw ex;
            }
            finally
            {
                mssg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, METHOD_NAME, mssg);
            }
        }

        /* Name: LoadFrom 
		 * Description: This function loads the appropriate image cache information from what was
		 *              passed into this component from the caller; however, the caller is expected
		 *              to release the original cache object - UNLESS, the original cache object is
		 *              to be reused - which is a safe thing to do and will improve performance if the
		 *              original cache object is reused at a later time.
		*/
        public void LoadFrom(VideoFrameCache sourceVideoFrameCacheObj)
        {
            int countVideoCacheData = 0;
            int countFrameCacheData = 0;
            // A null source fails here with a NullReferenceException.
            countVideoCacheData = sourceVideoFrameCacheObj.VideoCacheDataArray.Count;
            // An empty source changes nothing, so this cache keeps its own clips rather than being
            // emptied.
            if (0 < countVideoCacheData)
            {
                // The index tables and the image extractor are shared with the source, not
                // duplicated.
                this.FrameNumberDataObj = sourceVideoFrameCacheObj.FrameNumberDataObj;
                this.VideoFrameImageObj = sourceVideoFrameCacheObj.VideoFrameImageObj;
                // Existing entries are dropped before copying, so the result matches the source
                // clip for clip and in the same order.
                this.VideoCacheDataArray.Clear();
                for (int loopIndex1 = 0; loopIndex1 < countVideoCacheData; loopIndex1++)
                {
                    VideoCacheData srcVideoCacheDataObj
                        = (VideoCacheData)sourceVideoFrameCacheObj.VideoCacheDataArray[loopIndex1];
                    VideoCacheData videoCacheDataObj = new VideoCacheData();

                    // Set video cache object based on the content of the source video cache object.
                    videoCacheDataObj.FrameNumberDataObj = srcVideoCacheDataObj.FrameNumberDataObj;
                    videoCacheDataObj.PitResAssembly = srcVideoCacheDataObj.PitResAssembly;
                    videoCacheDataObj.VideoClipDataObj = srcVideoCacheDataObj.VideoClipDataObj;
                    // Frame entries are copied into new FrameCacheData objects, so changing an
                    // ExtractFlag here does not affect the source. The FrameImageObj references
                    // are still shared.
                    countFrameCacheData = srcVideoCacheDataObj.FrameCacheDataArray.Length;
                    for (int loopIndex2 = 0; loopIndex2 < countFrameCacheData; loopIndex2++)
                    {
                        FrameCacheData srcFrameCacheDataObj
                            = srcVideoCacheDataObj.FrameCacheDataArray[loopIndex2];
                        FrameCacheData frameCacheDataObj = new FrameCacheData();
                        frameCacheDataObj.ExtractFlag = srcFrameCacheDataObj.ExtractFlag;
                        frameCacheDataObj.FrameImageObj = srcFrameCacheDataObj.FrameImageObj;
                        frameCacheDataObj.FrameNum = srcFrameCacheDataObj.FrameNum;
                        frameCacheDataObj.FrameNumCaption = srcFrameCacheDataObj.FrameNumCaption;
                        frameCacheDataObj.FrameTimeCaption = srcFrameCacheDataObj.FrameTimeCaption;
                        frameCacheDataObj.FrameTimeMillisec = srcFrameCacheDataObj.FrameTimeMillisec;
                        // This writes by index into the array the new VideoCacheData already
                        // holds, so that array must exist and be at least as long as the source's.
                        videoCacheDataObj.FrameCacheDataArray[loopIndex2] = frameCacheDataObj;
                    }
                    this.VideoCacheDataArray.Add(videoCacheDataObj);
                }
            }
        }

        /* Name: ResetFrameCache 
         * Description: this function resets the frame cach by forcing all of the video extract flags which are
		 *              embedded within the frame cachce data objects to be false - forcing all of the frames to
		 *              be extracted again. THIS USUALLY OCCURS WHEN THE USER CHANGES THE NUMBER OF FRAMES ON A PAGE.
		*/
        public void ResetFrameCache()
        {
            int countVideoCacheData = 0;
            int countFrameCacheData = 0;
            // An empty cache is left as it is.
            countVideoCacheData = this.VideoCacheDataArray.Count;
            if (0 < countVideoCacheData)
            {
                for (int loopIndex1 = 0; loopIndex1 < countVideoCacheData; loopIndex1++)
                {
                    VideoCacheData videoCacheDataObj
                        = (VideoCacheData)this.VideoCacheDataArray[loopIndex1];

                    // reset frame cache data.
                    countFrameCacheData = videoCacheDataObj.FrameCacheDataArray.Length;
                    for (int loopIndex2 = 0; loopIndex2 < countFrameCacheData; loopIndex2++)
                    {
                        FrameCacheData frameCacheDataObj = videoCacheDataObj.FrameCacheDataArray[loopIndex2];
                        // Only the flag is cleared, and FrameImageObj stays until a matching
                        // extraction replaces it. The next ExtractFrames then treats every layout
                        // position as pending.
                        frameCacheDataObj.ExtractFlag = false;
                    }
                }
            }
        }

        /* Name: UpdatePostExtraction 
         * Description:  Updating frame flag extraction
		*/
        private void UpdatePostExtraction(FramesPerPageIndex frameIndex, int clipIndex, ArrayList frameImageDataList)
        {
            const string CLASSNAME = "VideoFrameCache";
            string methodMessage = string.Empty;
            int frameCacheIndex = 0;
            int loopCount = 0;
            int[] frameIndexArray = null;
            FrameImageData frameImageDataObj = null;
            FrameCacheData frameCacheDataObj = null;
            VideoCacheData videoCacheDataObj = null;

            try
            {
                methodMessage = string.Format("{0} entered", "UpdatePostExtraction");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "UpdatePostExtraction", methodMessage);

                // These asserts mirror the ones in ExtractFrames. The list is read below without
                // any further null check.
                Trace.Assert(null != FullPanelUserControl.PROGRESS_FORM, "Unable to Extract Frames",
                             "Progress Form is Null.");
                Trace.Assert(null != frameImageDataList, "Unable to Extract Frames",
                             "Frame Image Data List is Null.");
                // This uses the same layout positions as DetermineFramesToExtract, so only entries
                // that could have been requested are examined.
                frameIndexArray = FrameNumberDataObj.GetIndexArray(frameIndex);
                videoCacheDataObj = (VideoCacheData)VideoCacheDataArray[clipIndex];
                // Each returned image is compared with every layout position. For a layout with 25
                // positions and 25 returned images, that is 625 comparisons.
                for (int loopIndex1 = 0; loopIndex1 < frameImageDataList.Count; loopIndex1++)
                {
                    loopCount = loopIndex1 + 1;

                    // Update Progress Bar
                    FullPanelUserControl.PROGRESS_FORM.UpdateSubTaskState(SubTaskEnum.Frame_n_of_n, loopCount, frameImageDataList.Count, true);

                    // Each item must be a FrameImageData; any other type throws
                    // InvalidCastException.
                    frameImageDataObj = (FrameImageData)frameImageDataList[loopIndex1];
                    for (int loopIndex2 = 0; loopIndex2 < frameIndexArray.Length; loopIndex2++)
                    {
                        frameCacheIndex = frameIndexArray[loopIndex2];
                        frameCacheDataObj = videoCacheDataObj.FrameCacheDataArray[frameCacheIndex];
                        // Matching is by frame number only. An image whose number matches no entry
                        // is ignored, and every entry that shares that number is marked.
                        if (frameCacheDataObj.FrameNum == frameImageDataObj.FrameNumber)
                        {
                            // Setting this flag is what makes DetermineFramesToExtract leave the
                            // entry out next time.
                            frameCacheDataObj.ExtractFlag = true;
                            frameCacheDataObj.FrameImageObj = frameImageDataObj;
                        }
                    }
                }
            }
            finally
            {
                methodMessage = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "UpdatePostExtraction", methodMessage);
            }
        }
    }
}
