/*
 * Holds the cached state of an index print job, chiefly the collection of design surfaces that
 * make up its pages. After the user edits them in the preview, it rewrites the title and page
 * number labels on those pages. ModifyTitleAndCaptions walks every page and its drawing objects,
 * picks labels by their tag, and applies the text choices from an ActivePreviewDataModelChanges
 * and the optional UIFont. FormatPageNumber builds each page's caption from a localized format
 * string taken from the shared string resource manager. The remaining properties are plain
 * settable values that the constructor gives defaults.
 */
using System;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Gallery.Projects;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;

using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(false)]
    public class IndexPageCacheData
    {
        //
        // Constants
        //
        private const string CLASSNAME = "IndexPageCacheData";
        private const string BLANK = "";
        /// <summary>
        /// Tags are matched case-insensitively with the invariant culture, so "TextTitle" or
        /// "PAGENUMBER" also match these constants.
        /// </summary>
        private const string TAG_TITLE = "textTitle";
        private const string TAG_PAGE_NUMBER = "pageNumber";

        //
        // Data Members
        //
        private DesignSurfaceCollection _DesignSurfaces;
        private Project _IndexPrj;
        private string _InputXmlDoc;
        private int _NumThumbnailsPerPage;
        private bool _PageNumFlag;
        private PaperTypes _PaperTypesObj;
        private bool _SupportsTitle;
        private string _Title;
        private bool _TitleFlag;
        /// <summary>
        /// When null, label fonts are left untouched; when set, its family, name, size and style
        /// are copied onto every matched title and page number label.
        /// </summary>
        private System.Drawing.Font _UIFont;

        //
        // Properties
        //
        public DesignSurfaceCollection DesignSurfaces
        {
            get { return (_DesignSurfaces); }
            set { _DesignSurfaces = value; }
        }

        public Project IndexPrj
        {
            get { return (_IndexPrj); }
            set { _IndexPrj = value; }
        }

        public string InputXmlDoc
        {
            get { return (_InputXmlDoc); }
            set { _InputXmlDoc = value; }
        }

        public int NumThumbnailsPerPage
        {
            get { return (_NumThumbnailsPerPage); }
            set { _NumThumbnailsPerPage = value; }
        }

        public bool PageNumFlag
        {
            get { return (_PageNumFlag); }
            set { _PageNumFlag = value; }
        }

        public PaperTypes PaperTypesObj
        {
            get { return (_PaperTypesObj); }
            set { _PaperTypesObj = value; }
        }

        public bool SupportsTitle
        {
            get { return (_SupportsTitle); }
            set { _SupportsTitle = value; }
        }

        public string Title
        {
            get { return (_Title); }
            set { _Title = value; }
        }

        public bool TitleFlag
        {
            get { return (_TitleFlag); }
            set { _TitleFlag = value; }
        }

        public System.Drawing.Font UIFont
        {
            get { return (_UIFont); }
            set { _UIFont = value; }
        }

        //
        // CachePageData Private Members.
        //
        private System.Resources.ResourceManager _ResourceMgr = ResourcesFactory.Resources.StringResourceManager;

        //
        // Constructors
        //
        public IndexPageCacheData()
        {
            string traceMsg = string.Empty;

            try {
                traceMsg = string.Format("{0} entered", "IndexPageCacheData Ctor");
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "IndexPageCacheData Ctor",
                    traceMsg);

                // Starts as an empty collection, so ModifyTitleAndCaptions only traces and returns
                // until pages are added or the collection is replaced.
                this.DesignSurfaces = new DesignSurfaceCollection();
                this.IndexPrj = null;
                this.InputXmlDoc = string.Empty;
                this.NumThumbnailsPerPage = 0;
                this.PageNumFlag = false;
                // The defaults are Letter paper, titles supported but switched off, no page
                // numbers, no project and no thumbnails per page.
                this.PaperTypesObj = PaperTypes.Letter;
                this.SupportsTitle = true;
                this.Title = string.Empty;
                this.TitleFlag = false;
            }
            finally {
                traceMsg = string.Format("{0} exited", "IndexPageCacheData Ctor");
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "IndexPageCacheData Ctor",
                    traceMsg);
            }
        }

        //
        // Private Methods
        //
        private string FormatPageNumber(int pageNum)
        {
            string pageFormat = string.Empty;
            string pageNumber = string.Empty;
            string methodName = "FormatPageNumber()";
            string traceMsg = null;

            try {
                // The resource is a composite format whose {0} receives the page number; with a
                // format such as "Page {0}", pageNum 3 gives "Page 3". The lookup uses the current
                // thread's culture, so the caption follows the UI language.
                pageFormat = _ResourceMgr.GetString("PageNumber", System.Threading.Thread.CurrentThread.CurrentCulture);
                pageNumber = string.Format(pageFormat, pageNum.ToString());
                return (pageNumber);
            }
            catch (System.Exception error) {
                traceMsg = string.Format(" *** Exception : Unable To Format String.\n{0}", error.Message);
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    CLASSNAME,
                    methodName,
                    traceMsg);
                return (string.Empty);
            }
        }

        //
        // Public Methods
        //
        public void ModifyTitleAndCaptions(ActivePreviewDataModelChanges changes)
        {
            // Each page is handled in its own try block, so a failing page is traced and skipped
            // while later pages are still updated. Only a failure outside that block, such as a
            // null DesignSurfaces, is traced and rethrown to the caller.
            DesignSurface currentPage = null;
            GraphicObject currentObject = null;
            bool labelFound = false;
            bool pageLabelFound = false;
            int numDrawingObjects = 0;
            int numPages = 0;
            int i = 0;
            int j = 0;
            int pageNumber = 0;
            string methodName = "ModifyTitleAndCaptions()";
            string traceMsg = null;

            try {
                // foreach page in designsurface collection

                traceMsg = string.Format("{0} entered", methodName);
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    methodName,
                    traceMsg);

                traceMsg = "START ... Loop Through All Pages.";
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    CLASSNAME,
                    methodName,
                    traceMsg);

                // Loop Through All Pages.
                numPages = this.DesignSurfaces.Count;
                for (i = 0; i < numPages; i++) {
                    try {
                        // foreach drawing object
                        currentPage = this.DesignSurfaces[i];
                        // Captions are 1-based: the surface at index 0 is captioned as page 1, and
                        // index 4 as page 5.
                        pageNumber = i + 1;
                        numDrawingObjects = currentPage.DrawingObjects.Count;
                        labelFound = false;
                        // Both flags are reset for each page, so the early exit below needs a
                        // title label and a page number label on the current page.
                        pageLabelFound = false;

                        traceMsg = "START ... Loop Through All Drawing Objects.";
                        IndexPrintTrace.TraceMsg(
                            Tracing.GetTrace().Info,
                            CLASSNAME,
                            methodName,
                            traceMsg);

                        // Loop Through All Drawing Objects.
                        for (j = 0; j < numDrawingObjects; j++) {
                            currentObject = currentPage.DrawingObjects[j];
                            if (currentObject == null) {
                                // This lands in the per-page catch, which abandons the rest of
                                // this page's objects but keeps the page loop going.
                                throw new System.NullReferenceException("Invalid DrawingObject.");
                            }

                            // If Tag == textTitle Then Modify
                            if (string.Compare((string)currentObject.Tag, TAG_TITLE, true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
                                // Tags are cast to string before comparing: a null Tag never
                                // matches and is skipped, while a non-string Tag throws
                                // InvalidCastException into the per-page catch. A matched object
                                // must be a LabelTextGraphic, or the casts below fail the same
                                // way.
                                if (changes.TitleChanged)
                                    ((LabelTextGraphic)currentObject).Text = changes.UserTitle;

                                // UIFont.Size is a float, and Convert.ToInt32 rounds to the
                                // nearest integer with ties to even: 10.5 gives 10 and 11.5 gives
                                // 12.
                                if (this.UIFont != null) {
                                    ((LabelTextGraphic)currentObject).FontInfo.FontFamily = this.UIFont.FontFamily;
                                    ((LabelTextGraphic)currentObject).FontInfo.FontFamilyName = this.UIFont.Name;
                                    ((LabelTextGraphic)currentObject).FontInfo.FontSize = System.Convert.ToInt32(this.UIFont.Size);
                                    ((LabelTextGraphic)currentObject).FontInfo.FontStyleObj = this.UIFont.Style;
                                }
                                labelFound = true;
                            }
                            // Else If Tag == pageNumber Then Modify
                            else if (string.Compare((string)currentObject.Tag, TAG_PAGE_NUMBER, true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
                                // When PageNumCaptionChanged is false, the caption keeps its
                                // existing text, but the UI font below is still applied.
                                if (changes.PageNumCaptionChanged) {
                                    // UserPageNumCaption picks the text: true gives
                                    // FormatPageNumber(pageNumber), which itself may be empty on
                                    // failure, and false gives BLANK.
                                    if (changes.UserPageNumCaption) {
                                        ((LabelTextGraphic)currentObject).Text = this.FormatPageNumber(pageNumber);
                                    }
                                    else {
                                        ((LabelTextGraphic)currentObject).Text = BLANK;
                                    }
                                }

                                if (this.UIFont != null) {
                                    ((LabelTextGraphic)currentObject).FontInfo.FontFamily = this.UIFont.FontFamily;
                                    ((LabelTextGraphic)currentObject).FontInfo.FontFamilyName = this.UIFont.Name;
                                    ((LabelTextGraphic)currentObject).FontInfo.FontSize = System.Convert.ToInt32(this.UIFont.Size);
                                    ((LabelTextGraphic)currentObject).FontInfo.FontStyleObj = this.UIFont.Style;
                                }
                                pageLabelFound = true;
                            }

                            // Scanning stops once both kinds of label are found. Later objects on
                            // this page that carry the same tags are not updated, while duplicates
                            // seen earlier are.
                            if (labelFound) {
                                if (pageLabelFound) {
                                    break;
                                }
                            }
                        }

                        traceMsg = "FINISH ... Loop Through All Drawing Objects.";
                        IndexPrintTrace.TraceMsg(
                            Tracing.GetTrace().Info,
                            CLASSNAME,
                            methodName,
                            traceMsg);
                    }
                    catch (System.Exception error) {
                        // Swallowed: the page keeps any changes applied before the failure, and
                        // the loop moves on to the next page.
                        traceMsg = string.Format(" *** Page Exception : {0}", error.Message);
                        IndexPrintTrace.TraceMsg(
                            Tracing.GetTrace().Exception,
                            CLASSNAME,
                            methodName,
                            traceMsg);
                    }
                }

                traceMsg = "FINISH ... Loop Through All Pages.";
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    CLASSNAME,
                    methodName,
                    traceMsg);
            }
            catch (System.Exception error) {
                traceMsg = string.Format("***** ERROR ***** Unable to Modify Title And Captions. \n{0}", error.Message);
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Exception,
                    CLASSNAME,
                    methodName,
                    traceMsg);
                // Rethrows after tracing; the finally block still traces the method's exit either
                // way.
                throw (error);
            }
            finally {
                traceMsg = "E N D";
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    methodName,
                    traceMsg);
            }
        }
    }
}
