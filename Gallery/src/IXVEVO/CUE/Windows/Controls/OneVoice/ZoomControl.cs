using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Utilities.Events;
using IXVEVO.CUE.Utilities.EventHelper;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls.OneVoice {
    [DesignerAttribute("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(IDesigner))]
    [DescriptionAttribute("Zoom In/Out Control")]
    public class ZoomControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl {
        
        #region Constants

        /// <summary>
        /// A constant format string that displays a number as a percentage
        /// </summary>
        private const String _CURRENT_ZOOM_FACTOR_STRING = "{0:P0}";

        /// <summary>
        /// A constant zoom factor to specify the 2% zoom factor
        /// </summary>
        private const float ZoomFactorFloat02 = 0.02f;

        /// <summary>
        /// A constant zoom factor to specify the 5% zoom factor
        /// </summary>
        private const float ZoomFactorFloat05 = 0.05f;

        /// <summary>
        /// A constant zoom factor to specify the 12% zoom factor
        /// </summary>
        private const float ZoomFactorFloat12 = 0.12f;

        /// <summary>
        /// A constant zoom factor to specify the 25% zoom factor
        /// </summary>
        private const float ZoomFactorFloat25 = 0.25f;

        /// <summary>
        /// A constant zoom factor to specify the 50% zoom factor
        /// </summary>
        private const float ZoomFactorFloat50 = 0.50f;

        /// <summary>
        /// A constant zoom factor to specify the 75% zoom factor
        /// </summary>
        private const float ZoomFactorFloat75 = 0.75f;

        /// <summary>
        /// A constant zoom factor to specify the 100% zoom factor
        /// </summary>
        private const float ZoomFactorFloat100 = 1.0f;
        
        /// <summary>
        /// A constant zoom factor to specify the 150% zoom factor
        /// </summary>
        private const float ZoomFactorFloat150 = 1.50f;
        
        /// <summary>
        /// A constant zoom factor to specify the 200% zoom factor
        /// </summary>
        private const float ZoomFactorFloat200 = 2.0f;
        
        /// <summary>
        /// A constant zoom factor to specify the 300% zoom factor
        /// </summary>
        private const float ZoomFactorFloat300 = 3.0f;

        /// <summary>
        /// A constant zoom factor to specify the 400% zoom factor
        /// </summary>
        private const float ZoomFactorFloat400 = 4.0f;
        
        /// <summary>
        /// A constant zoom factor to specify the 600% zoom factor
        /// </summary>
        private const float ZoomFactorFloat600 = 6.0f;
        
        /// <summary>
        /// A constant zoom factor to specify the 800% zoom factor
        /// </summary>
        private const float ZoomFactorFloat800 = 8.0f;
        
        /// <summary>
        /// A constant proximity within which a zoom factor is treated as
        /// coinciding with the minimum or maximum user zoom factor
        /// </summary>
        private const float CandidateProximityValue = 0.015f;
        /// <summary>
        /// Initial minimum user zoom factor.
        /// </summary>
        public const float DefaultMinimumUserZoomFactor = ZoomFactorFloat02;
        /// <summary>
        /// Initial maximum user zoom factor.
        /// </summary>
        public const float DefaultMaximumUserZoomFactor = ZoomFactorFloat800;

        /// <summary>
        /// A constant zoom factor to specify the zoom-to-fit zoom factor
        /// </summary>
        public const float ZoomToFitFactor = -1.0f;
        /// <summary>
        /// The default width of a ZoomControl in pixels.
        /// </summary>
        public const int DefaultWidth = 137;
        /// <summary>
        /// The default height of a ZoomControl in pixels.
        /// </summary>
        public const int DefaultHeight = 24;

        /// <summary>
        /// Sorted ascending, because the step logic in the zoom buttons and FilterZoomFactors rely
        /// on that order. Shared by every instance, so it is never exposed directly:
        /// DefaultZoomFactors returns a copy.
        /// </summary>
        static private readonly float[] _DefaultZoomFactors = new float[] {
            ZoomFactorFloat02,
            ZoomFactorFloat05, 
            ZoomFactorFloat12, 
            ZoomFactorFloat25,
            ZoomFactorFloat50, 
            ZoomFactorFloat75,
            ZoomFactorFloat100,
            ZoomFactorFloat150,
            ZoomFactorFloat200,
            ZoomFactorFloat300,
            ZoomFactorFloat400,
            ZoomFactorFloat600,
            ZoomFactorFloat800
        };

        #endregion Constants

        #region Control Variables

        /// <summary>
        /// An instance of a tool tip object that is used to display the
        /// tool tips for all the controls in this zoom control
        /// </summary>
        private ToolTip _ToolTip = new ToolTip();

        /// <summary>
        /// A ZoomToFit button.
        /// </summary>
        private ToolbarButton _ZoomToFitButton;
        /// <summary>
        /// A "Zoom Out" button.
        /// </summary>
        private ToolbarButton _ZoomOutButton;
        /// <summary>
        /// A "Zoom In" button.
        /// </summary>
        private ToolbarButton _ZoomInButton;
        /// <summary>
        /// An editable zoom factor combo box.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _ZoomFactorComboBox;
        
        #endregion Control Variables

        #region Members Variables

        /// <summary>
        /// An array of zoom factors that are displayed in the zoom text combo box
        /// </summary>
        private float[] _ZoomFactors = _DefaultZoomFactors;

        /// <summary>
        /// A working array of zoom factors filtered from the user's set.
        /// </summary>
        private float[] _WorkingZoomFactors = _DefaultZoomFactors;

        /// <summary>
        /// The current zoom factor
        /// </summary>
        private float _CurrentZoomFactor = ZoomFactorFloat100;

        /// <summary>
        /// The current minimum user zoom factor
        /// </summary>
        private float _MinimumUserZoomFactor = DefaultMinimumUserZoomFactor;

        /// <summary>
        /// The current maximum user zoom factor
        /// </summary>
        private float _MaximumUserZoomFactor = DefaultMaximumUserZoomFactor;
        #endregion Member variables

        #region Constructors
        /// <summary>
        /// Create a new ZoomControl.
        /// </summary>
        public ZoomControl() {
            // Required for designer support
            InitializeComponent();

            // Load the zoom combo box with the default zoom factors
            LoadZoomCombo(_WorkingZoomFactors, ZoomFactorFloat100);

            // Set up and initialize the tool tip text for each of the controls
            _ToolTip.SetToolTip(_ZoomInButton, Resources.StringResourceManager.GetString(Resources.ZoomInToolTipText));
            // Tool tip strings come from the string resource manager, so they follow the current
            // UI culture.
            _ToolTip.SetToolTip(_ZoomOutButton, Resources.StringResourceManager.GetString(Resources.ZoomOutToolTipText));
            _ToolTip.SetToolTip(_ZoomToFitButton, Resources.StringResourceManager.GetString(Resources.ZoomToFitToolTipText));
            _ToolTip.SetToolTip(_ZoomFactorComboBox, Resources.StringResourceManager.GetString(Resources.ZoomComboToolTipText));

            // Shortens the hover delay before a tool tip appears to 100 ms.
            _ToolTip.InitialDelay = 100;

            // Register the event handeler for the zoom combo box changed event
            _ZoomFactorComboBox.SelectedIndexChanged += new EventHandler(_ZoomFactorComboBox_SelectedIndexChanged);
            // Enter in the editable box is handled here; picking a list item goes through
            // SelectedIndexChanged.
            _ZoomFactorComboBox.KeyPress += new KeyPressEventHandler(_ZoomFactorComboBox_KeyPress);
            _ZoomToFitButton.Click += new EventHandler(_ZoomToFitButton_Click);
            _ZoomOutButton.Click += new EventHandler(_ZoomOutButton_Click);
            _ZoomInButton.Click += new EventHandler(_ZoomInButton_Click);

        }

        /// <summary>
        /// OnHandleCreated override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);

            // Skin bitmaps are loaded at run time only, so the designer never depends on the skin
            // being available.
            if (!DesignMode) {
                // Load the one voice skin button bitmaps
                LoadOVBitmaps();
            }
        }

        #endregion Constructors

        #region Dispose

        /// <summary>
        /// Disposes of the components used by the ZoomControl.
        /// </summary>
        /// <param name="disposing">True if the dispose method was explicitly invoked.</param>
        protected override void Dispose(bool disposing) {
            // Only designer components are disposed here; the tool tip and the child controls are
            // released by the base class through the Controls collection.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ResourceManager resources = new System.Resources.ResourceManager(typeof(ZoomControl));
            this._ZoomToFitButton = new ToolbarButton();
            this._ZoomOutButton = new ToolbarButton();
            this._ZoomInButton = new ToolbarButton();
            this._ZoomFactorComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
            this.SuspendLayout();
            // 
            // _ZoomToFitButton
            // 
            this._ZoomToFitButton.Font = ((System.Drawing.Font)(resources.GetObject("_ZoomToFitButton.Font")));
            this._ZoomToFitButton.Image = null;
            this._ZoomToFitButton.Location = ((System.Drawing.Point)(resources.GetObject("_ZoomToFitButton.Location")));
            this._ZoomToFitButton.Name = "_ZoomToFitButton";
            this._ZoomToFitButton.Size = ((System.Drawing.Size)(resources.GetObject("_ZoomToFitButton.Size")));
            this._ZoomToFitButton.TabIndex = 0;
            this._ZoomToFitButton.Text = resources.GetString("_ZoomToFitButton.Text");
            // 
            // _ZoomOutButton
            // 
            this._ZoomOutButton.Font = ((System.Drawing.Font)(resources.GetObject("_ZoomOutButton.Font")));
            this._ZoomOutButton.Image = null;
            this._ZoomOutButton.Location = ((System.Drawing.Point)(resources.GetObject("_ZoomOutButton.Location")));
            this._ZoomOutButton.Name = "_ZoomOutButton";
            this._ZoomOutButton.Size = ((System.Drawing.Size)(resources.GetObject("_ZoomOutButton.Size")));
            this._ZoomOutButton.TabIndex = 1;
            this._ZoomOutButton.Text = resources.GetString("_ZoomOutButton.Text");
            // 
            // _ZoomInButton
            // 
            this._ZoomInButton.Font = ((System.Drawing.Font)(resources.GetObject("_ZoomInButton.Font")));
            this._ZoomInButton.Image = null;
            this._ZoomInButton.Location = ((System.Drawing.Point)(resources.GetObject("_ZoomInButton.Location")));
            this._ZoomInButton.Name = "_ZoomInButton";
            this._ZoomInButton.Size = ((System.Drawing.Size)(resources.GetObject("_ZoomInButton.Size")));
            this._ZoomInButton.TabIndex = 2;
            this._ZoomInButton.Text = resources.GetString("_ZoomInButton.Text");
            // 
            // _ZoomFactorComboBox
            // 
            this._ZoomFactorComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_ZoomFactorComboBox.Font")));
            this._ZoomFactorComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ZoomFactorComboBox.ImeMode")));
            this._ZoomFactorComboBox.ItemHeight = ((int)(resources.GetObject("_ZoomFactorComboBox.ItemHeight")));
            this._ZoomFactorComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_ZoomFactorComboBox.Location")));
            this._ZoomFactorComboBox.Name = "_ZoomFactorComboBox";
            this._ZoomFactorComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_ZoomFactorComboBox.Size")));
            this._ZoomFactorComboBox.TabIndex = 3;
            this._ZoomFactorComboBox.Text = resources.GetString("_ZoomFactorComboBox.Text");
            // 
            // ZoomControl
            // 
            this.Controls.Add(this._ZoomFactorComboBox);
            this.Controls.Add(this._ZoomInButton);
            this.Controls.Add(this._ZoomOutButton);
            this.Controls.Add(this._ZoomToFitButton);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ZoomControl";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Read-only accessor for getting the default zoom factors.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public float[] DefaultZoomFactors {
            // Returns a copy, so callers cannot change the shared default table.
            get { return (float[])_DefaultZoomFactors.Clone(); }
        }

        /// <summary>
        /// This accessor gets or sets the zoom factors array stored in the component.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public float[] ZoomFactors {
            get {
                return _ZoomFactors;
            }

            set {
                // The array is kept as given; only the working copy is filtered and sorted. A null
                // value makes FilterZoomFactors throw.
                _ZoomFactors = value;
                // Filtering always adds the minimum and maximum bounds, so the working array is
                // never empty.
                _WorkingZoomFactors = FilterZoomFactors(_ZoomFactors);

                // Reload all the zoom factors in the combo box
                LoadZoomCombo(_WorkingZoomFactors, _CurrentZoomFactor);
                // Runs after the working array is rebuilt, so the button limits match the new
                // list.
                EnableDisableZoomButtons();
            }
        }

        /// <summary>
        /// This accessor gets or sets the current zoom factor stored in the component.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public float CurrentZoomFactor {
            get {
                return _CurrentZoomFactor;
            }

            set {
                // ZoomToFitFactor (-1) passes through without clamping; every other value is held
                // within the user minimum and maximum. For example, with a maximum of 8.0, setting
                // 12.0 stores 8.0 and shows "800 %".
                _CurrentZoomFactor = value;

                if (_CurrentZoomFactor != ZoomToFitFactor) {
                    if (_CurrentZoomFactor < _MinimumUserZoomFactor) {
                        _CurrentZoomFactor = _MinimumUserZoomFactor;
                    }
                    else if (_CurrentZoomFactor > _MaximumUserZoomFactor) {
                        _CurrentZoomFactor = _MaximumUserZoomFactor;
                    }
                }
                
                // Format the text and place it into the zoom factor combo
                _ZoomFactorComboBox.Text = FormatZoomFactor(_CurrentZoomFactor);

                // Setting this property raises no ZoomChanged event; only the text box and the
                // buttons are refreshed.
                EnableDisableZoomButtons();
            }
        }
        
        /// <summary>
        /// Get or set the user-accessible minimum zoom factor.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public float MinimumUserZoomFactor {
            get {
                return _MinimumUserZoomFactor;
            }
            set {
                _MinimumUserZoomFactor = value;
                // Filtering runs before the combo reloads, so the list holds only values in range.
                // Minimum is not checked against maximum.
                _WorkingZoomFactors = FilterZoomFactors(_ZoomFactors);

                // Reload all the zoom factors in the combo box
                LoadZoomCombo(_WorkingZoomFactors, _CurrentZoomFactor);
                // The current zoom is not clamped to the new bound here, only the list and the
                // buttons change.
                EnableDisableZoomButtons();
            }
        }

        /// <summary>
        /// Get or set the user-accessible maximum zoom factor.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public float MaximumUserZoomFactor {
            get {
                return _MaximumUserZoomFactor;
            }
            set {
                _MaximumUserZoomFactor = value;
                // Filtering runs before the combo reloads, so the list holds only values in range.
                // The current zoom is not re-clamped.
                _WorkingZoomFactors = FilterZoomFactors(_ZoomFactors);

                // Reload all the zoom factors in the combo box
                LoadZoomCombo(_WorkingZoomFactors, _CurrentZoomFactor);
                EnableDisableZoomButtons();
            }
        }

        /// <summary>
        /// This accessor gets or sets the zoom in control tool tip.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public string ZoomInToolTipText {
            get {
                // Get the tool tip middle text from the tool tip
                return _ToolTip.GetToolTip(_ZoomInButton);
            }

            set {
                // Set the tool tip middle text on the zoom tool tip
                _ToolTip.SetToolTip(_ZoomInButton, value);
            }
        }

        /// <summary>
        /// This accessor gets or sets the zoom out control tool tip.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public string ZoomOutToolTipText {
            get {
                // Get the tool tip middle text from the tool tip
                return _ToolTip.GetToolTip(_ZoomOutButton);
            }

            set {
                // Set the tool tip middle text on the zoom tool tip
                _ToolTip.SetToolTip(_ZoomOutButton, value);
            }
        }

        /// <summary>
        /// This accessor gets or sets the zoom to fit control tool tip.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public string ZoomToFitToolTipText {
            get {
                // Get the tool tip middle text from the tool tip
                return _ToolTip.GetToolTip(_ZoomToFitButton);
            }

            set {
                // Set the tool tip middle text on the zoom tool tip
                _ToolTip.SetToolTip(_ZoomToFitButton, value);
            }
        }

        /// <summary>
        /// This accessor gets or sets the zoom factor control combo box tool tip.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public string ZoomComboToolTipText {
            get {
                // Get the tool tip middle text from the tool tip
                return _ToolTip.GetToolTip(_ZoomFactorComboBox);
            }

            set {
                // Set the tool tip middle text on the zoom tool tip
                _ToolTip.SetToolTip(_ZoomFactorComboBox, value);
            }
        }
        #endregion Public Properties

        #region Protected Properties
        /// <summary>
        /// Get the default size of a ZoomControl.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        protected override Size DefaultSize {
            get { return new Size(DefaultWidth, DefaultHeight); }
        }
        #endregion Public Properties

        #region Events and Delegates

        /// <summary>
        /// Handler for the ZoomFactorChanged event
        /// </summary>
        public event ZoomChangedEventHandler ZoomChanged;

        /// <summary>
        /// This function posts a ZoomFactorChanged event
        /// </summary>
        /// <param name="zoomFactor">The new zoom factor</param>
        protected virtual void OnZoomChanged(float zoomFactor) {

            // An equal value raises nothing, which stops repeat clicks and the combo reload from
            // firing duplicate events.
            if (zoomFactor != _CurrentZoomFactor) {
                // Stored before raising, so handlers that read CurrentZoomFactor already see the
                // new value.
                _CurrentZoomFactor = zoomFactor;

                // Fire the zoom factor changed event
                ZoomChangedEventArgs e = new ZoomChangedEventArgs(zoomFactor);
                EventsHelper.RaiseEvent(ZoomChanged, this, e);

                // Handlers may change e.ZoomFactor, for example to turn fit-to-area (-1) into the
                // real factor; the control then adopts and shows that value.
                if (e.ZoomFactor != zoomFactor) {
                    _CurrentZoomFactor = e.ZoomFactor;
                }

                // Format the text and place it into the zoom factor combo
                _ZoomFactorComboBox.Text = FormatZoomFactor(_CurrentZoomFactor);

                // Called after the final value is known, so the button states match what the
                // handler settled on.
                EnableDisableZoomButtons();
            }
        }

        #endregion Events and Delegates

        #region Protected Methods
       
        /// <summary>
        /// This function loads the One Voice button skin bitmaps
        /// </summary>
        protected void LoadOVBitmaps() {
            // Get the bitmaps
            Bitmap zoomToFitBitmap = Skin.GetBitmapByID("fw\\fw-fittoworkarea-16.png");
            Bitmap zoomOutBitmap = Skin.GetBitmapByID("fw\\fw-zoomout.png");
            Bitmap zoomInBitmap = Skin.GetBitmapByID("fw\\fw-zoomin.png");

            // In right-to-left UI cultures the icons are flipped horizontally so their arrows
            // point the same way as the mirrored layout.
            if (this.MirrorRTLInBidiLanguages && RTLHelpers.IsRTLUICulture) {

                if (zoomToFitBitmap != null) {
                    zoomToFitBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                if (zoomOutBitmap != null) {
                    zoomOutBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                if (zoomInBitmap != null) {
                    zoomInBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
            }

            // Setup the images
            _ZoomToFitButton.Image = zoomToFitBitmap;
            _ZoomToFitButton.ImageAlign = ContentAlignment.MiddleCenter;

            _ZoomOutButton.Image = zoomOutBitmap;
            _ZoomOutButton.ImageAlign = ContentAlignment.MiddleCenter;
            
            _ZoomInButton.Image = zoomInBitmap;
            _ZoomInButton.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// This function enables the Zoom Out button when the current zoom factor is
        /// above the lowest working zoom factor, and the Zoom In button when it is
        /// below the highest working zoom factor
        /// </summary>
        protected void EnableDisableZoomButtons() {
           
              // Index 0 and the last index are always valid, since FilterZoomFactors always
              // returns at least the two bounds. A fit-to-area value of -1 is below every entry,
              // so Zoom Out is disabled and Zoom In is enabled.
              _ZoomOutButton.Enabled = _CurrentZoomFactor > _WorkingZoomFactors[0];
              _ZoomInButton.Enabled = _CurrentZoomFactor < _WorkingZoomFactors[_WorkingZoomFactors.Length-1];
        }

        /// <summary>
        /// This function filters a set of zoom factors based the zoom factor bounds
        /// settings.
        /// </summary>
        /// <param name="zoomFactors">The array of candidate zoom factors</param>
        /// <returns>The array of filtered zoom factors</returns>
        protected float[] FilterZoomFactors(float[] zoomFactors) {
            float[] zoomFactorsFiltered = null;
            // These flags record whether a listed factor already lies within
            // CandidateProximityValue of a bound. If so, that bound is not added again, which
            // avoids near-duplicates such as 0.02 next to 0.021.
            bool ZoomFactorMinAdded = false,
                 ZoomFactorMaxAdded = false;
            int i, nSize = 0;

            // Compute the length of the filtered list
            for (i = 0; i < zoomFactors.Length; i++) {
                float zoomFactor = zoomFactors[i];
                // If we find a zoom factor greater than or equal the min
                // and less than or equal the max we add it (include it in the length computation)
                if (zoomFactor >= _MinimumUserZoomFactor && zoomFactor <= _MaximumUserZoomFactor) {

                    // The first pass only counts entries, so the result array can be allocated at
                    // its exact size.
                    nSize++;

                    // Find out if any of the input zoom factors coincides with 
                    // the Min Zoom Factor and set bool accordingly
                    float deviation = zoomFactor - _MinimumUserZoomFactor;

                    // Example: minimum 0.04 and candidate 0.05 give a deviation of 0.01, which is
                    // under 0.015. 0.05 then stands in for the minimum and 0.04 is not added.
                    if (deviation >= 0 && deviation < CandidateProximityValue) {
                        ZoomFactorMinAdded = true;
                    }

                    // Find out if any of the input zoom factors coincides with
                    // the Max Zoom Factor and set bool accordingly
                    deviation = (_MaximumUserZoomFactor - zoomFactor);

                    if (deviation >= 0 && deviation < CandidateProximityValue) {
                        ZoomFactorMaxAdded = true;
                    }
                }
            }

            // The user bound is added whenever no listed factor lies close to it, so the list
            // always reaches exactly down to the minimum.
            if (!ZoomFactorMinAdded) {
                nSize++;
            }

            if (!ZoomFactorMaxAdded) {
                nSize++;
            }
    
            // Size is the count of in-range factors plus any bound that was added. Duplicate input
            // values are kept.
            zoomFactorsFiltered = new float[nSize];
            
            int n = 0;

            if (!ZoomFactorMinAdded) {
                zoomFactorsFiltered[n++] = _MinimumUserZoomFactor;
            }

            for (int i2 = 0; i2 < zoomFactors.Length; i2++) {
                float zoomFactor = zoomFactors[i2];

                if (zoomFactor >= _MinimumUserZoomFactor && zoomFactor <= _MaximumUserZoomFactor) {
                    zoomFactorsFiltered[n++] = zoomFactor;
                }
            }

            if (!ZoomFactorMaxAdded) {
                // No increment is needed, because this fills the last slot.
                zoomFactorsFiltered[n] = _MaximumUserZoomFactor;
            }

            // Sorting restores ascending order when the input array was not sorted, since the step
            // logic depends on that order.
            Array.Sort(zoomFactorsFiltered);

            return (zoomFactorsFiltered);
        }

        /// <summary>
        /// This function loads the array of zoom factors into the zoom combo box
        /// </summary>
        /// <param name="zoomFactors">An array of zoom factors of type float</param>
        /// <param name="defaultSelection">The zoom factor to select in the zoom combo box</param>
        protected void LoadZoomCombo(float[] zoomFactors, float defaultSelection) {
            // Clear the zoom bar
            _ZoomFactorComboBox.SelectedIndex = -1;
            // The selection is reset before clearing, so the list can be cleared without leaving a
            // selected index behind.
            _ZoomFactorComboBox.Items.Clear();

            // Load the zoom factor combo box with the specified set of zoom factors
            if (zoomFactors != null) {
                for (int i = 0; i < zoomFactors.Length; i++) {
                    // Create a ZoomChangedEventArgs object for this zoom factor
                    ZoomChangedEventArgs e = new ZoomChangedEventArgs(zoomFactors[i]);

                    // Add it to the combo box
                    _ZoomFactorComboBox.Items.Add(e);
                }

                // Set the zoom text to be selected
                int defaultZoomFactorIndex = -1;
                // A default of 0 means no selection is wanted, so the lookup is skipped.
                if (defaultSelection != 0) {
                    ZoomChangedEventArgs dummy = new ZoomChangedEventArgs(defaultSelection);
                    // IndexOf depends on ZoomChangedEventArgs equality, so a match needs the same
                    // factor value stored in the list.
                    defaultZoomFactorIndex = _ZoomFactorComboBox.Items.IndexOf(dummy);
                }

                if (defaultZoomFactorIndex != -1) {
                    // Selecting raises SelectedIndexChanged and then OnZoomChanged, but that call
                    // does nothing when the value equals the current zoom.
                    _ZoomFactorComboBox.SelectedIndex = defaultZoomFactorIndex;
                }
                else {
                    // Format the text and place it into the zoom factor combo
                    _ZoomFactorComboBox.Text = FormatZoomFactor(_CurrentZoomFactor);
                }
            }
        }

        /// <summary>
        /// This function takes a zoom factor and formats it for display in the zoom text box
        /// as a percentage without any decimal places, using the format "_CURRENT_ZOOM_FACTOR_STRING".
        /// </summary>
        /// <param name="zoomFactor">The ZoomFactor to be formatted</param>
        /// <returns>A string containing the formatted ZoomFactor</returns>
        protected string FormatZoomFactor(float zoomFactor) {
            // The empty string is returned if formatting fails.
            string strText = String.Empty;

            try {
                // P0 multiplies by 100 and rounds to a whole number in the current culture, so
                // 0.125 shows as about "13 %".
                strText = String.Format(_CURRENT_ZOOM_FACTOR_STRING, zoomFactor);
            }
            catch(Exception) {
            }

            return strText;
        }

        /// <summary>
        /// This function takes the text string from the zoom combo box
        /// and returns the corresponding zoom factor float value
        /// </summary>
        /// <param name="zoomText">The zoom combo box holding the text string with a percentage value</param>
        /// <returns>A float with the corresponding zoom factor value</returns>
        protected float ParseZoomFactor(System.Windows.Forms.ComboBox zoomText) {
            float zoomFactor = ZoomFactorFloat100;

            try {
                String text = zoomText.Text;
                
                // Only the first percent symbol is blanked out; anything else stays and reaches
                // float.Parse.
                int currIndex = text.IndexOf(NumberFormatInfo.CurrentInfo.PercentSymbol);
                if (currIndex != -1) {
                    StringBuilder percentText = new StringBuilder(text);
                    percentText[currIndex] = ' ';
                    text = percentText.ToString();
                }
            
                // NumberStyles.Any accepts whitespace, thousands separators, signs and currency
                // symbols. Input "150" or "150 %" gives 1.5.
                zoomFactor = float.Parse(text, System.Globalization.NumberStyles.Any, NumberFormatInfo.CurrentInfo) / 100;
                
                // A minus sign is ignored, so "-50%" becomes 0.5.
                zoomFactor = Math.Abs(zoomFactor);
                
                 // A value out of range is clamped and written back to the box, so the user can
                 // see the value that was applied.
                 if (zoomFactor < _MinimumUserZoomFactor) {
                     zoomFactor = _MinimumUserZoomFactor;
                     zoomText.Text = FormatZoomFactor(zoomFactor);
                 }
                 else if (zoomFactor > _MaximumUserZoomFactor) {
                     zoomFactor = _MaximumUserZoomFactor;
                     zoomText.Text = FormatZoomFactor(zoomFactor);
                 }

            }
            catch(Exception) {
                // Any text that cannot be parsed brings back the current zoom and leaves it
                // unchanged.
                zoomText.Text = FormatZoomFactor(_CurrentZoomFactor);
                zoomFactor = _CurrentZoomFactor;
            }

            return (zoomFactor);
        }

        #endregion Protected Methods

        #region Events

        /// <summary>
        /// This function handles the selected item changed event for the zoom combo
        /// box. It determines which zoom value to send based on the text combo 
        /// box SelectedIndex value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ZoomFactorComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // SelectedIndex is -1 while LoadZoomCombo clears the list or while text is typed;
            // those cases are ignored.
            if (_ZoomFactorComboBox.SelectedIndex != -1) {
                // Determine the type of the selected item
                ZoomChangedEventArgs zfArgs = (_ZoomFactorComboBox.SelectedItem as ZoomChangedEventArgs);
                if(zfArgs != null) {
                    OnZoomChanged(zfArgs.ZoomFactor);
                }
            }
        }

        /// <summary>
        /// This function handles the Zoom to Fit button events.
        /// It sends the zoom-to-fit zoom factor (-1.0)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ZoomToFitButton_Click(object sender, EventArgs e) {
            // Zoom To Fit
            OnZoomChanged(ZoomToFitFactor);
        }

        /// <summary>
        /// This function handles the zoom out button events.
        /// It steps down to the next lower working zoom factor. If the current
        /// zoom factor is greater than the highest working zoom factor, the
        /// current zoom factor is multiplied by 2/3 instead.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ZoomOutButton_Click(object sender, EventArgs e) {
            float zoomFactor = 0.0f;

            // This also covers fit-to-area (-1), so zoom out does nothing in that mode.
            if (_CurrentZoomFactor <= _WorkingZoomFactors[0]) {
                return;
            }

            if (_CurrentZoomFactor > _WorkingZoomFactors[_WorkingZoomFactors.Length-1]) {
                // Above the highest working factor there is no entry to step down to, so the zoom
                // is scaled by 2/3 instead. For example, 12.0 becomes 8.0.
                zoomFactor = _CurrentZoomFactor * 2.0f / 3.0f;
            }
            else {
                int j = -1;
                for (int i = 0; i < _WorkingZoomFactors.Length-1; i++) {
                    // The range is open below and closed above, so a value on a list entry steps
                    // to the entry below it. For example, 1.0 steps to 0.75.
                    if (_CurrentZoomFactor > _WorkingZoomFactors[i] && _CurrentZoomFactor <= _WorkingZoomFactors[i+1] ) {
                        j = i;
                        break;
                    }
                }

                // j always matches once the checks above pass. If it did not, OnZoomChanged(0)
                // would be sent.
                if (j >= 0) {
                    zoomFactor = _WorkingZoomFactors[j];
                }
            }

            OnZoomChanged(zoomFactor);

        }

        /// <summary>
        /// This function handles the zoom in button events.
        /// It steps up to the next higher working zoom factor. If the current
        /// zoom factor is below the lowest working zoom factor, the lowest
        /// working zoom factor is used.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ZoomInButton_Click(object sender, EventArgs e) {
            float zoomFactor = 0.0f;

            // A value below the list, such as fit-to-area (-1), jumps to the lowest working
            // factor.
            if (_CurrentZoomFactor < _WorkingZoomFactors[0]) {
                zoomFactor = _WorkingZoomFactors[0];
            }
            else {

                if (_CurrentZoomFactor >= _WorkingZoomFactors[_WorkingZoomFactors.Length-1]) {
                    return;
                }
  
                int j = -1;
                for (int i = 0; i < _WorkingZoomFactors.Length-1; i++) {
                    // The range is closed below and open above, so a value on a list entry steps
                    // up one. For example, 1.0 steps to 1.5, and 1.1 also steps to 1.5.
                    if (_CurrentZoomFactor >= _WorkingZoomFactors[i] && _CurrentZoomFactor < _WorkingZoomFactors[i+1]) {
                        j = i+1;
                        break;
                    }
                }
                
                if (j >= 0) {
                    zoomFactor = _WorkingZoomFactors[j];
                }                    
            }

            OnZoomChanged(zoomFactor);
        }

        /// <summary>
        /// This function handles the key press event for the combo box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void  _ZoomFactorComboBox_KeyPress(object sender, KeyPressEventArgs e) {
            // Cast with as, because the shared handler assumes the sender is a Windows Forms
            // ComboBox.
            System.Windows.Forms.ComboBox zoomText = (sender as System.Windows.Forms.ComboBox);

            if(char.IsControl(e.KeyChar)) {
                if(e.KeyChar == '\r') {
                    float zoomFactor = ParseZoomFactor(zoomText);
                    // Zoom the apps view to the right zoom factor
                    OnZoomChanged(zoomFactor);

                    // Marking Enter handled stops the ding and any default-button action on the
                    // form.
                    e.Handled = true;
                }
            }
        }
        #endregion Events
    }
}
