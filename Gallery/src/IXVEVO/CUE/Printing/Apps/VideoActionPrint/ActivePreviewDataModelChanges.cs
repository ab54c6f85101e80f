using IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    ///
    /// Enumerates the Active Data Model that is to be
    /// used for the Active Preview, and also contains
    /// condition information about whether the user has
    /// change any of the user defined values.
    /// This simple class was created to allow ease in passing
    /// the compartively complex data to the preview, where we want
    /// the Active Preview to present a snap shot of the state of any
    /// object that it is to present at the
    /// time that the preview is initialized.
    ///
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ActivePreviewDataModelChanges
    {
        private const string CLASSNAME = "ActivePreviewDataModelChanges";

        public ActivePreviewDataModelChanges()
        {
            string strMethodName = "ActivePreviewDataModelChanges Ctor";
            // strTmp is reused for the exit message in the finally block, so it is declared
            // outside the try.
            string strTmp = null;

            try
            {
                strTmp = string.Format("{0} entered", strMethodName);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                    CLASSNAME, strMethodName, strTmp);

                // The three change flags start false, so a new snapshot reports no user edits
                // until a caller sets them.
                NumCaptionChanged = false;
                TimeCaptionChanged = false;
                TitleChanged = false;

                // Both caption choices default to off and the title to an empty string rather than
                // null, so the preview gets a string it can use even if no title was chosen.
                UserNumCaption = false;
                UserTimeCaption = false;
                UserTitle = string.Empty;
            }
            finally
            {
                // The finally block writes the exit trace whether or not the initialisation above
                // throws.
                strTmp = "E N D";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
                    CLASSNAME, strMethodName, strTmp);
            }
        }

        #region Data Model Change indicator Properties

        /// <summary>
        /// Set when the user has altered the number caption choice; UserNumCaption holds the chosen
        /// value.
        /// </summary>
        private bool _NumCaptionChanged;

        public bool NumCaptionChanged
        {
            get { return _NumCaptionChanged; }
            set { _NumCaptionChanged = value; }
        }

        /// <summary>
        /// Set when the user has altered the time caption choice; UserTimeCaption holds the chosen
        /// value.
        /// </summary>
        private bool _TimeCaptionChanged;

        public bool TimeCaptionChanged
        {
            get { return _TimeCaptionChanged; }
            set { _TimeCaptionChanged = value; }
        }

        private bool _TitleChanged;

        public bool TitleChanged
        {
            get { return _TitleChanged; }
            set { _TitleChanged = value; }
        }

        #endregion

        #region User Property Settings

        /// <summary>
        /// These values are plain fields with no validation, so a caller can set UserTitle back to
        /// null after construction.
        /// </summary>
        private bool _UserNumCaption;

        public bool UserNumCaption
        {
            get { return _UserNumCaption; }
            set { _UserNumCaption = value; }
        }

        private bool _UserTimeCaption;

        public bool UserTimeCaption
        {
            get { return _UserTimeCaption; }
            set { _UserTimeCaption = value; }
        }

        private string _UserTitle;

        public string UserTitle
        {
            get { return _UserTitle; }
            set { _UserTitle = value; }
        }

        #endregion
    }
}
