/*
 * Implements a Windows Forms user control that shows and edits one printer's print settings:
 * printer, paper size, media type, paper tray, orientation, print quality and copy count, all held
 * in a shared PrintSettingData object. The parameterless Initialize (called from OnLoad unless
 * DoCallInitialize is false) disables the controls, builds PrintSettingData on a thread-pool
 * delegate, and the completion callback passes it to Initialize(psData), which re-posts itself to
 * the UI thread, fills the lists, subscribes to the data's change events, enables the controls and
 * raises UIReady. UpdateDataToUI copies data into the controls with _IsUpdatingToUI set so the
 * control handlers do not write the values back, while UpdateDataToSettings and the individual
 * handlers copy control values into the data. Change events from the data are re-raised as this
 * control's own events, and the controls are redrawn from them only after load while the control
 * is hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Runtime.InteropServices;

using IXVEVO.CUE;
using IXVEVO.CUE.Printing;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.CUE;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using ValidatingNumericUpDown = IXVEVO.CUE.Printing.Apps.BasePrintComponent.ValidatingNumericUpDown;
using ResourceFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;


namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Hidden from COM and exposes no class interface. Nearly every member dereferences
	/// _PrintSettingData, so apart from the visibility toggles and flags they must not run before
	/// initialization has assigned it.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class PrintUIBaseControl : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		#region Private Member Fields...........................................
		/// <summary>
		/// Disposed with the control in Dispose when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The shared settings model. It is assigned either by InstanciatePrintSettings on a pool
		/// thread or by Initialize(psData), and every property pass-through below reads it
		/// directly.
		/// </summary>
		private PrintSettingData _PrintSettingData = null;

		/// <summary>
		/// Obtained from PrintServiceTracing at the start of Initialize(psData).
		/// </summary>
		private TraceOptionSwitch _TraceOptionSwitch = null;

		private bool _Initialized = false;
		/// <summary>
		/// Read only by OnLoad; when false the host must call one of the Initialize overloads
		/// itself or the control stays unpopulated.
		/// </summary>
		private bool _DoCallInitialize = true;
		/// <summary>
		/// When true, Initialize(psData) overrides the data's quality and media type with the
		/// high-quality and photo values before the controls are first drawn.
		/// </summary>
		private bool _UsePhotoDefaults = true;

		/// <summary>
		///	Set to true while updating the user interface from the data.
		/// Stop the callbacks from updating the data when the combo boxes 
		///	change. User interface and the data should be independent from
		///	one another.
		/// </summary>
		private bool _IsUpdatingToUI = false;

		/// <summary>
		/// Gets set to false when the control is first fully loaded, but until then
		/// we should not be enabling the UI after it is available.
		/// </summary>
		private bool _IsInitializing = true;

		// This is used to detect if an event was fired from the control being initially
		// loaded vs. an external object accessing the object.  The reason this is needed
		// is because the event firing is part of updating the UI dynamically, but it
		// causes problems when the control loads too
		private bool		_ControlLoaded = false;

		/// <summary>
		/// OR-ed with the borderless checkbox's visibility to form the flag given to the
		/// PrintSettingData constructor.
		/// </summary>
		private bool		_AlwaysCheckForBorderless = false;

		/// <summary>
		/// ShowPrintQuality maps exactly this value to the Best radio and PRINT_QUALITY_NORMAL to
		/// the Normal radio; any other quality value checks the Other radio.
		/// </summary>
		private const short PRINT_QUALITY_HIGH = -4;
		private const short PRINT_QUALITY_NORMAL = -3;
		/// <summary>
		/// Compared against MediaTypeWrapper.MediaCode; applied by Initialize(psData) when photo
		/// defaults are on.
		/// </summary>
		private const uint MEDIA_TYPE_PHOTO = 3;
		#endregion Private Member Fields........................................

		#region Exposed Properties..............................................
		/// <summary>
		/// Pass-through to the data; throws NullReferenceException if called before
		/// _PrintSettingData is assigned.
		/// </summary>
		public IntPtr GethDevmode()
		{
			return _PrintSettingData.GethDevmode();
		}

		public void SethDevmode(IntPtr devmode)
		{
			_PrintSettingData.SethDevmode(devmode);
		}

		[Localizable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BorderlessCheckBoxChecked
		{
			get
			{
				return _BorderlessSizesCheckbox.Checked;
			}
			// Ignored while the checkbox is hidden. A real change raises CheckedChanged, which
			// refills the paper-size list for the new borderless filter.
			set
			{
				if (_BorderlessSizesCheckbox.Visible)
				{
					_BorderlessSizesCheckbox.Checked = value;
				}
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool PaperSizeOnPerPrinterBasis
		{
			get
			{
				return _PrintSettingData.PaperSizeOnPerPrinterBasis;
			}
			set
			{
				_PrintSettingData.PaperSizeOnPerPrinterBasis = value;
			}
		}

		[Description("Specifies whether or not to initialize the control on load")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool DoCallInitialize
		{
			get
			{
				return _DoCallInitialize;
			}
			set
			{
				_DoCallInitialize = value;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ValidPrinterSelected
		{
			get
			{
				return _PrintSettingData.ValidPrinterSelected;
			}
		}

		[Localizable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

		/// <summary>
		/// Set as the up-down maximum in the constructor; ShowNumberCopies clamps to it, so a
		/// stored count of 150 displays as 99.
		/// </summary>
		internal const int NUM_COPIES_MAX = 99;

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static PaperSizeWrapper NoPrinterInstalledPaperSize
		{
			// Static, so it can be read before any instance has created its settings data.
			get
			{
				return PrintSettingData._NoPaperSizeAvailable;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PrintDocument PrintDocument
		{
			get
			{
				return _PrintSettingData.PrintDocument;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PaperSizeWrapperCollection PaperSizes
		{
			get
			{
				return _PrintSettingData.PaperSizes;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RectangleF SelectedPageBounds
		{
			get
			{
				// Recomputed from the current PrintDocument on every read, so it follows later
				// paper and orientation changes.
				return Win32Print.GetPagePrintableArea(_PrintSettingData.PrintDocument);
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PointF SelectedPhysicalOffsets
		{
			get
			{
				return Win32Print.GetPagePhysicalOffsets(_PrintSettingData.PrintDocument);
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Win32GDI.HPDJ_PDMVALUE_PAGEMODE PageMode
		{
			get
			{
				return _PrintSettingData.PageMode;
			}
			// Copies every control value into the data before changing the mode, then redraws all
			// controls from the data, so the controls show whatever the data holds after the
			// change.
			set
			{
				// save the data we have already set
				UpdateDataToSettings();

				_PrintSettingData.PageMode = value;

				UpdateDataToUI(false);
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsMirrored
		{
			get
			{
				return _PrintSettingData.IsMirrored;
			}
			set
			{
				// save the data we have already set
				UpdateDataToSettings();

				_PrintSettingData.IsMirrored = value;

				UpdateDataToUI(false);
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoDuplex
		{
			get
			{
				// Both accessors throw ArgumentException when the current printer lacks Marconi
				// support; callers must be prepared for that before reading or writing.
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
					// save the data we have already set
					UpdateDataToSettings();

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
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Duplex DuplexPrinting
		{
			get
			{
				return _PrintSettingData.PrintDocument.PrinterSettings.Duplex;
			}
			// Writes straight to PrinterSettings and, unlike PageMode, does not first copy the
			// control values into the data.
			set
			{
				_PrintSettingData.PrintDocument.PrinterSettings.Duplex = value;
				UpdateDataToUI(false);
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public uint SelectedMediaType
		{
			get
			{
				return _PrintSettingData.SelectedMediaType;
			}
			set
			{
				_PrintSettingData.SelectedMediaType = value;
				
				// Initialize(psData) sets this property while _IsInitializing is true; it redraws
				// everything itself with UpdateDataToUI(true) afterwards, so the refresh is
				// skipped here.
				if (_IsInitializing)
				{
					return;
				}
				UpdateDataToUI(false);
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedMediaTypeName
		{
			get
			{
				return _PrintSettingData.SelectedMediaTypeName;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedPaperTrayName
		{
			get
			{
				// Dereferences the selected tray; ShowSelectedPaperSource allows that tray to be
				// null, in which case this throws NullReferenceException.
				return _PrintSettingData.SelectedPaperTray.SourceName;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PaperSource SelectedPaperTray
		{
			get
			{
				return _PrintSettingData.SelectedPaperTray;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Win32GDI.DMRES SelectedPrintQuality
		{
			get
			{
				return (Win32GDI.DMRES)_PrintSettingData.PrintQuality;
			}
			set
			{
				// The DMRES value is cast to short and stored as the raw quality, so
				// ShowPrintQuality checks Other for any value other than the two known constants.
				this.SetPrintQualityData((short)value);
				this.UpdateDataToUI(false);
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedPrintQualityName
		{
			get
			{
				return _PrintSettingData.SelectedPrintQuality;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedPrinterName
		{
			get
			{
				// Read from the combo rather than the data; null when nothing is selected.
				return (string)_PrinterCombo.SelectedItem;
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Win32GDI.dmOrient SelectedOrientation
		{
			get
			{
				if(_PrintSettingData.IsLandscape)
					return Win32GDI.dmOrient.DMORIENT_LANDSCAPE;
				else
					return Win32GDI.dmOrient.DMORIENT_PORTRAIT;
			}
			set
			{
				// Any value other than landscape, including unknown enum values, is stored as
				// portrait.
				_PrintSettingData.IsLandscape = (value == Win32GDI.dmOrient.DMORIENT_LANDSCAPE ? true : false); 
				this.UpdateDataToUI(false);
			}
		}

		public bool CopyOptionsVisible
		{
			get
			{
				return _NumberCopiesUpDown.Visible;
			}
			// Shows or hides the label and up-down together; the getter reports only the up-down.
			set
			{
				_NumberCopiesLabel.Visible = value;
				_NumberCopiesUpDown.Visible = value;
			}
		}

		public bool OrientationOptionsVisible
		{
			get
			{
				return _OrientationGroup.Visible;
			}
			set
			{
				_OrientationGroup.Visible = value;
			}
		}

		public bool PrintQualityOptionsVisible
		{
			get
			{
				return _PrintQualityGroup.Visible;
			}
			set
			{
				_PrintQualityGroup.Visible = value;
			}
		}
		#endregion Exposed Properties...........................................

		#region Constructor and Destructor......................................
		/// <summary>
		/// The borderless checkbox starts disabled until SetupBorderlessCheckbox finds borderless
		/// sizes. The radios are given their group boxes as parents so each group's buttons check
		/// exclusively of one another, and the copy maximum is applied after the designer code.
		/// </summary>
		public PrintUIBaseControl()
		{
			InitializeComponent();

			_BorderlessSizesCheckbox.Enabled = false;

			_PortraitRadioButton.Parent = this._OrientationGroup;
			_LandscapeRadioButton.Parent = this._OrientationGroup;

			_BestQualityRadio.Parent = this._PrintQualityGroup;
			_NormalQualityRadio.Parent = this._PrintQualityGroup;
			_OtherQualityRadio.Parent = this._PrintQualityGroup;

			_NumberCopiesUpDown.Maximum = NUM_COPIES_MAX;
		}
		#endregion Constructor and Destructor...................................

		#region Component Designer Generated Functions..........................
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintUIBaseControl));
			this._PrinterName = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PrinterCombo = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._PaperSizeLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PaperTypeLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PropertiesButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._PaperSizeCombo = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._PaperTypeCombo = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._OrientationGroup = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._PortraitRadioButton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._LandscapeRadioButton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._NumberCopiesUpDown = new ValidatingNumericUpDown();
			this._NumberCopiesLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PrinterGroupBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._PrinterLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PaperSettingsGroupBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._PaperSettingsLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._FeaturesGroupBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._FeaturesLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PrintQualityGroup = new IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox();
			this._NormalQualityRadio = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._BestQualityRadio = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._OtherQualityRadio = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._BorderlessSizesCheckbox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			this._PaperTrayLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PaperTrayCombo = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._OrientationGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._NumberCopiesUpDown)).BeginInit();
			this._PrintQualityGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// _PrinterName
			// 
			this._PrinterName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PrinterName.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterName.Font")));
			this._PrinterName.Image = null;
			this._PrinterName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PrinterName.ImeMode")));
			this._PrinterName.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterName.Location")));
			this._PrinterName.Name = "_PrinterName";
			this._PrinterName.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterName.Size")));
			this._PrinterName.TabIndex = 2;
			this._PrinterName.Text = resources.GetString("_PrinterName.Text");
			// 
			// _PrinterCombo
			// 
			this._PrinterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._PrinterCombo.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterCombo.Font")));
			this._PrinterCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PrinterCombo.ImeMode")));
			this._PrinterCombo.ItemHeight = ((int)(resources.GetObject("_PrinterCombo.ItemHeight")));
			this._PrinterCombo.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterCombo.Location")));
			this._PrinterCombo.Name = "_PrinterCombo";
			this._PrinterCombo.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterCombo.Size")));
			this._PrinterCombo.TabIndex = 3;
			this._PrinterCombo.Text = resources.GetString("_PrinterCombo.Text");
			this._PrinterCombo.SelectedIndexChanged += new System.EventHandler(this._PrinterCombo_SelectedIndexChanged);
			// 
			// _PaperSizeLabel
			// 
			this._PaperSizeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PaperSizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PaperSizeLabel.Font")));
			this._PaperSizeLabel.Image = null;
			this._PaperSizeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PaperSizeLabel.ImeMode")));
			this._PaperSizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSizeLabel.Location")));
			this._PaperSizeLabel.Name = "_PaperSizeLabel";
			this._PaperSizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSizeLabel.Size")));
			this._PaperSizeLabel.TabIndex = 7;
			this._PaperSizeLabel.Text = resources.GetString("_PaperSizeLabel.Text");
			// 
			// _PaperTypeLabel
			// 
			this._PaperTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PaperTypeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PaperTypeLabel.Font")));
			this._PaperTypeLabel.Image = null;
			this._PaperTypeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PaperTypeLabel.ImeMode")));
			this._PaperTypeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperTypeLabel.Location")));
			this._PaperTypeLabel.Name = "_PaperTypeLabel";
			this._PaperTypeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PaperTypeLabel.Size")));
			this._PaperTypeLabel.TabIndex = 10;
			this._PaperTypeLabel.Text = resources.GetString("_PaperTypeLabel.Text");
			// 
			// _PropertiesButton
			// 
			this._PropertiesButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
			this._PropertiesButton.Font = ((System.Drawing.Font)(resources.GetObject("_PropertiesButton.Font")));
			this._PropertiesButton.Image = null;
			this._PropertiesButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PropertiesButton.ImeMode")));
			this._PropertiesButton.Location = ((System.Drawing.Point)(resources.GetObject("_PropertiesButton.Location")));
			this._PropertiesButton.Name = "_PropertiesButton";
			this._PropertiesButton.Size = ((System.Drawing.Size)(resources.GetObject("_PropertiesButton.Size")));
			this._PropertiesButton.TabIndex = 4;
			this._PropertiesButton.Text = resources.GetString("_PropertiesButton.Text");
			this._PropertiesButton.Click += new System.EventHandler(this._PropertiesButton_Click);
			// 
			// _PaperSizeCombo
			// 
			this._PaperSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._PaperSizeCombo.Font = ((System.Drawing.Font)(resources.GetObject("_PaperSizeCombo.Font")));
			this._PaperSizeCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PaperSizeCombo.ImeMode")));
			this._PaperSizeCombo.ItemHeight = ((int)(resources.GetObject("_PaperSizeCombo.ItemHeight")));
			this._PaperSizeCombo.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSizeCombo.Location")));
			this._PaperSizeCombo.Name = "_PaperSizeCombo";
			this._PaperSizeCombo.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSizeCombo.Size")));
			this._PaperSizeCombo.TabIndex = 8;
			this._PaperSizeCombo.Text = resources.GetString("_PaperSizeCombo.Text");
			this._PaperSizeCombo.SelectedIndexChanged += new System.EventHandler(this._PaperSizeCombo_SelectedIndexChanged);
			// 
			// _PaperTypeCombo
			// 
			this._PaperTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._PaperTypeCombo.Font = ((System.Drawing.Font)(resources.GetObject("_PaperTypeCombo.Font")));
			this._PaperTypeCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PaperTypeCombo.ImeMode")));
			this._PaperTypeCombo.ItemHeight = ((int)(resources.GetObject("_PaperTypeCombo.ItemHeight")));
			this._PaperTypeCombo.Location = ((System.Drawing.Point)(resources.GetObject("_PaperTypeCombo.Location")));
			this._PaperTypeCombo.Name = "_PaperTypeCombo";
			this._PaperTypeCombo.Size = ((System.Drawing.Size)(resources.GetObject("_PaperTypeCombo.Size")));
			this._PaperTypeCombo.TabIndex = 11;
			this._PaperTypeCombo.Text = resources.GetString("_PaperTypeCombo.Text");
			this._PaperTypeCombo.SelectedIndexChanged += new System.EventHandler(this._PaperTypeCombo_SelectedIndexChanged);
			// 
			// _OrientationGroup
			// 
			this._OrientationGroup.Controls.Add(this._PortraitRadioButton);
			this._OrientationGroup.Controls.Add(this._LandscapeRadioButton);
			this._OrientationGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._OrientationGroup.Font = ((System.Drawing.Font)(resources.GetObject("_OrientationGroup.Font")));
			this._OrientationGroup.Location = ((System.Drawing.Point)(resources.GetObject("_OrientationGroup.Location")));
			this._OrientationGroup.Name = "_OrientationGroup";
			this._OrientationGroup.Size = ((System.Drawing.Size)(resources.GetObject("_OrientationGroup.Size")));
			this._OrientationGroup.TabIndex = 16;
			this._OrientationGroup.TabStop = false;
			this._OrientationGroup.Text = resources.GetString("_OrientationGroup.Text");
			// 
			// _PortraitRadioButton
			// 
			this._PortraitRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PortraitRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("_PortraitRadioButton.Font")));
			this._PortraitRadioButton.Image = null;
			this._PortraitRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PortraitRadioButton.ImeMode")));
			this._PortraitRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("_PortraitRadioButton.Location")));
			this._PortraitRadioButton.Name = "_PortraitRadioButton";
			this._PortraitRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("_PortraitRadioButton.Size")));
			this._PortraitRadioButton.TabIndex = 0;
			this._PortraitRadioButton.Text = resources.GetString("_PortraitRadioButton.Text");
			this._PortraitRadioButton.CheckedChanged += new System.EventHandler(this._PortraitRadioButton_CheckedChanged);
			// 
			// _LandscapeRadioButton
			// 
			this._LandscapeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._LandscapeRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("_LandscapeRadioButton.Font")));
			this._LandscapeRadioButton.Image = null;
			this._LandscapeRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_LandscapeRadioButton.ImeMode")));
			this._LandscapeRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("_LandscapeRadioButton.Location")));
			this._LandscapeRadioButton.Name = "_LandscapeRadioButton";
			this._LandscapeRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("_LandscapeRadioButton.Size")));
			this._LandscapeRadioButton.TabIndex = 1;
			this._LandscapeRadioButton.Text = resources.GetString("_LandscapeRadioButton.Text");
			this._LandscapeRadioButton.CheckedChanged += new System.EventHandler(this._LandscapeRadioButton_CheckedChanged);
			// 
			// _NumberCopiesUpDown
			// 
			this._NumberCopiesUpDown.Font = ((System.Drawing.Font)(resources.GetObject("_NumberCopiesUpDown.Font")));
			this._NumberCopiesUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumberCopiesUpDown.ImeMode")));
			this._NumberCopiesUpDown.Location = ((System.Drawing.Point)(resources.GetObject("_NumberCopiesUpDown.Location")));
			this._NumberCopiesUpDown.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this._NumberCopiesUpDown.Name = "_NumberCopiesUpDown";
			this._NumberCopiesUpDown.Size = ((System.Drawing.Size)(resources.GetObject("_NumberCopiesUpDown.Size")));
			this._NumberCopiesUpDown.TabIndex = 18;
			this._NumberCopiesUpDown.ThousandsSeparator = ((bool)(resources.GetObject("_NumberCopiesUpDown.ThousandsSeparator")));
			this._NumberCopiesUpDown.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this._NumberCopiesUpDown.ValueChanged += new System.EventHandler(this._NumberCopiesUpDown_ValueChanged);
			// 
			// _NumberCopiesLabel
			// 
			this._NumberCopiesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._NumberCopiesLabel.Font = ((System.Drawing.Font)(resources.GetObject("_NumberCopiesLabel.Font")));
			this._NumberCopiesLabel.Image = null;
			this._NumberCopiesLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NumberCopiesLabel.ImeMode")));
			this._NumberCopiesLabel.Location = ((System.Drawing.Point)(resources.GetObject("_NumberCopiesLabel.Location")));
			this._NumberCopiesLabel.Name = "_NumberCopiesLabel";
			this._NumberCopiesLabel.Size = ((System.Drawing.Size)(resources.GetObject("_NumberCopiesLabel.Size")));
			this._NumberCopiesLabel.TabIndex = 19;
			this._NumberCopiesLabel.Text = resources.GetString("_NumberCopiesLabel.Text");
			// 
			// _PrinterGroupBox
			// 
			this._PrinterGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PrinterGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterGroupBox.Font")));
			this._PrinterGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterGroupBox.Location")));
			this._PrinterGroupBox.Name = "_PrinterGroupBox";
			this._PrinterGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterGroupBox.Size")));
			this._PrinterGroupBox.TabIndex = 1;
			this._PrinterGroupBox.TabStop = false;
			this._PrinterGroupBox.Text = resources.GetString("_PrinterGroupBox.Text");
			// 
			// _PrinterLabel
			// 
			this._PrinterLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PrinterLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterLabel.Font")));
			this._PrinterLabel.Image = null;
			this._PrinterLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PrinterLabel.ImeMode")));
			this._PrinterLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterLabel.Location")));
			this._PrinterLabel.Name = "_PrinterLabel";
			this._PrinterLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterLabel.Size")));
			this._PrinterLabel.TabIndex = 0;
			this._PrinterLabel.Text = resources.GetString("_PrinterLabel.Text");
			// 
			// _PaperSettingsGroupBox
			// 
			this._PaperSettingsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PaperSettingsGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("_PaperSettingsGroupBox.Font")));
			this._PaperSettingsGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSettingsGroupBox.Location")));
			this._PaperSettingsGroupBox.Name = "_PaperSettingsGroupBox";
			this._PaperSettingsGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSettingsGroupBox.Size")));
			this._PaperSettingsGroupBox.TabIndex = 6;
			this._PaperSettingsGroupBox.TabStop = false;
			this._PaperSettingsGroupBox.Text = resources.GetString("_PaperSettingsGroupBox.Text");
			// 
			// _PaperSettingsLabel
			// 
			this._PaperSettingsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PaperSettingsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PaperSettingsLabel.Font")));
			this._PaperSettingsLabel.Image = null;
			this._PaperSettingsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PaperSettingsLabel.ImeMode")));
			this._PaperSettingsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperSettingsLabel.Location")));
			this._PaperSettingsLabel.Name = "_PaperSettingsLabel";
			this._PaperSettingsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PaperSettingsLabel.Size")));
			this._PaperSettingsLabel.TabIndex = 5;
			this._PaperSettingsLabel.Text = resources.GetString("_PaperSettingsLabel.Text");
			// 
			// _FeaturesGroupBox
			// 
			this._FeaturesGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._FeaturesGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("_FeaturesGroupBox.Font")));
			this._FeaturesGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("_FeaturesGroupBox.Location")));
			this._FeaturesGroupBox.Name = "_FeaturesGroupBox";
			this._FeaturesGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("_FeaturesGroupBox.Size")));
			this._FeaturesGroupBox.TabIndex = 15;
			this._FeaturesGroupBox.TabStop = false;
			this._FeaturesGroupBox.Text = resources.GetString("_FeaturesGroupBox.Text");
			// 
			// _FeaturesLabel
			// 
			this._FeaturesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._FeaturesLabel.Font = ((System.Drawing.Font)(resources.GetObject("_FeaturesLabel.Font")));
			this._FeaturesLabel.Image = null;
			this._FeaturesLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_FeaturesLabel.ImeMode")));
			this._FeaturesLabel.Location = ((System.Drawing.Point)(resources.GetObject("_FeaturesLabel.Location")));
			this._FeaturesLabel.Name = "_FeaturesLabel";
			this._FeaturesLabel.Size = ((System.Drawing.Size)(resources.GetObject("_FeaturesLabel.Size")));
			this._FeaturesLabel.TabIndex = 14;
			this._FeaturesLabel.Text = resources.GetString("_FeaturesLabel.Text");
			// 
			// _PrintQualityGroup
			// 
			this._PrintQualityGroup.Controls.Add(this._NormalQualityRadio);
			this._PrintQualityGroup.Controls.Add(this._BestQualityRadio);
			this._PrintQualityGroup.Controls.Add(this._OtherQualityRadio);
			this._PrintQualityGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._PrintQualityGroup.Font = ((System.Drawing.Font)(resources.GetObject("_PrintQualityGroup.Font")));
			this._PrintQualityGroup.Location = ((System.Drawing.Point)(resources.GetObject("_PrintQualityGroup.Location")));
			this._PrintQualityGroup.Name = "_PrintQualityGroup";
			this._PrintQualityGroup.Size = ((System.Drawing.Size)(resources.GetObject("_PrintQualityGroup.Size")));
			this._PrintQualityGroup.TabIndex = 17;
			this._PrintQualityGroup.TabStop = false;
			this._PrintQualityGroup.Text = resources.GetString("_PrintQualityGroup.Text");
			// 
			// _NormalQualityRadio
			// 
			this._NormalQualityRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._NormalQualityRadio.Font = ((System.Drawing.Font)(resources.GetObject("_NormalQualityRadio.Font")));
			this._NormalQualityRadio.Image = null;
			this._NormalQualityRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_NormalQualityRadio.ImeMode")));
			this._NormalQualityRadio.Location = ((System.Drawing.Point)(resources.GetObject("_NormalQualityRadio.Location")));
			this._NormalQualityRadio.Name = "_NormalQualityRadio";
			this._NormalQualityRadio.Size = ((System.Drawing.Size)(resources.GetObject("_NormalQualityRadio.Size")));
			this._NormalQualityRadio.TabIndex = 1;
			this._NormalQualityRadio.Text = resources.GetString("_NormalQualityRadio.Text");
			this._NormalQualityRadio.CheckedChanged += new System.EventHandler(this._NormalQualityRadio_CheckedChanged);
			// 
			// _BestQualityRadio
			// 
			this._BestQualityRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._BestQualityRadio.Font = ((System.Drawing.Font)(resources.GetObject("_BestQualityRadio.Font")));
			this._BestQualityRadio.Image = null;
			this._BestQualityRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_BestQualityRadio.ImeMode")));
			this._BestQualityRadio.Location = ((System.Drawing.Point)(resources.GetObject("_BestQualityRadio.Location")));
			this._BestQualityRadio.Name = "_BestQualityRadio";
			this._BestQualityRadio.Size = ((System.Drawing.Size)(resources.GetObject("_BestQualityRadio.Size")));
			this._BestQualityRadio.TabIndex = 0;
			this._BestQualityRadio.Text = resources.GetString("_BestQualityRadio.Text");
			this._BestQualityRadio.CheckedChanged += new System.EventHandler(this._BestQualityRadio_CheckedChanged);
			// 
			// _OtherQualityRadio
			// 
			this._OtherQualityRadio.Enabled = false;
			this._OtherQualityRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._OtherQualityRadio.Font = ((System.Drawing.Font)(resources.GetObject("_OtherQualityRadio.Font")));
			this._OtherQualityRadio.Image = null;
			this._OtherQualityRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_OtherQualityRadio.ImeMode")));
			this._OtherQualityRadio.Location = ((System.Drawing.Point)(resources.GetObject("_OtherQualityRadio.Location")));
			this._OtherQualityRadio.Name = "_OtherQualityRadio";
			this._OtherQualityRadio.Size = ((System.Drawing.Size)(resources.GetObject("_OtherQualityRadio.Size")));
			this._OtherQualityRadio.TabIndex = 2;
			this._OtherQualityRadio.Text = resources.GetString("_OtherQualityRadio.Text");
			this._OtherQualityRadio.CheckedChanged += new System.EventHandler(this._OtherQualityRadio_CheckedChanged);
			// 
			// _BorderlessSizesCheckbox
			// 
			this._BorderlessSizesCheckbox.Font = ((System.Drawing.Font)(resources.GetObject("_BorderlessSizesCheckbox.Font")));
			this._BorderlessSizesCheckbox.Image = null;
			this._BorderlessSizesCheckbox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_BorderlessSizesCheckbox.ImeMode")));
			this._BorderlessSizesCheckbox.Location = ((System.Drawing.Point)(resources.GetObject("_BorderlessSizesCheckbox.Location")));
			this._BorderlessSizesCheckbox.Name = "_BorderlessSizesCheckbox";
			this._BorderlessSizesCheckbox.Size = ((System.Drawing.Size)(resources.GetObject("_BorderlessSizesCheckbox.Size")));
			this._BorderlessSizesCheckbox.TabIndex = 9;
			this._BorderlessSizesCheckbox.Text = resources.GetString("_BorderlessSizesCheckbox.Text");
			this._BorderlessSizesCheckbox.CheckedChanged += new System.EventHandler(this._BorderlessSizesCheckbox_CheckedChanged);
			// 
			// _PaperTrayLabel
			// 
			this._PaperTrayLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PaperTrayLabel.Font")));
			this._PaperTrayLabel.Image = null;
			this._PaperTrayLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PaperTrayLabel.Location")));
			this._PaperTrayLabel.Name = "_PaperTrayLabel";
			this._PaperTrayLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PaperTrayLabel.Size")));
			this._PaperTrayLabel.TabIndex = 12;
			this._PaperTrayLabel.Text = resources.GetString("_PaperTrayLabel.Text");
			// 
			// _PaperTrayCombo
			// 
			this._PaperTrayCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._PaperTrayCombo.Font = ((System.Drawing.Font)(resources.GetObject("_PaperTrayCombo.Font")));
			this._PaperTrayCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PaperTrayCombo.ImeMode")));
			this._PaperTrayCombo.ItemHeight = ((int)(resources.GetObject("_PaperTrayCombo.ItemHeight")));
			this._PaperTrayCombo.Location = ((System.Drawing.Point)(resources.GetObject("_PaperTrayCombo.Location")));
			this._PaperTrayCombo.Name = "_PaperTrayCombo";
			this._PaperTrayCombo.Size = ((System.Drawing.Size)(resources.GetObject("_PaperTrayCombo.Size")));
			this._PaperTrayCombo.TabIndex = 13;
			this._PaperTrayCombo.Text = resources.GetString("_PaperTrayCombo.Text");
			this._PaperTrayCombo.SelectedIndexChanged += new System.EventHandler(this._PaperTrayCombo_SelectedIndexChanged);
			// 
			// PrintUIBaseControl
			// 
			this.Controls.Add(this._PaperTrayCombo);
			this.Controls.Add(this._PaperTrayLabel);
			this.Controls.Add(this._BorderlessSizesCheckbox);
			this.Controls.Add(this._PrintQualityGroup);
			this.Controls.Add(this._FeaturesGroupBox);
			this.Controls.Add(this._FeaturesLabel);
			this.Controls.Add(this._PrinterGroupBox);
			this.Controls.Add(this._NumberCopiesLabel);
			this.Controls.Add(this._NumberCopiesUpDown);
			this.Controls.Add(this._OrientationGroup);
			this.Controls.Add(this._PaperTypeCombo);
			this.Controls.Add(this._PaperSizeCombo);
			this.Controls.Add(this._PropertiesButton);
			this.Controls.Add(this._PaperTypeLabel);
			this.Controls.Add(this._PaperSizeLabel);
			this.Controls.Add(this._PrinterCombo);
			this.Controls.Add(this._PrinterName);
			this.Controls.Add(this._PrinterLabel);
			this.Controls.Add(this._PaperSettingsGroupBox);
			this.Controls.Add(this._PaperSettingsLabel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PrintUIBaseControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this._OrientationGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._NumberCopiesUpDown)).EndInit();
			this._PrintQualityGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
		#endregion Component Designer Generated functions.......................

		#region Component Designer Generated Variables..........................
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PrinterName;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _PrinterCombo;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PaperSizeLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PaperTypeLabel;
		protected IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _PropertiesButton;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _OrientationGroup;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _NumberCopiesLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _PaperSizeCombo;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _PaperTypeCombo;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _PortraitRadioButton;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _LandscapeRadioButton;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PrinterLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PaperSettingsLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _PrinterGroupBox;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _PaperSettingsGroupBox;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _FeaturesGroupBox;
		protected ValidatingNumericUpDown _NumberCopiesUpDown;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _FeaturesLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.GroupBox _PrintQualityGroup;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _BestQualityRadio;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _NormalQualityRadio;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _OtherQualityRadio;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox _BorderlessSizesCheckbox;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PaperTrayLabel;
		protected IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _PaperTrayCombo;
		#endregion Component Designer Generated Variables.......................

		#region Exposed Public Methods..........................................
		/// <summary>
		/// Returns at once: the settings object is built on a thread-pool thread by the delegate's
		/// BeginInvoke, and PrintSettingsInstanciatedCallback finishes initialization there.
		/// </summary>
		public void Initialize()
		{
			EnableUI(false);

			// Kick off the background thread.
			MethodInvoker methodInvoker = new MethodInvoker(InstanciatePrintSettings);
			methodInvoker.BeginInvoke(new AsyncCallback(PrintSettingsInstanciatedCallback), null);
		}

		/// <summary>
		/// Callable from any thread. Off the UI thread it re-posts itself with BeginInvoke and
		/// returns before the controls are populated.
		/// </summary>
		public virtual void Initialize(PrintSettingData psData)
		{
			// Retrieve the current control word.
			uint controlWord = CRTWrapper.GetFPUExceptionControlWord();	

			try 
			{
				if (!InvokeRequired)
				{
					// we are starting to initialize...
					_IsInitializing = true;

					_TraceOptionSwitch = PrintServiceTracing.GetTrace();
					_PrintSettingData = psData;

					_Initialized = true;

					// With invalid printer settings no lists are filled and no data events are
					// subscribed, so later data changes are not forwarded by this control.
					if (!Win32Print.IsPrinterSettingsValid(_PrintSettingData.PrintDocument.PrinterSettings))
					{
						this.EnableUI(false);
					}
					else
					{
						// Setting the combo selection raises SelectedIndexChanged; that handler
						// stores the printer name and sets paper-type visibility, then returns
						// early because _IsInitializing is true.
						this.PopulatePrinterCombo(PrintSettingData.InstalledPrinters,
							_PrintSettingData.SelectedPrinterName);
						// Stores the name again directly, which covers the case where the combo
						// selection did not change and so raised no event.
						this.SetSelectedPrinterData(_PrintSettingData.SelectedPrinterName);

						if (this._UsePhotoDefaults)
						{
							// Quality is written straight to the data, while media type goes
							// through the property, whose UI refresh is skipped during
							// initialization.
							_PrintSettingData.PrintQuality = PRINT_QUALITY_HIGH;
							this.SelectedMediaType = MEDIA_TYPE_PHOTO;
						}

						// Passing true refills the paper, media and tray lists for the chosen
						// printer before the current values are selected in them.
						this.UpdateDataToUI(true);
						this.SetupBorderlessCheckbox();

						// Each call of Initialize(psData) with valid settings attaches another set
						// of these six handlers to the data object.
						_PrintSettingData.PrinterChanged += 
							new PrintSettingData.PrinterChangedEventHandler(
							SelectedPrinterChanged);
						_PrintSettingData.PaperSizeChanged += 
							new PrintSettingData.PaperSizeChangedEventHandler(
							SelectedPaperSizeChanged);
						_PrintSettingData.OrientationChanged += 
							new PrintSettingData.OrientationChangedEventHandler(
							OrientationChangedHandler);
						_PrintSettingData.PaperTrayChanged += 
							new PrintSettingData.PaperTrayChangedEventHandler(
							SelectedPaperTrayChanged);
						_PrintSettingData.MediaTypeChanged += 
							new EventHandler(SelectedMediaTypeChanged);
						_PrintSettingData.PrintQualityChanged += 
							new EventHandler(SelectedPrintQualityChanged);
					}

					// done initiliazing...
					_IsInitializing = false;

					this.EnableUI(true);

					// Raised on the UI thread once the controls are filled and enabled.
					OnUIReady(EventArgs.Empty);
				}
				else
				{
					BeginInvoke(new InitializeDelgate(Initialize), new object[] { psData });
				}
			}
			finally
			{
				CRTWrapper.SetFPUExceptionControlWord(controlWord);
			}
		}

		/// <summary>
		/// Matches the friendly name exactly; an unknown name throws ArgumentOutOfRangeException.
		/// Changing the index raises the combo handler, which stores the printer and refills the
		/// lists.
		/// </summary>
		public void SetSelectedPrinter(string printerName)
		{
			int itemIndex = _PrinterCombo.FindStringExact(printerName);
			if (itemIndex == -1)
			{
				throw new ArgumentOutOfRangeException("printerName", printerName, "Not a valid printer friendly name");
			}
			_PrinterCombo.SelectedIndex = itemIndex;
		}

		public void DefaultQualityAndMedia()
		{
			_PrintSettingData.DefaultMediaAndQualitySettings();
			this.UpdateDataToUI(false);
		}

		/// <summary>
		/// The size is first converted from the caller's unit into Display units. This does not set
		/// _IsUpdatingToUI, so selection changes made while refilling reach the paper-size handler
		/// and are written to the data.
		/// </summary>
		public void PaperSizeFilter(Size paperSize, PrinterUnit dimensionUnit)
		{
			_PrintSettingData.SetPaperSizeFilter(
				PrinterUnitConvert.Convert(paperSize, dimensionUnit, PrinterUnit.Display));
			this.PopulatePaperSizesForPrinter(_PrintSettingData.PaperSizes);
			this.ShowSelectedPaperSize(_PrintSettingData.SelectedPaperSize.PaperName);
			this.SetupBorderlessCheckbox();
		}

		public void ResetPaperSizeFilter()
		{
			// Reuses PaperSizeFilter with a 0×0 size; SetupBorderlessCheckbox then runs a second
			// time before a full UpdateDataToUI.
			this.PaperSizeFilter(new Size(0, 0), PrinterUnit.Display);
			this.SetupBorderlessCheckbox();
			this.UpdateDataToUI(false);
		}

		public void AllowablePaperSizes(AllowableSize[] paperSizes)
		{
			_PrintSettingData.SetAllowablePaperSizes(paperSizes);
			this.PopulatePaperSizesForPrinter(_PrintSettingData.PaperSizes);
			this.ShowSelectedPaperSize(_PrintSettingData.SelectedPaperSize.PaperName);
			this.SetupBorderlessCheckbox();
		}

		public void ResetAllowablePaperSizes()
		{
			// Passes null through AllowablePaperSizes, then redraws every control from the data.
			this.AllowablePaperSizes(null);
			this.SetupBorderlessCheckbox();
			this.UpdateDataToUI(false);
		}

		public void ClearPaperSizeCache()
		{
			_PrintSettingData.ClearPaperSizeCache();
		}
		#endregion Exposed Public Methods.......................................

		#region Private/Protected Functions.....................................
		private delegate void InitializeDelgate(PrintSettingData psData);

		/// <summary>
		/// Lists must be refilled before the Show methods run, because those find their items by
		/// name or code in the current lists. Media types are filled and shown only for Marconi
		/// printers, whose paper-type combo is the visible one.
		/// </summary>
		protected void UpdateDataToUI(bool didSelectedPrinterChange)
		{
			// stop the callbacks from updating the data
			_IsUpdatingToUI = true;

			if (didSelectedPrinterChange)
			{
				this.PopulatePaperSizesForPrinter(_PrintSettingData.PaperSizes);
				if (_PrintSettingData.DoesPrinterSupportMarconi)
				{
					this.PopulateMediaTypesForPrinter(_PrintSettingData.MediaTypes);
				}
				this.PopulatePaperSourcesForPrinter(_PrintSettingData.PaperSources);
			}

			if (_PrintSettingData.DoesPrinterSupportMarconi)
			{
				this.ShowSelectedMediaType(_PrintSettingData.SelectedMediaType);
			}
			this.ShowSelectedPaperSize(_PrintSettingData.SelectedPaperSize.PaperName);
			this.ShowSelectedPaperSource(_PrintSettingData.SelectedPaperTray);
			this.ShowOrientation(_PrintSettingData.IsLandscape);
			this.ShowPrintQuality(_PrintSettingData.PrintQuality);
			this.ShowNumberCopies(_PrintSettingData.Copies);

			// we are finished updating, so let the callbacks work
			_IsUpdatingToUI = false;
		}

		/// <summary>
		/// Copies every control into the data. When the Other quality radio is checked the stored
		/// quality is left unchanged, and null tray or size selections are ignored by their
		/// setters.
		/// </summary>
		protected void UpdateDataToSettings()
		{
			SetNumberCopiesData((short)_NumberCopiesUpDown.Value);
			if (_PrintSettingData.DoesPrinterSupportMarconi)
			{
				SetSelectedMediaTypeData((MediaTypeWrapper)_PaperTypeCombo.SelectedItem);
			}

			if(_BestQualityRadio.Checked)
			{
				SetPrintQualityData(PRINT_QUALITY_HIGH);
			}
			else if(_NormalQualityRadio.Checked)
			{
				SetPrintQualityData(PRINT_QUALITY_NORMAL);
			}

			if(_PortraitRadioButton.Checked)
			{
				SetLandscapeData(false);
			}
			else if(_LandscapeRadioButton.Checked)
			{
				SetLandscapeData(true);
			}

			SetSelectedPaperTrayData((PaperTrayWrapper)_PaperTrayCombo.SelectedItem);
			SetSelectedPaperSizeData((PaperSizeWrapper)_PaperSizeCombo.SelectedItem);
		}

		/// <summary>
		/// Sets the list of paper trays for the printer into the combobox for choosing paper tray.
		/// </summary>
		/// <param name="paperSources">The list of printer paper sources.</param>
		protected void PopulatePaperSourcesForPrinter(PrinterSettings.PaperSourceCollection paperSources)
		{
			// Each PaperSource is wrapped for display. With zero or one tray there is nothing to
			// choose, so the combo is disabled.
			_PaperTrayCombo.Items.Clear();
			for (int i=0; i<paperSources.Count; i++)
			{
				_PaperTrayCombo.Items.Add(new PaperTrayWrapper(paperSources[i]));
			}
			SetComboBoxDropDownWidth(_PaperTrayCombo);

			if (_PaperTrayCombo.Items.Count <= 1)
			{
				_PaperTrayCombo.Enabled = false;
			}
			else
			{
				_PaperTrayCombo.Enabled = true;
			}
		}

		/// <summary>
		/// Sets the list of media types available for current printer into the list of types
		/// the user may select from.
		/// </summary>
		/// <param name="mediaTypes"></param>
		protected void PopulateMediaTypesForPrinter(MediaTypeCollection mediaTypes)
		{
			// clear out any old values
			this._PaperTypeCombo.Items.Clear();
			
			// The collection already holds wrappers, so items are added as is; zero or one entry
			// disables the combo.
			for (int i=0; i<mediaTypes.Count; i++)
			{
				MediaTypeWrapper mediaWrapper = mediaTypes[i];
				this._PaperTypeCombo.Items.Add(mediaWrapper);
			}
			SetComboBoxDropDownWidth(_PaperTypeCombo);

			if (_PaperTypeCombo.Items.Count <= 1)
			{
				this._PaperTypeCombo.Enabled = false;
			}
			else
			{
				this._PaperTypeCombo.Enabled = true;
			}
		}

		/// <summary>
		/// Sets the list of printers available on the current computer into the 
		/// combobox for choosing printer.
		/// </summary>
		/// <param name="installedPrinters">Installed printers.</param>
		/// <param name="selectedPrinterName">Name of printer we want to select after populating UI.</param>
		protected void PopulatePrinterCombo(PrinterSettings.StringCollection installedPrinters,
			string selectedPrinterName)
		{
			// The selection is applied after the fill, which raises the printer combo's
			// SelectedIndexChanged handler.
			_PrinterCombo.Items.Clear();
			for (int i=0; i<installedPrinters.Count; i++)
			{
				string printerName = installedPrinters[i];
				_PrinterCombo.Items.Add(printerName);
			}

			_PrinterCombo.SelectedItem = selectedPrinterName;
			SetComboBoxDropDownWidth(_PrinterCombo);

			if (_PrinterCombo.Items.Count <= 1)
			{
				this._PrinterCombo.Enabled = false;
			}
			else
			{
				this._PrinterCombo.Enabled = true;
			}
		}

		/// <summary>
		/// Populates the ComboBox with the paper sizes the 
		/// selected printer can print on.
		/// </summary>
		/// <param name="paperSizes">Selected printer paper sizes.</param>
		protected void PopulatePaperSizesForPrinter(PaperSizeWrapperCollection paperSizes)
		{
			// get rid of all the items already in the combobox
			this._PaperSizeCombo.Items.Clear();

			for (int i=0; i<paperSizes.Count; i++)
			{
				PaperSizeWrapper paperWrapper = paperSizes[i];
				this._PaperSizeCombo.Items.Add(paperWrapper);
			}
			SetComboBoxDropDownWidth(_PaperSizeCombo);

			// One or no paper size disables the combo; EnableUI(true) later re-enables every combo
			// regardless of this.
			if (this._PaperSizeCombo.Items.Count <= 1)
			{
				this._PaperSizeCombo.Enabled = false;
			}
			else
			{
				this._PaperSizeCombo.Enabled = true;
			}
		}

		/// <summary>
		/// Widens the drop-down to fit the longest item text. Example: widest item 180.6 pixels and
		/// 12 items with MaxDropDownItems 8 gives 180 plus the system vertical scroll bar width; an
		/// empty list leaves DropDownWidth unchanged.
		/// </summary>
		private void SetComboBoxDropDownWidth(IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox comboBox)
		{
			Graphics g = comboBox.CreateGraphics();
			float maxWidth = 0.0F;
			{
				SizeF sizeF;
				for (int i = 0; i < comboBox.Items.Count; i++)
				{
					sizeF = g.MeasureString(comboBox.Items[i].ToString(), comboBox.Font);
					if (sizeF.Width > maxWidth)
					{
						maxWidth = sizeF.Width;
					}
				}
			}
			if (maxWidth > 0)
			{
				int scrollBarWidth = 0;
				if (comboBox.Items.Count > comboBox.MaxDropDownItems)
				{
					scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
				}
				comboBox.DropDownWidth = (int)maxWidth + scrollBarWidth;
			}
		}

		/// <summary>
		/// Select a particular paper tray in the paper tray combobox based on
		/// the passed-in 'paperSource'.  If the passed-in 'paperSource' is not
		/// found, the currently selected item of the combo list is stored.
		/// </summary>
		/// <param name="paperSource">Paper tray we want to select.</param>
		private void ShowSelectedPaperSource(PaperSource paperSource)
		{
			// A null tray clears the selection.
			if (paperSource == null)
			{
				_PaperTrayCombo.SelectedIndex = -1;
				return;
			}

			// Matches the tray's SourceName against the wrappers' display text.
			int itemIndex = _PaperTrayCombo.FindStringExact(paperSource.SourceName);

			// if the index is -1 that means the current printer does not
			// support this paper tray
			if (itemIndex != -1)
			{
				_PaperTrayCombo.SelectedIndex = itemIndex;
			}
			else
			{
				// When the tray is not offered, the combo's current selection is written back to
				// the data; after a refill that selection may be none, and the setter then ignores
				// the null.
				if (_PaperTrayCombo.Items.Count > 0)
				{
					this.SetSelectedPaperTrayData((PaperTrayWrapper)_PaperTrayCombo.SelectedItem);
				}
			}
		}

		/// <summary>
		/// Mirrors ShowSelectedPaperSource: null clears the selection, an exact name match selects,
		/// and a miss writes the combo's current selection, if any, back to the data.
		/// </summary>
		private void ShowSelectedPaperSize(string paperSizeName)
		{
			if (paperSizeName == null)
			{
				_PaperSizeCombo.SelectedIndex = -1;
				return;
			}

			int itemIndex = _PaperSizeCombo.FindStringExact(paperSizeName);

			if (itemIndex != -1)
			{
				_PaperSizeCombo.SelectedIndex = itemIndex;
			}
			else
			{
				if (_PaperSizeCombo.Items.Count > 0)
				{
					this.SetSelectedPaperSizeData((PaperSizeWrapper)_PaperSizeCombo.SelectedItem);
				}
			}
		}

		/// <summary>
		/// Linear search by media code. On a miss the first entry is selected and its code stored
		/// in the data; with an empty list, setting index 0 throws ArgumentOutOfRangeException.
		/// </summary>
		private void ShowSelectedMediaType(uint mediaTypeCode)
		{
			for (int i=0; i<_PaperTypeCombo.Items.Count; i++)
			{
				MediaTypeWrapper mediaTypeWrapper = (MediaTypeWrapper)_PaperTypeCombo.Items[i];
				if (mediaTypeWrapper.MediaCode == mediaTypeCode)
				{
					_PaperTypeCombo.SelectedItem = mediaTypeWrapper;
					return;
				}
			}

			// if we did not find the media type, we select first one in list
			_PaperTypeCombo.SelectedIndex = 0;
			this._PrintSettingData.SelectedMediaType = 
				((MediaTypeWrapper)_PaperTypeCombo.SelectedItem).MediaCode;
		}

		private void ShowOrientation(bool isLandscape)
		{
			// Orientation is only settable for printers not supporting Marconi
			// mode (for Marconi printers the printer driver should be set for orientation.
			// If this is a marcon printer, _LandscapeRadioButton.Visible and Portrait.Visible
			// is expected to be false
			if (_LandscapeRadioButton.Visible && _PortraitRadioButton.Visible)
			{
				if (isLandscape)
				{
					_LandscapeRadioButton.Checked = true;
				}
				else
				{
					_PortraitRadioButton.Checked = true;
				}
			}
		}

		/// <summary>
		/// The Other radio is disabled in the designer and EnableUI never enables it, but it can
		/// still be checked here in code.
		/// </summary>
		private void ShowPrintQuality(short printQuality)
		{
			switch(printQuality)
			{
				case PRINT_QUALITY_HIGH:
					this._BestQualityRadio.Checked = true;
					break;

				case PRINT_QUALITY_NORMAL:
					this._NormalQualityRadio.Checked = true;
					break;

				default:
					this._OtherQualityRadio.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Clamps into the up-down range before assigning, because an out-of-range Value throws.
		/// Example: 0 shows as 1 and 150 shows as 99.
		/// </summary>
		private void ShowNumberCopies(short numCopies)
		{
			if (numCopies < this._NumberCopiesUpDown.Minimum)
			{
				numCopies = (short)this._NumberCopiesUpDown.Minimum;
			}
			if (numCopies > this._NumberCopiesUpDown.Maximum)
			{
				numCopies = (short)this._NumberCopiesUpDown.Maximum;
			}

			this._NumberCopiesUpDown.Value = numCopies;
		}

		private void SetSelectedPrinterData(string printerName)
		{
			this._PrintSettingData.SelectedPrinterName = printerName;
		}

		private void SetNumberCopiesData(short numCopies)
		{
			this._PrintSettingData.Copies = numCopies;
		}

		/// <summary>
		/// The tray, media and size setters below ignore a null selection, leaving the data
		/// unchanged.
		/// </summary>
		private void SetSelectedPaperSizeData(PaperSizeWrapper selectedPaperSizeWrapper)
		{
			if (selectedPaperSizeWrapper != null)
			{
				this._PrintSettingData.SelectedPaperSize = 
					((PaperSizeWrapper) selectedPaperSizeWrapper).PaperSize;
			}
		}

		private void SetSelectedMediaTypeData(MediaTypeWrapper selectedMediaTypeWrapper)
		{
			if (selectedMediaTypeWrapper != null)
			{
				this._PrintSettingData.SelectedMediaType = selectedMediaTypeWrapper.MediaCode;
			}
		}

		private void SetSelectedPaperTrayData(PaperTrayWrapper selectedPaperTrayWrapper)
		{
			if (selectedPaperTrayWrapper != null)
			{
				this._PrintSettingData.SelectedPaperTray = 
					((PaperTrayWrapper) selectedPaperTrayWrapper).PaperTray;
			}
		}

		private void SetPrintQualityData(short resolution)
		{
			this._PrintSettingData.PrintQuality = resolution;
		}

		private void SetLandscapeData(bool isLandscape)
		{
			this._PrintSettingData.IsLandscape = isLandscape;
		}

		#region UI Event Handlers...............................................
		private void _PropertiesButton_Click(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Disabled while the driver dialog is open so it cannot be opened twice; a failure is
			// reported in a message box and processing continues.
			this._PropertiesButton.Enabled = false;

			try
			{
				this._PrintSettingData.ShowPropertiesUI(Handle);
			}
			catch (Exception)
			{
				MessageBox.Show(ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources._FailedShowPrinterUI));
			}

			// Locks the PrinterSettings object while checking whether the selected size is still
			// borderless after the dialog may have changed it.
			lock (_PrintSettingData.PrintDocument.PrinterSettings)
			{
				if (!Win32Print.IsPaperSizeBorderless(_PrintSettingData.SelectedPaperSize,
					_PrintSettingData.PrintDocument.PrinterSettings.PrinterName))
				{
					// Unchecking raises CheckedChanged, which already refills the list; the
					// explicit call below refills it again.
					_BorderlessSizesCheckbox.Checked = false;
					RepopulatePaperSizesForBorderless();
				}
			}

			// Passes false, so the lists are not refilled even if the dialog changed printer
			// capabilities; only the selections are redrawn.
			this.UpdateDataToUI(false);

			_PropertiesButton.Enabled = true;
		}

		private void _PrinterCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			// Takes the combo text as the printer name and stores it before visibility is decided,
			// because DoesPrinterSupportMarconi reflects the newly stored printer.
			this.SetSelectedPrinterData(_PrinterCombo.Text);

			// visibility on these fields are predetermined by what printer is set
			if (_PrintSettingData.DoesPrinterSupportMarconi)
			{
				this._PaperTypeCombo.Visible = true;
				this._PaperTypeLabel.Visible = true;
			}
			else
			{
				this._PaperTypeCombo.Visible = false;
				this._PaperTypeLabel.Visible = false;
			}

			// Don't continue the processing if we've not loaded
			// We'll call Updated UI later after loading and before
			// display.
			if (_IsInitializing)
			{
				return;
			}

			this.UpdateDataToUI(true);
			this.SetupBorderlessCheckbox();
		}

		private void _PaperSizeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			// Each control handler below skips in design mode and while UpdateDataToUI is running,
			// so only user changes reach the data.
			this.SetSelectedPaperSizeData((PaperSizeWrapper)_PaperSizeCombo.SelectedItem);
		}

		private void _PaperTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			this.SetSelectedMediaTypeData((MediaTypeWrapper)_PaperTypeCombo.SelectedItem);
		}

		private void _PaperTrayCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			this.SetSelectedPaperTrayData((PaperTrayWrapper)_PaperTrayCombo.SelectedItem);
		}

		/// <summary>
		/// Raised on both checking and unchecking; this handler writes portrait either way, as the
		/// landscape one writes landscape.
		/// </summary>
		private void _PortraitRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			this.SetLandscapeData(false);
		}

		private void _LandscapeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			this.SetLandscapeData(true);
		}

		private void _BestQualityRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			// Like the orientation radios, this also runs when the button is unchecked and still
			// writes its own value.
			this.SetPrintQualityData(PRINT_QUALITY_HIGH);
		}

		private void _NormalQualityRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			this.SetPrintQualityData(PRINT_QUALITY_NORMAL);
		}

		/// <summary>
		/// Apart from the design-mode check this does nothing, so checking Other leaves the stored
		/// quality unchanged.
		/// </summary>
		private void _OtherQualityRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}
		}

		private void _NumberCopiesUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			// Do not want to set call back setting data to UI
			if (this._IsUpdatingToUI)
			{
				return;
			}

			// The up-down range of 1 to 99 always fits in a short.
			this.SetNumberCopiesData((short)this._NumberCopiesUpDown.Value);
		}

		/// <summary>
		/// Has no _IsUpdatingToUI check, so programmatic changes from SetupBorderlessCheckbox or
		/// the properties button also refill the list.
		/// </summary>
		private void _BorderlessSizesCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}

			this.RepopulatePaperSizesForBorderless();
		}
		#endregion UI Event Handlers............................................
		#endregion Private/Protected Functions..................................

		#region Events..........................................................
		/// <summary>
		/// These events are raised from the data-object subscriptions below, with this control as
		/// sender and the data's event arguments passed through.
		/// </summary>
		public delegate void PrinterChangedEventHandler(object sender, PrinterChangedEventArgs e);
		public event PrinterChangedEventHandler PrinterChanged;
		protected virtual void OnPrinterChanged(PrinterChangedEventArgs e)
		{
			if (this.PrinterChanged != null)
			{
				PrinterChanged(this, e);
			}
		}
		
		public delegate void PaperSizeChangedEventHandler(object sender, PaperSizeChangedEventArgs e);
		public event PaperSizeChangedEventHandler PaperSizeChanged;
		protected virtual void OnPaperSizeChanged(PaperSizeChangedEventArgs e)
		{
			if (this.PaperSizeChanged != null)
			{
				PaperSizeChanged(this, e);
			}
		}

		public delegate void OrientationChangedEventHandler(object sender, OrientationChangedEventArgs e);
		public event OrientationChangedEventHandler OrientationChanged ;
		protected virtual void OnOrientationChanged(OrientationChangedEventArgs e)
		{
			if (this.OrientationChanged != null)
			{
				OrientationChanged(this, e);
			}
		}

		public delegate void PaperTrayChangedEventHandler(object sender, PaperTrayChangedEventArgs e);
		public event PaperTrayChangedEventHandler PaperTrayChanged;
		protected virtual void OnPaperTrayChanged(PaperTrayChangedEventArgs e)
		{
			if (this.PaperTrayChanged != null)
			{
				PaperTrayChanged(this, e);
			}
		}

		public event EventHandler MediaTypeChanged;
		protected virtual void OnMediaTypeChanged()
		{
			if (this.MediaTypeChanged != null)
			{
				this.MediaTypeChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler PrintQualityChanged;
		protected virtual void OnPrintQualityChanged()
		{
			if (this.PrintQualityChanged != null)
			{
				this.PrintQualityChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raised at the end of a successful Initialize(psData) pass on the UI thread.
		/// </summary>
		public event EventHandler UIReady;
		protected virtual void OnUIReady(EventArgs e)
		{
			if (this.UIReady != null)
			{
				this.UIReady(this, e);
			}
		}

		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AlwaysCheckForBorderless
		{
			get
			{
				return _AlwaysCheckForBorderless;
			}
			set
			{
				_AlwaysCheckForBorderless = value;
			}
		}
		#region Event Handlers..................................................
		/// <summary>
		/// Initialization finishes asynchronously, so _ControlLoaded becomes true before the data
		/// is ready; base.OnLoad then raises Load for the host.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (!this.DesignMode && _DoCallInitialize)
			{
				this.Initialize();
			}

			this._ControlLoaded = true;

			base.OnLoad (e);

		} // OnLoad()
		#endregion Event Handlers...............................................

		#region Delegate Function Handlers......................................
		/// <summary>
		/// The event is forwarded first. The controls are redrawn only after load while the control
		/// is hidden, using the same steps as UpdateDataToUI(true) written inline.
		/// </summary>
		private void SelectedPrinterChanged(object sender, PrinterChangedEventArgs e)
		{
			OnPrinterChanged(e);

			// Update the UI only if we are not visible
			// AND if we are fully loaded on the form
			if (_ControlLoaded && !Visible)
			{
				// Stop updating data callbacks and then
				// update the UI
				_IsUpdatingToUI = true;

				this.PopulatePaperSizesForPrinter(_PrintSettingData.PaperSizes);
				if (_PrintSettingData.DoesPrinterSupportMarconi)
				{
					this.PopulateMediaTypesForPrinter(_PrintSettingData.MediaTypes);
				}
				this.PopulatePaperSourcesForPrinter(_PrintSettingData.PaperSources);

				if (_PrintSettingData.DoesPrinterSupportMarconi)
				{
					this.ShowSelectedMediaType(_PrintSettingData.SelectedMediaType);
				}
				this.ShowSelectedPaperSize(_PrintSettingData.SelectedPaperSize.PaperName);
				this.ShowSelectedPaperSource(_PrintSettingData.SelectedPaperTray);
				this.ShowOrientation(_PrintSettingData.IsLandscape);
				this.ShowPrintQuality(_PrintSettingData.PrintQuality);
				this.ShowNumberCopies(_PrintSettingData.Copies);

				_IsUpdatingToUI = false;
			}
		}

		/// <summary>
		/// Same pattern as SelectedPrinterChanged, redrawing only the paper-size selection.
		/// </summary>
		private void SelectedPaperSizeChanged(object sender, PaperSizeChangedEventArgs e)
		{
			OnPaperSizeChanged(e);

			// Update the UI only if we are not visible
			// AND if we are fully loaded on the form
			if (_ControlLoaded && !Visible)
			{
				// Stop updating data callbacks and then
				// update the UI
				_IsUpdatingToUI = true;

				this.ShowSelectedPaperSize(_PrintSettingData.SelectedPaperSize.PaperName);

				_IsUpdatingToUI = false;
			}
		}

		/// <summary>
		/// Same pattern; ShowOrientation checks the radios' Visible, so this redraw changes nothing
		/// while the control is hidden.
		/// </summary>
		private void OrientationChangedHandler(object sender, OrientationChangedEventArgs e)
		{
			OnOrientationChanged(e);

			// Update the UI only if we are not visible
			// AND if we are fully loaded on the form
			if (_ControlLoaded && !Visible)
			{
				// Stop updating data callbacks and then
				// update the UI
				_IsUpdatingToUI = true;

				this.ShowOrientation(_PrintSettingData.IsLandscape);

				_IsUpdatingToUI = false;
			}
		}

		/// <summary>
		/// Same pattern, redrawing only the tray selection.
		/// </summary>
		private void SelectedPaperTrayChanged(object sender, PaperTrayChangedEventArgs e)
		{
			OnPaperTrayChanged(e);

			// Update the UI only if we are not visible
			// AND if we are fully loaded on the form
			if (_ControlLoaded && !Visible)
			{
				// Stop updating data callbacks and then
				// update the UI
				_IsUpdatingToUI = true;

				this.ShowSelectedPaperSource(_PrintSettingData.SelectedPaperTray);

				_IsUpdatingToUI = false;
			}
		}

		/// <summary>
		/// Same pattern; the media selection is redrawn only for Marconi printers.
		/// </summary>
		private void SelectedMediaTypeChanged(object sender, EventArgs e)
		{
			OnMediaTypeChanged();

			// Update the UI only if we are not visible
			// AND if we are fully loaded on the form
			if (_ControlLoaded && !Visible)
			{
				// Stop updating data callbacks and then
				// update the UI
				_IsUpdatingToUI = true;

				if(_PrintSettingData.DoesPrinterSupportMarconi)
				{
					this.ShowSelectedMediaType(_PrintSettingData.SelectedMediaType);
				}

				_IsUpdatingToUI = false;
			}
		}

		/// <summary>
		/// Same pattern, redrawing only the quality radios.
		/// </summary>
		private void SelectedPrintQualityChanged(object sender, EventArgs e)
		{
			OnPrintQualityChanged();

			// Update the UI only if we are not visible
			// AND if we are fully loaded on the form
			if (_ControlLoaded && !Visible)
			{
				// Stop updating data callbacks and then
				// update the UI
				_IsUpdatingToUI = true;

				this.ShowPrintQuality(_PrintSettingData.PrintQuality);
				
				_IsUpdatingToUI = false;
			}
		}
		#endregion
		#endregion Events.......................................................

		/// <summary>
		/// Leaves the Other quality radio and the borderless checkbox untouched. Enabling here
		/// overrides the disabling done by the Populate methods for lists of zero or one item.
		/// </summary>
		protected void EnableUI(bool enabled)
		{
			this._PrinterName.Enabled = enabled;
			this._PrinterCombo.Enabled = enabled;
			this._PaperSizeLabel.Enabled = enabled;
			this._PaperTypeLabel.Enabled = enabled;
			this._PropertiesButton.Enabled = enabled;
			this._OrientationGroup.Enabled = enabled;
			this._NumberCopiesLabel.Enabled = enabled;
			this._PaperSizeCombo.Enabled = enabled;
			this._PaperTypeCombo.Enabled = enabled;
			this._PortraitRadioButton.Enabled = enabled;
			this._LandscapeRadioButton.Enabled = enabled;
			this._PrinterLabel.Enabled = enabled;
			this._PaperSettingsLabel.Enabled = enabled;
			this._PrinterGroupBox.Enabled = enabled;
			this._PaperSettingsGroupBox.Enabled = enabled;
			this._FeaturesGroupBox.Enabled = enabled;
			this._NumberCopiesUpDown.Enabled = enabled;
			this._FeaturesLabel.Enabled = enabled;
			this._PrintQualityGroup.Enabled = enabled;
			this._BestQualityRadio.Enabled = enabled;
			this._NormalQualityRadio.Enabled = enabled;
			this._PaperTrayLabel.Enabled = enabled;
			this._PaperTrayCombo.Enabled = enabled;
		}

		/// <summary>
		/// Runs off the UI thread. A failure is reported with a message box and leaves
		/// _PrintSettingData as it was, possibly null, in which case the callback does not initialize.
		/// </summary>
		private void InstanciatePrintSettings()
		{
			try
			{
				// The borderless flag is true when the checkbox is visible or
				// AlwaysCheckForBorderless is set.
				this._PrintSettingData = new PrintSettingData(
					this._BorderlessSizesCheckbox.Visible ||
					_AlwaysCheckForBorderless);
			}
			catch (Exception)
			{
				MessageBox.Show(ResourceFactory.Resources.StringResourceManager.GetString(PrintResources.Resources._FailedInitializePrinterSettings));
			}
		}
		/// <summary>
		/// Runs on the pool thread after InstanciatePrintSettings returns; Initialize(psData)
		/// re-posts the work to the UI thread.
		/// </summary>
		private void PrintSettingsInstanciatedCallback(IAsyncResult ayncResult)
		{
			if (_PrintSettingData != null)
			{
				this.Initialize(_PrintSettingData);
			}
		}

		/// <summary>
		/// Unchecking in the else branch raises CheckedChanged, which refills the list without the
		/// borderless-only filter.
		/// </summary>
		private void SetupBorderlessCheckbox()
		{
			if (_PrintSettingData.NumberOfBorderlessPaperSizes > 0)
			{
				_BorderlessSizesCheckbox.Enabled = true;
				RepopulatePaperSizesForBorderless();
			}
			else
			{
				_BorderlessSizesCheckbox.Enabled = false;
				_BorderlessSizesCheckbox.Checked = false;
			}
		}

		/// <summary>
		/// The data's filter flag follows the checkbox, the paper-size list is refilled from the
		/// filtered collection, and the current size is reselected; if that size was filtered out,
		/// ShowSelectedPaperSize writes the combo's current selection, if any, back to the data.
		/// </summary>
		private void RepopulatePaperSizesForBorderless()
		{
			if (_BorderlessSizesCheckbox.Checked == true)
			{
				_PrintSettingData.BorderlessPaperSizesOnly = true;
			}
			else
			{
				_PrintSettingData.BorderlessPaperSizesOnly = false;
			}

			this.PopulatePaperSizesForPrinter(
				_PrintSettingData.PaperSizes);

			this.ShowSelectedPaperSize(_PrintSettingData.SelectedPaperSize.PaperName);
		}
	}
}
