/*
 * Hosts a FullPanelUserControl in a fixed-size modal form and reports whether the form closed
 * after a print or a cancel. The caller constructs the dialog, calls Initialize with the print
 * data and size flags, then shows it. Initialize builds the panel, points it at the sticky
 * settings file, places it in the work area, hooks its cancel event and picks a singular or plural
 * title. On load the skin colours, icon and modal print mode are applied, then the size is fixed.
 * When the panel raises its cancel event, the handler copies the panel's ClosedByPrinting flag and
 * closes, and callers then read ClosedByPrinting.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using System;
using IXVEVO.CUE.Printing;
using IXVEVO.CUE.Printing.Apps.QuickPrint;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Printing.Subsystem;
using System.IO;

namespace IXVEVO.CUE.Printing.Apps.ModalPrint
{
    /// <summary>
    /// The container for Photo Printing panels.
    /// </summary>
    public class PrintAppDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
    {
        #region Public methods

        /// <summary>
        /// Builds only the designer layout, so no hosted panel exists until Initialize runs.
        /// </summary>
        public PrintAppDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the panel Initialize created, which is null before Initialize has run.
        /// </summary>
        public FullPanelUserControl FullPanelUserCtrl { get { return _FullPanelUserControl; } }

        /// <summary>
        /// Must run before the dialog is shown: OnLoad colours and configures the panel this
        /// creates, so loading first would hit a null panel.
        /// </summary>
        public void Initialize(QuickPrintData qpData, bool useSmallPhotoSize, bool useSmallPaperSize, bool unloaderMode)
        {
            // Stored now and read only by LoadOVColors during load, so the value must be set
            // before the dialog is shown.
            _UnloaderMode = unloaderMode;

            _FullPanelUserControl = new FullPanelUserControl();
            ContextManager ctxtMgr = new ContextManager();
            // The settings path is the per-user local app data directory, resolved through the
            // ContextManager.
            String LocalAppData_Settings_Path = ctxtMgr.GetPath(MacroStrings.UserLocalAppDataDir);
            // Joins that directory with the QuickPrintComponent sticky file name to form the full
            // path.
            String StickySettingsFileName = Path.Combine(LocalAppData_Settings_Path, QuickPrintComponent.STICKY_XML_FILENAME);
                
            // Sticky settings are pointed at the per-user local app data file before Initialize,
            // so the panel can read them when it sets itself up.
            FullPanelUserCtrl.SetStickySettings(StickySettingsFileName, null);
            
            // Fill docking makes the panel take up the whole work area panel it is added to below.
            this._FullPanelUserControl.Dock = DockStyle.Fill;
            _FullPanelUserControl.Initialize();
            // qpData is also dereferenced below for its asset count, so a null value throws.
            _FullPanelUserControl.InitializeAssets(qpData, useSmallPhotoSize, useSmallPaperSize);
            _WorkAreaPanel.Controls.Add(_FullPanelUserControl);
            // Links the panel's cancel event to the handler that records the close reason and
            // closes this form.
            this._FullPanelUserControl.CancelButtonClicked += new EventHandler(_FullPanelUserControl_CancelButtonClicked);

            // More than one asset uses the plural title; one or zero assets use the singular.
            if (qpData.Assets.Count > 1)
                this._TitleLabel.Text = Subsystem.PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(Subsystem.PrintResources.Resources.PrintSelectedImages);
            else
                this._TitleLabel.Text = Subsystem.PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(Subsystem.PrintResources.Resources.PrintSelectedImage);

        }
        #endregion

        #region Protected Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // Keeps the skin lookups out of the designer, and LoadOVColors repeats the same check
            // itself.
            if (!DesignMode)
            {
                LoadOVColors();
            }

            // Set after base.OnLoad so this fixed 800 by 620 size overrides the size restored from
            // resources.
            this.Size = this._DefaultDialogSize;
        }

        /// <summary>
        /// Disposes the designer component container when present, and base disposal then handles
        /// the child controls in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }   
        #endregion

        #region Private Methods
        private void LoadOVColors()
        {
            if (!DesignMode)
            {
                // Colours are looked up by name from the skin: "White" for the form and the work
                // area background, "Grey1" for the outer panel and the title strip.
                Color highlightColor = Skin.GetColor("White");
                Color Darkcolor = Skin.GetColor("Grey1");

                //setting the prinaapp form color
                this.BackColor = highlightColor;
                this._BackgroundPanel.BackColor = Darkcolor;
                this._WorkAreaBackgroundPanel.BackColor = highlightColor; 
                
                // The title label shares the dark colour so that it blends into the outer panel it
                // sits on.
                this._TitleLabel.BackColor = Darkcolor;

                // A new Icon is built on every load from the skin's bitmap path.
                this.Icon = new Icon(Skin.GetFullPathForBitmapID(@"fw\fw-IZShrek.ico"));

                // Unloader mode inverts the second flag, so that flag is true only when not
                // unloading.
                this._FullPanelUserControl.SetModalPrintMode(true, !_UnloaderMode, false);
            }
        }
        #endregion
        #region designer stuff

        #region selected images label
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _WorkAreaBackgroundPanel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _WorkAreaPanel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _BackgroundPanel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TitleLabel;
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Layout values come from the form's resources; AutoScale is off, so sizes are used as
        /// stored.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintAppDialog));
            this._WorkAreaBackgroundPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._WorkAreaPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._BackgroundPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._WorkAreaBackgroundPanel.SuspendLayout();
            this._BackgroundPanel.SuspendLayout();
            this.SuspendLayout();

            this._WorkAreaBackgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._WorkAreaBackgroundPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._WorkAreaBackgroundPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._WorkAreaBackgroundPanel.Controls.Add(this._WorkAreaPanel);
            this._WorkAreaBackgroundPanel.Font = ((System.Drawing.Font)(resources.GetObject("_WorkAreaBackgroundPanel.Font")));
            this._WorkAreaBackgroundPanel.Location = ((System.Drawing.Point)(resources.GetObject("_WorkAreaBackgroundPanel.Location")));
            this._WorkAreaBackgroundPanel.Name = "_WorkAreaBackgroundPanel";
            this._WorkAreaBackgroundPanel.Size = ((System.Drawing.Size)(resources.GetObject("_WorkAreaBackgroundPanel.Size")));
            this._WorkAreaBackgroundPanel.TabIndex = 1;
            this._WorkAreaPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._WorkAreaPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._WorkAreaPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._WorkAreaPanel.Font = ((System.Drawing.Font)(resources.GetObject("_WorkAreaPanel.Font")));
            this._WorkAreaPanel.Location = ((System.Drawing.Point)(resources.GetObject("_WorkAreaPanel.Location")));
            this._WorkAreaPanel.Name = "_WorkAreaPanel";
            this._WorkAreaPanel.Size = ((System.Drawing.Size)(resources.GetObject("_WorkAreaPanel.Size")));
            this._WorkAreaPanel.TabIndex = 0;
            this._BackgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._BackgroundPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._BackgroundPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._BackgroundPanel.Controls.Add(this._WorkAreaBackgroundPanel);
            this._BackgroundPanel.Controls.Add(this._TitleLabel);
            this._BackgroundPanel.Font = ((System.Drawing.Font)(resources.GetObject("_BackgroundPanel.Font")));
            this._BackgroundPanel.Location = ((System.Drawing.Point)(resources.GetObject("_BackgroundPanel.Location")));
            this._BackgroundPanel.Name = "_BackgroundPanel";
            this._BackgroundPanel.Size = ((System.Drawing.Size)(resources.GetObject("_BackgroundPanel.Size")));
            this._BackgroundPanel.TabIndex = 0;
            this._TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
            this._TitleLabel.Image = null;
            this._TitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
            this._TitleLabel.Name = "_TitleLabel";
            this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
            this._TitleLabel.TabIndex = 1;
            this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");
            this._TitleLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this._BackgroundPanel);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "PrintAppDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this._WorkAreaBackgroundPanel.ResumeLayout(false);
            this._BackgroundPanel.ResumeLayout(false);
            this.ResumeLayout(false);

            #endregion
        }

        #region The full panel object and event
        #region members
        /// <summary>
        /// Created in Initialize and shared by LoadOVColors, the cancel handler and
        /// FullPanelUserCtrl.
        /// </summary>
        private FullPanelUserControl _FullPanelUserControl;
        /// <summary>
        /// Written only in the cancel handler and read through ClosedByPrinting.
        /// </summary>
        private bool _CloseWasAfterPrint = false;
        #endregion

        /// <summary>
        /// The panel raises this on cancel and after printing, so the flag is copied from it before
        /// closing to tell the two apart.
        /// </summary>
        private void _FullPanelUserControl_CancelButtonClicked(object sender, EventArgs e)
        {
            _CloseWasAfterPrint = _FullPanelUserControl.ClosedByPrinting;
            // For a caller using ShowDialog, closing here ends the modal loop, and
            // ClosedByPrinting already holds its final value.
            this.Close();
        }
        #endregion
        
        /// <summary>
        /// Did we close because of a successful print, or cancel?
        /// </summary>
        public bool ClosedByPrinting
        {
            get
            {
                // Stays false until the panel's cancel event fires, so closing the form any other
                // way reports cancel.
                return _CloseWasAfterPrint;
            }
        }

        #region Members
        /// <summary>
        /// Applied at the end of OnLoad, and not rescaled, because AutoScale is off.
        /// </summary>
        private readonly Size _DefaultDialogSize = new Size(800, 620);
        /// <summary>
        /// With the default of false, the second flag passed to SetModalPrintMode is true.
        /// </summary>
        private bool _UnloaderMode = false;
        #endregion
    }
}
