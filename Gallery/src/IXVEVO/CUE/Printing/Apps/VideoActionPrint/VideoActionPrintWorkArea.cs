/*
 * Keeps a full panel control in step with the assets of a print tray. Initialize builds the panel,
 * and each public ProcessTrayAssets overload records which kind of tray it was given before
 * passing that tray's asset list to the private overload. The tray event methods either read that
 * tray again at once or, while WorkAreaActivated is false, note the path in AddRemoveAssetQ for
 * ActivateComponent to act on. Only paths that AssetTypes.IsVideo accepts reach the panel's
 * VideoLocations and its frame cache.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// Work area of Video Action Print: holds the full panel and hands it the videos of the tray.
    /// A tray change reads the videos of the tray again; one made while the work area is not shown
    /// is queued and taken up when it is shown again.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class VideoActionPrintWorkArea : PrintComponentWorkArea
    {
        private const string CLASSNAME = "VideoActionPrintWorkArea";

        private FullPanelUserControl _FullPanelUserCtrl;

        /// <summary>
        /// Null until Initialize runs. The methods that reach the panel use it without a null
        /// check, so Initialize must come before them.
        /// </summary>
        public FullPanelUserControl FullPanelUserCtrl
        {
            get { return _FullPanelUserCtrl; }
            set { _FullPanelUserCtrl = value; }
        }

        public VideoActionPrintWorkArea() : base()
        {
            string msg = string.Format("{0} entered", "VideoActionPrintWorkArea Ctor");
            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "VideoActionPrintWorkArea Ctor", msg);
        }

        /// <summary>
        /// The panel shows its dialogs and the progress form only while the work area is shown.
        /// </summary>
        public override void ActivateComponent()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "ActivateComponent");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ActivateComponent", msg);

                base.ActivateComponent();

                FullPanelUserCtrl.ActivateFlag = true;
                // PROGRESS_FORM is reached through the type rather than this panel, so its
                // ActiveFlag is shared by every FullPanelUserControl.
                FullPanelUserControl.PROGRESS_FORM.ActiveFlag = true;

                // Videos added or removed while another app was shown: the tray is read again.
                if (!AddRemoveAssetQ.AreBothQueuesEmpty())
                {
                    // The queued paths only decide whether a reread is needed. The whole tray is
                    // read again instead of replaying each add or remove, and then the queues are
                    // emptied.
                    UpdateAssetChange();
                    AddRemoveAssetQ.ClearAllQueues();
                }
                else
                {
                    // No tray change while hidden, so the panel only refreshes what it already
                    // holds.
                    FullPanelUserCtrl.UpdateAllControls();
                }
            }
            catch (Exception exc)
            {
                // The exception is traced and swallowed, so the caller cannot tell that activation
                // failed.
                msg = string.Format("Unable To Activate Video Action Print Component Workarea.\n{0}", exc.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "ActivateComponent", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "ActivateComponent");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ActivateComponent", msg);
            }
        }

        public override void DeactivateComponent()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "DeactivateComponent");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "DeactivateComponent", msg);

                base.DeactivateComponent();

                FullPanelUserCtrl.ActivateFlag = false;
                FullPanelUserControl.PROGRESS_FORM.ActiveFlag = false;
                FullPanelUserControl.PROGRESS_FORM.UpdateVisibility();
            }
            catch (Exception exc)
            {
                msg = string.Format("Unable To Deactivate Video Action Print Component Workarea.\n{0}", exc.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "DeactivateComponent", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "DeactivateComponent");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "DeactivateComponent", msg);
            }
        }

        /// <summary>
        /// Creates the full panel with its sticky printer settings and an empty list of videos,
        /// and puts it in the component panel.
        /// </summary>
        public override void Initialize()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "Initialize");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "Initialize", msg);

                base.Initialize();

                // Each call makes a new panel, so a second Initialize replaces the first panel and
                // its video list.
                FullPanelUserCtrl = new FullPanelUserControl();

                ContextManager ctxMgr = new ContextManager();
                string userlocalappdatadir = ctxMgr.GetPath(MacroStrings.UserLocalAppDataDir);
                // The settings file is STICKY_XML_FILENAME under the user's local application data
                // folder.
                FullPanelUserCtrl.SetStickySettings(Path.Combine(userlocalappdatadir,
                    VideoActionPrintComponent.STICKY_XML_FILENAME), null);

                FullPanelUserCtrl.ResourceAssembly = BasePrintComponentResources;
                // Starts empty. ProcessTrayAssets fills it and uses it to skip duplicate paths.
                FullPanelUserCtrl.VideoLocations = new StringCollection();

                // With zero or one existing control nothing is removed and the panel is added next
                // to it. With two or more, all of them are removed first.
                if (ComponentPanel.Controls.Count > 1)
                {
                    ComponentPanel.Controls.Clear();
                }
                ComponentPanel.Controls.Add(FullPanelUserCtrl);
                FullPanelUserCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

                Title = BasePrintComponentResources.GetString("VideoActionPrint", Thread.CurrentThread.CurrentCulture);
                // Without a framework the title is still stored but not shown in the title bar.
                if (Framework != null)
                {
                    Framework.SetTitleBar(Title);
                }
            }
            catch (Exception exc)
            {
                msg = string.Format("Unable To Initialize Video Action Print Component Workarea.\n{0}", exc.Message);
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "Initialize", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "Initialize");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "Initialize", msg);
            }
        }

        public override void Terminate()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "Terminate");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "Terminate", msg);

                base.Terminate();

                // Terminate has no catch block, so a failure in base.Terminate or in the cleanup
                // reaches the caller once the finally block has run.
                if ((FullPanelUserCtrl.Cleanup == ImageFolderCleanup.OnExit) || (FullPanelUserCtrl.Cleanup == ImageFolderCleanup.OnInitAndExit))
                {
                    CleanUpImageFolder();
                }
            }
            finally
            {
                // Runs in finally so that the panel's events are unregistered even when
                // termination throws.
                FullPanelUserCtrl.UnRegisterEvents();

                msg = string.Format("{0} exited", "Terminate");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "Terminate", msg);
            }
        }

        /// <summary>
        /// Deletes the frames extracted into the image folder.
        /// </summary>
        public void CleanUpImageFolder()
        {
            FullPanelUserControl.EmptyFolder(FullPanelUserCtrl.ImageFolder, FullPanelUserCtrl.SearchPattern);
        }

        public void AllAssetsRemoved()
        {
            string msg = string.Format("{0} entered", "AllAssetsRemoved");
            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "AllAssetsRemoved", msg);

            // The panel is emptied at once, even while the work area is hidden.
            FullPanelUserCtrl.ModifyRemoveAllAssets();
            // Queued adds and removes no longer matter once the tray is empty. Dropping them keeps
            // ActivateComponent from reading the tray again on their account.
            AddRemoveAssetQ.ClearAllQueues();
        }

        public void AddTrayAsset(AssetBase asset, int index)
        {
            string msg = string.Format("{0} entered", "AddTrayAsset");
            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "AddTrayAsset", msg);

            // Non-video assets are ignored entirely and are not queued.
            if (!AssetTypes.IsVideo(asset.PathName))
            {
                return;
            }

            if (WorkAreaActivated)
            {
                UpdateAssetChange();
            }
            else
            {
                // Hidden: only the path is noted. ActivateComponent later reads the whole tray
                // again.
                AddRemoveAssetQ.AddAsset(asset.PathName);
            }
        }

        /// <summary>
        /// Video Action Print prints no dates.
        /// </summary>
        public void ItemsChangedDates()
        {
            string msg = string.Format("{0} entered", "ItemsChangedDates");
            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ItemsChangedDates", msg);
        }

        /// <summary>
        /// The renamed videos are taken again from the tray.
        /// </summary>
        public void ItemsRenamed()
        {
            string msg = string.Format("{0} entered", "ItemsRenamed");
            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ItemsRenamed", msg);

            // Unlike adds and removes, a rename is not queued: the tray is read again even while
            // the work area is hidden.
            UpdateAssetChange();
        }

        public void ProcessTrayAssets(IPrintFxTray tray)
        {
            // Only one of the two tray fields is set at a time, so UpdateAssetChange reads again
            // whichever tray was processed last.
            PrintFrameworkTray = tray;
            HPPrintTray = null;
            ProcessTrayAssets(tray.GetAssets());
        }

        public void ProcessTrayAssets(PrintTray theTray)
        {
            PrintFrameworkTray = null;
            HPPrintTray = theTray;
            ProcessTrayAssets(theTray.AllItems());
        }

        public void RemoveTrayAsset(AssetBase asset, int index)
        {
            string msg = string.Format("{0} entered", "RemoveTrayAsset");
            VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "RemoveTrayAsset", msg);

            if (!AssetTypes.IsVideo(asset.PathName))
            {
                return;
            }

            if (WorkAreaActivated)
            {
                UpdateAssetChange();
            }
            else
            {
                AddRemoveAssetQ.RemoveAsset(asset.PathName);
            }
        }

        /// <summary>
        /// Shows the page of the video selected in the tray.
        /// </summary>
        public void SelectedTrayAsset(AssetBase asset, int index)
        {
            // A selection made while the work area is hidden is neither queued nor replayed.
            if (WorkAreaActivated && AssetTypes.IsVideo(asset.PathName))
            {
                FullPanelUserCtrl.ModifySelectedAsset(asset.PathName, index);
            }
        }

        /// <summary>
        /// Reads the videos of the tray again.
        /// </summary>
        private void UpdateAssetChange()
        {
            // If neither tray has been processed yet, nothing happens.
            if (PrintFrameworkTray != null)
            {
                ProcessTrayAssets(PrintFrameworkTray);
            }
            else if (HPPrintTray != null)
            {
                ProcessTrayAssets(HPPrintTray);
            }
        }

        /// <summary>
        /// Starts over with the videos among the assets: each joins the list of videos and the
        /// frame cache. Once the printer settings are ready the pages are laid out again; before
        /// that, the panel lays them out when they get ready.
        /// </summary>
        private void ProcessTrayAssets(AssetList assets)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "ProcessTrayAssets");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "ProcessTrayAssets", msg);

                // Emptying the list must not show that no videos are selected.
                if (FullPanelUserCtrl.UI_ReadyFlag)
                {
                    // The flag is cleared only while the list is emptied. It is then set to
                    // WorkAreaActivated, not restored to its earlier value.
                    FullPanelUserCtrl.ActivateFlag = false;
                    FullPanelUserCtrl.ModifyRemoveAllAssets();
                    FullPanelUserCtrl.ActivateFlag = WorkAreaActivated;
                }

                // When UI_ReadyFlag is false the list is not emptied, so paths from an earlier
                // read stay and are not added to the frame cache a second time.
                for (int i = 0; i < assets.Count; i++)
                {
                    string path = assets[i].PathName;
                    // The Contains check keeps each path to one entry. For example, a tray of
                    // a.mp4, b.jpg, a.mp4 yields VideoLocations [a.mp4], and AddAsset is called
                    // once.
                    if (AssetTypes.IsVideo(path) && !FullPanelUserCtrl.VideoLocations.Contains(path))
                    {
                        FullPanelUserCtrl.VideoLocations.Add(path);
                        FullPanelUserCtrl.VideoActionPrintObj.VideoPageCacheObj.VapPrjTmplt.VideoFrameCacheObj.AddAsset(path, null);
                    }
                }

                // Ready with videos: the preview is rebuilt from the panel's current print data.
                // Ready with none: the controls are refreshed. Not ready: nothing is done here.
                if (FullPanelUserCtrl.UI_ReadyFlag && FullPanelUserCtrl.VideoLocations.Count > 0)
                {
                    FullPanelUserCtrl.UpdateActivePreviewUserControl(FullPanelUserCtrl.RetrieveVideoActionPrintData(), true);
                }
                else if (FullPanelUserCtrl.UI_ReadyFlag)
                {
                    FullPanelUserCtrl.UpdateAllControls();
                }
            }
            finally
            {
                msg = string.Format("{0} exited", "ProcessTrayAssets");
                VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "ProcessTrayAssets", msg);
            }
        }
    }
}
