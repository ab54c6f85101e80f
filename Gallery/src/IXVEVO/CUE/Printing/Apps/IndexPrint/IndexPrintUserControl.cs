/*
 * Holds the option values for index printing, namely whether to add a page title, the title text,
 * whether to print page numbers and the copy count, and exposes them as properties and change
 * events. InitializeComponent builds the child controls from localized resources, and the
 * constructor runs it before touching any of them. The property setters only store values in
 * private fields, so those fields and the on-screen controls match only through whatever code
 * assigns them. Every method brackets its work with enter and exit trace calls inside try/finally,
 * so the exit record is written even when the body throws.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Resources;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using Trace = IXVEVO.CUE.Printing.Apps.IndexPrint.IndexPrintTrace;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;
using CRTWrapper = IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
    /// <summary>
    /// This is the class used as the user control for the Index printing application.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public partial class IndexPrintUserControl : UserControl
    {
        #region Class Implementation

        /// <summary>
        /// Passed as the class tag in every trace call, so trace lines from this control can be
        /// picked out by it.
        /// </summary>
        private const string CLASSNAME = "IndexPrintUserControl";

        #region Constant variables

        /// <summary>
        /// Public upper bound for the page title length, available to callers.
        /// </summary>
        public const int _TitleMaxLength = 40;
        /// <summary>
        /// Matches the initial Value of 1 that InitializeComponent gives numericUpDownCopies, whose
        /// range there is 1 to 99.
        /// </summary>
        public const int _DefaultNumCopies = 1;

        #endregion


        #region Controls

        private CheckBox checkBoxPageNumber;

        private CheckBox checkBoxAddPageTitle;

        private GroupBox groupBoxIndexOptions;

        private Panel _IndexOptionsPanel;

        private Label labelCopies;

        private ValidatingNumericUpDown numericUpDownCopies;

        private TextBox textBoxPageTitle;

        #endregion


        #region Private Class Data
        /// <summary>
        /// Backing fields for the public properties below. None has an initializer, so the flags
        /// start false, the copy count starts at 0 and the strings start null until something
        /// assigns them.
        /// </summary>
        private bool _AddPageTitleFlag;

        private int _NumberOfCopies;

        private string _PageTitle;

        private bool _PrintPageNumberFlag;

        private string _UserControlID;

        private AllowableSize _Letter;

        private AllowableSize _A4;

        private AllowableSize _A4Awkward;

        private AllowableSize _Index;

        private AllowableSize _L;

        private AllowableSize _2L;

        private AllowableSize _10x15cm;
        private PaperTypes _SelectedPaperType;

        private Resources _resourceMgr;

        #endregion

        #region Events code

        #region AddPageTitleFlagChanged

        /// <summary>
        /// Each of the four event delegates takes the sender and a dedicated EventArgs type for the
        /// option that changed.
        /// </summary>
        public delegate void
            AddPageTitleFlagChangedEventHandler(
            object sender, AddPageTitleFlagChangedEventArgs e
            );

        public event AddPageTitleFlagChangedEventHandler
            AddPageTitleFlagChanged;

        #endregion

        #region PrintTitleChanged

        public delegate void
            PrintTitleChangedEventHandler(
            object sender, PrintTitleChangedEventArgs e
            );

        public event PrintTitleChangedEventHandler
            PrintTitleChanged;
        #endregion

        #region PrintPageNumFlagChanged

        public delegate void
            PrintPageNumFlagChangedEventHandler(
            object sender, PrintPageNumFlagChangedEventArgs e
            );

        public event PrintPageNumFlagChangedEventHandler 
            PrintPageNumFlagChanged;

        #endregion

        #region NumCopiesChanged

        public delegate void
           NumCopiesChangedEventHandler(
           object sender, NumCopiesChangedEventArgs e
           );

        public event NumCopiesChangedEventHandler
           NumCopiesChanged;
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the child controls, then makes the title box read-only. InitializeComponent must
        /// run first, because textBoxPageTitle is created there and is still null before that call.
        /// </summary>
        public IndexPrintUserControl()
        {
            string msg = String.Empty;

            // The finally block writes the exit trace even if InitializeComponent throws.
            try
            {
                msg = String.Format("{0} entered", "IndexPrintUserControl Ctor");
                Trace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "IndexPrintUserControl Ctor", msg);

                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // The title box is writable only while the title option is checked.
                textBoxPageTitle.ReadOnly = true;
            }
            finally
            {
                msg = String.Format("{0} exited", "IndexPrintUserControl Ctor");
                Trace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "IndexPrintUserControl Ctor", msg);
            }
        }

        #endregion

        #region Instance methods

        /// <summary>
        /// Enables all the controls of this user control object.
        /// <para>
        /// This convenience method enables all the controls of this user control 
        /// object in preparation for other methods that may need and use those 
        /// controls at a later time, whether directly by this user control object 
        /// or indirectly by caller objects that obtain a reference to member 
        /// controls on this user control.
        /// </para>
        /// </summary>
        private void EnableAllControls()
        {
            string msg = String.Empty;

            try
            {
                msg = String.Format("{0} entered", "EnableAllControls");
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "EnableAllControls",
                    msg
                );

                // In Windows Forms a disabled parent makes its children unusable without changing
                // their own Enabled values. Setting Enabled on this control alone is therefore
                // enough to switch the whole option panel, and re-enabling returns each child to
                // its own setting.
                this.Enabled = true;

            }
            finally
            {
                msg = String.Format("{0} exited", "EnableAllControls");
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "EnableAllControls",
                    msg
                );
            }
        }

        /// <summary>
        /// Disables all the controls of this user control object.
        /// <para>
        /// This convenience method disables all the controls of this user control 
        /// object temporarily in order to prevent interaction by the user or those 
        /// methods that may operate on those controls but in circumstances where 
        /// such operations are not permitted at the time.
        /// </para>
        /// </summary>
        private void DisableAllControls()
        {
            string msg = String.Empty;

            try
            {
                msg = String.Format("{0} entered", "DisableAllControls");
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "DisableAllControls",
                    msg
                );

                // The children keep their own Enabled values but cannot be used while this control
                // is disabled.
                this.Enabled = false;

            }
            finally
            {
                msg = String.Format("{0} exited", "DisableAllControls");
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "DisableAllControls",
                    msg
                );
            }
        }

        /// <summary>
        /// Resets the FPU exception control word.
        /// </summary>
        private void ResetFPUExceptionMask()
        {
            string msg = String.Empty;

            try
            {
                msg = String.Format("{0} entered", "ResetFPUExceptionMask");
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "ResetFPUExceptionMask",
                    msg
                );

                // Passes uint.MaxValue, with every bit set, through the CRT wrapper as the new
                // floating-point exception control word.
                CRTWrapper.SetFPUExceptionControlWord(uint.MaxValue);
            }
            finally
            {
                msg = String.Format("{0} exited", "ResetFPUExceptionMask");
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "ResetFPUExceptionMask",
                    msg
                );
            }
        }
        #endregion

        #endregion



        #region Properties code

        /// <summary>
        /// The setter only stores the flag; it neither checks checkBoxAddPageTitle nor raises
        /// AddPageTitleFlagChanged.
        /// </summary>
        public bool AddPageTitleFlag
        {
            get
            {
                return _AddPageTitleFlag;
            }

            set
            {
                _AddPageTitleFlag = value;
            }
        }

        /// <summary>
        /// Not clamped here, so a value outside the 1 to 99 range of numericUpDownCopies is stored
        /// as given, and setting it raises no NumCopiesChanged event.
        /// </summary>
        public int NumberOfCopies
        {
            get
            {
                return _NumberOfCopies;
            }

            set
            {
                _NumberOfCopies = value;
            }
        }

        /// <summary>
        /// Kept apart from textBoxPageTitle.Text. Assigning it changes neither the box nor raises
        /// PrintTitleChanged, and the getter does not read the box.
        /// </summary>
        public string PageTitle
        {
            get
            {
                return _PageTitle;
            }

            set
            {
                _PageTitle = value;
            }
        }

        /// <summary>
        /// Has no backing field; it reads and writes the title box's font directly, so it works
        /// only after the constructor has run InitializeComponent.
        /// </summary>
        public Font PageTitleFont
        {
            get
            {
                return textBoxPageTitle.Font;
            }

            set
            {
                textBoxPageTitle.Font = value;
            }
        }

        public bool PrintPageNumberFlag
        {
            get
            {
                return _PrintPageNumberFlag;
            }

            set
            {
                _PrintPageNumberFlag = value;
            }
        }

        /// <summary>
        /// Stores a Resources object for callers. InitializeComponent does not use it; that method
        /// reads its strings, fonts and layout through its own ResourceManager created for this
        /// type.
        /// </summary>
        public Resources ResourceAssembly
        {
            get
            {
                return _resourceMgr;
            }

            set
            {
                _resourceMgr = value;
            }
        }

        /// <summary>
        /// Only stored and returned; nothing in this class reacts when the paper type changes.
        /// </summary>
        public PaperTypes SelectedPaperType
        {
            get
            {
                return _SelectedPaperType;
            }

            set
            {
                _SelectedPaperType = value;
            }
        }

        /// <summary>
        /// Stored and returned unchanged, with no validation.
        /// </summary>
        public string UserControlID
        {
            get
            {
                return _UserControlID;
            }

            set
            {
                _UserControlID = value;
            }
        }

        #endregion
    }

}
