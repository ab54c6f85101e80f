using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery.Projects;
using IXVEVO.CUE.Gallery.PrintTab;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;

using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint {
    [ClassInterface(ClassInterfaceType.None),
    ComVisible(false)]

    public class IndexPrintController
    {

        #region Class Resources
        private const string CLASSNAME = "IndexPrintController";
        private const string _PrintExePluginName = "LayoutDraw.1";
        private static readonly string _TemplateLocation =
            new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager().GetPath(
                IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.ProjectsTemplatesDir);
        #endregion

        #region Class Data Objects
        /// <summary>
        /// Thumbnail collection containing all thumbnail instances created 
        /// based on the selected medium to create the index print.
        /// </summary>
        private ThumbnailCollection _AllThumbnails;

        /// <summary>
        /// Index print title.
        /// </summary>
        private string _Title;

        ///  <summary>
        ///  Object containing reference to the Print Services Component.
        ///  </summary>
        private IXVEVO.CUE.Printing.Subsystem.PrintServices _PrintServicesComponent;

        ///  <summary>
        ///  Object containing an array of index print data objects.
        ///  </summary>
        private IndexPageCache _PageCache;

        ///  <summary>
        ///  The current IXVEVO.CUE.Gallery.Projects.Project instance.
        ///  </summary>
        private IXVEVO.CUE.Gallery.Projects.Project _CurrentProject;

        ///  <summary>
        ///  String containing the current project xml string.
        ///  </summary>
        private string _InputXMLToPrintServices;
        #endregion

        /// <summary>
        /// Gets or Sets the Print Services Component object.
        /// </summary>
        public IXVEVO.CUE.Printing.Subsystem.PrintServices PrintServicesComponent
        {
            get
            {
                return _PrintServicesComponent;
            }
            set
            {
                _PrintServicesComponent = value;
            }
        }
        #region CTOR
        private MethodInvoker _MethodInvoker = null;
        private IAsyncResult _IAsyncResult = null;

        // Icon and place-holder images located in the templates directory
        private string _ImageIconURL = Path.Combine(_TemplateLocation, "mi-image.png");
        /// <summary>
        /// Icon and placeholder paths are fixed at construction from the templates directory.
        /// </summary>
        private string _AudioIconURL = Path.Combine(_TemplateLocation, "mi-playAudio.png");
        private string _MovieIconURL = Path.Combine(_TemplateLocation, "mi-playVideo.png");
        private string _TransparentURL = Path.Combine(_TemplateLocation, "empty_box.png");
        private string _ShadowURL = Path.Combine(_TemplateLocation, "black_box.png");

        private ResourceManager _MyResources =
            ResourcesFactory.Resources.StringResourceManager;
        private CultureInfo _InvariantCulture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Initializes a new instance and starts creating the
        /// print services component on a background thread.
        /// </summary>
        public IndexPrintController(ThumbnailCollection allThumbnails)
        {
            _AllThumbnails = allThumbnails;
            _Title = "";
            _PageCache = new IndexPageCache();

            // BeginInvoke on the delegate runs InstantiatePrintServices on a thread-pool thread.
            // Callers meet the result later through EndInvoke.
            _MethodInvoker = new MethodInvoker(this.InstantiatePrintServices);

            // print services component can be completed on background thread
            _IAsyncResult = _MethodInvoker.BeginInvoke(null, null);
        }
        #endregion CTOR

        /// <summary>
        /// Instantiates the print services component.
        /// </summary>
        public void InstantiatePrintServices()
        {
            _PrintServicesComponent = new PrintServices();
            _PrintServicesComponent.EndPrint +=
                new PrintServices.PrintEventHandler(_PrintServicesComponent_EndPrint);
        }

        #region Methods - Webviewer Only
        /// <summary>
        /// Clears the page cache.
        /// </summary>
        public void ClearPageCache()
        {
            // This empties the entries for every paper type, so the next request rebuilds its
            // pages. Errors are only traced and are not rethrown.
            int sz = 0;
            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered", "ClearPageCache");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "ClearPageCache", tmpStr);


                // Get size of array
                sz = _PageCache.IndexPageCacheArray.Length;

                // Iterate through array of print data objects
                for (int i = 0; i < sz; i++)
                {   // Set element to null
                    _PageCache.IndexPageCacheArray[i] = null;
                }
            }
            catch (Exception e)
            {
                tmpStr =
                    string.Format("Unable to Clear Page Cache!\n{0}", e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "ClearPageCache", tmpStr);
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "ClearPageCache");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "ClearPageCache", tmpStr);
            }
        }

        /// <summary>
        /// Creates the pages based upon the paper type 
        /// and number of thumbnails.
        /// </summary>
        /// <param name="printData">The print data.</param>
        private void CreatePages(IndexPrintData printData)
        {
            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered", "CreatePages");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "CreatePages", tmpStr);

                // PopulateProjects writes this title into the "textTitle" objects, and the cache
                // entries store it as well.
                _Title = printData.Title;

                tmpStr = "Creating " +
                    printData.PaperTypesObj.ToString() +
                    " size pages";
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                    CLASSNAME, "CreatePages", tmpStr);

                // This must be set before PopulateProjects runs, because that method reads the
                // per-page count to offset slot numbers on later pages.
                printData.NumThumbnailsPerPage =
                    IdxUtil.NumPerPage(printData.PaperTypesObj);

                PopulateProjects(printData);

            }
            catch (Exception e)
            {
                tmpStr =
                    string.Format("Unable to Creat Pages!\n{0}", e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "CreatePages", tmpStr);

                throw e;
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "CreatePages");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "CreatePages", tmpStr);
            }
        }

        /// <summary>
        /// Print Services Component "End Print" event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The System.Drawing.Printing.PrintEventArgs instance containing the event data.</param>
        private void _PrintServicesComponent_EndPrint(
            object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        ///  Creates an Serialized XML string representing the 
        ///  current project object.
        /// </summary>
        /// <param name="printData">The print data.</param>
        /// <returns>A string containing an Serialized XML representation of the project object.</returns>
        private string GetInputXmlDocString(IndexPrintData printData)
        {
            string tmpStr = string.Empty;
            IndexPageCacheData cachedPage = null;
            int cacheIndx = 0;

            #region Local Storage
            // Input Xml Document String
            string inputxmldoc = string.Empty;
            // Formats Index Print Template File Name - 3x5
            string tempNameIdx = string.Empty;
            // Full Path Index Print Template File Name - 3x5
            string tempFullNameIdx = string.Empty;
            #endregion
           
            try
            {
                tmpStr = string.Format("{0} entered", "GetInputXmlDocString");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "GetInputXmlDocString", tmpStr);

                // Return Index Page Cache element
                cachedPage = GetPageCacheDataObj(printData);

                if (cachedPage != null)
                {
                    _CurrentProject = cachedPage.IndexPrj;
                    inputxmldoc = cachedPage.InputXmlDoc;

                    // The cache holds one entry per paper type. It is rebuilt only when the
                    // page-number flag, the font or the title changes, and the title check is
                    // case-sensitive. Any other difference reuses the cached
                    // XML as it is.
                    if ((printData.PrintPageNumFlag != cachedPage.PageNumFlag) ||
                         !object.Equals(printData.FontObj, cachedPage.UIFont) ||
                         (string.Compare(printData.Title, cachedPage.Title,
                         false, CultureInfo.CurrentCulture)) != 0)
                    {
                        // This refills the cached project in place. Drawing objects are
                        // overwritten on the same pages, so the page count stays the one computed
                        // when the entry was first built.
                        CreatePages(printData);

                        inputxmldoc =
                            SerializeProjectObjectModel(_CurrentProject);

                        cachedPage.UIFont = printData.FontObj;
                        cachedPage.IndexPrj = _CurrentProject;
                        cachedPage.InputXmlDoc = inputxmldoc;
                        cachedPage.NumThumbnailsPerPage =
                            printData.NumThumbnailsPerPage;
                        cachedPage.PageNumFlag = printData.PrintPageNumFlag;
                        cachedPage.PaperTypesObj = printData.PaperTypesObj;
                        cachedPage.SupportsTitle =
                            IndexPageCache.SupportsTitle(printData.PaperTypesObj);
                        cachedPage.Title = _Title;
                        cachedPage.TitleFlag = printData.TitleFlag;

                        cacheIndx =
                            IndexPageCache.GetIndexPageCacheIndex(
                                cachedPage.PaperTypesObj);
                        _PageCache.IndexPageCacheArray[cacheIndx] = cachedPage;

                        return cachedPage.InputXmlDoc;
                    }
                    else
                    {
                        return cachedPage.InputXmlDoc;
                    }
                }
                else
                {

                    // On a cache miss a fresh project is built for this paper type. The result is
                    // stored back into the cache below.
                    _CurrentProject =
                        new IXVEVO.CUE.Gallery.Projects.Project();

                    printData.NumThumbnailsPerPage =
                        IdxUtil.NumPerPage(printData.PaperTypesObj);

                    // ****  VERY IMPORTANT ****
                    // choose the appropriate idx template file name
                    // based on which size is passed into this function
                    // This controls the number of thumbnails per page!
                    tempNameIdx =
                        IdxUtil.GetTemplateFileName(printData.PaperTypesObj);

                    tempFullNameIdx =
                        string.Format("{0}/{1}", _TemplateLocation, tempNameIdx);

                    // One template page is added per started group of NumThumbnailsPerPage
                    // thumbnails, which rounds up. For example, 25 thumbnails at 12 per page give
                    // 3 pages. An empty collection adds no pages.
                    for (int i = 0; i < _AllThumbnails.Count; i +=
                        printData.NumThumbnailsPerPage)
                    {
                        _CurrentProject.AddPages(tempFullNameIdx);
                    }

                    // This must run after the pages are added, because PopulateProjects walks the
                    // pages that exist in _CurrentProject.
                    CreatePages(printData);

                    inputxmldoc = SerializeProjectObjectModel(_CurrentProject);

                    // Create new data object
                    cachedPage = new IndexPageCacheData();

                    cachedPage.UIFont = printData.FontObj;
                    cachedPage.IndexPrj = _CurrentProject;
                    cachedPage.InputXmlDoc = inputxmldoc;
                    cachedPage.NumThumbnailsPerPage =
                        printData.NumThumbnailsPerPage;
                    cachedPage.PageNumFlag = printData.PrintPageNumFlag;
                    cachedPage.PaperTypesObj = printData.PaperTypesObj;
                    cachedPage.SupportsTitle =
                        IndexPageCache.SupportsTitle(printData.PaperTypesObj);
                    cachedPage.Title = _Title;
                    cachedPage.TitleFlag = printData.TitleFlag;

                    // Add Index Print Data Object to Page Cache array
                    cacheIndx =
                        IndexPageCache.GetIndexPageCacheIndex(
                            cachedPage.PaperTypesObj);
                    _PageCache.IndexPageCacheArray[cacheIndx] = cachedPage;

                    return inputxmldoc;
                }
            }
            catch (Exception e)
            {
                tmpStr = "Error in IndexPrintController.GetInputXmlDocString().\n" +
                         "tempfile: " + IdxUtil.TempFile + "\n" +
                         "tempDir: " + IdxUtil.TempDir + "\n" +
                         "exception: " + e.ToString();
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "GetInputXmlDocString", tmpStr);

                // The original exception is replaced here. Its details survive only in the trace
                // message written above.
                throw (new ApplicationException(
                    "Could not serialize the current project to string"));
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "GetInputXmlDocString");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "GetInputXmlDocString", tmpStr);
            }
        }

        /// <summary>
        /// Gets the Index Print Cache Data Object based upon 
        /// an approved Print Data Object.
        /// </summary>
        /// <param name="printData">The print data.</param>
        /// <returns></returns>
        public IndexPageCacheData GetPageCacheDataObj(IndexPrintData printData)
        {
            int cacheIndx = 0;

            // Container for Index Print Controller Data Object
            IndexPageCacheData cachedPage = null;

            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered", "GetInputXmlDocString");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "GetInputXmlDocString", tmpStr);


                cacheIndx = IndexPageCache.GetIndexPageCacheIndex(
                   printData.PaperTypesObj);

                // Get Index Print Controller Data Object from Page Cache
                cachedPage = _PageCache.IndexPageCacheArray[cacheIndx];

                return cachedPage;
            }
            catch (Exception e)
            {
                tmpStr = string.Format
                 ("Unable to get Index Page Cache data object.\n\n{0}",
                  e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "GetInputXmlDocString", tmpStr);

                // Any failure is reported as null, which callers treat the same as a cache miss.
                return null;
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "GetInputXmlDocString");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "GetInputXmlDocString", tmpStr);
            }
        }
 
        /// <summary>
        ///  Gets a string representation of an xml doc.
        /// </summary>
        /// <param name="printData">The print data.</param>
        /// <returns>A string containing an xml document.</returns>
        public string GetPageLayoutDocString(IndexPrintData printData)
        {
            // A string containing an xml document.
            string pgLayoutStr = string.Empty;
            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered", "GetPageLayoutDocString");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "GetPageLayoutDocString", tmpStr);

                _InputXMLToPrintServices = GetInputXmlDocString(printData);

                // if object is null need to wait for thread to join
                if (_PrintServicesComponent == null)
                {
                    // The print services component is created on a background thread started in
                    // the constructor. EndInvoke blocks until that work finishes, and it rethrows
                    // any exception thrown there.
                    _MethodInvoker.EndInvoke(_IAsyncResult);
                }

                // The component builds the page layout from the project XML. The layout is read
                // back from PrintJobDataObj.
                _PrintServicesComponent.PrepareImagesDocument(
                    _InputXMLToPrintServices, printData.PrintDocObj);

                pgLayoutStr =
                    _PrintServicesComponent.PrintJobDataObj.XmlPageLayout;

                return pgLayoutStr;
            }
            catch (Exception e)
            {
                tmpStr =
                    string.Format("Unable to Get Page Layout Document String!\n{0}",
                      e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "GetPageLayoutDocString", tmpStr);

                throw e;
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "GetPageLayoutDocString");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "GetPageLayoutDocString", tmpStr);
            }

        }

        /// <summary>
        ///  Gets the thumbnail index within the class's thumbnail collection.
        /// </summary>
        /// <param name="assetPathName">Image URL of asset thumbnail.</param>
        /// <returns>Integer representing the index of the element.</returns>
        private int GetThumbnailIndex(string assetPathName)
        {
            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered", "GetThumbnailIndex");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "GetThumbnailIndex", tmpStr);

                // Iterate thru the collection of
                // thumbnails for this app.
                for (int i = 0; i < _AllThumbnails.Count; i++)
                {   // Test for actual asset owned by the thumbnail
                    // If true return the index
                    if (string.Compare(_AllThumbnails[i].ImageURL, assetPathName,
                        true, CultureInfo.CurrentCulture) == 0)
                    {
                        return i;
                    }
                }// End For

                return -1;
            }
            catch (Exception e)
            {
                tmpStr =
                    string.Format(" *** Exception : Unable to Get Thumbnail Index!\n{0}", e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "GetThumbnailIndex", tmpStr);

                return -1;
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "GetThumbnailIndex");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "GetThumbnailIndex", tmpStr);
            }
        }// End Method

        /// <summary>
        /// Modifies and Gets Selected Asset.
        /// </summary>
        /// <param name="assetPathName">Image URL of asset thumbnail.</param>
        /// <param name="printData">The print data.</param>
        /// <returns>Integer representing the index to the new one page after the selected thumbnail is moved to 1st pos</returns>
        public int ModifyGetSelectedAsset(string assetPathName, IndexPrintData printData)
        {
            int retVal = -1;
            int numThumbsPerPage = 1;
            int thmbIndex = -1;
            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered", "ModifyGetSelectedAsset");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "ModifyGetSelectedAsset", tmpStr);

                // -1 means no thumbnail matched the path. The match ignores case.
                thmbIndex = GetThumbnailIndex(assetPathName);

                if (thmbIndex < 0)
                {
                    // negative one returned ... is passed on
                    // to the calling method!
                    return -1;
                }
                numThumbsPerPage = printData.NumThumbnailsPerPage;

                // This gives a zero-based page index. For example, thumbnail 14 at 12 per page
                // falls on page 1. If the per-page count is zero, the division throws, and the
                // catch below turns that into -1.
                retVal = thmbIndex / numThumbsPerPage;

                return retVal;
            }
            catch (Exception e)
            {
                tmpStr =
                    string.Format(" *** Exception : Unable to Get Selected Asset!\n{0}", e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "ModifyGetSelectedAsset", tmpStr);

                return -1;
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "ModifyGetSelectedAsset");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "ModifyGetSelectedAsset", tmpStr);
            }
        }

        /// <summary>
        /// Updates the Title and Captions of a single page 
        /// and it's corresponding project.
        /// </summary>
        /// <param name="printData">The print data.</param>
        public void ModifyTitleAndCaptions(IndexPrintData printData)
        {
            // Container for Index Print Controller Data Object
            IndexPageCacheData cachedPage = null;
            int cacheIndx = 0;

            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered",
                    "ModifyTitleAndCaptions");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "ModifyTitleAndCaptions", tmpStr);

                tmpStr = "Get Page Cache Data Object";
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                    CLASSNAME, "ModifyTitleAndCaptions", tmpStr);

                cachedPage = GetPageCacheDataObj(printData);

                tmpStr = "Determine if Page Is In Cache";
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                    CLASSNAME, "ModifyTitleAndCaptions", tmpStr);

                if (cachedPage == null)
                {
                    tmpStr = "Page Object Is NOT In the Cache ... Throw Exception";
                    IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                        CLASSNAME, "ModifyTitleAndCaptions", tmpStr);

                    // This method has no catch block, so this exception reaches the caller after
                    // the exit trace is written.
                    throw (new System.Exception("Index Page Cache Data Object NOT in Cache!"));
                }

                tmpStr = "Invoke IndexPageCache Method";
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                    CLASSNAME, "ModifyTitleAndCaptions", tmpStr);

                // This updates the cached entry for the current paper type in place. The entry is
                // then written back to the same slot.
                _PageCache.ModifyTitleAndCaptions(cachedPage, printData);

                tmpStr = "Get Page Cache Array Index";
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                    CLASSNAME, "ModifyTitleAndCaptions", tmpStr);

                cacheIndx = IndexPageCache.GetIndexPageCacheIndex(
                    printData.PaperTypesObj);

                tmpStr = "Update Page Cache Array";
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                    CLASSNAME, "ModifyTitleAndCaptions", tmpStr);

                _PageCache.IndexPageCacheArray[cacheIndx] = cachedPage;

                tmpStr = "Assign Design Surface Collection Object";
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                    CLASSNAME, "ModifyTitleAndCaptions", tmpStr);

                _PageCache.IndexPageCacheArray[cacheIndx].DesignSurfaces =
                    cachedPage.DesignSurfaces;
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "ModifyTitleAndCaptions");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "ModifyTitleAndCaptions", tmpStr);
            }
        }

        /// <summary>
        /// Creates a project model for each print page achieved by 
        /// populating the collection of projects with a collection 
        /// of project paths.
        /// </summary>
        /// <param name="printData">The print data.</param>
        private void PopulateProjects(IndexPrintData printData)
        {
            // text shown in the page number text box when
            // page numbers are not printed
            string emptyStr = "";

            int totalPerPage = printData.NumThumbnailsPerPage;

            System.Drawing.Font fontObj = printData.FontObj;

            // threadmanager status text
            string tmpStr = string.Empty;

            try
            {
                // threadmanager enter
                tmpStr = string.Format("{0} entered", "PopulateProjects");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "PopulateProjects", tmpStr);

                #region For Loop
                // Only the first logical page of each physical page is filled. Page index i drives
                // both the thumbnail offset and the printed page number.
                for (int i = 0; i < _CurrentProject.PhysicalPageCollection.Count; i++)
                {
                    for (int j = 0; j < _CurrentProject.PhysicalPageCollection[i]
                        .LogicalPages[0].DrawingObjects.Count; j++)
                    {
                        // create temp string variable to hold the class id string
                        string tempStr = "";

                        // create instance of drawing object
                        IXVEVO.CUE.Gallery.Projects.DrawingObject drwObj =
                            (IXVEVO.CUE.Gallery.Projects.DrawingObject)_CurrentProject.
                            PhysicalPageCollection[i].LogicalPages[0].DrawingObjects[j];

                        // assin temp to the   string - class id of the drawing object
                        tempStr = drwObj.Id;

                        // if the drawing object is a TextElement and
                        // TextId equals "textTitle"
                        if (string.Compare(tempStr, "textTitle", true, _InvariantCulture) == 0)
                        {
                            // pass the title text to the XMLdoc
                            drwObj.TextFirstLine = _Title;
                            drwObj.TextFontFamily.Clear();
                            drwObj.TextFontFamily.Add(fontObj.Name);
                            drwObj.HPPageType =
                                IXVEVO.CUE.Gallery.Projects.HPType.TextStatic;
                        }
                        else if (string.Compare(tempStr, "pageNumber", true, _InvariantCulture) == 0)
                        {
                            // page number check box is checked
                            // pass down the page number text with auto incr
                            if (printData.PrintPageNumFlag)
                            {
                                // Page numbers are 1-based. The resource string is expected to
                                // hold a {0} placeholder for the number.
                                drwObj.TextFirstLine =
                                    string.Format(_MyResources.GetString("PageNumber"), i + 1);
                            }
                            else
                            {   // if false pass in empty string 
                                drwObj.TextFirstLine = emptyStr;
                            }
                            drwObj.TextFontFamily.Clear();
                            drwObj.TextFontFamily.Add(fontObj.Name);
                            drwObj.HPPageType =
                                IXVEVO.CUE.Gallery.Projects.HPType.TextStatic;
                        }
                        // check the beginning of the ID string is equal to "image"
                        // NOTE: the id's of the drawing objects are from the layout template files
                        else if (tempStr.StartsWith("image"))
                        {
                            if (tempStr.EndsWith("shadow"))
                            {
                                // Image ids carry a 5-character "image" prefix and a 6-character
                                // "shadow" suffix, so the slot number is whatever lies between
                                // them. For example, "image3shadow" has length 12, which gives 12
                                // - 11 = 1 digit, "3".
                                int numDigits = tempStr.Length - 11;
                                string intStr = tempStr.Substring(5, numDigits);

                                int incr = Convert.ToInt32(intStr, _InvariantCulture);
                                // Modify for multiple pages
                                int arrIndx = incr - 1 + (totalPerPage * i);

                                // A shadow box appears only under slots that receive a thumbnail.
                                // Slots past the end of the collection on the last page get the
                                // transparent box instead.
                                if (arrIndx < _AllThumbnails.Count)
                                {
                                    // inserts the place-holder (transparent box -> drop shadow) and image
                                    drwObj.ImageSource = _ShadowURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else
                                {
                                    drwObj.ImageSource = _TransparentURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                            }
                            else
                            {   // Acquire the integer that sequentially increments 
                                // the image objects via from the temp string!
                                int numDigits = tempStr.Length - 5;
                                string intStr = tempStr.Substring(5, numDigits);

                                int incr = Convert.ToInt32(intStr, _InvariantCulture);
                                // Modify for multiple pages
                                int arrIndx = incr - 1 + (totalPerPage * i);

                                if (arrIndx < _AllThumbnails.Count)
                                {
                                    drwObj.ImageSource = _AllThumbnails[arrIndx].ImageURL;
                                    drwObj.AutoRotate = true;
                                    drwObj.HPPageType = HPType.PhotoThumbnail;
                                }
                                else // Used when there are fewer thumbnails
                                     // than image slots on the page
                                {
                                    drwObj.ImageSource = _TransparentURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                            }
                        }
                        else if (tempStr.StartsWith("icon"))
                        {
                            // The character after "icon" selects which of the two icon sets this
                            // object belongs to. The slot number starts after the sixth character
                            // in both sets.
                            if (tempStr[4] == '1')
                            {
                                // Acquire the integer that sequentially 
                                // increments the image objects!
                                int numDigits = tempStr.Length - 6;
                                string intStr = tempStr.Substring(6, numDigits);

                                int incr = Convert.ToInt32(intStr, _InvariantCulture);
                                // Modify for multiple pages
                                int arrIndx = incr - 1 + (totalPerPage * i);

                                if (arrIndx >= _AllThumbnails.Count)
                                {
                                    drwObj.ImageSource = _TransparentURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else if (_AllThumbnails[arrIndx].HasSound &&
                                    _AllThumbnails[arrIndx].IsMovie)
                                {
                                    drwObj.ImageSource = _MovieIconURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else if (_AllThumbnails[arrIndx].HasSound &&
                                    !_AllThumbnails[arrIndx].IsMovie)
                                {
                                    drwObj.ImageSource = _ImageIconURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else if (_AllThumbnails[arrIndx].IsMovie &&
                                    !_AllThumbnails[arrIndx].HasSound)
                                {
                                    drwObj.ImageSource = _TransparentURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else
                                {
                                    drwObj.ImageSource = _TransparentURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                            }
                            else
                            {
                                // Acquire the integer that sequentially 
                                // increments the icon objects!
                                int numDigits = tempStr.Length - 6;
                                string intStr = tempStr.Substring(6, numDigits);

                                int incr = Convert.ToInt32(intStr, _InvariantCulture);
                                // Modify for multiple pages
                                int arrIndx = incr - 1 + (totalPerPage * i);

                                if (arrIndx >= _AllThumbnails.Count)
                                {
                                    drwObj.ImageSource = _TransparentURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else if (_AllThumbnails[arrIndx].HasSound &&
                                    _AllThumbnails[arrIndx].IsMovie)
                                {
                                    drwObj.ImageSource = _AudioIconURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else if (_AllThumbnails[arrIndx].HasSound &&
                                    !_AllThumbnails[arrIndx].IsMovie)
                                {
                                    drwObj.ImageSource = _AudioIconURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else if (_AllThumbnails[arrIndx].IsMovie &&
                                    !_AllThumbnails[arrIndx].HasSound)
                                {
                                    drwObj.ImageSource = _MovieIconURL;
                                    drwObj.HPPageType = HPType.PhotoDecoration;
                                }
                                else
                                {
                                    drwObj.ImageSource = _TransparentURL;
                                    drwObj.HPPageType =
                                        IXVEVO.CUE.Gallery.Projects.HPType.PhotoDecoration;
                                }
                            }
                        }
                        else
                        {
                            // Drawing objects with an unrecognised id are only logged. They keep
                            // whatever the template gave them.
                            tmpStr = "Undefined drawing object in template file - id: " + drwObj.Id;
                            IndexPrintTrace.TraceMsg(Tracing.GetTrace().Warning,
                                CLASSNAME, "PopulateProjects", tmpStr);
                        }
                    } // End inner For Loop
                }// End outer For Loop
                #endregion
            }
            catch (Exception e)
            {
                tmpStr = string.Format("Unable to Populate Projects!\n{0}", e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "PopulateProjects", tmpStr);

                throw (e);
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "PopulateProjects");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "PopulateProjects", tmpStr);
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Creates a xml string and passes it to 
        /// the print services component for printing.
        /// </summary>
        /// <param name="printData">The print data.</param>
        public void Print(IndexPrintData printData)
        {
            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered", "Print");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "Print", tmpStr);

                _InputXMLToPrintServices = GetInputXmlDocString(printData);

                // if object is null need to wait for thread to join
                if (_PrintServicesComponent == null)
                {
                    // The component may still be under construction on the background thread.
                    // EndInvoke waits for it before it is used.
                    _MethodInvoker.EndInvoke(_IAsyncResult);
                }

                _PrintServicesComponent.PrepareImagesDocument(
                    _InputXMLToPrintServices, printData.PrintDocObj);

                // Use print exe for index printing
                _PrintServicesComponent.PrintImagesDocument(
                    _PrintExePluginName, true);
            }
            catch (Exception e)
            {
                tmpStr = string.Format("Unable to Print Document!\n{0}", e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "Print", tmpStr);

                throw e;
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "Print");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "Print", tmpStr);
            }
        }


        /// <summary>
        ///  Prints the active preview control.
        /// </summary>
        /// <param name="pageLayoutDoc">The page layout doc.</param>
        /// <param name="customPages">The custom pages.</param>
        public void PrintActivePreviewControl(
            string pageLayoutDoc, int[] customPages)
        {
            bool showProgress = true;

            string tmpStr = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered",
                    "PrintActivePreviewControl");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "PrintActivePreviewControl", tmpStr);

                // The given layout replaces the one held by the component. Only the listed custom
                // pages are then printed.
                if (_PrintServicesComponent == null)
                {
                    _MethodInvoker.EndInvoke(_IAsyncResult);
                }
                PrintServicesComponent.PrintJobDataObj.XmlPageLayout =
                    pageLayoutDoc;

                PrintServicesComponent.PrintImagesDocument(
                   _PrintExePluginName, showProgress, customPages);
            }
            catch (Exception e)
            {
                tmpStr = string.Format("Unable to Print Active Preview Control Content!\n{0}",
                    e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "PrintActivePreviewControl", tmpStr);

                throw e;
            }
            finally
            {
                tmpStr = string.Format("{0} exited", "PrintActivePreviewControl");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "PrintActivePreviewControl", tmpStr);
            }
        }

        /// <summary>
        ///  Serializes the given project object into a string.
        /// </summary>
        /// <param name="prjt">The current project.</param>
        /// <returns>A xml string representation of the project.</returns>
        private string SerializeProjectObjectModel(Project prjt)
        {
            // Serialize the project to a temp file 
            // then read that file into a string
            string tmpStr = string.Empty;
            ProjectSerializer svr = null;

            StreamReader reader = null;
            // A string containing the xml document representation
            // of the current project.
            string strFile = string.Empty;

            try
            {
                tmpStr = string.Format("{0} entered",
                    "SerializeProjectObjectModel");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, "SerializeProjectObjectModel", tmpStr);

                svr = new ProjectSerializer(prjt);

                // This sets the layout plug-in name recorded in the serialized project.
                svr.ProjectFileInfo.HpLayoutPlugInName = "Project.1";

                // The project is serialized to a shared temp file and read back. That makes this
                // the only place the XML string is produced.
                svr.Serialize(IdxUtil.TempFile, true);

                reader = new StreamReader(IdxUtil.TempFile);
                // create and sets the input xml string 
                // to the current project arguments
                strFile = reader.ReadToEnd();

                // An empty file is treated as a failure. It is rethrown below as an
                // ApplicationException.
                if (strFile.Length < 1)
                {
                    throw new NullReferenceException("Input XML Document String is EmptyAssetListException");
                }

                return strFile;
            }
            catch (Exception e)
            {
                tmpStr = string.Format("***** Exception: \n {0}", e.Message);
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
                    CLASSNAME, "SerializeProjectObjectModel", tmpStr);

                throw new ApplicationException(
                    "Could not serialize the current project to string");
            }
            finally
            {

                // The reader is closed whether reading succeeded or not, so the temp file is not
                // left open.
                if (!(reader == null))
                    reader.Close();

                tmpStr = string.Format("{0} exited", "SerializeProjectObjectModel");
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, "SerializeProjectObjectModel", tmpStr);
            }
        }
        #endregion

    }
}
