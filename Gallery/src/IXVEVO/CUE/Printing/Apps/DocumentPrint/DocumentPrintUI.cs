namespace IXVEVO.CUE.Printing.Apps.DocumentPrint
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using IXVEVO.CUE.Gallery.Asset;
    using IXVEVO.CUE.Printing.ActivePreview;
    using IXVEVO.CUE.Printing.PageLayoutModel;
    using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
    using IXVEVO.CUE.Printing.Subsystem;
    using IXVEVO.CUE.Windows.Controls.OneVoice;
    using IXVEVO.CUE.Utilities.LeadTools;
    using IXVEVO.CUE.Skinning.OneVoiceSkin;
    using System.Globalization;

    /// <summary>
    /// Provides an ActivePreview control to display multi-image docs and graphic objects
    /// that can be manipulated by the user.
    /// </summary>
    public class DocumentPrintUI : PrintUIBaseControl
    {
        private const string CLASSNAME = "DocumentPrintUI";
        private const string _PrintExePluginName = "LayoutDraw.1";
        private const string _PassThroughPlugInName = "PassThru.1";


        #region Designer-intiated fields

        protected CommandButton _ButtonPrint;
        protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ActivePreviewControlPanel;
        protected IXVEVO.CUE.Printing.ActivePreview.ActivePreviewControl _ActivePreview;

        #endregion

        #region Private fields

        /// <summary>
        /// The page layout data model built from the preview for printing
        /// </summary>
        private PrintLayout _PageLayoutDataModel;

        /// <summary>
        /// The converter from ActivePreview -> PrintDataModel
        /// </summary>
        private ActivePreviewToPageLayout _ActivePreviewTranslator;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private bool _UIReady = false;
        private bool _AssetsReady = false;
        private bool _UINotInitialized = true;


        /// <summary>
        /// Lock for working around MOSQ 1049, which has to do with the sequenceing of events 
        /// on initialization that we do not have control over (e.g. OnUIReady).
        /// </summary>
        private object _UICheckLock = new object();


        /// <summary>
        /// Flag to indicate that we encountered a fatal error in our UI and therefore should not
        /// make the UI visible.  This is caused by having no assets to preview.
        /// </summary>
        private bool _FatalError = false; 

        /// <summary>
        /// Holds an instance of the printServices object to do actual printing through printService
        /// </summary>
        private PrintServices _PrintServices = null;

       /// <summary>
        /// Holds an instance of the print cacel progress object
        /// </summary>
        private CancelPrintJobMgr _CancelPrintMgr = null;

        private bool _IsPrintCancelMode = false;

        #endregion

        #region Fields supplied by Initialize()
        private AssetList _Assets = null;
        private Resources _Resources = ResourcesFactory.Resources;

        /// <summary>
        /// Special behavior is enabled for our docs app when we use this tray.  This tray
        /// not only contains the Document assets, but it then watches for selected item
        /// changed events so that the preview can respond to notify the user what page they
        /// are looking at in the document.
        /// </summary>
        private PrintTray _PrintTray = null;

        /// <summary>
        /// Because of our design in which we give import handler's access to limited amounts of
        /// data through a direct object reference, we have an import problem in which the main
        /// process's association table only contains the primary source file, and not the temp 
        /// file.  Our design keeps these tables synchronized so that we keep track of the temp 
        /// file path on our own.
        /// </summary>
        TempFileTable _TempFileTable = null;

        #endregion

        public DocumentPrintUI()
        {
            InitializeComponent();

            // _ActivePreview is created in code, not by the designer. It is added to the panel
            // only in OnLoad outside design mode.
            _ActivePreview = new ActivePreviewControl();
            _ActivePreviewTranslator = new ActivePreviewToPageLayout();
            // Document printing must not use photo defaults. InitializePrintSettings sets the same
            // flag again before Initialize.
            UsePhotoDefaults = false;

            // Unlock Lead Codecs.  This needs to be done to prevent exceptions being thrown when 
            // the user zooms in or out.
            try
            {
                // Unlock document documents
                LEAD.Support.Unlock(LEAD.Support.FeatureConstants.Document, LTFeatureKeys.Document);

                // Unlock GIF documents
                LEAD.Support.Unlock(LEAD.Support.FeatureConstants.GifLZW, LTFeatureKeys.GifLZW);

                // Unlock TIF documents
                LEAD.Support.Unlock(LEAD.Support.FeatureConstants.TifLZW, LTFeatureKeys.TifLZW);

                // Unlock FPX support (.Net only supports MS Image Composer)
                LEAD.Support.Unlock(LEAD.Support.FeatureConstants.FpxExtensions, LTFeatureKeys.FpxExtensions);

                // Unlock PDF rasterizing support
                LEAD.Support.Unlock(LEAD.Support.FeatureConstants.Pdf, LTFeatureKeys.Pdf);
            }
            catch
            {
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        public void DisposeDesignSurfaces()
        {
            if (_ActivePreview != null)
            {
                _ActivePreview.RemoveAndDisposeAllDesignSurfaces();
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( DocumentPrintUI ) );
            this._ButtonPrint = new CommandButton();
            this._ActivePreviewControlPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            (( System.ComponentModel.ISupportInitialize )( this._NumberCopiesUpDown ) ).BeginInit();
            this.SuspendLayout();
            // 
            // _PrinterName
            // 
            this._PrinterName.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterName.Font")));
            this._PrinterName.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterName.Location")));
            this._PrinterName.Name = "_PrinterName";
            this._PrinterName.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterName.Size")));
            // 
            // _PrinterCombo
            // 
            this._PrinterCombo.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterCombo.Font")));
            this._PrinterCombo.ItemHeight = ((int)(resources.GetObject("_PrinterCombo.ItemHeight")));
            this._PrinterCombo.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterCombo.Location")));
            this._PrinterCombo.Name = "_PrinterCombo";
            this._PrinterCombo.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterCombo.Size")));
            // 
            // _PaperSizeLabel
            // 
            this._PaperSizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PaperSizeLabel.Font")));
            this._PaperSizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSizeLabel.Location")));
            this._PaperSizeLabel.Name = "_PaperSizeLabel";
            this._PaperSizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSizeLabel.Size")));
            this._PaperSizeLabel.Text = resources.GetString("_PaperSizeLabel.Text");
            // 
            // _PaperTypeLabel
            // 
            this._PaperTypeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PaperTypeLabel.Font")));
            this._PaperTypeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperTypeLabel.Location")));
            this._PaperTypeLabel.Name = "_PaperTypeLabel";
            this._PaperTypeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PaperTypeLabel.Size")));
            this._PaperTypeLabel.Text = resources.GetString("_PaperTypeLabel.Text");
            // 
            // _PropertiesButton
            // 
            this._PropertiesButton.Font = ((System.Drawing.Font)(resources.GetObject("_PropertiesButton.Font")));
            this._PropertiesButton.Location = ((System.Drawing.Point)(resources.GetObject("_PropertiesButton.Location")));
            this._PropertiesButton.Name = "_PropertiesButton";
            this._PropertiesButton.Size = ((System.Drawing.Size)(resources.GetObject("_PropertiesButton.Size")));
            // 
            // _OrientationGroup
            // 
            this._OrientationGroup.Font = ((System.Drawing.Font)(resources.GetObject("_OrientationGroup.Font")));
            this._OrientationGroup.Location = ((System.Drawing.Point)(resources.GetObject("_OrientationGroup.Location")));
            this._OrientationGroup.Name = "_OrientationGroup";
            this._OrientationGroup.Size = ((System.Drawing.Size)(resources.GetObject("_OrientationGroup.Size")));
            // 
            // _NumberCopiesLabel
            // 
            this._NumberCopiesLabel.Font = ((System.Drawing.Font)(resources.GetObject("_NumberCopiesLabel.Font")));
            this._NumberCopiesLabel.Location = ((System.Drawing.Point)(resources.GetObject("_NumberCopiesLabel.Location")));
            this._NumberCopiesLabel.Name = "_NumberCopiesLabel";
            this._NumberCopiesLabel.Size = ((System.Drawing.Size)(resources.GetObject("_NumberCopiesLabel.Size")));
            // 
            // _PaperSizeCombo
            // 
            this._PaperSizeCombo.Font = ((System.Drawing.Font)(resources.GetObject("_PaperSizeCombo.Font")));
            this._PaperSizeCombo.ItemHeight = ((int)(resources.GetObject("_PaperSizeCombo.ItemHeight")));
            this._PaperSizeCombo.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSizeCombo.Location")));
            this._PaperSizeCombo.Name = "_PaperSizeCombo";
            this._PaperSizeCombo.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSizeCombo.Size")));
            // 
            // _PaperTypeCombo
            // 
            this._PaperTypeCombo.Font = ((System.Drawing.Font)(resources.GetObject("_PaperTypeCombo.Font")));
            this._PaperTypeCombo.ItemHeight = ((int)(resources.GetObject("_PaperTypeCombo.ItemHeight")));
            this._PaperTypeCombo.Location = ((System.Drawing.Point)(resources.GetObject("_PaperTypeCombo.Location")));
            this._PaperTypeCombo.Name = "_PaperTypeCombo";
            this._PaperTypeCombo.Size = ((System.Drawing.Size)(resources.GetObject("_PaperTypeCombo.Size")));
            // 
            // _PortraitRadioButton
            // 
            this._PortraitRadioButton.Name = "_PortraitRadioButton";
            // 
            // _LandscapeRadioButton
            // 
            this._LandscapeRadioButton.Name = "_LandscapeRadioButton";
            // 
            // _PrinterLabel
            // 
            this._PrinterLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterLabel.Font")));
            this._PrinterLabel.Name = "_PrinterLabel";
            this._PrinterLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterLabel.Size")));
            this._PrinterLabel.Text = resources.GetString("_PrinterLabel.Text");
            // 
            // _PaperSettingsLabel
            // 
            this._PaperSettingsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSettingsLabel.Location")));
            this._PaperSettingsLabel.Name = "_PaperSettingsLabel";
            this._PaperSettingsLabel.Visible = false;
            // 
            // _PrinterGroupBox
            // 
            this._PrinterGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterGroupBox.Font")));
            this._PrinterGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterGroupBox.Location")));
            this._PrinterGroupBox.Name = "_PrinterGroupBox";
            this._PrinterGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterGroupBox.Size")));
            // 
            // _PaperSettingsGroupBox
            // 
            this._PaperSettingsGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSettingsGroupBox.Location")));
            this._PaperSettingsGroupBox.Name = "_PaperSettingsGroupBox";
            this._PaperSettingsGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSettingsGroupBox.Size")));
            this._PaperSettingsGroupBox.Visible = false;
            // 
            // _FeaturesGroupBox
            // 
            this._FeaturesGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("_FeaturesGroupBox.Location")));
            this._FeaturesGroupBox.Name = "_FeaturesGroupBox";
            this._FeaturesGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("_FeaturesGroupBox.Size")));
            this._FeaturesGroupBox.Visible = false;
            // 
            // _NumberCopiesUpDown
            // 
            this._NumberCopiesUpDown.Font = ((System.Drawing.Font)(resources.GetObject("_NumberCopiesUpDown.Font")));
            this._NumberCopiesUpDown.Location = ((System.Drawing.Point)(resources.GetObject("_NumberCopiesUpDown.Location")));
            this._NumberCopiesUpDown.Name = "_NumberCopiesUpDown";
            this._NumberCopiesUpDown.Size = ((System.Drawing.Size)(resources.GetObject("_NumberCopiesUpDown.Size")));
            // 
            // _FeaturesLabel
            // 
            this._FeaturesLabel.Location = ((System.Drawing.Point)(resources.GetObject("_FeaturesLabel.Location")));
            this._FeaturesLabel.Name = "_FeaturesLabel";
            this._FeaturesLabel.Visible = false;
            // 
            // _PrintQualityGroup
            // 
            this._PrintQualityGroup.Font = ((System.Drawing.Font)(resources.GetObject("_PrintQualityGroup.Font")));
            this._PrintQualityGroup.Location = ((System.Drawing.Point)(resources.GetObject("_PrintQualityGroup.Location")));
            this._PrintQualityGroup.Name = "_PrintQualityGroup";
            this._PrintQualityGroup.Size = ((System.Drawing.Size)(resources.GetObject("_PrintQualityGroup.Size")));
            // 
            // _BestQualityRadio
            // 
            this._BestQualityRadio.Name = "_BestQualityRadio";
            this._BestQualityRadio.Size = ((System.Drawing.Size)(resources.GetObject("_BestQualityRadio.Size")));
            // 
            // _NormalQualityRadio
            // 
            this._NormalQualityRadio.Name = "_NormalQualityRadio";
            this._NormalQualityRadio.Size = ((System.Drawing.Size)(resources.GetObject("_NormalQualityRadio.Size")));
            // 
            // _OtherQualityRadio
            // 
            this._OtherQualityRadio.Name = "_OtherQualityRadio";
            this._OtherQualityRadio.Size = ((System.Drawing.Size)(resources.GetObject("_OtherQualityRadio.Size")));
            // 
            // _BorderlessSizesCheckbox
            // 
            this._BorderlessSizesCheckbox.Location = ((System.Drawing.Point)(resources.GetObject("_BorderlessSizesCheckbox.Location")));
            this._BorderlessSizesCheckbox.Name = "_BorderlessSizesCheckbox";
            this._BorderlessSizesCheckbox.Size = ((System.Drawing.Size)(resources.GetObject("_BorderlessSizesCheckbox.Size")));
            this._BorderlessSizesCheckbox.Visible = false;
            // 
            // _PaperTrayLabel
            // 
            this._PaperTrayLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperTrayLabel.Location")));
            this._PaperTrayLabel.Name = "_PaperTrayLabel";
            this._PaperTrayLabel.Visible = false;
            // 
            // _PaperTrayCombo
            // 
            this._PaperTrayCombo.Location = ((System.Drawing.Point)(resources.GetObject("_PaperTrayCombo.Location")));
            this._PaperTrayCombo.Name = "_PaperTrayCombo";
            this._PaperTrayCombo.Size = ((System.Drawing.Size)(resources.GetObject("_PaperTrayCombo.Size")));
            this._PaperTrayCombo.Visible = false;
            // 
            // _ButtonPrint
            // 
            this._ButtonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._ButtonPrint.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
            this._ButtonPrint.Font = ((System.Drawing.Font)(resources.GetObject("_ButtonPrint.Font")));
            this._ButtonPrint.Image = null;
            this._ButtonPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._ButtonPrint.Location = ((System.Drawing.Point)(resources.GetObject("_ButtonPrint.Location")));
            this._ButtonPrint.Name = "_ButtonPrint";
            this._ButtonPrint.Size = ((System.Drawing.Size)(resources.GetObject("_ButtonPrint.Size")));
            this._ButtonPrint.TabIndex = 31;
            this._ButtonPrint.Text = resources.GetString("_ButtonPrint.Text");
            this._ButtonPrint.Click += new System.EventHandler(this._ButtonPrint_Click);
            // 
            // _ActivePreviewControlPanel
            // 
            this._ActivePreviewControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._ActivePreviewControlPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._ActivePreviewControlPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._ActivePreviewControlPanel.Font = ((System.Drawing.Font)(resources.GetObject("_ActivePreviewControlPanel.Font")));
            this._ActivePreviewControlPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ActivePreviewControlPanel.Location")));
            this._ActivePreviewControlPanel.Name = "_ActivePreviewControlPanel";
            this._ActivePreviewControlPanel.Size = ((System.Drawing.Size)(resources.GetObject("_ActivePreviewControlPanel.Size")));
            this._ActivePreviewControlPanel.TabIndex = 32;
            // 
            // DocumentPrintUI
            // 
            this.Controls.Add(this._ActivePreviewControlPanel);
            this.Controls.Add(this._ButtonPrint);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = CLASSNAME;
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this._PaperTrayLabel, 0);
            this.Controls.SetChildIndex(this._PaperTrayCombo, 0);
            this.Controls.SetChildIndex(this._PaperSettingsLabel, 0);
            this.Controls.SetChildIndex(this._PaperSettingsGroupBox, 0);
            this.Controls.SetChildIndex(this._PrinterLabel, 0);
            this.Controls.SetChildIndex(this._PrinterName, 0);
            this.Controls.SetChildIndex(this._PrinterCombo, 0);
            this.Controls.SetChildIndex(this._PaperSizeLabel, 0);
            this.Controls.SetChildIndex(this._PaperTypeLabel, 0);
            this.Controls.SetChildIndex(this._PropertiesButton, 0);
            this.Controls.SetChildIndex(this._PaperSizeCombo, 0);
            this.Controls.SetChildIndex(this._PaperTypeCombo, 0);
            this.Controls.SetChildIndex(this._OrientationGroup, 0);
            this.Controls.SetChildIndex(this._NumberCopiesUpDown, 0);
            this.Controls.SetChildIndex(this._NumberCopiesLabel, 0);
            this.Controls.SetChildIndex(this._PrinterGroupBox, 0);
            this.Controls.SetChildIndex(this._FeaturesLabel, 0);
            this.Controls.SetChildIndex(this._FeaturesGroupBox, 0);
            this.Controls.SetChildIndex(this._PrintQualityGroup, 0);
            this.Controls.SetChildIndex(this._BorderlessSizesCheckbox, 0);
            this.Controls.SetChildIndex(this._ButtonPrint, 0);
            this.Controls.SetChildIndex(this._ActivePreviewControlPanel, 0);
            (( System.ComponentModel.ISupportInitialize )( this._NumberCopiesUpDown ) ).EndInit();
            this.ResumeLayout( false );

        }
        #endregion

        /// <summary>
        /// The "old style" way to initialize our UI.  This initialization happens before
        /// a document is ready to be loaded into the ActivePreviewControl.
        /// </summary>
        /// <param name="psData">Our print setting data</param>
        public void InitializePrintSettings(PrintSettingData psData)
        {
            UsePhotoDefaults = false;
            Initialize(psData);
        }

        /// <summary>
        /// Reload the eligiblePrinters, paperCombo, and paperTypeCombo boxes from
        /// the printerSettingManager instance.  This is useful if some feature, like the
        /// preview, would like to indicate an unsupported feature and disable that feature
        /// in this print UI.
        /// </summary>
        public void ReloadPrintSettingsInUI()
        {
            // Before OnUIReady has run, reloading is skipped, because the controls are not ready
            // to receive data.
            if (_UIReady)
            {
                UpdateDataToUI(true);
            }
        }

        public void ForcePageTo(string imageURL)
        {
            try
            {
                if (_ActivePreview != null)
                {
                    // grab the pathname on the first designSurface - we know we have at least one because
                    // there always has to be a DesignSurface
                    DesignSurface surface = _ActivePreview.ActiveDesignSurface;
                    // The path of the active surface's first drawing object is the reference.
                    // Every surface is assumed to hold at least one object and to have an
                    // ImageGraphic first, otherwise the cast throws and the catch below only
                    // traces it.
                    string originalPath = ((ImageGraphic)(DocumentGraphic)surface.DrawingObjects[0]).ImagePath;

                    // iterate over our designSurfaces
                    for (int i = 0; i < _ActivePreview.DesignSurfaces.Count; i++)
                    {
                        DesignSurface designSurface = _ActivePreview.DesignSurfaces[i];
                        DocumentGraphic dg = (DocumentGraphic)designSurface.DrawingObjects[0];
                        // The key file depends only on originalPath, so it is the same on every
                        // iteration. Surfaces whose image path equals imageURL are skipped when
                        // the key file of the current page also matches imageURL,
                        // case-insensitively.
                        string kf = _TempFileTable.GetAssocKeyFile(originalPath);
                        bool inSamePath = string.Compare(kf, imageURL, true, System.Globalization.CultureInfo.InvariantCulture) == 0;

                        if ((dg.ImagePath == imageURL) && (!inSamePath))
                        {
                            // Every matching surface is activated in turn, so with several matches
                            // the last one stays active. Each activation raises PageChanged, which
                            // updates the tray selection.
                            _ActivePreview.ActivateDesignSurface(i); // This will trigger PageChanged event).
                        }
                    }
                }

            }
            catch(Exception e)
            {
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ForcePageTo", e.Message);
            }
        }
        #region Initialize()
        /// <summary>
        /// The new version of initialize, which is used when our assets have been loaded
        /// into the DocumentPrintUI.
        /// </summary>
        /// <param name="assets">The assets to add to our preview control</param>
        /// <param name="printTray">A print tray used to help synchronize selection changes</param>
        /// <param name="tempFiles">Our temp file table, which is how we know the actual temp path.</param>
        public void InitializeUI(AssetList assets, PrintTray printTray, TempFileTable tempFiles)
        {
            int i;

            _PrintTray = printTray;
            _TempFileTable = tempFiles;

            // Existing surfaces are removed before the assets check, so an empty asset list also
            // leaves the preview empty.
            this._ActivePreview.RemoveAndDisposeAllDesignSurfaces();

            // Remove documents that our plugin doesn't support.  We can only do this because we know
            // that both the raster image and doc import handler will both result in assets of type
            // StillImageAsset or DocImageAsset.
            if (assets.Count == 0)
            {
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Error,
                    CLASSNAME, "InitializeUI", "No assets found");
                lock (_UICheckLock)
                {
                    // With no assets, _AssetsReady is never set, so OnUIReady will not initialize
                    // elements either. _FatalError also keeps the control disabled.
                    _FatalError = true;
                }
                Enabled = false;

                MessageDialog.Show(ResourcesFactory.Resources.StringResourceManager.GetString(Resources.NOTHINGTOPRINT));

                return;
            }
            // A fresh list is built from the input, keeping only still-image and document assets
            // whose files exist. It can end up empty even when the input list was not.
            _Assets = new AssetList();

            for (i = 0; i < assets.Count; i++)
            {
                if ((assets[i] is StillImageAsset) || (assets[i] is DocImageAsset))
                {
                    // Even though unlikely, theoretically we could have an ImageAsset that has 
                    // become unavailable.  To prevent a race condition, add a check for Exists.
                    if (File.Exists(assets[i].PathName))
                    {
                        _Assets.Add(assets[i]);
                    }
                }
            }

            lock (_UICheckLock)
            {
                _AssetsReady = true;

                // Initialization runs only when both InitializeUI and OnUIReady have arrived, in
                // either order; whichever sets its flag second sees the other flag already set and
                // runs InitializeUIElements. _UINotInitialized keeps it to a single run, and the
                // lock keeps both callers from passing the check together.
                if (_UIReady && _UINotInitialized && !_FatalError)
                {
                    _UINotInitialized = false;
                    DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                        CLASSNAME, "InitializeUI", "Initializing UI Elements because this has not happened yet - InitializeUI came in 2nd.");

                    this.InitializeUIElements();
                    Enabled = true;
                }

            } // lock
        }
        #endregion

        /// <summary>
        /// Builds one preview page per asset at the selected paper size and orientation. Each page
        /// holds its document at actual size inside the printable area; the first page is shown.
        /// </summary>
        private void InitializeUIElements()
        {
            // The paper and orientation events come in before the first initialization too; the
            // pages are built only once the assets and the UI are both ready.
            if (_UINotInitialized || _Assets == null)
            {
                return;
            }

            RectangleF bounds = SelectedPageBounds;
            Size pageSize = base.PrintDocument.DefaultPageSettings.Bounds.Size;

            _ActivePreview.PageChanged -= new PageChangedEventHandler(_ActivePreview_PageChanged);
            _ActivePreview.RemoveAndDisposeAllDesignSurfaces();

            for (int i = 0; i < _Assets.Count; i++)
            {
                DesignSurface designSurface = new DesignSurface();
                designSurface.PageSizeInHundredthsInch = new SizeF(pageSize.Width, pageSize.Height);
                designSurface.DesignSurfaceId = i.ToString(CultureInfo.InvariantCulture);

                DocumentGraphic dg = new DocumentGraphic();
                dg.ImagePath = _Assets[i].PathName;
                dg.LocationInHundredsInch = bounds.Location;
                dg.SizeInHundredthsInch = bounds.Size;
                dg.MarginsOffsetInHundredthsInch = Point.Round(bounds.Location);
                dg.MarginsInHundredthsInch = Size.Round(bounds.Size);
                designSurface.DrawingObjects.Add(dg);

                _ActivePreview.AddDesignSurface(designSurface);
            }

            if (_ActivePreview.DesignSurfaces.Count > 0)
            {
                _ActivePreview.ActivateDesignSurface(0);
            }
            _ActivePreview.PageChanged += new PageChangedEventHandler(_ActivePreview_PageChanged);
        }

        #region Events
        private void GallerySkin_SkinChanged(object sender, EventArgs e)
        {
        }

        #region Scoreboard
        /// <summary>
        /// Called when the UI Orientation has changed
        /// </summary>
        /// <param name="e">OrientationChanged Event Arguments</param>
        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            // Orientation, printer and paper-size changes rebuild the UI elements before the base
            // handler runs. The redraw that follows swallows any failure.
            this.InitializeUIElements();
            base.OnOrientationChanged(e);
            if (_ActivePreview != null)
            {
                try
                {
                    _ActivePreview.Redraw();
                }
                catch
                { 
                }
            }


        }

        /// <summary>
        /// Called when the printer has changed,
        /// </summary>
        /// <param name="e">Printer Changed Event Arguments</param>
        protected override void OnPrinterChanged(PrinterChangedEventArgs e)
        {
            this.InitializeUIElements();
            base.OnPrinterChanged(e);
        }

        /// <summary>
        /// Called when the paper size has been changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaperSizeChanged(PaperSizeChangedEventArgs e)
        {
            this.InitializeUIElements();
            base.OnPaperSizeChanged(e);
        }
        #endregion

        #region OnUIReady()
        protected override void OnUIReady(EventArgs e)
        {
            string StrMsgBoxTitle = string.Empty;
            string strMessage = string.Empty;

            if (!ValidPrinterSelected)
            {
                // MOSQ1049 says that if no printers are installed or selected, we need to prevent
                // UI initialization.  This is because OnUIReady will come in before Initialize has
                // been called, and our UI would not be properly initialized.
                lock (_UICheckLock)
                {
                    // Setting _FatalError under the lock stops a later InitializeUI from
                    // initializing and enabling the UI when no valid printer exists.
                    _FatalError = true;
                }                
                Enabled = false;

                strMessage = _Resources.StringResourceManager.GetString("NoPrinterInstalled", System.Threading.Thread.CurrentThread.CurrentCulture);
                StrMsgBoxTitle = _Resources.StringResourceManager.GetString("MsgBoxTitle", System.Threading.Thread.CurrentThread.CurrentCulture);
                MessageDialog.Show(strMessage, StrMsgBoxTitle);
                return;
            }

            // Because OnUIReady might come in before Initialize() is called, we need to see
            // if _Assets is null and if it is, then do not attempt to initialize elements.
            lock (_UICheckLock)
            {
                _UIReady = true;

                // This is the mirror of the check in InitializeUI. Both must test the same three
                // flags under _UICheckLock, or elements can be initialized twice or never.
                if (_AssetsReady && _UINotInitialized && !_FatalError)
                {
                    _UINotInitialized = false;
                    DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Info,
                        CLASSNAME, "OnUIReady", "Initializing UI Elements because this has not happened yet. - Print UI Ready came in 2nd");
                    this.InitializeUIElements();
                    Enabled = true;
                }
            }
            base.OnUIReady(e);
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                _ActivePreview.Anchor =
                    (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | 
                                                        System.Windows.Forms.AnchorStyles.Bottom | 
                                                        System.Windows.Forms.AnchorStyles.Left | 
                                                        System.Windows.Forms.AnchorStyles.Right);
                _ActivePreview.AutoZoom = true;
                _ActivePreview.Location = new Point(0, 0);
                // The preview is sized to the panel once and then follows the panel through its
                // four-sided anchor.
                _ActivePreview.Size = this._ActivePreviewControlPanel.Size;
                _ActivePreview.UndoRedoControlsVisible = false;
                
                this._ActivePreviewControlPanel.Controls.Add(_ActivePreview);

                LoadOVColors();
            }
            base.OnLoad(e);
        }
        #endregion

        public void Print()
        {
            _PageLayoutDataModel = _ActivePreviewTranslator.CreatePrintLayout(_ActivePreview);
            // The layout names the pass-through plugin, while PrintImagesDocument below is given
            // the LayoutDraw plugin name. The two names serve different roles and are not
            // interchangeable.
            _PageLayoutDataModel.HpLayoutPlugInName = _PassThroughPlugInName;

            string pageLayoutDoc = PrintLayout.Serialize(_PageLayoutDataModel);

            if (_PrintServices == null)
            {
                _PrintServices = new PrintServices();
            }
            
            if (_CancelPrintMgr == null)
            {
                _CancelPrintMgr = new CancelPrintJobMgr();
            }
            _PrintServices.PrepareImagesDocument(pageLayoutDoc, base.PrintDocument);
            // _CancelPrintMgr is passed by ref, so the print service may replace the instance. The
            // handlers below attach to whatever instance comes back.
            _PrintServices.PrintImagesDocument(_PrintExePluginName, true, ref _CancelPrintMgr);
            // The handlers are attached after the print call returns. The manager is reused across
            // jobs and StopTrackingPrintCancel detaches both handlers, so each job adds exactly
            // one of each.
            _CancelPrintMgr.OnPrintJobCanceled += new CancelPrintJobMgr.PrintJobStatus(_CancelPrintMgr_OnPrintJobCanceled);
            _CancelPrintMgr.OnPrintJobCompleted += new CancelPrintJobMgr.PrintJobStatus(_CancelPrintMgr_OnPrintJobCompleted);
           
        }

         public void CancelPrintJob()
        {
            if (_CancelPrintMgr != null)
            {
                _CancelPrintMgr.CancelPrintJob();
            }
            // The UI leaves cancel mode even when no print manager exists, so the button always
            // returns to Print.
            this.StopTrackingPrintCancel();
        }

        public void StopTrackingPrintCancel()
        {
            _ButtonPrint.Text = _Resources.StringResourceManager.GetString(Resources.PRINTTEXT);
            _IsPrintCancelMode = false;
            if (_CancelPrintMgr != null)
            {
                // Removing with a new delegate works because delegate equality compares target and
                // method. It removes the single pair added by Print.
                _CancelPrintMgr.OnPrintJobCanceled -= new CancelPrintJobMgr.PrintJobStatus(_CancelPrintMgr_OnPrintJobCanceled);
                _CancelPrintMgr.OnPrintJobCompleted -= new CancelPrintJobMgr.PrintJobStatus(_CancelPrintMgr_OnPrintJobCompleted);
            }
        }

        private void _ActivePreview_PageChanged(object sender, PageChangedEventArgs e)
        {
            try
            {
                // grab our assetBase
                AssetBase assetBase = null;

                // shortcut references
                DesignSurface designSurface = this._ActivePreview.DesignSurfaces[e.ActivePage];
                // Each design surface is expected to carry its DocumentGraphic as the first
                // drawing object. Any failure here is only traced, and the tray selection is left
                // unchanged.
                DocumentGraphic dg = (DocumentGraphic)designSurface.DrawingObjects[0];

                // Ask our print tray to provide us with the assetBase of interest, which is based on the
                // image path.  Note that in our first version of this method, we have to account for the
                // fact that the designSurface refers to our temp pdf file, yet the association table only
                // has the original .pdf file path.
                assetBase = this._PrintTray.IsInTray(this._TempFileTable.GetAssocKeyFile(dg.ImagePath));

                // Tell it to select this item to update the selected item highlight with the correct asset.
                _PrintTray.SelectItem(assetBase);
            }
            catch (Exception ex)
            {
                DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "_ActivePreview_PageChanged", "Error trying to update tray selected item: " + ex.Message);
            }
        }

        private void _ButtonPrint_Click(object sender, EventArgs e)
        {
            if (_IsPrintCancelMode)
            {
                this.CancelPrintJob();
                // CancelPrintJob already resets the button text and the mode through
                // StopTrackingPrintCancel, so these two lines repeat that state.
                _IsPrintCancelMode = false ;
                _ButtonPrint.Text = _Resources.StringResourceManager.GetString(Resources.PRINTTEXT) ;
            }
            else
            {
                try
                {

                    // The button switches to cancel mode only if Print returns without throwing.
                    // On an exception it stays a print button and the message built below is
                    // traced and shown.
                    this.Print();
                    _ButtonPrint.Text = _Resources.StringResourceManager.GetString(Resources.PRINTCANCELTEXT) ;
                    _IsPrintCancelMode = true;
                }
                catch (Exception ex)
                {
                    string exceptionMessage =
                        "Document Print caught exception trying to print - " +
                        "Perhaps you are missing print execution dlls or don't have print layout plugins " +
                        "set correctly???:\n\n" +
                        "Exception:\n" + ex.Message + "\n\n" +
                        "StackTrace:\n" + ex.StackTrace;
                    DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                        "_ButtonPrint_Click", exceptionMessage);
                    MessageDialog.Show(exceptionMessage);
                }
            }
        }

        private void _CancelPrintMgr_OnPrintJobCanceled(object sender, PrintJobArg info)
        {
            this.StopTrackingPrintCancel();
        }

        private void _CancelPrintMgr_OnPrintJobCompleted(object sender, PrintJobArg info)
        {
             this.StopTrackingPrintCancel();
        }
        
        private void LoadOVColors()
        {
            // The background color comes from the current skin, which is read once at load time.
            this.BackColor = Skin.GetColor("White");
        }
    
    }
}
