/*
 * Runs a printer-settings panel with a printer drop-down, read-only rows for paper size, tray,
 * media type and quality, and a button that opens the printer's properties dialog, all backed by
 * one PrintSettingData. The constructor builds that data on a thread-pool thread. Whichever of the
 * background callback and OnHandleCreated finds both the data and a window handle ready runs
 * Initialize(PrintSettingData) on the UI thread, once, under _InitLock. After that, combo picks,
 * the button and the public property setters write into the data and call UpdateDataToUI. Change
 * events from the data are re-raised as this control's own events. _IsUpdatingToUI and
 * _IsInitializing suppress refreshes that would otherwise recurse or run before setup ends.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IXVEVO.CUE.Windows;
using ResourceFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;

using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Utilities.InteropServices.Win32;

using System.Drawing.Printing;

using IXVEVO.CUE.Skinning;

namespace IXVEVO.CUE.Printing.Subsystem
{
    public partial class PrinterSettingsBaseControl : Windows.Controls.LimitedL10N.UserControl
    {
        #region Controls
        protected Windows.Controls.OneVoice.CommandButton _PrinterSettingsButton;
        protected Windows.Controls.LimitedL10N.Label _PaperTypeTextLabel;
        protected Windows.Controls.LimitedL10N.Label _QualityTextLabel;
        protected Windows.Controls.LimitedL10N.Label _PaperTrayTextLabel;
        protected Windows.Controls.LimitedL10N.Label _PaperTypeValueLabel;
        protected Windows.Controls.LimitedL10N.Label _QualityValueLabel;
        protected Windows.Controls.LimitedL10N.GroupBox _PrinterSettingsGroupBox;
        protected Windows.Controls.LimitedL10N.Label _PaperTrayValueLabel;
        protected Windows.Controls.LimitedL10N.Panel _GroupBoxPanel;
        protected Windows.Controls.LimitedL10N.Label _PaperSizeTextLabel;
        protected Windows.Controls.LimitedL10N.Label _PaperSizeValueLabel;
        protected Windows.Controls.LimitedL10N.Label _PrinterTextLabel;
        protected Windows.Controls.LimitedL10N.ComboBox _PrinterCombo;
        /// <summary>
        /// Each value label's text is copied into its tooltip, so a value cut off by the label
        /// width can still be read on hover.
        /// </summary>
        private System.Windows.Forms.ToolTip _ToolTip;

        /// <summary>
        /// Container that owns the tooltip; Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion Controls

        #region Class data
        /// <summary>
        /// Data the control reads and writes once Initialize(PrintSettingData) has run. It is null
        /// until then, and the public methods, properties and handlers that dereference it assume
        /// initialization has happened.
        /// </summary>
        private PrintSettingData _PrintSettingData = null;
        /// <summary>
        /// Set by InstanciatePrintSettings on the background thread and left null if construction
        /// throws. The callback and OnHandleCreated pass it to Initialize(PrintSettingData).
        /// </summary>
        private PrintSettingData _TempPrintSettingData = null;

        /// <summary>
        /// Signature used to post Initialize(PrintSettingData) to the control's thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void InitializeDelgate(PrintSettingData psData);

        /// <summary>
        /// Each of the next three locks guards one flag read across threads. _InitLock instead
        /// makes the ready check and the initialize step atomic in both the callback and
        /// OnHandleCreated.
        /// </summary>
        private object _DoCallInitLock = new object();
        private object _UILoadedLock = new object();
        private object _PrintSettingsLock = new object();
        private object _InitLock = new object();

        private bool _PrintSettingsInitialized = false;
        /// <summary>
        /// True while Initialize(PrintSettingData) runs. The combo handler and the
        /// SelectedMediaType setter still write to the data but skip the refresh, which leaves one
        /// refresh at the end of setup.
        /// </summary>
        private bool _IsInitializing = false;
        private bool _UILoaded = false;
        /// <summary>
        /// Set under _InitLock by whichever path runs or posts initialization, so the other path
        /// skips it.
        /// </summary>
        private bool _ControlAlreadyInitialized = false;
        /// <summary>
        /// When false, neither the background callback nor OnHandleCreated runs
        /// Initialize(PrintSettingData).
        /// </summary>
        private bool _DoCallInitialize = true;
        private bool _UsePhotoDefaults = true;

        /// <summary>
        /// True for the label-updating part of UpdateDataToUI. The combo handler and every
        /// data-change handler ignore events raised while it is set, so the refresh does not loop
        /// back into itself.
        /// </summary>
        private bool _IsUpdatingToUI = false;

        /// <summary>
        /// Designed tray-row positions. UpdateDataToUI moves the tray labels back here whenever the
        /// type and quality rows are shown.
        /// </summary>
        private System.Drawing.Point _OriginalPaperTrayTextLocation = System.Drawing.Point.Empty;
        private System.Drawing.Point _OriginalPaperTrayValueLocation = System.Drawing.Point.Empty;
        /// <summary>
        /// Set by UpdateDataToUI when type and quality are hidden. ReLayout reads it so that
        /// resizing cannot bring those rows back.
        /// </summary>
        private bool _HideTypeAndQuality = false;
        #endregion Class data

        #region C'tor
        /// <summary>
        /// The controls must exist before EnableUI can disable the button and combo. Both stay
        /// disabled until Initialize(PrintSettingData) finishes.
        /// </summary>
        public PrinterSettingsBaseControl()
        {
            InitializeComponent();

            EnableUI(false);

            // Only starts the background build; it returns before the data exists.
            Initialize();

            // save the original text and value label locations
            _OriginalPaperTrayTextLocation = _PaperTrayTextLabel.Location;
            // Read after InitializeComponent has applied the resource positions, so these are the
            // designed locations that UpdateDataToUI restores.
            _OriginalPaperTrayValueLocation = _PaperTrayValueLabel.Location;
        }
        #endregion C'tor

        #region Methods

        /// <summary>
        /// Copies the current selections from _PrintSettingData into the value labels and picks the
        /// layout. With convert-ticket support, the type and quality rows are hidden and the tray
        /// row moves up into the type row's place; otherwise every row returns to its designed
        /// place. A tray row is shown only if its value label ends above the settings button's top.
        /// Requires _PrintSettingData to be set.
        /// </summary>
        protected void UpdateDataToUI(bool didSelectedPrinterChange)
        {
            _IsUpdatingToUI = true;

            // Layout is suspended so that label moves and visibility changes settle in one pass.
            SuspendLayout();

            bool isVisible = false;
            // The button is anchored to the bottom, so this limit moves with the control's height
            // and rows near the bottom appear or vanish on resize.
            int bottomOfGroupBox = _PrinterSettingsButton.Top;

            if (_PrintSettingData.DoesPrinterSupportConvertTicket)
            {
                // hide quality and type
                _QualityValueLabel.Visible = false;
                _QualityTextLabel.Visible = false;
                _PaperTypeValueLabel.Visible = false;
                _PaperTypeTextLabel.Visible = false;
                _HideTypeAndQuality = true;

                // set the location to the old type location
                _PaperTrayTextLabel.Location = _PaperTypeTextLabel.Location;

                // set the tray value location to the SelectedMediaType location
                _PaperTrayValueLabel.Location = _PaperTypeValueLabel.Location;

                // check to see if they would fit in the groupbox
                isVisible = _PaperTrayValueLabel.Bottom < bottomOfGroupBox;

                // hide/show according to the Selected Media drive bottom
                _PaperTrayValueLabel.Visible = isVisible;
                // For example, if the moved tray value label ends at 96 and the button's top is
                // 90, both tray labels are hidden; with the button top at 100 they show.
                _PaperTrayTextLabel.Visible = isVisible;
            }
            else
            {
                _QualityValueLabel.Visible = true;
                _QualityTextLabel.Visible = true;
                _PaperTypeValueLabel.Visible = true;
                _PaperTypeTextLabel.Visible = true;
                _HideTypeAndQuality = false;

                // restore the original tray text location
                _PaperTrayTextLabel.Location = _OriginalPaperTrayTextLocation;

                // restore the original tray value location
                _PaperTrayValueLabel.Location = _OriginalPaperTrayValueLocation;

                // check to see if they would fit in the groupbox
                isVisible = _PaperTrayValueLabel.Bottom < bottomOfGroupBox;

                // hide/show according to the Selected Media drive bottom
                _PaperTrayValueLabel.Visible = isVisible;
                _PaperTrayTextLabel.Visible = isVisible;

            }

            ResumeLayout();

            // Texts are filled after ResumeLayout. The paper size and tray values are always
            // refreshed.
            _PaperSizeValueLabel.Text = _PrintSettingData.SelectedPaperSize.PaperName;
            _ToolTip.SetToolTip(_PaperSizeValueLabel, _PaperSizeValueLabel.Text);

            _PaperTrayValueLabel.Text = _PrintSettingData.SelectedPaperTray.SourceName;
            _ToolTip.SetToolTip(_PaperTrayValueLabel, _PaperTrayValueLabel.Text);

            // Type and quality texts are refreshed only when those rows are shown; otherwise those
            // labels keep what they last held.
            if (_PrintSettingData.DoesPrinterSupportConvertTicket == false)
            {
                _PaperTypeValueLabel.Text = _PrintSettingData.SelectedMediaTypeName;
                _ToolTip.SetToolTip(_PaperTypeValueLabel, _PaperTypeValueLabel.Text);

                _QualityValueLabel.Text = _PrintSettingData.SelectedPrintQuality;
                _ToolTip.SetToolTip(_QualityValueLabel, _QualityValueLabel.Text);
            }

            // Cleared before SaveStickySettings, so the guard covers only the label updates above.
            _IsUpdatingToUI = false;

            // Runs on every refresh, including the first one inside Initialize(PrintSettingData).
            SaveStickySettings();
        }

        /// <summary>
        /// Written by OnHandleCreated on the UI thread and read by the background callback; each
        /// access takes _UILoadedLock.
        /// </summary>
        private bool UILoaded
        {
            get
            {
                bool tempValue;

                lock (this._UILoadedLock)
                {
                    tempValue = _UILoaded;
                }

                return tempValue;
            }
            set
            {
                lock (this._UILoadedLock)
                {
                    this._UILoaded = value;
                }
            }
        }

        /// <summary>
        /// Set by the background callback only if data was built, and set by
        /// Initialize(PrintSettingData). OnHandleCreated reads it to decide whether it may
        /// initialize.
        /// </summary>
        bool PrintSettingsDataInitialized
        {
            get
            {
                bool tempValue;

                lock (this._PrintSettingsLock)
                {
                    tempValue = _PrintSettingsInitialized;
                }

                return tempValue;
            }
            set
            {
                lock (this._PrintSettingsLock)
                {
                    this._PrintSettingsInitialized = value;
                }
            }
        }

        /// <summary>
        /// Widens the drop-down list to fit the longest item as drawn in the combo's font. When
        /// there are more items than MaxDropDownItems, the system's vertical scroll-bar width is
        /// added. For example, a widest item of 180.6 pixels with 10 items and a maximum of 8 gives
        /// 180 plus the scroll-bar width. An empty list, or one with only empty strings, leaves
        /// DropDownWidth unchanged.
        /// </summary>
        private void SetComboBoxDropDownWidth(Windows.Controls.LimitedL10N.ComboBox comboBox)
        {
            this.SuspendLayout();

            using (Graphics g = comboBox.CreateGraphics())
            {
                float maxWidth = 0;

                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    // Each item is measured by its ToString text, which is what the combo
                    // displays.
                    SizeF size = g.MeasureString(comboBox.Items[i].ToString(), comboBox.Font);

                    if (size.Width > maxWidth)
                    {
                        maxWidth = size.Width;
                    }
                }

                if (maxWidth > 0)
                {
                    int scrollBarFudge = 0;

                    if (comboBox.Items.Count > comboBox.MaxDropDownItems)
                    {
                        scrollBarFudge = SystemInformation.VerticalScrollBarWidth;
                    }

                    comboBox.DropDownWidth = (int)maxWidth + scrollBarFudge;
                }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Rebuilds the printer list in the given order and selects the named printer by item
        /// equality. It is called from Initialize(PrintSettingData) while _IsInitializing is set,
        /// so the selection change writes the name into the data without a refresh.
        /// </summary>
        protected void PopulatePrinterCombo(System.Drawing.Printing.PrinterSettings.StringCollection installedPrinters,
                                            string selectedPrinterName)
        {
            _PrinterCombo.SuspendLayout();

            // Clear the existing items
            this._PrinterCombo.Items.Clear();

            // Add the list of installed printers
            for (int i = 0; i < installedPrinters.Count; i++)
            {
                string printerName = installedPrinters[i];

                _PrinterCombo.Items.Add(printerName);
            }

            // Select the desired printer
            _PrinterCombo.SelectedItem = selectedPrinterName;

            SetComboBoxDropDownWidth(_PrinterCombo);

            // With zero or one printer there is nothing to choose, so the combo is disabled.
            if (this._PrinterCombo.Items.Count <= 1)
            {
                _PrinterCombo.Enabled = false;
            }
            else
            {
                _PrinterCombo.Enabled = true;
            }

            _PrinterCombo.ResumeLayout();
        }

        /// <summary>
        /// Toggles only the two interactive controls; the labels are display-only.
        /// </summary>
        private void EnableUI(bool enabled)
        {
            this._PrinterSettingsButton.Enabled = enabled;

            this._PrinterCombo.Enabled = enabled;
        }
        #endregion Methods

        #region Events
        #region Raising of events
        /// <summary>
        /// Hidden from the designer and from serialization. Reads and writes take _DoCallInitLock
        /// because the background callback reads it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool DoCallInitialize
        {
            get
            {
                bool retValue;

                lock (_DoCallInitLock)
                {
                    retValue = _DoCallInitialize;
                }

                return retValue;
            }
            set
            {
                lock (_DoCallInitLock)
                {
                    _DoCallInitialize = value;
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread after InstanciatePrintSettings. _InitLock and
        /// _ControlAlreadyInitialized pair with OnHandleCreated so Initialize(PrintSettingData) is
        /// called exactly once, whichever side finishes last; from here it is posted to the
        /// control's thread (under Mono InvokeRequired can read false here although the window
        /// exists: Mono records the control's thread only after OnHandleCreated).
        /// </summary>
        void PrintSettingsInstanciatedCallback(IAsyncResult ayncResult)
        {
            lock (_InitLock)
            {
                // Becomes true only when InstanciatePrintSettings produced data. If that failed,
                // neither automatic path initializes the control.
                this.PrintSettingsDataInitialized = (_TempPrintSettingData != null);

                if (this.DoCallInitialize == true && this.PrintSettingsDataInitialized && this.UILoaded && !_ControlAlreadyInitialized)
                {
                    this.BeginInvoke(new InitializeDelgate(Initialize), new object[] { _TempPrintSettingData });
                    // The flag is set before the lock is released, so an OnHandleCreated waiting
                    // on _InitLock sees it and skips its own call.
                    _ControlAlreadyInitialized = true;
                }
            }
        }

        /// <summary>
        /// Runs on the thread-pool thread. Any exception while building the data is reported in a
        /// message box with localized text and leaves _TempPrintSettingData null.
        /// </summary>
        void InstanciatePrintSettings()
        {
            try
            {
                _TempPrintSettingData = new PrintSettingData(false);
            }
            catch (Exception)
            {
                MessageBox.Show(ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources._FailedInitializePrinterSettings));
            }
        }

        // Creates the print settings in the background; the control is initialized once they and the UI are ready
        public void Initialize()
        {
            // The delegate's BeginInvoke runs InstanciatePrintSettings on the thread pool and then
            // invokes the callback on that same thread.
            MethodInvoker psAsyncDlgt = new MethodInvoker(this.InstanciatePrintSettings);
            psAsyncDlgt.BeginInvoke(new AsyncCallback(this.PrintSettingsInstanciatedCallback), null);
        }

        /// <summary>
        /// Binds the control to psData on the UI thread, re-posting itself through BeginInvoke when
        /// called from another thread. With valid printer settings, it fills the printer list,
        /// applies photo defaults, restores sticky settings and refreshes the labels, and only then
        /// subscribes to the data's events. The button and combo are enabled and UIReady is raised
        /// even when the settings are invalid; in that case the labels keep their designed text.
        /// </summary>
        public virtual void Initialize(PrintSettingData psData)
        {
            if (!this.InvokeRequired)
            {
                // While set, the combo handler and the SelectedMediaType setter skip
                // UpdateDataToUI, leaving the single refresh below.
                this._IsInitializing = true;

                _PrintSettingData = psData;

                this.PrintSettingsDataInitialized = true;

                // Make sure we're dealing with a printer that has valid information
                if (Win32Print.IsPrinterSettingsValid(_PrintSettingData.PrintDocument.PrinterSettings))
                {
                    PopulatePrinterCombo(PrintSettingData.InstalledPrinters, _PrintSettingData.SelectedPrinterName);

                    _PrintSettingData.SelectedPrinterName = _PrintSettingData.SelectedPrinterName;

                    // Photo resources are used if the photo resource flag
                    // (_UsePhotoDefaults) is set to true and the printer does not use a convert ticket.
                    if (_UsePhotoDefaults && (false == _PrintSettingData.DoesPrinterSupportConvertTicket))
                    {
                        _PrintSettingData.PrintQuality = -4;
                        SelectedMediaType = 3;
                    }

                    // Runs after the photo defaults and before the first refresh, so the labels
                    // show whatever it leaves in the data.
                    RestoreStickySettings();
                    
                    UpdateDataToUI(true);

                    // Handlers are attached after the first refresh, so changes made during setup
                    // reach no handler here. Each call to Initialize(PrintSettingData) adds
                    // another set of subscriptions to the data it is given.
                    _PrintSettingData.PrinterChanged += new PrintSettingData.PrinterChangedEventHandler(PrintSettingData_PrinterChanged);
                    _PrintSettingData.PaperSizeChanged += new IXVEVO.CUE.Printing.Subsystem.PrintSettingData.PaperSizeChangedEventHandler(PrintSettingData_PaperSizeChanged);
                    _PrintSettingData.OrientationChanged += new IXVEVO.CUE.Printing.Subsystem.PrintSettingData.OrientationChangedEventHandler(PrintSettingData_OrientationChanged);
                    _PrintSettingData.PaperTrayChanged += new PrintSettingData.PaperTrayChangedEventHandler(PrintSettingData_PaperTrayChanged);
                    _PrintSettingData.MediaTypeChanged += new EventHandler(PrintSettingData_MediaTypeChanged);
                    _PrintSettingData.PrintQualityChanged += new EventHandler(PrintSettingData_PrintQualityChanged);
                    _PrintSettingData.UnsupportedPaperSizeSelected += new IXVEVO.CUE.Printing.Subsystem.PrintSettingData.UnsupportedPaperSizeSelectedEventHandler(_PrintSettingData_UnsupportedPaperSizeSelected);
                }

                this._IsInitializing = false;

                // Re-enabled after _IsInitializing is cleared, so printer picks from here on
                // refresh the labels.
                this.EnableUI(true);

                // Raise the UI Ready event
                OnUIReady(EventArgs.Empty);

                // Row visibility is recomputed now that the label texts and positions are final.
                ReLayout();
            }
            else
            {
                // Path for calls from a non-UI thread; the posted call re-enters and takes the
                // first branch.
                InitializeDelgate initDelgt = new InitializeDelgate(Initialize);
                // BeginInvoke needs a created handle.
                this.BeginInvoke(initDelgt, new object[] { psData });
            }
        }
        #endregion Raising of events

        /// <summary>
        /// Disposes the components container, which owns the tooltip, and then the base control,
        /// which disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the background from the skin's named color. Called from OnHandleCreated outside
        /// design mode.
        /// </summary>
        void LoadOVColors()
        {
            this.BackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
        }

        /// <summary>
        /// Raises PrinterSettingsDialogDisplaying, then disables the button and combo while
        /// ShowPropertiesUI runs with this control's window handle. Afterwards it refreshes the
        /// labels and row visibility from whatever the dialog changed, re-enables the controls and
        /// raises PrinterSettingsDialogDisplayed.
        /// </summary>
        private void _PrinterSettingsButton_Click(object sender, EventArgs e)
        {
            this.OnPrinterSettingsDialogDisplaying();

            this.EnableUI(false);
            this._PrintSettingData.ShowPropertiesUI(this.Handle);
            UpdateDataToUI(false);
            this.ReLayout();
            this.EnableUI(true);

            this.OnPrinterSettingsDialogDisplayed();
        }

        /// <summary>
        /// Rows must be re-checked on every resize because the button's top moves with the height.
        /// </summary>
        private void PrinterSettingsBaseControl_Resize(object sender, EventArgs e)
        {
            ReLayout();
        }

        /// <summary>
        /// Recomputes each row's visibility from the current positions without moving any label. A
        /// row shows only if its value label's bottom is above the button's top, and the type and
        /// quality rows also need _HideTypeAndQuality to be false. For example, with the button at
        /// 120 and value bottoms of 60, 85, 110 and 130, only the row ending at 130 is hidden. Each
        /// caption follows its value label.
        /// </summary>
        void ReLayout()
        {
            int bottomOfGroupBox = _PrinterSettingsButton.Top;

            bool printerTrayIsVisible = _PaperTrayValueLabel.Bottom < bottomOfGroupBox;
            bool printerQualityIsVisible = _QualityValueLabel.Bottom < bottomOfGroupBox;
            bool printerTypeIsVisible = _PaperTypeValueLabel.Bottom < bottomOfGroupBox;
            bool printerPaperSizeIsVisible = _PaperSizeValueLabel.Bottom < bottomOfGroupBox;

            _PaperTrayValueLabel.Visible = printerTrayIsVisible;
            _PaperTrayTextLabel.Visible = printerTrayIsVisible;
            _QualityTextLabel.Visible = printerQualityIsVisible && !_HideTypeAndQuality;
            _QualityValueLabel.Visible = printerQualityIsVisible && !_HideTypeAndQuality;
            _PaperTypeTextLabel.Visible = printerTypeIsVisible && !_HideTypeAndQuality;
            _PaperTypeValueLabel.Visible = printerTypeIsVisible && !_HideTypeAndQuality;
            _PaperSizeTextLabel.Visible = printerPaperSizeIsVisible;
            _PaperSizeValueLabel.Visible = printerPaperSizeIsVisible;
        }
        
        private void PrinterSettingsBaseControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks the window as ready and, if the background data has already arrived, initializes
        /// right here; otherwise the background callback posts it. The check runs under _InitLock,
        /// so at most one path initializes. In design mode nothing runs and UILoaded stays false.
        /// Initialization happens before base.OnHandleCreated, so UIReady fires before
        /// HandleCreated subscribers are notified.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            if (!this.DesignMode)
            {
                this.LoadOVColors();

                lock (_InitLock)
                {
                    this.UILoaded = true;

                    if (this.DoCallInitialize == true && this.PrintSettingsDataInitialized == true && !_ControlAlreadyInitialized)
                    {
                        // Called directly rather than posted, since OnHandleCreated runs on the
                        // control's own thread.
                        Initialize(_TempPrintSettingData);
                        _ControlAlreadyInitialized = true;
                    }
                }
            }

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Pushes the user's printer choice into the data. It does nothing in design mode or during
        /// UpdateDataToUI. During Initialize(PrintSettingData) the name is still written, but the
        /// refresh is left to Initialize.
        /// </summary>
        private void _PrinterCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode || _IsUpdatingToUI)
            {
                return;
            }

            // For a DropDownList combo, Text is the selected item's text.
            this._PrintSettingData.SelectedPrinterName = this._PrinterCombo.Text;
            if (_IsInitializing)
                return;
            UpdateDataToUI(true);
        }
        #endregion Events

        /// <summary>
        /// Refreshes the labels and row visibility for the new printer, then forwards the same
        /// event args to this control's PrinterChanged subscribers. Ignored while a refresh is in
        /// progress.
        /// </summary>
        private void PrintSettingData_PrinterChanged(object sender, PrinterChangedEventArgs e)
        {
            if (_IsUpdatingToUI == false)
            {
                UpdateDataToUI(true);

                ReLayout();

                OnPrinterChanged(e);
            }
        }

        /// <summary>
        /// No label shows orientation, so only the sticky settings are saved before the event is
        /// forwarded.
        /// </summary>
        private void PrintSettingData_OrientationChanged(object sender, OrientationChangedEventArgs e)
        {
            if (_IsUpdatingToUI == false)
            {
                SaveStickySettings();
                OnOrientationChanged(e);
            }
        }

        /// <summary>
        /// Refreshes the size label and forwards the args to PaperSizeChanged subscribers.
        /// </summary>
        private void PrintSettingData_PaperSizeChanged(object sender, PaperSizeChangedEventArgs e)
        {
            if (_IsUpdatingToUI == false)
            {
                UpdateDataToUI(false);

                OnPaperSizeChanged(e);
            }
        }

        /// <summary>
        /// Refreshes the tray label and forwards the args to PaperTrayChanged subscribers.
        /// </summary>
        private void PrintSettingData_PaperTrayChanged(object sender, PaperTrayChangedEventArgs e)
        {
            if (_IsUpdatingToUI == false)
            {
                UpdateDataToUI(false);

                OnPaperTrayChanged(e);
            }
        }

        /// <summary>
        /// Media type and print quality changes only refresh the labels; this control has no
        /// matching public event.
        /// </summary>
        private void PrintSettingData_MediaTypeChanged(object sender, EventArgs e)
        {
            if (_IsUpdatingToUI == false)
            {
                UpdateDataToUI(false);
            }
        }

        private void PrintSettingData_PrintQualityChanged(object sender, EventArgs e)
        {
            if (_IsUpdatingToUI == false)
            {
                UpdateDataToUI(false);
            }
        }

        /// <summary>
        /// Refreshes first, so subscribers to UnsupportedPaperSizeSelected see the labels as the
        /// data now stands.
        /// </summary>
        private void _PrintSettingData_UnsupportedPaperSizeSelected(object sender, UnsupportedPaperSizeSelectedEventArgs e)
        {
            if (_IsUpdatingToUI == false)
            {
                UpdateDataToUI(false);
                OnUnsupportedPaperSizeSelected(e);
            }
        }

        #region Designer layout
        /// <summary>
        /// Builds the child controls and loads fonts, positions, sizes, texts and tooltips from
        /// this control's resources, using keys made of a control name and a property, such as
        /// _PrinterCombo.Font. The group box and inner panel fill the control, the combo stretches
        /// with the width, and the button stays anchored bottom-right. That anchoring is why
        /// ReLayout's comparisons change on resize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrinterSettingsBaseControl));
            this._PrinterSettingsGroupBox = new Windows.Controls.LimitedL10N.GroupBox();
            this._GroupBoxPanel = new Windows.Controls.LimitedL10N.Panel();
            this._PrinterCombo = new Windows.Controls.LimitedL10N.ComboBox();
            this._PrinterSettingsButton = new Windows.Controls.OneVoice.CommandButton();
            this._PaperTypeTextLabel = new Windows.Controls.LimitedL10N.Label();
            this._QualityTextLabel = new Windows.Controls.LimitedL10N.Label();
            this._PaperTrayTextLabel = new Windows.Controls.LimitedL10N.Label();
            this._PaperSizeValueLabel = new Windows.Controls.LimitedL10N.Label();
            this._PaperTypeValueLabel = new Windows.Controls.LimitedL10N.Label();
            this._QualityValueLabel = new Windows.Controls.LimitedL10N.Label();
            this._PaperTrayValueLabel = new Windows.Controls.LimitedL10N.Label();
            this._PaperSizeTextLabel = new Windows.Controls.LimitedL10N.Label();
            this._PrinterTextLabel = new Windows.Controls.LimitedL10N.Label();
            this._ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this._PrinterSettingsGroupBox.SuspendLayout();
            this._GroupBoxPanel.SuspendLayout();
            this.SuspendLayout();

            // _PrinterSettingsGroupBox
            this._PrinterSettingsGroupBox.Controls.Add(this._GroupBoxPanel);
            this._PrinterSettingsGroupBox.Dock = DockStyle.Fill;
            this._PrinterSettingsGroupBox.Font = (Font)resources.GetObject("_PrinterSettingsGroupBox.Font");
            this._PrinterSettingsGroupBox.Location = (Point)resources.GetObject("_PrinterSettingsGroupBox.Location");
            this._PrinterSettingsGroupBox.Name = "_PrinterSettingsGroupBox";
            this._PrinterSettingsGroupBox.Size = (Size)resources.GetObject("_PrinterSettingsGroupBox.Size");
            this._PrinterSettingsGroupBox.TabIndex = 0;
            this._PrinterSettingsGroupBox.TabStop = false;
            this._PrinterSettingsGroupBox.Text = resources.GetString("_PrinterSettingsGroupBox.Text");
            this._ToolTip.SetToolTip(this._PrinterSettingsGroupBox, resources.GetString("_PrinterSettingsGroupBox.ToolTip"));

            // _GroupBoxPanel
            this._GroupBoxPanel.AutoScrollMargin = new Size(0, 0);
            this._GroupBoxPanel.AutoScrollMinSize = new Size(0, 0);
            this._GroupBoxPanel.Controls.Add(this._PrinterCombo);
            this._GroupBoxPanel.Controls.Add(this._PrinterSettingsButton);
            this._GroupBoxPanel.Controls.Add(this._PaperTypeTextLabel);
            this._GroupBoxPanel.Controls.Add(this._QualityTextLabel);
            this._GroupBoxPanel.Controls.Add(this._PaperTrayTextLabel);
            this._GroupBoxPanel.Controls.Add(this._PaperSizeValueLabel);
            this._GroupBoxPanel.Controls.Add(this._PaperTypeValueLabel);
            this._GroupBoxPanel.Controls.Add(this._QualityValueLabel);
            this._GroupBoxPanel.Controls.Add(this._PaperTrayValueLabel);
            this._GroupBoxPanel.Controls.Add(this._PaperSizeTextLabel);
            this._GroupBoxPanel.Controls.Add(this._PrinterTextLabel);
            this._GroupBoxPanel.Dock = DockStyle.Fill;
            this._GroupBoxPanel.Font = (Font)resources.GetObject("_GroupBoxPanel.Font");
            this._GroupBoxPanel.Location = (Point)resources.GetObject("_GroupBoxPanel.Location");
            this._GroupBoxPanel.Name = "_GroupBoxPanel";
            this._GroupBoxPanel.Size = (Size)resources.GetObject("_GroupBoxPanel.Size");
            this._GroupBoxPanel.TabIndex = 0;
            this._ToolTip.SetToolTip(this._GroupBoxPanel, resources.GetString("_GroupBoxPanel.ToolTip"));

            // _PrinterCombo
            this._PrinterCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._PrinterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this._PrinterCombo.Font = (Font)resources.GetObject("_PrinterCombo.Font");
            this._PrinterCombo.ImeMode = (ImeMode)resources.GetObject("_PrinterCombo.ImeMode");
            this._PrinterCombo.ItemHeight = (int)resources.GetObject("_PrinterCombo.ItemHeight");
            this._PrinterCombo.Location = (Point)resources.GetObject("_PrinterCombo.Location");
            this._PrinterCombo.Name = "_PrinterCombo";
            this._PrinterCombo.Size = (Size)resources.GetObject("_PrinterCombo.Size");
            this._PrinterCombo.TabIndex = 2;
            this._PrinterCombo.Text = resources.GetString("_PrinterCombo.Text");
            this._ToolTip.SetToolTip(this._PrinterCombo, resources.GetString("_PrinterCombo.ToolTip"));
            this._PrinterCombo.SelectedIndexChanged += new EventHandler(this._PrinterCombo_SelectedIndexChanged);

            // _PrinterSettingsButton
            this._PrinterSettingsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._PrinterSettingsButton.CommandButtonStyle = default(Windows.Controls.OneVoice.CommandButtonStyleEnum);
            this._PrinterSettingsButton.Font = (Font)resources.GetObject("_PrinterSettingsButton.Font");
            this._PrinterSettingsButton.Image = null;
            this._PrinterSettingsButton.Location = (Point)resources.GetObject("_PrinterSettingsButton.Location");
            this._PrinterSettingsButton.Name = "_PrinterSettingsButton";
            this._PrinterSettingsButton.Size = (Size)resources.GetObject("_PrinterSettingsButton.Size");
            this._PrinterSettingsButton.TabIndex = 1;
            this._PrinterSettingsButton.Text = resources.GetString("_PrinterSettingsButton.Text");
            this._ToolTip.SetToolTip(this._PrinterSettingsButton, resources.GetString("_PrinterSettingsButton.ToolTip"));
            this._PrinterSettingsButton.Click += new EventHandler(this._PrinterSettingsButton_Click);

            // labels
            InitializeLabel(this._PaperTypeTextLabel, "_PaperTypeTextLabel", resources);
            InitializeLabel(this._QualityTextLabel, "_QualityTextLabel", resources);
            InitializeLabel(this._PaperTrayTextLabel, "_PaperTrayTextLabel", resources);
            InitializeLabel(this._PaperSizeValueLabel, "_PaperSizeValueLabel", resources);
            InitializeLabel(this._PaperTypeValueLabel, "_PaperTypeValueLabel", resources);
            InitializeLabel(this._QualityValueLabel, "_QualityValueLabel", resources);
            InitializeLabel(this._PaperTrayValueLabel, "_PaperTrayValueLabel", resources);
            InitializeLabel(this._PaperSizeTextLabel, "_PaperSizeTextLabel", resources);
            InitializeLabel(this._PrinterTextLabel, "_PrinterTextLabel", resources);

            // _ToolTip
            this._ToolTip.ShowAlways = true;

            // PrinterSettingsBaseControl
            this.Controls.Add(this._PrinterSettingsGroupBox);
            this.Font = (Font)resources.GetObject("$this.Font");
            this.Location = (Point)resources.GetObject("$this.Location");
            this.Name = "PrinterSettingsBaseControl";
            this.Size = (Size)resources.GetObject("$this.Size");
            this._ToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Resize += new EventHandler(this.PrinterSettingsBaseControl_Resize);
            this.Load += new EventHandler(this.PrinterSettingsBaseControl_Load);
            this._PrinterSettingsGroupBox.ResumeLayout(false);
            this._GroupBoxPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gives every label the same resource-driven setup. The key prefix is the label's name,
        /// and the top-left-right anchor makes labels widen with the control. Each label gets its
        /// resource tooltip, which UpdateDataToUI later replaces for value labels.
        /// </summary>
        private void InitializeLabel(Windows.Controls.LimitedL10N.Label label, string name, System.Resources.ResourceManager resources)
        {
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label.Font = (Font)resources.GetObject(name + ".Font");
            label.Image = null;
            label.Location = (Point)resources.GetObject(name + ".Location");
            label.Name = name;
            label.Size = (Size)resources.GetObject(name + ".Size");
            label.TabIndex = 0;
            label.Text = resources.GetString(name + ".Text");
            this._ToolTip.SetToolTip(label, resources.GetString(name + ".ToolTip"));
        }
        #endregion Designer layout

        #region Public Methods
        /// <summary>
        /// Selects a printer by its display name; FindStringExact matches whole items without
        /// regard to case. An unknown name throws ArgumentOutOfRangeException. If the index
        /// actually changes, SelectedIndexChanged fires, which updates the data and refreshes the
        /// labels.
        /// </summary>
        public void SetSelectedPrinter(string printerName)
        {
            int printerIndex = _PrinterCombo.FindStringExact(printerName);

            if (-1 == printerIndex)
            {
                throw new ArgumentOutOfRangeException("printerName", printerName, "Not a valid printer friendly name");
            }

            _PrinterCombo.SelectedIndex = printerIndex;
        }

        /// <summary>
        /// Resets media and quality through the data, then refreshes the labels.
        /// </summary>
        public void DefaultQualityAndMedia()
        {
            _PrintSettingData.DefaultMediaAndQualitySettings();
            UpdateDataToUI(false);
        }

        /// <summary>
        /// Converts the size into display units, hundredths of an inch, before handing it to the
        /// data. For example, 4000 by 6000 in thousandths of an inch becomes 400 by 600.
        /// </summary>
        public void PaperSizeFilter(Size paperSize, PrinterUnit dimensionUnit)
        {
            _PrintSettingData.SetPaperSizeFilter(PrinterUnitConvert.Convert(paperSize, dimensionUnit, PrinterUnit.Display));
            UpdateDataToUI(false);
        }

        public void ResetPaperSizeFilter()
        {
            // Passes a 0 by 0 size through PaperSizeFilter; what that size means is decided by the
            // data's SetPaperSizeFilter.
            this.PaperSizeFilter(new Size(0, 0), PrinterUnit.Display);
        }

        public void AllowablePaperSizes(AllowableSize[] paperSizes)
        {
            _PrintSettingData.SetAllowablePaperSizes(paperSizes);
            UpdateDataToUI(false);
        }

        public void ResetAllowablePaperSizes()
        {
            // Passes null through AllowablePaperSizes, so the refresh still happens.
            this.AllowablePaperSizes(null);
        }

        public void ClearPaperSizeCache()
        {
            // Clears the data's cache without refreshing the labels.
            _PrintSettingData.ClearPaperSizeCache();
        }
        #endregion Public Methods

        #region Public Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool ValidPrinterSelected
        {
            get
            {
                return _PrintSettingData.ValidPrinterSelected;
            }
        }

        /// <summary>
        /// Get/Set flag for whether or not to use photo resources.
        /// 
        /// Default is true.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool UsePhotoDefaults
        {
            get
            {
                return _UsePhotoDefaults;
            }
            set
            {
                _UsePhotoDefaults = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public static PaperSizeWrapper NoPrinterInstalledPaperSize
        {
            get
            {
                return PrintSettingData._NoPaperSizeAvailable;
            }
        }

        #region Accessible Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public PrintDocument PrintDocument
        {
            get
            {
                return _PrintSettingData.PrintDocument;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public PaperSizeWrapperCollection PaperSizes
        {
            get
            {
                return _PrintSettingData.PaperSizes;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public RectangleF SelectedPageBounds
        {
            get
            {
                // Computed from the print document on every read, not cached.
                return Win32Print.GetPagePrintableArea(_PrintSettingData.PrintDocument);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public PointF SelectedPhysicalOffsets
        {
            get
            {
                return Win32Print.GetPagePhysicalOffsets(_PrintSettingData.PrintDocument);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public Win32GDI.HPDJ_PDMVALUE_PAGEMODE PageMode
        {
            get
            {
                return _PrintSettingData.PageMode;
            }
            set
            {
                _PrintSettingData.PageMode = value;

                UpdateDataToUI(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool IsMirrored
        {
            get
            {
                return _PrintSettingData.IsMirrored;
            }
            set
            {
                _PrintSettingData.IsMirrored = value;

                UpdateDataToUI(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool AutoDuplex
        {
            // Both get and set throw ArgumentException unless the data reports
            // DoesPrinterSupportMarconi.
            get
            {
                if (_PrintSettingData.DoesPrinterSupportMarconi)
                {
                    return _PrintSettingData.AutoDuplex;
                }
                else
                {
                    throw new ArgumentException("This printer does not support the Marconi interface", "AutoDuplex");
                }
            }
            set
            {
                if (_PrintSettingData.DoesPrinterSupportMarconi)
                {
                    _PrintSettingData.AutoDuplex = value;

                    UpdateDataToUI(false);
                }
                else
                {
                    throw new ArgumentException("This printer does not support the Marconi interface", "AutoDuplex");
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public System.Drawing.Printing.Duplex DuplexPrinting
        {
            get
            {
                // Reads and writes the print document's PrinterSettings directly rather than going
                // through a PrintSettingData property.
                return this._PrintSettingData.PrintDocument.PrinterSettings.Duplex;
            }
            set
            {
                this._PrintSettingData.PrintDocument.PrinterSettings.Duplex = value;

                UpdateDataToUI(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public uint SelectedMediaType
        {
            get
            {
                return _PrintSettingData.SelectedMediaType;
            }
            set
            {
                _PrintSettingData.SelectedMediaType = value;
                // Skips the refresh during Initialize(PrintSettingData), which sets this property
                // before its own single refresh.
                if (_IsInitializing)
                    return;
                UpdateDataToUI(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public string SelectedMediaTypeName
        {
            get
            {
                return _PrintSettingData.SelectedMediaTypeName;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public string SelectedPaperTrayName
        {
            get
            {
                return _PrintSettingData.SelectedPaperTray.SourceName;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public PaperSource SelectedPaperTray
        {
            get
            {
                return _PrintSettingData.SelectedPaperTray;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public PaperSize SelectedPaperSize
        {
            get
            {
                return _PrintSettingData.SelectedPaperSize;
            }
            set
            {
                _PrintSettingData.SelectedPaperSize = value;

                UpdateDataToUI(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public Win32GDI.DMRES SelectedPrintQuality
        {
            // The data stores quality as a short, and this property casts it to and from DMRES.
            get
            {
                return (Win32GDI.DMRES)_PrintSettingData.PrintQuality;
            }
            set
            {
                _PrintSettingData.PrintQuality = (short)value;

                UpdateDataToUI(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public string SelectedPrintQualityName
        {
            get
            {
                return _PrintSettingData.SelectedPrintQuality;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public string SelectedPrinterName
        {
            get
            {
                // Read from the combo, not from the data; null when no item is selected.
                return this._PrinterCombo.SelectedItem as string;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public Win32GDI.dmOrient SelectedOrientation
        {
            get
            {
                if (_PrintSettingData.IsLandscape)
                {
                    return Win32GDI.dmOrient.DMORIENT_LANDSCAPE;
                }
                else
                {
                    return Win32GDI.dmOrient.DMORIENT_PORTRAIT;
                }
            }
            set
            {
                // Any value other than landscape, portrait included, sets IsLandscape to false.
                _PrintSettingData.IsLandscape = (value == Win32GDI.dmOrient.DMORIENT_LANDSCAPE);

                UpdateDataToUI(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool CopyOptionsVisible
        {
            // Always false; the setter ignores its value.
            get
            {
                return false;
            }
            set
            {
                // Empty set since we're not showing copy options here
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool OrientationOptionsVisible
        {
            get
            {
                return false;
            }
            set
            {
                // Empty set since we're not showing orientation options here
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool PrintQualityOptionsVisible
        {
            get
            {
                return false;
            }
            set
            {
                // Empty set since we're not showing the quality options here
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public bool PaperSizeOnPerPrinterBasis
        {
            get
            {
                return _PrintSettingData.PaperSizeOnPerPrinterBasis;
            }
            // Unlike most setters here, this one does not refresh the labels.
            set
            {
                _PrintSettingData.PaperSizeOnPerPrinterBasis = value;
            }
        }
        #endregion Accessible Properties

        #endregion Public Properties

        #region Public Event
        /// <summary>
        /// Each change event passes on the args received from the data, with this control as
        /// sender.
        /// </summary>
        public delegate void PrinterChangedEventHandler(object sender, PrinterChangedEventArgs e);
        public event PrinterChangedEventHandler PrinterChanged;

        public delegate void PaperSizeChangedEventHandler(object sender, PaperSizeChangedEventArgs e);
        public event PaperSizeChangedEventHandler PaperSizeChanged;

        public delegate void OrientationChangedEventHandler(object sender, OrientationChangedEventArgs e);
        public event OrientationChangedEventHandler OrientationChanged;

        public delegate void PaperTrayChangedEventHandler(object sender, PaperTrayChangedEventArgs e);
        public event PaperTrayChangedEventHandler PaperTrayChanged;

        public delegate void UnsupportedPaperSizeSelectedEventHandler(object sender, UnsupportedPaperSizeSelectedEventArgs e);
        public event UnsupportedPaperSizeSelectedEventHandler UnsupportedPaperSizeSelected;

        /// <summary>
        /// UIReady fires at the end of Initialize(PrintSettingData), even when the printer settings
        /// were not valid. The dialog events bracket the settings button's dialog.
        /// </summary>
        public event System.EventHandler UIReady;
        public event System.EventHandler PrinterSettingsDialogDisplaying;
        public event System.EventHandler PrinterSettingsDialogDisplayed;
        #endregion Public Event

        #region Protected Event Invokers
        /// <summary>
        /// Raise points for derived classes. An override that does not call the base method stops
        /// the event from reaching subscribers.
        /// </summary>
        protected virtual void OnPrinterChanged(PrinterChangedEventArgs e)
        {
            if (PrinterChanged != null)
            {
                PrinterChanged(this, e);
            }
        }

        protected virtual void OnPaperSizeChanged(PaperSizeChangedEventArgs e)
        {
            if (PaperSizeChanged != null)
            {
                PaperSizeChanged(this, e);
            }
        }

        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            if (OrientationChanged != null)
            {
                OrientationChanged(this, e);
            }
        }

        protected virtual void OnPaperTrayChanged(PaperTrayChangedEventArgs e)
        {
            if (PaperTrayChanged != null)
            {
                PaperTrayChanged(this, e);
            }
        }

        protected virtual void OnUIReady(EventArgs e)
        {
            if (UIReady != null)
            {
                UIReady(this, e);
            }
        }

        protected virtual void OnPrinterSettingsDialogDisplayed()
        {
            if (PrinterSettingsDialogDisplayed != null)
                this.PrinterSettingsDialogDisplayed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised before the controls are disabled and the dialog is shown.
        /// </summary>
        protected virtual void OnPrinterSettingsDialogDisplaying()
        {
            if (this.PrinterSettingsDialogDisplaying != null)
                this.PrinterSettingsDialogDisplaying(this, EventArgs.Empty);
        }

        protected virtual void OnUnsupportedPaperSizeSelected(UnsupportedPaperSizeSelectedEventArgs e)
        {
            if (UnsupportedPaperSizeSelected != null)
            {
                UnsupportedPaperSizeSelected(this, e);
            }
        }
        #endregion Protected Event Invokers

    }

}
