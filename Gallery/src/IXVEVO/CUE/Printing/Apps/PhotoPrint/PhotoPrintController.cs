/*
 * Builds print layouts for photo packages and sends them to print: for the chosen package, a
 * project is made with one template page per image, each image is placed in its page's image
 * frames, and the project is serialized to XML through a per-process temp file. That XML goes to a
 * PrintServices component, which returns a page layout document; on a fresh build the crop, date
 * and auto-adjust options are applied to that layout and the result replaces the cached XML, so
 * later requests for the package reuse it as it is. The PrintServices component is created on a
 * worker thread by the constructor, and every method that uses it first waits for that work when
 * the field is still null. A per-package cache array is shared by the build, update, clear and
 * remove methods. PhotoUtil supplies the temp paths, the template file for each region and
 * package, the template region, and the mapping between paper types and page dimensions.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Gallery.Projects;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Utilities.WorldPhoto;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
    /// <summary>
    /// Enables the page layout(s) plugin to communicate 
    /// with IXVEVO Print Resources 
    /// (i.e., plugin interfaces, Visual Layout).
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class PhotoPrintController
    {
        #region constants     
     
        /// <summary>
        /// Class name passed to every trace call made by this class.
        /// </summary>
        const string CLASSNAME = "PhotoPrintController";
        /// <summary>
        /// Plug-in name passed to PrintImagesDocument whenever a job is actually printed.
        /// </summary>
        const string _PrintExePluginName = "LayoutDraw.1";
        /// <summary>
        /// Stamped as the layout's plug-in name before a layout is printed or cached, so the stored
        /// document is handed on as a finished layout rather than rebuilt.
        /// </summary>
        const string _PassThroughPlugInName = "PassThru.1";
        /// <summary>
        /// Resolved once, when the type is first used; GetInputXmlDocString joins it to a template
        /// file name with "/".
        /// </summary>
        static readonly string _TemplateLocation = new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager().GetPath(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.ProjectsTemplatesDir);
        #endregion constants

        #region data members

        /// <summary>
        /// US only until the constructor replaces it with the region read by
        /// PhotoUtil.GetTemplateRegion.
        /// </summary>
        TemplateRegion _TemplateRegion = TemplateRegion.US;
        /// <summary>
        /// Image list whose count sets the number of project pages; PopulateProjects gives page i
        /// the image at index i.
        /// </summary>
        VirtualImageCollection _AllImages;
        /// <summary>
        /// Null until InstantiatePrintServices has run on the worker thread started by the
        /// constructor.
        /// </summary>
        PrintServices _PrintServicesComponent;
        /// <summary>
        /// Delegate and async handle of that worker call; EndInvoke on them blocks until the
        /// component exists.
        /// </summary>
        MethodInvoker _MethodInvoker = null;
        IAsyncResult _IAsyncResult = null;
        /// <summary>
        /// One slot per package, filled by GetInputXmlDocString and emptied by the Clear methods.
        /// </summary>
        private PhotoPageCache _PageCache;
        /// <summary>
        /// Project being built or taken from the cache; GetInputXmlDocString must set it before
        /// PopulateProjects reads it.
        /// </summary>
        IXVEVO.CUE.Gallery.Projects.Project _CurrentProject;
        System.Resources.ResourceManager _MyResources = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory.Resources.StringResourceManager;
        System.Globalization.CultureInfo _InvariantCulture = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Input XML last handed to PrepareImagesDocument by GetPageLayoutDocString.
        /// </summary>
        string _InputXMLToPrintServices;
        #endregion data members

        #region properties


        /// <summary>
        /// Returns the raw field, so it can be null while the worker call started by the
        /// constructor is still running.
        /// </summary>
        public PrintServices PrintServicesComponent
        {
            get{ return _PrintServicesComponent; }
            set { _PrintServicesComponent = value; }
        }

        /// <summary>
        /// Read-only; fixed by the constructor for the life of the controller.
        /// </summary>
        public TemplateRegion TemplateRegion //  photo
        {
            get{return _TemplateRegion;}
        }
        #endregion properties

        #region public methods
        #region Photo Print
        // Photo Print
        public PhotoPrintController(VirtualImageCollection allImages)
        {			
            // The images are kept by reference, and the cache starts empty for every package.
            _AllImages = allImages;
            _PageCache = new PhotoPageCache();
            _TemplateRegion = PhotoUtil.GetTemplateRegion();//  photo

            // PrintServices is built on a thread-pool thread through the delegate's BeginInvoke,
            // so the constructor returns without waiting; later callers wait with EndInvoke only
            // when the field is still null.
            _MethodInvoker = new MethodInvoker(InstantiatePrintServices);
            _IAsyncResult = _MethodInvoker.BeginInvoke(null, null);			
        }

        /// <summary>
        /// Runs on the worker thread, creates the component and attaches the empty EndPrint
        /// handler; calling it again replaces the component.
        /// </summary>
        public void InstantiatePrintServices()
        {
            _PrintServicesComponent = new PrintServices();            
            _PrintServicesComponent.EndPrint += new PrintServices.PrintEventHandler(_PrintServicesComponent_EndPrint);	
        }


        /// <summary>
        /// Applies the options by a round trip: the layout XML is deserialized, optionally
        /// auto-enhanced, loaded into an ActivePreviewControl, its linked images are changed, and
        /// the control is turned back into a layout document. With crop off and no date, the result
        /// is just the round-tripped document.
        /// </summary>
        public string ApplyMoreOptionsData(string pageLayoutDoc, IXVEVO.CUE.Printing.Subsystem.MoreOptionsData options, AutoEnhanceUtil autoEnhUtil) 
	    {
            PageLayoutToActivePreview pageLayoutToActivePreviewUtil = new PageLayoutToActivePreview();
            ActivePreviewToPageLayout activePreviewToPageLayoutUtil = new ActivePreviewToPageLayout();
            IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout untransformedPageLayout 
                = IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.DeSerialize(pageLayoutDoc);
            ActivePreviewControl activePreviewControl;
            LinkedImageGraphic imageGraphic = null;
            if (options.AutoAdjust)
            {
                // Runs on the deserialized model before it is serialized again below, so only
                // changes it makes to that model in place reach the preview.
                autoEnhUtil.GetAutoEnhancedVersionsWithoutUI(untransformedPageLayout);
            }

            activePreviewControl = pageLayoutToActivePreviewUtil.
                CreateAndPopulateActivePreview(IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.
                                        Serialize(untransformedPageLayout));

            DesignSurfaceCollection designSurfaces = activePreviewControl.DesignSurfaces;

            #region crop and date stamp
            // The surfaces are walked only when cropping or the date stamp was asked for; every
            // drawing object on every surface is looked at.
            if (options.CropSetting == CropEnum.CropImagesToFitPage || options.PrintDate == true)
            {
                for (int pCounter = 0; pCounter < designSurfaces.Count; pCounter++)
                {
                    for (int dObjCounter = 0; dObjCounter < designSurfaces[pCounter].DrawingObjects.Count; dObjCounter++)
                    {
                        imageGraphic = designSurfaces[pCounter].DrawingObjects[dObjCounter] as LinkedImageGraphic;
                        // Drawing objects other than linked images, such as text, are left as they are.
                        if (imageGraphic == null)
                            continue;

                        #region crop
                        // With cropping on, images fill their frames and have their rotation
                        // reset. The date stamp is set as well when it was asked for.
                        if (options.CropSetting == CropEnum.CropImagesToFitPage)
                        {
                           imageGraphic.InitialImageCropOption = InitialImageCropOption.CropToFit;
                            imageGraphic.SetImagePathRotation(imageGraphic.ImagePath,
                            RotateType.RotateNone); 
                        }
                        #endregion
                        // Uses an "as" cast, so each linked image here is expected to be a
                        // PhotoImageGraphic; for any other kind the cast gives null and the call
                        // throws.
                        if (options.PrintDate == true)
                        {
                            (imageGraphic as PhotoImageGraphic).SetDateStampEnabled(options.PrintDate);
                        }
                    }
                }
            }
            #endregion crop and date stamp

            // Read back from the changed preview, so crop, rotation and date settings are now in
            // the returned document.
            pageLayoutDoc = activePreviewToPageLayoutUtil.CreatePageLayoutDoc(activePreviewControl);
            return pageLayoutDoc;
        }
        /// <summary>
        /// Empties every package slot, so the next GetInputXmlDocString call for any package
        /// rebuilds from its template. Errors are traced and swallowed.
        /// </summary>
        public void ClearAllPageCacheData()
        {
            string errMsg = string.Empty;
            try
            {
                errMsg = string.Format("{0} entered","ClearAllPageCacheData");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "ClearAllPageCacheData", errMsg);

                // Slots are nulled rather than the array replaced, so its length and indexing stay
                // the same.
                for(int i = 0; i < _PageCache.PhotoPageCacheArray.Length; i++)
                {
                    _PageCache.PhotoPageCacheArray[i] = null;
                }               
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Unable to get Index Page Cache data object.\n\n{0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "ClearAllPageCacheData", errMsg);                    
                return;
            }
            finally
            {
                errMsg = string.Format("{0} exited", "ClearAllPageCacheData");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "ClearAllPageCacheData", errMsg);
            }
        }

        /// <summary>
        /// Empties the one slot for the package in printData. Returns false when the package has no
        /// slot or the lookup throws, true otherwise.
        /// </summary>
        public bool ClearPageCacheDataObj(PhotoPrintData printData)
        {
            int index = 0;
            bool returnValue = true;
            string errMsg = string.Empty;
            try
            {
                errMsg = string.Format("{0} entered", "ClearPageCacheDataObj");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "ClearPageCacheDataObj", errMsg);

                index = PhotoPageCache.GetPhotoPageCacheIndex(
                                                printData.PackageSelectionOption);
                // A negative index means the package has no slot: nothing is cleared and false is
                // returned.
                if(index >= 0)
                {
                    _PageCache.PhotoPageCacheArray[index] = null;
                }
                else
                {
                    returnValue = false;
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Unable to get Index Page Cache data object.\n\n{0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "ClearPageCacheDataObj", errMsg);
                return false;
            }
            finally
            {
                errMsg = string.Format("{0} exited", "ClearPageCacheDataObj");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "ClearPageCacheDataObj", errMsg);
            }
        }

        /// <summary>
        /// Fills the current project's image frames through PopulateProjects, tracing entry and
        /// exit; any error is traced and thrown again to the caller.
        /// </summary>
        private void CreatePages(PhotoPrintData printData)
        {
            string errMsg = string.Empty;
            try
            {
                errMsg = string.Format("{0} entered","CreatePages");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "CreatePages", errMsg);

                PopulateProjects(printData);               
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Unable to Creat Pages!\n{0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "CreatePages", errMsg);                
                throw ex;
            }
            finally
            {
                errMsg = string.Format("{0} exited", "CreatePages");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, 
                                "CreatePages", errMsg);                
            }
        }


        /// <summary>
        /// Returns the input XML for the package and reports through the out flag whether it came
        /// from the cache. On a miss it builds and caches a new project: three images with
        /// PACKAGE_2 in the US region add "PPLetterTpl2.htm" three times, fill each page with its
        /// image, serialize, and store the result in the package's slot. Any failure is rethrown as
        /// ApplicationException.
        /// </summary>
        private string GetInputXmlDocString(PhotoPrintData printData, out bool xmlDocStrFoundInCache)
        {
            PhotoPageCacheData cacheData = null;
            int index = 0;
            string inputXmlDoc = string.Empty;
            string templateFileName = string.Empty;
            string templateFullFileName = string.Empty;

            string errMsg = string.Empty;

            try
            {     
                errMsg = string.Format("{0} entered", "GetInputXmlDocString");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "GetInputXmlDocString", errMsg);

                // GetPageCacheDataObj returns null both for an empty slot and for a failed lookup,
                // so either case falls through to a rebuild.
                cacheData = GetPageCacheDataObj(printData);
                if (cacheData != null)
                {
                    // A cache hit also restores the cached project as the current one, so later
                    // work sees the project that matches the returned XML.
                    _CurrentProject = cacheData.PhotoPrj;
                    inputXmlDoc = cacheData.InputXmlDoc;  
                    xmlDocStrFoundInCache = true;
                    return cacheData.InputXmlDoc;
                }                

                // Replaced before CreatePages, since PopulateProjects reads the project through
                // this field.
                _CurrentProject = new Project();
                xmlDocStrFoundInCache = false;
                templateFileName = PhotoUtil.GetTemplateFileName(
                                    printData.PackageSelectionOption,_TemplateRegion);

                // An unknown region yields an empty file name, and then the path ends in "/".
                templateFullFileName = _TemplateLocation + "/" + templateFileName;
                
                
                #region @ adding pages and sending it to print for every photo added
                int ii;
                // One template page per image; with no images the project has no pages and
                // PopulateProjects does nothing.
                for (ii = 0; ii < _AllImages.Count; ii++)
                { 
                    _CurrentProject.AddPages(templateFullFileName);
                }
                #endregion
                // Must follow AddPages, because PopulateProjects fills page i with image i.
                CreatePages(printData);
                inputXmlDoc = SerializeProjectObjectModel(_CurrentProject);
                cacheData = new PhotoPageCacheData();
                cacheData.PhotoPrj = _CurrentProject;
                cacheData.InputXmlDoc = inputXmlDoc;
                cacheData.PaperTypesObj = printData.PaperType;            
                cacheData.PackageSelectionOption = printData.PackageSelectionOption;

                index = PhotoPageCache.GetPhotoPageCacheIndex(
                                printData.PackageSelectionOption);

                // No negative-index check here, unlike ClearPageCacheDataObj; an out-of-range
                // index throws and is rethrown below as ApplicationException.
                _PageCache.PhotoPageCacheArray[index] = cacheData;
                return inputXmlDoc;                                        
            }
            catch (Exception ex)
            {                
                errMsg = "Error in IndexPrintController.GetInputXmlDocString()." +
                    "\ntempfile: " + PhotoUtil.TempFile +
                    "\ntempDir: " + PhotoUtil.TempDir +
                    "\nexception: " + ex.ToString();

                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                                                "GetInputXmlDocString", errMsg);

                throw new System.ApplicationException("Could not serialize the current project to string");
            }

            finally
            {
                errMsg = string.Format("{0} exited", "GetInputXmlDocString");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "GetInputXmlDocString", errMsg);                
            }
        }


        /// <summary>
        /// Returns the cached data for the package, or null when the slot is empty or the index
        /// lookup or array access throws.
        /// </summary>
        public PhotoPageCacheData GetPageCacheDataObj(PhotoPrintData printData)
        {
            int index = 0;
            PhotoPageCacheData cacheData = null;
            string errMsg = string.Empty;
            try
            {
                errMsg = string.Format("{0} entered","GetInputXmlDocString");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "GetInputXmlDocString", errMsg);

                index = PhotoPageCache.GetPhotoPageCacheIndex(
                                                printData.PackageSelectionOption);

                cacheData = _PageCache.PhotoPageCacheArray[index];
              
                return cacheData;
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Unable to get Index Page Cache data object.\n\n{0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "GetInputXmlDocString", errMsg);
                return null;
            }
            finally
            {
                errMsg = string.Format("{0} exited", "GetInputXmlDocString");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "GetInputXmlDocString", errMsg);
            }
        }

        /// <summary>
        /// Produces the page layout for a package. The input XML comes from the cache or a fresh
        /// build, PrepareImagesDocument turns it into the job's layout, and only on a fresh build
        /// are the options applied and the result written back to the cache. So a second call for
        /// the same package returns the stored layout and ignores the options passed in, even if
        /// they changed.
        /// </summary>
        public string GetPageLayoutDocString(PhotoPrintData printData, //more options
                                            IXVEVO.CUE.Printing.Subsystem.MoreOptionsData options,AutoEnhanceUtil autoEnhUtil)
        {
            string pageLayoutDoc = string.Empty;
            bool xmlDocStrFoundInCache = true;
            string errMsg = string.Empty;
            try
            {                
                errMsg = string.Format("{0} entered","GetPageLayoutDocString");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "GetPageLayoutDocString", errMsg);

                _InputXMLToPrintServices = 
                    GetInputXmlDocString(printData,out xmlDocStrFoundInCache);
                
                // Blocks until the worker thread has created the component when it is not there
                // yet.
                if (_PrintServicesComponent == null)
                {
                    _MethodInvoker.EndInvoke(_IAsyncResult);
                }

                _PrintServicesComponent.PrepareImagesDocument(
                        _InputXMLToPrintServices, printData.PrintDocument);
                // Read straight from the component's job data, which PrepareImagesDocument has
                // just filled.
                pageLayoutDoc = _PrintServicesComponent.PrintJobDataObj.XmlPageLayout;

                // A cached document already carries the options from its first build, so they are
                // not applied twice.
                if (!xmlDocStrFoundInCache)
                {
                    pageLayoutDoc = ApplyMoreOptionsData (pageLayoutDoc, options, autoEnhUtil);
                    
                    // Replaces the cached project XML with the finished layout, which
                    // UpdateInputXmlDocString stamps with the pass-through plug-in name.
                    UpdateInputXmlDocString(
                        IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.DeSerialize(
                                                       pageLayoutDoc), printData);
                }
                return pageLayoutDoc;                                
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Unable to Get Page Layout Document String!\n{0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "GetPageLayoutDocString", errMsg);
                throw ex;
            }
            finally
            {
                errMsg = string.Format("{0} exited", "GetPageLayoutDocString");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "GetPageLayoutDocString", errMsg);
            }
        }

        /// <summary>
        /// For page i, every drawing object on its first logical page whose Id starts with "image"
        /// gets image i, so all image frames on a page show the same photo. A page with four frames
        /// for index 2 gets _AllImages[2] four times. The page count must not exceed the image
        /// count.
        /// </summary>
        private void PopulateProjects(PhotoPrintData printData)//private since called in CreatePages and that's it
        {
            string errMsg = string.Empty;
            try
            {                              
                errMsg = string.Format("{0} entered","PopulateProjects");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "PopulateProjects", errMsg);

                for (int i = 0; i < _CurrentProject.PhysicalPageCollection.Count; i++)
                {
                    for (int j = 0; j < _CurrentProject.PhysicalPageCollection[i].LogicalPages[0].DrawingObjects.Count; j++)
                    {
                        string Id = "";
                        IXVEVO.CUE.Gallery.Projects.DrawingObject dobjN = (IXVEVO.CUE.Gallery.Projects.DrawingObject)_CurrentProject.PhysicalPageCollection[i].LogicalPages[0].DrawingObjects[j];
                        Id = dobjN.Id;

                        // StartsWith here is case-sensitive and culture-based; objects with other
                        // Ids, such as text, are not changed.
                        if (Id.StartsWith("image")) //define the images
                        {
                            dobjN.ImageSource=_AllImages[i].ImageName;
                            dobjN.AutoRotate = true;
                        }
                    }
                }                                
            }
            catch (Exception ex)
            {                
                errMsg = string.Format("Unable to Populate Projects!\n{0}", ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "PopulateProjects", errMsg);
                throw ex;
            }
            finally
            {
                errMsg = string.Format("{0} exited", "PopulateProjects");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "PopulateProjects", errMsg);
            }
        }

        /// <summary>
        /// Prints a finished layout: it is stamped with the pass-through plug-in name, serialized,
        /// set as the job's layout, prepared, then printed with the LayoutDraw plug-in and progress
        /// flag true.
        /// </summary>
        public void Print(IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout printLayout, PhotoPrintData printData)
        {
            string errMsg = string.Empty;
            try
            {
                errMsg = string.Format("{0} entered", "Print");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "Print", errMsg);

                printLayout.HpLayoutPlugInName = _PassThroughPlugInName;  
                string docString = IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.Serialize(printLayout);
                  
                // Same wait as in GetPageLayoutDocString; the property read below needs the
                // component to exist.
                if (_PrintServicesComponent == null)
                {
                    _MethodInvoker.EndInvoke(_IAsyncResult);
                }
                PrintServicesComponent.PrintJobDataObj.XmlPageLayout = docString;

                _PrintServicesComponent.PrepareImagesDocument(
                                    docString, printData.PrintDocument);
                _PrintServicesComponent.PrintImagesDocument(_PrintExePluginName,
                                                                            true);
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Unable to Print Document!\n{0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "Print", errMsg);

                throw ex;
            }

            finally
            {
                errMsg = string.Format("{0} exited", "Print");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "Print", errMsg);
            }        
        }

        /// <summary>
        /// Prints the given layout document from the preview, showing progress. customPages selects the
        /// pages.
        /// </summary>
        public void PrintActivePreviewControl(string pageLayoutDoc, int[] customPages)
        {
            bool showProgress = true;
            string errMsg = string.Empty;
            try
            {
                errMsg = string.Format("{0} entered","PrintActivePreviewControl");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,                
                    "PrintActivePreviewControl", errMsg);

                // Blocks until the component exists, since the next line reads its job data.
                if (_PrintServicesComponent == null)
                {
                    _MethodInvoker.EndInvoke(_IAsyncResult);
                }
                // No PrepareImagesDocument call here, unlike Print: the layout string is set
                // directly on the component's job data before printing only the requested pages.
                PrintServicesComponent.PrintJobDataObj.XmlPageLayout = pageLayoutDoc;
                PrintServicesComponent.PrintImagesDocument(_PrintExePluginName,
                                                        showProgress, customPages);
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Unable to Print Active Preview Control Content!\n{0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "PrintActivePreviewControl", errMsg);
                throw ex;
            }
            finally
            {
                errMsg = string.Format("{0} exited", "PrintActivePreviewControl");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "PrintActivePreviewControl", errMsg);
            }            
        }

        /// <summary>
        /// Removes the page that shows the given asset from every cached package's project and
        /// layout. A page matches when its first drawing object's ImageSource equals
        /// the asset path, compared case-sensitively under the current culture.
        /// </summary>
        public void RemoveAssetPhysicalPages(IXVEVO.CUE.Gallery.Asset.AssetBase asset, int index)
        {
            PhotoPageCacheData cacheData = null;
            PhysicalPages phyPages = null;
            string errMsg = string.Empty;
            try
            {
                errMsg = string.Format("{0} entered", "RemoveAssetPhysicalPages");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "RemoveAssetPhysicalPages", errMsg);
                
                // Every filled package slot is searched, so the asset's page is removed from all
                // cached packages.
                for(int i = 0; i < _PageCache.PhotoPageCacheArray.Length;
                    i++)
                {
                    if(_PageCache.PhotoPageCacheArray[i] != null)
                    {
                        cacheData = 
                            _PageCache.PhotoPageCacheArray[i];
                        phyPages = cacheData.PhotoPrj.PhysicalPageCollection;
                        for(int j = 0; j < phyPages.Count; j++)
                        {
                            // Only the first drawing object of the first logical page is compared,
                            // so a page is matched by its first image frame.
                            if (string.Compare(((IXVEVO.CUE.Gallery.Projects.DrawingObject)phyPages[j].LogicalPages[0].DrawingObjects[0]).ImageSource,
                                asset.PathName,false,
                                System.Globalization.CultureInfo.CurrentCulture) == 0)
                            {
                                cacheData.PhotoPrj.RemovePage(phyPages[j], false);
                                // The cached document is the package's layout with its options and
                                // edits applied, a page for each project page; its page goes too.
                                IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout printLayout =
                                    IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.DeSerialize(cacheData.InputXmlDoc);
                                // Layout page j is removed on the assumption that layout pages and
                                // project pages are in the same order.
                                printLayout.Pages.Remove(j);
                                cacheData.InputXmlDoc = 
                                    IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.Serialize(printLayout);
                                // Setting j to the count ends the inner loop after the first
                                // match, so at most one page per package is removed. An error is
                                // traced and swallowed, leaving packages already handled changed.
                                j = phyPages.Count;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Unable to get Index Page Cache data object.\n\n{0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "RemoveAssetPhysicalPages", errMsg);                    
                return;
            }
            finally
            {
                errMsg = string.Format("{0} exited", "RemoveAssetPhysicalPages");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "RemoveAssetPhysicalPages", errMsg);
            }
                
        }        
        #endregion
        #endregion

        #region private methods
        /// <summary>
        /// Clears the read-only attribute first because File.Delete throws for a read-only file;
        /// for attributes ReadOnly and Archive, only Archive is left before deleting.
        /// </summary>
        private void DeleteFile(string fileName)
        {            
            FileAttributes attr = File.GetAttributes(fileName);
            //Remove the read-only attribute
            FileAttributes readOnlyAttribute = attr & FileAttributes.ReadOnly;
            if (readOnlyAttribute != 0) 
            {
                attr = attr & ~FileAttributes.ReadOnly;
                File.SetAttributes(fileName, attr);
            }
            //then delete the file
            File.Delete(fileName);         
        }


        /// <summary>
        /// Empty handler; attaching it gives EndPrint no effect on this controller.
        /// </summary>
        private void _PrintServicesComponent_EndPrint
            (object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the package's cached XML with the given layout, stamped with the pass-through
        /// plug-in name, so the next cache hit feeds a finished layout to PrepareImagesDocument.
        /// The caller's layout object has its plug-in name changed too. With an empty slot nothing
        /// is stored; any failure is rethrown as ApplicationException.
        /// </summary>
        public void UpdateInputXmlDocString(IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout printLayout,
                                                    PhotoPrintData printData)
        {
            string errMsg = string.Empty;
            try
            {
                errMsg = string.Format("{0} entered","UpdateInputXmlDocString");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "UpdateInputXmlDocString", errMsg);

                int pageCacheIndex = PhotoPageCache.GetPhotoPageCacheIndex(
                                        printData.PackageSelectionOption);

                PhotoPageCacheData cacheData = _PageCache.
                                            PhotoPageCacheArray[pageCacheIndex];

                if(cacheData != null)
                {
                    printLayout.HpLayoutPlugInName = _PassThroughPlugInName;
                    cacheData.InputXmlDoc = IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.Serialize(printLayout);
                    cacheData.PaperTypesObj = printData.PaperType; // needed by PelModel
                    cacheData.PackageSelectionOption = printData.PackageSelectionOption;
                }                 
            }
            catch (Exception ex)
            {
                errMsg = "Error in " +
                    "IndexPrintController.GetInputXmlDocString().\ntempfile: " + PhotoUtil.TempFile +
                    "\ntempDir: " + PhotoUtil.TempDir +
                    "\nexception: " + ex.ToString();

                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                                                "UpdateInputXmlDocString", errMsg);

                throw new System.ApplicationException("Could not serialize the current project to string");
            }

            finally
            {
                errMsg = string.Format("{0} exited", "UpdateInputXmlDocString");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "UpdateInputXmlDocString", errMsg);
            }
        }

        /// <summary>
        /// Serializes the project to the per-process temp file, then reads that file back as the
        /// returned string. An empty file throws, and every failure is turned into
        /// ApplicationException.
        /// </summary>
        private string SerializeProjectObjectModel(Project prjt)
        {
            string errMsg = string.Empty;
            System.IO.StreamReader reader = null;

            try
            {
                errMsg = string.Format("{0} entered","SerializeProjectObjectModel");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "SerializeProjectObjectModel", errMsg);

                IXVEVO.CUE.Gallery.Projects.ProjectSerializer serializer;
                serializer = new 
                    IXVEVO.CUE.Gallery.Projects.ProjectSerializer(prjt);
                // The serialized file names the project plug-in, so PrintServices reads the XML as
                // a project to lay out rather than as a finished layout.
                serializer.ProjectFileInfo.HpLayoutPlugInName = "Project.1";
                // Each call writes the same temp file, which stays on disk until CleanFilesOnExit
                // removes it.
                serializer.Serialize(PhotoUtil.TempFile, true);

                reader = new StreamReader(PhotoUtil.TempFile);
                string rString = reader.ReadToEnd();

                if (rString.Length < 1)
                {
                    throw new NullReferenceException("Input XML Document String is EmptyAssetListException");
                }

                return rString;
            }
            catch (Exception ex)
            {
                errMsg = string.Format("***** Exception: \n {0}",ex.Message);
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "SerializeProjectObjectModel", errMsg);
                throw new System.ApplicationException("Could not serialize the current project to string");
            }
            finally
            {
                if (reader != null)
                {
                    // Closed in finally so the temp file is released on success and on failure
                    // alike.
                    reader.Close();
                }
                errMsg = string.Format("{0} exited", "SerializeProjectObjectModel");
                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, 
                    "SerializeProjectObjectModel", errMsg);
            }
        }
        #endregion private methods        
    }

    /// <summary>
    /// Static helpers for the controller: temp file paths, template file choice, region lookup and
    /// the mapping between paper types and dimensions.
    /// </summary>
    class PhotoUtil
    {
        static string tempPath = Path.GetTempPath();

        /// <summary>
        /// The process id keeps temp names apart between running instances; for process 4120 the
        /// file is "Phototemp4120.xml" in the user's temp folder.
        /// </summary>
        static string processID = Convert.ToString(Process.GetCurrentProcess().Id,
           System.Globalization.CultureInfo.InvariantCulture);

        public static string TempFile = tempPath + "Phototemp" + processID + ".xml";
        public static string TempDir = tempPath + "Phototemp" + processID;
        public static string XMLInputFile = string.Empty;

        /// <summary>
        /// Chooses the template by region, then by package; Japan with PACKAGE_3 gives
        /// "PPJpnTpl3.htm". An unknown package in a listed region throws ArgumentException, while
        /// an unlisted region returns an empty string.
        /// </summary>
        public static string GetTemplateFileName(PackageSelectionOption package,
                                                 TemplateRegion region)
        {
            string fileName = string.Empty;
            switch (region)
            {
                case TemplateRegion.US:
                    switch (package)
                    {
                        case PackageSelectionOption.PACKAGE_1:
                            fileName = "PPLetterTpl1.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_2:
                            fileName = "PPLetterTpl2.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_3:
                            fileName = "PPLetterTpl3.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_4:
                            fileName = "PPLetterTpl4.htm";
                            break;
                        default:
                            throw new System.ArgumentException("Unknown photo package)");
                    }
                    break;
                case TemplateRegion.Japan:
                    switch (package)
                    {
                        case PackageSelectionOption.PACKAGE_1:
                            fileName = "PPJpnTpl1.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_2:
                            fileName = "PPJpnTpl2.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_3:
                            fileName = "PPJpnTpl3.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_4:
                            fileName = "PPJpnTpl4.htm";
                            break;
                        default:
                            throw new System.ArgumentException("Unknown photo package)");
                    }
                    break;
                case TemplateRegion.AP:
                    switch (package)
                    {
                        case PackageSelectionOption.PACKAGE_1:
                            fileName = "PPAsiaTpl1.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_2:
                            fileName = "PPAsiaTpl2.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_3:
                            fileName = "PPAsiaTpl3.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_4:
                            fileName = "PPAsiaTpl4.htm";
                            break;
                        default:
                            throw new System.ArgumentException("Unknown photo package)");
                    }
                    break;
                case TemplateRegion.Euro:
                    switch (package)
                    {
                        case PackageSelectionOption.PACKAGE_1:
                            fileName = "PPA4Tpl1.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_2:
                            fileName = "PPA4Tpl2.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_3:
                            fileName = "PPA4Tpl3.htm";
                            break;
                        case PackageSelectionOption.PACKAGE_4:
                            fileName = "PPA4Tpl4.htm";
                            break;
                        default:
                            throw new System.ArgumentException("Unknown photo package)");
                    }
                    break;
                default:
                    break;
            }
            return fileName;
        }
 

        /// <summary>
        /// Removes the input file, the temp file and the temp folder with its contents. Each step
        /// has its own try, so a failed delete is traced and the later ones still run.
        /// </summary>
        public static void CleanFilesOnExit()
        {
            string errMsg = string.Empty;
            errMsg = "Cleaning up files on application Exit";
            PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, "PhotoUtil",
                "static CleanFilesOnExit", errMsg);

            try
            {
                if (File.Exists(XMLInputFile))
                {
                    File.Delete(XMLInputFile);
                }
            }
            catch (Exception ex)
            {
                errMsg = "Can't delete: " + XMLInputFile +
                    "\n\nException:\n\n" + ex.Message;

                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Error, "PhotoUtil",
                    "static CleanFilesOnExit", errMsg);
            }

            try
            {
                if (File.Exists(TempFile))
                {
                    File.Delete(TempFile);
                }
            }
            catch (Exception ex)
            {
                errMsg = "Can't delete: " + TempFile +
                    "\n\nException:\n\n" + ex.Message;

                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Error, "PhotoUtil",
                    "static CleanFilesOnExit", errMsg);
            }

            try
            {
                if (Directory.Exists(TempDir))
                {
                    Directory.Delete(TempDir, true);
                }
            }
            catch (Exception ex)
            {
                errMsg = "Can't delete: " + TempDir +
                    "\n\nException:\n\n" + ex.Message;

                PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Error, "PhotoUtil",
                    "static CleanFilesOnExit", errMsg);
            }
        }

        /// <summary>
        /// Reads the region from the photo size file in the shared data folder and maps it to a
        /// template region; any locale not listed below keeps the Euro default.
        /// </summary>
        public static TemplateRegion GetTemplateRegion()
        {
            PhotoSizes currentPhotoSizeID = new PhotoSizes();

            currentPhotoSizeID.ReadPhotoSizeFile(new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager().GetPath(IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings.SharedDataDir));
            Locale region = currentPhotoSizeID.GetRegion();
            TemplateRegion _TemplateRegion = TemplateRegion.Euro;
            switch (region)
            {
                case Locale.LOCALE_USA:
                    _TemplateRegion = TemplateRegion.US;
                    break;
                case Locale.LOCALE_JAPAN:
                    _TemplateRegion = TemplateRegion.Japan;
                    break;
                case Locale.LOCALE_ASIA:
                    _TemplateRegion = TemplateRegion.AP;
                    break;
                case Locale.LOCALE_UK:
                    _TemplateRegion = TemplateRegion.Euro;
                    break;
                default:
                    break;
            }

            return _TemplateRegion;
        }

        /// <summary>
        /// Both values are in hundredths of an inch: 850 by 1100 is Letter, and 826 or 827 by 1169
        /// is A4. Portrait order only, so 1100 by 850 gives Unknown.
        /// </summary>
        public static PaperTypes GetPaperType(int width, int height)
        {
            if ((height == 1100) && (width == 850))
            {
                return PaperTypes.Letter;
            }
            else
            {
                if ((height == 1169) && ((width == 827) || (width == 826)))
                {
                    return PaperTypes.A4;
                }
            }
            return PaperTypes.Unknown;
        }

        /// <summary>
        /// Inverse of GetPaperType, in hundredths of an inch; a paper type other than A4 or Letter
        /// is traced and throws ArgumentException.
        /// </summary>
        public static PaperSize GetPaperSize(PaperTypes paperType)
        {
            string errMsg = string.Empty;
            if (paperType == PaperTypes.A4)
            {
                return new PaperSize("A4", 827, 1169);
            }
            else
            {
                if (paperType == PaperTypes.Letter)
                {
                    return new PaperSize("Letter", 850, 1100);
                }
            }

            errMsg = "***** EXCEPTION ***** Photo Print - No supported Paper type found";
            PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Error, "PhotoUtil",
                "static GetPaperSize", errMsg);
            throw new System.ArgumentException(errMsg);
        }
    }
}
