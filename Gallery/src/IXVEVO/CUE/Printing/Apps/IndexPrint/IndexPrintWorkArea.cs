/*
 * Hosts one full-panel user control inside the component panel and keeps it in step with the
 * assets of a print tray. Tray add and remove notifications update the panel at once through
 * UpdateAssetChange while the work area is activated; otherwise they go into AddRemoveAssetQ, and
 * ActivateComponent replays them as one update before clearing the queues. Two tray fields are
 * used: the ProcessTrayAssets overloads set one and null the other, and UpdateAssetChange and the
 * parameterless ProcessTrayAssets check PrintFrameworkTray first. Initialize creates
 * FullPanelUserCtrl, and most other members dereference it, so it has to run first. Most methods
 * trace entry and exit around their body and log exceptions instead of rethrowing them.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using System.IO;
using IXVEVO.CUE.Windows.Controls;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Gallery.Asset;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(false)]
    public class IndexPrintWorkArea : PrintComponentWorkArea
    {
        #region Class-private fields

        /// <summary>
        /// Class name passed to every trace call in this class, so trace lines can be filtered by
        /// component.
        /// </summary>
        private const string CLASSNAME = "IndexPrintWorkArea";

        /// <summary>
        /// Created by Initialize and owned through the component panel; it stays null until
        /// Initialize runs.
        /// </summary>
        private FullPanelUserControl _FullPanelUserCtrl;
        /// <summary>
        /// Path of the last asset accepted by AddTrayAsset. A repeat notification for the same
        /// path, compared case-insensitively, is ignored. RemoveTrayAsset, AllAssetsRemoved and a
        /// replay in ActivateComponent reset it to empty.
        /// </summary>
        private string _LastAddedAssetPathName;
        /// <summary>
        /// Path of the last asset accepted by RemoveTrayAsset, used the same way to drop repeat
        /// remove notifications. AddTrayAsset resets it to empty.
        /// </summary>
        private string _LastRemovedAssetPathName;

        #endregion

        #region Class Accessors

        public FullPanelUserControl FullPanelUserCtrl
        {
            get { return _FullPanelUserCtrl; }
            set { _FullPanelUserCtrl = value; }
        }

        public string LastAddedAssetPathName
        {
            get { return _LastAddedAssetPathName; }
            set { _LastAddedAssetPathName = value; }
        }

        public string LastRemovedAssetPathName
        {
            get { return _LastRemovedAssetPathName; }
            set { _LastRemovedAssetPathName = value; }
        }

        #endregion

        #region Class Constructors

        /// <summary>
        /// Only resets the two last-path fields, inside the enter and exit tracing. The panel
        /// control is not created here, so FullPanelUserCtrl is still null until Initialize is
        /// called.
        /// </summary>
        public IndexPrintWorkArea() :
            base()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "IndexPrintWorkArea Ctor");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "IndexPrintWorkArea Ctor",
                    msg);

                // Starting from empty strings means the first add or remove of any non-empty path
                // never matches and is always processed. For example, a compare of "" against
                // "photo.jpg" is non-zero, so the asset goes through.
                _LastAddedAssetPathName = string.Empty;
                _LastRemovedAssetPathName = string.Empty;
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "IndexPrintWorkArea Ctor");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "IndexPrintWorkArea Ctor",
                    msg);
            }
        } // IndexPrintWorkArea ctor

        #endregion

        #region Class-public methods

        /// <summary>
        /// Copies the argument straight into the panel's ShowDialogsFlag. There is no null check
        /// and no catch, so calling this before Initialize lets a NullReferenceException reach the
        /// caller, after the exit trace has been written.
        /// </summary>
        public override void SetDoNotShowDialogsFlag(bool showDialogs)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "SetDoNotShowDialogsFlag");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "SetDoNotShowDialogsFlag",
                    msg);

                // The value is passed through unchanged; true here sets ShowDialogsFlag to true.
                this.FullPanelUserCtrl.ShowDialogsFlag = showDialogs;
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "SetDoNotShowDialogsFlag");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "SetDoNotShowDialogsFlag",
                    msg);
            }
        } // SetDoNotShowDialogsFlag method

        /// <summary>
        /// Implement IPrintComponent.ActivateComponent.
        /// Note that highest level component will call this on both
        ///  itself and on each of its subcomponents
        /// </summary>
		public override void ActivateComponent()
		{
            string msg = string.Empty;
			try
			{
                msg = string.Format("{0} entered",
                    "ActivateComponent");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "ActivateComponent",
                    msg);

                // The base activation runs first, before the panel is flagged active and before
                // any queued changes are replayed.
                base.ActivateComponent();   // beginning of activation

                // Only the flag assignment is guarded against a null panel. Both branches below
                // call into the panel directly, and the catch block below logs whatever they
                // throw.
                if (this.FullPanelUserCtrl != null)
                {
                    this.FullPanelUserCtrl.ActivateFlag = true;
                }

                // Check if any Add Asset or Remove Assets have been done..
                if (!AddRemoveAssetQ.AreBothQueuesEmpty())
                {
                    // Index Print Tray Assets have been either Added or Removed
                    //
                    // Update Whole Work Area due to Asset Change
                    UpdateAssetChange();

                    // The queues are cleared only after UpdateAssetChange has rebuilt the panel
                    // from the current tray. One rebuild covers every queued add and remove,
                    // whatever their order, so the individual queue entries are never replayed one
                    // by one.
                    AddRemoveAssetQ.ClearAllQueues();
                    // Clearing the last added path lets the same asset be added again after
                    // activation. LastRemovedAssetPathName is left unchanged here.
                    LastAddedAssetPathName = string.Empty;
                }
                else
                {
                    // Index Print Assets are NOT Added OR Removed.. Update
                    //  Individual Controls as usual
                    this.FullPanelUserCtrl.UpdateAllControls();
                }
            }
            catch (Exception exc)
            {
                // Any failure during activation, including one from the panel update, is logged
                // and swallowed, so the caller always sees a normal return.
                msg = string.Format(
                    "Unable To Activate Index Print Component Workarea.\n{0}",
                    exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "ActivateComponent",
                    msg);
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "ActivateComponent");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "ActivateComponent",
                    msg);
            }
        } // ActivateComponent method

        /// <summary>
        /// Implement IPrintComponent.DeactivateComponent.
        /// Note that highest level component will call this on both
        ///  itself and on each of its subcomponents
        /// </summary>
		public override void DeactivateComponent()
		{
            string msg = string.Empty;
			try
			{
                msg = string.Format("{0} entered",
                    "DeactivateComponent");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "DeactivateComponent",
                    msg);

				// The base deactivation runs before the panel is flagged inactive.
				base.DeactivateComponent(); // beginning of deactivation

                if (this.FullPanelUserCtrl != null)
                {
                    this.FullPanelUserCtrl.ActivateFlag = false;
                }

                // Pending changes are dropped on deactivation. Only add and remove notifications
                // that arrive after this point, while the work area is inactive, are queued for
                // the next ActivateComponent.
                AddRemoveAssetQ.ClearAllQueues();
            }
            catch (Exception exc)
            {
                msg = string.Format(
                    "Unable To Dectivate Index Print Component Workarea.\n{0}",
                    exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "DeactivateComponent",
                    msg);
            }
			finally
			{
                msg = string.Format("{0} exited",
                    "DeactivateComponent");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "DeactivateComponent",
                    msg);
            }
		} // DeactivateComponent method

        /// <summary>
        /// Implement IPrintComponent.Initialize.
        /// Note that this component will be called by its parent component.
        /// This is the only place where operating system resources can be
        ///  allocated.
        /// </summary>
        public override void Initialize()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "Initialize");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "Initialize",
                    msg);

                // Base initialization runs before the panel is created, so members that the base
                // sets up, such as ComponentPanel and BasePrintComponentResources, can be used
                // below.
                base.Initialize();

                // Each call builds a new panel control, and the panel-clearing step below removes
                // whatever control was added before.
                FullPanelUserCtrl = new FullPanelUserControl();

                // Assign the sticky settings with the specified XML file..
                ContextManager ctxMgr = new ContextManager();
                // The sticky settings file lives in the user's local application data directory,
                // resolved through the context manager macro. Its name is
                // IndexPrintComponent.STICKY_XML_FILENAME, joined with Path.Combine.
                string userlocalappdatadir =
                    ctxMgr.GetPath(MacroStrings.UserLocalAppDataDir);
                string stickyXmlFile =
                    Path.Combine(userlocalappdatadir,
                        IndexPrintComponent.STICKY_XML_FILENAME);
                // The second argument is passed as null; only the XML file path is supplied.
                this.FullPanelUserCtrl.SetStickySettings(stickyXmlFile,
                    null);

                // The panel gets the same resource assembly that AssignTitle reads its title
                // string from.
                this.FullPanelUserCtrl.ResourceAssembly =
                    BasePrintComponentResources;

                // Clears any existing children, so the panel ends up
                // holding only this full panel control.
                if (ComponentPanel.Controls.Count > 0)
                {
                    ComponentPanel.Controls.Clear();
                }
                // After the clear above, this panel control is the only child of the component
                // panel.
                ComponentPanel.Controls.Add(FullPanelUserCtrl);
                // Fill docking makes the panel control take up the whole component panel.
                FullPanelUserCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

                // The title is forced here; the parameterless AssignTitle overload passes false
                // and changes nothing.
                this.AssignTitle(true);
            }
            catch (Exception exc)
            {
                msg = string.Format(
                    "Unable To Initialize Index Print Component Workarea.\n{0}",
                    exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "Initialize",
                    msg);
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "Initialize");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "Initialize",
                    msg);
            }
        } // Initialize method

        /// <summary>
        /// Implement IPrintComponent.Terminate.
        /// Note that this component will be called by its parent component.
        /// This is the only place where operating system resources can be
        ///  de-allocated.
        /// </summary>
        public override void Terminate()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "Terminate");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "Terminate",
                    msg);

                // There is no catch here, so an exception from base.Terminate or from
                // CleanFilesOnExit reaches the caller. The finally block still unregisters the
                // panel's events first.
                base.Terminate();

                // always erase the files that are CREATED in this application
                IdxUtil.CleanFilesOnExit();
            }
			finally
			{
                // This runs even when termination fails. It assumes Initialize created the panel;
                // a null panel here throws from inside the finally block.
                FullPanelUserCtrl.UnRegisterEvents();

                msg = string.Format("{0} exited",
                    "Terminate");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "Terminate",
                    msg);
            }
        } // Terminate method

        /// <summary>
        /// Clears the whole panel and drops any queued changes, regardless of whether the work area
        /// is activated. ItemsRenamed uses it as the first half of a full rebuild.
        /// </summary>
        public void AllAssetsRemoved()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "AllAssetsRemoved");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "AllAssetsRemoved",
                    msg);

                // The panel is emptied before the queues are cleared, so no queued add is replayed
                // onto the emptied panel later.
                this.FullPanelUserCtrl.UpdateRemoveAll();
                AddRemoveAssetQ.ClearAllQueues();
                // Only the last added path is reset, so the same asset can be added again.
                // LastRemovedAssetPathName keeps its value.
                LastAddedAssetPathName = string.Empty;
            }
            catch (Exception exc)
            {
                msg = string.Format(" *** Exception : Unable to Remove All Assets!\n{0}", exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "AllAssetsRemoved",
                    msg);
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "AllAssetsRemoved");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "AllAssetsRemoved",
                    msg);
            }
        } // AllAssetsRemoved method

        /// <summary>
        /// Public method - Adds the 'add tray' asset to the Asset collection/array
        /// in this workarea.
        /// </summary>
        /// <param name="asset">asset to be added</param>
        /// <param name="index">index value corresponds to position in print tray as well</param>
        /// <remarks>Method seems to be called multiple times.</remarks>
        public void AddTrayAsset(AssetBase asset, int index)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "AddTrayAsset");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "AddTrayAsset",
                    msg);

                // The comparison ignores case and uses the invariant culture. For example, a
                // second notification for "Photo.JPG" right after "photo.jpg" returns at the line
                // below, and only the path's exit trace is written by the finally block.
                if (string.Compare(LastAddedAssetPathName, asset.PathName, true, CultureInfo.InvariantCulture) == 0)
                {
                    // A null asset never reaches this line: asset.PathName above throws first, and
                    // the catch below logs the exception.
                    return;   // Already Added!!!
                }

                // The path is recorded before the update or queueing. If UpdateAssetChange fails
                // afterwards, a retry for the same path is still treated as a duplicate.
                LastAddedAssetPathName = asset.PathName;
                // Clearing the last removed path lets a later remove of this same asset go
                // through. For example, with add A, remove A, add A, remove A, every step is
                // processed. With add A then add A, the second call is skipped.
                LastRemovedAssetPathName = string.Empty;

                // Check if Work Area is Activated..
                if (this.WorkAreaActivated)
                {
                    // Update the Whole Work Area due to Newly Added Asset
                    UpdateAssetChange();
                }
                else
                {
                    // Queue-up the Add Asset Event and Only Process it Once
                    //  the Work Area is Activated
                    AddRemoveAssetQ.AddAsset(asset.PathName);
                }
            }
            catch (Exception exc)
            {
                msg = string.Format(" *** Exception : Unable to Add Tray Asset!\n{0}", exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "AddTrayAsset",
                    msg);
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "AddTrayAsset");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "AddTrayAsset",
                    msg);
            }
        } // AddTrayAsset method

        /// <summary>
        /// Update Timestamp dates for all the Items
        /// </summary>
        public void ItemsChangedDates()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "ItemsChangedDates");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "ItemsChangedDates",
                    msg);
            }
            catch (Exception exc)
            {
                msg = string.Format(" *** Exception : Unable to Change Items Dates!\n{0}", exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "ItemsChangedDates",
                    msg);
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "ItemsChangedDates");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "ItemsChangedDates",
                    msg);
            }
        } // ItemsChangedDates method

        public void ItemsRenamed()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "ItemsRenamed");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "ItemsRenamed",
                    msg);

                // The panel is flagged inactive while it is emptied. It is then flagged active
                // again before the rebuild, so this method always leaves ActivateFlag true, even
                // if it was false on entry.
                FullPanelUserCtrl.ActivateFlag = false;
                this.AllAssetsRemoved();
                FullPanelUserCtrl.ActivateFlag = true;
                // The rebuild reads the current tray, so renamed items come back under their new
                // paths. The dedup path fields are not involved: AllAssetsRemoved has already
                // cleared the last added path.
                this.UpdateAssetChange();
            }
            catch (Exception exc)
            {
                msg = string.Format(" *** Exception : Unable to Rename Items!\n{0}", exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "ItemsRenamed",
                    msg);
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "ItemsRenamed");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "ItemsRenamed",
                    msg);
            }
        } // ItemsRenamed method

        /// <summary>
        /// Method handles thumbnail creation, saving, updating thumbnails.
        /// It refreshes preview window (which resizes the preview image automatically)
        /// and populates the status text boxes.
        /// </summary>
        public void ProcessTrayAssets()
        {
            // Kept outside the try block so it can be referenced later; it is only ever assigned
            // from FullPanelUserCtrl.
            FullPanelUserControl full = null;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "ProcessTrayAssets");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "ProcessTrayAssets",
                    msg);

                full = FullPanelUserCtrl;

                //****************************************************************************
                //[Hard Copy Photo Handling] - clear the page cache since we are starting over
                //****************************************************************************
                full.IndexPrintControllerObj.ClearPageCache();

                // The overloads below rewrite both tray fields. Calling the PrintFrameworkTray
                // overload nulls HPPrintTray and the reverse, so whichever tray was processed last
                // keeps being chosen here.
                if (this.PrintFrameworkTray != null)
                {
                    ProcessTrayAssets(this.PrintFrameworkTray);
                }
                else if (this.HPPrintTray != null)
                {
                    ProcessTrayAssets(this.HPPrintTray);
                }
                else
                {
                    // With neither tray set, nothing is rebuilt. The exception is logged by the
                    // catch below, and the finally block still recomputes the control state from
                    // the existing thumbnails.
                    throw new Exception(@"Print Tray Object is Null");
                }
            }
            catch (Exception exc)
            {
                msg = string.Format(" *** Exception : Unable to Process Tray Assets!\n{0}", exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "ProcessTrayAssets",
                    msg);
            }
            finally
            {
                // The finally block runs on success and on failure. With zero thumbnails, the
                // preview goes back to auto zoom at a factor of 1.0, its design surfaces are
                // removed and disposed, and the panel's controls are disabled. With one or more
                // thumbnails, the controls are enabled.
                if (this.FullPanelUserCtrl.AllThumbs.Count == 0)
                {
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.AutoZoom =
                        true;
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaceZoom =
                        1.0f;
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.Redraw();
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.Refresh();

                    // Set Index Print to Default by Disabling Controls
                    this.FullPanelUserCtrl.DisableAllControls();
                }
                else
                {
                    // Set Index Print to Active by Enabling Controls
                    this.FullPanelUserCtrl.EnableAllControls();
                }

                msg = string.Format("{0} exited",
                    "ProcessTrayAssets");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "ProcessTrayAssets",
                    msg);
            }
        } // ProcessTrayAssets method

        /// <summary>
        /// Method Handles Thumbnail Creation, Thumbnail Updating, Index Sheet Updating,
        /// Index Sheet Saving (if Necessary) and Calls Function to Update Preview Window
        /// </summary>
        /// <param name="tray">Print Tray Array.</param>
        public void ProcessTrayAssets(IPrintFxTray tray)
        {
            IndexPrintData idxPrintData = null;
            string msg = string.Empty;
            try
            {
                msg = string.Format(@"{0} entered ... Print Framework Tray signature",
                    "ProcessTrayAssets");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "ProcessTrayAssets ... Print Framework Tray signature",
                    msg);

                // Makes this tray the active source and clears the other tray field, so later
                // UpdateAssetChange and parameterless ProcessTrayAssets calls use this tray.
                this.PrintFrameworkTray = tray;
                this.HPPrintTray = null;
                // Thumbnails are rebuilt whether or not the UI is ready. Only the preview refresh
                // below waits for UI_ReadyFlag.
                FullPanelUserCtrl.PopulateThumbnailCollection(tray);

                // While the UI is not ready, the preview is left as it is and only the thumbnail
                // collection changes. There is no catch block in this overload, so failures reach
                // the caller, such as the parameterless ProcessTrayAssets, which logs them.
                if (FullPanelUserCtrl.UI_ReadyFlag)
                {
                    idxPrintData = FullPanelUserCtrl.RetrieveIndexPrintData();
                    FullPanelUserCtrl.UpdateActivePreviewUserControl(idxPrintData);
                }
            }
            finally
            {
                msg = string.Format(@"{0} exited ... Print Framework Tray signature",
                    "ProcessTrayAssets");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "ProcessTrayAssets ... Print Framework Tray signature",
                    msg);
            }
        } // ProcessTrayAssets method

        /// <summary>
        /// Method Handles Thumbnail Creation, Thumbnail Updating, Index Sheet Updating,
        /// Index Sheet Saving (if Necessary) and Calls Function to Update Preview Window
        /// </summary>
        /// <param name="theTray">Print Tray Array.</param>
        public void ProcessTrayAssets(PrintTray theTray)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format(@"{0} entered ... Print Tray signature",
                    "ProcessTrayAssets");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "ProcessTrayAssets ... Print Tray signature",
                    msg);

                // The mirror of the other overload: this tray becomes the active source and
                // PrintFrameworkTray is cleared, so UpdateAssetChange falls through to this tray.
                this.PrintFrameworkTray = null;
                this.HPPrintTray = theTray;
                FullPanelUserCtrl.PopulateThumbnailCollection(theTray);

                if (FullPanelUserCtrl.UI_ReadyFlag)
                {
                    IndexPrintData idxPrintData = FullPanelUserCtrl.RetrieveIndexPrintData();
                    FullPanelUserCtrl.UpdateActivePreviewUserControl(idxPrintData);
                }
            }
            finally
            {
                msg = string.Format(@"{0} exited ... Print Tray signature",
                    "ProcessTrayAssets");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "ProcessTrayAssets ... Print Tray signature",
                    msg);
            }
        } // ProcessTrayAssets method

        /// <summary>
        /// Public method - removes the remove tray asset from the Asset collection/array
        /// in this workarea.
        /// </summary>
        /// <param name="asset">asset to be removed</param>
        /// <param name="index"></param>
        /// <remarks>Method seems to be called multiple times.</remarks>
        public void RemoveTrayAsset(AssetBase asset, int index)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "RemoveTrayAsset");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "RemoveTrayAsset",
                    msg);

                // Same case-insensitive invariant comparison as AddTrayAsset. A second remove
                // notification for the same path, with no successful remove of a different path in
                // between, returns without queueing or updating.
                if (string.Compare(LastRemovedAssetPathName, asset.PathName, true, CultureInfo.InvariantCulture) == 0)
                {
                    return;     // already removed!!!
                }
                
                // Resetting the last added path lets the asset that was just removed be added
                // again. The new path is then recorded so that repeat remove notifications for it
                // are skipped.
                LastAddedAssetPathName = string.Empty;
                LastRemovedAssetPathName = asset.PathName;

                // Check if Work Area is Activated..
                if (this.WorkAreaActivated)
                {
                    // Update the Whole Work Area due to Removed Asset
                    UpdateAssetChange();
                }
                else
                {
                    // Queue-up the Remove Asset Event and Only Process it Once
                    //  the Work Area is Activated
                    AddRemoveAssetQ.RemoveAsset(asset.PathName);
                }
            }
            catch (Exception exc)
            {
                msg = string.Format(" *** Exception : Unable to Remove Tray Asset!\n{0}", exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "RemoveTrayAsset",
                    msg);
            }
            finally
            {
                msg = string.Format(@"{0} exited",
                    "RemoveTrayAsset");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "RemoveTrayAsset",
                    msg);
            }
        } // RemoveTrayAsset method
        /// <summary>
        /// EventHandler which will be called when previewwindow is in 'wysiwyg' mode
        /// and PrintTray.SelectedAssetsChanged event fires
        /// </summary>
        public void SelectedTrayAsset(AssetBase asset, int index)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "SelectedTrayAsset");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "SelectedTrayAsset",
                    msg);
                
                // While the work area is inactive, selection changes are ignored and not queued.
                // The panel is not told about them until some later call selects an asset. With no
                // catch block, exceptions from the panel reach the caller.
                if (WorkAreaActivated)
                {
                    this.FullPanelUserCtrl.ModifySelectedAsset(
                        asset.PathName,
                        index);
                }
            }
            finally
            {
                msg = string.Format("{0} exited",
                    "SelectedTrayAsset");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "SelectedTrayAsset",
                    msg);
            }
        } // SelectedTrayAsset method

        /// <summary>
        /// Update Whole Work Area For ADD or REMOVE Asset(s) - MAIN Method to Call 
        ///  Thumbnail and Index Sheet Processing
        /// </summary>
        public void UpdateAssetChange()
        {
            AssetBase asset;
            // Never changed from 0, so the selection made in the finally block below always passes
            // index 0.
            int index = 0;

            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered",
                    "UpdateAssetChange");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "UpdateAssetChange",
                    msg);

                // The framework tray takes priority when both fields are set. Normally only one
                // is, because the ProcessTrayAssets overloads null the other.
                if (PrintFrameworkTray != null)
                {
                    FullPanelUserCtrl.UpdateAssetChange(this.PrintFrameworkTray);
                }
                else if (HPPrintTray != null)
                {
                    FullPanelUserCtrl.UpdateAssetChange(this.HPPrintTray);
                }
                else
                {
                    // With no tray set, the exception is logged by the catch below, and the
                    // finally block still adjusts the preview and refreshes all controls.
                    throw new Exception(@"Print Tray Object is Null");
                }
            }
            catch (Exception exc)
            {
                msg = string.Format("Unable To Activate Index Print Component Workarea.\n{0}", exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "UpdateAssetChange",
                    msg);
            }
            finally
            {
                // With zero thumbnails, the preview is reset to auto zoom at 1.0 and its design
                // surfaces are disposed. Unlike ProcessTrayAssets, this method does not disable or
                // enable the controls.
                if (FullPanelUserCtrl.AllThumbs.Count == 0)
                {
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.AutoZoom =
                        true;
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaceZoom =
                        1.0f;
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.Redraw();
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.RemoveAndDisposeAllDesignSurfaces();
                    FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.Refresh();
                }
                else
                {
                    // Find the Selected Asset and Update SelectedAsset()
                    //  This is the "Blue-ish" or "Gray-ish" border item...
                    asset = (PrintFrameworkTray != null) ?
                        PrintFrameworkTray.GetCurrentItem() : null;
                    // The current item is only looked up when PrintFrameworkTray is set. When the
                    // HPPrintTray path was used, asset stays null and no selection update happens.
                    if (asset != null)
                    {
                        SelectedTrayAsset(asset, index);
                    }
                }
                // Runs on every path through this method, including the no-tray and no-thumbnail
                // cases. This is the same panel refresh that ActivateComponent does when nothing
                // is queued.
                FullPanelUserCtrl.UpdateAllControls();

                msg = string.Format("{0} exited",
                    "UpdateAssetChange");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "UpdateAssetChange",
                    msg);
            }
        } // UpdateAssetChange method

        #endregion

        #region Class-private methods

        /// <summary>
        /// Passes false, so only entry traces are written and the title is never changed through
        /// this overload.
        /// </summary>
        private void AssignTitle()
        {
            string msg = string.Empty;

            msg = string.Format("{0} entered ... Default (i.e., Force Flag is False)",
                "AssignTitle");
            IndexPrintTrace.TraceMsg(
                IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                CLASSNAME,
                "AssignTitle ... Default (i.e., Force Flag is False)",
                msg);

            this.AssignTitle(false);     // default is no force
        } // AssignTitle method

        /// <summary>
        /// Only a true flag updates the title. A false flag returns right after the entry trace. No
        /// exit trace is written on either path, because there is no finally block.
        /// </summary>
        private void AssignTitle(bool bForceUpdate)
        {

            string msg = string.Empty;
            string Title_Index_Print = string.Empty;
            try
            {
                msg = string.Format("{0} entered ... with Force Update Flag",
                    "AssignTitle");
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "AssignTitle ... with Force Update Flag",
                    msg);

                if (!bForceUpdate)
                {
                    return;   // OK!
                }

                // The title text is the "IndexPrint" resource string for the calling thread's
                // current culture. It comes from the same resources that Initialize hands to the
                // panel.
                Title_Index_Print =
                    BasePrintComponentResources.GetString("IndexPrint", Thread.CurrentThread.CurrentCulture);

                // The single "{0}" placeholder produces the resource string unchanged.
                Title = string.Format(
                    "{0}", Title_Index_Print);

                // Title is set even when no framework is attached; only the title bar update is
                // skipped.
                if (Framework != null)
                {
                    Framework.SetTitleBar(Title);
                }
            }
            catch (Exception exc)
            {
                msg = string.Format(
                    "Unable To Assign Title.\n{0}",
                    exc.Message);
                IndexPrintTrace.TraceMsg(
                    IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
                    CLASSNAME,
                    "AssignTitle ... with Force Update Flag",
                    msg);
            }
        } // AssignTitle method

        #endregion
    } // IndexPrintWorkArea class
} // IXVEVO.CUE.Printing.Apps.IndexPrint namespace
