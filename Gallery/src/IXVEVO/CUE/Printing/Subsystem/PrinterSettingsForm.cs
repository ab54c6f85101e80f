/*
 * Shows a modal printer-settings dialog around a PrintUICtrl and mirrors its printer, paper size,
 * tray, media type, quality and orientation as text in a PrintSettingsTextData. DisplayDialog
 * snapshots that text data and the control's printer, DEVMODE, paper size and borderless state; OK
 * refreshes the text and raises change events only for fields that differ from the snapshot, while
 * Cancel puts the saved state back. Outside the dialog, once the control reports UIReady with a
 * valid printer, the form subscribes to the control's change events and forwards them. While the
 * dialog is showing, _UICurrentlyDisplayed suppresses that forwarding. Most public members pass
 * straight through to the inner control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using ResourceFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;

namespace IXVEVO.CUE.Printing.Subsystem
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class PrinterSettingsForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{

		#region Eventhandlers and events

    public delegate void PrinterSettingsChangedEventHandler( object sender, PrinterSettingsChangedEventArgs e );
    public delegate void PrinterChangedEventHandler( object sender, PrinterChangedEventArgs e );
    public delegate void PaperSizeChangedEventHandler( object sender, PaperSizeChangedEventArgs e );
    public delegate void OrientationChangedEventHandler( object sender, OrientationChangedEventArgs e );
    public delegate void PaperTrayChangedEventHandler( object sender, PaperTrayChangedEventArgs e );

    public event PrinterSettingsChangedEventHandler PrinterSettingsChanged;
    public event PrinterChangedEventHandler PrinterChanged;
    public event PaperSizeChangedEventHandler PaperSizeChanged;
    public event OrientationChangedEventHandler OrientationChanged;
    public event PaperTrayChangedEventHandler PaperTrayChanged;
    public event EventHandler UIReady;

    /// <summary>
    /// Each On* method raises its event only when a handler is attached, passing the given
    /// arguments on unchanged.
    /// </summary>
    protected virtual void OnPrinterChanged( PrinterChangedEventArgs e )
    {
      if ( PrinterChanged != null )
        PrinterChanged( this, e );
    }

    protected virtual void OnPaperSizeChanged( PaperSizeChangedEventArgs e )
    {
      if ( PaperSizeChanged != null )
        PaperSizeChanged( this, e );
    }

    protected virtual void OnOrientationChanged( OrientationChangedEventArgs e )
    {
      if ( OrientationChanged != null )
        OrientationChanged( this, e );
    }

    protected virtual void OnPaperTrayChanged( PaperTrayChangedEventArgs e )
    {
      if ( PaperTrayChanged != null )
        PaperTrayChanged( this, e );
    }


    protected virtual void OnUIReady( EventArgs e )
    {
      if ( UIReady != null )
        UIReady( this, e );
    }

    protected virtual void OnPrinterSettingsDataChanged( PrinterSettingsChangedEventArgs e )
    {
      if ( PrinterSettingsChanged != null )
        PrinterSettingsChanged( this, e );
    }
    #endregion

    #region Private Data Members

    private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _CancelButton;
    private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _OKButton;
    private PrintUICtrl _PrintBaseCtrl;
    private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PrinterSettingsLabel;

    private System.ComponentModel.IContainer components = null;  // Required designer variable.

    /// <summary>
    /// Text mirror of the control's current selections; it is rebuilt only by
    /// UpdatePrintSettingsTextData, so it can lag behind the control between refreshes.
    /// </summary>
    private PrintSettingsTextData _PrintSettingsTextData = new PrintSettingsTextData();

	  /// <summary>
	  /// Set by the OK and Cancel handlers and never reset by DisplayDialog, so a second call
	  /// returns the previous button's value until a button is pressed again.
	  /// </summary>
	  private DialogReturnVal _DialogRetVal = DialogReturnVal.OK;
	  /// <summary>
	  /// True only while ShowDialog runs inside DisplayDialog; the control's event handlers check
	  /// it to hold back forwarding until OK decides what changed.
	  /// </summary>
	  private bool _UICurrentlyDisplayed = false;

    /// <summary>
    /// Clone taken when the dialog opens; _OKButton_Click compares the refreshed text data against
    /// it.
    /// </summary>
    private PrintSettingsTextData _SettingsBeforeDialogLoaded = null;

    /// <summary>
    /// Saved control state that Cancel writes back through RestoreOldPrintInfo.
    /// </summary>
    private string _SavedSelectedPrinterName = string.Empty;
    /// <summary>
    /// Holds a copy made by CloneDevMode of the control's DEVMODE handle, not the control's own
    /// handle.
    /// </summary>
    private IntPtr _SavedDevmodeStruct = IntPtr.Zero;

    private bool _SavedBorderlessCheckBoxChecked = false;
    private PaperSize _SavedSelectedPaperSize = null;
    #endregion
    /// <summary>
    /// Only UIReady is wired here; the other change events are subscribed in _PrintBaseCtrl_UIReady
    /// after a valid printer is confirmed.
    /// </summary>
    public PrinterSettingsForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      ////
      ////Default behaviors for this control in the form of settings
      ////
      _PrintBaseCtrl.PrintQualityOptionsVisible = true;


      _PrintBaseCtrl.UIReady += new EventHandler(_PrintBaseCtrl_UIReady);
		}

    /// <summary>
    /// Both overloads hand initialization to the inner control, whose UIReady event then drives the
    /// form's own setup.
    /// </summary>
    public void Initialize()
    {
      this._PrintBaseCtrl.Initialize();
    }
    public void Initialize( PrintSettingData psData )
    {
      this._PrintBaseCtrl.Initialize( psData );
    }

    /// <summary>
    /// Returns the settings currently being pointed to by this control
    /// </summary>
    public PrintSettingsTextData PrintSettingsTextData
    {
      // Every read refreshes the text data from the control, and so raises PrinterSettingsChanged
      // as a side effect.
      get
      {
        UpdatePrintSettingsTextData();

        return _PrintSettingsTextData;
      }

    }

    /// <summary>
    /// The text snapshot is cloned before the control state is saved, so both capture the same
    /// moment; ShowDialog blocks until a button handler calls HideMe.
    /// </summary>
    public DialogReturnVal  DisplayDialog( IWin32Window owner )
    {
      _SettingsBeforeDialogLoaded = (PrintSettingsTextData)_PrintSettingsTextData.Clone();
	    SaveCurrentPrintInfo();
		  _UICurrentlyDisplayed = true;
      ShowDialog();
		  _UICurrentlyDisplayed = false;
		  return _DialogRetVal;
    }
    /// <summary>
    /// Copies each selection name from the control into the shared text data object and then
    /// notifies listeners.
    /// </summary>
    private void UpdatePrintSettingsTextData()
    {
      _PrintSettingsTextData.PaperSize = _PrintBaseCtrl.SelectedPaperSize.PaperName;
      _PrintSettingsTextData.PaperTray = _PrintBaseCtrl.SelectedPaperTrayName;
      _PrintSettingsTextData.PaperType = _PrintBaseCtrl.SelectedMediaTypeName;
      _PrintSettingsTextData.PrinterName = _PrintBaseCtrl.SelectedPrinterName;
      _PrintSettingsTextData.Quality = _PrintBaseCtrl.SelectedPrintQualityName;
      _PrintSettingsTextData.Orientation = _PrintBaseCtrl.SelectedOrientation;

      // An empty media type name is replaced by the localized unknown-paper-type string, so the
      // stored PaperType is never empty after this step.
      if ( _PrintSettingsTextData.PaperType == string.Empty )
        _PrintSettingsTextData.PaperType = ResourceFactory.Resources.StringResourceManager.GetString( PrintResources.Resources.PaperTypeUnknown );

      // Raised on every refresh, even when no value actually changed.
      OnPrinterSettingsDataChanged( new PrinterSettingsChangedEventArgs( _PrintSettingsTextData ) );

    }
	  private void HideMe()
    {
      Close();
    }
    /// <summary>
    /// Nothing is raised when Equals reports the two snapshots equal. A printer change raises
    /// PrinterChanged alone and returns; for example, printer A to B together with Letter to A4
    /// raises only PrinterChanged. Otherwise size, tray and orientation are each checked
    /// separately, so several events can fire. Names are compared case-sensitively under the
    /// invariant culture, and the event arguments carry the control's current selection objects
    /// rather than the text values.
    /// </summary>
    private void ComparePrintSettings(PrintSettingsTextData originalSettings, PrintSettingsTextData newSettings)
    {


      if ( originalSettings.Equals( newSettings ) )
        return;

      if ( string.Compare( originalSettings.PrinterName, newSettings.PrinterName, false, System.Globalization.CultureInfo.InvariantCulture ) != 0 )
      {
        OnPrinterChanged( new PrinterChangedEventArgs( _PrintBaseCtrl.SelectedPrinterName ) );
        return;
      }

      if ( string.Compare( originalSettings.PaperSize, newSettings.PaperSize, false, System.Globalization.CultureInfo.InvariantCulture ) != 0 )
        OnPaperSizeChanged( new PaperSizeChangedEventArgs( _PrintBaseCtrl.SelectedPaperSize ) );

      if ( string.Compare( originalSettings.PaperTray, newSettings.PaperTray, false, System.Globalization.CultureInfo.InvariantCulture ) != 0 )
        OnPaperTrayChanged( new PaperTrayChangedEventArgs( _PrintBaseCtrl.SelectedPaperTray ) );

      if ( originalSettings.Orientation != newSettings.Orientation )
			{
        // The event carries a flag that is true only when the new orientation is landscape.
        OnOrientationChanged( new OrientationChangedEventArgs( newSettings.Orientation == Win32GDI.dmOrient.DMORIENT_LANDSCAPE ) );
			}
    }
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad (e);
      // The skin color is loaded only at run time, not in the designer.
      if ( !this.DesignMode )

        LoadOVColors( );

    }
    private void LoadOVColors( )
    {
      BackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");

    }
    /// <summary>
    /// Captures what Cancel needs to undo: printer name, a cloned DEVMODE, paper size and the
    /// borderless check box state.
    /// </summary>
    private void SaveCurrentPrintInfo()
    {
      _SavedSelectedPrinterName =this.SelectedPrinterName;
      _SavedDevmodeStruct = IXVEVO.CUE.Utilities.InteropServices.Win32.Win32Print.CloneDevMode(_PrintBaseCtrl.GethDevmode());
      _SavedSelectedPaperSize =_PrintBaseCtrl.SelectedPaperSize;
      _SavedBorderlessCheckBoxChecked = _PrintBaseCtrl.BorderlessCheckBoxChecked;
    }
    /// <summary>
    /// Reselects the printer first and then applies the saved DEVMODE, borderless state and paper
    /// size back onto the control, clearing its paper size cache last. No change events are raised
    /// and the text data is not refreshed here.
    /// </summary>
    private void RestoreOldPrintInfo()
    {
      this.SetSelectedPrinter (this._SavedSelectedPrinterName);
      this._PrintBaseCtrl.SethDevmode (_SavedDevmodeStruct);
      this._PrintBaseCtrl.BorderlessCheckBoxChecked = _SavedBorderlessCheckBoxChecked;
      this._PrintBaseCtrl.SelectedPaperSize = _SavedSelectedPaperSize;
      this._PrintBaseCtrl.ClearPaperSizeCache ();
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Designer-built layout; copy and orientation options start hidden and quality options shown,
    /// with fonts, positions, sizes and texts read from the form's resources.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrinterSettingsForm));
      this._PrintBaseCtrl = new IXVEVO.CUE.Printing.Subsystem.PrintUICtrl();
      this._CancelButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
      this._OKButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
      this._PrinterSettingsLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
      this.SuspendLayout();
      //
      //_PrintBaseCtrl
      //
      this._PrintBaseCtrl.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this._PrintBaseCtrl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this._PrintBaseCtrl.CopyOptionsVisible = false;
      this._PrintBaseCtrl.Font = ((System.Drawing.Font)(resources.GetObject("_PrintBaseCtrl.Font")));
      this._PrintBaseCtrl.Location = ((System.Drawing.Point)(resources.GetObject("_PrintBaseCtrl.Location")));
      this._PrintBaseCtrl.Name = "_PrintBaseCtrl";
      this._PrintBaseCtrl.OrientationOptionsVisible = false;
      this._PrintBaseCtrl.PrintQualityOptionsVisible = true;
      this._PrintBaseCtrl.Size = ((System.Drawing.Size)(resources.GetObject("_PrintBaseCtrl.Size")));
      this._PrintBaseCtrl.TabIndex = 0;
      //
      //_CancelButton
      //
      this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._CancelButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
      this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
      this._CancelButton.Image = null;
      this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
      this._CancelButton.Name = "_CancelButton";
      this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
      this._CancelButton.TabIndex = 1;
      this._CancelButton.Text = resources.GetString("_CancelButton.Text");
      this._CancelButton.Click += new System.EventHandler(this._CancelButton_Click);
      //
      //_OKButton
      //
      this._OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._OKButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
      this._OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this._OKButton.Font = ((System.Drawing.Font)(resources.GetObject("_OKButton.Font")));
      this._OKButton.Image = null;
      this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
      this._OKButton.Name = "_OKButton";
      this._OKButton.Size = ((System.Drawing.Size)(resources.GetObject("_OKButton.Size")));
      this._OKButton.TabIndex = 2;
      this._OKButton.Text = resources.GetString("_OKButton.Text");
      this._OKButton.Click += new System.EventHandler(this._OKButton_Click);
      //
      //_PrinterSettingsLabel
      //
      this._PrinterSettingsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterSettingsLabel.Font")));
      this._PrinterSettingsLabel.Image = null;
      this._PrinterSettingsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterSettingsLabel.Location")));
      this._PrinterSettingsLabel.Name = "_PrinterSettingsLabel";
      this._PrinterSettingsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterSettingsLabel.Size")));
      this._PrinterSettingsLabel.TabIndex = 3;
      this._PrinterSettingsLabel.Text = resources.GetString("_PrinterSettingsLabel.Text");
      //
      //PrinterSettingsForm
      //
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.ControlBox = false;
      this.Controls.Add(_PrinterSettingsLabel);
      this.Controls.Add(_OKButton);
      this.Controls.Add(_CancelButton);
      this.Controls.Add(this._PrintBaseCtrl);
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "PrinterSettingsForm";
      this.ShowInTaskbar = false;
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.ResumeLayout(false);

    }
    #endregion

		#region Event Handlers (from this class)

    /// <summary>
    /// The refresh runs before the comparison, so PrinterSettingsChanged fires first, followed by
    /// any specific change events.
    /// </summary>
    private void _OKButton_Click(object sender, System.EventArgs e)
    {
      _DialogRetVal = DialogReturnVal.OK;
      UpdatePrintSettingsTextData();

      ComparePrintSettings( _SettingsBeforeDialogLoaded, _PrintSettingsTextData );
  
      HideMe();
    }

    /// <summary>
    /// Cancel restores the control state saved when the dialog opened and raises no change events.
    /// </summary>
    private void _CancelButton_Click(object sender, System.EventArgs e)
    {
      _DialogRetVal = DialogReturnVal.Cancel;
	    RestoreOldPrintInfo();

      HideMe();
    }
    #endregion
    #region Events From the PrintBaseControl  Here's where we also Validate and perform default behaviors along the way

    /// <summary>
    /// Outside the dialog the control's event arguments are forwarded as they are, then the text
    /// data is refreshed.
    /// </summary>
    private void _PrintBaseCtrl_PaperTrayChanged(object sender, PaperTrayChangedEventArgs e)
    {
      if ( !_UICurrentlyDisplayed )
      {
        OnPaperTrayChanged( e );

        UpdatePrintSettingsTextData();
      }

      
    }

    /// <summary>
    /// Unlike the other forwarded changes, an orientation change does not refresh the text data
    /// here.
    /// </summary>
    private void _PrintBaseCtrl_OrientationChanged( object sender, OrientationChangedEventArgs e )
    {

      if ( !_UICurrentlyDisplayed )
        OnOrientationChanged( e );
    }

    private void _PrintBaseCtrl_PaperSizeChanged(object sender, IXVEVO.CUE.Printing.Subsystem.PaperSizeChangedEventArgs e)
    {
      if ( !_UICurrentlyDisplayed )
      {
        OnPaperSizeChanged( e );
        UpdatePrintSettingsTextData();
      }
      
    }

    private void _PrintBaseCtrl_PrinterChanged(object sender, PrinterChangedEventArgs e)
    {
      if ( !_UICurrentlyDisplayed )
      {
        OnPrinterChanged( e );
      
        UpdatePrintSettingsTextData();
      }
    }

    /// <summary>
    /// Media type and quality changes have no specific event of their own; listeners see them only
    /// through PrinterSettingsChanged from the refresh.
    /// </summary>
    private void _PrintBaseCtrl_MediaTypeChanged(object sender, System.EventArgs e)
    {
      if ( !_UICurrentlyDisplayed )
        UpdatePrintSettingsTextData();
      
    }

    private void _PrintBaseCtrl_PrintQualityChanged(object sender, System.EventArgs e)
    {
      // Same as the media type handler: a refresh, and nothing while the dialog is showing.
      if ( !_UICurrentlyDisplayed )
        UpdatePrintSettingsTextData();  
    }

    /// <summary>
    /// If called off the UI thread, the handler re-posts itself through BeginInvoke and does
    /// nothing else on that call.
    /// </summary>
    private void _PrintBaseCtrl_UIReady(object sender, EventArgs e)
    {
      bool acceptablePrinter = false;

      if ( !InvokeRequired )
      {
        acceptablePrinter =  ValidPrinterSelected;

        // The change-event subscriptions and the first text refresh happen only when the control
        // reports a valid printer.
        if ( acceptablePrinter )
        {
          this.UpdatePrintSettingsTextData();

          _PrintBaseCtrl.PaperTrayChanged += new PrintUIBaseControl.PaperTrayChangedEventHandler(_PrintBaseCtrl_PaperTrayChanged);
          _PrintBaseCtrl.OrientationChanged += new PrintUIBaseControl.OrientationChangedEventHandler(_PrintBaseCtrl_OrientationChanged);
          _PrintBaseCtrl.PaperSizeChanged += new PrintUIBaseControl.PaperSizeChangedEventHandler(_PrintBaseCtrl_PaperSizeChanged);
          _PrintBaseCtrl.PrinterChanged += new PrintUIBaseControl.PrinterChangedEventHandler(_PrintBaseCtrl_PrinterChanged);
          _PrintBaseCtrl.MediaTypeChanged += new EventHandler(_PrintBaseCtrl_MediaTypeChanged);
          _PrintBaseCtrl.PrintQualityChanged += new EventHandler(_PrintBaseCtrl_PrintQualityChanged);
        }
        // UIReady is raised to listeners even when no valid printer is selected; in that case the
        // change events stay unsubscribed.
        OnUIReady( System.EventArgs.Empty );

        // With a valid printer, the control is told not to repeat its Initialize call.
        if ( acceptablePrinter )
          _PrintBaseCtrl.DoCallInitialize = false; //This is a second call to Initialize that we will get that we don't need to perform anymore

      }
      else
        base.BeginInvoke( new EventHandler(_PrintBaseCtrl_UIReady), new object[]{ sender,e} );

    }
    #endregion
    #region Methods

    /// <summary>
    /// Each public method below passes straight through to the inner control.
    /// </summary>
    public void SetSelectedPrinter( string printerName )
    {
      _PrintBaseCtrl.SetSelectedPrinter( printerName );
    }

    public void DefaultQualityAndMedia()
    {
      _PrintBaseCtrl.DefaultQualityAndMedia();
    }
    public void PaperSizeFilter( System.Drawing.Size paperSize, PrinterUnit dimensionUnit  )
    {
      _PrintBaseCtrl.PaperSizeFilter( paperSize, dimensionUnit );
    }

    public void ResetPaperSizeFilter()
    {
      _PrintBaseCtrl.ResetPaperSizeFilter();
    }

    public void AllowablePaperSizes( AllowableSize[] paperSizes )
    {
      _PrintBaseCtrl.AllowablePaperSizes( paperSizes );
    }

    public void ResetAllowablePaperSizes()
    {
      _PrintBaseCtrl.ResetAllowablePaperSizes();
    }

    #endregion

    #region Properties

    /// <summary>
    /// The properties below are hidden from the designer and serialization and read or write the
    /// inner control's values directly.
    /// </summary>
    [Browsable(false),DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable (false)  ]
    public bool ValidPrinterSelected
    {
      get { return _PrintBaseCtrl.ValidPrinterSelected; }
    }
    [Browsable(false),Localizable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UsePhotoDefaults
    {
      get
      {
        return _PrintBaseCtrl.UsePhotoDefaults;
      }
      set
      {
        _PrintBaseCtrl.UsePhotoDefaults = value;
      }
    }
    /// <summary>
    /// Static; returns the shared no-paper-size value kept by PrintSettingData, independent of any
    /// form instance.
    /// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden ), Localizable (false)]
    public static PaperSizeWrapper NoPrinterInstalledPaperSize
    {
      get
      {
        return PrintSettingData._NoPaperSizeAvailable;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public System.Drawing.Printing.PrintDocument PrintDocument
    {
      get
      {
        return _PrintBaseCtrl.PrintDocument;
      }
      }

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public PaperSizeWrapperCollection PaperSizes
    {
      get { return _PrintBaseCtrl.PaperSizes; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public RectangleF SelectedPageBounds
    {
      get { return _PrintBaseCtrl.SelectedPageBounds; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public PointF SelectedPhysicalOffsets
    {
      get { return _PrintBaseCtrl.SelectedPhysicalOffsets; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public Win32GDI.HPDJ_PDMVALUE_PAGEMODE PageMode
    {
      get { return _PrintBaseCtrl.PageMode; }
      set { _PrintBaseCtrl.PageMode = value; }
    }

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
		public bool IsMirrored
		{
			get { return _PrintBaseCtrl.IsMirrored; }
			set { _PrintBaseCtrl.IsMirrored = value; }
		}
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
		public bool AutoDuplex
		{
			get { return _PrintBaseCtrl.AutoDuplex; }
			set { _PrintBaseCtrl.AutoDuplex = value; }
		}

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public Duplex DuplexPrinting
    {
      get { return _PrintBaseCtrl.DuplexPrinting; }
      set { _PrintBaseCtrl.DuplexPrinting = value; }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public uint SelectedMediaType
    {
      get { return _PrintBaseCtrl.SelectedMediaType; }
      set { _PrintBaseCtrl.SelectedMediaType = value; }
    }

    /// <summary>
    /// Read-only here; the tray is changed only through the control's own UI.
    /// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public string SelectedPaperTrayName
    {
      get { return _PrintBaseCtrl.SelectedPaperTrayName; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public PaperSize SelectedPaperSize
    {
      get { return _PrintBaseCtrl.SelectedPaperSize; }
      set { _PrintBaseCtrl.SelectedPaperSize = value; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public IXVEVO.CUE.Utilities.InteropServices.Win32.Win32GDI.DMRES SelectedPrintQuality
    {
      get { return _PrintBaseCtrl.SelectedPrintQuality; }
      set { _PrintBaseCtrl.SelectedPrintQuality = value; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public string SelectedPrinterName
    {
      // Read-only; SetSelectedPrinter changes the printer.
      get { return _PrintBaseCtrl.SelectedPrinterName; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public Win32GDI.dmOrient SelectedOrientation
    {
      get { return _PrintBaseCtrl.SelectedOrientation; }
      set { _PrintBaseCtrl.SelectedOrientation = value; }
    }

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public bool CopyOptionsVisible
    {
      get { return _PrintBaseCtrl.CopyOptionsVisible; }
      set { _PrintBaseCtrl.CopyOptionsVisible = value; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public bool OrientationOptionsVisible
    {
      get { return _PrintBaseCtrl.OrientationOptionsVisible; }
      set { _PrintBaseCtrl.OrientationOptionsVisible = value; }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
    public bool PrintQualityOptionsVisible
    {
      get
      {
        return _PrintBaseCtrl.PrintQualityOptionsVisible;
      }
      set
      {
        _PrintBaseCtrl.PrintQualityOptionsVisible = value;
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable (false)]
		public bool PaperSizeOnPerPrinterBasis
		{
			get
			{
				return _PrintBaseCtrl.PaperSizeOnPerPrinterBasis;
			}
			set
			{
				_PrintBaseCtrl.PaperSizeOnPerPrinterBasis = value;
			}
		}
    #endregion

	}
}
