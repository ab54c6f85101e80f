#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.ImageManager;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Utilities.InteropServices.CUE;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

#endregion

#pragma warning disable 1609

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
  #region Full Panel User Control Class

  /// <summary>
  /// Full Panel User Control for managing the Photo Print component.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisibleAttribute(false)]
  public class FullPanelUserControl : FullPanelBaseUserControl
  {
    #region Class Constants

    private const string CLASSNAME = "PP FullPanelUserControl";

    /// <summary>
    /// Number of packages cycled through when regenerating layouts: PACKAGE_1 to PACKAGE_4 plus
    /// PACKAGE_CUSTOM.
    /// </summary>
    private const int TotalPackageCount = 5;

    #endregion

    #region Class Variables and Instances

    /// <summary>
    /// Active Preview User Control.
    /// </summary>
    private IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl
        _ActivePreviewUserCtrl = null;

    /// <summary>
    /// Photo Print User Control.
    /// </summary>
    private PhotoPrintUserControl _PhotoPrintUserCtrl = null;

    /// <summary>
    /// Printer Settings User Control.
    /// </summary>
    private PrinterSettingsBaseControl _PrinterSettingsUserCtrl = null;

    /// <summary>
    /// Resources.
    /// </summary>
    protected IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources _Resources = null;

    /// <summary>
    /// Flag to say whether the component is active or not.
    /// </summary>
    private bool _Activated = false;

    /// <summary>
    /// Flag to say whether the events have been initialized.
    /// This method is designed so that controls cannot be accessed until after OnLoad
    /// fires, at which point all controls are accessible.  It too late to register event
    /// handlers for the controls within the UserControl constructor. Hence the registration
    /// of control events is deferred until OnLoad.
    /// The _InitializedEvents flag is used so that if a UserControl is loaded, unloaded and
    /// is reloaded the _InitializedEvents flag will be true and therefore the event
    /// handlers will not be re-registered.
    /// </summary>
    private bool _InitializedEvents = false;

    /// <summary>
    /// Photo print application object instance.
    /// </summary>
    private PhotoPrint _PhotoPrint = null;

    /// <summary>
    /// Dialog toggle flag.
    /// </summary>
    private bool _ShowDialogsFlag = false;

    /// <summary>
    /// String to store the control ID for reload purpose.
    /// </summary>
    private string _StrUserControlID = string.Empty;

    /// <summary>
    /// Template paper size filter; null allows any paper size.
    /// </summary>
    private AllowableSize[] _TemplatePaperSizeFilter = null;

    /// <summary>
    /// Template region object.
    /// </summary>
    private TemplateRegion _TemplateRegionObj = TemplateRegion.US;

    /// <summary>
    /// Flag indicating if the UI is ready to recieve updates from the printer.
    /// </summary>
    private bool _UI_ReadyFlag = false;

    /// <summary>
    /// Flag indicating if no printer is detected at all(vs. An invalid printer).
    /// </summary>
    private bool _NoPrinter = false;

    #endregion

    #region Form Components

    private TrayItemSelectEventHandler _NewItemSelected = null;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #endregion

    #region Public Events

    public event TrayItemSelectEventHandler NewItemSelected
    {
      // MethodImplOptions.Synchronized locks on this instance, so concurrent add and remove calls
      // do not lose subscribers.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        _NewItemSelected += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        _NewItemSelected -= value;
      }
    }

    #endregion

    #region Public Fields, Properties, Indexers

    /// <summary>
    /// Property to access and set the application activation state.
    /// </summary>
    public bool ActivateFlag
    {
      get
      {
        return _Activated;
      }
      set
      {
        _Activated = value;
      }
    }

    /// <summary>
    /// Property to access and set the active preview user controller.
    /// </summary>
    public IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl
        ActivePreviewUserCtrl
    {
      get
      {
        return _ActivePreviewUserCtrl;
      }
      set
      {
        _ActivePreviewUserCtrl = value;
      }
    }

    /// <summary>
    /// Property to access the current copy of the Photo Printing object.
    /// </summary>
    public PhotoPrint PhotoPrint
    {
      get
      {
        return _PhotoPrint;
      }
    }

    /// <summary>
    /// Property to access and set the photo print user controller.
    /// </summary>
    public PhotoPrintUserControl PhotoPrintUserCtrl
    {
      get
      {
        return _PhotoPrintUserCtrl;
      }
      set
      {
        _PhotoPrintUserCtrl = value;
      }
    }

    /// <summary>
    /// Property to access and set the application caller 
    /// printer settings user controller.
    /// </summary>
    public PrinterSettingsBaseControl PrinterSettingsUserCtrl
    {
      get
      {
        return _PrinterSettingsUserCtrl;
      }
      set
      {
        _PrinterSettingsUserCtrl = value;
      }
    }

    /// <summary>
    /// Property to access and set the application caller 
    /// resources resx object reference.
    /// </summary>
    public IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources ResourceAssembly
    {
      get
      {
        return _Resources;
      }
      set
      {
        _Resources = value;
      }
    }

    /// <summary>
    /// Flag to show the most usefull dialog messages
    /// </summary>
    public bool ShowDialogsFlag
    {
      get
      {
        return _ShowDialogsFlag;
      }
      set
      {
        _ShowDialogsFlag = value;

        // The setting is also copied into the shared print state when one exists, so it carries
        // over to other uses of the photo print state.
        PhotoPrintStateData myState = (PhotoPrintStateData)
                Gallery.PrintTab.PrintTab.GetPrintState(
                PhotoPrintComponent.PHOTO_PRINT_KEY_TAG);

        if (myState != null)
        {
          myState.ShowDialogsFlag_UnSupportedPaperSize = ShowDialogsFlag;
        }
      }
    }

    /// <summary>
    /// Property to access and set the user control id string identifier.
    /// </summary>
    public string StrUserControlID
    {
      get
      {
        return _StrUserControlID;
      }
      set
      {
        _StrUserControlID = value;
      }
    }

    /// <summary>
    /// Property to access and set the template paper size filter.
    /// </summary>
    public AllowableSize[] TemplatePaperSizeFilter
    {
      get
      {
        return _TemplatePaperSizeFilter;
      }
      set
      {
        _TemplatePaperSizeFilter = value;
      }
    }

    /// <summary>
    /// Property to access and set the template region object.
    /// </summary>
    public TemplateRegion TemplateRegionObj
    {
      get
      {
        return _TemplateRegionObj;
      }
      set
      {
        _TemplateRegionObj = value;
      }
    }

    /// <summary>
    /// Property to access and set the UI Ready Flag.
    /// </summary>
    public bool UI_ReadyFlag
    {
      get
      {
        return _UI_ReadyFlag;
      }
      set
      {
        _UI_ReadyFlag = value;
      }
    }

    #endregion

    #region Class Methods/Functions

    #region Public Methods

    /// <summary>
    /// Set the sticky printer settings.
    /// </summary>
    /// <param name="stickyPrinterSettingsXmlFileName">sticky printer settings xml file name</param>
    /// <param name="stickyPrinterSettingsHandler">sticky printer settings handler</param>
    public override void SetStickySettings(string stickyPrinterSettingsXmlFileName,
                                           IStickyPrinterSettingsHandler stickyPrinterSettingsHandler)
    {
      _StickyPrinterSettingsXmlFileName = stickyPrinterSettingsXmlFileName;
      _StickyPrinterSettingsHandler = stickyPrinterSettingsHandler;
      // Now actually set the values in the PrinterSettings control
      if (_PrinterSettingsUserCtrl != null)
      {
        _PrinterSettingsUserCtrl.SetStickySettings(_StickyPrinterSettingsXmlFileName, _StickyPrinterSettingsHandler);
      }
    }

    /// <summary>
    /// Clean up resources.
    /// </summary>
    /// <param name="disposing">indicate disposing resources</param>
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

    #endregion

    #region Hidden Area - Constructor initialization

    /// <summary>
    /// Builds the panel and the Photo Print object it works on, and joins the package data of
    /// the panel, its customize form and the bin-pack manager.
    /// </summary>
    public FullPanelUserControl()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered", "PP FullPanelUserControl Ctor");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "PP FullPanelUserControl Ctor", strMessage);

        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        // The customize form edits the bin-pack manager's photo list and lays out the same
        // images as the packages.
        _PhotoPrint = new PhotoPrint();
        _PhotoPrint.CustomizeData = _PhotoPrintUserCtrl.CustomizeData;
        _PhotoPrintUserCtrl.Customize_BinPackData = _PhotoPrint.BinPackMgr.MainBinPackData;
        _PhotoPrintUserCtrl.CustomizeData.TemplateRegion = _PhotoPrint.PhotoPrintData.TemplateRegion;
        _PhotoPrintUserCtrl.AllImages = _PhotoPrint.AllImages;
        _TemplateRegionObj = _PhotoPrint.PhotoPrintData.TemplateRegion;

        // The printer settings load in the background; the pages are laid out once they are
        // there.
        _PrinterSettingsUserCtrl.UIReady += new EventHandler(_PS_UC_UIReady);
        _PhotoPrintUserCtrl.CustomizeForm.UpdateBinPackTotalPages +=
            new EventHandler(CustomizeForm_UpdateBinPackTotalPages);
      }
      finally
      {
        strMessage = string.Format("{0} exited", "PP FullPanelUserControl Ctor");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "PP FullPanelUserControl Ctor", strMessage);
      }
    }

    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FullPanelUserControl));
      this._ActivePreviewUserCtrl = new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl();
      this._PhotoPrintUserCtrl = new PhotoPrintUserControl();
      this._PrinterSettingsUserCtrl = new PrinterSettingsBaseControl();
      this.SuspendLayout();

      // _ActivePreviewUserCtrl
      this._ActivePreviewUserCtrl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
          | AnchorStyles.Left)
          | AnchorStyles.Right;
      this._ActivePreviewUserCtrl.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this._ActivePreviewUserCtrl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this._ActivePreviewUserCtrl.Font = ((System.Drawing.Font)(resources.GetObject("_ActivePreviewUserCtrl.Font")));
      this._ActivePreviewUserCtrl.Location = ((System.Drawing.Point)(resources.GetObject("_ActivePreviewUserCtrl.Location")));
      this._ActivePreviewUserCtrl.Name = "_ActivePreviewUserCtrl";
      this._ActivePreviewUserCtrl.PageLayoutDoc = null;
      this._ActivePreviewUserCtrl.Size = ((System.Drawing.Size)(resources.GetObject("_ActivePreviewUserCtrl.Size")));
      this._ActivePreviewUserCtrl.StrUserControlID = "ActivePreviewUserControl";
      this._ActivePreviewUserCtrl.TabIndex = 2;

      // _PhotoPrintUserCtrl
      this._PhotoPrintUserCtrl.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this._PhotoPrintUserCtrl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this._PhotoPrintUserCtrl.Font = ((System.Drawing.Font)(resources.GetObject("_PhotoPrintUserCtrl.Font")));
      this._PhotoPrintUserCtrl.ImagesToPrint = ImagesToPrintOption.ALL_IMAGES;
      this._PhotoPrintUserCtrl.Location = ((System.Drawing.Point)(resources.GetObject("_PhotoPrintUserCtrl.Location")));
      this._PhotoPrintUserCtrl.Name = "_PhotoPrintUserCtrl";
      this._PhotoPrintUserCtrl.PackageSelection = PackageSelectionOption.PACKAGE_1;
      this._PhotoPrintUserCtrl.ResourceAssembly = null;
      this._PhotoPrintUserCtrl.Size = ((System.Drawing.Size)(resources.GetObject("_PhotoPrintUserCtrl.Size")));
      this._PhotoPrintUserCtrl.TabIndex = 0;
      this._PhotoPrintUserCtrl.UserControlID = null;

      // _PrinterSettingsUserCtrl
      this._PrinterSettingsUserCtrl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
          | AnchorStyles.Left);
      this._PrinterSettingsUserCtrl.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this._PrinterSettingsUserCtrl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this._PrinterSettingsUserCtrl.Font = ((System.Drawing.Font)(resources.GetObject("_PrinterSettingsUserCtrl.Font")));
      this._PrinterSettingsUserCtrl.Location = ((System.Drawing.Point)(resources.GetObject("_PrinterSettingsUserCtrl.Location")));
      this._PrinterSettingsUserCtrl.Name = "_PrinterSettingsUserCtrl";
      this._PrinterSettingsUserCtrl.Size = ((System.Drawing.Size)(resources.GetObject("_PrinterSettingsUserCtrl.Size")));
      this._PrinterSettingsUserCtrl.TabIndex = 1;

      // Controls
      this.Controls.Add(this._PrinterSettingsUserCtrl);
      this.Controls.Add(this._PhotoPrintUserCtrl);
      this.Controls.Add(this._ActivePreviewUserCtrl);

      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "FullPanelUserControl";
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

      this.ResumeLayout(false);
    }

    #endregion

    #region Photo Print Asset Tray Manager Read and Write Operations

    /// <summary>
    /// Adds the specified asset to the asset list.
    /// </summary>
    /// <param name="asset">asset to be added</param>
    /// <param name="index">location to be added within asset tray</param>
    private void AddAsset(AssetBase asset, int index)
    {
      // Initialize Custom Package data the first time through
      if (_PhotoPrint.BinPackMgr.NumPages == 0)
      {
        // Set Initial Counts
        _PhotoPrintUserCtrl.CustomizeForm.InitializeBinPacking(
                _PhotoPrintUserCtrl.CustomizeData, _PhotoPrint.PhotoPrintData);
        // The first asset starts the custom package data. Page counts are computed before packing,
        // and the custom package is flagged so the new layout gets options and crop applied.
        _PhotoPrint.BinPackMgr.CalcPageMax();

        _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

        if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
        {
          _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
        }
      }

      // Customize form data and packing are updated only when the package accepted the asset. A
      // rejected asset leaves the custom layout unchanged.
      bool bSuccess = _PhotoPrint.AddTrayAssetToPackage(asset, index);

      // If Adding Asset to Package Succeeds, Update the following ...
      if (bSuccess)
      {
        // 1) Add Asset to Customize Form Data for Display in Custom Package
        // 2) Add Asset to Custom BinPack Data for Computing New Layouts
        _PhotoPrintUserCtrl.CustomizeForm.InitializeNewAsset(
            asset, _PhotoPrint.CustomizeData, _PhotoPrint.PhotoPrintData);

        // The layout is repacked on every accepted add, so the custom page count follows the tray.
        _PhotoPrint.BinPackMgr.PackItUp();
        _PhotoPrint.BinPackMgr.GetPageLayout(_PhotoPrint.PhotoPrintData);

        _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

        if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
        {
          _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
        }
      }
    }

    /// <summary>
    /// Cleans up files used by auto-enhance.
    /// </summary>
    public void CleanTempFilesOnExit()
    {
      // Both helpers remove the temporary files they created, including the auto-enhanced copies.
      PhotoUtil.CleanFilesOnExit();
      PhotoPrint.AutoEnhUtil.CleanUpFilesOnExit();
    }

    #endregion

    #region User Control Utility and Logic Methods

    /// <summary>
    /// Disables all the controls in each user controller.
    /// </summary>
    private void DisableAllControls()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered", "DisableAllControls");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "DisableAllControls", strMessage);

        this.Enabled = false;
        _PhotoPrintUserCtrl.DisableAllControls();
        _ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();
        _ActivePreviewUserCtrl.PreviewCntrl.Refresh();
        _ActivePreviewUserCtrl.Enabled = false;
        _PrinterSettingsUserCtrl.Enabled = false;
      }
      finally
      {
        strMessage = string.Format("{0} exited", "DisableAllControls");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "DisableAllControls", strMessage);
      }
    }

    /// <summary>
    /// Enables all the controls in each user controller.
    /// </summary>
    public void EnableAllControls()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered", "EnableAllControls");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "EnableAllControls", strMessage);

        this.Enabled = true;
        _PhotoPrintUserCtrl.EnableAllControls();
        _ActivePreviewUserCtrl.Enabled = true;
        _PrinterSettingsUserCtrl.Enabled = true;
      }
      finally
      {
        strMessage = string.Format("{0} exited", "EnableAllControls");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "EnableAllControls", strMessage);
      }
    }

    /// <summary>
    /// Update all the user controls.
    /// </summary>
    public void UpdateAllControls()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered", "UpdateAllControls");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "UpdateAllControls", strMessage);

        // Controls are enabled only when there is at least one preview page and a valid printer.
        // Evaluation is short-circuited, so the printer check and its dialog run only when pages
        // exist.
        if (this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count > 0 &&
            this.IsValidPrinterInstalled())
        {
          EnableAllControls();
        }
        else
        {
          DisableAllControls();

          // But before we finish,
          // if there are no images to print ==> Launch a Dialog that says so!

          if (this.ActivateFlag &&
              this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count < 1 &&
              !_NoPrinter)
          {
            NoImagesSelectedDialog dlgNoImagesSelected = new NoImagesSelectedDialog();
            dlgNoImagesSelected.ShowDialog();
          }
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to Update All Controls!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "UpdateAllControls", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited", "UpdateAllControls");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "UpdateAllControls", strMessage);
      }
    }

    /// <summary>
    /// Updates the Launch Counters.
    /// </summary>
    private void UpdateLaunchCounters()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered", "UpdateLaunchCounters");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "UpdateLaunchCounters", strMessage);

        strMessage = "Invoke Component Launched Counter Method.";
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "UpdateLaunchCounters", strMessage);

        PrintComponentCounter.ComponentLaunched(PrintComponentID.PHOTO_PRINT);
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            "Unable to Update Launch Counters!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "UpdateLaunchCounters", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited", "UpdateLaunchCounters");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "UpdateLaunchCounters", strMessage);
      }
    }

    /// <summary>
    /// Updates the Print Counters.
    /// </summary>
    private void UpdatePrintCounters()
    {
      int layoutType = 0;  // Default to Custom
      MediaPrintedData mediaData = null;
      PhotoPackagesPrintedData printData = null;
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered", "UpdatePrintCounters");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "UpdatePrintCounters", strMessage);

        strMessage = "Get Media Printed Data.";
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "UpdatePrintCounters", strMessage);

        // Printed media is recorded as one copy of NavigationTotal pages on the selected paper
        // size.
        mediaData = new MediaPrintedData(
            PrintComponentID.PHOTO_PRINT,
            1,  // 1 Copy
            ActivePreviewUserCtrl.PreviewCntrl.NavigationTotal,  // Number of Pages
            PrinterSettingsUserCtrl.SelectedPaperSize);

        strMessage = "Invoke Media Printed Counter Method.";
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "UpdatePrintCounters", strMessage);
        PrintComponentCounter.MediaPrinted(mediaData);

        // Predefined radio buttons map to layout types 1 to 4 and custom maps to 0. If no button
        // is checked, type 1 is reported.
        if (_PhotoPrintUserCtrl.RadioButtonCustom.Checked)
        {
          layoutType = 0;  // Custom
        }
        else if (_PhotoPrintUserCtrl.RadioButtonIcon1.Checked)
        {
          layoutType = 1;
        }
        else if (_PhotoPrintUserCtrl.RadioButtonIcon2.Checked)
        {
          layoutType = 2;
        }
        else if (_PhotoPrintUserCtrl.RadioButtonIcon3.Checked)
        {
          layoutType = 3;
        }
        else if (_PhotoPrintUserCtrl.RadioButtonIcon4.Checked)
        {
          layoutType = 4;
        }
        else
        {
          layoutType = 1;
        }

        strMessage = "Get Photo Packages Printed Data Object.";
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "UpdatePrintCounters", strMessage);
        printData = new PhotoPackagesPrintedData(
            1,
            ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count,
            layoutType,
            TemplateRegionObj);

        strMessage = "Invoke Photo Packages Printed Counter Method.";
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "UpdatePrintCounters", strMessage);
        PrintComponentCounter.PhotoPackagesPrinted(printData);
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            "Unable to Update Print Counters!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "UpdatePrintCounters", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited", "UpdatePrintCounters");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "UpdatePrintCounters", strMessage);
      }
    }

    #endregion

    #region Active Preview Event Handlers

    private void _AP_UC_PreviewModified(object sender, PreviewModifiedEventArgs e)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_AP_UC_PreviewModified");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_AP_UC_PreviewModified", strMessage);

        // User dragged the image graphic ... disable DB cropping
        _PhotoPrintUserCtrl.MoreOptionsData.CropSetting = CropEnum.USER_CROP;
        // Reset the ActivePreview 'Dirty' Flag
        _ActivePreviewUserCtrl.PreviewCntrl.ResetDirtyFlag();
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_AP_UC_PreviewModified");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_AP_UC_PreviewModified", strMessage);
      }
    }

    /// <summary>
    /// Event Handler for Active Preview Control sending Page Changed Events
    /// to keep the Tray Selection in sync with the Active Preview Selection.
    /// </summary>
    /// <param name="sender">Event Sender</param>
    /// <param name="e">Event Arguments</param>
    private void _AP_UC_ActivePreviewPageChanged(
        object sender, PageChangedEventArgs e)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_AP_UC_ActivePreviewPageChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_AP_UC_ActivePreviewPageChanged", strMessage);

        if (_PhotoPrint.PhotoPrintData.PackageSelectionOption !=
            PackageSelectionOption.PACKAGE_CUSTOM)
        {
          // Each predefined page's first drawing object is taken as the linked image for that
          // page. Custom pages are skipped because one page can hold several photos.
          string docTrayName = ((ImageGraphic)
              ((IXVEVO.CUE.Printing.ActivePreview.LinkedImageGraphic)
              _ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces[e.ActivePage].
              DrawingObjects[0])).ImagePath;
          // A case-sensitive compare is used here. ForceTrayToSelectItem then does its own
          // case-insensitive check before raising the event.
          if (string.Compare(docTrayName,
              _PhotoPrint.IPrintFxTray.GetCurrentItem().PathName,
              false,
              CultureInfo.CurrentCulture) != 0)
          {
            this.ForceTrayToSelectItem(docTrayName);
          }
        }
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_AP_UC_ActivePreviewPageChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_AP_UC_ActivePreviewPageChanged", strMessage);
      }
    }

    /// <summary>
    /// Event Handler for Active Preview Control sending Print Events
    /// so that the application can initiate the printing process.
    /// </summary>
    /// <param name="sender">Event Sender</param>
    /// <param name="e">Event Arguments</param>
    private void _AP_UC_ActivePreviewPrint(object sender,
      ActivePreviewPrintEventArgs e)
    {
      bool bIsValidPrinterInstalled = false;
      PrintLayout printObj = null;
      string strMessage = string.Empty;
      strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_AP_UC_ActivePreviewPrint");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_AP_UC_ActivePreviewPrint", strMessage);

        strMessage = "Check If Valid Printer Is Installed!";
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "_AP_UC_ActivePreviewPrint", strMessage);
        bIsValidPrinterInstalled = this.IsValidPrinterInstalled();

        // Test first to see if a Valid Printer is Installed
        // This could have gotten out of sync if the user were to install a
        // printer between app launches
        if (!bIsValidPrinterInstalled)
        {
          strMessage = "Valid Installed Printer NOT Found ... " +
              "Disable All Controls and Return.";
          PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
              CLASSNAME, "_AP_UC_ActivePreviewPrint", strMessage);
          DisableAllControls();
          return;
        }

        // Test to see if there are any Preview User Controls to print
        if (_ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count < 1)
        {
          strMessage = "Nothing To Print ... Disable All Controls and Return.";
          PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
              CLASSNAME, "_AP_UC_ActivePreviewPrint", strMessage);
          DisableAllControls();

          if (_Activated)
          {
            NoImagesSelectedDialog dlgNoImagesSelected = new NoImagesSelectedDialog();
            dlgNoImagesSelected.ShowDialog();
          }

          return;
        }

        // The layout is taken from the live preview, so user drags and crops are printed as shown.
        printObj = _ActivePreviewUserCtrl.
            ActivePreviewToPageLayoutDataConvert.
            CreatePrintLayout(_ActivePreviewUserCtrl.PreviewCntrl);

        // The print document is refreshed from the printer settings control immediately before
        // printing, so the selected printer and paper apply.
        _PhotoPrint.PhotoPrintData.PrintDocument = _PrinterSettingsUserCtrl.PrintDocument;

        _PhotoPrint.PhotoPrintController.Print(printObj, _PhotoPrint.PhotoPrintData);

        // Counters and the recently printed list are updated only after Print returns without
        // throwing.
        UpdatePrintCounters();

        UpdateMostRecentlyPrinted();
      }
      catch (IOException ex)
      {
        string myTitle = string.Format(
            IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
            IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources._HPImageZoneWDash),
            IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
            IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources.QuickPrint));
        MessageDialog.Show(ex.Message, myTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      catch (System.Exception ex)
      {
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "_AP_UC_ActivePreviewPrint", ex.Message);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_AP_UC_ActivePreviewPrint");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_AP_UC_ActivePreviewPrint", strMessage);
      }
    }

    #endregion

    #region Photo Print User Control Related Methods and Event Handlers

    public void CustomizeForm_GetPhotoPrintData(object sender,
        GetPhotoPrintDataEventArgs args)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "CustomizeForm_GetPhotoPrintData");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "CustomizeForm_GetPhotoPrintData", strMessage);

        args.PhotoPrintData = _PhotoPrint.PhotoPrintData;
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "CustomizeForm_GetPhotoPrintData");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "CustomizeForm_GetPhotoPrintData", strMessage);
      }
    }

    private void CustomizeForm_UpdateBinPackTotalPages(object sender, System.EventArgs args)
    {
      // Only called when user presses the update button ... so rebinpack, etc.
      _PhotoPrint.BinPackMgr.CalcPageMax();
      // The page maximum is recalculated before packing. The form then shows the resulting page
      // count.
      _PhotoPrint.BinPackMgr.PackItUp();
      _PhotoPrint.BinPackMgr.GetPageLayout(_PhotoPrint.PhotoPrintData);

      _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

      if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
      {
        _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
      }

      _PhotoPrintUserCtrl.CustomizeForm.SetTotalPagesValue(_PhotoPrint.BinPackMgr.NumPages);
    }

    private void _PP_UC_CustomPackageDataChanged(
        object sender, CustomPackageDataChangedEventArgs e)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_PP_UC_CustomPackageDataChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_PP_UC_CustomPackageDataChanged", strMessage);

        CustomizeData dataNew = e.NewValue;
        CustomizeData dataOld = e.OldValue;

        // If Form Cancelled ... we are done
        if (dataNew.Canceled)
        {
          // If changes were not saved ... revert back to previous View
          // The Photo List needs to be restored along with the BinPack.
          _PhotoPrintUserCtrl.Customize_BinPackData = dataNew.BinPackData;
          // On cancel, the tray view and the bin pack manager both get the data carried in the
          // cancelled result, and the layout is repacked from it.
          _PhotoPrint.BinPackMgr.MainBinPackData = dataNew.BinPackData;
          _PhotoPrint.BinPackMgr.CalcPageMax();
          _PhotoPrint.BinPackMgr.PackItUp();
          _PhotoPrint.BinPackMgr.GetPageLayout(_PhotoPrint.PhotoPrintData);
        }

        // Options are reapplied on the custom package whether the form was saved or cancelled.
        _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

        if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
        {
          _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
        }

        // Update Views since the changes included everything but the Title Text!    
        UpdateActivePreviewUserControl(_PhotoPrint.PhotoPrintData);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_PP_UC_CustomPackageDataChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_PP_UC_CustomPackageDataChanged", strMessage);
      }
    }

    private void _PP_UC_ImagesToPrintChanged(
        object sender, ImagesToPrintChangedEventArgs e)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_PP_UC_ImagesToPrintChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_PP_UC_ImagesToPrintChanged", strMessage);

        SetAllApplyCropSettingsFlags(true);

        ResetCacheAndAssetLists();

        // Single selection keeps only the tray's current item. The other option reloads every tray
        // image and rebuilds the bin packing from scratch.
        if (e.NewValue == ImagesToPrintOption.SINGLE_SELECTION)
        {
          AssetBase currentAsset = _PhotoPrint.IPrintFxTray.GetCurrentItem();
          AddAsset(currentAsset, 0);
        }
        else
        {
          _PhotoPrint.PopulateAllImagesCollection(_PhotoPrint.IPrintFxTray);

          // The customize form is marked uninitialised so InitializeBinPacking rebuilds its data
          // from the reloaded images.
          _PhotoPrintUserCtrl.CustomizeForm.ResetInitializedFlag();

          _PhotoPrintUserCtrl.CustomizeForm.InitializeBinPacking(
              _PhotoPrintUserCtrl.CustomizeData, _PhotoPrint.PhotoPrintData);

          _PhotoPrint.BinPackMgr.CalcPageMax();
          _PhotoPrint.BinPackMgr.PackItUp();

          _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;
        }

        // The option is stored only after the lists are rebuilt and before the preview update that
        // reads it.
        _PhotoPrint.PhotoPrintData.ImagesToPrintOption = e.NewValue;

        UpdateActivePreviewUserControl(_PhotoPrint.PhotoPrintData);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_PP_UC_ImagesToPrintChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_PP_UC_ImagesToPrintChanged", strMessage);
      }
    }

    private void _PP_UC_MorePackageDataChanged(
        object sender, MorePackageDataChangedEventArgs e)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_PP_UC_MorePackageDataChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_PP_UC_MorePackageDataChanged", strMessage);

        MoreOptionsData dataOld = e.OldValue;
        MoreOptionsData dataNew = e.NewValue;
        PageLayoutToActivePreview pageLayoutToActivePreView =
            new PageLayoutToActivePreview();
        ActivePreviewToPageLayout activePreviewToPageLayout =
            new ActivePreviewToPageLayout();
        ActivePreviewControl activePreviewObj;
        PhotoPrintData myPrintData = new PhotoPrintData();
        string layoutXML;
        bool bFirstTime = true;  // See IF-branch logic below ...
        bool bConvertActivePreviewToPageLayoutNeeded = false;

        // Only recalculate the print layout if the data has changed
        // or if no cancel has happened ...
        if (!e.NewValue.Canceled)
        {
          // The preview is captured first so any user edits on the current package are saved into
          // its input XML before every package is regenerated.
          PrintLayout xmlObj =
              _ActivePreviewUserCtrl.ActivePreviewToPageLayoutDataConvert.CreatePrintLayout(_ActivePreviewUserCtrl.PreviewCntrl);

          if (_PhotoPrint.PhotoPrintData.PackageSelectionOption != PackageSelectionOption.PACKAGE_CUSTOM)
          {
            if (xmlObj.Pages.Count > 0)
            {
              _PhotoPrint.PhotoPrintController.UpdateInputXmlDocString(xmlObj,
                                                                       _PhotoPrint.PhotoPrintData);
            }
          }
          else
          {
            _PhotoPrint.BinPackMgr.UpdateInputXmlDocString(xmlObj);
          }

          // Rebuilds the layout for all five packages, not just the selected one. Each package's
          // cached input XML and per-package flags then reflect the new options when the user
          // switches to it. TotalPackageCount must match the number of cases below.
          for (int i = 0; i < TotalPackageCount; i++)
          {
            // Check each package that exists on PageLayout sticker forms
            switch (i)
            {
              case 0:
                myPrintData.PackageSelectionOption = PackageSelectionOption.PACKAGE_1;
                break;

              case 1:
                myPrintData.PackageSelectionOption = PackageSelectionOption.PACKAGE_2;
                break;

              case 2:
                myPrintData.PackageSelectionOption = PackageSelectionOption.PACKAGE_3;
                break;

              case 3:
                myPrintData.PackageSelectionOption = PackageSelectionOption.PACKAGE_4;
                break;

              case 4:
                myPrintData.PackageSelectionOption = PackageSelectionOption.PACKAGE_CUSTOM;
                // Only the custom entry copies the print document, because the custom layout
                // depends on page metrics of the selected printer and paper.
                myPrintData.PrintDocument = _PhotoPrint.PhotoPrintData.PrintDocument;
                break;

              default:
                myPrintData.PackageSelectionOption = PackageSelectionOption.PACKAGE_1;
                break;
            }

            // The four predefined packages get their layout from the controller. The custom
            // package takes it from the bin pack manager.
            if (myPrintData.PackageSelectionOption != PackageSelectionOption.PACKAGE_CUSTOM)
            {
              layoutXML = _PhotoPrint.PhotoPrintController.
                  GetPageLayoutDocString
                  (myPrintData,
                   _PhotoPrintUserCtrl.MoreOptionsData,
                   _PhotoPrint.AutoEnhUtil);
            }
            else
            {
              // The custom package may not have been packed yet. This is the same first-time
              // initialisation used in AddAsset and UpdateActivePreviewUserControl, and it must
              // run before the layout is read.
              if (_PhotoPrint.BinPackMgr.NumPages == 0)
              {
                // Set Initial Counts
                _PhotoPrintUserCtrl.CustomizeForm.InitializeBinPacking(
                  _PhotoPrintUserCtrl.CustomizeData, _PhotoPrint.PhotoPrintData);

                _PhotoPrint.BinPackMgr.CalcPageMax();
                _PhotoPrint.BinPackMgr.PackItUp();

                _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

                if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
                {
                  _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
                }
              }

              // PrintLayoutXMLstring is the cached
              // value returned by last GetPageLayout().
              if (String.Compare(_PhotoPrint.BinPackMgr.PrintLayoutXMLstring,
                  string.Empty, true, CultureInfo.CurrentCulture) == 0)
              {
                layoutXML = _PhotoPrint.BinPackMgr.GetPageLayout(myPrintData);
              }
              else
              {
                layoutXML = _PhotoPrint.BinPackMgr.PrintLayoutXMLstring;
              }
            }

            // If Auto Adjust Changes ... modify XML Data ...
            if (dataOld.AutoAdjust != dataNew.AutoAdjust)
            {
              xmlObj = PrintLayout.DeSerialize(layoutXML);

              if (dataNew.AutoAdjust)
              {
                // bFirstTime starts true and is cleared after first use. So
                // only the first package in the loop that needs enhancement calls the version with
                // UI. Every later package uses GetAutoEnhancedVersionsWithoutUI, so the user sees
                // at most one enhancement dialog per options change.
                if (bFirstTime)
                {
                  _PhotoPrint.AutoEnhUtil.
                      GetAutoEnhancedVersions(xmlObj);

                  bFirstTime = false;
                }
                else
                {
                  _PhotoPrint.AutoEnhUtil.
                      GetAutoEnhancedVersionsWithoutUI(xmlObj);
                }
              }
              else
              {
                _PhotoPrint.AutoEnhUtil.RestoreOriginalVersions(xmlObj);
              }

              layoutXML = PrintLayout.Serialize(xmlObj);

              // Need to do this since we have modified the XML string
              bConvertActivePreviewToPageLayoutNeeded = true;
            }

            // Flag 'Design Surface Layout' to recreate Leading Graphic BG for each
            // new View ... scaled off of the completely loaded layoutXML data.
            if (dataOld.CropSetting != dataNew.CropSetting)
            {
              // Only packages that already have a key in ApplyCropFlags are marked. Missing keys
              // are never added here.
              if (_PhotoPrint.ApplyCropFlags.ContainsKey(myPrintData.PackageSelectionOption))
              {
                _PhotoPrint.ApplyCropFlags[myPrintData.PackageSelectionOption] = true;
              }
            }

            if (dataOld.PrintDate != dataNew.PrintDate)
            {
              // Only need to do this if PD = False
              // The 2nd statement is to clear out the date if PD is False
              if (!dataNew.PrintDate &&
                  _PhotoPrint.ClearPrintDateFlags.ContainsKey(myPrintData.PackageSelectionOption))
              {
                _PhotoPrint.ClearPrintDateFlags[myPrintData.PackageSelectionOption] = true;
              }
            }

            // Create the Preview
            activePreviewObj = pageLayoutToActivePreView.
                CreateAndPopulateActivePreview(layoutXML);

            if (bConvertActivePreviewToPageLayoutNeeded)
            {
              PrintLayout printObj = activePreviewToPageLayout.
                  CreatePrintLayout(activePreviewObj);

              // An empty predefined layout falls through to the bin pack manager as well as the
              // custom package does. Only a predefined package with at least one page updates the
              // controller.
              if (printObj.Pages.Count > 0 &&
                  myPrintData.PackageSelectionOption != PackageSelectionOption.PACKAGE_CUSTOM)
              {
                _PhotoPrint.PhotoPrintController.UpdateInputXmlDocString(
                    printObj, myPrintData);
              }
              else
              {
                _PhotoPrint.BinPackMgr.UpdateInputXmlDocString(
                    printObj);
              }

              // Reset calculation flag
              bConvertActivePreviewToPageLayoutNeeded = false;
            }
          }

          // Update Sticker Forms Picture ...
          UpdateActivePreviewUserControl(_PhotoPrint.PhotoPrintData);
        }
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_PP_UC_MorePackageDataChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_PP_UC_MorePackageDataChanged", strMessage);
      }
    }

    private void _PS_UC_OrientationChanged(
        object sender, OrientationChangedEventArgs e)
    {
      PhotoPrintData pData = _PhotoPrint.PhotoPrintData;
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_PS_UC_OrientationChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_PS_UC_OrientationChanged", strMessage);

        if (pData.PackageSelectionOption == PackageSelectionOption.PACKAGE_CUSTOM)
        {
          // Only the custom package applies the new orientation. The page metrics must be
          // refreshed before packing so the bin packer uses the rotated page.
          pData.PrintDocument.DefaultPageSettings.Landscape = e.IsLandscape;

          _PhotoPrint.BinPackMgr.GetPageMetrics(pData);
          _PhotoPrintUserCtrl.CustomizeForm.SetCurrentPaperSize(pData);
          _PhotoPrint.BinPackMgr.PackItUp();
          _PhotoPrint.BinPackMgr.GetPageLayout(pData);

          _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

          if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
          {
            _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
          }

          // Update View ...
          UpdateActivePreviewUserControl(pData);
        }
        else
        {
          // Predefined packages do not support landscape. The orientation is forced back to
          // portrait instead of rebuilding the layout.
          if (_PrinterSettingsUserCtrl.SelectedOrientation ==
              Win32GDI.dmOrient.DMORIENT_LANDSCAPE)
          {
            _PrinterSettingsUserCtrl.SelectedOrientation =
                Win32GDI.dmOrient.DMORIENT_PORTRAIT;
          }
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to update Paper Size!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "_PS_UC_OrientationChanged", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_PS_UC_OrientationChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_PS_UC_OrientationChanged", strMessage);
      }
    }

    private void _PP_UC_PackageSelectionChanged(
        object sender, PackageSelectionChangedEventArgs e)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_PP_UC_PackageSelectionChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_PP_UC_PackageSelectionChanged", strMessage);

        // The current preview is saved into the outgoing package's input XML before the selection
        // changes. Edits on that package survive switching back. Empty predefined previews are not
        // saved.
        PrintLayout xmlObj =
            _ActivePreviewUserCtrl.
            ActivePreviewToPageLayoutDataConvert.
            CreatePrintLayout(_ActivePreviewUserCtrl.PreviewCntrl);

        if (_PhotoPrint.PhotoPrintData.PackageSelectionOption != PackageSelectionOption.PACKAGE_CUSTOM)
        {
          if (xmlObj.Pages.Count > 0)
          {
            _PhotoPrint.PhotoPrintController.UpdateInputXmlDocString(xmlObj,
                                                                     _PhotoPrint.PhotoPrintData);
          }
        }
        else
        {
          _PhotoPrint.BinPackMgr.UpdateInputXmlDocString(xmlObj);
        }

        // Set Current Package Selection
        _PhotoPrint.PhotoPrintData.PackageSelectionOption = e.NewValue;

        // Check for Errant Paper Sizes ...
        if (e.OldValue == PackageSelectionOption.PACKAGE_CUSTOM &&
            (e.NewValue == PackageSelectionOption.PACKAGE_1 ||
            e.NewValue == PackageSelectionOption.PACKAGE_2 ||
            e.NewValue == PackageSelectionOption.PACKAGE_3 ||
            e.NewValue == PackageSelectionOption.PACKAGE_4))
        {
          this.TransitionToPreDefinedPack();
        }
        else if (e.NewValue == PackageSelectionOption.PACKAGE_CUSTOM &&
            (e.OldValue == PackageSelectionOption.PACKAGE_1 ||
            e.OldValue == PackageSelectionOption.PACKAGE_2 ||
            e.OldValue == PackageSelectionOption.PACKAGE_3 ||
            e.OldValue == PackageSelectionOption.PACKAGE_4))
        {
          this.TransitionToCustomPack();
        }

        // Update Sticker Forms Picture ...
        UpdateActivePreviewUserControl(_PhotoPrint.PhotoPrintData);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_PP_UC_PackageSelectionChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_PP_UC_PackageSelectionChanged", strMessage);
      }
    }

    #endregion

    #region Printer Settings User Control Utility and Event Handling Logic

    private void _PS_UC_PaperSizeChanged(object sender, PaperSizeChangedEventArgs e)
    {
      PhotoPrintData pData = _PhotoPrint.PhotoPrintData;
      PaperSize paperSizeObj;
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_PS_UC_PaperSizeChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_PS_UC_PaperSizeChanged", strMessage);

        // User has successfully selected new paper size
        paperSizeObj = e.PaperSize;

        // Both the document's page settings and the printer settings' default page settings
        // receive the size, so neither keeps the old paper.
        pData.PrintDocument.DefaultPageSettings.PaperSize = paperSizeObj;
        pData.PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = paperSizeObj;

        SetAllApplyCropSettingsFlags(true);

        // The custom package repacks at once and may gain or lose predefined-package availability.
        // Predefined packages only record the paper type and defer the custom repack.
        if (_PhotoPrintUserCtrl.RadioButtonCustom.Checked)
        {
          _PhotoPrintUserCtrl.CustomizeForm.UpdatePhotoSizeList(_PhotoPrint.PhotoPrintData);

          _PhotoPrint.BinPackMgr.GetPageMetrics(pData);
          _PhotoPrintUserCtrl.CustomizeForm.SetCurrentPaperSize(pData);
          _PhotoPrint.BinPackMgr.PackItUp();
          _PhotoPrint.BinPackMgr.GetPageLayout(pData);

          _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

          TestCurrentPaperSizeForPreDefinedPack();
        }
        else
        {
          // Predefined packages keep the paper type for their layouts. The width and height come
          // from the printer settings just updated.
          pData.PaperType = PhotoUtil.
              GetPaperType(pData.PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize.Width,
              pData.PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize.Height);

          // Check Custom Pack - for next "Update View" ... to see if anything was changed
          // If paper size is different, binpacking will be recalculated ...
          _PhotoPrint.BinPackMgr.UpdateCustomPkgPaperFlag = true;
        }
        // The preview is rebuilt before the paper name label is updated. An exception earlier in
        // this block leaves the label showing the old size.
        UpdateActivePreviewUserControl(pData);

        UpdatePaperSizeChangeInActivePreviewControl(e.PaperSize.PaperName);
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to update Paper Size!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "_PS_UC_PaperSizeChanged", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_PS_UC_PaperSizeChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_PS_UC_PaperSizeChanged", strMessage);
      }
    }

    private void _PS_UC_PrinterChanged(object sender, PrinterChangedEventArgs e)
    {
      PhotoPrintData pData = _PhotoPrint.PhotoPrintData;
      string strMessage = string.Empty;

      try
      {
        // A printer change can change the page, so every package gets a fresh crop pass.
        SetAllApplyCropSettingsFlags(true);

        // Create Print Document and Printer Settings from Selected Printer
        this._PhotoPrint.PhotoPrintData.PrintDocument = _PrinterSettingsUserCtrl.PrintDocument;

        if (_PhotoPrint.PhotoPrintData.PackageSelectionOption == PackageSelectionOption.PACKAGE_CUSTOM)
        {
          _PhotoPrintUserCtrl.CustomizeForm.UpdatePhotoSizeList(_PhotoPrint.PhotoPrintData);

          _PhotoPrint.BinPackMgr.GetPageMetrics(pData);
          _PhotoPrintUserCtrl.CustomizeForm.SetCurrentPaperSize(pData);
          _PhotoPrint.BinPackMgr.PackItUp();
          _PhotoPrint.BinPackMgr.GetPageLayout(pData);

          _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

          TestCurrentPaperSizeForPreDefinedPack();
        }
        else
        {
          // Error Check Landscape -> There is no Landscape on CP/BP Layouts!
          if (this._PrinterSettingsUserCtrl.SelectedOrientation ==
            Win32GDI.dmOrient.DMORIENT_LANDSCAPE)
          {
            _PrinterSettingsUserCtrl.SelectedOrientation =
              Win32GDI.dmOrient.DMORIENT_PORTRAIT;

            // Check Custom Pack - for next "Update View" ...
            // If undresirable orientation, binpacking will be recalculated ...
            _PhotoPrint.BinPackMgr.UpdateCustomPkgOrientationFlag = true;
          }

          // The default paper size is picked again for the new printer, and the custom repack is
          // deferred with the paper flag.
          InitialDefaultPaperSize();

          // Check Custom Pack - for next "Update View" ...
          // If paper size is different, binpacking will be recalculated ...
          _PhotoPrint.BinPackMgr.UpdateCustomPkgPaperFlag = true;
        }

        UpdateActivePreviewUserControl(pData);
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to update Printer!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "_PS_UC_PrinterChanged", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_PS_UC_PrinterChanged");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_PS_UC_PrinterChanged", strMessage);
      }
    }

    /// <summary>
    /// This is a work around so that the PrintCounter in the hpqmipi26 printer driver
    /// doesn't launch Executive until we tell it to ...
    /// </summary>
    private void _PS_UC_UIReady(object sender, System.EventArgs e)
    {
      bool bIsValidPrinterInstalled = false;
      PhotoPrintData pData = _PhotoPrint.PhotoPrintData;
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "_PS_UC_UIReady");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "_PS_UC_UIReady", strMessage);

        // The Flag is to avoid callback processing in regard to:
        // UpdateLaunchCounters before UI_ReadyFlag is true enables other controls
        // Which in turn generate Callbacks defeating the whole purpose!
        if (!_UI_ReadyFlag)
        {
          strMessage = "Invoke Component Launched Counter Method.";
          PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "_PS_UC_UIReady", strMessage);

          UpdateLaunchCounters();
        }

        // Set before the printer check, so a missing printer still marks the UI ready and a later
        // event will not recount the launch.
        _UI_ReadyFlag = true;

        // Set up the Paper Size Filter if this FPUserControl is for a Template.
        // We have to do this here because it is the first chance in the UI logic to do so, since
        // the user control cannot be accessed until Load fires, AFTER construction occurs.
        _PrinterSettingsUserCtrl.PaperSizeOnPerPrinterBasis = true;

        // We have to reset the floating point unit exception control word because some native C++
        // code modifies it and since this is a process wide variable, if something else the
        // UserControl is using modifies it the CLR's floating point will again have exceptions which
        // will break the UI.
        ResetFPUExceptionMask();

        bIsValidPrinterInstalled = this.IsValidPrinterInstalled();

        // Test first to see if a Valid Printer is Installed
        // This could have gotten out of sync if the user were to install a
        // printer between app launches
        if (!bIsValidPrinterInstalled)
        {
          strMessage = "Valid Installed Printer NOT Found ... " +
              "Disable All Controls and Return.";
          PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
              CLASSNAME, "_PS_UC_UIReady", strMessage);
          // This returns without disabling controls. The printer check has already shown the
          // no-printer dialog.
          return;
        }

        // Create Print Document and Printer Settings from Selected Printer
        this._PhotoPrint.PhotoPrintData.PrintDocument = _PrinterSettingsUserCtrl.PrintDocument;

        _PhotoPrint.BinPackMgr.GetPageMetrics(pData);
        _PhotoPrintUserCtrl.CustomizeForm.SetCurrentPaperSize(pData);

        // Forces portrait and then picks a default paper size. This runs after the metrics above,
        // so a paper change made here arrives through the paper size event.
        PrinterSettingsInitialization();

        // With no images the preview is not built, which avoids the no-images dialog during
        // start-up.
        if (_PhotoPrint.AllImages.Count > 0)
        {
          UpdateActivePreviewUserControl(pData);
        }

        UpdatePaperSizeChangeInActivePreviewControl
            (_PrinterSettingsUserCtrl.SelectedPaperSize.PaperName);
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            "***** EXCEPTION ***** Unable to initialize after PS UI Ready event!\n\n {0}\n\n", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "_PS_UC_UIReady", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "_PS_UC_UIReady");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "_PS_UC_UIReady", strMessage);
      }
    }

    private void _PS_UC_UnsupportedPaperSizeSelected(
        object sender, UnsupportedPaperSizeSelectedEventArgs e)
    {
      if (this.ShowDialogsFlag)
      {
        bool checkBoxValue = false;
        string myTitle = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
            IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources._HPImageZone,
            Thread.CurrentThread.CurrentCulture);

        string myMessage = string.Empty;
        if (_PhotoPrint.PhotoPrintData.TemplateRegion == TemplateRegion.US)
        {
          myMessage = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
              IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources.NoPredefinedPkgMsgUS,
              Thread.CurrentThread.CurrentCulture);
        }
        else
        {
          myMessage = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(
              IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources.NoPredefinedPkgMsgNonUS,
              Thread.CurrentThread.CurrentCulture);
        }

        IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.ShowWithCheckbox(
          myMessage, myTitle, ref checkBoxValue, MessageBoxButtons.OK);
        // Checking the box turns off this dialog through ShowDialogsFlag, which also updates the
        // shared print state.
        if (checkBoxValue)
        {
          this.ShowDialogsFlag = false;
        }
      }
    }

    #endregion

    #region Full Panel Photo Print User Control - Common Logic Implementation

    /// <summary>
    /// Register Event Handlers.
    /// </summary>
    public void RegisterEvents()
    {
      // Activation is set on every call, but handlers are attached only once. Calling this twice
      // does not double the handlers.
      _Activated = true;

      if (!_InitializedEvents)
      {
        //
        // Active Preview
        //
        ActivePreviewControl apCntrl = this._ActivePreviewUserCtrl.PreviewCntrl;

        this._ActivePreviewUserCtrl.ActivePreviewPrint +=
          new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl.ActivePreviewPrintEventHandler(
          this._AP_UC_ActivePreviewPrint);
        apCntrl.PageChanged += new IXVEVO.CUE.Printing.ActivePreview.PageChangedEventHandler(
          this._AP_UC_ActivePreviewPageChanged);
        apCntrl.PreviewModified += new IXVEVO.CUE.Printing.ActivePreview.PreviewModifiedEventHandler(
          this._AP_UC_PreviewModified);

        //
        // Photo Print
        //
        this._PhotoPrintUserCtrl.CustomizeForm.GetPhotoPrintData +=
          new GetPhotoPrintDataEventHandler(this.CustomizeForm_GetPhotoPrintData);
        this._PhotoPrintUserCtrl.CustomPackageDataChanged +=
          new PhotoPrintUserControl.CustomPackageDataChangedEventHandler(
          this._PP_UC_CustomPackageDataChanged);
        this._PhotoPrintUserCtrl.ImagesToPrintChanged +=
          new PhotoPrintUserControl.ImagesToPrintChangedEventHandler(
          this._PP_UC_ImagesToPrintChanged);
        this._PhotoPrintUserCtrl.MorePackageDataChanged +=
          new PhotoPrintUserControl.MorePackageDataChangedEventHandler(
          this._PP_UC_MorePackageDataChanged);
        this._PhotoPrintUserCtrl.PackageSelectionChanged +=
          new PhotoPrintUserControl.PackageSelectionChangedEventHandler(
          this._PP_UC_PackageSelectionChanged);

        //
        // Printer Settings
        //
        this._PrinterSettingsUserCtrl.OrientationChanged +=
          new PrinterSettingsBaseControl.OrientationChangedEventHandler(
          this._PS_UC_OrientationChanged);
        this._PrinterSettingsUserCtrl.PaperSizeChanged +=
          new PrinterSettingsBaseControl.PaperSizeChangedEventHandler(
          this._PS_UC_PaperSizeChanged);
        this._PrinterSettingsUserCtrl.PrinterChanged +=
          new PrinterSettingsBaseControl.PrinterChangedEventHandler(
          this._PS_UC_PrinterChanged);
        this._PrinterSettingsUserCtrl.UnsupportedPaperSizeSelected +=
          new PrinterSettingsBaseControl.UnsupportedPaperSizeSelectedEventHandler(
          this._PS_UC_UnsupportedPaperSizeSelected);

        _InitializedEvents = true;
      }
    }

    /// <summary>
    /// Unregister Event Handlers.
    /// </summary>
    public void UnRegisterEvents()
    {
      // Removing a handler that is not attached has no effect on a .NET event, so this is harmless
      // when RegisterEvents has not run. Clearing _InitializedEvents lets the next RegisterEvents
      // attach them again.
      _Activated = false;

      //
      // Active Preview
      //
      ActivePreviewControl apCntrl = this._ActivePreviewUserCtrl.PreviewCntrl;

      this._ActivePreviewUserCtrl.ActivePreviewPrint -=
        new IXVEVO.CUE.Printing.Apps.BasePrintComponent.ActivePreviewUserControl.ActivePreviewPrintEventHandler(
        this._AP_UC_ActivePreviewPrint);
      apCntrl.PageChanged -= new IXVEVO.CUE.Printing.ActivePreview.PageChangedEventHandler(
        this._AP_UC_ActivePreviewPageChanged);
      apCntrl.PreviewModified -= new IXVEVO.CUE.Printing.ActivePreview.PreviewModifiedEventHandler(
        this._AP_UC_PreviewModified);

      //
      // Photo Print
      //
      this._PhotoPrintUserCtrl.CustomizeForm.GetPhotoPrintData -=
          new GetPhotoPrintDataEventHandler(this.CustomizeForm_GetPhotoPrintData);
      this._PhotoPrintUserCtrl.CustomPackageDataChanged -=
        new PhotoPrintUserControl.CustomPackageDataChangedEventHandler(
        this._PP_UC_CustomPackageDataChanged);
      this._PhotoPrintUserCtrl.ImagesToPrintChanged -=
        new PhotoPrintUserControl.ImagesToPrintChangedEventHandler(
        this._PP_UC_ImagesToPrintChanged);
      this._PhotoPrintUserCtrl.MorePackageDataChanged -=
        new PhotoPrintUserControl.MorePackageDataChangedEventHandler(
        this._PP_UC_MorePackageDataChanged);
      this._PhotoPrintUserCtrl.PackageSelectionChanged -=
        new PhotoPrintUserControl.PackageSelectionChangedEventHandler(
        this._PP_UC_PackageSelectionChanged);

      //
      // Printer Settings
      //
      this._PrinterSettingsUserCtrl.OrientationChanged -=
        new PrinterSettingsBaseControl.OrientationChangedEventHandler(
        this._PS_UC_OrientationChanged);
      this._PrinterSettingsUserCtrl.PaperSizeChanged -=
        new PrinterSettingsBaseControl.PaperSizeChangedEventHandler(
        this._PS_UC_PaperSizeChanged);
      this._PrinterSettingsUserCtrl.PrinterChanged -=
        new PrinterSettingsBaseControl.PrinterChangedEventHandler(
        this._PS_UC_PrinterChanged);
      this._PrinterSettingsUserCtrl.UnsupportedPaperSizeSelected -=
          new PrinterSettingsBaseControl.UnsupportedPaperSizeSelectedEventHandler(
          this._PS_UC_UnsupportedPaperSizeSelected);

      _InitializedEvents = false;
    }

    /// <summary>
    /// Checks whether a Valid Printer is Currently Installed.
    /// </summary>
    /// <returns>
    /// True if a Valid Printer is Installed and False otherwise.
    /// </returns>
    private bool IsValidPrinterInstalled()
    {
      string strMessage = string.Empty;
      string strWarning;
      string strCaption;

      // assume is Invalid, slam to true was skipping dialog!
      bool bIsValidPrinterSelected = false;

      try
      {
        strMessage = string.Format("{0} entered",
            "IsValidPrinterInstalled");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "IsValidPrinterInstalled", strMessage);

        bIsValidPrinterSelected = _PrinterSettingsUserCtrl.ValidPrinterSelected;

        if (!bIsValidPrinterSelected)
        {
          // _NoPrinter stops UpdateAllControls from stacking the no-images dialog on top of the
          // no-printer dialog. Nothing in this class sets it back to false.
          _NoPrinter = true;
          // The exception is thrown and caught within this method to share one path for tracing
          // and the warning dialog. Callers only ever see true or false.
          throw new NoPrinterInstalledException();
        }

        strMessage = "At Least One Valid Installed Printer Found!";
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "IsValidPrinterInstalled", strMessage);

        return true;  // Not Invalid!
      }
      catch (NoPrinterInstalledException nopie)
      {
        strWarning = string.Empty;
        strCaption = string.Empty;

        strMessage = string.Format(
            "***** At Least One Valid Installed Printer NOT Found!\n\n {0}\n\n", nopie.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "IsValidPrinterInstalled", strMessage);

        strCaption = this.ResourceAssembly.GetString(
            "CustomPrint",
            Thread.CurrentThread.CurrentCulture);
        strWarning = this.ResourceAssembly.GetString(
            "NoPrinter",
            Thread.CurrentThread.CurrentCulture);
        // Every failed check shows this dialog, so each caller that runs the check against a
        // missing printer shows it once.
        MessageDialog.Show(strWarning, strCaption);

        return false;  // Is Invalid ...
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "IsValidPrinterInstalled");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "IsValidPrinterInstalled", strMessage);
      }
    }

    #endregion

    #region Photo Print User Control Utility Methods

    /// <summary>
    /// Get the images that are actually part of the print
    /// </summary>
    /// <returns>paths of the images printed</returns>
    private string[] GetCustomImagesPrinted()
    {
      BinPackData data = null;
      string[] list;
      int numPhotos = 0;
      int numSizes = 0;
      ArrayList tempList = null;
      Photo tempPhoto = null;
      PhotoSize photoSize = null;

      data = _PhotoPrint.BinPackMgr.MainBinPackData;

      tempList = new ArrayList();

      numPhotos = data.PhotoList.Count;

      for (int i = 0; i < numPhotos; i++)
      {
        tempPhoto = data.PhotoList[i];

        numSizes = tempPhoto.PhotoSizeList.Count;

        for (int j = 0; j < numSizes; j++)
        {
          photoSize = tempPhoto.PhotoSizeList[j];

          // A photo counts as printed if any of its sizes has a quantity above zero. Its path is
          // added once, and photos with all quantities zero are left out.
          if (photoSize.Quantity > 0)
          {
            tempList.Add(tempPhoto.Path);
            break;
          }
        }
      }

      list = new string[tempList.Count];

      // The ArrayList is copied into a typed string array for the image manager.
      for (int i = 0; i < tempList.Count; i++)
      {
        list[i] = (string)tempList[i];
      }


      return list;
    }

    /// <summary>
    /// Update the most recently printed in the image manager
    /// </summary>
    private void UpdateMostRecentlyPrinted()
    {
      string[] images = null;

      //if custom get the images else get the all images
      if (_PhotoPrintUserCtrl.RadioButtonCustom.Checked)
      {
        images = GetCustomImagesPrinted();
      }
      else
      {
        images = new string[this.PhotoPrint.AllImages.Count];

        for (int i = 0; i < images.Length; i++)
        {
          images[i] = this.PhotoPrint.AllImages[i].ImageName;
        }
      }

      if (images != null)
      {
        Gallery.ImageManager.ImageManager.UpdateRecentlyUsed(Gallery.ImageManager.ImageManager.RecentlyListOperation.Add,
            Gallery.ImageManager.ImageManager.RecentlyUsedTypes.Printed, images);
      }
    }

    /// <summary>
    /// Set default Paper Size.
    /// </summary>
    private void InitialDefaultPaperSize()
    {
      int totalSize = 0;
      int i;
      PaperTypes myPaperType;
      PaperSize tempPaperSize;
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered", "InitialDefaultPaperSize");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "InitialDefaultPaperSize", strMessage);

        //===============================================================
        // NOTE: This procedure is called after PerPrinter UI READY event
        //       However, if user selects UNSUPPORTED PAPER SIZE - IT FAILS !!! 
        //===============================================================

        // filter paper sizes
        this.PrinterSettingsUserCtrl.AllowablePaperSizes(this.TemplatePaperSizeFilter);
        totalSize = _PrinterSettingsUserCtrl.PaperSizes.Count;

        // Paper sizes are filtered by the template filter first, so this count and the loop below
        // see only allowed sizes.
        if (totalSize == 1)
        {
          // Check for a bad paper size. This may happen when the application has not
          // been started yet the printer is installed and 'deployed.' The printer may
          // have paper size of 0x0.
          tempPaperSize = _PrinterSettingsUserCtrl.PaperSizes[0].PaperSize;
          // A single 0x0 paper size is treated as no sizes at all. The method then falls through
          // to the custom-only branch instead of selecting an unusable size.
          if (tempPaperSize.Height == 0 && tempPaperSize.Width == 0)
          {
            totalSize = 0;
          }
        }

        if (totalSize > 0)
        {
          for (i = 0; i < totalSize; i++)
          {
            tempPaperSize = _PrinterSettingsUserCtrl.PaperSizes[i].PaperSize;

            myPaperType = PhotoUtil.GetPaperType(tempPaperSize.Width, tempPaperSize.Height);

            // In this method A4 is accepted only for the Euro, AP and Japan regions, and Letter
            // only for US. Any other region selects neither, and the first matching size in list
            // order wins.
            if (myPaperType == PaperTypes.A4)
            {
              // If Predefined Pkg is ONLY allowed for InterNational ...
              // Check Template Region Here ... so A4 is allowable for all others ...
              if (this.TemplateRegionObj != TemplateRegion.Euro &&
                  this.TemplateRegionObj != TemplateRegion.AP &&
                  this.TemplateRegionObj != TemplateRegion.Japan)
              {
                continue;
              }

              _PrinterSettingsUserCtrl.SelectedPaperSize =
                  _PrinterSettingsUserCtrl.PaperSizes[i].PaperSize;

              // Preset to Package #1 Layout - EPM data is handled within the PackageGroupBox
              _PhotoPrintUserCtrl.EnablePredefinePackageControls();
              break;
            }
            else if (myPaperType == PaperTypes.Letter &&
                this.TemplateRegionObj == TemplateRegion.US)
            {
              // Preset Paper Size to Selected Printer ...
              _PrinterSettingsUserCtrl.SelectedPaperSize =
                _PrinterSettingsUserCtrl.PaperSizes[i].PaperSize;

              _PhotoPrintUserCtrl.EnablePredefinePackageControls();
              break;
            }
          }
        }
        // This would be disabled only on the first run of the UI after the installer has ran
        // and no printer's have been 'deployed'
        else if (_PhotoPrintUserCtrl.PreDefPkgAvailFlag)
        {
          // Custom Package is Preset -- cannot preset 'Pre-Defined Package' due to Paper Size error above ...
          _PhotoPrintUserCtrl.DisablePredefinePackageControls(_PhotoPrint.PhotoPrintData);
          _PhotoPrintUserCtrl.RadioButtonCustom.Checked = true;
          _PhotoPrint.PhotoPrintData.PackageSelectionOption = PackageSelectionOption.PACKAGE_CUSTOM;
          TransitionToCustomPack();
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            "***** EXCEPTION ***** Unable to Initialization Default Paper Size!\n\n {0}\n\n", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "InitialDefaultPaperSize", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited", "InitialDefaultPaperSize");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "InitialDefaultPaperSize", strMessage);
      }
    }

    /// <summary>
    /// PrinterSettings Initialization
    /// </summary>
    private void PrinterSettingsInitialization()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered", "PrinterSettingsInitialization");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "PrinterSettingsInitialization", strMessage);

        _PrinterSettingsUserCtrl.SelectedOrientation = Win32GDI.dmOrient.DMORIENT_PORTRAIT;
        InitialDefaultPaperSize();
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            "***** EXCEPTION ***** Unable to Initialization Printer Settings!\n\n {0}\n\n", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "PrinterSettingsInitialization", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited", "PrinterSettingsInitialization");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "PrinterSettingsInitialization", strMessage);
      }
    }

    /// <summary>
    /// Test current paper size to see if it is suitable for pre-defined pkg.
    /// </summary>
    private void TestCurrentPaperSizeForPreDefinedPack()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "TestCurrentPaperSizeForPreDefinedPack");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "TestCurrentPaperSizeForPreDefinedPack", strMessage);

        System.Drawing.Printing.PaperSize currentSize = _PrinterSettingsUserCtrl.SelectedPaperSize;
        PaperTypes myPaperType =
            PhotoUtil.GetPaperType(currentSize.Width, currentSize.Height);

        // This test is wider than InitialDefaultPaperSize: A4 enables predefined packages for
        // every non-US region. Enable and disable are called only when PreDefPkgAvailFlag must
        // actually change.
        if ((myPaperType == PaperTypes.Letter && this.TemplateRegionObj == TemplateRegion.US) ||
            (myPaperType == PaperTypes.A4 && this.TemplateRegionObj != TemplateRegion.US))
        {
          if (!_PhotoPrintUserCtrl.PreDefPkgAvailFlag)
          {
            _PhotoPrintUserCtrl.EnablePredefinePackageControls();
          }
        }
        else
        {
          if (_PhotoPrintUserCtrl.PreDefPkgAvailFlag)
          {
            _PhotoPrintUserCtrl.DisablePredefinePackageControls(_PhotoPrint.PhotoPrintData);
          }
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            "***** EXCEPTION ***** Unable to validate current paper size for predefined package!\n\n {0}\n\n",
            exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "TestCurrentPaperSizeForPreDefinedPack", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "TestCurrentPaperSizeForPreDefinedPack");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "TestCurrentPaperSizeForPreDefinedPack", strMessage);
      }
    }

    /// <summary>
    /// Common methods to transition from pre-defined pkg to custom view.
    /// </summary>
    private void TransitionToCustomPack()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "TransitionToCustomPack");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "TransitionToCustomPack", strMessage);

        _PrinterSettingsUserCtrl.ResetAllowablePaperSizes();
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            "***** EXCEPTION ***** Unable to Handle Transition To Custom Pack!\n\n {0}\n\n", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "TransitionToCustomPack", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "TransitionToCustomPack");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "TransitionToCustomPack", strMessage);
      }
    }

    /// <summary>
    /// Common methods to transition from custom pkg to pre-defined view.
    /// </summary>
    private void TransitionToPreDefinedPack()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "TransitionToPreDefinedPack");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "TransitionToPreDefinedPack", strMessage);

        // if Cust Pkg has landscape ... thats bad for 4x6 or 5x7
        // reset to PORTRAIT and FORCE another View Update
        if (_PrinterSettingsUserCtrl.SelectedOrientation == Win32GDI.dmOrient.DMORIENT_LANDSCAPE)
        {
          _PrinterSettingsUserCtrl.SelectedOrientation = Win32GDI.dmOrient.DMORIENT_PORTRAIT;

          // Check Custom Pack - for next "Update View" ...
          // If undresirable orientation, binpacking will be recalculated ...
          _PhotoPrint.BinPackMgr.UpdateCustomPkgOrientationFlag = true;
        }

        // The template paper filter applies only to predefined packages, and
        // TransitionToCustomPack removes it.
        _PrinterSettingsUserCtrl.AllowablePaperSizes(this.TemplatePaperSizeFilter);
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            "***** EXCEPTION ***** Unable to Handle Transition To Pre-Defined Pack!\n\n {0}\n\n", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "TransitionToPreDefinedPack", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "TransitionToPreDefinedPack");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "TransitionToPreDefinedPack", strMessage);
      }
    }

    /// <summary>
    /// Cached Files and Assets Cleanup. Image Manager Integration and Morphing from View to View
    /// requires that files and images be removed from the cache as well as Assets from all Asset Tray Lists
    /// </summary>
    private void ResetCacheAndAssetLists()
    {
      // Caches are cleared with the lists, so no layout built from the previous image set is
      // reused.
      _PhotoPrint.PhotoPrintController.ClearAllPageCacheData();
      _PhotoPrint.BinPackMgr.ClearBinPackCacheData();

      _PhotoPrint.AllImages.Clear();

      _PhotoPrint.CustomizeData.BinPackData.PhotoList.Clear();

      _PhotoPrint.CustomizeData.Tray.ClearTray();
    }

    /// <summary>
    /// Resets the floating point unit exception mask.
    /// Due to some pieces of native code modifying the floating point
    /// unit exception control word, there are times when we must restore
    /// the floating point exception mask by setting the control word
    /// to 0xFFFFFFFF which means no exceptions should be caught by the operating system.
    /// </summary>
    private void ResetFPUExceptionMask()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "ResetFPUExceptionMask");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "ResetFPUExceptionMask", strMessage);

        CRTWrapper.SetFPUExceptionControlWord(0xFFFFFFFF);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "ResetFPUExceptionMask");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "ResetFPUExceptionMask", strMessage);
      }
    }

    /// <summary>
    /// Set all apply crop settings flags in the hashtable.
    /// </summary>
    /// <param name="needToApplyCropSettings">flag for applying crop settings</param>
    private void SetAllApplyCropSettingsFlags(System.Boolean needToApplyCropSettings)
    {
      // The five tokens cover packages 1 to 4 plus custom. Only keys already in ApplyCropFlags are
      // updated, and none are added.
      int totalPkgToken = 5;
      PackageSelectionOption packageTolen = PackageSelectionOption.PACKAGE_1;

      // Set all the flags in hashtable ...
      for (int i = 0; i < totalPkgToken; i++)
      {
        switch (i)
        {
          case 0:
            packageTolen = PackageSelectionOption.PACKAGE_1;
            break;

          case 1:
            packageTolen = PackageSelectionOption.PACKAGE_2;
            break;

          case 2:
            packageTolen = PackageSelectionOption.PACKAGE_3;
            break;

          case 3:
            packageTolen = PackageSelectionOption.PACKAGE_4;
            break;

          case 4:
            packageTolen = PackageSelectionOption.PACKAGE_CUSTOM;
            break;

          default:
            packageTolen = PackageSelectionOption.PACKAGE_1;
            break;
        }

        if (_PhotoPrint.ApplyCropFlags.ContainsKey(packageTolen))
        {
          _PhotoPrint.ApplyCropFlags[packageTolen] = needToApplyCropSettings;
        }
      }
    }

    /// <summary>
    /// Set Crop Settings based on Image Aspect Ratio(s).
    /// </summary>
    public void SetCropSettingsBasedOnImages()
    {
      AssetList assetList = _PhotoPrint.IPrintFxTray.GetAssets();
      int numWideImages = 0;
      int numNormalImages = 0;

      for (int i = 0; i < assetList.Count; i++)
      {
        if (assetList[i] is StillImageAsset)
        {
          Bitmap tempBitmap = null;
          try
          {
            // The bitmap is loaded only to read its size and is disposed in finally. A file that
            // fails to load is logged and counted in neither group.
            tempBitmap = new Bitmap(assetList[i].PathName);
            if (tempBitmap != null)
            {
              // The division is done in float, so a 3000x2000 image gives 1.5 rather than the
              // integer 1.
              float ratio = (float)((float)tempBitmap.Width / (float)tempBitmap.Height);
              if (ratio >= 2.0f)
              {
                // Images at least twice as wide as high count as panoramic. A 4000x1800 image
                // (ratio 2.22) is wide; a 3000x2000 image (ratio 1.5) is normal. A portrait image
                // always has a ratio below 1.
                numWideImages++;
              }
              else
              {
                numNormalImages++;
              }
            }
          }
          catch (Exception ex)
          {
            string myMessage = "Error getting the aspect ratio: " +
                ex.Message;
            PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
                CLASSNAME, "SetCropSettingsBasedOnImages", myMessage);
          }
          finally
          {
            if (tempBitmap != null)
            {
              tempBitmap.Dispose();
            }
          }
        }
      }

      // Every package is flagged for a crop pass so the crop setting chosen below reaches each
      // package's next preview build.
      SetAllApplyCropSettingsFlags(true);

      // Crop As is if all Panoramics ...
      if (numWideImages > 0 && numNormalImages == 0)
      {
        _PhotoPrintUserCtrl.MoreOptionsData.CropSetting = CropEnum.IMAGE_ASPECT;
      }
      // Crop to Aspect if all Regular Photos ...
      else if (numNormalImages > 0 && numWideImages == 0)
      {
        _PhotoPrintUserCtrl.MoreOptionsData.CropSetting = CropEnum.LOCKED_ASPECT;
      }
      else
      {
        _PhotoPrintUserCtrl.MoreOptionsData.CropSetting = CropEnum.USER_CROP;
      }
    }

    #endregion

    #region Tray Item Event Handlers

    /// <summary>
    /// Called when an new asset is added to the tray
    /// </summary>
    /// <param name="asset">asset added to tray</param>
    /// <param name="index"> index of the asset added to the tray</param>
    public void AddTrayAsset(AssetBase asset, int index)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "AddTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "AddTrayAsset", strMessage);

        SetAllApplyCropSettingsFlags(true);

        // Only add an asset to the current layout if all images are printed
        if (_PhotoPrint.PhotoPrintData.ImagesToPrintOption == ImagesToPrintOption.ALL_IMAGES)
        {
          // Adding an Asset
          AddAsset(asset, index);

          _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

          // Controls are enabled only when images exist and a valid printer is selected.
          // ValidPrinterSelected is read directly, so no dialog is shown here.
          if (_PhotoPrint.AllImages.Count > 0 && _PrinterSettingsUserCtrl.ValidPrinterSelected)
          {
            this.EnableAllControls();
          }
        }
        else
        {
          // Else Asset is changed ... go ahead and Modify ...
          ModifySelectedAsset(asset.PathName);
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to Add Asset!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "AddTrayAsset", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "AddTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "AddTrayAsset", strMessage);
      }
    }

    /// <summary>
    /// So tray selection is incremented in sync with MIF page changed events ...
    /// </summary>
    /// <param name="imageURL">path of the image to select</param>
    public void ForceTrayToSelectItem(string imageURL)
    {
      string myASSET = imageURL;

      if (_NewItemSelected != null)
      {
        // With auto-adjust on, preview pages hold enhanced file paths. The path is mapped back to
        // the original before it is compared with tray items.
        if (this._PhotoPrintUserCtrl.MoreOptionsData.AutoAdjust)
        {
          myASSET = _PhotoPrint.AutoEnhUtil.GetOriginalFilename(imageURL);
        }

        // This comparison ignores case. When the tray already shows this item the event is not
        // raised, which prevents a selection loop between tray and preview.
        if (String.Compare(myASSET,
            this._PhotoPrint.IPrintFxTray.GetCurrentItem().PathName, true, CultureInfo.CurrentCulture) == 0)
        {
          // don't do anything ... throw away event since tray and MIF are already in sync
        }
        else
        {
          _NewItemSelected(this, new TrayItemSelectEventArgs(myASSET));
        }
      }
    }

    /// <summary>
    /// Called when an asset has been modified to see if a new thumbnail is needed
    /// in the tray
    /// </summary>
    /// <param name="pathName">path of asset</param>
    public void ModifySelectedAsset(string pathName)
    {
      string myASSET = string.Empty;
      int total;

      if (_PhotoPrint.PhotoPrintData.ImagesToPrintOption == ImagesToPrintOption.ALL_IMAGES)
      {
        //We need to find the associated thumbnail
        if (_PhotoPrintUserCtrl.MoreOptionsData.AutoAdjust)
        {
          // The reverse mapping: the enhanced path is needed to find the preview page for a tray
          // path. An empty result means no page is activated.
          myASSET = _PhotoPrint.AutoEnhUtil.GetAutoEnhancedFilename(pathName);
        }
        else
        {
          myASSET = pathName;
        }

        if (String.Compare(myASSET, string.Empty, true, CultureInfo.CurrentCulture) != 0)
        {
          DesignSurfaceCollection previewsColl = this._ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces;
          total = previewsColl.Count;

          for (int i = 0; i < total; i++)
          {
            if (String.Compare
              (((ImageGraphic)(IXVEVO.CUE.Printing.ActivePreview.
                                       LinkedImageGraphic)(previewsColl[i].DrawingObjects[0])).
                         ImagePath, myASSET, false, CultureInfo.CurrentCulture) == 0)
            {
              // Every page whose first graphic matches is activated in turn, so the last match
              // stays active.
              this._ActivePreviewUserCtrl.PreviewCntrl.ActivateDesignSurface(i);
            }
          }
        }
      }
      else
      {
        SetAllApplyCropSettingsFlags(true);

        ResetCacheAndAssetLists();

        AssetList assetList = _PhotoPrint.IPrintFxTray.GetAssets();
        int count = assetList.Count;

        // Scans from the end and sets i to -1 on the first hit, so only the last tray entry with
        // this path is added. It is added at index 0 because single selection holds exactly one
        // image.
        for (int i = count - 1; i >= 0; i--)
        {
          if (String.Compare(pathName,
              ((AssetBase)assetList[i]).PathName, false, CultureInfo.CurrentCulture) == 0)
          {
            AddAsset(assetList[i], 0);
            i = -1;
          }
        }

        UpdateActivePreviewUserControl(_PhotoPrint.PhotoPrintData);
      }
    }

    /// <summary>
    /// Called when all the assets in the tray are removed
    /// </summary>
    public void RemoveAllAssets()
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "RemoveAllAssets");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "RemoveAllAssets", strMessage);

        // Remove all tray assets from current package layout
        _PhotoPrint.RemoveAllTrayAssetsFromPackage();

        _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

        // Reset Customize Form Initialization Flag ... so its recalculated
        _PhotoPrintUserCtrl.CustomizeForm.ResetInitializedFlag();

        // Clear AutoAdjust cached data
        _PhotoPrint.AutoEnhUtil.ClearAutoEnhanceCache();

        // Reset Cropping Options 
        if (_PhotoPrintUserCtrl.MoreOptionsData.CropSetting == CropEnum.USER_CROP)
        {
          _PhotoPrintUserCtrl.MoreOptionsData.CropSetting = CropEnum.LOCKED_ASPECT;
        }
        SetAllApplyCropSettingsFlags(true);

        // Refresh View ...
        _ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();
        _ActivePreviewUserCtrl.PreviewCntrl.Refresh();

        // Update Controls ... will disable if needed ...
        UpdateAllControls();
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to Remove All Assets!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "RemoveAllAssets", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "RemoveAllAssets");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "RemoveAllAssets", strMessage);
      }
    }

    /// <summary>
    /// Called when an asset in the tray is removed
    /// </summary>
    /// <param name="asset">asset removed</param>
    /// <param name="index"> index of the asset removed</param>
    public bool RemoveTrayAsset(AssetBase asset, int index)
    {
      string strMessage = string.Empty;
      bool bTrayChanged = true;

      try
      {
        strMessage = string.Format("{0} entered",
            "RemoveTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "RemoveTrayAsset", strMessage);

        SetAllApplyCropSettingsFlags(true);

        // Only remove an asset from the current layout if all images are printed
        if (_PhotoPrint.PhotoPrintData.ImagesToPrintOption == ImagesToPrintOption.ALL_IMAGES)
        {
          _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

          // False from RemoveTrayAssetFromPackage means nothing remains to print, so the panel
          // disables itself rather than rebuilding.
          if (!_PhotoPrint.RemoveTrayAssetFromPackage(asset, index))
          {
            this.DisableAllControls();
            bTrayChanged = false;

            if (_Activated)
            {
              NoImagesSelectedDialog dlgNoImagesSelected = new NoImagesSelectedDialog();
              dlgNoImagesSelected.ShowDialog();
            }
          }
        }
        else
        {
          // In single-selection mode only the removal of the image currently shown matters.
          // Removing any other tray item leaves the preview unchanged and bTrayChanged true.
          if (String.Compare(
            asset.PathName, _PhotoPrint.AllImages[0].ImageName,
            false,
            CultureInfo.CurrentCulture) == 0)
          {
            // Removes from PhotoPrintData.AllImagesCollection
            _PhotoPrint.RemoveTrayAssetFromPackage(asset, index);

            // The tray's new current item replaces the removed image. If the tray is empty,
            // controls are disabled and false is returned so callers skip rebuilding the preview.
            AssetBase newAsset = _PhotoPrint.IPrintFxTray.GetCurrentItem();

            if (newAsset != null)
            {
              this.AddAsset(newAsset, 0);
            }
            else
            {
              this.DisableAllControls();
              bTrayChanged = false;

              if (_Activated)
              {
                NoImagesSelectedDialog dlgNoImagesSelected = new NoImagesSelectedDialog();
                dlgNoImagesSelected.ShowDialog();
              }
            }
          }
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to Remove Asset!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "RemoveTrayAsset", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "RemoveTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "RemoveTrayAsset", strMessage);
      }

      return bTrayChanged;
    }

    /// <summary>
    /// Called when an asset in the tray is selected by the user
    /// </summary>
    /// <param name="asset">selected asset</param>
    /// <param name="index">Index of the asset</param>
    public void SelectedTrayAsset(AssetBase asset, int index)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "SelectedTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "SelectedTrayAsset", strMessage);

        PackageSelectionOption myPackageSelection = _PhotoPrint.PhotoPrintData.PackageSelectionOption;
        ImagesToPrintOption myImagesToPrintOption = _PhotoPrint.PhotoPrintData.ImagesToPrintOption;

        // Tray selection drives the preview for predefined packages and for custom single
        // selection. For custom with all images, a selection has no page to move to.
        if (myPackageSelection != PackageSelectionOption.PACKAGE_CUSTOM ||
            (myPackageSelection == PackageSelectionOption.PACKAGE_CUSTOM &&
            myImagesToPrintOption == ImagesToPrintOption.SINGLE_SELECTION))
        {
          this.ModifySelectedAsset(asset.PathName);
        }
        else
        {
          // Do Nothing ... Thumbnail Selection has no meaning to the active preview ...
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to Select Asset!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "SelectedTrayAsset", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "SelectedTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "SelectedTrayAsset", strMessage);
      }
    }

    // === Image Manager Integration ==============================================================================
    /// <summary>
    /// Performs necessary operations when Print Framework Tray Signature Changes from ImageManager Update
    /// </summary>
    /// <param name="addQ">assets added</param>
    /// <param name="removeQ">assets removed</param>
    public void UpdateAssetChange(Hashtable addQ, Hashtable removeQ)
    {
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "UpdateAssetChange ... Print Framework Tray signature");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "UpdateAssetChange ... Print Framework Tray signature", strMessage);

        IDictionaryEnumerator enu = addQ.GetEnumerator();
        AssetBase addedAsset;
        bool bTrayChanged = true;

        enu.Reset();
        while (enu.MoveNext())
        {
          addedAsset = AssetBase.CreateAsset((string)enu.Key);
          // CatalogID is used as the tray index for both adds and removes.
          AddTrayAsset(addedAsset, addedAsset.CatalogID);
        }

        enu = removeQ.GetEnumerator();

        enu.Reset();
        while (enu.MoveNext())
        {
          addedAsset = AssetBase.CreateAsset((string)enu.Key);
          // One removal that empties the package is enough to skip the final preview rebuild. Adds
          // are processed before removes, so the rebuild happens at most once per batch.
          if (!this.RemoveTrayAsset(addedAsset, addedAsset.CatalogID))
          {
            bTrayChanged = false;
          }
        }

        if (bTrayChanged)
        {
          this.UpdateActivePreviewUserControl(_PhotoPrint.PhotoPrintData);
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to Update Using Added Asset!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
            CLASSNAME, "UpdateAssetChange ... Print Framework Tray signature", strMessage);
      }
      finally
      {
        strMessage = string.Format("{0} exited",
            "UpdateAssetChange ... Print Framework Tray signature");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "UpdateAssetChange ... Print Framework Tray signature", strMessage);
      }
    }
    // ============================================================================================================

    #endregion

    #region PhotoPrint User Control - Active Preview User Control Logic Implementation

    public void UpdateActivePreviewUserControl(
        PhotoPrintData printData)
    {
      string pageLayoutDoc = string.Empty;
      // Stays 0 for the custom package, which is built by bin packing rather than one image per
      // page. PopulateActivePreviewControl then starts on the first page.
      int numPagesToSkip = 0;
      bool additionalDatePrintFlag = false;
      string strMessage = string.Empty;

      try
      {
        strMessage = string.Format("{0} entered",
            "UpdateActivePreviewUserControl");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "UpdateActivePreviewUserControl", strMessage);

        // First Clean up All Design Surfaces ...
        _ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();

        if (printData.PackageSelectionOption != PackageSelectionOption.PACKAGE_CUSTOM)
        {
          // This is for all images ... displayed one at a time ...
          // Skip pages in MIF ... Calculate Number of Pages to Skip before creating the
          // Doc String and handing off to PhotoPrintController.GetPageLayoutDocString()
          string selectedDocTrayFilename =
              this._PhotoPrint.IPrintFxTray.GetCurrentItem().PathName;
          AssetList assetTray = _PhotoPrint.IPrintFxTray.GetAssets();

          if (selectedDocTrayFilename != null)
          {
            // Worked example: tray [video, stillA, doc, stillB], with stillB selected. At i=0 a
            // non-still makes docPageToSkip 1. At i=1 stillA does not match. At i=2 the doc makes
            // it 2. At i=3 stillB matches, and the inner loop at j=3 sets numPagesToSkip = 3 - 2 =
            // 1. The result is the selected image's position among still images only, because
            // non-still tray items have no page in the preview.
            int docPageToSkip = 0;
            // Find the selected item that has been clicked ... subtract # pages to skip ...
            for (int i = 0; i < assetTray.Count; i++)
            {
              // Stop counting when we find match ...
              if (String.Compare(selectedDocTrayFilename, assetTray[i].PathName, true, CultureInfo.CurrentCulture) == 0)
              {
                // Found Tray Item match to MIF Page ...
                // Now move forward in the tray and tally up number of pages skipped to 
                // orient the new layout along the correct page in the MIF object
                for (int j = i; j < assetTray.Count; j++)
                {
                  // If the selected tray item is not a still image, this inner loop walks forward
                  // to the next still image and counts each skipped non-still item. If no still
                  // image follows, numPagesToSkip stays 0 and the preview opens on the first page.
                  if (assetTray[j] is StillImageAsset)
                  {
                    // This is how many pages to skip in the MIF object
                    numPagesToSkip = j - docPageToSkip;
                    // Setting i to the tray count ends the outer loop as well as the inner one, so
                    // no further items are tallied after the match.
                    i = assetTray.Count; // Set Outer Loop Limit to terminate the loop
                    break;
                  }
                  else
                  {
                    // Keep Tally for Pages to Skip in MIF Object
                    docPageToSkip++;
                  }
                }
              }
              else
              {
                // Keep Tally for Pages to Skip in MIF Object
                if (!(assetTray[i] is StillImageAsset))
                {
                  docPageToSkip++;
                }
              }
            }
          }

          // Create Page Layout XML object ...
          pageLayoutDoc = _PhotoPrint.PhotoPrintController.
              GetPageLayoutDocString(printData, _PhotoPrintUserCtrl.MoreOptionsData, _PhotoPrint.AutoEnhUtil);
        }
        else
        {
          // This is for the multiple bin packing ...
          if (_PhotoPrint.BinPackMgr.NumPages == 0)
          {
            // Set Initial Counts
            _PhotoPrintUserCtrl.CustomizeForm.InitializeBinPacking(
              _PhotoPrintUserCtrl.CustomizeData, _PhotoPrint.PhotoPrintData);

            _PhotoPrint.BinPackMgr.CalcPageMax();
            _PhotoPrint.BinPackMgr.PackItUp();

            _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

            if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
            {
              _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
            }
          }
          else if (_PhotoPrint.BinPackMgr.UpdateCustomPkgPaperFlag)
          {
            _PhotoPrintUserCtrl.CustomizeForm.UpdatePhotoSizeList(_PhotoPrint.PhotoPrintData);

            _PhotoPrint.BinPackMgr.GetPageMetrics(printData);
            _PhotoPrintUserCtrl.CustomizeForm.SetCurrentPaperSize(printData);
            _PhotoPrint.BinPackMgr.PackItUp();
            _PhotoPrint.BinPackMgr.GetPageLayout(printData);

            _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

            if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
            {
              _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
            }

            _PhotoPrint.BinPackMgr.UpdateCustomPkgPaperFlag = false;
            _PhotoPrint.BinPackMgr.UpdateCustomPkgOrientationFlag = false;
          }
          else if (_PhotoPrint.BinPackMgr.UpdateCustomPkgOrientationFlag)
          {
            _PhotoPrint.BinPackMgr.GetPageMetrics(printData);
            _PhotoPrint.BinPackMgr.PackItUp();
            _PhotoPrint.BinPackMgr.GetPageLayout(printData);

            _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

            if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
            {
              _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
            }

            _PhotoPrint.BinPackMgr.UpdateCustomPkgOrientationFlag = false;
          }

          // PrintLayoutXMLstring is the cached value returned by last GetPageLayout().
          if (String.Compare(_PhotoPrint.BinPackMgr.PrintLayoutXMLstring,
              string.Empty, true, CultureInfo.CurrentCulture) == 0)
          {
            pageLayoutDoc = _PhotoPrint.BinPackMgr.GetPageLayout(printData);
          }
          else
          {
            pageLayoutDoc = _PhotoPrint.BinPackMgr.PrintLayoutXMLstring;
          }

          // Handle Custom Package Empty Screen Case
          if (_PhotoPrint.BinPackMgr.NumPages == 0 && _PhotoPrint.AllImages.Count > 0)
          {
            // We need at least 1 empty sheet
            PhotoCollection photoCollection = _PhotoPrint.BinPackMgr.MainBinPackData.PhotoList;
            for (int i = 0; i < photoCollection.Count; i++)
            {
              _PhotoPrintUserCtrl.CustomizeForm.SetOneFullPage(photoCollection[i].PhotoSizeList);
            }

            _PhotoPrint.BinPackMgr.PackItUp();
            pageLayoutDoc = _PhotoPrint.BinPackMgr.GetPageLayout(printData);

            _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = true;

            if (_PhotoPrint.ApplyCropFlags.ContainsKey(PackageSelectionOption.PACKAGE_CUSTOM))
            {
              _PhotoPrint.ApplyCropFlags[PackageSelectionOption.PACKAGE_CUSTOM] = true;
            }

            // Set New Input XML Data ...
            _PhotoPrint.BinPackMgr.UpdateInputXmlDocString(
                PrintLayout.DeSerialize(pageLayoutDoc));
          }

          // More-options data (crop, date, auto-enhance) is folded into the custom layout once per
          // change. The result becomes the stored input, and the flag is cleared so the next
          // rebuild does not reapply it.
          if (_PhotoPrint.BinPackMgr.NeedToApplyOptionsData)
          {
            pageLayoutDoc = _PhotoPrint.BinPackMgr.ApplyMoreOptionsData(_PhotoPrint.PhotoPrintData,
                                                                        _PhotoPrintUserCtrl.MoreOptionsData,
                                                                        _PhotoPrint.AutoEnhUtil);

            // Set New Input XML Data ...
            _PhotoPrint.BinPackMgr.UpdateInputXmlDocString(
                PrintLayout.DeSerialize(pageLayoutDoc));

            _PhotoPrint.BinPackMgr.NeedToApplyOptionsData = false;
          }
        }

        this.ActivePreviewUserCtrl.PopulateActivePreviewControl(
            pageLayoutDoc, numPagesToSkip);

        // Set Default Behavior for Photo Print UI - No Support For MIF File
        _ActivePreviewUserCtrl.AllowDragAndDrop(false);
        _ActivePreviewUserCtrl.AllowDelete(false);

        // Apply Crop Settings and Date Stamping -- this is for all packages
        if (_PhotoPrint.ApplyCropFlags.ContainsKey(printData.PackageSelectionOption) &&
          (bool)_PhotoPrint.ApplyCropFlags[printData.PackageSelectionOption])
        {
          DesignSurfaceCollection previewsColl = _ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces;
          LinkedImageGraphic linkedImageGraphic = null;

          CropEnum currentSetting = _PhotoPrintUserCtrl.MoreOptionsData.CropSetting;

          // Set Locked Aspect and/or Image Aspect Crop Option(s) for All Graphics
          for (int i = 0; i < previewsColl.Count; i++)
          {
            for (int j = 0; j < previewsColl[i].DrawingObjects.Count; j++)
            {
              linkedImageGraphic = previewsColl[i].DrawingObjects[j]
                  as IXVEVO.CUE.Printing.ActivePreview.LinkedImageGraphic;

              // USER_CROP maps to BestFit so the whole image is placed as is. Both aspect settings
              // map to CropToFit.
              if (currentSetting == CropEnum.USER_CROP)
              {
                linkedImageGraphic.InitialImageCropOption =
                    IXVEVO.CUE.Printing.ActivePreview.InitialImageCropOption.BestFit;
              }
              else
              {
                linkedImageGraphic.InitialImageCropOption =
                    IXVEVO.CUE.Printing.ActivePreview.InitialImageCropOption.
                    CropToFit;
              }

              // Re-setting the image path with its rotation makes the graphic re-render using the
              // crop option just assigned.
              linkedImageGraphic.SetImagePathRotation(linkedImageGraphic.ImagePath,
                  linkedImageGraphic.ImageRotation);


            }
          }

          _PhotoPrint.ApplyCropFlags[printData.PackageSelectionOption] = false;
        }

        // Clear Date Time Stamp flags if need be ...
        if (_PhotoPrint.ClearPrintDateFlags.ContainsKey(printData.PackageSelectionOption))
        {
          // additionalDatePrintFlag is true when the date was switched off. The loop below then
          // runs with PrintDate false, which removes the stamps already on the graphics.
          additionalDatePrintFlag =
              ((bool)_PhotoPrint.ClearPrintDateFlags[printData.PackageSelectionOption]);
        }

        if (_PhotoPrintUserCtrl.MoreOptionsData.PrintDate || additionalDatePrintFlag)
        {
          // All graphics are set to the current PrintDate value. Depending on how this point was
          // reached, that either stamps the dates or clears them.
          bool datePrintSetting = _PhotoPrintUserCtrl.MoreOptionsData.PrintDate;

          DesignSurfaceCollection previewsColl = _ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces;
          LinkedImageGraphic linkedImageGraphic = null;

          for (int i = 0; i < previewsColl.Count; i++)
          {
            for (int j = 0; j < previewsColl[i].DrawingObjects.Count; j++)
            {
              linkedImageGraphic = previewsColl[i].DrawingObjects[j]
                  as IXVEVO.CUE.Printing.ActivePreview.LinkedImageGraphic;

              linkedImageGraphic.SetDateStampEnabled(datePrintSetting);
            }
          }

          // Reset flag ...
          if (_PhotoPrint.ClearPrintDateFlags.ContainsKey(printData.PackageSelectionOption) &&
            (bool)_PhotoPrint.ClearPrintDateFlags[printData.PackageSelectionOption])
          {
            _PhotoPrint.ClearPrintDateFlags[printData.PackageSelectionOption] = false;
          }
        }
      }
      catch (System.Exception exc)
      {
        strMessage = string.Format(
            " *** Exception : Unable to Update Active Preview User Control!\n{0}", exc.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "UpdateActivePreviewUserControl", strMessage);
      }
      finally
      {
        strMessage = "Update All Controls.";
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Info,
            CLASSNAME, "UpdateActivePreviewUserControl", strMessage);

        // Runs from finally, so controls are re-enabled or disabled to match the preview even when
        // the rebuild threw. With no printer this also shows the no-printer dialog through
        // IsValidPrinterInstalled.
        UpdateAllControls();

        strMessage = string.Format("{0} exited",
            "UpdateActivePreviewUserControl");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
            CLASSNAME, "UpdateActivePreviewUserControl", strMessage);
      }
    }

    #endregion

    #region Active Preview User Control Text Area Update Logic Implementation

    private void UpdatePaperSizeChangeInActivePreviewControl(string paperSize)
    {
      // Change in paper size; update the paper size shown below Active Preview
      try
      {
        // Failing to update the label is traced and otherwise ignored, so it never aborts a paper
        // size change.
        _ActivePreviewUserCtrl.PaperSizeValueText = paperSize;
      }
      catch (Exception)
      {
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
             CLASSNAME, "UpdatePaperSizeChangeInActivePreviewControl", "PhotoPrint - Failed to update paper size");
      }
    }

    #endregion

    #region Photo Print User Control - Date Stamping Related Logic Implementation

    public void ItemsChangedDates()
    {
      UpdateActivePreviewUIControlForDateChange();
    }

    /// <summary>
    /// Update Photo Print Active Preview User Control for Date Stamp Labels
    /// </summary>
    public void UpdateActivePreviewUIControlForDateChange()
    {
      try
      {
        DesignSurfaceCollection dsc = this.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces;

        for (int i = 0; i < dsc.Count; i++)
        {
          GraphicObjectCollection goc = dsc[i].DrawingObjects;
          for (int j = 0; j < goc.Count; j++)
          {
            PhotoImageGraphic myObjectClicked = goc[j]
                as PhotoImageGraphic;

            if (myObjectClicked != null)
            {
              // Reset the date flag
              myObjectClicked.DateStamp.DateTimeCalculated = false;
            }
          }
        }

        // Invalidate(true) repaints child controls as well, so every page shows the new dates.
        this.ActivePreviewUserCtrl.PreviewCntrl.Invalidate(true);
      }
      catch (System.Exception exc)
      {
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
            CLASSNAME, "UpdateActivePreviewUIControlForDateChange",
            exc.Message);
      }
    }

    #endregion

    #endregion
  }

  #endregion
}
