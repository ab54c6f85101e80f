/*
 * Holds change flags and user values for a print project's number caption, time caption and title,
 * as plain read/write properties with no checks or links between them. The constructor sets every
 * flag false and the title empty, and wraps that reset in enter and exit trace messages.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// Hides the class from COM and stops a class interface being generated for it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),ComVisible(false)]
    public class ProjectDataModelChanges
    {
        private const String CLASSNAME = "ProjectDataModelChanges";
        private Boolean _NumCaptionChanged;
        private Boolean _TimeCaptionChanged;
        private Boolean _TitleChanged;
        private Boolean _UserNumCaption;
        private Boolean _UserTimeCaption;
        /// <summary>
        /// The only non-Boolean field; the setter still accepts null after construction.
        /// </summary>
        private String _UserTitle;

        public Boolean NumCaptionChanged
        {
            get { return _NumCaptionChanged; }
            set { _NumCaptionChanged = value; }
        }
        public Boolean TimeCaptionChanged
        {
            get { return _TimeCaptionChanged; }
            set { _TimeCaptionChanged = value; }
        }
        public Boolean TitleChanged
        {
            get { return _TitleChanged; }
            set { _TitleChanged = value; }
        }
        public Boolean UserNumCaption
        {
            get { return _UserNumCaption; }
            set { _UserNumCaption = value; }
        }
        public Boolean UserTimeCaption
        {
            get { return _UserTimeCaption; }
            set { _UserTimeCaption = value; }
        }
        public String UserTitle
        {
            get { return _UserTitle; }
            set { _UserTitle = value; }
        }

        public ProjectDataModelChanges()
        {
            const String METHODNAME = "ProjectDataModelChanges Ctor";
            String strTrace=null;

            // The finally block writes the exit trace even when the enter trace or a reset throws,
            // so enter and exit messages stay paired.
            try
            {
                strTrace = String.Format("{0} entered", METHODNAME);
                VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, METHODNAME, strTrace);

                NumCaptionChanged = false;
                TimeCaptionChanged = false;
                TitleChanged = false;
                UserNumCaption = false;
                UserTimeCaption = false;
                // Starts the title as an empty string, so a fresh instance returns "" instead of
                // null.
                UserTitle = String.Empty;
            }
            finally
            {
                strTrace = "E N D";
                VideoActionPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, METHODNAME, strTrace);
            }
        }
    }
}
