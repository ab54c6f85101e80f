/*
 * Builds and edits a print project for sheets of video frames. The grid size picks an .htm
 * template, one template is loaded per cached video clip, and each page's drawing objects are then
 * filled with frame images, a title and optional frame-number and frame-time captions.
 * PopulateVapProjectTemplateData is the creation path: it extracts frames into the shared
 * VideoFrameCache, loads the templates and calls ModifyProject in create mode, while
 * ModifyTitleAndCaptions reruns ModifyProject later without touching images. CreateInputXmlDoc
 * chains population and serialization, and serialization writes a per-process XML file under a
 * Temp\VAP\Input folder, reads it back as a string and deletes it. PrintData, the frame cache and
 * the inherited Prjct and PrjctSerial are state shared by every stage, so population has to come
 * before editing or serializing a populated model.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;

using LEAD_Drawing = LEAD.Drawing;
using LEAD_Drawing_Imaging = LEAD.Drawing.Imaging;

// Import Projects Assembly
using Projects = IXVEVO.CUE.Gallery.Projects;

// Import Physical Page Assembly
using HardCopy = IXVEVO.CUE.Printing.Subsystem.PrintResources;


using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary/>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(false)]
    public class VideoActionPrintProjectTemplate : Projects.ProjectTemplateData
    {
        #region Class Name

        /// <summary>
        /// Class tag passed with every trace message, so log lines from this type can be told apart
        /// from those of other classes.
        /// </summary>
        private const String CLASSNAME = "VideoActionPrintProjectTemplate";

        #endregion

        #region Private Data Members

        /// <summary>
        /// Built fresh by the constructor; ConstructInputFolderLoc asks it to resolve the
        /// user-local path token that roots the temporary input folder.
        /// </summary>
        private ContextManager  _ContextMgr;
        /// <summary>
        /// Taken from HardCopy.ResourcesFactory.Resources in the constructor, which throws when the
        /// factory yields null, so a constructed instance has it set unless the setter later
        /// replaces it.
        /// </summary>
        private HardCopy.Resources      _pitResourceAssembly;

        /// <summary>
        /// Set by ConstructInputFolderLoc to the input folder followed directly by the process id,
        /// with no separator or extension; e.g. folder ...\Temp\VAP\Input\ and process 4321 give
        /// ...\Temp\VAP\Input\4321, and the XML file written by SerializeProjectModel is that path
        /// plus .xml.
        /// </summary>
        private String                  _inputFolderLocProc;

        /// <summary>
        /// Assigned by PopulateVapProjectTemplateData; AssignPaperSize, ModifyProject and
        /// CreateInputXmlDoc assert it is not null, so they depend on an earlier population or on
        /// the setter.
        /// </summary>
        private VideoActionPrintData    _printData   = null;

        /// <summary>
        /// Count of the outer copy loop in ModifyProject. PopulateVapProjectTemplateData sets it to
        /// 1; CopyFrom does not copy it, so a copy starts at the Int32 default of 0 and its
        /// ModifyProject passes change no pages until it is set.
        /// </summary>
        private Int32                   _numCopies;
        /// <summary>
        /// Cleared to null by the constructor and not copied by CopyFrom; the font name that
        /// ModifyProject writes into drawing objects comes from PrintData.UIFont, not from this
        /// field.
        /// </summary>
        private Font                    _UIFont;

        /// <summary>
        /// Holds the clip list and extracted frames read by AddVideoClip,
        /// PopulateVapProjectTemplateData and ModifyProject; CopyFrom gives the copy this same
        /// instance, so both templates see the same clips and frames.
        /// </summary>
        private VideoFrameCache         _VideoFrameCacheObj;

        #endregion
        #region Properties

        public ContextManager ContextMgr
        {
            get { return _ContextMgr; }
            set { _ContextMgr = value; }
        }
        /// <summary>
        /// Input, XML Doc Location in Subsystem
        /// </summary>
        public String InputFolderLocProc
        {
            get { return _inputFolderLocProc; }
            set { _inputFolderLocProc = value; }
        }
        /// <summary>
        /// Number of Copies to Print
        /// </summary>
        public Int32 NumCopies
        {
            get { return _numCopies; }
            set { _numCopies = value; }
        }
        /// <summary>
        /// Object to resource Assembly info
        /// </summary>
        public HardCopy.Resources PitResAssembly
        {
            get { return _pitResourceAssembly; }
            set { _pitResourceAssembly = value; }
        }
        /// <summary>
        /// Object to VAP Plug-In Data
        /// </summary>
        public VideoActionPrintData PrintData
        {
            get { return _printData; }
            set { _printData = value; }
        }
        /// <summary/>
        public Font UIFont
        {
            get { return _UIFont; }
            set { _UIFont = value; }
        }
        /// <summary/>
        public VideoFrameCache VideoFrameCacheObj
        {
            get { return _VideoFrameCacheObj; }
            set { _VideoFrameCacheObj = value; }
        }

        #endregion

        /// <summary>
        /// Class Constructor, Set instance variables to their default values
        /// </summary>
        public VideoActionPrintProjectTemplate()
        {
            // Only NullReferenceException is caught, logged and rethrown here; any other exception
            // from the context manager, the factory or the cache constructor leaves without the
            // exception trace, though the finally still writes the exit trace.
            const String methodName = "VideoActionPrintProjectTemplate()";
            String infoMsg = null;

            try
            {
                infoMsg = String.Format("{0} entered", methodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                // UIFont starts empty; in this class it is filled only through its setter.
                UIFont                      = null;

                infoMsg = "Create Context Manager Object.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                ContextMgr = new ContextManager();

                infoMsg = "Create Resource Manager.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // Create The PIT Resource Assembly Object
                PitResAssembly  = HardCopy.ResourcesFactory.Resources;

                // A null from the factory is turned into a NullReferenceException with a readable
                // message, which the catch below logs and rethrows, so no instance is returned
                // without PIT resources.
                if (PitResAssembly == null)
                {
                    throw new NullReferenceException("Unable to Create PIT Resources Object.");
                }

                infoMsg = "Create Video Frame Cache Object.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                VideoFrameCacheObj = new VideoFrameCache();

                if (VideoFrameCacheObj == null)
                {
                    throw new NullReferenceException("Unable to Create Video Frame Cache Object.");
                }
            }
            catch (NullReferenceException nRefEx)
            {
                infoMsg = String.Format(" *** Null Reference Exception : {0}", nRefEx.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    methodName, infoMsg);

                throw nRefEx;
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }

        /// <summary/>
        public void AddVideoClip
        (
            VideoClipData   clip
        )
        {
            // Hands the clip to the shared frame cache. The count of the cache's
            // VideoCacheDataArray at population time decides how many templates are loaded and
            // pages filled. There is no catch, so a failure from the cache reaches the caller
            // after the exit trace.
            String      infoMsg = String.Empty;

            try
            {
                infoMsg = String.Format("{0} entered", "AddVideoClip");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "AddVideoClip", infoMsg);

                VideoFrameCacheObj.AddVideoClip(clip);
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "AddVideoClip", infoMsg);
            }
        }
        /// <summary>
        /// Give The Project a Paper Size
        /// </summary>
        /// <param name="page"></param>
        private void AssignPaperSize
        (
            Projects.PhysicalPage page
        )
        {
            // Replaces the page's height and width with the printer paper size converted into each
            // dimension's existing unit, so the page keeps its units but takes the paper's size.
            // Any failure, including an unsupported unit, is logged by the catch and not rethrown,
            // so ModifyProject goes on with a page that may be only partly resized or not resized
            // at all.
            const String methodName = "AssignPaperSize()";
            String infoMsg = null;
            Int32 width,height;
            Double pageHeight = 0.0 , pageWidth = 0.0;
            Double newWidth = 0.0 , newHeight = 0.0;

            try
            {
                infoMsg = String.Format("{0} entered", methodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                Trace.Assert(PrintData  != null, "Unable to Create Input XML Doc",
                    "Print Data is null.");

                // These raw sides are only compared to find the longer one; square paper takes the
                // else branches, which give the same result either way.
                height = PrintData.PrintDoc.DefaultPageSettings.PaperSize.Height;
                width  = PrintData.PrintDoc.DefaultPageSettings.PaperSize.Width;

                // The branches choose which paper side becomes the page height and which the page
                // width: landscape gives the height the short side, portrait the long side, so the
                // page follows the chosen orientation.
                if (PrintData.PrintDoc.DefaultPageSettings.Landscape == true)
                {
                    // Landscape
                    if (height > width)
                    {
                        // Example, Letter paper with Width 850 and Height 1100 in landscape: 1100
                        // > 850, so pageHeight = 850 and pageWidth = 1100.
                        pageHeight = Convert.ToDouble(PrintData.PrintDoc.DefaultPageSettings.PaperSize.Width,
                            CultureInfo.InvariantCulture);
                        pageWidth = Convert.ToDouble(PrintData.PrintDoc.DefaultPageSettings.PaperSize.Height,
                            CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pageHeight = Convert.ToDouble(PrintData.PrintDoc.DefaultPageSettings.PaperSize.Height,
                            CultureInfo.InvariantCulture);
                        pageWidth = Convert.ToDouble(PrintData.PrintDoc.DefaultPageSettings.PaperSize.Width,
                            CultureInfo.InvariantCulture);
                    }
                }
                else // Portrait
                {
                    if (height > width)
                    {
                        // Example, the same Letter paper in portrait: pageHeight = 1100 and
                        // pageWidth = 850, so the page is taller than it is wide.
                        pageHeight = Convert.ToDouble(PrintData.PrintDoc.DefaultPageSettings.PaperSize.Height,
                            CultureInfo.InvariantCulture);
                        pageWidth = Convert.ToDouble(PrintData.PrintDoc.DefaultPageSettings.PaperSize.Width,
                            CultureInfo.InvariantCulture);
                    }
                    else
                    {                          
                        // Paper whose stored width exceeds its height is swapped here, so a
                        // portrait page still gets the longer side as its height; e.g. Width 1100
                        // and Height 850 give pageHeight 1100.
                        pageHeight = Convert.ToDouble(PrintData.PrintDoc.DefaultPageSettings.PaperSize.Width,
                            CultureInfo.InvariantCulture);
                        pageWidth = Convert.ToDouble(PrintData.PrintDoc.DefaultPageSettings.PaperSize.Height,
                            CultureInfo.InvariantCulture);
                    }
                }

                // PaperSize dimensions are in hundredths of an inch, so dividing by 100 gives
                // inches; e.g. a side of 850 becomes 8.5 in, 21.59 cm or 215.9 mm.
                switch (page.Height.Unit)
                {
                    case System.Web.UI.WebControls.UnitType.Cm:
                        newHeight = (pageHeight / 100.0) * 2.54;
                        break;

                    case System.Web.UI.WebControls.UnitType.Inch:
                        newHeight = (pageHeight / 100.0);
                        break;

                    case System.Web.UI.WebControls.UnitType.Mm:
                        newHeight = (pageHeight / 100.0) * 25.4;
                        break;

                    default:
                        // Only Cm, Inch and Mm are converted; any other unit throws before
                        // page.Height is touched, and the catch then leaves both dimensions as
                        // they were.
                        throw new System.Exception("Un-Handled Height Unit Type");
                }
                
                // A new StyleLengthUnit is assigned rather than the existing value being changed,
                // and it reuses the page's own unit, so only the number moves; e.g. Letter
                // portrait with a Cm height gives 1100 / 100 * 2.54 = 27.94.
                Projects.StyleLengthUnit heightNew  = new Projects.StyleLengthUnit();

                heightNew.Value = newHeight;
                heightNew.Unit = page.Height.Unit;

                page.Height = heightNew;

                // The same for the page width; e.g. a pageWidth of 1100 gives 11 in or 27.94 cm.
                switch (page.Width.Unit)
                {
                    case System.Web.UI.WebControls.UnitType.Cm:
                        newWidth = (pageWidth / 100.0) * 2.54;
                        break;

                    case System.Web.UI.WebControls.UnitType.Inch:
                        newWidth = (pageWidth / 100.0);
                        break;

                    case System.Web.UI.WebControls.UnitType.Mm:
                        newWidth = (pageWidth / 100.0) * 25.4;
                        break;

                    default:  
                        // This is reached only after page.Height has already been replaced, so an
                        // unsupported width unit leaves the page with its new height and its old
                        // width.
                        throw new System.Exception("Un-Handled Width Unit Type");
                }
                
                Projects.StyleLengthUnit widthNew  = new Projects.StyleLengthUnit();

                widthNew.Value = newWidth;
                widthNew.Unit = page.Width.Unit;

                page.Width = widthNew;
            }
            catch (Exception ex)
            {
                // The message records the page's values at the moment of failure, which shows how
                // far the conversion got; the exception is not rethrown and the exit trace still
                // runs.
                infoMsg = String.Format(" *** Exception : {0}" + 
                                    "\nPage Width = {1} {2}" +
                                    "\nPage Height = {3} {4}", 
                    ex.Message, page.Width.Value.ToString(), page.Width.Unit.ToString(),
                    page.Height.Value.ToString(), page.Height.Unit.ToString());
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    methodName, infoMsg);
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }

        /// <summary>
        /// Ask The Context Manager For The Input Folder Location
        /// </summary>
        /// <param name="strProcId"></param>
        /// <returns></returns>
        private String ConstructInputFolderLoc(String strProcId)
        {
            // Resolves the temporary input folder, records it plus the process id in
            // InputFolderLocProc, makes sure the folder exists, and returns the folder path
            // itself, ending in a backslash and without the process id. SerializeProjectModel
            // appends the id and .xml to this returned path to name the project file.
            const String methodName = "ConstructInputFolderLoc()";
            String infoMsg = null;
            String strInputFolderLoc;

            try
            {
                infoMsg = "S T A R T";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                infoMsg = "Get Folder Location.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // Ask the Context Manager For A Scratch Folder
                // Context manager will guarantee the user has a temporary folder
                // Appended with the Application's own folder specification
                strInputFolderLoc = ContextMgr.GetPath("$UserLocalAppDataDir$");

                // The appended part starts and ends with a separator, so the result can be joined
                // straight to a file name; e.g. a resolved root R gives R\Temp\VAP\Input\.
                strInputFolderLoc += "\\Temp\\VAP\\Input\\";

                infoMsg = String.Format("  ... Folder Location: {0}",
                    strInputFolderLoc);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                infoMsg = "Get Input Folder With Process ID Location";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // Only the folder is created below; this per-process path is recorded but no
                // folder is made for it.
                InputFolderLocProc = strInputFolderLoc + strProcId;

                infoMsg = String.Format("  ... Input Folder With Process ID Location: {0}",
                    InputFolderLocProc);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // Since the existence of the resources folder can't be guaranteed, create the folder if it doesn't already
                // exist.
                if (Directory.Exists(strInputFolderLoc) == false)
                {
                    infoMsg = String.Format("Create Input Folder: {0}", strInputFolderLoc);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                        methodName, infoMsg);

                    // CreateDirectory also creates any missing parent folders, so Temp and VAP
                    // need not exist beforehand.
                    Directory.CreateDirectory(strInputFolderLoc);
                }

                // Return folder name and location to plug-in
                return strInputFolderLoc;
            }
            catch (System.IO.IOException ioEx)
            {
                // I/O failures and all others are logged at Info level and rethrown; the separate
                // catch only changes the logged prefix.
                infoMsg = String.Format(" *** I/O Exception : {0}", ioEx.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                throw ioEx;
            }
            catch (Exception ex)
            {
                infoMsg = String.Format(" *** Exception : {0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                throw ex;
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }

        /// <summary>
        /// Populate The Project Data Model And Return It As An Input XML Doc
        /// </summary>
        /// <returns></returns>
        public override String CreateInputXmlDoc()
        {
            // Repopulates the model from PrintData on each call before serializing, so every call
            // extracts frames again, clears and reloads templates and rewrites the pages;
            // PrintData must already be set through the setter or an earlier population.
            const String methodName = "CreateInputXmlDoc()";
            String infoMsg = null;
            String xmlContents = null;

            try
            {
                infoMsg = String.Format("{0} entered", methodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                Trace.Assert(PrintData != null, "Unable to Create Input XML Doc",
                    "Print Data is null.");

                // Passing PrintData back in reassigns the same object to the property and rebuilds
                // Prjct from it.
                PopulateVapProjectTemplateData(PrintData);

                infoMsg = "Serialize Project Object Model To Input XML Document.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // The overload taking a Project stores Prjct back into Prjct and into
                // PrjctSerial.ProjectFileInfo before writing, so the serializer's file info refers
                // to this model afterwards.
                xmlContents = SerializeProjectModel(Prjct);

                infoMsg = "Return Input XML Document.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // Return contents of XML Doc
                return xmlContents;
            }
            catch (Exception ex)
            {
                // Failures from population or serialization are logged here once more after the
                // inner methods have logged their own, then rethrown to the caller.
                infoMsg = String.Format(" *** Exception : {0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                throw ex;
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }
        
        /// <summary/>
        private void ModifyProject
        (
            Boolean                 createMode, 
            ProjectDataModelChanges changes
        )
        {
            // Fills the loaded pages from the frame cache and the change set: the outer loop runs
            // once per copy, the middle loop once per clip, and the inner loops match each drawing
            // object's Id against the title Id and the per-slot image, shadow, number and time
            // Ids. createMode decides whether frame images are written, and the change flags
            // decide whether the title and captions are touched. PrintData, Prjct, its page
            // collection and the progress form are asserted first.
            const String methodName = "ModifyProject()";
            String      infoMsg = null;

            Int32                       totalClips;
            Int32                       index;
            Int32                       pageIndex = 0;

            FrameCacheData              frameCacheData = null;
            Int32                       frameIndex;

            Boolean                     numCap;
            Boolean                     timeCap;
            FramesPerPageIndex          framesPerPageIdx;
            Int32                       framesPerPageNum;

            GridSizeEnum                gridSize;

            FrameImageData              image;
            int[]                       indexArray;
            Int32                       numLogicalPagePerPhysPage;

            Projects.DrawingObject      dpObj = null;
            Int32                       count;

            Int32                       taskProgress;
            String                      numCapFontStr = String.Empty;
            String                      timeCapFontStr = String.Empty;

            String                      imageId = String.Empty;
            String                      shadowId = String.Empty;
            String                      numberId = String.Empty;
            String                      timeId = String.Empty;
            VideoCacheData              cacheData = null;
            String                      title = String.Empty;


            try
            {
                infoMsg = String.Format("{0} entered", methodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                Trace.Assert(PrintData != null, "Unable to Modify Project Data Model",
                    "Print Data is Null.");
                Trace.Assert(Prjct != null, "Unable to Modify Project Data Model",
                    "Project  is Null.");
                Trace.Assert(Prjct.PhysicalPageCollection != null,
                    "Unable to Modify Project Data Model",
                    "Project Physical Page Collection is Null.");
                Trace.Assert(FullPanelUserControl.PROGRESS_FORM != null,
                    "Unable to Modify Project Data Model",
                    "Progress Form is Null.");


                FullPanelUserControl.PROGRESS_FORM.InitialPhaseState(PhaseEnum.PopulatingTemplatesPhase);

                // The layout plug-in name is written on every call, in create and edit mode alike.
                PrjctSerial.ProjectFileInfo.HpLayoutPlugInName = "Project.1";

                numCap       = changes.UserNumCaption;
                timeCap      = changes.UserTimeCaption;
                title        = changes.UserTitle;
                gridSize     = PrintData.GridSize;
                // Frames per page come from the grid size and are turned into the index that the
                // frame-number data accepts, which yields indexArray; it maps slot position fIndex
                // to a frame position inside each clip's FrameCacheDataArray, and the same array
                // serves every clip and copy.
                framesPerPageNum = VideoActionPrintData.FramesPerPageFromGridSize(gridSize);
                framesPerPageIdx = VideoPageCache.FramesPerPageToFramesPerPageIndex(framesPerPageNum);
                indexArray       = VideoFrameCacheObj.FrameNumberDataObj.GetIndexArray(framesPerPageIdx);
                
                // Loop Through All Copies
                infoMsg = "START ... Loop Through All Copies.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);
                
                // pageIndex is not reset between copies, so with N copies and C clips that all
                // succeed the pages used run from 0 to N x C - 1; after population NumCopies is 1
                // and pages 0 to C - 1 are used.
                for (int idx = 0; idx < NumCopies; idx++)
                {
                    infoMsg = String.Format("   ... Page Index [{0}].", pageIndex);
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                        methodName, infoMsg);
                
                    // Only the page at the current pageIndex is resized, once per copy before its
                    // clip loop; pages reached later through pageIndex++ inside the clip loop are
                    // not passed here.
                    AssignPaperSize(Prjct.PhysicalPageCollection[pageIndex]);

                    // Loop Thourgh All Video Clips
                    infoMsg = "START ... Loop Through All Video Clips.";
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                        methodName, infoMsg);
                
                    // The clip count is read afresh for each copy from the shared cache.
                    totalClips  = VideoFrameCacheObj.VideoCacheDataArray.Count;

                    for (index = 0; index < totalClips; index++)
                    {
                        // Each clip runs in its own try, so a failure such as a null drawing
                        // object or a frame index outside the clip's frame list is logged and the
                        // loop moves to the next clip; because pageIndex++ sits at the end of the
                        // try, a failed clip does not advance the page, and the next clip works on
                        // that same page.
                        try
                        {
                            cacheData   = (VideoCacheData)VideoFrameCacheObj.VideoCacheDataArray[index];

                            // Progress is 1-based, so the first clip reports 1 of totalClips.
                            taskProgress = index + 1;
                            FullPanelUserControl.PROGRESS_FORM.UpdateTaskState(TaskEnum.Video_n_of_n,
                                taskProgress, totalClips, false);

                            // This is the number of drawing objects on the first logical page of
                            // the current physical page; it bounds the drawing-object loop and the
                            // progress bar, and objects on any other logical page are left alone.
                            numLogicalPagePerPhysPage = (Int32)Prjct.
                                PhysicalPageCollection[pageIndex].LogicalPages[0].DrawingObjects.Count;

                            
                            count = numLogicalPagePerPhysPage;
                            // The sub-task bar runs from 0 to the drawing-object count in steps of
                            // 1 and is advanced once per object below.
                            FullPanelUserControl.PROGRESS_FORM.
                                SpecifyProgressBarParameters(0, count, 0, 1);
                            
                            // Go Through The Drawing Objects
                            infoMsg = "START ... Loop Through All Drawing Objects.";
                            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                                methodName, infoMsg);
                
                            for (Int32 doIndex = 0; doIndex < numLogicalPagePerPhysPage; doIndex++)
                            {
                                taskProgress        = doIndex + 1;
                                FullPanelUserControl.PROGRESS_FORM.UpdateSubTaskState(SubTaskEnum.PleaseWait,
                                    taskProgress, count, true);

                                dpObj = (Projects.DrawingObject)Prjct.PhysicalPageCollection[pageIndex].
                                    LogicalPages[0].DrawingObjects[doIndex];

                                // A null entry throws and ends this clip through the clip-level
                                // catch, leaving its remaining drawing objects unchanged.
                                if (dpObj == null)
                                {
                                    throw new NullReferenceException("Invalid DrawingObject.");
                                }
                                
                                // Id matching here and below is case-insensitive and
                                // culture-invariant, so textTitle, TEXTTITLE and TextTitle all
                                // take this branch.
                                if (String.Compare(dpObj.Id, 
                                    "textTitle", true, CultureInfo.InvariantCulture) == 0)
                                {
                                    // The title text is replaced only when the change set flags
                                    // it, but the font family and the static text type are applied
                                    // every time this object is visited.
                                    if (changes.TitleChanged == true)
                                    {
                                        dpObj.TextFirstLine = title;
                                    }

                                    // A set PrintData.UIFont replaces the whole font family list
                                    // with its single name; with no font, the template's families
                                    // remain.
                                    if (PrintData.UIFont != null)
                                    {
                                        dpObj.TextFontFamily.Clear();
                                        dpObj.TextFontFamily.Add(PrintData.UIFont.Name);
                                    }
                                    
                                    dpObj.HPPageType = Projects.HPType.TextStatic;
                                }
                                else
                                {
                                    // Each non-title object is compared against the Ids of slots 1
                                    // to framesPerPageNum; slot fIndex uses number fIndex + 1, so
                                    // fIndex 0 checks image1, image1shadow, textFrameNum1 and
                                    // textFrameTime1. The first match ends the slot loop with
                                    // break, and an object matching no slot is left unchanged
                                    // after all slots are tried.
                                    for (Int32 fIndex = 0; fIndex < framesPerPageNum; fIndex++)
                                    {
                                        frameIndex          = indexArray[fIndex];
                                        // The frame is looked up before any Id is compared, so
                                        // every slot tried needs a valid frame at
                                        // indexArray[fIndex] in this clip, even for objects that
                                        // end up matching nothing.
                                        frameCacheData      = (FrameCacheData)cacheData.FrameCacheDataArray[frameIndex];

                                        imageId             = String.Format("image{0}",
                                            (fIndex + 1));
                                        
                                        shadowId            = String.Format("image{0}shadow",
                                            (fIndex + 1));
                                        
                                        numberId            = String.Format("textFrameNum{0}",
                                            (fIndex + 1));

                                        timeId              = String.Format("textFrameTime{0}",
                                            (fIndex + 1));

                                        // Leave The Shadow Untouched
                                        if (String.Compare(dpObj.Id, shadowId,
                                            true, CultureInfo.InvariantCulture) == 0)
                                        {
                                            // Shadow objects end the search without any change.
                                            // Whole-string comparison means image1shadow is never
                                            // taken for image1, nor image1 for image10.
                                            break;
                                        }
                                        else if (String.Compare(dpObj.Id, imageId,
                                            true, CultureInfo.InvariantCulture) == 0)
                                        {
                                            // Outside create mode the images already placed stay
                                            // as they are, and the break still ends the slot
                                            // search for this object.
                                            if (createMode == false)
                                            {
                                                break;
                                            }

                                            image = frameCacheData.FrameImageObj;
                                            // The image path is set only on objects of image
                                            // drawing type whose frame has an image; otherwise the
                                            // miss is logged and the object keeps its template
                                            // source.
                                            if (image != null &&
                                                dpObj.DrawingType == Projects.DrawingObjectType.Image)
                                            {
                                                dpObj.ImageSource = image.ImageLocation;
                                            }
                                            else
                                            {
                                                infoMsg = String.Format(" *** Image Exception : Image ID: {0}",
                                                    imageId);
                                                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                                                    methodName, infoMsg);
                                            }
                                            break;
                                        }
                                        else if (String.Compare(dpObj.Id, numberId,
                                            true, CultureInfo.InvariantCulture) == 0)
                                        {
                                            // When number captions are not flagged as changed, the
                                            // object is left exactly as it is, font included.
                                            if (changes.NumCaptionChanged == false)
                                            {
                                                break;
                                            }
                                            // Set Frame Number
                                            if (numCap == true)
                                            {
                                                // With number captions on, the cache's prepared
                                                // caption text becomes the object's first line; with
                                                // them off the line is set to empty, so the text is
                                                // cleared rather than the object removed.
                                                Object frameNumber = frameCacheData.FrameImageObj.FrameNumber;
                                                numCapFontStr   = frameCacheData.FrameNumCaption;
                                                dpObj.HPPageType    = Projects.HPType.TextStatic;
                                                dpObj.TextFirstLine = numCapFontStr;
                                            }
                                            else
                                            {
                                                dpObj.TextFirstLine = String.Empty;
                                            }

                                            if (PrintData.UIFont != null)
                                            {
                                                dpObj.TextFontFamily.Clear();
                                                dpObj.TextFontFamily.Add(PrintData.UIFont.Name);
                                            }

                                            dpObj.HPPageType = Projects.HPType.TextStatic;

                                            break;
                                        }
                                        else if (String.Compare(dpObj.Id, timeId,
                                            true, CultureInfo.InvariantCulture) == 0)
                                        {
                                            // Time captions follow the same rules as number
                                            // captions, gated by TimeCaptionChanged, switched by
                                            // the user's time flag and filled from the cache's
                                            // FrameTimeCaption text.
                                            if (changes.TimeCaptionChanged == false)
                                            {
                                                break;
                                            }
                                            // Set Time CaptionS
                                            if (timeCap == true)
                                            {
                                                Object frameTime = frameCacheData.FrameImageObj.FrameTimeMillisecond;
                                                timeCapFontStr  = frameCacheData.FrameTimeCaption;
                                                dpObj.HPPageType    = Projects.HPType.TextStatic;
                                                dpObj.TextFirstLine = timeCapFontStr;
                                            }
                                            else
                                            {
                                                dpObj.TextFirstLine = String.Empty;
                                            }

                                            if (PrintData.UIFont != null)
                                            {
                                                dpObj.TextFontFamily.Clear();
                                                dpObj.TextFontFamily.Add(PrintData.UIFont.Name);
                                            }

                                            dpObj.HPPageType = Projects.HPType.TextStatic;

                                            break;
                                        }
                                    }
                                }
                            }
                            infoMsg = "FINISH ... Loop Through All Drawing Objects.";
                            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                                methodName, infoMsg);
                        
                            // Advancing only after all drawing objects are handled moves the next
                            // clip onto the next physical page; e.g. clip 0 fills page 0 and clip
                            // 1 fills page 1.
                            pageIndex++;
                        }
                        catch (Exception gridEx)
                        {
                            infoMsg = String.Format(" *** Clip Exception : {0}",
                                gridEx.Message);
                            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                                methodName, infoMsg);
                        }
                    }
                    infoMsg = "FINISH ... Loop Through All Video Clips.";
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                        methodName, infoMsg);
                
                }
                infoMsg = "FINISH ... Loop Through All Copies.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);
            }
            catch (Exception ex)
            {
                // Failures outside the per-clip try, such as no page existing at pageIndex when
                // AssignPaperSize's argument is read, or a failing progress-form call at the
                // start, end the whole pass; they are logged and rethrown to the caller.
                infoMsg = String.Format(" *** Exception : {0}",
                    ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    methodName, infoMsg);

                throw ex;
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }

        /// <summary/>
        public void ModifyTitleAndCaptions
        (
            ProjectDataModelChanges changeData
        )
        {
            const String methodName = "ModifyTitleAndCaptions()";
            String      infoMsg     = null;

            // Edit mode: createMode false leaves every frame image as it is, so only the title and
            // the captions flagged in changeData are rewritten, on the pages and frame slots set
            // up by an earlier PopulateVapProjectTemplateData.
            Boolean     createMode  = false;

            try
            {
                infoMsg = String.Format("{0} entered", methodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                ModifyProject(createMode, changeData);
            }
            catch (Exception ex)
            {
                infoMsg = String.Format("***** ERROR ***** Unable to Modify Title And Captions. \n{0}",
                    ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    methodName, infoMsg);

                throw ex;
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }

        /// <summary>
        /// Populate Pugin Data Members
        /// </summary>
        /// <param name="printData"></param>
        public void PopulateVapProjectTemplateData
        (
            VideoActionPrintData    printData
        )
        {
            // Creation path: stores printData, extracts frames for the grid from
            // printData.ImageFolder into the shared cache, clears the template data, loads one
            // grid template per cached clip and then fills the pages in create mode with all
            // change flags raised. Any failure is logged and rethrown to the caller.
            const String methodName = "PopulateVapProjectTemplateData()";
            String      infoMsg     = null;
            ProjectDataModelChanges changes = null;
            Int32                   index;
            Int32                   totalClips;
            Boolean                 createMode = true;
            String                  templateFileName = String.Empty;
            FramesPerPageIndex      framesPerPageIdx;
            Int32                   framesPerPageNum;
            String                  projectsTemplateFolderLoc;
            String                  templatePathLoc   = String.Empty;

            try
            {
                infoMsg = String.Format("{0} entered", methodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                Trace.Assert(PrjctSerial    != null, "Unable to Create Project Data Model",
                    "Project Serializer is Null.");
                Trace.Assert(PrjctSerial.ProjectFileInfo != null, "Unable to Create Project Data Model",
                    "Project File Info is Null.");
                Trace.Assert(FullPanelUserControl.PROGRESS_FORM != null, "Unable to Create Project Data Model",
                    "Progress Form is Null.");


                PrintData           = printData;

                framesPerPageNum    = VideoActionPrintData.FramesPerPageFromGridSize(printData.GridSize);
                framesPerPageIdx    = VideoPageCache.FramesPerPageToFramesPerPageIndex(framesPerPageNum);

                // Extraction runs before the clip count is read and before ModifyProject looks
                // frames up, so both see the cache as it stands after extraction for this grid.
                VideoFrameCacheObj.ExtractFrames(framesPerPageIdx, printData.ImageFolder);

                // Template data is cleared before any template is loaded, so each population,
                // including the one inside every CreateInputXmlDoc, loads onto cleared data;
                // NumCopies is then fixed at 1 so the ModifyProject call below visits each clip's
                // page once.
                ClearTemplateData();

                // Setup Project Object
                NumCopies           = 1;

                FullPanelUserControl.PROGRESS_FORM.InitialPhaseState(PhaseEnum.LoadingTemplatesPhase);

                totalClips          = VideoFrameCacheObj.VideoCacheDataArray.Count;

                for (index = 0; index < totalClips; index++)
                {
                    FullPanelUserControl.PROGRESS_FORM.UpdateTaskState(TaskEnum.Video_n_of_n,
                        index + 1, totalClips, true);

                
                    // The same grid size is used on every pass, so each clip loads the same
                    // template file; GetTemplateName falls back to vapTemplate3x3.htm for a grid
                    // it does not know.
                    templateFileName    = GetTemplateName(printData.GridSize);

                    projectsTemplateFolderLoc = printData.ProjectsTemplateFolderLoc;

                    // Folder and file are joined with a forward slash, e.g. folder T and grid 4x4
                    // give T/vapTemplate4x4.htm; a missing file throws ArgumentException, which
                    // the catch below logs and rethrows, stopping the remaining loads.
                    templatePathLoc         = String.Format("{0}/{1}", 
                                                projectsTemplateFolderLoc, templateFileName);

                    if (File.Exists(templatePathLoc) == false)
                    {
                        throw new System.ArgumentException("Invalid Template Filename.");
                    }

                    // One load per clip; ModifyProject later expects a physical page at index 0,
                    // 1, 2 and so on for clips 0, 1, 2, so each load is relied on to supply that
                    // clip's page.
                    LoadFromTemplate((String)templatePathLoc);
                }
                                
                // Creation raises all three change flags so the title and both caption kinds are
                // written, and the user's flags then decide whether each caption gets its text or
                // an empty line.
                changes = new ProjectDataModelChanges();
                changes.NumCaptionChanged        = true;
                changes.TimeCaptionChanged       = true;
                changes.TitleChanged             = true;
                changes.UserNumCaption           = printData.FrameNumberFlag;
                changes.UserTimeCaption          = printData.FrameTimeFlag;
                changes.UserTitle                = printData.Title;

                ModifyProject(createMode, changes);
            }
            catch (Exception ex)
            {
                infoMsg = String.Format("***** ERROR ***** Unable to create Project Data Model. \n{0}",
                    ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    methodName, infoMsg);

                throw ex;
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }
       
        /// <summary>
        /// Serialize The Contents Of The Project Data Member To A Temporary XML Doc On Disk
        /// </summary>
        public String SerializeProjectModel()
        {
            // Writes the current Prjct through PrjctSerial to a temporary file named after the
            // process, reads that file back as a string and deletes it, so a successful call
            // leaves no file behind. Exceptions are logged and rethrown with their original stack.
            const String methodName = "SerializeProjectModel ... Signature 1 ()";
            String      infoMsg = null;
            String      xmlInputContents = String.Empty;
            String      projectDoc;
            String      inputFolderLocProc;
            String      procId;

            System.Diagnostics.Process  proc;
            StreamReader    sIn;

            try
            {
                infoMsg = String.Format("{0} entered", methodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                Trace.Assert(Prjct  != null, "Unable to Serialize Project Model",
                    "Project Data Model Object is Null.");
                Trace.Assert(PrjctSerial != null, "Unable to Serialize Project Model",
                    "Project Serializer Object is Null.");

                // -------------------------------------------------------------
                // Construct Serialized Name In The Temporary Folder
                // -------------------------------------------------------------
                proc    = null;
                sIn     = null;

                infoMsg = "Construct Input XML Document.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // Get Process ID
                proc = System.Diagnostics.Process.GetCurrentProcess();
                procId = proc.Id.ToString(CultureInfo.InvariantCulture);
                // Get The Input Folder Location
                inputFolderLocProc = ConstructInputFolderLoc( procId );
                // ConstructInputFolderLoc returns a folder ending in a separator, so the name is
                // that folder plus the process id and .xml; e.g. process 4321 gives
                // ...\Temp\VAP\Input\4321.xml. Naming by process id keeps separate processes from
                // sharing a file, and calls in sequence within one process reuse the name, since
                // each reads and deletes the file before returning.
                projectDoc = String.Format("{0}{1}.xml",
                        inputFolderLocProc,
                        procId);

               
                infoMsg = String.Format("  ... Input XML Document: {0}",
                    projectDoc);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);
          
                infoMsg = "Invoke Project Serializer Object's Serialize Method.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // Serialize Project To XML Doc and SAVE TO DISK
                bool isTemporaryFileNoImageCopy = true;
                // The flag is passed as true on this path, where the written file is only read
                // back and then deleted.
                PrjctSerial.Serialize(projectDoc, isTemporaryFileNoImageCopy);

                // The file is read back from disk because the serializer writes to a path instead
                // of returning the text. If it is missing, the catch below logs and rethrows.
                if (File.Exists(projectDoc) == false)
                {
                    throw new System.ArgumentException("Invalid Input XML Filename.");
                }

                infoMsg = "Read Contents of Input XML File into XML Doc String.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);
                
                // Read Contents of XML Doc
                sIn     = new StreamReader(projectDoc);
                // The whole file is read into one string, and the reader is closed right after so
                // the file is released before it is deleted below.
                xmlInputContents    = sIn.ReadToEnd();
                sIn.Close();

                // Delete File On Disk
                if (File.Exists(projectDoc) == true)
                {
                    // The existence check skips the delete if the file is already gone.
                    infoMsg = "Delete Input XML File.";
                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                        methodName, infoMsg);

                    File.Delete(projectDoc);
                }

                // Return XML Doc String
                return xmlInputContents;
            }
            catch (Exception ex)
            {
                infoMsg = String.Format(" *** Exception : {0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                // Pass the failure on to the caller
                throw;
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }

        /// <summary>
        /// Serialize Whatever Is Passed In - Still Serialize The Contents
        /// Of The Project Data Member
        /// </summary>
        /// <param name="projectDataModel"></param>
        /// <returns></returns>
        public String SerializeProjectModel
        (
            Projects.Project     projectDataModel    
        )
        {
            // Makes projectDataModel both the template's Prjct and the serializer's
            // ProjectFileInfo, then serializes through the parameterless overload; the replacement
            // remains after return, so later edits and serializations act on the passed model.
            const String    methodName = "SerializeProjectModel ... Signature 2 (Project projectDataModel)";
            String          infoMsg = null;
            String          xmlInputContents = String.Empty;

            try
            {
                infoMsg = String.Format("{0} entered", methodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                Prjct       = projectDataModel;
                PrjctSerial.ProjectFileInfo  = projectDataModel;

                xmlInputContents    = this.SerializeProjectModel();

                return xmlInputContents;
            }
            catch (Exception ex)
            {
                infoMsg = String.Format(" *** Exception : {0}", ex.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);

                throw;
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }
        }
        
        /// <summary/>
        public static VideoActionPrintProjectTemplate CopyFrom
        (
            VideoActionPrintProjectTemplate source
        )
        {
            // The constructor runs in full for the copy, so it gets its own context manager and
            // PIT resources, plus a new frame cache that is replaced by the source's below.
            VideoActionPrintProjectTemplate vapProjectTemplateObj = new VideoActionPrintProjectTemplate();

            // Shallow copy: PrintData, Prjct, PrjctSerial and the frame cache are the same objects
            // as the source's, so changes made through either template reach both. NumCopies and
            // UIFont are not copied, and a null source throws NullReferenceException here after
            // the new instance has been built.
            vapProjectTemplateObj.InputFolderLocProc   = source.InputFolderLocProc;
            vapProjectTemplateObj.PrintData            = source.PrintData;
            vapProjectTemplateObj.Prjct                = source.Prjct;
            vapProjectTemplateObj.PrjctSerial          = source.PrjctSerial;
            vapProjectTemplateObj.VideoFrameCacheObj   = source.VideoFrameCacheObj;

            return vapProjectTemplateObj;
        }

        /// <summary>
        /// Return Template Name Based On gridSize
        /// </summary>
        /// <param name="gridSize"></param>
        /// <returns></returns>
        public static String GetTemplateName
        (
            GridSizeEnum   gridSize
        )
        {
            const String    methodName = "GetTemplateName()";
            String          infoMsg    = String.Empty;
            // The 3x3 template is the default, returned when the grid size matches no case below.
            String          templateFile = "vapTemplate3x3.htm";
            
            try
            {
                infoMsg = "S T A R T";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    methodName, infoMsg);

                // Each known grid maps to the template whose name carries the same grid, e.g.
                // Grid_4x4 gives vapTemplate4x4.htm.
                switch (gridSize)
                {
                    case GridSizeEnum.Grid_2x2:
                        templateFile    = "vapTemplate2x2.htm";
                        break;

                    case GridSizeEnum.Grid_3x3:
                        templateFile    = "vapTemplate3x3.htm";
                        break;

                    case GridSizeEnum.Grid_4x4:
                        templateFile    = "vapTemplate4x4.htm";
                        break;

                    case GridSizeEnum.Grid_5x5:
                        templateFile    = "vapTemplate5x5.htm";
                        break;

                    default:
                        infoMsg    = String.Format("Un-Recognized Grid Size [{0}]",
                                        gridSize.ToString());
                        // This throw is caught just below, logged and turned into a return of the
                        // 3x3 default, so an unknown grid size never reaches the caller as an
                        // exception.
                        throw new System.Exception(infoMsg);
                }

            }
            catch(Exception ex)
            {
                infoMsg = String.Format(" *** Exception : {0}" + 
                                    "\nSetting Template Name to [{1}].",
                    ex.Message, 
                    templateFile);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME,
                    methodName, infoMsg);
            }
            finally
            {
                infoMsg = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    methodName, infoMsg);
            }

            // Returned after the finally, so the exit trace is written before the name goes back
            // to the caller.
            return templateFile;
        }
    }
}
