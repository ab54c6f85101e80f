/*
 * Carries the user's preview edits for index pages: a changed flag plus value for the title, and a
 * changed flag plus on/off choice for the page number caption.
 * IndexPageCacheData.ModifyTitleAndCaptions reads these flags to decide which label texts to
 * rewrite. Each value is a plain field-backed property with no checks, and the constructor traces
 * entry and exit around setting the defaults.
 */
using System.Runtime.InteropServices;

using IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(false)]
    public class ActivePreviewDataModelChanges
    {
        //
        // Constants
        //
        private const string CLASSNAME = "ActivePreviewDataModelChanges";

        //
        // Data Members
        //
        private bool _PageNumCaptionChanged;
        /// <summary>
        /// When false, ModifyTitleAndCaptions leaves each title label's text as it is and ignores
        /// UserTitle.
        /// </summary>
        private bool _TitleChanged;
        /// <summary>
        /// Read only when PageNumCaptionChanged is true: true writes the localized page number into
        /// each caption, false blanks it.
        /// </summary>
        private bool _UserPageNumCaption;
        private string _UserTitle;

        //
        // Properties
        //
        public bool PageNumCaptionChanged
        {
            get { return (_PageNumCaptionChanged); }
            set { _PageNumCaptionChanged = value; }
        }

        public bool TitleChanged
        {
            get { return (_TitleChanged); }
            set { _TitleChanged = value; }
        }

        public bool UserPageNumCaption
        {
            get { return (_UserPageNumCaption); }
            set { _UserPageNumCaption = value; }
        }

        public string UserTitle
        {
            get { return (_UserTitle); }
            set { _UserTitle = value; }
        }

        //
        // Constructors
        //
        public ActivePreviewDataModelChanges()
        {
            string methodName = "ActivePreviewDataModelChanges Ctor";
            string traceMsg = null;

            try {
                traceMsg = string.Format("{0} entered", methodName);
                IndexPrintTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    methodName,
                    traceMsg);

                // These defaults change no label text, so a fresh instance passed to
                // ModifyTitleAndCaptions only applies the UI font, if one is set.
                this.PageNumCaptionChanged = false;
                this.TitleChanged = false;
                this.UserPageNumCaption = false;
                this.UserTitle = string.Empty;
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
