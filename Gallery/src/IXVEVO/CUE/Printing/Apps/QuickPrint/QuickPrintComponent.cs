/*
 * Connects the quick print work area to the print tray. Initialize must run first, since it
 * creates the QuickPrintWorkArea held in WorkAreaObj, hands it the resources and initializes it. A
 * second call to Initialize returns at once. Most tray overrides run the base class handling and
 * then forward the same event to that work area, casting WorkAreaObj to QuickPrintWorkArea.
 * AllAssetsRemoved, ItemsRenamed and the add, remove and select handlers catch exceptions and only
 * trace them. ItemsChangedDates and both ProcessTrayAssets overloads let exceptions reach the
 * caller.
 */
using System;
using System.CodeDom;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Xml.Serialization;

using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;


namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
  public sealed class QuickPrintComponent : BasePrintComponent.PrintComponentBase
  {
    #region Constant Members

    private const string CLASSNAME = "QuickPrintComponent";

    #endregion

    #region Class Data Members

    /// <summary>
    /// Holds the tray passed to the IPrintFxTray overload of ProcessTrayAssets. It is null before
    /// that call.
    /// </summary>
    private IPrintFxTray _TheTray = null;
    private string _QuickPrintUITitle = string.Empty;

    /// <summary>
    /// File name for stored quick print settings, static so other code can read it without an
    /// instance.
    /// </summary>
    public static readonly string STICKY_XML_FILENAME = "hpqprnsettings.quick.xml";

    #endregion

    #region Class Constructors

    public QuickPrintComponent()
    {
    }

    #endregion

    #region Class Methods

    public override void Initialize()
    {
      // The flag is set before the work area is built. If construction or initialization throws,
      // later calls return early and do not retry.
      if (_IsInitialized) return;

      _IsInitialized = true;

      WorkAreaObj = new QuickPrintWorkArea();
      // The resources are handed over before the work area's own Initialize runs.
      WorkAreaObj.BasePrintComponentResources = BasePrintComponentResources;
      WorkAreaObj.Initialize();
    }

    protected override void ProcessTrayAssets(IPrintFxTray tray)
    {
      _TheTray = tray;

      // The work area receives the tray before the base processing runs.
      WorkAreaObj.PrintFrameworkTray = tray;

      // After the base processing, the full panel control gets the tray's current item, then the
      // tray itself, then all of the tray's assets, in that order.
      base.ProcessTrayAssets(tray);

      ((QuickPrintWorkArea)WorkAreaObj).FullPanelUserCtrl.CurrentlySelectedAsset = tray.GetCurrentItem();
      ((QuickPrintWorkArea)WorkAreaObj).FullPanelUserCtrl.SetTray(tray);
      ((QuickPrintWorkArea)WorkAreaObj).FullPanelUserCtrl.InitializeAssets(tray.GetAssets());
    }

    protected override void ProcessTrayAssets(PrintTray theTray)
    {
      // This overload only reloads the assets from AllItems. It sets neither the current item nor
      // the tray on the panel control.
      base.ProcessTrayAssets(theTray);

      ((QuickPrintWorkArea)WorkAreaObj).FullPanelUserCtrl.InitializeAssets(theTray.AllItems());
    }

    protected override void AllAssetsRemoved()
    {
      QuickPrintWorkArea controlRef = null;
      string traceStr = string.Empty;

      try
      {
        // The base handling runs first. If it throws, the work area is not cleared and the error
        // is only traced.
        base.AllAssetsRemoved();

        controlRef = (QuickPrintWorkArea)WorkAreaObj;

        controlRef.AllAssetsRemoved();
      }
      catch (Exception exc)
      {
        // The exception is logged and not rethrown, so the caller sees no failure.
        traceStr = string.Format(" *** Exception : Unable to Remove All Assets!\n{0}", exc.Message);
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
          CLASSNAME, "AllAssetsRemoved", traceStr);
      }
      finally
      {
        traceStr = string.Format("{0} exited", "AllAssetsRemoved");
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
          CLASSNAME, "AllAssetsRemoved", traceStr);
      }
    }

    protected override void ItemsChangedDates()
    {
      QuickPrintWorkArea controlRef = null;
      string traceStr = string.Empty;
      try
      {
        traceStr = string.Format("{0} entered", "ItemsChangedDates");
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
            CLASSNAME, "ItemsChangedDates", traceStr);

        // There is no catch here, so a failure in the base or the work area propagates after the
        // exit trace is written.
        base.ItemsChangedDates();

        controlRef = (QuickPrintWorkArea)WorkAreaObj;
        controlRef.ItemsChangedDates();
      }
      finally
      {
        traceStr = string.Format("{0} exited", "ItemsChangedDates");
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
            CLASSNAME, "ItemsChangedDates", traceStr);
      }
    }

    protected override void ItemsRenamed()
    {
      string traceStr = string.Empty;

      try
      {
        traceStr = string.Format("{0} entered", "ItemsRenamed");
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
          CLASSNAME, "ItemsRenamed", traceStr);

        // The work area is told of renamed items only after the base succeeds.
        base.ItemsRenamed();

        ((QuickPrintWorkArea)WorkAreaObj).ItemsRenamed();
      }
      catch(Exception exc)
      {
        traceStr = string.Format(" *** Exception : Unable to Rename Items!\n{0}", exc.Message);
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
          CLASSNAME, "ItemsRenamed", traceStr);
      }
      finally
      {
        traceStr = string.Format("{0} exited", "ItemsRenamed");
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
          CLASSNAME, "ItemsRenamed", traceStr);
      }
    }

    protected override void AddTrayAsset(AssetBase asset, int index)
    {
      string traceStr = string.Empty;

      try
      {
        // The same asset and index go first to the base, then to the work area. A throw in the
        // base skips the work area.
        base.AddTrayAsset(asset, index);

        ((QuickPrintWorkArea)WorkAreaObj).AddTrayAsset(asset, index);
      }
      catch (Exception exc)
      {
        traceStr = string.Format(" *** Exception : Unable to Add Tray Asset!\n{0}", exc.Message);
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
          CLASSNAME, "AddTrayAsset", traceStr);
      }

    }

    protected override void RemoveTrayAsset(AssetBase asset, int index)
    {
      string traceStr = string.Empty;

      try
      {
        // The removal reaches the work area only after the base removal succeeds.
        base.RemoveTrayAsset(asset, index);

        ((QuickPrintWorkArea)WorkAreaObj).RemoveTrayAsset(asset, index);
      }
      catch (Exception exc)
      {
        traceStr = string.Format(" *** Exception : Unable to Remove Tray Asset!\n{0}", exc.Message);
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
          CLASSNAME, "RemoveTrayAsset", traceStr);
      }
    }

    protected override void SelectedTrayAsset(AssetBase asset, int index)
    {
      string traceStr = string.Empty;
      try
      {
        // The selection reaches the work area only after the base handling succeeds. Unlike the
        // other handlers, this one writes no enter or exit trace.
        base.SelectedTrayAsset(asset, index);

        QuickPrintWorkArea controlRef = null;

        controlRef = (QuickPrintWorkArea)WorkAreaObj;
        controlRef.SelectedTrayAsset(asset, index);
      }
      catch (Exception exc)
      {
        traceStr = string.Format(" *** Exception : Unable to Selecte Tray Asset!\n{0}", exc.Message);
        QuickPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
          CLASSNAME, "SelectedTrayAsset", traceStr);
      }
    }

    #endregion
  }
}
