/*
 * Keeps one cached print page per frames-per-page layout for video action printing, along with the
 * per-asset design surfaces shown in each page. The cache array has one slot per
 * FramesPerPageIndex value. A null slot has not been built yet; GetInputXmlPrintDoc fills a slot
 * on first request and reuses it afterwards, reapplying the title, caption and font settings.
 * AddAsset registers a video in the shared frame cache of the main project template and builds a
 * design surface for it, both for the caller's grid and for every slot already built; RemoveAsset
 * and RemoveAllAssets undo this. Design surfaces are built by serializing a one-asset project,
 * passing it through the print services of the owning VideoActionPrint object, and turning the
 * resulting page layout into an active preview; VideoPageCacheData holds one slot's settings and
 * surfaces and rewrites its title and caption labels by matching drawing object tags.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.PageLayoutModel;

using V = IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /********************** CLASS VideoPageCache ****************************/
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class VideoPageCache
    {
        /// <summary>
        /// Class name.
        /// </summary>
        private const string CLASSNAME = "VideoPageCache";
        /// <summary>
        /// An Array of VideoPageCacheData structures.
        /// </summary>
        private VideoPageCacheData[] _VideoPageCacheArray;
        /// <summary>
        /// Video Action Print Project Template object.
        /// </summary>
        private VideoActionPrintProjectTemplate _VapPrjTmplt;
        /// <summary>
        /// Private instance of the Video ActionPrint UI intance.
        /// </summary>
        private VideoActionPrint _VideoActionPrintObj;
        /// <summary>
        /// Gets and sets the VideoActionPrint Project Template Object.
        /// </summary>
        public VideoActionPrintProjectTemplate VapPrjTmplt
        {
            // The main template. Its VideoFrameCacheObj holds every added asset, and
            // CreateVideoPageData copies from it, so replacing it changes what pages built later
            // start from.
            get { return _VapPrjTmplt; }
            set { _VapPrjTmplt = value; }
        }
        /// <summary>
        /// Gets the video page cache data array.
        /// </summary>
        public VideoPageCacheData[] VideoPageCacheArray
        {
            // Returns the array itself, not a copy, so a caller writing an element changes the
            // cache directly; the length is fixed when the constructor runs.
            get { return _VideoPageCacheArray; }
        }
        /// <summary>
        /// Number of Frames Per Page
        /// </summary>
        public static int NUM_FRAMES_PER_PAGE_OPTIONS = 4;
        /// <summary>
        /// Constructor for VideoPageCache
        /// </summary>
        public VideoPageCache(VideoActionPrint videoActionPrintObj)
        {
            const string METHODNAME = "VideoPageCache Ctor";

            /* debug */
            string debugMsg = String.Empty;

            // Entry is traced inside the try and exit inside the finally, so the exit trace is
            // written even when construction throws.
            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // Kept for its PrntSrvcs, whose PrintJobDataObj.XmlPageLayout
                // CreateAssetDesignSurface writes and reads back; it must be non-null before any
                // asset is added.
                _VideoActionPrintObj = videoActionPrintObj;

                /* set data members */
                debugMsg = "Construct Project Template Object.";
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Info,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                // AddAsset, RemoveAsset and RemoveAllAssets call into this template's
                // VideoFrameCacheObj without a null check, so that member must be set before they
                // run.
                VapPrjTmplt = new VideoActionPrintProjectTemplate();
                /* Video Page Cache Array */
                debugMsg = "Construct Video Page Cache Array Object.";
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Info,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                /* Allocate 4 slots - "2x2" to "5x5" */
                _VideoPageCacheArray = new VideoPageCacheData[NUM_FRAMES_PER_PAGE_OPTIONS];
                /* init array */
                for (int i = 0; i < NUM_FRAMES_PER_PAGE_OPTIONS; i++)
                {
                    // A null slot means the page for that frames-per-page option has not been
                    // built; GetInputXmlPrintDoc builds it on demand and AddAsset skips it. Every
                    // FramesPerPageIndex value, cast to int, must lie below
                    // NUM_FRAMES_PER_PAGE_OPTIONS, or the slot lookups throw.
                    _VideoPageCacheArray[i] = null;
                }
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
        /// <summary>
        /// Add video clip.
        /// </summary>
        /// <param name="clip"></param>
        public void AddVideoClip(VideoClipData clip)
        {
            const string METHODNAME = "AddVideoClip";

            /* debug */
            string debugMsg = String.Empty;

            // Only the main template receives the clip; no cached slot or design surface is
            // touched. There is no catch here, so an exception from the template reaches the
            // caller after the exit trace in the finally block.
            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                /* Add Data To Project Template */
                VapPrjTmplt.AddVideoClip(clip);
            }
            finally
            {
                /* debug */
                debugMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
        /// <summary>
        /// Handler to add a single video asset to all possible page cases.
        /// </summary>
		/// <param name="assetPathName">the video asset path.</param>
        /// <param name="printData">the current print data obj.</param>
        /// <returns>DesignSurface formatted for the asset.</returns>
        public DesignSurface AddAsset(
            String assetPathName,
            VideoActionPrintData printData)
        {
            const string METHODNAME = "AddAsset";

            DesignSurface activeDS = null;
            VideoActionPrintData assetPrintData = null;
            VideoFrameCache videoFrameCacheObj = null;
            VideoPageCacheData videoPageDataObj = null;

            /* debug */
            string debugMsg = String.Empty;
            int vpcArrayLength = 0;

            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                /* Add Data To Project Template */
                videoFrameCacheObj = VapPrjTmplt.VideoFrameCacheObj;
                // The asset goes into the shared frame cache first, and each built slot then gets
                // one surface appended. RemoveAsset deletes the same index from both lists, so
                // their order has to stay in step.
                videoFrameCacheObj.AddAsset(assetPathName, printData);

                /* clone with single asset */
                assetPrintData = new VideoActionPrintData(printData);

                // Narrowing the copy to this one location means the project built by
                // CreateAssetDesignSurface describes only this video, and its page loop, which
                // reads VideoLocations by page index, has exactly one entry to read.
                assetPrintData.VideoLocations.Clear();
                assetPrintData.VideoLocations.Add(assetPathName);

                /* init */
                assetPrintData.ActiveDesignSurfaceIndex = 0;

                /* get design surface.  assume work area for a single asset. */
                activeDS = CreateAssetDesignSurface(assetPathName, assetPrintData);

                /* add a design surface to each cached page */
                vpcArrayLength = VideoPageCacheArray.Length;
                // Only slots already built get a surface here. A slot built later by
                // GetInputXmlPrintDoc starts from the new DesignSurfaces collection made by the
                // VideoPageCacheData constructor.
                for (int i = 0; i < vpcArrayLength; i++)
                {
                    videoPageDataObj = VideoPageCacheArray[i];
                    if (videoPageDataObj != null)
                    {
                        // The same copy is reused for every slot, so its GridSize is overwritten
                        // on each pass; after the loop it holds the grid of the last built slot,
                        // which matters only inside this method.
                        assetPrintData.GridSize = videoPageDataObj.GridSize;

                        // Each call builds a full one-asset project and preview again, so adding
                        // one asset costs one build for the caller's grid plus one per built slot;
                        // with three slots built, that is four builds.
                        videoPageDataObj.DesignSurfaces.Add(CreateAssetDesignSurface(assetPathName, assetPrintData));
                    }
                }

                // The surface returned is the one built above from the caller's own grid size.
                return activeDS;
            }
            catch (Exception e)
            {
                debugMsg = String.Format(" *** Exception : Unable to Add Asset!\n{0}", e.Message);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                // Any failure, whether from the frame cache or from building surfaces, is logged
                // and turned into a null result; slots updated before the failure keep the surface
                // they received.
                return null;
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
        /// <summary>
        /// Create an individual work area for an asset.
        /// </summary>
        /// <param name="assetPathName"></param>
        /// <param name="printData"></param>
        /// <returns></returns>
        private DesignSurface CreateAssetDesignSurface(
            String assetPathName,
            VideoActionPrintData printData)
        {
            const string METHODNAME = "CreateAssetDesignSurface";

            PrintLayout layout = null;
            PageLayoutToActivePreview pageLayoutToActivePreview = null;
            DesignSurface designSurface = null;
            ActivePreviewControl apc = null;
            VideoPageCacheData videoPageData = null;
            String xmlData = String.Empty;

            /* debug */
            string debugMsg = String.Empty;

            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // CreateVideoPageData copies the main template, applies printData, and fills in
                // the frame count, flags, grid, font and title. Its copied template is then
                // replaced below. If it returned null, the next line throws and this method
                // returns null.
                videoPageData = CreateVideoPageData(printData);

                /* init project template */
                videoPageData.VapPrjTmplt = new VideoActionPrintProjectTemplate();
                // The fresh frame cache holds only this asset, so the serialized project describes
                // a single video at printData's grid size.
                videoPageData.VapPrjTmplt.VideoFrameCacheObj = new VideoFrameCache();
                videoPageData.VapPrjTmplt.VideoFrameCacheObj.AddAsset(assetPathName, printData);
                // Population runs after the asset is added, so it sees the one-asset frame cache
                // rather than the main template's full asset list.
                videoPageData.VapPrjTmplt.PopulateVapProjectTemplateData(printData);

                /* Serialize Project Data Model Into Input XML Document. */
                debugMsg = "Serialize Project Data Model Into Input XML Document.";
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Info,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                // The XML comes from the template's Prjct after population. The temporary
                // VideoPageCacheData is used only to produce it and is never stored in the cache
                // array.
                xmlData = videoPageData.VapPrjTmplt.SerializeProjectModel(videoPageData.VapPrjTmplt.Prjct);

                /* write new input xml file to specified page xml filename */
                _VideoActionPrintObj.PrntSrvcs.PrepareImagesDocument(
                    xmlData,
                    printData.PrintDoc);
               
                // The page layout is read from the shared PrintJobDataObj only after
                // PrepareImagesDocument has run with this project's XML and printData.PrintDoc.
                layout = PrintLayout.DeSerialize(_VideoActionPrintObj.PrntSrvcs.PrintJobDataObj.XmlPageLayout);
                // Every page in the layout gets PageID set to the asset path, so each surface
                // built from it is keyed by its video. Each pass also reads VideoLocations[i],
                // which needs at least as many locations as the layout has pages; an out-of-range
                // read ends in the catch below and yields null.
                for (int i = 0; i < layout.Pages.Count; i++)
                {
                    String vidPath = printData.VideoLocations[i];

                    // key each design surface (ie. each page) on the input image
                    layout.Pages[i].PageID = assetPathName;
                }

                // The preview below is built from this shared string, so the PageID edits have to
                // be stored before CreateAndPopulateActivePreview reads it; the edited layout also
                // stays in the print job data afterwards.
                _VideoActionPrintObj.PrntSrvcs.PrintJobDataObj.XmlPageLayout = PrintLayout.Serialize(layout);

                /* populate active preview */
                pageLayoutToActivePreview = new PageLayoutToActivePreview();
                apc = pageLayoutToActivePreview.CreateAndPopulateActivePreview(_VideoActionPrintObj.PrntSrvcs.PrintJobDataObj.XmlPageLayout);
                // Only the first surface is returned; any further surfaces the preview holds for
                // extra pages are dropped.
                designSurface = apc.DesignSurfaces[0];

                return designSurface;
            }
            catch (Exception e)
            {
                debugMsg = String.Format(" *** Exception : Unable to Create Asset Design Surface!\n{0}", e.Message);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                // A failure at any step is logged and gives null instead of throwing, and AddAsset
                // receives that null as the built surface.
                return null;
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }     
        /// <summary>
        /// Handler to Remove All assets from the input page cache.
        /// </summary>
        /// <param name="printData">the current print data obj.</param>
        public void RemoveAllAssets(VideoActionPrintData printData)
        {
            const string METHODNAME = "RemoveAllAssets";

            VideoFrameCache videoFrameCache = null;
            VideoPageCacheData pageData = null;

            /* debug */
            string debugMsg = String.Empty;
            int vpcArrayLength = 0;

            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // remove the video from the video frame cache
                videoFrameCache = VapPrjTmplt.VideoFrameCacheObj;
                // Clearing the frame cache empties the main template's asset list. The slots are
                // then dropped rather than emptied, so the next GetInputXmlPrintDoc rebuilds its
                // page from the emptied template.
                videoFrameCache.VideoCacheDataArray.Clear();

                vpcArrayLength = VideoPageCacheArray.Length;
                // Setting every slot to null discards each slot's design surfaces and settings at
                // once; the null check only skips slots that were never built.
                for (int i = 0; i < vpcArrayLength; i++)
                {
                    pageData = VideoPageCacheArray[i];
                    if (pageData != null)
                    {
                        _VideoPageCacheArray[i] = null;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the caller gets no sign when the frame
                // cache or the slots were left partly cleared.
                debugMsg = String.Format(" *** Exception : Unable to Remove All Assets!\n{0}", e.Message);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
        /// <summary>
        /// Handler to Remove An Assets from the input page cache.
        /// </summary>
        /// <param name="assetIndex">the index of the asset to remove.</param>
        /// <param name="printData">the current print data obj.</param>
        public void RemoveAsset(int assetIndex, VideoActionPrintData printData)
        {
            const string METHODNAME = "RemoveAsset";

            VideoFrameCache videoFrameCache = null;
            VideoPageCacheData pageData = null;

            /* debug */
            string debugMsg = String.Empty;
            int vpcArrayLength = 0;

            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // remove the video from the video frame cache
                videoFrameCache = VapPrjTmplt.VideoFrameCacheObj;
                // An index at or beyond the count is ignored rather than raising. A negative index
                // passes this test, and RemoveAt then throws, which the catch below logs.
                if (assetIndex < videoFrameCache.VideoCacheDataArray.Count)
                {
                    videoFrameCache.VideoCacheDataArray.RemoveAt(assetIndex);
                }

                // loop through page cache data and, if present, remove the video asset design surface.
                vpcArrayLength = VideoPageCacheArray.Length;
                // The same index is removed from each built slot's surfaces, so surface positions
                // follow the asset order of the main frame cache. Example: with assets A, B and C
                // and index 1, B's surface goes and C's surface moves from position 2 to 1.
                for (int i = 0; i < vpcArrayLength; i++)
                {
                    pageData = VideoPageCacheArray[i];
                    if ((pageData != null) && (assetIndex < pageData.DesignSurfaces.Count))
                    {
                        pageData.DesignSurfaces.RemoveAt(assetIndex);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failure partway through can leave some
                // slots with the surface removed and others without.
                debugMsg = String.Format(" *** Exception : Unable to Remove Asset!\n{0}", e.Message);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
        /// <summary>
        /// Creates the Video Page Data based upon the project template member.
        /// </summary>
        /// <param name="printData">VideoActionPrintData structure.</param>
        private VideoPageCacheData CreateVideoPageData(VideoActionPrintData printData)
        {
            const string METHODNAME = "CreateVideoPageData";

            /* debug */
            string debugMsg = String.Empty;
            VideoPageCacheData videoPageData = null;

            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // The new object starts with the constructor's defaults. Its template is then
                // copied from the main one and populated from printData, and every other field
                // except DesignSurfaces is overwritten below.
                videoPageData = new VideoPageCacheData();

                /* copy project template */
                videoPageData.VapPrjTmplt = VideoActionPrintProjectTemplate.CopyFrom(VapPrjTmplt);

                /* init project template */
                videoPageData.VapPrjTmplt.PopulateVapProjectTemplateData(printData);

                /* init remaining properties */
                videoPageData.NumFrames = VideoActionPrintData.FramesPerPageFromGridSize(printData.GridSize);
                videoPageData.FrameNumberFlag = printData.FrameNumberFlag;
                videoPageData.FrameTimeFlag = printData.FrameTimeFlag;
                videoPageData.GridSize = printData.GridSize;
                videoPageData.UIFont = printData.UIFont;
                // The title is stored only when TitleFlag is on; otherwise it is an empty string,
                // matching the empty text ModifyTitleAndCaptions draws for a hidden title.
                if (printData.TitleFlag)
                {
                    videoPageData.Title = printData.Title;
                }
                else
                {
                    videoPageData.Title = String.Empty;
                }
                return videoPageData;
            }
            catch (Exception e)
            {
                debugMsg = String.Format("Unable to Create Video Page Cache Data Object.\n{0}", e.Message);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                // A failure is logged and returns null. GetInputXmlPrintDoc turns that null into
                // an exception, and CreateAssetDesignSurface fails on its next line, so both end
                // in their own catch blocks.
                return null;
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
        /// <summary>
        /// Gets the XML text string of the PrintDoc.
        /// </summary>
        /// <param name="printData">The Video Action Print Data structure.</param>
        /// <returns>the print doc.</returns>
        public String GetInputXmlPrintDoc(VideoActionPrintData printData)
        {
            const string METHODNAME = "GetInputXmlPrintDoc";

            /* debug */
            string debugMsg = String.Empty;

            int framesPerPage = 0;
            FramesPerPageIndex framesPerPageIndex;
            VideoPageCacheData pageData = null;
            String xmlData = String.Empty;

            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // Determine VideoPageData Index based upon grid size
                framesPerPage = VideoActionPrintData.FramesPerPageFromGridSize(printData.GridSize);
                // The grid size picks the slot: frames per page come from the grid, then the
                // matching FramesPerPageIndex is taken. An unrecognised frames count does not
                // throw here; FramesPerPageToFramesPerPageIndex falls back to Frames09Index, and
                // that slot is used.
                framesPerPageIndex = FramesPerPageToFramesPerPageIndex(framesPerPage);

                // get the cached page data, if it exists
                pageData = null;
                pageData = VideoPageCacheArray[(int)framesPerPageIndex];
                // On a cache hit, the stored page keeps its template and surfaces, and only the
                // title, captions, grid and font are refreshed from printData before serializing.
                if (pageData != null)
                {
                    /* update attributes */
                    ModifyTitleAndCaptions(pageData, printData);
                    VideoPageCacheArray[(int)framesPerPageIndex] = pageData;

                    /* Serialize Project Data Model Into Input XML Document. */
                    debugMsg = "Serialize Project Data Model Into Input XML Document.";
                    VideoActionPrintTrace.TraceMsg(
                        V.Tracing.GetTrace().Info,
                        CLASSNAME,
                        METHODNAME,
                        debugMsg);
                    // The XML comes from the slot's own template, not from the main one, so it
                    // reflects the state of the page cached for this grid.
                    xmlData = pageData.VapPrjTmplt.SerializeProjectModel(pageData.VapPrjTmplt.Prjct);
                }
                else
                {
                    /* create page data with video individual frames */
                    pageData = CreateVideoPageData(printData);
                    // CreateVideoPageData returns null on failure. Throwing here sends control to
                    // the catch, so the slot stays null and the next call tries to build it again.
                    if (pageData == null)
                    {
                        throw new NullReferenceException("VideoPageCacheData Object Is Null.");
                    }
                    // The new page is stored before serializing, so it stays cached even when
                    // serialization below fails or yields empty text.
                    _VideoPageCacheArray[(int)framesPerPageIndex] = pageData;

                    /* Serialize Project Data Model Into Input XML Document. */
                    debugMsg = "Serialize Project Data Model Into Input XML Document.";
                    VideoActionPrintTrace.TraceMsg(
                        V.Tracing.GetTrace().Info,
                        CLASSNAME,
                        METHODNAME,
                        debugMsg);
                    xmlData = pageData.VapPrjTmplt.SerializeProjectModel(pageData.VapPrjTmplt.Prjct);
                }

                // error trap
                if (xmlData == String.Empty)
                {
                    // Empty text is treated as a failure and ends in the catch, which returns
                    // String.Empty, so callers see the same empty result for every failure. Only
                    // when this check passes does the main template take InputFolderLocProc from
                    // the slot's template.
                    throw new NullReferenceException("Empty Input XML Document String.");
                }

                /* update the main data member with the info from the page data object. */
                VapPrjTmplt.InputFolderLocProc = pageData.VapPrjTmplt.InputFolderLocProc;
                return xmlData;
            }
            catch (Exception e)
            {
                debugMsg = String.Format("***** EXCEPTION ***** Unable to Get Input XML Print Document String.\n{0}", e.Message);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                // Every exception lands here, including those rethrown from
                // ModifyTitleAndCaptions; the caller gets String.Empty, and the slot keeps
                // whatever state it had reached.
                return String.Empty;
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
        /// <summary>
        /// Gets the Video Page Cache Data From The Video Page Cache Array.
        /// </summary>
        /// <param name="gridSize">GridSizeEnum.</param>
        /// <returns>VideoPageCacheData.</returns>
        public VideoPageCacheData GetPageFromPageCache(GridSizeEnum gridSize)
        {
            // There is no exception handling here. The result is null when the slot for the grid
            // has not been built, so callers must check it; before any GetInputXmlPrintDoc call,
            // every grid returns null.
            int pageIndex = 0;
            VideoPageCacheData pageData = null;

            /* Determine Index Into Video Page Cache Array Based On Grid Size */
            pageIndex = GetPageIndex(gridSize);
            /* The Specified Page Data - May Or May Not Exist */
            pageData = null;
            pageData = VideoPageCacheArray[pageIndex];

            return pageData;
        }
        /// <summary>
        /// Get Page Index.
        /// </summary>
        /// <param name="gridSize">Grid Size Enum.</param>
        /// <returns>int.</returns>
        public int GetPageIndex(GridSizeEnum gridSize)
        {
            // Uses the same mapping as GetInputXmlPrintDoc. Any grid whose frame count is not one
            // of the four recognised values lands on the Frames09Index slot, so such grids share
            // that slot.
            int pageIndex = 0;
            int framesPerPage = 0;

            /* Determine Frames Per Page Value */
            framesPerPage = VideoActionPrintData.FramesPerPageFromGridSize(gridSize);
            /* Determine page index */
            FramesPerPageIndex framesPerPageIndex = VideoPageCache.FramesPerPageToFramesPerPageIndex(framesPerPage);
            pageIndex = (int)framesPerPageIndex;

            return pageIndex;
        }
        /// <summary>
        /// Modify Title And Captions.
        /// </summary>
        /// <param name="videoPageData">Video Page Cache Data to modify.</param>
        /// <param name="printData">Video Action Print Data holding the user settings.</param>
        public void ModifyTitleAndCaptions(
            VideoPageCacheData videoPageData,
            VideoActionPrintData printData)
        {
            const string METHODNAME = "ModifyTitleAndCaptions";

            String debugMsg = String.Empty;

            try
            {
                /* debug */
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                /* Create A ActivePreviewDataModelChanges Object With Default Values */
                ActivePreviewDataModelChanges changes = new ActivePreviewDataModelChanges();
                // All three changed flags are set, so every title, frame number and frame time
                // label in the page is rewritten, not just the ones whose setting differs from the
                // stored value.
                changes.NumCaptionChanged = true;
                changes.TimeCaptionChanged = true;
                changes.TitleChanged = true;
                changes.UserNumCaption = printData.FrameNumberFlag;
                changes.UserTimeCaption = printData.FrameTimeFlag;
                // A hidden title is drawn as empty text rather than left as it was.
                if (printData.TitleFlag)
                {
                    changes.UserTitle = printData.Title;
                }
                else
                {
                    changes.UserTitle = String.Empty;
                }

                /* Set Data Members */
                videoPageData.GridSize = printData.GridSize;
                videoPageData.UIFont = printData.UIFont;

                /* Modify The Title And Captions */
                videoPageData.ModifyTitleAndCaptions(changes);

                /* Update The Page Data Members To Reflect The Changes. */
                videoPageData.Title = printData.Title;
                // The stored settings are updated only after the labels were rewritten. There is
                // no catch here, so if the call above throws, the old title and flags remain and
                // the exception reaches the caller.
                videoPageData.FrameNumberFlag = printData.FrameNumberFlag;
                videoPageData.FrameTimeFlag = printData.FrameTimeFlag;
            }
            finally
            {
                /* debug */
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
        /// <summary>
        /// Convert Frames Per Page To FramesPerPageIndex
        /// </summary>
        /// <param name="framesPerPage">this value is selected from the radio buttons on the UI.</param>
        /// <returns>FramesPerPageIndex.</returns>
        public static FramesPerPageIndex FramesPerPageToFramesPerPageIndex(int framesPerPage)
        {
            const string METHODNAME = "FramesPerPageToFramesPerPageIndex";

            /* debug */
            string debugMsg = String.Empty;
            FramesPerPageIndex framesPerPageIndex;

            try
            {
                /* debug */
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // Each of the four FramesPerPage values maps to the index with the same name. Any
                // other value throws an ArgumentException, which the catch below handles, so
                // callers never receive that exception.
                switch (framesPerPage)
                {
                    case (int)FramesPerPage.Frames04:
                        framesPerPageIndex = FramesPerPageIndex.Frames04Index;
                        break;
                    case (int)FramesPerPage.Frames09:
                        framesPerPageIndex = FramesPerPageIndex.Frames09Index;
                        break;
                    case (int)FramesPerPage.Frames16:
                        framesPerPageIndex = FramesPerPageIndex.Frames16Index;
                        break;
                    case (int)FramesPerPage.Frames25:
                        framesPerPageIndex = FramesPerPageIndex.Frames25Index;
                        break;
                    default:
                        debugMsg = String.Format("Unrecognized Frames Per Page value encountered [{0}].", framesPerPage.ToString());
                        throw new ArgumentException(debugMsg);
                }

            }
            catch (ArgumentException e)
            {
                debugMsg = String.Format(
                    "***** ERROR ***** {0}\n Using {1} as Default!",
                    e.Message,
                    FramesPerPageIndex.Frames09Index.ToString());
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                // Any unrecognised count is logged and mapped to Frames09Index, and
                // GetInputXmlPrintDoc then uses that as its slot index.
                framesPerPageIndex = FramesPerPageIndex.Frames09Index;
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }

            // The return sits after the finally block, so the exit trace runs on both the matched
            // path and the fallback path; every path assigns framesPerPageIndex before this point.
            return framesPerPageIndex;
        }
    }
    /********************** CLASS VideoPageCacheData ****************************/
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class VideoPageCacheData
    {
        /// <summary>
        /// Class name.
        /// </summary>
        private const string CLASSNAME = "VideoPageCacheData";
        /// <summary>
        /// IXVEVO.CUE.Printing.ActivePreview.DesignSurfaceCollection object
        /// </summary>
        private DesignSurfaceCollection _DesignSurfaces;
        /// <summary>
        /// Flag to print frame number captions.
        /// </summary>
        private bool _FrameNumberFlag;
        /// <summary>
        /// Flag to print frame time captions.
        /// </summary>
        private bool _FrameTimeFlag;
        /// <summary>
        /// Private data member which represents current grid size.
        /// </summary>
        private GridSizeEnum _GridSize;
        /// <summary>
        /// Number of frames for this page.
        /// </summary>
        private int _NumFrames;
        /// <summary>
        /// Title.
        /// </summary>
        private string _Title;
        /// <summary>
        /// Private data member for title and captions UI Font.
        /// </summary>
        private Font _UIFont;
        /// <summary>
        /// VideoActionPrint ProjectTemplate object
        /// </summary>
        private VideoActionPrintProjectTemplate _VapPrjTmplt;
        /// <summary>
        /// Gets and sets the VideoActionPrintData DesignSurfaceCollection Object.
        /// </summary>
        public IXVEVO.CUE.Printing.ActivePreview.DesignSurfaceCollection DesignSurfaces
        {
            // Surface i belongs to asset i: AddAsset appends, RemoveAsset removes by index, and
            // ModifyTitleAndCaptions pairs this collection with this page's template frame cache
            // by the same index.
            get { return _DesignSurfaces; }
            set { _DesignSurfaces = value; }
        }
        /// <summary>
        /// Gets and sets the FrameNumberFlag.
        /// </summary>
        public bool FrameNumberFlag
        {
            get { return _FrameNumberFlag; }
            set { _FrameNumberFlag = value; }
        }
        /// <summary>
        /// Gets and sets the FrameTimeFlag.
        /// </summary>
        public bool FrameTimeFlag
        {
            get { return _FrameTimeFlag; }
            set { _FrameTimeFlag = value; }
        }
        /// <summary>
        /// gets and sets the GridSize.
        /// </summary>
        public GridSizeEnum GridSize
        {
            // ModifyTitleAndCaptions turns this value into a frames-per-page count and an index
            // array, which decide which frame data each caption label shows.
            get { return _GridSize; }
            set { _GridSize = value; }
        }
        /// <summary>
        /// gets and sets the NumFrames.
        /// </summary>
        public int NumFrames
        {
            get { return _NumFrames; }
            set { _NumFrames = value; }
        }
        /// <summary>
        /// Gets and sets the Title member
        /// </summary>
        public String Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        /// <summary>
        /// Gets and sets the UIFont.
        /// </summary>
        public Font UIFont
        {
            // Null means no font is applied; ModifyTitleAndCaptions then leaves each label's font
            // as it is.
            get { return _UIFont; }
            set { _UIFont = value; }
        }
        /// <summary>
        /// Gets and sets the VideoActionPrintProjectTemplate.
        /// </summary>
        public VideoActionPrintProjectTemplate VapPrjTmplt
        {
            // This page's own template; its frame cache supplies the clips and frame captions that
            // ModifyTitleAndCaptions writes into the labels.
            get { return _VapPrjTmplt; }
            set { _VapPrjTmplt = value; }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public VideoPageCacheData()
        {
            const string METHODNAME = "VideoPageCacheData Ctor";

            /* debug */
            string debugMsg = String.Empty;

            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // UIFont is not assigned here and stays null until a caller sets it, which
                // ModifyTitleAndCaptions checks before touching label fonts.
                DesignSurfaces = new IXVEVO.CUE.Printing.ActivePreview.DesignSurfaceCollection();
                FrameNumberFlag = false;
                FrameTimeFlag = false;
                GridSize = GridSizeEnum.Grid_2x2;
                NumFrames = 0;
                Title = String.Empty;
                VapPrjTmplt = new VideoActionPrintProjectTemplate();
            }
            finally
            {
                debugMsg = String.Format("{0} exited", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }

        /// <summary>
        /// Rewrites the title, frame number and frame time labels on every design surface of this
        /// page. Surface iClip is paired with clip iClip of the template's frame cache, so the two
        /// lists must share an order; a clip without a surface throws and is logged by the per-clip
        /// catch. Tags are compared case-insensitively using the invariant culture. A label whose
        /// tag matches is treated as a LabelTextGraphic, and any other type fails its clip the same
        /// way. Image and image shadow objects are left unchanged.
        /// </summary>
        public void ModifyTitleAndCaptions(ActivePreviewDataModelChanges changes)
        {
            String METHODNAME = "ModifyTitleAndCaptions()";
            string debugMsg = null;

            int iClip = 0;
            int iClipCount = 0;
            FrameCacheData frameCacheData = null;
            int frameDataIndex = 0;
            bool numCaption = false;
            bool timeCaption = false;
            int framesPerPage = (int)FramesPerPage.Frames09;
            FramesPerPageIndex framesPerPageIndex = FramesPerPageIndex.Frames09Index;

            int[] arrIndexes;
            int drawingObjectsCount = 0;
            GraphicObject graphic = null;
            String labelName = String.Empty;
            String shadowName = String.Empty;
            String number = String.Empty;
            String imageName = String.Empty;
            String imageShadowName = String.Empty;
            String time = String.Empty;
            String titleName = String.Empty;
            VideoCacheData clip = null;

            try
            {
                debugMsg = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                /* modify the data object according to the modified changes object */
                numCaption = changes.UserNumCaption;
                timeCaption = changes.UserTimeCaption;
                titleName = changes.UserTitle;

                framesPerPage = VideoActionPrintData.FramesPerPageFromGridSize(GridSize);
                framesPerPageIndex = VideoPageCache.FramesPerPageToFramesPerPageIndex(framesPerPage);
                // arrIndexes[iFrame] is the position in a clip's FrameCacheDataArray shown in the
                // page's iFrame-th frame, and it needs at least framesPerPage entries. An
                // exception here, before the clip loop, reaches the outer catch and is rethrown.
                arrIndexes = VapPrjTmplt.VideoFrameCacheObj.FrameNumberDataObj.GetIndexArray(framesPerPageIndex);

                /* modify all the design surfaces for all the videos accordingly **/
                debugMsg = "START ... Loop Through All Video Clips.";
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Info,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);

                // The count is taken once from this page's template frame cache. DesignSurfaces
                // must hold at least that many entries, or indexing fails for the extra clips,
                // each of which is caught and logged separately.
                iClipCount = VapPrjTmplt.VideoFrameCacheObj.VideoCacheDataArray.Count;
                for (iClip = 0; iClip < iClipCount; iClip++)
                {
                    // A failure in one clip is logged and the loop moves on, so that clip keeps
                    // the labels updated before the failing object, and the remaining clips are
                    // still processed.
                    try
                    {
                        clip = (VideoCacheData)VapPrjTmplt.VideoFrameCacheObj.VideoCacheDataArray[iClip];

                        drawingObjectsCount = DesignSurfaces[iClip].DrawingObjects.Count;
                        /* loop through drawing objects */
                        debugMsg = "START ... Loop Through All Drawing Objects.";
                        VideoActionPrintTrace.TraceMsg(
                            V.Tracing.GetTrace().Info,
                            CLASSNAME,
                            METHODNAME,
                            debugMsg);

                        for (int i = 0; i < drawingObjectsCount; i++)
                        {
                            graphic = DesignSurfaces[iClip].DrawingObjects[i];
                            if (graphic == null)
                            {
                                // A null drawing object ends the rest of this clip through the
                                // per-clip catch.
                                throw new NullReferenceException("Invalid DrawingObject.");
                            }
                            /* A match .. */
                            if (String.Compare((string)graphic.Tag, "textTitle", true, CultureInfo.InvariantCulture) == 0)
                            {
                                if (changes.TitleChanged)
                                {
                                    ((LabelTextGraphic)graphic).Text = titleName;
                                }

                                // Convert.ToInt32 rounds the float size to the nearest integer,
                                // with ties going to the even number, so 10.5 becomes 10, 11.5
                                // becomes 12 and 9.25 becomes 9.
                                if (UIFont != null)
                                {
                                    ((LabelTextGraphic)graphic).FontInfo.FontFamily = UIFont.FontFamily;
                                    ((LabelTextGraphic)graphic).FontInfo.FontFamilyName = UIFont.Name;
                                    ((LabelTextGraphic)graphic).FontInfo.FontSize = System.Convert.ToInt32(UIFont.Size);
                                    ((LabelTextGraphic)graphic).FontInfo.FontStyleObj = UIFont.Style;
                                }
                            }
                            else /* check all fram number and frame time captions */
                            {
                                // Tag names use one-based numbers, so for iFrame 0 the tags are
                                // image1, image1shadow, textFrameNum1 and textFrameTime1. The
                                // first matching frame ends the scan; a tag matching none of them
                                // is left unchanged after every frame has been tried.
                                for (int iFrame = 0; iFrame < framesPerPage; iFrame++)
                                {
                                    frameDataIndex = arrIndexes[iFrame];
                                    // The frame data is fetched before the tag test, so every
                                    // frame up to the match needs a valid index into this clip's
                                    // FrameCacheDataArray. A bad index throws and ends the clip,
                                    // even when the current object is an image.
                                    frameCacheData = clip.FrameCacheDataArray[frameDataIndex];

                                    /* formulate the label names to compare against drawing obj tags */
                                    imageName = String.Format("image{0}", iFrame + 1);
                                    imageShadowName = String.Format("image{0}shadow", iFrame + 1);
                                    labelName = String.Format("textFrameNum{0}", iFrame + 1);
                                    shadowName = String.Format("textFrameTime{0}", iFrame + 1);

                                    if ((String.Compare((string)graphic.Tag, imageShadowName, true, CultureInfo.InvariantCulture) == 0) ||
                                        (String.Compare((string)graphic.Tag, imageName, true, CultureInfo.InvariantCulture) == 0))
                                    {
                                        /* nothing to do for images */
                                        break;
                                    }
                                    else if (String.Compare((string)graphic.Tag, labelName, true, CultureInfo.InvariantCulture) == 0)
                                    {
                                        // When NumCaptionChanged is false, the number label is
                                        // left as it is. Otherwise it gets the frame's
                                        // FrameNumCaption when captions are on, or empty text when
                                        // they are off.
                                        if (!changes.NumCaptionChanged)
                                        {
                                            break;
                                        }

                                        if (numCaption)
                                        {
                                            number = Convert.ToString(frameCacheData.FrameImageObj.FrameNumber);
                                            number = frameCacheData.FrameNumCaption;
                                            ((LabelTextGraphic)graphic).Text = number;
                                        }
                                        else
                                        {
                                            ((LabelTextGraphic)graphic).Text = String.Empty;
                                        }

                                        /* set graphic font and style attributes */
                                        if (UIFont != null)
                                        {
                                            ((LabelTextGraphic)graphic).FontInfo.FontFamily = UIFont.FontFamily;
                                            ((LabelTextGraphic)graphic).FontInfo.FontFamilyName = UIFont.Name;
                                            ((LabelTextGraphic)graphic).FontInfo.FontSize = System.Convert.ToInt32(UIFont.Size);
                                            ((LabelTextGraphic)graphic).FontInfo.FontStyleObj = UIFont.Style;
                                        }
                                        // This break leaves only the frame loop; the
                                        // drawing-object loop carries on with the next object.
                                        break;
                                    }
                                    else if (String.Compare((string)graphic.Tag, shadowName, true, CultureInfo.InvariantCulture) == 0)
                                    {
                                        // When TimeCaptionChanged is false, the time label is left
                                        // as it is. Otherwise it gets the frame's FrameTimeCaption
                                        // when captions are on, or empty text when they are off.
                                        if (!changes.TimeCaptionChanged)
                                        {
                                            break;
                                        }

                                        if (timeCaption)
                                        {
                                            time = Convert.ToString(frameCacheData.FrameImageObj.FrameTimeMillisecond);
                                            time = frameCacheData.FrameTimeCaption;
                                            ((LabelTextGraphic)graphic).Text = time;
                                        }
                                        else
                                        {
                                            ((LabelTextGraphic)graphic).Text = String.Empty;
                                        }

                                        /* set graphic font and style attributes */
                                        if (UIFont != null)
                                        {
                                            ((LabelTextGraphic)graphic).FontInfo.FontFamily = UIFont.FontFamily;
                                            ((LabelTextGraphic)graphic).FontInfo.FontFamilyName = UIFont.Name;
                                            ((LabelTextGraphic)graphic).FontInfo.FontSize = System.Convert.ToInt32(UIFont.Size);
                                            ((LabelTextGraphic)graphic).FontInfo.FontStyleObj = UIFont.Style;
                                        }
                                        // As with number labels, the matched label ends the frame
                                        // scan for this drawing object only.
                                        break;
                                    }
                                }

                            } /* check all fram number and frame time captions */

                        } /* for loop through drawing objects */

                        debugMsg = "FINISH ... Loop Through All Drawing Objects.";
                        VideoActionPrintTrace.TraceMsg(
                            V.Tracing.GetTrace().Info,
                            CLASSNAME,
                            METHODNAME,
                            debugMsg);
                    }
                    catch (Exception e)
                    {
                        // The clip's exception is logged and swallowed, and the method still
                        // returns normally to its caller once the other clips are done.
                        debugMsg = String.Format(" *** Clip Exception : {0}", e.Message);
                        VideoActionPrintTrace.TraceMsg(
                            V.Tracing.GetTrace().Exception,
                            CLASSNAME,
                            METHODNAME,
                            debugMsg);
                    }

                } /* for loop through video clips */

                debugMsg = "FINISH ... Loop Through All Video Clips.";
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Info,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
            catch (Exception e)
            {
                debugMsg = String.Format("***** ERROR ***** Unable to Modify Title And Captions. \n{0}", e.Message);
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
                // Only failures outside the per-clip blocks reach this point, such as those from
                // GetIndexArray or from reading the clip count. They are logged and rethrown,
                // passing through VideoPageCache.ModifyTitleAndCaptions to the catch in
                // GetInputXmlPrintDoc.
                throw e;
            }
            finally
            {
                debugMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(
                    V.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    METHODNAME,
                    debugMsg);
            }
        }
    }
}
