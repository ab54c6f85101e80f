/*
 * Turns a page-layout XML string into a filled ActivePreviewControl. The string is deserialized
 * into a PrintLayout, each chosen page becomes a DesignSurface, and each drawing object on a page
 * becomes the matching preview graphic. Control runs from CreateAndPopulateActivePreview to
 * PopulateActivePreview, which checks its input, keeps the string, control and layout in instance
 * fields, and then calls LoadActivePreview. LoadActivePreview walks every page, or a caller's list
 * of 1-based page numbers, and PopulateDesignSurface hands each object to a type-specific copier.
 * Small converters map rotation, alignment and line-style values, falling back to a default
 * instead of throwing.
 */
namespace IXVEVO.CUE.Printing.ActivePreview
{
    using System;
    using System.Globalization;
    using System.Drawing;
    using System.Runtime.InteropServices;

    using Tracing = IXVEVO.CUE.Printing.Subsystem.PrintServiceTracing;

    /// <summary>
    /// Class PageLayoutToActivePreview
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisibleAttribute(false)]
    public class PageLayoutToActivePreview
    {
        /// <summary>
        /// Pi for the degrees-to-radians step in ConvertToEndPosition. For example, 90 degrees
        /// times dPi/180 gives about 1.5708 radians, whose sine is 1 and whose cosine is close to
        /// 0.
        /// </summary>
        private const double dPi = Math.PI;
        /// <summary>
        /// Class name written into every trace message this class emits, so its log lines can be
        /// told apart from those of other converters sharing the same tracing sink.
        /// </summary>
        private const string _ClassName = "PageLayoutToActivePreview";

        /// <summary>
        /// The last layout string accepted by a PopulateActivePreview call. It is stored before
        /// deserialization, so it still holds that string when the string then fails to parse.
        /// </summary>
        private string _PageLayoutDoc;
        /// <summary>
        /// Layout tree from the most recent populate call. It is set to null when deserialization
        /// fails. After a later failure during page loading it still holds the new layout. Both
        /// LoadActivePreview overloads read their pages from this field, so it has to be assigned
        /// before they run.
        /// </summary>
        private IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout _PrintLayoutData;
        /// <summary>
        /// Preview control of the most recent populate call. It is set as soon as the arguments
        /// pass validation, so after a later step throws it can refer to a control left empty or
        /// partly filled.
        /// </summary>
        private ActivePreviewControl _ActivePreviewData;

        /// <summary>
        /// The three properties are read-only views of the fields. They read null until the first
        /// populate call, and each later call overwrites them, so they describe only the latest
        /// call.
        /// </summary>
        public string PageLayoutDoc
        {
            get { return _PageLayoutDoc; }
        }

        public IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout PrintLayoutData
        {
            get { return _PrintLayoutData; }
        }

        public ActivePreviewControl ActivePreviewData
        {
            get { return _ActivePreviewData; }
        }

        /// <summary>
        /// Constructors
        /// </summary>
        public PageLayoutToActivePreview()
        {
            String strMessage = null;
            String strClassMethod = "Default CTOR PageLayoutToActivePreview()";

            try
            {
                strMessage = "S T A R T  Default CTOR PageLayoutToActivePreview().";
                // Entry is traced at the top of the try and exit in the finally. Every method that
                // traces here follows this pattern, so each entry line gets a matching exit line
                // even when the body throws part way.
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // Initialize Members
                strMessage = "Initialize Members.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Only the layout field is assigned here. The string and control fields also start
                // out null, so all three properties read null until a PopulateActivePreview call
                // fills them.
                _PrintLayoutData = null;
            }
            finally
            {
                strMessage = "E N D  Default CTOR PageLayoutToActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: CreateAndPopulateActivePreview
        /// </summary>
        /// <param name="pageLayoutDoc"></param>
        /// <returns>ActivePreviewControl</returns>
        public ActivePreviewControl CreateAndPopulateActivePreview(string pageLayoutDoc)
        {
            ActivePreviewControl activePreview;
            String strMessage = null;
            String strClassMethod = "CreateAndPopulateActivePreview()";

            try
            {
                strMessage = "S T A R T  CreateAndPopulateActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // Create ActivePreviewControl
                strMessage = "Create ActivePreviewControl Object.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // A new control is built on every call, so no surfaces from an earlier preview can
                // carry over. Once PopulateActivePreview accepts it, the instance fields point to
                // this control.
                activePreview = new ActivePreviewControl();

                // Invoke PopulateActivePreview()
                strMessage = "Invoke PopulateActivePreview Method.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // The page count this call returns is dropped. A layout with zero pages, or a
                // custom list whose numbers are all out of range, therefore still yields a
                // non-null control with no surfaces. Any exception from validation, parsing or
                // page conversion ends in the catch below.
                this.PopulateActivePreview(pageLayoutDoc, activePreview);

                // Return ActivePreviewControl
                strMessage = "Return Populated ActivePrevewControl Object.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                return activePreview;
            }
            catch (Exception exc)
            {
                // Every failure becomes one traced message and a null result. Callers must test
                // for null, because neither the exception type nor the stack reaches them, only
                // this log line.
                strMessage = string.Format(
                    " *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);

                // Cannot Throw Exception as VBA App Will Incur Access Violation
                return null;
            }
            finally
            {
                strMessage = "E N D  CreateAndPopulateActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: CreateAndPopulateActivePreview
        /// </summary>
        /// <param name="pageLayoutDoc"></param>
        /// <returns></returns>
        public ActivePreviewControl CreateAndPopulateActivePreview(string pageLayoutDoc, int[] customPages)
        {
            ActivePreviewControl activePreview;
            String strMessage = null;
            String strClassMethod = "CreateAndPopulateActivePreview()";

            try
            {
                strMessage = "S T A R T  CreateAndPopulateActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // Create ActivePreviewControl
                strMessage = "Create ActivePreviewControl Object.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                activePreview = new ActivePreviewControl();

                // Invoke PopulateActivePreview()
                strMessage = "Invoke PopulateActivePreview Method.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Same flow as the one-argument overload, but only the pages listed in customPages
                // are converted. A null array makes LoadActivePreview throw, and that ends here as
                // a null return.
                this.PopulateActivePreview(pageLayoutDoc, activePreview, customPages);

                // Return ActivePreviewControl
                strMessage = "Return Populated ActivePrevewControl Object.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                return activePreview;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);

                // Cannot Throw Exception as VBA App Will Incur Access Violation
                return null;
            }
            finally
            {
                strMessage = "E N D  CreateAndPopulateActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateActivePreview
        /// </summary>
        /// <param name="pageLayoutDoc"></param>
        /// <param name="activePreview"></param>
        /// <returns></returns>
        public int PopulateActivePreview(string pageLayoutDoc, ActivePreviewControl activePreview)
        {
            int iReturn = 0;
            String strMessage = null;
            String strClassMethod = "PopulateActivePreview()";

            try
            {
                strMessage = "S T A R T  PopulateActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // Empty text is rejected before any field changes. A null string throws on the
                // Length read itself. That exception also lands in the outer catch, where it is
                // traced and rethrown.
                if (pageLayoutDoc.Length == 0)
                {
                    // Invalid Serialized Page Layout String
                    throw new ArgumentException("Invalid (Empty) Page Layout XML Doc String.");
                }

                if (activePreview == null)
                {
                    // Invalid ActivePreviewControl Object
                    throw new ArgumentException("Invalid (Null) Active Preview Control Object.");
                }

                // Set Internal Members
                _PageLayoutDoc = pageLayoutDoc;
                // Both fields are assigned before parsing. PageLayoutDoc and ActivePreviewData
                // therefore reflect this call even if deserialization or page loading fails below.
                _ActivePreviewData = activePreview;

                // De-Serialize Page Layout XML String
                strMessage = "De-Serialize PageLayoutDoc XML String.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                try
                {
                    // DeSerialize builds the PrintLayout tree that LoadActivePreview then walks,
                    // reading its Pages collection and each page's DrawingObjects.
                    _PrintLayoutData = IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.DeSerialize(pageLayoutDoc);
                }
                catch (Exception exc)
                {
                    // The parse failure is raised again as a plain Exception that carries only the
                    // original message text. Callers see the wording of the parse error but not
                    // its type or inner exception.
                    strMessage = string.Format(
                        " *** Exception : Unable to De-Serialize PageLayoutDoc XML String!\n{0}", exc.Message);
                    ActivePreviewDataConversionTracing.TraceMsg(
                        Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);

                    // Clearing the field means a layout left from an earlier successful call is
                    // not kept alongside this call's string and control.
                    _PrintLayoutData = null;        // Reset
                    throw new Exception(strMessage);
                }

                // Translate Page Layout Objects into ActivePreviewControl Objects
                strMessage = "Transform PrintLayout Objects into ActivePreviewControl Objects.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // The result is the number of DesignSurfaces added. On this full-document path it
                // equals the layout's page count whenever the call returns normally.
                iReturn = LoadActivePreview(_PrintLayoutData, activePreview);
                _ActivePreviewData = activePreview;

                return iReturn;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);

                // Unlike CreateAndPopulateActivePreview, which turns every failure into null, this
                // public method passes exceptions on to a caller that invokes it directly.
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateActivePreview
        /// </summary>
        /// <param name="pageLayoutDoc"></param>
        /// <param name="activePreview"></param>
        /// <returns></returns>
        public int PopulateActivePreview(string pageLayoutDoc, ActivePreviewControl activePreview, int[] customPages)
        {
            int iReturn = 0;
            String strMessage = null;
            String strClassMethod = "PopulateActivePreview()";

            try
            {
                strMessage = "S T A R T  PopulateActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // Validation, field assignment and parsing repeat the two-argument overload step
                // for step. Only the LoadActivePreview call at the end differs.
                if (pageLayoutDoc.Length == 0)
                {
                    // Invalid Serialized Page Layout String
                    throw new ArgumentException("Invalid (Empty) Page Layout XML Doc String.");
                }

                if (activePreview == null)
                {
                    // Invalid ActivePreviewControl Object
                    throw new ArgumentException("Invalid (Null) Active Preview Control Object.");
                }

                // Set Internal Members
                _PageLayoutDoc = pageLayoutDoc;
                _ActivePreviewData = activePreview;

                // De-Serialize Page Layout XML String
                strMessage = "De-Serialize PageLayoutDoc XML String.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                try
                {
                    _PrintLayoutData = IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.DeSerialize(pageLayoutDoc);
                }
                catch (Exception exc)
                {
                    strMessage = string.Format(
                        " *** Exception : Unable to De-Serialize PageLayoutDoc XML String!\n{0}", exc.Message);
                    ActivePreviewDataConversionTracing.TraceMsg(
                        Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);

                    _PrintLayoutData = null;        // Reset
                    throw new Exception(strMessage);
                }

                // Translate Page Layout Objects into ActivePreviewControl Objects
                strMessage = "Transform PrintLayout Objects into ActivePreviewControl Objects.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Pages actually loaded can be fewer than customPages.Length, because out-of-range
                // numbers are skipped. They can also exceed the document's page count, because
                // repeated numbers are loaded again.
                iReturn = LoadActivePreview(_PrintLayoutData, activePreview, customPages);
                _ActivePreviewData = activePreview;

                return iReturn;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);

                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: LoadActivePreview (Entire Document Population)
        /// </summary>
        /// <param name="printLayoutData"></param>
        /// <param name="activePreview"></param>
        /// <returns></returns>
        private int LoadActivePreview(IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout printLayoutData, ActivePreviewControl activePreview)
        {
            int iPageCount = 0;
            int iPagesLoaded = 0;
            IXVEVO.CUE.Printing.PageLayoutModel.Page printPage = null;
            DesignSurface designSurface = null;
            String strMessage = null;
            String strClassMethod = "LoadActivePreview()";

            try
            {
                strMessage = "S T A R T  LoadActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // This method is reached after PopulateActivePreview has assigned the field, so
                // the check only catches calls made out of that order. A null layout aborts before
                // the control is cleared.
                if (_PrintLayoutData == null)
                {
                    throw new Exception("Invalid (Null) Print Layout Data Object!");
                }

                // Determine # of Pages
                strMessage = "Determine Number Of Pages.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Pages is indexed from 0 here. The custom-page overload instead takes numbers
                // starting at 1 and subtracts one.
                iPageCount = _PrintLayoutData.Pages.Count;

                // Clear ActivePreview DesignSurfaces
                strMessage = "Clear Active Preview Design Surface Collection.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Existing surfaces are removed first, so repeated populate calls on the same
                // control replace its pages instead of appending to them.
                activePreview.RemoveAllDesignSurfaces();

                // Loop Through All Pages
                strMessage = "Loop Through All Pages.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Surfaces are added in document order, so the k-th surface on the control comes
                // from layout page k.
                for (int iPageCnt = 0; iPageCnt < iPageCount; iPageCnt++)
                {
                    strMessage = string.Format("   ... <<< Page #{0} of {1} >>>",
                        (iPageCnt + 1), iPageCount);
                    ActivePreviewDataConversionTracing.TraceMsg(
                        Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);

                    printPage = _PrintLayoutData.Pages[iPageCnt];
                    designSurface = new DesignSurface();

                    // If any object on the page cannot be converted, the exception ends the loop.
                    // This page's surface is never added, but surfaces added for earlier pages
                    // stay on the control.
                    this.PopulateDesignSurface(printPage, designSurface);
                    activePreview.AddDesignSurface(designSurface);
                    iPagesLoaded++;
                }
                return iPagesLoaded;
            }
            catch (Exception exc)
            {
                // Each level catches, traces and rethrows. A failure deep inside one drawing
                // object therefore writes an exception line at every level it passes through, up
                // to PopulateActivePreview.
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);

                throw exc;
            }
            finally
            {
                strMessage = "E N D  LoadActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: LoadActivePreview (Custom Pages Population)
        /// </summary>
        /// <param name="printLayoutData"></param>
        /// <param name="activePreview"></param>
        /// <returns></returns>
        private int LoadActivePreview(IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout printLayoutData,
            ActivePreviewControl activePreview, int[] customPages)
        {
            int iDocPageCount = 0;
            int iCustomPageCount = 0;
            int iCustomPage = 0;
            int iPagesLoaded = 0;
            IXVEVO.CUE.Printing.PageLayoutModel.Page printPage = null;
            DesignSurface designSurface = null;
            String strMessage = null;
            String strClassMethod = "LoadActivePreview()";

            try
            {
                strMessage = "S T A R T  LoadActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                if (_PrintLayoutData == null)
                {
                    throw new Exception("Invalid (Null) Print Layout Data Object!");
                }

                // A null array is an error. An empty array is valid: it leaves the control
                // cleared, with no surfaces, and returns 0.
                if (customPages == null)
                {
                    throw new Exception("Invalid (Null) Custom Pages Array!");
                }

                // Determine # of Pages
                strMessage = "Determine Number Of Document and Custom Pages.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                iDocPageCount = _PrintLayoutData.Pages.Count;
                iCustomPageCount = customPages.Length;

                strMessage = string.Format(" ... Number Of Document Pages = {0}",
                    (iDocPageCount.ToString(CultureInfo.InvariantCulture)));
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);

                strMessage = string.Format(" ... Number Of Custom Pages   = {0}",
                    (iCustomPageCount.ToString(CultureInfo.InvariantCulture)));
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);

                // Clear ActivePreview DesignSurfaces
                strMessage = "Clear Active Preview Design Surface Collection.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Clearing happens only after both null checks, so a call rejected there leaves
                // the control's current surfaces untouched.
                activePreview.DesignSurfaces.Clear();

                // Loop Through All Pages
                strMessage = "Loop Through All Pages In Custom Pages Array.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Surfaces follow the order of customPages, not document order. For example, {3,
                // 1} adds page 3 first and page 1 second.
                for (int iCustomIdx = 0; iCustomIdx < iCustomPageCount; iCustomIdx++)
                {
                    strMessage = string.Format("   ... <<< Custom Page #{0} of {1} >>>",
                        (iCustomIdx + 1), iCustomPageCount);
                    ActivePreviewDataConversionTracing.TraceMsg(
                        Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);

                    iCustomPage = customPages[iCustomIdx];

                    // Validate Page Number
                    if (iCustomPage > iDocPageCount || iCustomPage < 1)
                    {
                        // Page numbers start at 1. With a 3-page document, 1 to 3 are accepted,
                        // while 0, negative numbers and 4 or more are traced and skipped instead
                        // of failing the call.
                        strMessage = string.Format(
                            "   ... <<< Invalid Page Number Encountered {0} At Custom Page Index {1}>>>", iCustomPage, iCustomIdx);
                        ActivePreviewDataConversionTracing.TraceMsg(
                            Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                        strMessage = "  ... Skipping Page.";
                        ActivePreviewDataConversionTracing.TraceMsg(
                            Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                        continue;    // Invalid Page - Continue to Next Page
                    }
                    // Subtracting one turns the page number into the Pages index. Duplicates are
                    // not filtered: for a 3-page document, {2, 5, 0, 2} adds page 2 twice, skips 5
                    // and 0, and returns 2. The two surfaces then carry the same DesignSurfaceId.
                    printPage = _PrintLayoutData.Pages[iCustomPage - 1];
                    designSurface = new DesignSurface();

                    this.PopulateDesignSurface(printPage, designSurface);
                    activePreview.AddDesignSurface(designSurface);
                    iPagesLoaded++;
                }
                return iPagesLoaded;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);

                throw exc;
            }
            finally
            {
                strMessage = "E N D  LoadActivePreview().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateDesignSurface (Primary)
        /// </summary>
        /// <param name="page"></param>
        /// <param name="surface"></param>
        private void PopulateDesignSurface(
            IXVEVO.CUE.Printing.PageLayoutModel.Page page, DesignSurface surface)
        {
            int iDrawingObjCnt = 0;
            Type thisObjectType;
            IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject printDrawObj = null;
            GraphicObject activePreviewObject = null;
            String strMessage = null;
            String strClassMethod = "PopulateDesignSurface()";

            try
            {
                strMessage = "S T A R T  PopulateDesignSurface().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // Set Size And Id
                SizeF surfaceSize = new SizeF(
                    Convert.ToSingle(page.MediaSizeWidth, CultureInfo.InvariantCulture),
                    Convert.ToSingle(page.MediaSizeHeight, CultureInfo.InvariantCulture));

                // Media width and height pass into PageSizeInHundredthsInch without scaling. The
                // invariant culture means a value held as text is read with a period as decimal
                // separator on any machine locale.
                surface.PageSizeInHundredthsInch = surfaceSize;
                // The layout page id becomes the surface id, so a surface can be matched back to
                // the page it was built from.
                surface.DesignSurfaceId = page.PageID;

                // Calaculate # of Objects
                iDrawingObjCnt = page.DrawingObjects.Count;

                // Loop Through DrawingObjects
                strMessage = "Loop Through All Drawing Objects.";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);
                // Objects are added in layout order. Visual stacking is left to the ZOrder value
                // that each copier below takes over from the layout object.
                for (int iObjCnt = 0; iObjCnt < iDrawingObjCnt; iObjCnt++)
                {
                    strMessage = string.Format("   ... <<< Object #{0} of {1} >>>",
                        (iObjCnt + 1), iDrawingObjCnt);
                    ActivePreviewDataConversionTracing.TraceMsg(
                        Tracing.GetTrace().Info, _ClassName, strClassMethod, strMessage);

                    printDrawObj = page.DrawingObjects[iObjCnt];
                    // GetType gives the exact runtime type. The string cases below therefore match
                    // only those precise classes, and a subclass of Image or Text, or a renamed
                    // namespace, falls to the default case and throws.
                    thisObjectType = printDrawObj.GetType();

                    switch (thisObjectType.ToString())
                    {
                        case "IXVEVO.CUE.Printing.PageLayoutModel.Image":

                            // ImageDecoration, DocumentGraphic and PhotoImage each have their own
                            // preview class. Every other image subtype is shown as a
                            // LinkedImageGraphic, which also gets crop and thumbnail handling.
                            switch (((IXVEVO.CUE.Printing.PageLayoutModel.Image)printDrawObj).SubType)
                            {
                                case IXVEVO.CUE.Printing.PageLayoutModel.ImageSubType.ImageDecoration:
                                    ImageDecoration imgDecorObj = new ImageDecoration();
                                    this.PopulateImageDecorationObject(printDrawObj, imgDecorObj);
                                    activePreviewObject = imgDecorObj;
                                    break;
                                case IXVEVO.CUE.Printing.PageLayoutModel.ImageSubType.DocumentGraphic:
                                    DocumentGraphic docGraphObj = new DocumentGraphic();
                                    this.PopulateDocumentGraphicObject(printDrawObj, docGraphObj);
                                    activePreviewObject = docGraphObj;
                                    break;
                                case IXVEVO.CUE.Printing.PageLayoutModel.ImageSubType.PhotoImage:
                                    PhotoImageGraphic photoGraphObj = new PhotoImageGraphic();
                                    this.PopulatePhotoImageGraphicObject(printDrawObj, photoGraphObj);
                                    activePreviewObject = photoGraphObj;
                                    break;
                                default:
                                    LinkedImageGraphic linkedGraphObj = new LinkedImageGraphic();
                                    this.PopulateLinkedImageGraphicObject(printDrawObj, linkedGraphObj);
                                    activePreviewObject = linkedGraphObj;
                                    break;
                            }
                            break;

                        case "IXVEVO.CUE.Printing.PageLayoutModel.Line":

                            LineGraphic lineGrapObj = new LineGraphic();
                            this.PopulateLineGraphicsObject(printDrawObj, lineGrapObj);
                            activePreviewObject = lineGrapObj;
                            break;

                        case "IXVEVO.CUE.Printing.PageLayoutModel.Rectangle":

                            RectangleGraphic rectGrapObj = new RectangleGraphic();
                            this.PopulateRectangleGraphicObject(printDrawObj, rectGrapObj);
                            activePreviewObject = rectGrapObj;
                            break;

                        case "IXVEVO.CUE.Printing.PageLayoutModel.Text":

                            // Only LabelTextObj gets a LabelTextGraphic. All other text subtypes
                            // become TextGraphics, filled by an identical field mapping.
                            switch (((IXVEVO.CUE.Printing.PageLayoutModel.Text)printDrawObj).SubType)
                            {
                                case IXVEVO.CUE.Printing.PageLayoutModel.TextSubType.LabelTextObj:
                                    LabelTextGraphic labelTextGrap = new LabelTextGraphic();
                                    this.PopulateLabelTextGraphicObject(printDrawObj, labelTextGrap);
                                    activePreviewObject = labelTextGrap;
                                    break;
                                default:
                                    TextGraphics textGrapObj = new TextGraphics();
                                    this.PopulateTextGraphicsObject(printDrawObj, textGrapObj);
                                    activePreviewObject = textGrapObj;
                                    break;
                            }
                            break;

                        default:
                            // An unknown object type aborts the whole page. The surface is never
                            // added to the control, and the exception travels up through
                            // LoadActivePreview and PopulateActivePreview.
                            throw new Exception("Invalid Page Layout Drawing Object Type!");
                    }
                    // Tag carries the layout ObjectId, linking each preview object back to the
                    // drawing object it came from. Each branch above either assigns
                    // activePreviewObject or throws, so the value here always belongs to this
                    // iteration.
                    activePreviewObject.Tag = printDrawObj.ObjectId;
                    surface.DrawingObjects.Add(activePreviewObject);
                }
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateDesignSurface().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateImageDecorationObject (Secondary)
        /// </summary>
        /// <param name="pageLayoutObj"></param>
        /// <param name="activePreviewObj"></param>
        private void PopulateImageDecorationObject(IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject pageLayoutObj,
            ImageDecoration activePreviewObj)
        {
            IXVEVO.CUE.Printing.PageLayoutModel.Image imageObj;
            String strMessage = null;
            String strClassMethod = "PopulateImageDecorationObject()";

            try
            {
                strMessage = "S T A R T  PopulateImageDecorationObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // When reached through PopulateDesignSurface, the cast cannot fail, since only
                // objects whose exact type is Image are dispatched here.
                imageObj = (IXVEVO.CUE.Printing.PageLayoutModel.Image)pageLayoutObj;

                activePreviewObj.ImagePath = imageObj.ImageURL;
                // Position comes from the Location property, while size comes from
                // SizeAndLocation.Size. Rotation is stored as whole degrees from
                // ConvertObjectRotation, not as the RotateType used by linked and photo images.
                activePreviewObj.LocationInHundredsInch = imageObj.Location;
                activePreviewObj.ObjectRotationAngle = ConvertObjectRotation(imageObj.Rotation);
                activePreviewObj.SizeInHundredthsInch = imageObj.SizeAndLocation.Size;
                activePreviewObj.ZOrder = imageObj.ZOrder;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateImageDecorationObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateDocumentGraphicObject (Secondary)
        /// </summary>
        /// <param name="pageLayoutObj"></param>
        /// <param name="activePreviewObj"></param>
        private void PopulateDocumentGraphicObject(IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject pageLayoutObj,
            DocumentGraphic activePreviewObj)
        {
            IXVEVO.CUE.Printing.PageLayoutModel.Image imageObj;
            String strMessage = null;
            String strClassMethod = "PopulateDocumentGraphicObject()";

            try
            {
                strMessage = "S T A R T  PopulateDocumentGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                // The mapping copies the same fields as PopulateImageDecorationObject, field for
                // field. Only the target preview class differs.
                imageObj = (IXVEVO.CUE.Printing.PageLayoutModel.Image)pageLayoutObj;

                activePreviewObj.ImagePath = imageObj.ImageURL;
                activePreviewObj.LocationInHundredsInch = imageObj.Location;
                activePreviewObj.ObjectRotationAngle = ConvertObjectRotation(imageObj.Rotation);
                activePreviewObj.SizeInHundredthsInch = imageObj.SizeAndLocation.Size;
                activePreviewObj.ZOrder = imageObj.ZOrder;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateDocumentGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateLabelTextGraphicObject (Secondary)
        /// </summary>
        /// <param name="pageLayoutObj"></param>
        /// <param name="activePreviewObj"></param>
        private void PopulateLabelTextGraphicObject(IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject pageLayoutObj,
            LabelTextGraphic activePreviewObj)
        {
            IXVEVO.CUE.Printing.PageLayoutModel.Text textObj;
            String strMessage = null;
            String strClassMethod = "PopulateLabelTextGraphicObject()";

            try
            {
                strMessage = "S T A R T  PopulateLabelTextGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                textObj = (IXVEVO.CUE.Printing.PageLayoutModel.Text)pageLayoutObj;

                // A new FontInfo replaces any the object had. Family, family name, size, style and
                // colour are then copied one by one from the layout's font information.
                activePreviewObj.FontInfo = new FontInfo();
                activePreviewObj.FontInfo.FontFamily = textObj.FontInformation.FontFamily;
                activePreviewObj.FontInfo.FontFamilyName = textObj.FontInformation.FontFamilyName;
                activePreviewObj.FontInfo.FontSize = textObj.FontInformation.FontSize;
                activePreviewObj.FontInfo.FontStyleObj = textObj.FontInformation.FontTreatment;
                activePreviewObj.FontInfo.TextColor = textObj.FontInformation.TextColor;
                activePreviewObj.GraphicBorderColor = textObj.BoundingBoxColor;
                activePreviewObj.LocationInHundredsInch = textObj.Location;
                // Near maps to Left, Far to Right and Center to Center. Any other value is shown
                // centred instead of failing the page.
                activePreviewObj.ObjectAlignment = ConvertAlignment(textObj.HorizontalAlignment);
                activePreviewObj.ObjectRotationAngle = ConvertObjectRotation(textObj.Rotation);
                activePreviewObj.SizeInHundredthsInch = textObj.SizeAndLocation.Size;
                activePreviewObj.Text = textObj.TextString;
                activePreviewObj.ZOrder = textObj.ZOrder;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateLabelTextGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateLineGraphicsObject (Secondary)
        /// </summary>
        /// <param name="pageLayoutObj"></param>
        /// <param name="activePreviewObj"></param>
        private void PopulateLineGraphicsObject(IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject pageLayoutObj,
            LineGraphic activePreviewObj)
        {
            IXVEVO.CUE.Printing.PageLayoutModel.Line lineObj;
            String strMessage = null;
            String strClassMethod = "PopulateLineGraphicsObject()";

            try
            {
                strMessage = "S T A R T  PopulateLineGraphicsObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                lineObj = (IXVEVO.CUE.Printing.PageLayoutModel.Line)pageLayoutObj;

                // Colour, dash pattern and width go onto the line's LineStyle. The double-line,
                // blank-line and no-line styles all come back from the converter as Solid.
                activePreviewObj.LineStyle.Color = lineObj.LineColor;
                activePreviewObj.LineStyle.DashStyle = ConvertLineStyleToDashStyle(lineObj.Style);
                // Thickness becomes the pen width without any scaling, converted with the
                // invariant culture.
                activePreviewObj.LineStyle.Width = Convert.ToSingle(lineObj.Thickness, CultureInfo.InvariantCulture);
                activePreviewObj.ObjectRotationAngle = ConvertObjectRotation(lineObj.Rotation);
                // The layout Location is the line's start point. The end point is worked out below
                // from the rotation and length.
                activePreviewObj.StartPositionInHundredthsInch = lineObj.Location;

                // The angle is read back from the converted rotation. AutoRotate arrives here as -1,
                // which names no angle, so the line is drawn unturned, as the printed page draws it.
                double dAngle = Convert.ToDouble(Math.Max(0, activePreviewObj.ObjectRotationAngle), CultureInfo.InvariantCulture);
                // Length is used in the same units as the start point and goes straight into the
                // end-point arithmetic.
                double dLength = Convert.ToDouble(lineObj.Length, CultureInfo.InvariantCulture);


                // For example, start (100, 200), rotation CCW270 (90 degrees) and length 300 give
                // end (100, 500). With CCW0 the same line ends at (400, 200).
                activePreviewObj.EndPositionInHundredthsInch = ConvertToEndPosition(
                    activePreviewObj.StartPositionInHundredthsInch, dAngle, dLength);

                activePreviewObj.ZOrder = lineObj.ZOrder;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateLineGraphicsObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateLinkedImageGraphicObject (Secondary)
        /// </summary>
        /// <param name="pageLayoutObj"></param>
        /// <param name="activePreviewObj"></param>
        private void PopulateLinkedImageGraphicObject(IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject pageLayoutObj,
            LinkedImageGraphic activePreviewObj)
        {
            IXVEVO.CUE.Printing.PageLayoutModel.Image imageObj;
            String strMessage = null;
            String strClassMethod = "PopulateLinkedImageGraphicObject()";

            try
            {
                strMessage = "S T A R T  PopulateLinkedImageGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                imageObj = (IXVEVO.CUE.Printing.PageLayoutModel.Image)pageLayoutObj;

                activePreviewObj.ImagePath = imageObj.ImageURL;
                activePreviewObj.LocationInHundredsInch = imageObj.Location;
                activePreviewObj.PrintWithThumbnail = imageObj.UseThumbnailGenerator;

                // Without a thumbnail, the mouse-over buttons and panning keep whatever values the
                // new LinkedImageGraphic started with. This branch only ever turns them off.
                if (activePreviewObj.PrintWithThumbnail)
                {
                    // Cannot Scale or Crop With Thumbnail Generator
                    activePreviewObj.EnableMouseOverButtons = false;
                    activePreviewObj.ImagePanningEnabled = false;
                }

                // Images take a RotateType instead of degrees. CCW270 becomes Rotate90 and CCW90
                // becomes Rotate270, and AutoRotate keeps its own RotateAuto value.
                activePreviewObj.ImageRotation = ConvertImageRotation(imageObj.Rotation);
                activePreviewObj.SizeInHundredthsInch = imageObj.SizeAndLocation.Size;
                activePreviewObj.ZOrder = imageObj.ZOrder;

                int iX = 0;
                int iY = 0;
                int iHeight = 0;
                int iWidth = 0;

                // Each crop component is clamped on its own so that none is negative. For example,
                // CropRect (-5, 20, 0, 300) becomes (0, 20, 0, 300), and an all-negative crop
                // becomes an empty rectangle at the origin.
                if (imageObj.CropRect.X > 0)
                {
                    iX = imageObj.CropRect.X;
                }

                if (imageObj.CropRect.Y > 0)
                {
                    iY = imageObj.CropRect.Y;
                }

                if (imageObj.CropRect.Width > 0)
                {
                    iWidth = imageObj.CropRect.Width;
                }

                if (imageObj.CropRect.Height > 0)
                {
                    iHeight = imageObj.CropRect.Height;
                }

                activePreviewObj.UnrotatedImageOffsetRectangle = new Rectangle(iX, iY, iWidth, iHeight);

                // Detect Custom Text
                IXVEVO.CUE.Printing.PageLayoutModel.DrawingObjectCollection drawObjColl
                    = imageObj.DrawingObjects;

                bool bDrawObjTextFound = false;

                // Only the first child object is inspected. The date stamp is enabled when that
                // child's exact type is Text. It is disabled for an empty collection or any other
                // first child, even if a Text object follows later.
                if (drawObjColl.Count > 0)
                {
                    if (drawObjColl[0].GetType().ToString() == "IXVEVO.CUE.Printing.PageLayoutModel.Text")
                    {
                        bDrawObjTextFound = true;
                    }
                }

                activePreviewObj.DateStamp.Enabled = bDrawObjTextFound;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateLinkedImageGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulatePhotoImageGraphicObject (Secondary)
        /// </summary>
        /// <param name="pageLayoutObj"></param>
        /// <param name="activePreviewObj"></param>
        private void PopulatePhotoImageGraphicObject(IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject pageLayoutObj,
            PhotoImageGraphic activePreviewObj)
        {
            IXVEVO.CUE.Printing.PageLayoutModel.Image imageObj;
            String strMessage = null;
            String strClassMethod = "PopulatePhotoImageGraphicObject()";

            try
            {
                strMessage = "S T A R T  PopulatePhotoImageGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                imageObj = (IXVEVO.CUE.Printing.PageLayoutModel.Image)pageLayoutObj;

                activePreviewObj.ImagePath = imageObj.ImageURL;
                activePreviewObj.LocationInHundredsInch = imageObj.Location;
                // Image path, location, rotation, size and z-order are mapped as for linked
                // images. No crop rectangle is copied, and the thumbnail setting here does not
                // touch the mouse-over or panning options.
                activePreviewObj.PrintWithThumbnail = imageObj.UseThumbnailGenerator;
                activePreviewObj.ImageRotation = ConvertImageRotation(imageObj.Rotation);
                activePreviewObj.SizeInHundredthsInch = imageObj.SizeAndLocation.Size;
                activePreviewObj.ZOrder = imageObj.ZOrder;

                // Detect Custom Text
                IXVEVO.CUE.Printing.PageLayoutModel.DrawingObjectCollection drawObjColl
                    = imageObj.DrawingObjects;

                bool bDrawObjTextFound = false;

                // The date-stamp test is the same as for linked images: only a first child whose
                // exact type is Text enables it.
                if (drawObjColl.Count > 0)
                {
                    if (drawObjColl[0].GetType().ToString() == "IXVEVO.CUE.Printing.PageLayoutModel.Text")
                    {
                        bDrawObjTextFound = true;
                    }
                }

                activePreviewObj.DateStamp.Enabled = bDrawObjTextFound;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulatePhotoImageGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateRectangleGraphicObject (Secondary)
        /// </summary>
        /// <param name="pageLayoutObj"></param>
        /// <param name="activePreviewObj"></param>
        private void PopulateRectangleGraphicObject(IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject pageLayoutObj,
            RectangleGraphic activePreviewObj)
        {
            IXVEVO.CUE.Printing.PageLayoutModel.Rectangle rectangleObj;
            String strMessage = null;
            String strClassMethod = "PopulateRectangleGraphicObject()";

            try
            {
                strMessage = "S T A R T  PopulateRectangleGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                rectangleObj = (IXVEVO.CUE.Printing.PageLayoutModel.Rectangle)pageLayoutObj;

                // Fill is on only when the layout fill is a colour and that colour is not
                // Color.Empty. Color equality also compares how a colour was created, so a colour
                // built from zero ARGB values still counts as a fill.
                if (rectangleObj.Fill.IsColor())
                {
                    if (rectangleObj.Fill.FillColor != System.Drawing.Color.Empty)
                    {
                        activePreviewObj.Fill = true;
                        activePreviewObj.FillColor = rectangleObj.Fill.FillColor;
                    }
                    else
                    {
                        // With fill off, FillColor is not written and keeps whatever the new
                        // preview object started with.
                        activePreviewObj.Fill = false;
                    }
                }
                else
                {
                    activePreviewObj.Fill = false;
                }

                activePreviewObj.LineColor = rectangleObj.RectColor;
                // Thickness becomes the outline width with no scaling, and rotation is converted
                // to whole degrees by ConvertObjectRotation.
                activePreviewObj.LineWidthInHundredthsInch = Convert.ToSingle(rectangleObj.Thickness, CultureInfo.InvariantCulture);
                activePreviewObj.LocationInHundredsInch = rectangleObj.Location;
                activePreviewObj.ObjectRotationAngle = ConvertObjectRotation(rectangleObj.Rotation);

                activePreviewObj.SizeInHundredthsInch = rectangleObj.SizeAndLocation.Size;
                activePreviewObj.ZOrder = rectangleObj.ZOrder;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateRectangleGraphicObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        /// <summary>
        /// Method: PopulateTextGraphicsObject (Secondary)
        /// </summary>
        /// <param name="pageLayoutObj"></param>
        /// <param name="activePreviewObj"></param>
        private void PopulateTextGraphicsObject(IXVEVO.CUE.Printing.PageLayoutModel.DrawingObject pageLayoutObj,
            TextGraphics activePreviewObj)
        {
            IXVEVO.CUE.Printing.PageLayoutModel.Text textObj;
            String strMessage = null;
            String strClassMethod = "PopulateTextGraphicsObject()";

            try
            {
                strMessage = "S T A R T  PopulateTextGraphicsObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Enter, _ClassName, strClassMethod, strMessage);

                textObj = (IXVEVO.CUE.Printing.PageLayoutModel.Text)pageLayoutObj;

                // The field mapping matches PopulateLabelTextGraphicObject line for line, so the
                // two need to change together to keep both text kinds alike.
                activePreviewObj.FontInfo = new FontInfo();
                activePreviewObj.FontInfo.FontFamily = textObj.FontInformation.FontFamily;
                activePreviewObj.FontInfo.FontFamilyName = textObj.FontInformation.FontFamilyName;
                activePreviewObj.FontInfo.FontSize = textObj.FontInformation.FontSize;
                activePreviewObj.FontInfo.FontStyleObj = textObj.FontInformation.FontTreatment;
                activePreviewObj.FontInfo.TextColor = textObj.FontInformation.TextColor;
                activePreviewObj.GraphicBorderColor = textObj.BoundingBoxColor;
                activePreviewObj.LocationInHundredsInch = textObj.Location;
                activePreviewObj.ObjectAlignment = ConvertAlignment(textObj.HorizontalAlignment);
                activePreviewObj.ObjectRotationAngle = ConvertObjectRotation(textObj.Rotation);
                activePreviewObj.SizeInHundredthsInch = textObj.SizeAndLocation.Size;
                activePreviewObj.Text = textObj.TextString;
                activePreviewObj.ZOrder = textObj.ZOrder;
            }
            catch (Exception exc)
            {
                strMessage = string.Format(" *** Exception : {0}", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                throw exc;
            }
            finally
            {
                strMessage = "E N D  PopulateTextGraphicsObject().";
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exit, _ClassName, strClassMethod, strMessage);
            }
        }
        private System.Windows.Forms.HorizontalAlignment ConvertAlignment(StringAlignment strAlign)
        {
            // This fallback is returned only from the catch, when the input matches none of the
            // three cases.
            System.Windows.Forms.HorizontalAlignment horzAlign =
               System.Windows.Forms.HorizontalAlignment.Center;
            String strMessage = null;
            String strClassMethod = "ConvertAlignment()";

            try
            {
                // Near is left and Far is right here. For example, StringAlignment.Far yields
                // HorizontalAlignment.Right, and StringAlignment.Near yields Left.
                switch (strAlign)
                {
                    case StringAlignment.Center:
                        return System.Windows.Forms.HorizontalAlignment.Center;

                    case StringAlignment.Far:

                        return System.Windows.Forms.HorizontalAlignment.Right;

                    case StringAlignment.Near:

                        return System.Windows.Forms.HorizontalAlignment.Left;

                    default:

                        throw new Exception("UnRecongized String Alignment!");
                }
            }
            catch (Exception exc)
            {
                strMessage = string.Format(
                    " *** Exception : {0}\nSetting Alignment Value to {1}!",
                    exc.Message, horzAlign.ToString());
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                // Errors are traced and absorbed, so callers get an alignment back from every
                // input and a text object never fails on its alignment.
                return horzAlign;
            }
        }
        private RotateType ConvertImageRotation(
            IXVEVO.CUE.Printing.PageLayoutModel.Rotation pageLayoutRotation)
        {
            String strMessage = null;
            String strClassMethod = "ConvertRotation()";

            try
            {
                // The CCW90 and CCW270 cases cross over: CCW270 maps to Rotate90 and CCW90 to
                // Rotate270. ConvertObjectRotation uses the same pairing for degrees, so images
                // and other objects agree.
                switch (pageLayoutRotation)
                {
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0:
                        return RotateType.RotateNone;

                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270:
                        return RotateType.Rotate90;

                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180:
                        return RotateType.Rotate180;

                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90:
                        return RotateType.Rotate270;

                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.AutoRotate:
                        return RotateType.RotateAuto;

                    default:
                        throw new Exception(
                            "Invalid Page Layout Rotation Enumeration Value!");
                }
            }
            catch (Exception exc)
            {
                strMessage = string.Format(
                    " *** Exception : {0}\nSetting Rotation Value to {1}!",
                    exc.Message, RotateType.RotateNone.ToString());
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                // Any unrecognised value becomes RotateNone after tracing. Image conversion
                // therefore never fails on its rotation, and such an image simply stays unturned.
                return RotateType.RotateNone;
            }
        }
        /// <summary>
        /// Maps the layout rotation to whole (clockwise) degrees for the preview objects. AutoRotate
        /// maps to -1, which names no angle. This value also feeds the line end-point arithmetic in
        /// ConvertToEndPosition.
        /// </summary>
        private int ConvertObjectRotation(
            IXVEVO.CUE.Printing.PageLayoutModel.Rotation pageLayoutRotation)
        {
            String strMessage = null;
            String strClassMethod = "ConvertObjectRotation()";

            try
            {
                // A counter-clockwise turn of 270 degrees equals a clockwise turn of 90, which is
                // why CCW270 returns 90 and CCW90 returns 270.
                switch (pageLayoutRotation)
                {
                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW0:
                        return 0;

                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW270:
                        return 90;

                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW180:
                        return 180;

                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.CCW90:
                        return 270;

                    case IXVEVO.CUE.Printing.PageLayoutModel.Rotation.AutoRotate:
                        // This -1 is passed on unchanged as ObjectRotationAngle; lines take it as 0.
                        return -1;

                    default:
                        throw new Exception(
                            "Invalid Page Layout Rotation Enumeration Value!");
                }
            }
            catch (Exception exc)
            {
                strMessage = string.Format(
                    " *** Exception : {0}\nSetting Rotation Value to 0!", exc.Message);
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                // Unknown values are traced and mapped to 0 instead of being thrown. A bad
                // rotation therefore leaves one object unturned instead of dropping its whole
                // page.
                return 0;
            }
        }
        private System.Drawing.Drawing2D.DashStyle ConvertLineStyleToDashStyle(
            IXVEVO.CUE.Printing.PageLayoutModel.LineStyle lineStyle)
        {
            String strMessage = null;
            String strClassMethod = "ConvertLineStyleToDashStyle()";

            try
            {
                // Only the dash and dot styles produce a pattern. The double-line, blank-line and
                // no-line styles all come back as Solid, so the preview draws each of them as one
                // plain solid line.
                switch (lineStyle)
                {
                    case IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.SingleLine:
                        return System.Drawing.Drawing2D.DashStyle.Solid;

                    case IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.DashLine:
                        return System.Drawing.Drawing2D.DashStyle.Dash;

                    case IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.DotLine:
                        return System.Drawing.Drawing2D.DashStyle.Dot;

                    case IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.DoubleLine:
                        return System.Drawing.Drawing2D.DashStyle.Solid;

                    case IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.BlankLine:
                        return System.Drawing.Drawing2D.DashStyle.Solid;

                    case IXVEVO.CUE.Printing.PageLayoutModel.LineStyle.NoLine:
                        return System.Drawing.Drawing2D.DashStyle.Solid;

                    default:
                        throw new Exception("Un-Recognized Line Style Type!");

                }
            }
            catch (Exception exc)
            {
                strMessage = string.Format(
                    " *** Exception : {0}\nSetting Dash Style Value to {1}!",
                    exc.Message, System.Drawing.Drawing2D.DashStyle.Solid.ToString());
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                // An unrecognised style is traced and also drawn solid, so line conversion does
                // not fail on its style.
                return System.Drawing.Drawing2D.DashStyle.Solid;
            }
        }
        /// <summary>
        /// Works out the far end of a line from its start point, its rotation in degrees and its
        /// length, all in hundredths of an inch. The horizontal part is length·cos, negative past a
        /// quarter turn. The vertical part is length·sin, added to Y: the angle turns clockwise, as
        /// screen Y grows downwards. For angle 0 and length 100 the start (10, 50) gives end
        /// (110, 50). For angle 90 it gives end (10, 150), for angle 180 end (-90, 50).
        /// </summary>
        private Point ConvertToEndPosition(Point startPos, double dAngleDeg, double dLength)
        {
            double dAngleRad;
            double dYLength;
            double dXLength;

            int iYLength;
            int iXLength;

            int iXEnd;
            int iYEnd;

            String strMessage = null;
            String strClassMethod = "ConvertToEndPosition()";

            try
            {
                // The rotation reaching this method is a whole number of degrees from
                // ConvertObjectRotation: 0, 90, 180 or 270 (AutoRotate's -1 comes as 0).
                dAngleRad = dAngleDeg * (dPi / 180);                   // Convert To Radians

                // Sine and cosine of a quarter-turn multiple leave tiny residues; for example,
                // cos(90°)·300 is about 1.8e-14. The rounding to int below removes them, so
                // quarter-turn lines end on exact whole coordinates.
                dYLength = Math.Sin(dAngleRad) * dLength;
                dXLength = Math.Cos(dAngleRad) * dLength;

                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // neighbour, instead of truncating. A value outside the int range throws
                // OverflowException, which the catch below handles.
                iXLength = Convert.ToInt32(dXLength, CultureInfo.InvariantCulture);
                iYLength = Convert.ToInt32(dYLength, CultureInfo.InvariantCulture);

                // The cosine part goes on X and the sine part on Y. Swapping these parts or
                // signs would turn every rotated line through a different angle.
                iXEnd = startPos.X + iXLength;
                iYEnd = startPos.Y + iYLength;

                return new Point(iXEnd, iYEnd);
            }
            catch (Exception exc)
            {
                strMessage = string.Format(
                    " *** Exception : {0}\nUnable to Convert to End Position... Returning End Position as Start Position!\n X = {1}, Y = {2}",
                    exc.Message, startPos.X.ToString(CultureInfo.InvariantCulture), startPos.Y.ToString(CultureInfo.InvariantCulture));
                ActivePreviewDataConversionTracing.TraceMsg(
                    Tracing.GetTrace().Exception, _ClassName, strClassMethod, strMessage);
                // Returning the start point gives a zero-length line. A failed calculation then
                // draws nothing visible instead of stopping the conversion of the whole page.
                return startPos;
            }
        }
    }
}
