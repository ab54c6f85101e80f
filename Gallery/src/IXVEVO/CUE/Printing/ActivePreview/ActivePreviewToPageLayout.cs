using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Drawing.Drawing2D;
using IXVEVO.CUE.Printing.PageLayoutModel;

namespace IXVEVO.CUE.Printing.ActivePreview
{
    /// <summary>
    /// This converter holds the last control, layout and XML as state. Each Create call overwrites
    /// them, so one instance should not be shared across concurrent conversions.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class ActivePreviewToPageLayout
    {
        #region Public and Private Members
        /// <summary>Name of this Class.</summary>
        private const string _ClassName = "ActivePreviewToPageLayout";
        /// <summary>Print Layout Data Object.</summary>
        private PrintLayout _PrintLayoutData;
        /// <summary>Active Preview Data Object.</summary>
        private ActivePreviewControl _ActivePreviewData;
        /// <summary>Page Layout Document String.</summary>
        private string _PageLayoutDoc;
        /// <summary>
        /// The Page Layout Object Model created from the parameters that were passed in.
        /// </summary>
        public PrintLayout PrintLayoutData
        {
            get { return _PrintLayoutData; }
        }
        /// <summary>
        /// The Active Preview Control Object used to Create the Page Layout Object.
        /// </summary>
        public ActivePreviewControl ActivePreviewData
        {
            get { return _ActivePreviewData; }
        }
        /// <summary>
        /// Page Layout Document String.
        /// </summary>
        public string PageLayoutDoc
        {
            get { return _PageLayoutDoc; }
        }
        #endregion

        /// <summary>ActivePreviewToPageLayout Constructor.</summary>
        public ActivePreviewToPageLayout()
        {
        }

        #region Creation Methods
        /// <summary>
        /// Create the PageLayoutModel Document from the ActivePreview Control.
        /// </summary>
        /// <param name="activePreview">The Active Preview Control.</param>
        /// <returns>PageLayoutModel Page Layout Document.</returns>
        public string CreatePageLayoutDoc(ActivePreviewControl activePreview)
        {
            string msg = null;
            string objName = "CreatePageLayoutDoc()";       //local member so it can be changed dynamically

            try
            {
                msg = "S T A R T  CreatePageLayoutDoc().";
                // Each public entry point traces Enter and, in its finally block, Exit. The Exit
                // trace is emitted even when an exception is rethrown.
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, msg);

                //check if Active Preview Control is Valid, then assign to member data object
                if (activePreview == null)
                {
                    // A null control is rejected before any member is changed, so earlier results
                    // in PrintLayoutData and PageLayoutDoc stay as they were.
                    throw new System.ArgumentException("Invalid (Null) Active Preview Control.");
                }
                else
                {
                    _ActivePreviewData = activePreview;
                }

                //Create and populate the Print Layout
                msg = "Create and Populate Print Layout Object.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                // This builds a fresh PrintLayout and stores it in PrintLayoutData before
                // serialising. After a serialisation failure, PrintLayoutData still holds the new
                // layout while PageLayoutDoc is empty.
                _PrintLayoutData = this.CreatePrintLayout(activePreview);

                //serialize the Print Layout object (convert to XML)
                try
                {
                    msg = "Clear Page Layout Document String.";
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                    // The document is cleared before serialising so that a failure never leaves
                    // the previous run's XML in PageLayoutDoc.
                    _PageLayoutDoc = String.Empty;

                    msg = "Serialize Print Layout Data Object to Page Layout Doc XML String.";
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                    _PageLayoutDoc = PrintLayout.Serialize(_PrintLayoutData);
                }
                catch (Exception Ex)
                {
                    msg = String.Format(" *** Exception : Unable to Serialize Print Layout Data Object!\n{0}", Ex.Message);
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, msg);
                    // On failure PageLayoutDoc stays empty. The exception is rethrown as a plain
                    // Exception carrying only the message, so the original type is lost.
                    _PageLayoutDoc = String.Empty;
                    throw new System.Exception(msg);
                }

                msg = "Return Page Layout Doc.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                return _PageLayoutDoc;
            }
            catch (Exception Exc)
            {
                //Pass exception to caller.
                msg = String.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, msg);
                // Using "throw Exc" resets the stack trace to this method. The caller sees only
                // this frame, not where the failure actually occurred.
                throw Exc;
            }
            finally
            {
                msg = "E N D  CreatePageLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, msg);
            }
        }

        /// <summary>
        /// Create the PageLayoutModel Document from the ActivePreview Control.
        /// </summary>
        /// <param name="activePreview">The Active Preview Control.</param>
        /// <param name="customPages">Parameter used for Pulling Subset of Pages out of ActivePreview Surfaces.</param>
        /// <returns>PageLayoutModel Page Layout Document.</returns>
        public string CreatePageLayoutDoc(ActivePreviewControl activePreview, int[] customPages)
        {
            string msg = null;
            string objName = "CreatePageLayoutDoc()";       //local member so it can be changed dynamically

            try
            {
                msg = "S T A R T  CreatePageLayoutDoc().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, msg);

                //check if Active Preview Control is Valid, then assign to member data object
                if (activePreview == null)
                {
                    throw new System.ArgumentException("Invalid (Null) Active Preview Control.");
                }
                else
                {
                    _ActivePreviewData = activePreview;
                }

                //Create and populate the Print Layout
                msg = "Create and Populate Print Layout Object.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                // The page subset is passed through. Invalid page numbers are skipped rather than
                // reported, so the document can have fewer pages than requested.
                _PrintLayoutData = this.CreatePrintLayout(activePreview, customPages);

                //serialize the Print Layout object (convert to XML)
                try
                {
                    msg = "Clear Page Layout Document String.";
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                    _PageLayoutDoc = String.Empty;

                    msg = "Serialize Print Layout Data Object to Page Layout Doc XML String.";
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                    _PageLayoutDoc = PrintLayout.Serialize(_PrintLayoutData);
                }
                catch (Exception Ex)
                {
                    msg = String.Format(" *** Exception : Unable to Serialize Print Layout Data Object!\n{0}", Ex.Message);
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, msg);
                    _PageLayoutDoc = String.Empty;
                    throw new System.Exception(msg);
                }

                msg = "Return Page Layout Doc.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                return _PageLayoutDoc;
            }
            catch (Exception Exc)
            {
                //Pass exception to caller.
                msg = String.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, msg);
                throw Exc;
            }
            finally
            {
                msg = "E N D  CreatePageLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, msg);
            }
        }

        /// <summary>
        /// Create PrintLayout Object From Active Preview Control.
        /// </summary>
        /// <param name="activePreview">The Active Preview Control.</param>
        /// <returns>The Private PrintLayout Data Object.</returns>
        public PrintLayout CreatePrintLayout(ActivePreviewControl activePreview)
        {
            string msg = null;

            // local member so it can be changed dynamically.
            string objName = "CreatePrintLayout()";       
            try
            {
                msg = "S T A R T  CreatePrintLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, msg);

                //check if Active Preview Control is Valid, then assign to member data object
                if (activePreview == null)
                {
                    throw new System.ArgumentException("Invalid (Null) Active Preview Control.");
                }
                else
                {
                    _ActivePreviewData = activePreview;
                }

                //Create the Print Layout object
                msg = "Create Print Layout Object.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                // Each call replaces PrintLayoutData with a new object. Any PrintLayout returned
                // earlier is not updated by later calls.
                _PrintLayoutData = new PrintLayout();

                //Load the Page Layout Object with Active Preview Objects
                msg = "Transform Active Preview Control Object into Print Layout Object.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                // The page count returned by LoadPageLayout is discarded here.
                this.LoadPageLayout(activePreview, _PrintLayoutData);

                msg = "Return PrintLayout Object.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                return _PrintLayoutData;
            }
            catch (Exception Exc)
            {
                msg = String.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, msg);
                throw Exc;
            }
            finally
            {
                msg = "E N D  CreatePrintLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, msg);
            }
        }

        /// <summary>
        /// Create PrintLayout Object From Active Preview Control.
        /// </summary>
        /// <param name="activePreview">The Active Preview Control.</param>
        /// <param name="customPages">Parameter used for Pulling Subset of Pages out of ActivePreview Surfaces.</param>
        /// <returns>The Private PrintLayout Data Object.</returns>
        public PrintLayout CreatePrintLayout(ActivePreviewControl activePreview, int[] customPages)
        {
            string msg = null;

            // local member so it can be changed dynamically.
            string objName = "CreatePrintLayout()";
            try
            {
                msg = "S T A R T  CreatePrintLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, msg);

                //check if Active Preview Control is Valid, then assign to member data object
                if (activePreview == null)
                {
                    throw new System.ArgumentException("Invalid (Null) Active Preview Control.");
                }
                else
                {
                    _ActivePreviewData = activePreview;
                }

                //Create the Print Layout object
                msg = "Create Print Layout Object.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                _PrintLayoutData = new PrintLayout();

                //Load the Page Layout Object with Active Preview Objects
                msg = "Transform Active Preview Control Object into Print Layout Object.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                // The returned count of pages actually added is ignored. Callers must inspect
                // Pages to see how many survived the range check.
                this.LoadPageLayout(activePreview, _PrintLayoutData, customPages);

                msg = "Return PrintLayout Object.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, msg);
                return _PrintLayoutData;
            }
            catch (Exception Exc)
            {
                msg = String.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, msg);
                throw Exc;
            }
            finally
            {
                msg = "E N D  CreatePrintLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, msg);
            }
        }
        #endregion

        #region Private Conversion Methods
        /// <summary>
        /// Populates the Print Layout Page Collection from all Active Preview Surfaces.
        /// </summary>
        /// <param name="activePreviewData">Active Preview Control to Pull data From.</param>
        /// <param name="printLayoutData">Print Layout whose Page Collection is populated.</param>
        private int LoadPageLayout(ActivePreviewControl activePreviewData, PrintLayout printLayoutData)
        {
            // This populates one page per design surface, in order, and returns how many pages
            // were added.
            int numSurface = 0;
            int finalPageNumber = 0;
            Page pageLayoutPage = null;
            DesignSurface surface = null;
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "LoadPageLayout()";
            try
            {
                errMsg = "S T A R T  LoadPageLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                //check if active preview surfaces are valid
                if (activePreviewData == null)
                {
                    throw new System.Exception("Invalid (Null) Active Preview Data Object!");
                }

                //determine how many surfaces to populate into page layout model
                errMsg = "Determine Number Of Surfaces.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                numSurface = activePreviewData.DesignSurfaces.Count;

                //Clear the collection, before re-populating.
                errMsg = "Clear Page Layout Page Collection.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                // The pages are cleared before filling so the collection holds exactly one page
                // per surface, in surface order.
                printLayoutData.Pages.Clear();

                //go through all active preview surfaces
                errMsg = "Loop Through All Surfaces.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                for (int surfaceIdx = 0; surfaceIdx < numSurface; surfaceIdx++)
                {
                    errMsg = string.Format("   ... <<< Surface #{0} of {1} >>>", surfaceIdx + 1, numSurface);
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);

                    //get the specific surface, and instantiate a page
                    surface = activePreviewData.DesignSurfaces[surfaceIdx];
                    pageLayoutPage = new Page();

                    //populate the page, and add page to collection
                    this.PopulatePage(surface, pageLayoutPage);
                    printLayoutData.Pages.Add(pageLayoutPage);
                    finalPageNumber++;
                }
                // The count equals the number of surfaces, since every surface produces a page or
                // an exception ends the whole load.
                return finalPageNumber;
            }
            catch (Exception Exc)
            {
                errMsg = String.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  LoadPageLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// This populates pages only for the one-based page numbers in customPages, in the order
        /// they are listed, and returns how many pages were added.
        /// </summary>
        private int LoadPageLayout(ActivePreviewControl activePreviewData, PrintLayout printLayoutData, int[] customPages)
        {
            int numSurfaces = 0;
            int numCustomPages = 0;
            int currentPageNumber = 0;
            int finalPageNumber = 0;
            Page pageLayoutPage = null;
            DesignSurface surface = null;
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "LoadPageLayout()";
            try
            {
                errMsg = "S T A R T  LoadPageLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                //check if active preview surfaces, and custom pages array are valid
                if (activePreviewData == null)
                {
                    throw new System.Exception("Invalid (Null) Active Preview Data Object!");
                }

                if (customPages == null)
                {
                    throw new System.Exception("Invalid (Null) Custom Pages Array!");
                }

                //determine how many surfaces to populate into page layout model, and number of custom pages to process
                errMsg = "Determine Number Of Surfaces and Custom Pages.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                numSurfaces = activePreviewData.DesignSurfaces.Count;
                numCustomPages = customPages.Length;
                errMsg = String.Format(" ... Number Of Design Surfaces = {0}", numSurfaces.ToString(CultureInfo.InvariantCulture));
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                errMsg = String.Format(" ... Number Of Custom Pages    = {0}", numCustomPages.ToString(CultureInfo.InvariantCulture));
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);

                //Clear the collection, before re-populating.
                errMsg = "Clear Page Layout Page Collection.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                // The pages are cleared first so that calling this again on the same PrintLayout
                // does not append to the pages from an earlier run.
                printLayoutData.Pages.Clear();

                //go through all active preview surfaces
                errMsg = "Loop Through All Surfaces In Custom Pages Array.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                for (int cpIdx = 0; cpIdx < numCustomPages; cpIdx++)
                {
                    errMsg = string.Format("   ... <<< Custom Page #{0} of {1} >>>", cpIdx + 1, numCustomPages);
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                    //get the current desired page number out of the custom pages array
                    currentPageNumber = customPages[cpIdx];
                    // Custom page numbers are one-based. Values below 1 or above the surface count
                    // are logged and skipped, so the returned count can be smaller than
                    // customPages.Length.
                    if (currentPageNumber > numSurfaces || currentPageNumber < 1)         //Page number out of range
                    {
                        errMsg = String.Format("   ... <<< Invalid Page Number Encountered {0} At Custom Page Index {1}>>>", currentPageNumber, cpIdx);
                        ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                        errMsg = "  ... Skipping Page (Surface).";
                        ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                    }
                    else
                    {
                        //get the surface from the desired page number (zero-based)
                        surface = activePreviewData.DesignSurfaces[currentPageNumber - 1];
                        pageLayoutPage = new Page();

                        //Populate the Page Layout with Active PReview Data
                        this.PopulatePage(surface, pageLayoutPage);

                        //add the page to the print layout page collection
                        printLayoutData.Pages.Add(pageLayoutPage);
                        finalPageNumber++;
                    }
                }
                // This returns only the number of pages actually added. It is 0 for an empty array
                // or when every entry is out of range.
                return finalPageNumber;
            }
            catch (Exception Exc)
            {
                errMsg = String.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  LoadPageLayout().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates a Page Layout Page Element.
        /// </summary>
        /// <param name="surface">Designed Object to Pull data From.</param>
        /// <param name="page">Page is the underlying container in which objects are placed.</param>
        private void PopulatePage(DesignSurface surface, Page page)
        {
            // This copies the page size and id, then converts each drawing object to its
            // page-layout counterpart. An object of any type not listed here aborts the page.
            int numObjects = 0;
            Type objectType;
            GraphicObject activePreviewObj = null;
            DrawingObject pageLayoutObj = null;
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulatePage()";
            try
            {
                errMsg = "S T A R T  PopulatePage().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                //set page id, and page sizes
                page.MediaSizeHeight = surface.PageSizeInHundredthsInch.Height;
                page.MediaSizeWidth = surface.PageSizeInHundredthsInch.Width;
                page.PageID = surface.DesignSurfaceId;
                numObjects = surface.DrawingObjects.Count;

                //go through all of the Drawing Objects
                errMsg = "Loop Through All Drawing Objects.";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);
                for (int objIdx = 0; objIdx < numObjects; objIdx++)
                {
                    errMsg = string.Format("   ... <<< Object #{0} of {1} >>>", objIdx + 1, numObjects);
                    ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Info, _ClassName, objName, errMsg);

                    //get the object, and its type
                    activePreviewObj = surface.DrawingObjects[objIdx];
                    objectType = activePreviewObj.GetType();

                    // Types are matched by full name with an exact string comparison. A subclass
                    // of one of these types, or a renamed namespace, reaches the default case and
                    // aborts the entire page.
                    switch (objectType.ToString())
                    {
                        //"Image" Drawing Objects
                        case "IXVEVO.CUE.Printing.ActivePreview.ImageDecoration":        
                            {
                                //cast the ActivePreview.ImageDecoration object, and populate page layout object
                                ImageDecoration data = (ImageDecoration)activePreviewObj;
                                Image obj = new Image();
                                this.PopulateImageObject(data, obj);
                                pageLayoutObj = obj;
                            }
                            break;

                        case "IXVEVO.CUE.Printing.ActivePreview.PhotoImageGraphic":
                            {
                                //cast the ActivePreview.PhotoImageGraphic object, and populate page layout object
                                PhotoImageGraphic data = (PhotoImageGraphic)activePreviewObj;
                                Image obj = new Image();
                                this.PopulateImageObject(data, obj);
                                pageLayoutObj = obj;
                            }
                            break;

                        case "IXVEVO.CUE.Printing.ActivePreview.LinkedImageGraphic":
                            {
                                //cast the ActivePreview.LinkedImageGraphic object, and populate page layout object
                                LinkedImageGraphic data = (LinkedImageGraphic)activePreviewObj;
                                Image obj = new Image();
                                this.PopulateImageObject(data, obj);
                                pageLayoutObj = obj;
                            }
                            break;

                        case "IXVEVO.CUE.Printing.ActivePreview.DocumentGraphic":
                            {
                                //cast the ActivePreview.DocumentGraphic object, and populate page layout object
                                DocumentGraphic data = (DocumentGraphic)activePreviewObj;
                                Image obj = new Image();
                                this.PopulateImageObject(data, obj);
                                pageLayoutObj = obj;
                            }
                            break;

                        //"Text" Drawing Objects
                        case "IXVEVO.CUE.Printing.ActivePreview.LabelTextGraphic":
                            {
                                //cast the ActivePreview.LabelTextGraphic object, and populate page layout object
                                LabelTextGraphic data = (LabelTextGraphic)activePreviewObj;
                                Text obj = new Text();
                                this.PopulateTextObject(data, obj);
                                pageLayoutObj = obj;
                            }
                            break;

                        case "IXVEVO.CUE.Printing.ActivePreview.TextGraphics":
                            {
                                //cast the ActivePreview.TextGraphics object, and populate page layout object
                                TextGraphics data = (TextGraphics)activePreviewObj;
                                Text obj = new Text();
                                this.PopulateTextObject(data, obj);
                                pageLayoutObj = obj;
                            }
                            break;

                        //"Rectangle" Drawing Object
                        case "IXVEVO.CUE.Printing.ActivePreview.RectangleGraphic":
                            {
                                //cast the ActivePreview.RectangleGraphic object, and populate page layout object
                                RectangleGraphic data = (RectangleGraphic)activePreviewObj;
                                Rectangle obj = new Rectangle();
                                this.PopulateRectangleObject(data, obj);
                                pageLayoutObj = obj;
                            }
                            break;

                        //"Line" Drawing Object
                        case "IXVEVO.CUE.Printing.ActivePreview.LineGraphic":
                            {
                                //cast the ActivePreview.LineGraphic object, and populate page layout object
                                LineGraphic data = (LineGraphic)activePreviewObj;
                                Line obj = new Line();
                                this.PopulateLineObject(data, obj);
                                pageLayoutObj = obj;
                            }
                            break;

                        default:
                            // A single unrecognised object stops conversion of the whole layout,
                            // because the exception is rethrown up through LoadPageLayout and
                            // CreatePageLayoutDoc.
                            throw new System.Exception("Invalid Active Preview Drawing Object Type!");

                    }

                    //set the appropriate page layout object member, and add the object to the page.
                    pageLayoutObj.ObjectId = (string)activePreviewObj.Tag;
                    // Objects are added in the same order as the surface's DrawingObjects. The
                    // stacking itself is carried separately by ZOrder.
                    page.DrawingObjects.Add(pageLayoutObj);
                }
            }
            catch(Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulatePage().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates a PageLayout Model Line object from an Active Preview Line object.
        /// </summary>
        /// <param name="activePreviewObj">Active Preview Line Object.</param>
        /// <param name="pageLayoutObj">PageLayoutModel Line Object.</param>
        private void PopulateLineObject(LineGraphic activePreviewObj, Line pageLayoutObj)
        {
            // This maps a line's colour, dash style, width, rotation, start point and computed
            // length onto the page-layout Line.
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulateLineObject()";
            try
            {
                errMsg = "S T A R T  PopulateLineObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                //populate line object with ActivePreview object data
                pageLayoutObj.LineColor = activePreviewObj.LineStyle.Color;
                pageLayoutObj.Style = this.ConvertDashStyleToLineStyle(activePreviewObj.LineStyle.DashStyle);
                // The pen width is rounded to a whole number. Widths below 0.5 become a thickness
                // of 0.
                pageLayoutObj.Thickness = Convert.ToInt32(activePreviewObj.LineStyle.Width, CultureInfo.InvariantCulture);
                pageLayoutObj.Rotation = this.ConvertRotation(activePreviewObj.ObjectRotationAngle);
                // The line is anchored at its start point. Only the length, not the end point, is
                // carried into the page layout, so the direction must come from Rotation.
                pageLayoutObj.Location = activePreviewObj.StartPositionInHundredthsInch;

                //calculate the line length
                System.Drawing.Point startPos = activePreviewObj.StartPositionInHundredthsInch;
                System.Drawing.Point endPos = activePreviewObj.EndPositionInHundredthsInch;
                double length = this.ConvertToLength(startPos, endPos);
                // Convert.ToInt32 on a double rounds to the nearest integer and sends halves to
                // the even value, so 500.5 becomes 500 and 501.5 becomes 502.
                pageLayoutObj.Length = Convert.ToInt32(length, CultureInfo.InvariantCulture);

                //set the Z-Order
                pageLayoutObj.ZOrder = activePreviewObj.ZOrder;

            }
            catch (Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulateLineObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates a PageLayout Model Rectangle object from an Active Preview Rectangle object.
        /// </summary>
        /// <param name="activePreviewObj">Active Preview Rectangle Graphic Object.</param>
        /// <param name="pageLayoutObj">PageLayoutModel Rectangle Object.</param>
        private void PopulateRectangleObject(RectangleGraphic activePreviewObj, Rectangle pageLayoutObj)
        {
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulateRectangleObject()";
            try
            {
                errMsg = "S T A R T  PopulateRectangleObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                //use appropriate fill element, depending on "FILL" flag
                if (activePreviewObj.Fill)
                {
                    // When Fill is set the rectangle is filled with FillColor. Otherwise an empty
                    // pattern marks it as transparent.
                    pageLayoutObj.Fill = new FillPattern(activePreviewObj.FillColor);     //fill color
                }
                else
                {
                    pageLayoutObj.Fill = new FillPattern(String.Empty);                        //transparent
                }

                //get the rest of the rectangle data from the Active Preview object
                pageLayoutObj.RectColor = activePreviewObj.LineColor;                               
                // The border width is rounded to whole hundredths of an inch.
                pageLayoutObj.Thickness = Convert.ToInt32(activePreviewObj.LineWidthInHundredthsInch, CultureInfo.InvariantCulture);
                
                //populate the parent object members
                System.Drawing.Point position = new System.Drawing.Point(Convert.ToInt32(activePreviewObj.LocationInHundredsInch.X, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.LocationInHundredsInch.Y, CultureInfo.InvariantCulture));
                pageLayoutObj.Location = position;
                pageLayoutObj.ObjectType = DrawingObjectDataType.Rectangle;
                pageLayoutObj.Rotation = this.ConvertRotation(activePreviewObj.ObjectRotationAngle);
                // Width and height are rounded the same way as the position, so a size of 150.5
                // becomes 150 under the round-half-to-even rule.
                System.Drawing.Size sizeAndLocation = new System.Drawing.Size(Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Width, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Height, CultureInfo.InvariantCulture));
                pageLayoutObj.SizeAndLocation = new System.Drawing.Rectangle(position, sizeAndLocation);
                pageLayoutObj.ZOrder = activePreviewObj.ZOrder;
            }
            catch (Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulateRectangleObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates a PageLayout Model Text object from an Active Preview Label Text object.
        /// </summary>
        /// <param name="activePreviewObj">Active Preview Label Text Object.</param>
        /// <param name="pageLayoutObj">PageLayoutModel Text Object.</param>
        private void PopulateTextObject(LabelTextGraphic activePreviewObj, Text pageLayoutObj)
        {
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulateTextObject()";
            try
            {
                errMsg = "S T A R T  PopulateTextObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                //populate data column object in place of the textgraphics object
                pageLayoutObj.FontInformation = new IXVEVO.CUE.Printing.PageLayoutModel.FontInfo();
                pageLayoutObj.FontInformation.FontFamily = activePreviewObj.FontInfo.FontFamily;
                pageLayoutObj.FontInformation.FontFamilyName = activePreviewObj.FontInfo.FontFamilyName;
                pageLayoutObj.FontInformation.FontSize = activePreviewObj.FontInfo.FontSize;
                pageLayoutObj.FontInformation.FontTreatment = activePreviewObj.FontInfo.FontStyleObj;
                pageLayoutObj.FontInformation.TextColor = activePreviewObj.FontInfo.TextColor;

                pageLayoutObj.BoundingBoxColor = activePreviewObj.GraphicBorderColor;
                // ConvertAlignment never throws. An unknown alignment is logged and falls back to
                // Near, which is left alignment.
                pageLayoutObj.HorizontalAlignment = this.ConvertAlignment(activePreviewObj.ObjectAlignment);

                //populate the parent object members
                System.Drawing.Point position = new System.Drawing.Point(Convert.ToInt32(activePreviewObj.LocationInHundredsInch.X, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.LocationInHundredsInch.Y, CultureInfo.InvariantCulture));
                pageLayoutObj.Location = position;
                pageLayoutObj.ObjectType = DrawingObjectDataType.Text;
                pageLayoutObj.Rotation = this.ConvertRotation(activePreviewObj.ObjectRotationAngle);
                System.Drawing.Size sizeAndLocation = new System.Drawing.Size(Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Width, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Height, CultureInfo.InvariantCulture));
                pageLayoutObj.SizeAndLocation = new System.Drawing.Rectangle(position, sizeAndLocation);

                pageLayoutObj.TextString = activePreviewObj.Text;
                pageLayoutObj.ZOrder = activePreviewObj.ZOrder;
            }
            catch (Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulateTextObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates a PageLayout Model Text object from an Active Preview Text object.
        /// </summary>
        /// <param name="activePreviewObj">Active Preview Text Graphic Object.</param>
        /// <param name="pageLayoutObj">PageLayoutModel Text Object.</param>
        private void PopulateTextObject(TextGraphics activePreviewObj, Text pageLayoutObj)
        {
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulateTextObject()";
            try
            {
                errMsg = "S T A R T  PopulateTextObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                //populate data column object in place of the textgraphics object
                pageLayoutObj.FontInformation = new IXVEVO.CUE.Printing.PageLayoutModel.FontInfo();
                pageLayoutObj.FontInformation.FontFamily = activePreviewObj.FontInfo.FontFamily;
                pageLayoutObj.FontInformation.FontFamilyName = activePreviewObj.FontInfo.FontFamilyName;
                pageLayoutObj.FontInformation.FontSize = activePreviewObj.FontInfo.FontSize;
                pageLayoutObj.FontInformation.FontTreatment = activePreviewObj.FontInfo.FontStyleObj;
                pageLayoutObj.FontInformation.TextColor = activePreviewObj.FontInfo.TextColor;

                pageLayoutObj.BoundingBoxColor = activePreviewObj.GraphicBorderColor;
                pageLayoutObj.HorizontalAlignment = this.ConvertAlignment(activePreviewObj.ObjectAlignment);

                //populate the parent object members
                System.Drawing.Point position = new System.Drawing.Point(Convert.ToInt32(activePreviewObj.LocationInHundredsInch.X, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.LocationInHundredsInch.Y, CultureInfo.InvariantCulture));
                pageLayoutObj.Location = position;
                pageLayoutObj.ObjectType = DrawingObjectDataType.Text;
                pageLayoutObj.Rotation = this.ConvertRotation(activePreviewObj.ObjectRotationAngle);
                System.Drawing.Size sizeAndLocation = new System.Drawing.Size(Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Width, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Height, CultureInfo.InvariantCulture));
                pageLayoutObj.SizeAndLocation = new System.Drawing.Rectangle(position, sizeAndLocation);

                pageLayoutObj.TextString = activePreviewObj.Text;
                pageLayoutObj.ZOrder = activePreviewObj.ZOrder;
            }
            catch (Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulateTextObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates a PageLayout Model Image object from an Active Preview Image Decoration object.
        /// </summary>
        /// <param name="activePreviewObj">Active Preview Image Decoration Object.</param>
        /// <param name="pageLayoutObj">PageLayoutModel Image Object.</param>
        private void PopulateImageObject(ImageDecoration activePreviewObj, Image pageLayoutObj)
        {
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulateImageObject()";
            try
            {
                errMsg = "S T A R T  PopulateImageObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                // An image decoration is stretched to fill its box, unlike photos and linked
                // images, which keep their aspect ratio.
                pageLayoutObj.PreserveAspectRatio = false;
                pageLayoutObj.CropUnits = CropUnit.Pixels;
                pageLayoutObj.ImageURL = activePreviewObj.ImagePath;

                //populate the parent object members
                System.Drawing.Point position = new System.Drawing.Point(Convert.ToInt32(activePreviewObj.LocationInHundredsInch.X, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.LocationInHundredsInch.Y, CultureInfo.InvariantCulture));
                pageLayoutObj.Location = position;
                pageLayoutObj.ObjectType = DrawingObjectDataType.Image;
                pageLayoutObj.Rotation = this.ConvertRotation(activePreviewObj.ObjectRotationAngle);
                System.Drawing.Size sizeAndLocation = new System.Drawing.Size(Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Width, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Height, CultureInfo.InvariantCulture));
                pageLayoutObj.SizeAndLocation = new System.Drawing.Rectangle(position, sizeAndLocation);
                pageLayoutObj.ZOrder = activePreviewObj.ZOrder;
            }
            catch (Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulateImageObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates a PageLayout Model Image object from an Active Preview Photo Image object.
        /// </summary>
        /// <param name="activePreviewObj">Active Preview Photo Image Object.</param>
        /// <param name="pageLayoutObj">PageLayoutModel Image Object.</param>
        private void PopulateImageObject(PhotoImageGraphic activePreviewObj, Image pageLayoutObj)
        {
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulateImageObject()";
            try
            {
                errMsg = "S T A R T  PopulateImageObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                pageLayoutObj.PreserveAspectRatio = true;
                pageLayoutObj.CropUnits = CropUnit.Pixels;
                pageLayoutObj.ImageURL = activePreviewObj.ImagePath;

                //populate the parent object members
                System.Drawing.Point position = new System.Drawing.Point(Convert.ToInt32(activePreviewObj.LocationInHundredsInch.X, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.LocationInHundredsInch.Y, CultureInfo.InvariantCulture));
                pageLayoutObj.Location = position;
                pageLayoutObj.ObjectType = DrawingObjectDataType.Image;

                //populate image and date stamp specific members
                pageLayoutObj.UseThumbnailGenerator = activePreviewObj.PrintWithThumbnail;
                // Photo and linked images take their rotation from ImageRotation, not from
                // ObjectRotationAngle as the other objects do.
                pageLayoutObj.Rotation = this.ConvertRotation(activePreviewObj.ImageRotation);
                System.Drawing.Size sizeAndLocation = new System.Drawing.Size(Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Width, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Height, CultureInfo.InvariantCulture));
                pageLayoutObj.SizeAndLocation = new System.Drawing.Rectangle(position, sizeAndLocation);
                pageLayoutObj.ZOrder = activePreviewObj.ZOrder;
            }
            catch (Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulateImageObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates a PageLayout Model Image object from an Active Preview Linked Image object.
        /// </summary>
        /// <param name="activePreviewObj">Active Preview Linked Image Object.</param>
        /// <param name="pageLayoutObj">PageLayoutModel Image Object.</param>
        private void PopulateImageObject(LinkedImageGraphic activePreviewObj, Image pageLayoutObj)
        {
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulateImageObject()";
            try
            {
                errMsg = "S T A R T  PopulateImageObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                pageLayoutObj.PreserveAspectRatio = true;
                pageLayoutObj.CropUnits = CropUnit.Pixels;
                // A linked image keeps its aspect ratio, carries an optional crop rectangle and
                // can have a date stamp attached as a child text object.
                pageLayoutObj.ImageURL = activePreviewObj.ImagePath;
                pageLayoutObj.SubType = ImageSubType.LinkedImage;

                //check if image is cropped inside a rectangle--set appropriate crop flags.
                pageLayoutObj.CropRect = activePreviewObj.UnrotatedImageOffsetRectangle;
                // A non-empty offset rectangle means the image is cropped inside its frame, so
                // best fit is switched on together with the crop rectangle.
                if (activePreviewObj.UnrotatedImageOffsetRectangle != System.Drawing.Rectangle.Empty)
                {
                    pageLayoutObj.UsingBestFit = true;
                }
                else
                {
                    pageLayoutObj.UsingBestFit = false;
                }

                //populate the parent object members
                System.Drawing.Point position = new System.Drawing.Point(Convert.ToInt32(activePreviewObj.LocationInHundredsInch.X, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.LocationInHundredsInch.Y, CultureInfo.InvariantCulture));
                pageLayoutObj.Location = position;
                pageLayoutObj.ObjectType = DrawingObjectDataType.Image;

                //populate image and date stamp specific members
                pageLayoutObj.UseThumbnailGenerator = activePreviewObj.PrintWithThumbnail;
                // Printing with the thumbnail generator overrides any crop. Best fit and the crop
                // rectangle set above are cleared, so this must stay after those assignments.
                if(pageLayoutObj.UseThumbnailGenerator == true)
                {
                    pageLayoutObj.UsingBestFit = false;
                    pageLayoutObj.CropRect = System.Drawing.Rectangle.Empty;
                }
                pageLayoutObj.Rotation = this.ConvertRotation(activePreviewObj.ImageRotation);
                System.Drawing.Size sizeAndLocation = new System.Drawing.Size(Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Width, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Height, CultureInfo.InvariantCulture));
                pageLayoutObj.SizeAndLocation = new System.Drawing.Rectangle(position, sizeAndLocation);
                pageLayoutObj.ZOrder = activePreviewObj.ZOrder;

                //Date Stamping is now part of the image drawing command. Display date stamp if enabled by setting the text element.
                if (activePreviewObj.DateStamp.Enabled)
                {
                    IXVEVO.CUE.Printing.PageLayoutModel.FontInfo fontInfo = new IXVEVO.CUE.Printing.PageLayoutModel.FontInfo();
                    fontInfo.FontFamily = new System.Drawing.FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
                    // The stamp font is fixed: generic sans serif, size 12, in yellow. None of it
                    // is taken from the design.
                    fontInfo.FontSize = 12;
                    fontInfo.TextColor = System.Drawing.Color.Yellow;
                    
                    pageLayoutObj.AddDrawingObject(
                        new Text(
                        activePreviewObj.DateStamp.ToString(),
                        fontInfo,
                        new System.Drawing.Point((int)(pageLayoutObj.SizeAndLocation.Width * 0.1f), (int)(pageLayoutObj.SizeAndLocation.Height * 0.87f)),
                        10, Rotation.CCW0, TextSubType.TextObj));
                }

            }
            catch (Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulateImageObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }

        /// <summary>
        /// Populates PageLayout Model Image object from an Active Preview DocumentGraphic object.
        /// </summary>
        /// <param name="activePreviewObj">Active Preview DocumentGraphic Object.</param>
        /// <param name="pageLayoutObj">PageLayoutModel Image Object.</param>
        private void PopulateImageObject(DocumentGraphic activePreviewObj, Image pageLayoutObj)
        {
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "PopulateImageObject()";
            try
            {
                errMsg = "S T A R T  PopulateImageObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Enter, _ClassName, objName, errMsg);

                // Document graphics draw at actual size. Neither the aspect-ratio setting nor the
                // crop units are set here, unlike the other image types.
                pageLayoutObj.DrawImageActualSize = true;
                pageLayoutObj.ImageURL = activePreviewObj.ImagePath;

                //populate the parent object members
                System.Drawing.Point position = new System.Drawing.Point(Convert.ToInt32(activePreviewObj.LocationInHundredsInch.X, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.LocationInHundredsInch.Y, CultureInfo.InvariantCulture));
                pageLayoutObj.Location = position;
                pageLayoutObj.ObjectType = DrawingObjectDataType.Image;
                pageLayoutObj.Rotation = this.ConvertRotation(activePreviewObj.ObjectRotationAngle);
                System.Drawing.Size sizeAndLocation = new System.Drawing.Size(Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Width, CultureInfo.InvariantCulture), Convert.ToInt32(activePreviewObj.SizeInHundredthsInch.Height, CultureInfo.InvariantCulture));
                pageLayoutObj.SizeAndLocation = new System.Drawing.Rectangle(position, sizeAndLocation);
                pageLayoutObj.ZOrder = activePreviewObj.ZOrder;

            }
            catch (Exception Exc)
            {
                errMsg = string.Format(" *** Exception : {0}", Exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                throw Exc;
            }
            finally
            {
                errMsg = "E N D  PopulateImageObject().";
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exit, _ClassName, objName, errMsg);
            }
        }
        #endregion

        #region Converion Utility Methods
        /// <summary>
        /// Convert String Alignment to Page Layout Alignmnet.
        /// </summary>
        /// <param name="horizAlign">A String Alignment.</param>
        /// <returns>A Page Layout Alignment.</returns>
        private System.Drawing.StringAlignment ConvertAlignment(System.Windows.Forms.HorizontalAlignment horizAlign)
        {
            System.Drawing.StringAlignment finalAlignment = System.Drawing.StringAlignment.Near;
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "ConvertAlignment()";       
            try
            {
                switch (horizAlign)
                {
                    case System.Windows.Forms.HorizontalAlignment.Center:
                        return System.Drawing.StringAlignment.Center;

                    case System.Windows.Forms.HorizontalAlignment.Right:
                        return System.Drawing.StringAlignment.Far;

                    case System.Windows.Forms.HorizontalAlignment.Left:
                        return System.Drawing.StringAlignment.Near;

                    default:
                        // This exception is caught just below and turned into the Near default, so
                        // callers never see it.
                        throw new System.Exception("UnRecongized String Alignment!");
                }
            }
            catch (System.Exception ex)
            {
                errMsg = String.Format(" *** Exception : {0}\nSetting Alignment Value to {1}!", ex.Message, finalAlignment.ToString());
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                // The catch returns the default Near alignment instead of rethrowing.
                return finalAlignment;
            }
        }

        /// <summary>
        /// Convert Active Preview Object Roation to Page Layout Rotation.
        /// </summary>
        /// <param name="graphicObjectRotation">Active Preview Object Rotation Value.</param>
        /// <returns>PageLayout Rotation Value.</returns>
        private IXVEVO.CUE.Printing.PageLayoutModel.Rotation ConvertRotation(RotateType graphicObjectRotation)
        {
            // local member so it can be changed dynamically.
            string objName = "ConvertRotation()";       
            string errMsg = null;

            try
            {
                switch (graphicObjectRotation)
                {
                    case RotateType.RotateNone:
                        return Rotation.CCW0;

                    case RotateType.Rotate270:
                        return Rotation.CCW90;

                    case RotateType.Rotate180:
                        return Rotation.CCW180;

                    case RotateType.Rotate90:
                        return Rotation.CCW270;

                    case RotateType.RotateAuto:
                        return Rotation.AutoRotate;

                    default:
                            // Unlisted RotateType values fall back to NoRotation, while the catch
                            // returns Auto; the two fallbacks differ.
                            return Rotation.CCW0;                        
                }
            }
            catch(System.Exception ex)
            {
                errMsg = String.Format(" *** Exception : {0}\nSetting Rotation Value to Auto!", ex.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                // This catch returns Auto, whereas the default case above returns NoRotation.
                return Rotation.AutoRotate;
            }
        }

        /// <summary>
        /// Convert Active Preview Object Roation to Page Layout Rotation.
        /// </summary>
        /// <param name="graphicObjectRotation">Active Preview Object Rotation Value (in Degrees).</param>
        /// <returns>PageLayout Rotation Value.</returns>
        private IXVEVO.CUE.Printing.PageLayoutModel.Rotation ConvertRotation(int graphicObjectRotation)
        {
            // local member so it can be changed dynamically.
            string objName = "ConvertRotation()";    
            string errMsg = null;

            try
            {
                // Angles are bucketed down to the nearest quarter turn, so 89 gives NoRotation and
                // 135 gives Clockwise90. Negative angles fall into this first branch and become
                // NoRotation.
                if (graphicObjectRotation < 90)
                {
                    return Rotation.CCW0;
                }
                else if (graphicObjectRotation < 180)
                {
                    return Rotation.CCW270;
                }
                else if (graphicObjectRotation < 270)
                {
                    return Rotation.CCW180;
                }
                else if (graphicObjectRotation < 360)
                {
                    return Rotation.CCW90;
                }
                else
                {
                    // Any angle of 360 or more maps to Auto rather than wrapping, so 360 gives
                    // Auto and 450 does not become Clockwise90.
                    return Rotation.AutoRotate;
                }
            }
            catch (System.Exception ex)
            {
                errMsg = String.Format(" *** Exception : {0}\nSetting Rotation Value to Auto!", ex.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                // In the catch, the fallback is Auto, matching the behaviour for angles of 360 and
                // above.
                return Rotation.AutoRotate;
            }
        }
        
        /// <summary>
        /// Convert Dash Style object to Line Style object.
        /// </summary>
        /// <param name="dashStyle">Dash Style Object.</param>
        /// <returns>Line Style Graphic Page Layout Element.</returns>
        private IXVEVO.CUE.Printing.PageLayoutModel.LineStyle ConvertDashStyleToLineStyle(DashStyle dashStyle)
        {
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "ConvertDashStyleToLineStyle()";    
            try
            {
                switch (dashStyle)
                {
                    case DashStyle.Solid:
                        return LineStyle.SingleLine;

                    case DashStyle.Dot:
                        return LineStyle.DotLine;

                    // DashDotDot is mapped to Dotted while DashDot is mapped to Dashed, so the
                    // page layout keeps only the dominant pattern.
                    case DashStyle.DashDotDot:
                        return LineStyle.DotLine;

                    case DashStyle.DashDot:
                        return LineStyle.DashLine;

                    case DashStyle.Dash:
                        return LineStyle.DashLine;

                    case DashStyle.Custom:
                        // A custom dash pattern cannot be expressed in LineStyle and is printed as
                        // solid.
                        return LineStyle.SingleLine;

                    default:
                        // Any other value is caught below and becomes LineStyle.None, so the line
                        // keeps its colour and width but is given no style.
                        throw new System.Exception("Un-Recognized Dash Style Type!");
                }
            }
            catch (System.Exception ex)
            {
                LineStyle _defaultLineStyle = LineStyle.SingleLine;
                errMsg = String.Format(" *** Exception : {0}\nSetting Dash Style Value to {1}!", ex.Message, _defaultLineStyle.ToString());
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                return _defaultLineStyle;
            }
        }

        /// <summary>
        /// Convert two Points (starting point, and ending point) to a Length.
        /// </summary>
        /// <param name="startPos">Starting Point.</param>
        /// <param name="endPos">Ending Point.</param>
        /// <returns>Length (in double values) between the Start Point and End Point.</returns>
        private double ConvertToLength(System.Drawing.Point startPos, System.Drawing.Point endPos)
        {
            double length;
            double deltaX;
            double deltaY;
            string errMsg = null;

            // local member so it can be changed dynamically.
            string objName = "ConvertToLength()";
            try
            {
                // Taking Math.Abs here does not change the result because the difference is
                // squared next. The line length is the same whichever end is the start.
                deltaX = Math.Abs(Convert.ToDouble(endPos.X, CultureInfo.InvariantCulture) - Convert.ToDouble(startPos.X, CultureInfo.InvariantCulture));
                deltaY = Math.Abs(Convert.ToDouble(endPos.Y, CultureInfo.InvariantCulture) - Convert.ToDouble(startPos.Y, CultureInfo.InvariantCulture));
                // This is the Euclidean distance in hundredths of an inch. For example, a start of
                // (0,0) and an end of (300,400) gives sqrt(90000+160000) = 500.
                length = Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
                return length;
            }
            catch (System.Exception ex)
            {
                errMsg = String.Format(" *** Exception : {0}\nUnable to Convert to Length... Returning Length as 0.0!", ex.Message);
                ActivePreviewDataConversionTracing.TraceMsg(Subsystem.PrintServiceTracing.GetTrace().Exception, _ClassName, objName, errMsg);
                // A failed calculation is logged and yields a zero length instead of stopping the
                // page conversion.
                return 0.0;
            }
        }
        #endregion
    }

}
