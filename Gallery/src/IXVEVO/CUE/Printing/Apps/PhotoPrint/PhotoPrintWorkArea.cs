using System;
using System.ComponentModel;
using System.Resources;

using IXVEVO.CUE.Printing.Apps.BasePrintComponent;


using IXVEVO.CUE.Gallery.Asset;

using OneVoice = IXVEVO.CUE.Windows.Controls.OneVoice;

using ROOTSTRINGS = IXVEVO.CUE.Printing.Subsystem.PrintResources;

using MessageBox = System.Windows.Forms.MessageBox;

using ContextManager = IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager;
using MacroStrings = IXVEVO.CUE.Utilities.InteropServices.ContextManager.MacroStrings;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;
using System.Runtime.InteropServices;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
  /// <summary>
  /// Summary description for PhotoPrintWorkArea.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(false)]
  public class PhotoPrintWorkArea : PrintComponentWorkArea
  {
    /// <summary>
    /// Name Of Class -- Used For Tracing Purposes
    /// </summary>
    private const string CLASSNAME = "PhotoPrintWorkArea";

    /// <summary>
    /// Created in the constructor and again in Initialize if it is null; every public method below
    /// dereferences it without checking, so it must stay non-null once Initialize has run.
    /// </summary>
    private FullPanelUserControl _FullPanelUserCtrl;

    /// <summary>
    /// Gets/Sets Value of _FullPanelUserControl
    /// </summary>
    public FullPanelUserControl FullPanelUserCtrl
    {
      get
      {
        return _FullPanelUserCtrl;
      }
      set
      {
        _FullPanelUserCtrl = value;
      }
    }

    /// <summary>
    /// private memebers
    /// </summary>
    private bool _InitialActivation = true;
 
    /// <summary>
    /// Constructor
    /// </summary>
    public PhotoPrintWorkArea()
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "PhotoPrintWorkArea Ctor");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "PhotoPrintWorkArea Ctor", msg);

        _FullPanelUserCtrl = new FullPanelUserControl();
      }
      finally
      {
        // exiting function trace message
        msg = string.Format("{0} exited", "PhotoPrintWorkArea Ctor");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "PhotoPrintWorkArea Ctor", msg);
      }
    }

    /// <summary>
    /// <para>Calls AssignTitle without forcing the title update.</para>
    /// </summary>
    private void AssignTitle()
    {
      string msg = String.Empty;
      msg = string.Format("{0} entered", "AssignTitle ... Default (i.e., Force Flag is False)");
      PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
        "AssignTitle ... Default (i.e., Force Flag is False)", msg);

      // Passing false makes AssignTitle return before touching the title, so this overload only
      // writes trace messages.
      AssignTitle(false);
    }

    /// <summary>
    /// <para>Assigns PhotoPrint Title in Title Bar when component is selected.</para>
    /// <para>The title bar is updated only if the Force Update Flag value is true.</para>
    /// </summary>
    private void AssignTitle(bool bForceUpdate)
    {
      string msg = String.Empty;
      string strPhotoPrintTitle = string.Empty;      
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "AssignTitle ... with Force Update Flag");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "AssignTitle ... with Force Update Flag", msg);

        // Without the force flag the title is left as it is; only Initialize passes true.
        if (!bForceUpdate)
        {
          return;
        }

        strPhotoPrintTitle = BasePrintComponentResources.GetString("CustomPrint",
            System.Threading.Thread.CurrentThread.CurrentCulture);

        this.Title = string.Format("{0}",
          strPhotoPrintTitle);

        // Framework may not be attached yet, so the title is stored on the work area first and
        // pushed to the title bar only when a framework exists.
        if (Framework != null)
          Framework.SetTitleBar(this.Title);
      }
      catch (System.Exception ex)
      {
        msg = string.Format("Unable To Assign Title.\n{0}",
          ex.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "AssignTitle ... with Force Update Flag", msg);
      }
    }

    /// <summary>
    /// Event Handler for the full panel's new item selection.
    /// Selects the same asset in the tray.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _FP_UC_NewItemSelected(object sender, TrayItemSelectEventArgs e)
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "_FP_UC_NewItemSelected");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "_FP_UC_NewItemSelected", msg);

        // Builds a fresh asset carrying only the path, so the tray must match items by path name
        // for this selection to take effect.
        if (_PrintFrameworkTray != null)
        {
          StillImageAsset asset = new StillImageAsset();
          asset.PathName = e.ImageURL;
          _PrintFrameworkTray.SelectItem(asset);         
        }        
      }
      catch (System.Exception ex)
      {
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME,
          "_FP_UC_NewItemSelected", ex.Message);
      }
      finally
      {
        msg = string.Format("{0} exited", "_FP_UC_NewItemSelected");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "_FP_UC_NewItemSelected", msg);
      }
    }

    /// <summary>
    /// When the App is switched from background to foreground , this function is called so as to make sure that
    /// the events that were previously registered are reinitalized since the app was never unloaded.
    /// </summary>
    public void RegisterEvents()
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "RegisterEvents");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "RegisterEvents", msg);

        // Must stay paired with UnRegisterEvents; each call adds one more NewItemSelected
        // subscription, so activating twice without deactivating would run the handler twice per
        // selection.
        FullPanelUserCtrl.RegisterEvents();
        FullPanelUserCtrl.NewItemSelected += new TrayItemSelectEventHandler(_FP_UC_NewItemSelected);
      }
      finally
      {
        msg = string.Format("{0} exited", "RegisterEvents");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "RegisterEvents", msg);
      }
    }

    /// <summary>
    /// When the App is switched from foreground to background , this function is called so as to make sure that
    /// the events that were registered are removed since we 'think' that the app is unloaded. In reality, what
    /// happens is that the app is always in memory and never gets unloaded.
    /// </summary>
    public void UnRegisterEvents()
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "UnRegisterEvents");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "UnRegisterEvents", msg);

        FullPanelUserCtrl.UnRegisterEvents();
        // Removing with a new delegate instance works because delegates compare equal by target
        // and method.
        FullPanelUserCtrl.NewItemSelected -= new TrayItemSelectEventHandler(_FP_UC_NewItemSelected);
      }
      finally
      {
        msg = string.Format("{0} exited", "UnRegisterEvents");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "UnRegisterEvents", msg);
      }
    }


    /// <summary>
    /// Override for PrintComponentWorkArea SetDoNotShowDialogsFlag method
    /// </summary>
    /// <param name="showDialogs">Specify false to for the component to not display any dialogs</param>
    public override void SetDoNotShowDialogsFlag(bool showDialogs)
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "SetDoNotShowDialogsFlag");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "SetDoNotShowDialogsFlag", msg);

        // The dialogs flag is pushed down to every nested control that can show a message, and the
        // options form only if it has been created.
        this.FullPanelUserCtrl.ShowDialogsFlag = showDialogs;

        this.FullPanelUserCtrl.PhotoPrintUserCtrl.ShowDialogsFlag = showDialogs;
        if (this.FullPanelUserCtrl.PhotoPrintUserCtrl.MoreOptionsFormObj != null)
        {
          this.FullPanelUserCtrl.PhotoPrintUserCtrl.MoreOptionsFormObj.ShowMessageDialogs = showDialogs;
        }
      }
      finally
      {
        msg = string.Format("{0} exited", "SetDoNotShowDialogsFlag");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "SetDoNotShowDialogsFlag", msg);
      }
    }

    /// <summary>
    /// Activates Component
    /// </summary>
    public override void ActivateComponent()
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "ActivateComponent");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "ActivateComponent", msg);
        
        // The base activation runs first so that WorkAreaActivated and the tray reflect the active
        // state before queued changes are applied.
        base.ActivateComponent();

        if (_FullPanelUserCtrl != null)
        {
          _FullPanelUserCtrl.ActivateFlag = true;
        }

        RegisterEvents();

        // Tray changes that arrived while the tab was inactive were queued by path; they are
        // replayed once here and the queues emptied so they are not applied twice.
        if (!AddRemoveAssetQ.AreBothQueuesEmpty())
        {          
          UpdateAssetChange();
          AddRemoveAssetQ.ClearAllQueues();
        }
        else if (_InitialActivation)
        {
          _InitialActivation = false;
        }
        else
        {
          // A date refresh is only redrawn when dates are being printed and a date change arrived
          // while the tab was inactive.
          if (
              FullPanelUserCtrl.PhotoPrintUserCtrl.MoreOptionsData.PrintDate &&
              this.DateChangeEventFiredWhenNotinPrintTab
             )
          {
            FullPanelUserCtrl.UpdateActivePreviewUIControlForDateChange();
          }

          FullPanelUserCtrl.UpdateAllControls();          
        }

        // Reset on every activation, including the queued-change path, so a stale date change is
        // not replayed on a later activation.
        this.DateChangeEventFiredWhenNotinPrintTab = false; 
      }
      catch (System.Exception ex)
      {
        msg = string.Format("Unable To Initialize Video Action Print Component Workarea.\n{0}",
          ex.Message);
        BasePrintComponentTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "ActivateComponent", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "ActivateComponent");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "ActivateComponent", msg);
      }
    }

    /// <summary>
    /// Deactivates Component
    /// </summary>
    public override void DeactivateComponent()
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "DeactivateComponent");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "DeactivateComponent", msg);

        base.DeactivateComponent();

        if (_FullPanelUserCtrl != null)
        {
          _FullPanelUserCtrl.ActivateFlag = false;
        }

        // Unregistering on deactivation keeps the full panel from reacting to selections while
        // another tab is showing.
        UnRegisterEvents();        
      }
      catch (System.Exception ex)
      {
        msg = string.Format("Unable To Initialize Video Action Print Component Workarea.\n{0}",
          ex.Message);
        BasePrintComponentTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "DeactivateComponent", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "DeactivateComponent");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "DeactivateComponent", msg);
      }
    }

    /// <summary>
    /// Initializes component
    /// </summary>
    public override void Initialize()
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "Initialize");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "Initialize", msg);

        base.Initialize();
        
        if (this.FullPanelUserCtrl == null)
        {
          this.FullPanelUserCtrl = new FullPanelUserControl();
        }

        ContextManager ctx = new ContextManager();
        string username = ctx.GetPath(MacroStrings.UserLocalAppDataDir);
        // Print settings are kept per user in a file under the user's local application data
        // folder.
        this.FullPanelUserCtrl.SetStickySettings(System.IO.Path.Combine(username,
          PhotoPrintComponent.STICKY_XML_FILENAME), null);

        this.FullPanelUserCtrl.ResourceAssembly = this.BasePrintComponentResources;

        // Clears the panel whenever it holds any control, so the full panel is the only one in it.
        if (this.ComponentPanel.Controls.Count > 0)
        {
          this.ComponentPanel.Controls.Clear();
        }

        this.ComponentPanel.Controls.Add(this.FullPanelUserCtrl);
        this.FullPanelUserCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

        // Forced so the title bar is set as soon as the component is initialized.
        AssignTitle(true);
      }
      catch (System.Exception ex)
      {
        msg = string.Format("Unable To Initialize Photo Print Component Workarea.\n{0}",
          ex.Message);
        BasePrintComponentTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "Initialize", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "Initialize");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "Initialize", msg);
      }
    }

    /// <summary>
    /// Terminates component
    /// </summary>
    public override void Terminate()
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "Terminate");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "Terminate", msg);
       

        base.Terminate();
        // Only the full panel's events are removed here; the NewItemSelected subscription is left
        // as it is.
        FullPanelUserCtrl.UnRegisterEvents();
        FullPanelUserCtrl.CleanTempFilesOnExit();
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "Terminate");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
           "Terminate", msg);
      }
    }

    /// <summary>
    /// Called when asset is added through the tray
    /// </summary>
    /// <param name="asset"></param>
    /// <param name="index">Selected Index</param>
    public void AddTrayAsset(AssetBase asset, int index)
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "AddTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "AddTrayAsset", msg);
       
        //Do not add asset if it is not a still image
        if (!AssetTypes.IsStillImage(asset.PathName))
        {
          return;
        }

        // When the tab is inactive only the path is queued, and the index is dropped;
        // ActivateComponent applies the queue later.
        if (this.WorkAreaActivated)
        {
          this._FullPanelUserCtrl.AddTrayAsset(asset, index);
          this._FullPanelUserCtrl.UpdateActivePreviewUserControl(this._FullPanelUserCtrl.PhotoPrint.PhotoPrintData);
        }
        else
        {          
          AddRemoveAssetQ.AddAsset(asset.PathName);            
        }     
      }
      catch (System.Exception ex)
      {
        msg = string.Format(" *** Exception : Unable to Add Asset!\n{0}",
          ex.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "AddTrayAsset", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "AddTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "AddTrayAsset", msg);
      }
    }

    /// <summary>
    /// Removes everything from the panel and also drops queued changes, which would otherwise refer
    /// to assets that are gone.
    /// </summary>
    public void AllAssetsRemoved()
    {
      string msg = String.Empty;

      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "AllAssetsRemoved");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "AllAssetsRemoved", msg);

        this.FullPanelUserCtrl.RemoveAllAssets();
        AddRemoveAssetQ.ClearAllQueues();
      }
      catch (System.Exception ex)
      {
        msg = string.Format(" *** Exception : Unable to Remove Asset!\n{0}",
          ex.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "AllAssetsRemoved", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "AllAssetsRemoved");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "AllAssetsRemoved", msg);
      }
    }

    /// <summary>
    /// A rename is handled as a full reload: the panel is emptied with ActivateFlag off, then
    /// rebuilt from the current tray contents with the flag back on.
    /// </summary>
    public void ItemsRenamed()
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "ItemsRenamed");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "ItemsRenamed", msg);
        // ActivateFlag is false while AllAssetsRemoved runs; it is set back to true before the
        // panel is repopulated.
        this.FullPanelUserCtrl.ActivateFlag = false;
        AllAssetsRemoved();
        this.FullPanelUserCtrl.ActivateFlag = true;
        this._FullPanelUserCtrl.PhotoPrint.PopulateAllImagesCollection(this._PrintFrameworkTray);
        this._FullPanelUserCtrl.UpdateActivePreviewUserControl(this._FullPanelUserCtrl.PhotoPrint.PhotoPrintData);
        this._FullPanelUserCtrl.UpdateAllControls();
      }
      catch (System.Exception ex)
      {
        msg = string.Format(" *** Exception : Unable to Rename All Asset!\n{0}",
          ex.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "ItemsRenamed", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "ItemsRenamed");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "ItemsRenamed", msg);
      }
    }

    /// <summary>
    /// Called when asset is removed through the tray
    /// </summary>
    /// <param name="asset"></param>
    /// <param name="index">Selected Index</param>
    public void RemoveTrayAsset(AssetBase asset, int index)
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "RemoveTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "RemoveTrayAsset", msg);

        //Do not remove asset if it is not a still image
        if (!AssetTypes.IsStillImage(asset.PathName))
        {
          return;
        }

        if (this.WorkAreaActivated)
        {
          bool status = this._FullPanelUserCtrl.RemoveTrayAsset(asset, index);
          // The preview is refreshed only when the panel reports that it actually removed the
          // asset.
          if (status)
          {
            this._FullPanelUserCtrl.UpdateActivePreviewUserControl(this._FullPanelUserCtrl.PhotoPrint.PhotoPrintData);
          }
        }
        else
        {          
          AddRemoveAssetQ.RemoveAsset(asset.PathName);         
        }
      }
      catch (System.Exception ex)
      {
        msg = string.Format(" *** Exception : Unable to Remove Asset!\n{0}",
          ex.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "RemoveTrayAsset", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "RemoveTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "RemoveTrayAsset", msg);
      }
    }

    /// <summary>
    /// Called when asset is selected through the tray
    /// </summary>
    /// <param name="asset"></param>
    /// <param name="index">Selected Index</param>
    public void SelectedTrayAsset(AssetBase asset, int index)
    {
      string msg = String.Empty;
      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "SelectedTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "SelectedTrayAsset", msg);

        //Do not select asset if it is not a still image
        if (!AssetTypes.IsStillImage(asset.PathName))
        {
          // Unlike add and remove, a non-image selection shows a warning dialog before being
          // ignored.
          string strMsg = ROOTSTRINGS.ResourcesFactory.Resources.StringResourceManager.GetString(
            ROOTSTRINGS.Resources.BadFileType_PhotoPrint);
          string strTitle = String.Format(ROOTSTRINGS.ResourcesFactory.Resources.StringResourceManager.GetString(
            ROOTSTRINGS.Resources._HPImageZoneWDash),
            ROOTSTRINGS.ResourcesFactory.Resources.StringResourceManager.GetString(ROOTSTRINGS.Resources.PhotoPrint));

          OneVoice.MessageDialog.Show(strMsg, strTitle,
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Warning);
          return;
        }

        // Selections made while the tab is inactive are not queued; they are simply dropped.
        if (this.WorkAreaActivated)
        {
          this._FullPanelUserCtrl.SelectedTrayAsset(asset, index);         
        }        
      }
      catch (System.Exception ex)
      {
        msg = string.Format(" *** Exception : Unable to Select Asset!\n{0}",
          ex.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "SelectedTrayAsset", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "SelectedTrayAsset");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "SelectedTrayAsset", msg);
      }
    }

    /// <summary>
    /// Applies both queues in a single call; the caller clears them afterwards.
    /// </summary>
    public void UpdateAssetChange()
    {
      string msg = String.Empty;

      try
      {
        //entering function trace message
        msg = string.Format("{0} entered", "UpdateAssetChange");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
          "UpdateAssetChange", msg);

        FullPanelUserCtrl.UpdateAssetChange(AddRemoveAssetQ.AddQ, AddRemoveAssetQ.RemoveQ);        
      }
      catch (System.Exception ex)
      {
        msg = string.Format("Unable To Activate Index Print Component Workarea.\n{0}",
          ex.Message);
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
          "UpdateAssetChange", msg);
      }
      finally
      {
        //exiting function trace message
        msg = string.Format("{0} exited", "UpdateAssetChange");
        PhotoPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
          "UpdateAssetChange", msg);
      }
    }

    /// <summary>
    /// When the tab is inactive, only a flag is set, and ActivateComponent uses it to redraw the
    /// preview.
    /// </summary>
    public void ItemsChangedDates()
    {
      // refresh the preview to the print tab only if the tab is already open.
      if (this.WorkAreaActivated)
      {
        this.FullPanelUserCtrl.ItemsChangedDates();
      }
      else
      {
        this.DateChangeEventFiredWhenNotinPrintTab = true;
      }
    }
  }
}
