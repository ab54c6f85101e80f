namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    using System;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using IXVEVO.CUE.Gallery.ImageManager;
    using IXVEVO.CUE.Gallery.PrintTab;
    using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
    using IXVEVO.CUE.Printing.Subsystem;
    using IXVEVO.CUE.Printing.Subsystem.PrintResources;
    using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
    using IXVEVO.CUE.Utilities.InteropServices.CUE;
    using IXVEVO.CUE.Windows.Controls.OneVoice;
    using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;
    using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;
    using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

    /// <summary>
    /// Full panel user control for printing video frames.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class FullPanelUserControl : FullPanelBaseUserControl
    {

        /// <summary>
        /// The classname
        /// </summary>
        private const string CLASSNAME = "VAP FullPanelUserControl";

        /// <summary>
        /// The active preview user control created by the designer.
        /// </summary>
        private ActivePreviewUserControl activePreviewUserControl1;

        /// <summary>
        /// The printer settings control created by the designer.
        /// </summary>
        private PrinterSettingsBaseControl printerSettingsBaseControl1;

        /// <summary>
        /// The video action print user control created by the designer.
        /// </summary>
        private VideoActionPrintUserControl videoActionPrintUserControl1;

        /// <summary>
        /// The _ progress form
        /// </summary>
        private static VideoActionPrintProgressForm _PROGRESS_FORM = null;

        /// <summary>
        /// Gets or sets the _ progress form.
        /// </summary>
        /// <value>The _ progress form.</value>
        public static VideoActionPrintProgressForm PROGRESS_FORM
        {
            get
            {
                return _PROGRESS_FORM;
            }

            set
            {
                _PROGRESS_FORM = value;
            }
        }

        /// <summary>
        /// The _ active preview initialized
        /// </summary>
        public static bool ActivePreviewInitialized = false;

        /// <summary>
        /// Initial Phase Delegate
        /// </summary>
        /// <param name="phase">The phase.</param>
        public delegate void InitialPhaseStateDelegate(PhaseEnum phase);

        /// <summary>
        /// Specifies the progress bar parameters delegate.
        /// </summary>
        /// <param name="rangeMin">The range min.</param>
        /// <param name="rangeMax">The range max.</param>
        /// <param name="rangePosition">The range position.</param>
        /// <param name="stepIncr">The step incr.</param>
        public delegate void SpecifyProgressBarParametersDelegate(int rangeMin, int rangeMax, int rangePosition, int stepIncr);

        /// <summary>
        /// Update Completed Delegate
        /// </summary>
        /// <param name="pageLayoutDoc">The page layout doc.</param>
        public delegate void UpdateCompletedDelegate(string pageLayoutDoc);

        /// <summary>
        /// Update SubTaskState Delegate
        /// </summary>
        /// <param name="subTask">The sub task.</param>
        /// <param name="current">The current.</param>
        /// <param name="limit">The limit.</param>
        /// <param name="bStep">if set to <c>true</c> [b step].</param>
        public delegate void UpdateSubTaskStateDelegate(SubTaskEnum subTask, int current, int limit, bool bStep);

        /// <summary>
        /// Update TaskState Delegate
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="current">The current.</param>
        /// <param name="limit">The limit.</param>
        /// <param name="bStep">if set to <c>true</c> [b step].</param>
        public delegate void UpdateTaskStateDelegate(TaskEnum task, int current, int limit, bool bStep);

        /// <summary>
        /// Update Visibility Delegate
        /// </summary>
        public delegate void UpdateVisibilityDelegate();

        #region Data Members

        /// <summary>
        /// The _ active preview user ctrl
        /// </summary>
        private ActivePreviewUserControl _ActivePreviewUserCtrl;

        /// <summary>
        /// Gets or sets the active preview user control.
        /// </summary>
        /// <value>The active preview user ctrl.</value>
        public ActivePreviewUserControl ActivePreviewUserCtrl
        {
            get { return _ActivePreviewUserCtrl; }
            set { _ActivePreviewUserCtrl = value; }
        }

        /// <summary>
        /// The _ printer settings user ctrl
        /// </summary>
        private PrinterSettingsBaseControl _PrinterSettingsUserCtrl;

        /// <summary>
        /// Gets or sets the printer settings user control.
        /// </summary>
        /// <value>The printer settings user ctrl.</value>
        public PrinterSettingsBaseControl PrinterSettingsUserCtrl
        {
            get { return _PrinterSettingsUserCtrl; }
            set { _PrinterSettingsUserCtrl = value; }
        }

        /// <summary>
        /// The _ video action print user ctrl
        /// </summary>
        private VideoActionPrintUserControl _VideoActionPrintUserCtrl;

        /// <summary>
        /// Gets or sets the video action print user control.
        /// </summary>
        /// <value>The video action print user ctrl.</value>
        public VideoActionPrintUserControl VideoActionPrintUserCtrl
        {
            get { return _VideoActionPrintUserCtrl; }
            set { _VideoActionPrintUserCtrl = value; }
        }

        /// <summary>
        /// The _ activate flag
        /// </summary>
        private bool _ActivateFlag;

        /// <summary>
        /// Gets or sets a value indicating whether [activate flag].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [activate flag]; otherwise, <c>false</c>.
        /// </value>
        public bool ActivateFlag
        {
            get { return _ActivateFlag; }
            set { _ActivateFlag = value; }
        }

        /// <summary>
        /// Sets the sticky settings.
        /// </summary>
        /// <param name="stickyPrinterSettingsXmlFileName">Name of the sticky printer settings XML file.</param>
        /// <param name="stickyPrinterSettingsHandler">The sticky printer settings handler.</param>
        public override void SetStickySettings(string stickyPrinterSettingsXmlFileName, IStickyPrinterSettingsHandler stickyPrinterSettingsHandler)
        {
            _StickyPrinterSettingsXmlFileName = stickyPrinterSettingsXmlFileName;
            _StickyPrinterSettingsHandler = stickyPrinterSettingsHandler;
            // Before InitializeComponent has run the settings control is null; the values are then
            // only kept in the fields.
            if (PrinterSettingsUserCtrl != null)
            {
                PrinterSettingsUserCtrl.SetStickySettings(_StickyPrinterSettingsXmlFileName, _StickyPrinterSettingsHandler);
            }
        }

        /// <summary>
        /// The _cleanup
        /// </summary>
        private ImageFolderCleanup _cleanup;

        /// <summary>
        /// Gets or sets the cleanup.
        /// </summary>
        /// <value>The cleanup.</value>
        public ImageFolderCleanup Cleanup
        {
            get { return _cleanup; }
            set { _cleanup = value; }
        }

        /// <summary>
        /// The _context MGR
        /// </summary>
        private ContextManager _ContextMgr;

        /// <summary>
        /// Gets or sets the context MGR.
        /// </summary>
        /// <value>The context MGR.</value>
        public ContextManager ContextMgr
        {
            get { return _ContextMgr; }
            set { _ContextMgr = value; }
        }

        /// <summary>
        /// The _imagefolder
        /// </summary>
        private string _imageFolder;

        /// <summary>
        /// Gets or sets the image folder.
        /// </summary>
        /// <value>The image folder.</value>
        public string ImageFolder
        {
            get { return _imageFolder; }
            set { _imageFolder = value; }
        }

        /// <summary>
        /// The _num copies
        /// </summary>
        private int _NumCopies;

        /// <summary>
        /// Gets or sets the num copies.
        /// </summary>
        /// <value>The num copies.</value>
        public int NumCopies
        {
            get { return _NumCopies; }
            set { _NumCopies = value; }
        }

        /// <summary>
        /// The projects template folder loc
        /// </summary>
        private string _ProjectsTemplateFolderLoc;

        /// <summary>
        /// Gets or sets the projects template folder loc.
        /// </summary>
        /// <value>The projects template folder loc.</value>
        public string ProjectsTemplateFolderLoc
        {
            get { return _ProjectsTemplateFolderLoc; }

            set { _ProjectsTemplateFolderLoc = value; }
        }

        /// <summary>
        /// The _ resources
        /// </summary>
        protected Resources _Resources;

        /// <summary>
        /// Gets or sets the resource assembly.
        /// </summary>
        /// <value>The resource assembly.</value>
        public Resources ResourceAssembly
        {
            get { return _Resources; }
            set { _Resources = value; }
        }

        /// <summary>
        /// The search pattern
        /// </summary>
        private readonly string _searchPattern;

        /// <summary>
        /// Gets the search pattern.
        /// </summary>
        /// <value>The search pattern.</value>
        public string SearchPattern
        {
            get { return _searchPattern; }
        }

        /// <summary>
        /// The _ show dialogs flag
        /// </summary>
        private bool _ShowDialogsFlag;

        /// <summary>
        /// Gets or sets a value indicating whether [show dialogs flag].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show dialogs flag]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowDialogsFlag
        {
            get { return _ShowDialogsFlag; }
            set { _ShowDialogsFlag = value; }
        }

        /// <summary>
        /// The _ str user control ID
        /// </summary>
        private string _StrUserControlID;

        /// <summary>
        ///  Gets or sets the user control ID.
        /// </summary>
        /// <value>The user control ID.</value>
        public string StrUserControlID
        {
            get { return _StrUserControlID; }
            set { _StrUserControlID = value; }
        }

        /// <summary>
        /// The _ UI _ ready flag
        /// </summary>
        private bool _UI_ReadyFlag;

        /// <summary>
        /// Gets or sets a value indicating whether [UI ready flag].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [UI ready flag]; otherwise, <c>false</c>.
        /// </value>
        public bool UI_ReadyFlag
        {
            get { return _UI_ReadyFlag; }
            set { _UI_ReadyFlag = value; }
        }

        /// <summary>
        /// The video locations
        /// </summary>
        private StringCollection _videoLocations;

        /// <summary>
        /// Gets or sets the video locations.
        /// </summary>
        /// <value>The video locations.</value>
        public StringCollection VideoLocations
        {
            get { return _videoLocations; }
            set { _videoLocations = value; }
        }

        /// <summary>
        /// The _ video print obj
        /// </summary>
        private VideoActionPrint _videoPrint;

        /// <summary>
        /// Gets or sets the video action print object.
        /// </summary>
        /// <value>The video print obj.</value>
        public VideoActionPrint VideoActionPrintObj
        {
            get { return _videoPrint; }
            set { _videoPrint = value; }
        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FullPanelUserControl" /> class.
        /// </summary>
        public FullPanelUserControl()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "VAP FullPanelUserControl Ctor");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "VAP FullPanelUserControl Ctor", strTxt);

                // Initialize Member Fields
                _StrUserControlID = CLASSNAME;
                // Only JPEG files whose names match this pattern are deleted at cleanup; other
                // files in the image folder are kept.
                _searchPattern = "~_*.jpg";
                this.ContextMgr = new ContextManager();
                // ContextMgr must be created before GetImageFolderLocation below, which reads
                // paths from it.
                this._ProjectsTemplateFolderLoc = this.ContextMgr.GetPath("$ProjectsTemplatesDir$");

                strTxt = "Assign Member Fields.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "VAP FullPanelUserControl Ctor", strTxt);

                _ActivateFlag = false;
                _cleanup = ImageFolderCleanup.OnInitAndExit;
                _imageFolder = GetImageFolderLocation();
                _UI_ReadyFlag = false;
                _NumCopies = 1;
                _ShowDialogsFlag = true;

                // If the cleanup mode is onInit or OnInitAndExit, then clean out
                // the image folder of any .jpg images
                strTxt = "Clean Up Image Folder.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "VAP FullPanelUserControl Ctor", strTxt);

                // The default mode includes OnInit, so stale frames from an earlier run with the
                // same process ID are removed before any new ones are written.
                if ((_cleanup == ImageFolderCleanup.OnInit) || (_cleanup == ImageFolderCleanup.OnInitAndExit))
                {
                    this.EmptyImageFolder();
                }

                // Construct Progress Form
                FullPanelUserControl.PROGRESS_FORM = new VideoActionPrintProgressForm(this);
                FullPanelUserControl.PROGRESS_FORM.ActiveFlag = false;
                FullPanelUserControl.PROGRESS_FORM.ShowProgressFlag = false;

                // Construct VideoActionPrint Object
                strTxt = "Construct VideoActionPrint Object.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "VAP FullPanelUserControl Ctor", strTxt);

                _videoPrint = new VideoActionPrint();

                // Required initializations.
                InitializeComponent();

                // Assign Base Components.
                _ActivePreviewUserCtrl = activePreviewUserControl1;
                _PrinterSettingsUserCtrl = printerSettingsBaseControl1;
                _VideoActionPrintUserCtrl = videoActionPrintUserControl1;

                // The print object draws text in the page title box's font, so the title box must
                // exist before this line.
                _videoPrint.UIFont = VideoActionPrintUserCtrl.TextBoxPageTitle.Font;

                // Registers Component Events.
                RegisterEvents();

                strTxt = "Disable All Controls.";
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "VAP FullPanelUserControl Ctor", strTxt);
                // The panel starts disabled; it is enabled only through UpdateAllControls once a
                // page exists and a printer is valid.
                this.DisableAllControls();
                _ActivePreviewUserCtrl.MakeVisibleActivePreviewControls(true);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "VAP FullPanelUserControl Ctor");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "VAP FullPanelUserControl Ctor", strTxt);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FullPanelUserControl));
            this.activePreviewUserControl1 = new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl();
            this.printerSettingsBaseControl1 = new IXVEVO.CUE.Printing.Subsystem.PrinterSettingsBaseControl();
            this.videoActionPrintUserControl1 = new VideoActionPrintUserControl();
            this.SuspendLayout();
            // 
            // activePreviewUserControl1
            // 
            this.activePreviewUserControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left) | AnchorStyles.Right)));
            this.activePreviewUserControl1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.activePreviewUserControl1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.activePreviewUserControl1.Font = ((System.Drawing.Font)(resources.GetObject("activePreviewUserControl1.Font")));
            this.activePreviewUserControl1.Location = ((System.Drawing.Point)(resources.GetObject("activePreviewUserControl1.Location")));
            this.activePreviewUserControl1.Name = "activePreviewUserControl1";
            this.activePreviewUserControl1.Size = ((System.Drawing.Size)(resources.GetObject("activePreviewUserControl1.Size")));
            this.activePreviewUserControl1.TabIndex = 2;
            // 
            // printerSettingsBaseControl1
            // 
            this.printerSettingsBaseControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.printerSettingsBaseControl1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printerSettingsBaseControl1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printerSettingsBaseControl1.Font = ((System.Drawing.Font)(resources.GetObject("printerSettingsBaseControl1.Font")));
            this.printerSettingsBaseControl1.Location = ((System.Drawing.Point)(resources.GetObject("printerSettingsBaseControl1.Location")));
            this.printerSettingsBaseControl1.Name = "printerSettingsBaseControl1";
            this.printerSettingsBaseControl1.Size = ((System.Drawing.Size)(resources.GetObject("printerSettingsBaseControl1.Size")));
            this.printerSettingsBaseControl1.TabIndex = 1;
            // 
            // videoActionPrintUserControl1
            // 
            this.videoActionPrintUserControl1.AddPageTitleFlag = false;
            this.videoActionPrintUserControl1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.videoActionPrintUserControl1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.videoActionPrintUserControl1.Font = ((System.Drawing.Font)(resources.GetObject("videoActionPrintUserControl1.Font")));
            this.videoActionPrintUserControl1.FramesPerPage = 4;
            this.videoActionPrintUserControl1.Location = ((System.Drawing.Point)(resources.GetObject("videoActionPrintUserControl1.Location")));
            this.videoActionPrintUserControl1.Name = "videoActionPrintUserControl1";
            this.videoActionPrintUserControl1.NumberOfCopies = 1;
            this.videoActionPrintUserControl1.PageTitle = "";
            this.videoActionPrintUserControl1.PrintFrameNumberFlag = false;
            this.videoActionPrintUserControl1.PrintFrameTimeFlag = false;
            this.videoActionPrintUserControl1.ResourceAssembly = null;
            this.videoActionPrintUserControl1.Size = ((System.Drawing.Size)(resources.GetObject("videoActionPrintUserControl1.Size")));
            this.videoActionPrintUserControl1.TabIndex = 0;
            this.videoActionPrintUserControl1.UserControlID = null;
            // 
            // FullPanelUserControl
            // 
            this.Controls.Add(this.printerSettingsBaseControl1);
            this.Controls.Add(this.activePreviewUserControl1);
            this.Controls.Add(this.videoActionPrintUserControl1);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FullPanelUserControl";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets the active design surface.
        /// </summary>
        /// <returns>int</returns>
        public int GetActiveDesignSurface()
        {
            // Number of design surfaces.
            int index = -1;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "GetActiveDesignSurface");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "GetActiveDesignSurface", strTxt);

                // -1 means there are no pages; callers pass it back to SetActiveDesignSurface,
                // which then takes the empty-preview branch.
                if (ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count > 0)
                {
                    // CurrentPageNumber is returned as it stands and is not checked against the
                    // surface count.
                    index = ActivePreviewUserCtrl.CurrentPageNumber;
                    return index;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Get Active Design Surface!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "GetActiveDesignSurface", strTxt);

                return -1;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "GetActiveDesignSurface");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "GetActiveDesignSurface", strTxt);
            }
        }

        /// <summary>
        /// Sets the active design surface.
        /// </summary>
        /// <param name="index">The index.</param>
        public void SetActiveDesignSurface(int index)
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "SetActiveDesignSurface");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "SetActiveDesignSurface", strTxt);

                // The surface is activated without the dirty flag, so the preview may redraw from
                // its cached buffer.
                this.SetActiveDesignSurface(index, false);
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Set Active Design Surface!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "SetActiveDesignSurface", strTxt);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "SetActiveDesignSurface");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "SetActiveDesignSurface", strTxt);
            }
        }

        /// <summary>
        /// Sets the active design surface.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="markAsDirty">if set to <c>true</c> [mark as dirty].</param>
        public void SetActiveDesignSurface(int index, bool markAsDirty)
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "SetActiveDesignSurface");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "SetActiveDesignSurface", strTxt);

                if (ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count > 0)
                {
                    // The navigation total is kept equal to the surface count before a page is
                    // activated.
                    ActivePreviewUserCtrl.PreviewCntrl.NavigationTotal = ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count;

                    // An index past the end wraps to the first page rather than throwing. A
                    // negative index is not checked and throws into the catch below.
                    if (ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count <= index)
                    {
                        index = 0;
                    }

                    // The dirty flag must be set before the surface is activated, so activation
                    // redraws from the surface object.
                    ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces[index].IsDirty = markAsDirty;
                    ActivePreviewUserCtrl.PreviewCntrl.ActivateDesignSurface(index);
                }
                else
                {
                    // With no surfaces, zoom is reset and the preview cleared so no page from an
                    // earlier set of clips stays visible.
                    ActivePreviewUserCtrl.PreviewCntrl.AutoZoom = true;
                    ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaceZoom = 1.0F;

                    ActivePreviewUserCtrl.PreviewCntrl.Redraw();

                    // Surfaces are disposed, not just removed, so the preview's collection and any
                    // cache slot sharing it are empty afterwards.
                    ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();
                    ActivePreviewUserCtrl.PreviewCntrl.NavigationCurrent = 0;
                    ActivePreviewUserCtrl.PreviewCntrl.NavigationTotal = 0;
                }

                ActivePreviewUserCtrl.PreviewCntrl.Refresh();
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Set Active Design Surface!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "SetActiveDesignSurface", strTxt);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "SetActiveDesignSurface");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "SetActiveDesignSurface", strTxt);
            }
        }

        /// <summary>
        /// Builds the custom page index array.
        /// </summary>
        /// <param name="collatePagesFlag">if set to <c>true</c> [collate pages flag].</param>
        /// <returns>The user print page index array.</returns>
        private int[] BuildCustomPageIndexArray(bool collatePagesFlag)
        {
            // Array Index Var
            int index = 0;

            // User Print Page Index Array
            int[] userPrnPageIdxArray = null;

            // User Print Array Size
            int userPrnArraySize = 0;

            // Copy Counter
            int cpyCounter = 0;

            // Array Counter
            int arryCounter = 0;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "BuildCustomPageIndexArray");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "BuildCustomPageIndexArray", strTxt);

                // Set User Print Array Size
                userPrnArraySize = this.NumCopies * this.VideoLocations.Count;

                // Allocate User Print Page Index Array
                userPrnPageIdxArray = new int[userPrnArraySize];

                // Collated order repeats the whole set: 1,2,3,1,2,3. The page numbers are 1-based.
                if (collatePagesFlag)
                {
                    // Build Array Data
                    for (cpyCounter = 0; cpyCounter < this.NumCopies; cpyCounter++)
                    {
                        for (arryCounter = 0; arryCounter < this.VideoLocations.Count; arryCounter++)
                        {
                            // Each entry is a 1-based page number, not a zero-based index into
                            // VideoLocations.
                            userPrnPageIdxArray[index] = arryCounter + 1;
                            index++;
                        }
                    }
                }
                else
                {
                    // Uncollated order groups the copies of each page: 1,1,2,2,3,3.
                    for (arryCounter = 0; arryCounter < this.VideoLocations.Count; arryCounter++)
                    {
                        for (cpyCounter = 0; cpyCounter < this.NumCopies; cpyCounter++)
                        {
                            userPrnPageIdxArray[index] = arryCounter + 1;
                            index++;
                        }
                    }
                }

                return userPrnPageIdxArray;
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Null Reference Exception : {0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "BuildCustomPageIndexArray", strTxt);

                // Rethrowing with "throw ex" resets the stack trace to this method; the caller's
                // catch only sees the message.
                throw ex;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "BuildCustomPageIndexArray");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "BuildCustomPageIndexArray", strTxt);
            }
        }

        /// <summary>
        /// Disables all controls.
        /// </summary>
        public void DisableAllControls()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "DisableAllControls");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "DisableAllControls", strTxt);

                // The no-videos dialog appears only when the list exists but is empty and the
                // activate flag is set; a null list or an inactive panel disables the controls
                // silently.
                if ((this.VideoLocations != null) && (this.VideoLocations.Count < 1) && this.ActivateFlag)
                {
                    strTxt = "There Are No Valid Video Assets";

                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "DisableAllControls", strTxt);

                    NoVideosSelectedDialog noSelectVidDlg = new NoVideosSelectedDialog();
                    noSelectVidDlg.ShowDialog();                    
                }

                // Base User Coarse Controls.
                Enabled = false;
                ActivePreviewUserCtrl.Enabled = false;
                PrinterSettingsUserCtrl.Enabled = false;

                // VAP User Control Fine Properties
                VideoActionPrintUserCtrl.DisableAllControls();

                // Update Screen Display Immediately.
                Update();
                this.Refresh();
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "DisableAllControls");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "DisableAllControls", strTxt);
            }
        }

        /// <summary>
        /// Enables all controls.
        /// </summary>
        public void EnableAllControls()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "EnableAllControls");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "EnableAllControls", strTxt);

                // Base User Coarse Controls.
                ActivePreviewUserCtrl.Enabled = true;
                PrinterSettingsUserCtrl.Enabled = true;

                // VAP User Control Fine Properties
                VideoActionPrintUserCtrl.EnableAllControls();

                // User Control Itself.
                Enabled = true;

                // Update Screen Display Immediately. 
                Update();
                this.Refresh();
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "EnableAllControls");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "EnableAllControls", strTxt);
            }
        }

        /// <summary>
        /// Updates all controls.
        /// </summary>
        public void UpdateAllControls()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "UpdateAllControls");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "UpdateAllControls", strTxt);

                // Both a built page and a valid printer are required. IsValidPrinterInstalled
                // shows a message box when it fails, so this check can show that box on every
                // refresh.
                if (ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count > 0 && IsValidPrinterInstalled())
                {
                    EnableAllControls();
                }
                else
                {
                    DisableAllControls();
                }
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Update All Controls!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "UpdateAllControls", strTxt);
            }
            finally
            {
                strTxt = String.Format("{0} exited", "UpdateAllControls");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "UpdateAllControls", strTxt);
            }
        }

        /// <summary>
        /// Updates the launch counters.
        /// </summary>
        private void UpdateLaunchCounters()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "UpdateLaunchCounters");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "UpdateLaunchCounters", strTxt);

                strTxt = "Invoke Component Launched Counter Method.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "UpdateLaunchCounters", strTxt);

                // Invoke Component Launched Counter Method
                PrintComponentCounter.ComponentLaunched(PrintComponentID.VIDEO_ACTION_PRINT);
            }
            catch (Exception ex)
            {
                strTxt = String.Format("Unable to Update Launch Counters!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "UpdateLaunchCounters", strTxt);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "UpdateLaunchCounters");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "UpdateLaunchCounters", strTxt);
            }
        }

        /// <summary>
        /// Updates the print counters.
        /// </summary>
        private void UpdatePrintCounters()
        {
            // Media Printed Data.
            MediaPrintedData mediaPrinted = null;

            // Video Frames Layout Printed Data
            VideoFrameLayoutsPrintedData layoutPrinted = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "UpdatePrintCounters");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "UpdatePrintCounters", strTxt);

                strTxt = "Get Media Printed Data.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "UpdatePrintCounters", strTxt);

                // Create / Populate Media Printed Data Object.
                mediaPrinted = new MediaPrintedData(
                    PrintComponentID.VIDEO_ACTION_PRINT,
                    this.VideoActionPrintUserCtrl.NumberOfCopies,
                    this.VideoLocations.Count,
                    this.PrinterSettingsUserCtrl.SelectedPaperSize);

                strTxt = "Invoke Media Printed Counter Method.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "UpdatePrintCounters", strTxt);

                // Invoke Media Printed Counter Method
                PrintComponentCounter.MediaPrinted(mediaPrinted);

                strTxt = "Get Video Frames Layout Printed Data Object.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "UpdatePrintCounters", strTxt);

                // Create / Populate Video Frames Layout Printed Data Object
                layoutPrinted = new VideoFrameLayoutsPrintedData(
                    this.VideoActionPrintUserCtrl.NumberOfCopies,
                    this.VideoLocations.Count,
                    this.VideoActionPrintUserCtrl.FramesPerPage);

                strTxt = "Invoke Video Frames Layout Printed Counter Method.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "UpdatePrintCounters", strTxt);

                // Invoke Video Frames Layout Printed Counter Method
                PrintComponentCounter.VideoFrameLayoutsPrinted(layoutPrinted);
            }
            catch (Exception ex)
            {
                strTxt = String.Format("Unable to Update Print Counters!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "UpdatePrintCounters", strTxt);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "UpdatePrintCounters");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "UpdatePrintCounters", strTxt);
            }
        }

        /// <summary>
        /// Emptys the image folder.
        /// </summary>
        private void EmptyImageFolder()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "EmptyImageFolder");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "EmptyImageFolder", strTxt);

                // An IOException from EmptyFolder is rethrown here and, when this is called from
                // the constructor, aborts construction of the control.
                EmptyFolder(this.ImageFolder, this.SearchPattern);
            }
            catch (IOException ex)
            {
                strTxt = String.Format(" *** IO Exception : {0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "EmptyImageFolder", strTxt);

                throw ex;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "EmptyImageFolder");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "EmptyImageFolder", strTxt);
            }
        }

        /// <summary>
        /// _AP_UCs the ActivePreview print.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="HP.CUE.Printing.Apps.BasePrintComponent.ActivePreviewPrintEventArgs" /> instance containing the event data.</param>
        private void _AP_UC_ActivePreviewPrint(object sender, ActivePreviewPrintEventArgs e)
        {
            // Determines whether the current system has a valid
            // printer installed and is ready to print.
            bool validPrinterInstalled = false;

            // Collate Pages Flag.
            bool collatePagesFlag = false;

            // Build Custom Page Index Array
            int[] userPrnPageIdxArray = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_AP_UC_ActivePreviewPrint");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_AP_UC_ActivePreviewPrint", strTxt);

                strTxt = "Check If Valid Printer Is Installed!";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_AP_UC_ActivePreviewPrint", strTxt);

                validPrinterInstalled = IsValidPrinterInstalled();

                // IsValidPrinterInstalled has already shown the no-printer message when it returns
                // false, so this branch only disables the controls.
                if (!validPrinterInstalled)
                {
                    strTxt = "Valid Installed Printer NOT Found ... Disable All Controls and Return.";

                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_AP_UC_ActivePreviewPrint", strTxt);

                    DisableAllControls();
                    return;
                }

                strTxt = "Build Custom Page Index Array!";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_AP_UC_ActivePreviewPrint", strTxt);

                // Build Custom Page Index Array.
                userPrnPageIdxArray = BuildCustomPageIndexArray(collatePagesFlag);

                strTxt = "Print Active Preview User Control Content!";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_AP_UC_ActivePreviewPrint", strTxt);

                // Print Active Preview User Control Content.
                VideoActionPrintObj.PrintActivePreviewControl(e.PageLayoutDoc, userPrnPageIdxArray);

                // Update Recently Used.
                string[] videoPaths = new string[this.VideoLocations.Count];
                for (int i = 0; i < videoPaths.Length; i++)
                {
                    videoPaths[i] = this.VideoLocations[i];
                }

                ImageManager.UpdateRecentlyUsed(ImageManager.RecentlyListOperation.Add, ImageManager.RecentlyUsedTypes.Printed, videoPaths);

                strTxt = "Invoke Update Print Counters Method.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_AP_UC_ActivePreviewPrint", strTxt);

                // Invoke Update Print Counters Method
                UpdatePrintCounters();
            }
            catch (Exception ex)
            {
                strTxt = String.Format("Unable to Print Active Preview Control Content!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "_AP_UC_ActivePreviewPrint", strTxt);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_AP_UC_ActivePreviewPrint");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_AP_UC_ActivePreviewPrint", strTxt);
            }
        }

        /// <summary>
        /// _PSs the UC paper size changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="HP.CUE.Printing.Subsystem.PaperSizeChangedEventArgs" /> instance containing the event data.</param>
        private void _PS_UC_PaperSizeChanged(object sender, PaperSizeChangedEventArgs e)
        {
            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_PS_UC_PaperSizeChanged");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_PS_UC_PaperSizeChanged", strTxt);

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();

                // Both the document's own page settings and the printer's default page settings
                // are updated so the preview and the printed output agree on the sheet.
                print.PrintDoc.DefaultPageSettings.PaperSize = e.PaperSize;
                print.PrintDoc.PrinterSettings.DefaultPageSettings.PaperSize = e.PaperSize;

                // The preview is always rebuilt with the progress form on a paper change, since
                // cached pages were laid out for the previous size.
                UpdateActivePreviewUserControl(print, true);

                UpdatePaperSizeChangeInActivePreviewControl(e.PaperSize.PaperName);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_PS_UC_PaperSizeChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_PS_UC_PaperSizeChanged", strTxt);
            }
        }

        /// <summary>
        /// _PSs the UC UI ready.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void _PS_UC_UIReady(object sender, EventArgs e)
        {
            // Determines whether the current system has a valid
            // printer installed and is ready to print.
            bool validPrinterInstalled = false;

            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_PS_UC_UIReady");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_PS_UC_UIReady", strTxt);

                // Update Launch Counters.
                if (!this._UI_ReadyFlag)
                {
                    strTxt = "Invoke Component Launched Counter Method.";

                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_PS_UC_UIReady", strTxt);

                    UpdateLaunchCounters();
                }

                _UI_ReadyFlag = true;

                // Reset FPU Control.
                ResetFPUExceptionMask();

                // Determines whether the current system has a valid printer installed and is ready to print.
                validPrinterInstalled = IsValidPrinterInstalled();

                if (!validPrinterInstalled)
                {
                    strTxt = "Valid Installed Printer NOT Found ... Disable All Controls and Return.";

                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_PS_UC_UIReady", strTxt);

                    DisableAllControls();
                    return;
                }

                // Invoke Initial Paper Size Determination.
                strTxt = "Set Default Paper Size.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_PS_UC_UIReady", strTxt);

                // The default paper size must be set before the print data is read below, since
                // RetrieveVideoActionPrintData takes the PrintDocument from the settings control.
                SetDefaultPaperSize();

                // If there are zero video locations, then bail out of here.
                if (this.VideoLocations.Count < 1)
                {
                    strTxt = "Nothing to print. Expected one or more video clips ... Disable All Controls and Return.";

                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "_PS_UC_UIReady", strTxt);

                    DisableAllControls();
                    return;
                }

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();

                UpdateActivePreviewUserControl(print, true);

                UpdatePaperSizeChangeInActivePreviewControl(
                this.PrinterSettingsUserCtrl.SelectedPaperSize.PaperName);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_PS_UC_UIReady");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_PS_UC_UIReady", strTxt);
            }
        }

        /// <summary>
        /// Displays a list of 'allowable sizes' to the user when no 'allowable'
        /// paper size is selected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="HP.CUE.Printing.Subsystem.UnsupportedPaperSizeSelectedEventArgs" /> instance containing the event data.</param>
        private void _PS_UC_UnsupportedPaperSizeSelected(object sender, UnsupportedPaperSizeSelectedEventArgs e)
        {
            string title = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.VideoActionPrint);
            string appname = ResourcesFactory.Resources.StringResourceManager.GetString(Resources._HPImageZone, Thread.CurrentThread.CurrentCulture);
            string message = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.PaperNotSupported);
            string sizeA4 = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.PaperSizeA4);
            string sizeLetter = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.PaperSizeLetter);

            // display message box listing the supported sizes
            appname = appname + " - " + title;
            StringBuilder msg = new StringBuilder();
            msg.Append(Environment.NewLine);
            msg.Append(message);
            msg.Append(Environment.NewLine);
            msg.Append(Environment.NewLine);
            msg.Append("\t");
            msg.Append(sizeLetter);
            msg.Append(Environment.NewLine);
            msg.Append("\t");
            msg.Append(sizeA4);
            message = msg.ToString();
            MessageDialog.Show(message, appname, MessageBoxButtons.OK);
        }

        /// <summary>
        /// _VAPs the UC add page title flag changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AddPageTitleFlagChangedEventArgs" /> instance containing the event data.</param>
        private void _VAP_UC_AddPageTitleFlagChanged(object sender, AddPageTitleFlagChangedEventArgs e)
        {
            // Empty String.
            string emptyString = "";

            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_VAP_UC_AddPageTitleFlagChanged");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_VAP_UC_AddPageTitleFlagChanged", strTxt);

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();
                // The title text is kept only while the flag is on, matching the rule in
                // RetrieveVideoActionPrintData, so a stale title never prints once the box is
                // unchecked.
                print.TitleFlag = e.NewFlag;

                if (e.NewFlag)
                {
                    print.Title = e.PageTitle;
                }
                else
                {
                    print.Title = emptyString;
                }

                // Modify Title And Captions Method.
                ModifyTitleAndCaptions(print);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_VAP_UC_AddPageTitleFlagChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_VAP_UC_AddPageTitleFlagChanged", strTxt);
            }
        }

        /// <summary>
        /// _VAPs the UC print frame num flag changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PrintFrameNumFlagChangedEventArgs" /> instance containing the event data.</param>
        private void _VAP_UC_PrintFrameNumFlagChanged(object sender, PrintFrameNumFlagChangedEventArgs e)
        {
            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_VAP_UC_PrintFrameNumFlagChanged");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_VAP_UC_PrintFrameNumFlagChanged", strTxt);

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();
                print.FrameNumberFlag = e.NewFlag;

                // Modify Title And Captions Method.
                ModifyTitleAndCaptions(print);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_VAP_UC_PrintFrameNumFlagChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_VAP_UC_PrintFrameNumFlagChanged", strTxt);
            }
        }

        /// <summary>
        /// _VAPs the UC print frame time flag changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PrintFrameTimeFlagChangedEventArgs" /> instance containing the event data.</param>
        private void _VAP_UC_PrintFrameTimeFlagChanged(object sender, PrintFrameTimeFlagChangedEventArgs e)
        {
            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_VAP_UC_PrintFrameTimeFlagChanged");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_VAP_UC_PrintFrameTimeFlagChanged", strTxt);

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();
                print.FrameTimeFlag = e.NewFlag;

                // Modify Title And Captions Method.
                ModifyTitleAndCaptions(print);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_VAP_UC_PrintFrameTimeFlagChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_VAP_UC_PrintFrameTimeFlagChanged", strTxt);
            }
        }

        /// <summary>
        /// _VAPs the UC num copies changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NumCopiesChangedEventArgs" /> instance containing the event data.</param>
        private void _VAP_UC_NumCopiesChanged(object sender, NumCopiesChangedEventArgs e)
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_VAP_UC_NumCopiesChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_VAP_UC_NumCopiesChanged", strTxt);

                // Set Copies Print Class Member.
                NumCopies = e.NewNumCopies;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_VAP_UC_NumCopiesChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_VAP_UC_NumCopiesChanged", strTxt);
            }
        }

        /// <summary>
        /// _VAPs the UC num frames changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NumFramesChangedEventArgs" /> instance containing the event data.</param>
        private void _VAP_UC_NumFramesChanged(object sender, NumFramesChangedEventArgs e)
        {
            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_VAP_UC_NumFramesChanged");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_VAP_UC_NumFramesChanged", strTxt);

                // Get Grid Size from Frames Per Page.
                print = RetrieveVideoActionPrintData();
                
                // GridSizeFromFramesPerPage is not guarded here as it is in
                // RetrieveVideoActionPrintData; an unsupported frame count throws out of this
                // handler.
                print.GridSize = VideoActionPrintData.GridSizeFromFramesPerPage(e.NewFramesPerPage);

                // Display Progress Form - Disable all controls.
                DisableAllControls();

                // Save off the active design surface index before changing the preview
                print.ActiveDesignSurfaceIndex = GetActiveDesignSurface();

                // Check Video Page Cache for Valid Page.
                VideoPageCacheData cachedPage = null;

                // Get Page From Page Cache.
                cachedPage = this.VideoActionPrintObj.VideoPageCacheObj.GetPageFromPageCache(print.GridSize);

                // A grid size with no cached page needs a full rebuild, so the progress form is
                // shown; a cached page is rebuilt without it.
                if (cachedPage == null)
                {
                    UpdateActivePreviewUserControl(print, true);
                }
                else
                {
                    UpdateActivePreviewUserControl(print, false);
                }
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_VAP_UC_NumFramesChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_VAP_UC_NumFramesChanged", strTxt);
            }
        }

        /// <summary>
        /// _VAPs the UC print title changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PrintTitleChangedEventArgs" /> instance containing the event data.</param>
        private void _VAP_UC_PrintTitleChanged(object sender, PrintTitleChangedEventArgs e)
        {
            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "_VAP_UC_PrintTitleChanged");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "_VAP_UC_PrintTitleChanged", strTxt);

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();
                print.Title = e.NewTitle;

                // Modify Title And Captions Method.
                ModifyTitleAndCaptions(print);

                // Focus is returned to the title box because rebuilding the captions refreshes the
                // preview and would otherwise leave focus elsewhere while the user is typing.
                this.VideoActionPrintUserCtrl.TextBoxPageTitle.Focus();
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "_VAP_UC_PrintTitleChanged");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "_VAP_UC_PrintTitleChanged", strTxt);
            }
        }

        /// <summary>
        /// Registers the events.
        /// </summary>
        public void RegisterEvents()
        {
            // Active Preview User Control.
            _ActivePreviewUserCtrl.ActivePreviewPrint += new ActivePreviewUserControl.ActivePreviewPrintEventHandler(_AP_UC_ActivePreviewPrint);

            // Printer Settings User Control.
            PrinterSettingsUserCtrl.PaperSizeChanged += new PrinterSettingsBaseControl.PaperSizeChangedEventHandler(_PS_UC_PaperSizeChanged);
            PrinterSettingsUserCtrl.UIReady += new EventHandler(_PS_UC_UIReady);
            PrinterSettingsUserCtrl.UnsupportedPaperSizeSelected += new PrinterSettingsBaseControl.UnsupportedPaperSizeSelectedEventHandler(_PS_UC_UnsupportedPaperSizeSelected);

            // Video Action Print User Control.
            _VideoActionPrintUserCtrl.AddPageTitleFlagChanged += new VideoActionPrintUserControl.AddPageTitleFlagChangedEventHandler(_VAP_UC_AddPageTitleFlagChanged);
            _VideoActionPrintUserCtrl.PrintFrameNumFlagChanged += new VideoActionPrintUserControl.PrintFrameNumFlagChangedEventHandler(_VAP_UC_PrintFrameNumFlagChanged);
            _VideoActionPrintUserCtrl.PrintFrameTimeFlagChanged += new VideoActionPrintUserControl.PrintFrameTimeFlagChangedEventHandler(_VAP_UC_PrintFrameTimeFlagChanged);
            _VideoActionPrintUserCtrl.NumCopiesChanged += new VideoActionPrintUserControl.NumCopiesChangedEventHandler(_VAP_UC_NumCopiesChanged);
            _VideoActionPrintUserCtrl.NumFramesChanged += new VideoActionPrintUserControl.NumFramesChangedEventHandler(_VAP_UC_NumFramesChanged);
            _VideoActionPrintUserCtrl.PrintTitleChanged += new VideoActionPrintUserControl.PrintTitleChangedEventHandler(_VAP_UC_PrintTitleChanged);
        }

        /// <summary>
        /// Unregisters the events.
        /// </summary>
        public void UnRegisterEvents()
        {
            // Active Preview User Control.
            _ActivePreviewUserCtrl.ActivePreviewPrint -= new ActivePreviewUserControl.ActivePreviewPrintEventHandler(_AP_UC_ActivePreviewPrint);

            // Printer Settings User Control.
            PrinterSettingsUserCtrl.PaperSizeChanged -= new PrinterSettingsBaseControl.PaperSizeChangedEventHandler(_PS_UC_PaperSizeChanged);
            PrinterSettingsUserCtrl.UIReady -= new EventHandler(_PS_UC_UIReady);

            // Video Action Print User Control.
            _VideoActionPrintUserCtrl.AddPageTitleFlagChanged -= new VideoActionPrintUserControl.AddPageTitleFlagChangedEventHandler(_VAP_UC_AddPageTitleFlagChanged);
            _VideoActionPrintUserCtrl.PrintFrameNumFlagChanged -= new VideoActionPrintUserControl.PrintFrameNumFlagChangedEventHandler(_VAP_UC_PrintFrameNumFlagChanged);
            _VideoActionPrintUserCtrl.PrintFrameTimeFlagChanged -= new VideoActionPrintUserControl.PrintFrameTimeFlagChangedEventHandler(_VAP_UC_PrintFrameTimeFlagChanged);
            _VideoActionPrintUserCtrl.NumCopiesChanged -= new VideoActionPrintUserControl.NumCopiesChangedEventHandler(_VAP_UC_NumCopiesChanged);
            _VideoActionPrintUserCtrl.NumFramesChanged -= new VideoActionPrintUserControl.NumFramesChangedEventHandler(_VAP_UC_NumFramesChanged);
            _VideoActionPrintUserCtrl.PrintTitleChanged -= new VideoActionPrintUserControl.PrintTitleChangedEventHandler(_VAP_UC_PrintTitleChanged);
        }

        /// <summary>
        /// Gets the image folder location.
        /// </summary>
        /// <returns>System.String.</returns>
        private string GetImageFolderLocation()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // Sets our unique path.
            string loc = String.Empty;

            // Process handle.
            System.Diagnostics.Process ps = null;
            
            // Process handle Id.
            string pid = null;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "GetImageFolderLocation");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "GetImageFolderLocation", strTxt);

                // Get the local app data folder -- %Shell Folders\AppData\Local
                loc = ContextMgr.GetPath("$UserLocalAppDataDir$");

                // now create the complete path
                loc = Path.Combine(loc, Path.Combine("Temp", Path.Combine("VAP", "Images"))) + Path.DirectorySeparatorChar;

                // build PID based off of app domain's current process
                ps = System.Diagnostics.Process.GetCurrentProcess();
                // The process ID is formatted with the invariant culture so the folder name never
                // depends on the user's number format.
                pid = ps.Id.ToString((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
                loc += pid;

                // append terminating separator
                loc += Path.DirectorySeparatorChar;

                return loc;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "GetImageFolderLocation");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "GetImageFolderLocation", strTxt);
            }
        }

        /// <summary>
        /// Determines whether [is valid printer installed].
        /// </summary>
        /// <returns><c>true</c> if [is valid printer installed]; otherwise, <c>false</c>.</returns>
        private bool IsValidPrinterInstalled()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // Determines whether the current system has a valid
            // printer installed and is ready to print.
            bool result = false;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "IsValidPrinterInstalled");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "IsValidPrinterInstalled", strTxt);

                // A false result is turned into an exception so that the no-printer message and
                // the trace happen in one place.
                result = this.PrinterSettingsUserCtrl.ValidPrinterSelected;

                if (!result)
                {
                    throw new NoPrinterInstalledException();
                }

                strTxt = "At Least One Valid Installed Printer Found!";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "IsValidPrinterInstalled", strTxt);

                return true;
            }
            catch (NoPrinterInstalledException ex)
            {
                // If no valid printer can be found, then this IF-statement
                // will catch it and display a MessageBox to the user.
                string captionText = String.Empty;
                string messageText = String.Empty;                

                strTxt = String.Format("***** At Least One Valid Installed Printer NOT Found!\n\n {0}\n\n", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "IsValidPrinterInstalled", strTxt);

                // Setup Message Box Resource Strings.
                captionText = ResourceAssembly.GetString("VideoActionPrint", Thread.CurrentThread.CurrentCulture);
                messageText = ResourceAssembly.GetString("NoPrinter", Thread.CurrentThread.CurrentCulture);
                
                // Display Message Box - No Printer Installed.
                MessageDialog.Show(messageText, captionText);

                return false;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "IsValidPrinterInstalled");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "IsValidPrinterInstalled", strTxt);
            }
        }

        /// <summary>
        /// Modifies the add asset.
        /// </summary>
        /// <param name="assetPathName">Name of the asset path.</param>
        /// <param name="index">The index.</param>
        public void ModifyAddAsset(string assetPathName, int index)
        {
            // Determines whether the asset is in the video locations.
            bool assetInVideoLocations = false;

            // Design Surface Class Object.
            IXVEVO.CUE.Printing.ActivePreview.DesignSurface tempPrevSurface = null;

            // Used to set the IsDirty flag for the design surface, so Active Preview
            // won't display an obsolete buffer of the surface.
            bool flagAsDirty = true;

            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "ModifyAddAsset");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ModifyAddAsset", strTxt);

                strTxt = "Disable All Controls.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ModifyAddAsset", strTxt);

                // Disable All Controls.
                DisableAllControls();

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();

                // Check VAP Video Locations.
                assetInVideoLocations = this.VideoActionPrintObj.AssetInVideoLocations(assetPathName, print);
                // A clip already in the list is ignored; the finally block still re-enables the
                // controls, since they were disabled on entry.
                if (assetInVideoLocations)
                {
                    // We've already added this asset.
                    return;
                }

                // Modify Add Asset Method.
                tempPrevSurface = this.VideoActionPrintObj.ModifyAddAsset(assetPathName, print);

                // A null surface adds no page, yet the last existing page is still activated.
                if (tempPrevSurface != null)
                {
                    // Add Asset to Design Surfaces.
                    ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Add(tempPrevSurface);
                }

                // Always display the new asset.
                print.ActiveDesignSurfaceIndex = ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count - 1;

                // Reset Active Design Surface.
                SetActiveDesignSurface(print.ActiveDesignSurfaceIndex, flagAsDirty);
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Add Asset!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ModifyAddAsset", strTxt);
            }
            finally
            {
                // Update All Controls.
                strTxt = "Update All Controls.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ModifyAddAsset", strTxt);

                // This runs on every path, including the early return, so the controls always end
                // in the state the preview calls for.
                this.UpdateAllControls();

                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "ModifyAddAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ModifyAddAsset", strTxt);
            }
        }

        /// <summary>
        /// Modifies the remove all assets.
        /// </summary>
        public void ModifyRemoveAllAssets()
        {
            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "ModifyRemoveAllAssets");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ModifyRemoveAllAssets", strTxt);

                // Disable All Controls.
                strTxt = "Disable This Control.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ModifyRemoveAllAssets", strTxt);

                DisableAllControls();

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();

                // Modify Remove All Assets Method.
                this.VideoActionPrintObj.ModifyRemoveAllAssets(print);

                // Clear Out Active Preview
                ActivePreviewUserCtrl.PreviewCntrl.AutoZoom = true;
                ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaceZoom = 1.0F;

                ActivePreviewUserCtrl.PreviewCntrl.Redraw();

                ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();
                ActivePreviewUserCtrl.PreviewCntrl.NavigationCurrent = 0;
                ActivePreviewUserCtrl.PreviewCntrl.NavigationTotal = 0;

                // Update Component Controls.
                UpdateAllControls();
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Remove All Assets!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ModifyRemoveAllAssets", strTxt);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "ModifyRemoveAllAssets");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ModifyRemoveAllAssets", strTxt);
            }
        }

        /// <summary>
        /// Modifies the remove asset.
        /// </summary>
        /// <param name="assetPathName">Name of the asset path.</param>
        /// <param name="index">The index.</param>
        public void ModifyRemoveAsset(string assetPathName, int index)
        {
            // Determines whether the asset is in the video locations.
            bool assetInVideoLocations = false;

            // Used to set the IsDirty flag for the design surface, so Active Preview
            // won't display an obsolete buffer of the surface.
            bool flagAsDirty = true;

            // Returns the index of the removed asset.
            int index_RemovedItem = -1;

            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "ModifyRemoveAsset");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ModifyRemoveAsset", strTxt);

                // Disable All Controls.
                strTxt = "Disable All Controls.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ModifyRemoveAsset", strTxt);

                DisableAllControls();

                // Fetch VAP Active Preview and Print UI Settings.
                print = RetrieveVideoActionPrintData();

                // Check VAP Video Locations.
                assetInVideoLocations = VideoActionPrintObj.AssetInVideoLocations(assetPathName, print);
                // A clip not in the list needs no removal; the controls are restored here because
                // the finally block does not.
                if (!assetInVideoLocations)
                {
                    // We've already removed this asset.
                    UpdateAllControls();
                    return;
                }

                // Modify Remove Asset Method.
                index_RemovedItem = this.VideoActionPrintObj.ModifyRemoveAsset(assetPathName, print);

                // A negative result means nothing was removed, and the controls are then left
                // disabled.
                if (index_RemovedItem > -1)
                {
                    // Reset Active Design Surface.
                    SetActiveDesignSurface(print.ActiveDesignSurfaceIndex, flagAsDirty);

                    // Update Component Controls.
                    UpdateAllControls();
                }
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Remove Asset!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ModifyRemoveAsset", strTxt);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "ModifyRemoveAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ModifyRemoveAsset", strTxt);
            }
        }

        /// <summary>
        /// Modifies the selected asset.
        /// </summary>
        /// <param name="assetPathName">Name of the asset path.</param>
        /// <param name="index">The index.</param>
        public void ModifySelectedAsset(string assetPathName, int index)
        {
            // Active design surface index.
            int index_ActiveDesignSurface = 0;

            // Selected design surface index.
            int index_SelectedAsset = 0;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "ModifySelectedAsset");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ModifySelectedAsset", strTxt);

                // Get Active Design Surface Index.
                index_ActiveDesignSurface = GetActiveDesignSurface();

                // Modify Get Selected Asset Method.
                index_SelectedAsset = this.VideoActionPrintObj.ModifyGetSelectedAsset(assetPathName);

                // Has the design surface everything changed?
                if (index_SelectedAsset != index_ActiveDesignSurface)
                {
                    SetActiveDesignSurface(index_SelectedAsset);
                }
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Selected Asset!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ModifySelectedAsset", strTxt);
            }
            finally
            {
                // Update All Controls.
                strTxt = "Update All Controls.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ModifySelectedAsset", strTxt);

                this.UpdateAllControls();

                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "ModifySelectedAsset");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ModifySelectedAsset", strTxt);
            }
        }

        /// <summary>
        /// Modifies the title and captions.
        /// </summary>
        /// <param name="printData">The print data.</param>
        public void ModifyTitleAndCaptions(VideoActionPrintData printData)
        {
            // Used to set the IsDirty flag for the design surface, so Active Preview
            // won't display an obsolete buffer of the surface.
            bool flagAsDirty = true;

            // Save Active Design Surface Index.
            int index_ActiveDesignSurface = 0;

            // Video Page Cache Grid Index.
            int gridPageCacheIndex = 0;

            // Cached Video Page Pointer
            VideoPageCacheData cachedPage = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "ModifyTitleAndCaptions");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ModifyTitleAndCaptions", strTxt);

                // Update Progress Form - No Progress Bar.
                PROGRESS_FORM.ShowProgressFlag = false;

                // Save Active Design Surface Index.
                index_ActiveDesignSurface = GetActiveDesignSurface();

                // Update Same Page In Page Cache.
                gridPageCacheIndex = VideoActionPrintData.GridSizeIndexFromFramesPerPage(
                    VideoActionPrintData.FramesPerPageFromGridSize(printData.GridSize));

                cachedPage = this.VideoActionPrintObj.VideoPageCacheObj.VideoPageCacheArray[gridPageCacheIndex];

                // Modify Title and Captions.
                this.VideoActionPrintObj.ModifyTitleAndCaptions(cachedPage, printData);

                // Reassign since it probably was changed.
                this.VideoActionPrintObj.VideoPageCacheObj.VideoPageCacheArray[gridPageCacheIndex].DesignSurfaces = cachedPage.DesignSurfaces;

                // Reset Active Design Surface.
                SetActiveDesignSurface(index_ActiveDesignSurface, flagAsDirty);
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Exception : Unable to Modify Title And Captions!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ModifyTitleAndCaptions", strTxt);
            }
            finally
            {
                // Update All Controls.
                strTxt = "Update All Controls.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "ModifyTitleAndCaptions", strTxt);

                UpdateAllControls();

                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "ModifyTitleAndCaptions");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ModifyTitleAndCaptions", strTxt);
            }
        }

        /// <summary>
        /// Resets the FPU exception mask.
        /// </summary>
        private void ResetFPUExceptionMask()
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "ResetFPUExceptionMask");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ResetFPUExceptionMask", strTxt);

                // Reset the thread specific FPU exception control word.
                CRTWrapper.SetFPUExceptionControlWord(uint.MaxValue);
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "ResetFPUExceptionMask");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ResetFPUExceptionMask", strTxt);
            }
        }

        /// <summary>
        /// Retrieves the video action print data.
        /// </summary>
        /// <returns>VideoActionPrintData</returns>
        public VideoActionPrintData RetrieveVideoActionPrintData()
        {
            // VAP Print Data Object.
            VideoActionPrintData print = null;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "RetrieveVideoActionPrintData");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);

                strTxt = "Create VideoActionPrintData Object.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);

                print = new VideoActionPrintData();

                // The new object is never null here; only exceptions from later lines reach the
                // catch blocks, and both of them return null.
                if (print == null)
                {
                    throw new NullReferenceException("Null VideoActionPrintData Object Reference.");
                }

                strTxt = "Assign VideoActionPrintData Object.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);

                // Required Members.
                print.VideoLocations = this.VideoLocations;
                print.ImageFolder = this.ImageFolder;
                // The page index is read from the preview on every call, so each handler starts
                // from the page on screen.
                print.ActiveDesignSurfaceIndex = this.ActivePreviewUserCtrl.CurrentPageNumber;
                // The PrintDocument is shared with the settings control, not copied, so the
                // landscape change below also affects that control.
                print.PrintDoc = this.PrinterSettingsUserCtrl.PrintDocument;
                print.ProjectsTemplateFolderLoc = this.ProjectsTemplateFolderLoc;
                print.TitleFlag = this.VideoActionPrintUserCtrl.AddPageTitleFlag;
                print.FrameNumberFlag = this.VideoActionPrintUserCtrl.PrintFrameNumberFlag;
                print.FrameTimeFlag = this.VideoActionPrintUserCtrl.PrintFrameTimeFlag;
                print.NumCopies = this.VideoActionPrintUserCtrl.NumberOfCopies;
                print.UIFont = this.VideoActionPrintObj.UIFont;

                // Title and Title Flag Dependency.
                if (print.TitleFlag)
                {
                    print.Title = this.VideoActionPrintUserCtrl.PageTitle;
                }
                else
                {
                    print.Title = String.Empty;
                }

                // Get Grid Size from Frames Per Page.
                try
                {
                    print.GridSize = VideoActionPrintData.GridSizeFromFramesPerPage(this.VideoActionPrintUserCtrl.FramesPerPage);
                }
                catch (Exception ex)
                {
                    strTxt = String.Format(" *** Exception : {0}", ex.Message);

                    VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);

                    // A frame count that cannot map to a grid falls back to a 2x2 grid rather than
                    // failing the whole read.
                    print.GridSize = GridSizeEnum.Grid_2x2;
                }

                strTxt = "Assign Landscape Setting.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);

                // Fixed Page Printing.
                print.PrintDoc.PrinterSettings.DefaultPageSettings.Landscape = true;
                print.PrintDoc.DefaultPageSettings.Landscape = true;

                strTxt = "Return VideoActionPrintData Object.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);

                return print;
            }
            catch (NullReferenceException ex)
            {
                strTxt = String.Format(" *** Null Reference Exception : {0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);

                // Callers dereference the result without a null check, so a null return makes them
                // throw in turn.
                return null;
            }
            catch (Exception ex)
            {
                strTxt = String.Format(" *** Null Reference Exception : {0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);

                return null;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "RetrieveVideoActionPrintData");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "RetrieveVideoActionPrintData", strTxt);
            }
        }

        /// <summary>
        /// Sets the default paper size.
        /// </summary>
        private void SetDefaultPaperSize()
        {
            // Flag indicating a culture that prefers Letter paper.
            bool isLetterCulture = false;

            // Use this to obtain the culture name for determining the preference
            // order for paper sizes.
            string edition = null;

            // Counter to iterate the number of paper sizes.
            int count = 0;

            // Paper Size Object.
            PaperSize pSize;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "SetDefaultPaperSize");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "SetDefaultPaperSize", strTxt);

                // A4 is given as 210 x 297 mm in tenths of a millimetre and Letter as 8.5 x 11
                // inches in thousandths of an inch. These two are the only sizes the print
                // settings control will accept; choosing anything else raises
                // UnsupportedPaperSizeSelected.
                IXVEVO.CUE.Printing.Subsystem.AllowableSize paperSizeA4 = new IXVEVO.CUE.Printing.Subsystem.AllowableSize(new Size(2100, 2970), PrinterUnit.TenthsOfAMillimeter);
                IXVEVO.CUE.Printing.Subsystem.AllowableSize paperSizeLetter = new IXVEVO.CUE.Printing.Subsystem.AllowableSize(new Size(8500, 11000), PrinterUnit.ThousandthsOfAnInch);

                // The allowable sizes must be registered before the default is picked below, so
                // the default is chosen among sizes the control accepts.
                this.PrinterSettingsUserCtrl.AllowablePaperSizes(new IXVEVO.CUE.Printing.Subsystem.AllowableSize[] { paperSizeA4, paperSizeLetter });

                // Automatically assign paper size based on the culture.

                // Get User Letter Culture Flag.
                edition = Application.CurrentCulture.Name;

                // Only these four culture names select Letter, compared without case. A regional
                // name such as "es-US" or "en-GB" falls through to A4, and so does a neutral
                // culture other than "en".
                if ((String.Compare(edition, "en", true, CultureInfo.InvariantCulture) == 0)
                    || (String.Compare(edition, "en-US", true, CultureInfo.InvariantCulture) == 0)
                    || (String.Compare(edition, "en-CA", true, CultureInfo.InvariantCulture) == 0)
                    || (String.Compare(edition, "fr-CA", true, CultureInfo.InvariantCulture) == 0))
                {
                    isLetterCulture = true;
                }
                else
                {
                    isLetterCulture = false;
                }

                count = this.PrinterSettingsUserCtrl.PaperSizes.Count;

                // The first sheet that matches the culture's preference wins and the loop breaks.
                // If the printer offers neither A4 nor Letter in the preferred form,
                // SelectedPaperSize is left as the printer settings control already had it.
                for (int i = 0; i < count; i++)
                {
                    pSize = this.PrinterSettingsUserCtrl.PaperSizes[i].PaperSize;
                    // PaperSize dimensions are in hundredths of an inch, so 827 x 1169 is 8.27 x
                    // 11.69 inches, the A4 sheet, and 850 x 1100 below is 8.5 x 11 inches, Letter.
                    // A driver that reports a slightly different size for the same sheet will not
                    // match either test and is skipped.
                    if ((pSize.Width == 827) && (pSize.Height == 1169))
                    {
                        // prefer A4 if edition matches
                        if (!isLetterCulture)
                        {
                            // A4 is chosen only for cultures outside the Letter list; a Letter
                            // culture passes over an A4 entry and keeps searching.
                            this.PrinterSettingsUserCtrl.SelectedPaperSize = this.PrinterSettingsUserCtrl.PaperSizes[i].PaperSize;
                            break;
                        }
                    }
                    else if ((pSize.Width == 850) && (pSize.Height == 1100))
                    {
                        // prefer Letter if edition matches
                        if (isLetterCulture)
                        {
                            this.PrinterSettingsUserCtrl.SelectedPaperSize = this.PrinterSettingsUserCtrl.PaperSizes[i].PaperSize;
                            break;
                        }
                    }
                    else
                    {
                        // Any sheet other than A4 or Letter is ignored for the automatic default.
                        continue;
                    }
                }
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "SetDefaultPaperSize");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "SetDefaultPaperSize", strTxt);
            }
        }

        /// <summary>
        /// Empties the folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="searchPattern">The search pattern.</param>
        public static void EmptyFolder(string folder, string searchPattern)
        {
            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "EmptyFolder");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "EmptyFolder", strTxt);

                strTxt = "Check Data.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "EmptyFolder", strTxt);

                // A null folder or pattern is a no-op, as is a folder that does not exist.
                if (folder == null || searchPattern == null)
                {
                    return;
                }
                
                if (!Directory.Exists(folder))
                {
                    return;
                }

                strTxt = "Get List of Image Folder Files that Match the Search Pattern.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "EmptyFolder", strTxt);

                // enumerate all files from the Image folder matching the search pattern
                string[] files = Directory.GetFiles(folder, searchPattern);

                strTxt = "Loop Through All Files and Remove.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "EmptyFolder", strTxt);

                // go through all files and delete
                for (int x = 0; x < files.GetLength(0); x++)
                {
                    // set file attributes so they can be deleted	
                    File.SetAttributes(files[x], FileAttributes.Normal);

                    // remove the file
                    File.Delete(files[x]);
                }

                // Remove directory
                File.SetAttributes(folder, FileAttributes.Normal);
                Directory.Delete(folder);
            }
            catch (IOException ex)
            {
                strTxt = String.Format(" *** IO Exception : {0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "EmptyFolder", strTxt);

                throw ex;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "EmptyFolder");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "EmptyFolder", strTxt);
            }
        }

        /// <summary>
        /// Removes the path ext.
        /// </summary>
        /// <param name="fullFile">The full file.</param>
        /// <returns>System.String.</returns>
        public static string RemovePathExt(string fullFile)
        {
            // Trace text string.
            string strTxt = String.Empty;

            // These locals are assigned inside the try block before they are used; the trace
            // statements around them change nothing.
            int len;
            char[] slashes;
            int bslash_ind, dot_ind;
            string newname;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "RemovePathExt");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "RemovePathExt", strTxt);

                len = 0;
                slashes = new char[] { '/', '\\' };

                strTxt = "Get Index of Final Slash.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "RemovePathExt", strTxt);

                bslash_ind = fullFile.LastIndexOfAny(slashes);

                strTxt = "Get Index of Final Dot.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "RemovePathExt", strTxt);

                dot_ind = fullFile.LastIndexOf(".");

                strTxt = "Get Length Of Filename Only String.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "RemovePathExt", strTxt);

                // When the last dot comes before the last slash, or there is no dot (both -1 when
                // the name has no slash either), the dot belongs to a folder name, so everything
                // after the final slash is kept. Example: "C:\a.b\clip" gives length 4 and "clip".
                if (dot_ind <= bslash_ind)
                {
                    len = fullFile.Length - bslash_ind - 1;
                }
                else
                {
                    // Otherwise the length ends just before the dot. Example: "C:\v\clip.avi" has
                    // the slash at 4 and the dot at 9, so the length is 9 - 4 - 1 = 4 and the
                    // result is "clip".
                    len = dot_ind - bslash_ind - 1;
                }

                strTxt = "Extract Filename Only String.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "RemovePathExt", strTxt);

                // With no slash, bslash_ind is -1 and the substring starts at 0, so a bare
                // "clip.avi" gives "clip". A null fullFile throws before this line.
                newname = fullFile.Substring(bslash_ind + 1, len);

                return newname;
            }
            finally
            {
                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "RemovePathExt");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "RemovePathExt", strTxt);
            }
        }

        /// <summary>
        /// Initilize Update Active Preview User Control Method
        /// </summary>
        /// <param name="printData">The print data.</param>
        /// <param name="showProgressForm">if set to <c>true</c> [show progress form].</param>
        public void UpdateActivePreviewUserControl(VideoActionPrintData printData, bool showProgressForm)
        {
            // Design Grid Page Dimentional Index.
            int gridPageSizeIdx = 0;

            // Saved XML design surfaces.
            string pageLayoutDoc = String.Empty;

            // Trace text string.
            string strTxt = String.Empty;

            // [Entry Trace Statement]
            try
            {
                strTxt = String.Format("{0} entered", "UpdateActivePreviewUserControl");

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "UpdateActivePreviewUserControl", strTxt);

                // Disable All Controls.
                DisableAllControls();

                // Update Progress Form.
                PROGRESS_FORM.ShowProgressFlag = showProgressForm;
                // UpdateVisibility must follow every ShowProgressFlag change, because setting the
                // flag alone does not show or hide the form.
                PROGRESS_FORM.UpdateVisibility();

                // Prepare Active Preview User Control.
                VideoActionPrintObj.PrepareActivePreviewControl(printData);

                // Retrieve Prepare Active Preview User Control Design Surfaces.
                pageLayoutDoc = VideoActionPrintObj.PrntSrvcs.PrintJobDataObj.XmlPageLayout;

                // Set Progress Form - Make Non Visible.
                PROGRESS_FORM.ShowProgressFlag = false;
                PROGRESS_FORM.UpdateVisibility();

                // Populate Active Preview User Control.
                ActivePreviewUserCtrl.PopulateActivePreviewControl(pageLayoutDoc);

                // Store Active Preview Design Surfaces in Video Page Cache.
                gridPageSizeIdx = VideoActionPrintObj.VideoPageCacheObj.GetPageIndex(printData.GridSize);
                // The cache now shares the preview's live DesignSurfaces collection rather than
                // holding a separate list, so later edits to the preview are also seen through the
                // cache.
                VideoActionPrintObj.VideoPageCacheObj.VideoPageCacheArray[gridPageSizeIdx].DesignSurfaces
                    = this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces;

                // Indicate that the AP is ready for printing
                ActivePreviewInitialized = true;

                // Explicitly mark the active design surface, so that the AP control
                // will render it from the design surface object and not the cached
                // buffer (which is probably not valid yet).
                SetActiveDesignSurface(printData.ActiveDesignSurfaceIndex);

                // Modify Title And Captions.
                this.ModifyTitleAndCaptions(printData);
            }
            catch (Exception ex)
            {
                // Set Progress Form - Make Non Visible.
                PROGRESS_FORM.ShowProgressFlag = false;
                PROGRESS_FORM.UpdateVisibility();

                strTxt = String.Format(" *** Exception : Unable to Update Active Preview!\n{0}", ex.Message);

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "UpdateActivePreviewUserControl", strTxt);
            }
            finally
            {
                // Enable All Controls.
                strTxt = "Enable/Disable All Controls.";

                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, CLASSNAME, "UpdateActivePreviewUserControl", strTxt);

                // This runs after success and after failure, so the enabled state always matches
                // whether a page exists and a printer is valid.
                UpdateAllControls();

                // [Exit Trace Statement]
                strTxt = String.Format("{0} exited", "UpdateActivePreviewUserControl");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "UpdateActivePreviewUserControl", strTxt);
            }
        }

        /// <summary>
        /// Update Active Preview User Control Method
        /// </summary>
        /// <param name="paperSize">Size of the paper.</param>
        private void UpdatePaperSizeChangeInActivePreviewControl(string paperSize)
        {
            try
            {
                // The designer field is used directly, so this label updates even if
                // ActivePreviewUserCtrl was replaced; any failure is only logged.
                this.activePreviewUserControl1.PaperSizeValueText = paperSize;
            }
            catch (Exception)
            {
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "UpdatePaperSizeChangeInActivePreviewControl", "VideoActionPrint - Failed to update paper size");
            }

        }
    }
}
