using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;   
using PrintResources = IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;   
using IXVEVO.CUE.Windows.Controls;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;
using IXVEVO.CUE.Gallery.Asset;
using System.Windows.Forms;

namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// Invokes Quick Prints UI and passes parameters to initialize it.
	/// </summary>
	public class QuickPrintWorkArea : PrintComponentWorkArea
	{

        #region Private Member Variables

        /// <summary>
        /// Class name passed to every trace call so entries can be matched to this work area.
        /// </summary>
        private const string CLASSNAME = "QuickPrintWorkArea";

         private FullPanelUserControl _FullPanelUserCtrl = null;
        /// <summary>
        /// Path of the last asset the bad-file-type warning was shown for; set only when
        /// SelectAsset warns.
        /// </summary>
        private string _LastAssetNotifiedAbout = string.Empty;
        /// <summary>
        /// Set when a rename happens while the work area is inactive, so the next activation
        /// rebuilds the preview instead of reusing cached data.
        /// </summary>
        private bool _ForceQPToLoseCachedData  = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an instance of the Format Gallery work area
        /// </summary>
        public QuickPrintWorkArea() { }
        #endregion

        #region Public properties

        public FullPanelUserControl FullPanelUserCtrl
        {
            get { return _FullPanelUserCtrl; }
            set { _FullPanelUserCtrl = value; }
        }

        #endregion

        #region PrintComponentWorkArea overrides

        /// <summary>
        /// The parameter's value is copied straight into both dialog flags; true lets dialogs show.
        /// </summary>
        public override void SetDoNotShowDialogsFlag(bool showDialogs)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "SetDoNotShowDialogsFlag");
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME, "SetDoNotShowDialogsFlag", msg);

                FullPanelUserCtrl.ShowDialogsFlag = showDialogs;

                try
                {
                    // The inner control may not exist yet; any failure here is swallowed so the
                    // outer flag still counts as set.
                    FullPanelUserCtrl.QuickPrintUserCtrl.ShowMessageDialogs =
                        showDialogs;
                }
                catch //Discard 
                { }

            }
            finally
            {
                msg = string.Format("{0} exited", "SetDoNotShowDialogsFlag");
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME, "SetDoNotShowDialogsFlag", msg);
            }
        }

        /// <summary>
        /// Step 1 of 2:
        /// Gets an asset to display in the currently active design control window.
        /// Asset that was showing in design control is probably no longer available in tray.
        /// </summary>
        /// <param name="asset"></param>
        public void SelectAsset(AssetBase asset, bool notifyIfNotFound)
        {
            string msg = string.Empty;
            try
            {                                                        
                /*
                    notifyIfNotFound:
					Display the error message only if we haven't yet shown it for the currently selected asset.
					This can happen when quickPrintWorkArea.SelectAsset() and items changed events happen asynchronously.
				*/
                if (!(PrintFrameworkTray.GetCurrentItem() is StillImageAsset))
                {                  
                    // error
					if (notifyIfNotFound)
					{
						// The warning is raised only when the caller asks for it, so events
						// arriving out of order do not warn twice for the same asset.
						string message = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(PrintResources.Resources.BadFileType);
						string title = string.Format(PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(PrintResources.Resources._HPImageZoneWDash),
																PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(PrintResources.Resources.QuickPrint));
                        MessageDialog.Show(message, title,
												System.Windows.Forms.MessageBoxButtons.OK,
												System.Windows.Forms.MessageBoxIcon.Warning);
                        // Recorded after the dialog closes, so it names the asset the user was
                        // warned about.
                        _LastAssetNotifiedAbout = asset.PathName;
					}
				    
                    // Looks for a replacement starting just after the unsupported asset. For a
                    // tray of [A, B, C] with B unsupported, C is tried; if B were last, the index
                    // wraps to A.
                    AssetList tray = PrintFrameworkTray.GetAssets();

                    // It's OK to pass in the same one that we know isn't a StillImageAsset,
                    // because it's not a still image, the same will be returned.
                    AssetBase assetIter = asset;

                    // Loop through everything in the tray, starting at the unknown asset that we don't support to find an asset that we
                    // do support. 
                    // We don't need to worry about using < or > because this code assumes framework wants us to display the asset before
                    // the unsupported one, and if there is not one before, just grab the first one.
                    for (int ii = 0; ii < tray.Count; ii++)
                    {
                        // Matches by reference, so the asset passed in must be the same object the
                        // tray holds, not a copy.
                        if (assetIter == tray[ii])
                        {
                            // Step one past the match, or wrap to the first entry when the match
                            // is last.
                            if (ii < tray.Count - 1)
                            {
                                ii++;
                            }
                            else
                            {
                                ii = 0;
                            }
                            if (tray[ii] is StillImageAsset)
                            {

                                asset = tray[ii];
                                break;
                            }
                            // After a wrap to 0 the search stops even if index 0 is not a photo;
                            // then the unsupported asset stays selected.
                            if (ii == 0)
                            {
                                break;
                            }
                        }
                    }
                }
                // Runs in both cases, so the passed-in asset is shown when it is a photo or when
                // no replacement was found.
                FullPanelUserCtrl.CurrentlySelectedAsset = asset;
            }
            catch (Exception ex)
            {
                msg = string.Format(" *** Exception : Unable To Select Asset.\n{0}",
                    ex.Message);
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "SelectAsset", msg);
            }
        }



        /// <summary>
        /// The framework sends this method when a user selects another item in the framework tray.
        /// </summary>
        /// <param name="asset"></param>
        public void SelectedTrayAsset(AssetBase asset, int index)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "SelectedTrayAsset");
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Enter, CLASSNAME,
                    "SelectedTrayAsset", msg);

                //Reject unsupported file types if the asset was selected in the tray.
                if (!AssetTypes.IsStillImage(asset.PathName))
                {                 
                    // error
                    string message = PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(PrintResources.Resources.BadFileType);
                    string title = string.Format(PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(PrintResources.Resources._HPImageZoneWDash),
                                                        PrintResources.ResourcesFactory.Resources.StringResourceManager.GetString(PrintResources.Resources.QuickPrint));
                    MessageDialog.Show(message, title,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Warning);

                    // QP can't display this file, let someone else try.
                    AssetList fwtray = PrintFrameworkTray.GetAssets();
                    // The first photo found is stored only in the local variable and the method
                    // then returns, so the control's selection is left as it was.
                    for (int ii = 0; ii < fwtray.Count; ii++)
                    {
                        if (fwtray[ii] is StillImageAsset)
                        {
                            asset = fwtray[ii];
                            break;
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                msg = string.Format(" *** Exception : Unable to Select Asset!\n{0}", ex.Message);
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "SelectedTrayAsset", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "SelectedTrayAsset");
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exit, CLASSNAME,
                    "SelectedTrayAsset", msg);
            }
        }

        //See if our Image is in QuickPrint's AssetList
        private bool IsCurrentlyInQuickPrint(string imageURL)
        {
            return this.FullPanelUserCtrl.IsCurrentlyInAssetList(imageURL);
        }


        /// <summary>
        /// This is called due to a change in the Date of a photo in the tray.
        /// The framework doesn't tell us which photo changed, so just repaint everything.
        /// Will be called when QP first starts up so order is important.
        /// </summary>
        public void ItemsChangedDates()
        {
            //Will be true if error resolver dealt with it while QP was not active.
            this.FullPanelUserCtrl.TrayDatesChanged = true;

			// While the work area is inactive the flag is only recorded; ActivateComponent
			// refreshes the dates on the next activation.
			if (WorkAreaActivated)
			{
				this.FullPanelUserCtrl.ItemsChangedDates();
			}
			else
			{
				DateChangeEventFiredWhenNotinPrintTab = true;
			}
        }
            
        /// <summary>
        /// The framework sends this method when the tray becomes empty.
        /// </summary>
        public void AllAssetsRemoved()
        {
            bool isFW = true;
            string msg = string.Empty;
            try
            {
                // The preview is cleared only if it has design surfaces, so calling this with an
                // empty preview does nothing.
                if (FullPanelUserCtrl.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Count > 0)
                {
                    if (WorkAreaActivated)
                    {
                        // The flag passed to ClearActivePreview is true only while the work area
                        // is active.
                        isFW = true;
                    }
                    else
                    {
                        isFW = false;
                    }
                    FullPanelUserCtrl.ClearActivePreview(isFW);
                }
            }
            catch (Exception ex)
            {
                msg = string.Format(" *** Exception : Unable To Remove All Assets.\n{0}",
                    ex.Message);
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "AllAssetsRemoved", msg);
            }
        }

        /// <summary>
        /// The framework sends this method when an asset is added to the framework tray
        /// </summary>
        /// <param name="asset">AssetBase of the asset added</param>
        public void AddTrayAsset(AssetBase asset, int index)
        {
            string msg = string.Empty;
            try
            {
                // Non-photo assets are ignored, both now and in the background queue.
                if (asset is StillImageAsset)
                {
                    if (WorkAreaActivated)
                    {
                        // set Priority for incremental mode
                        // update pages indicator icons
                        FullPanelUserCtrl.UpdateAssets(PrintFrameworkTray.GetAssets());

                        // Re-selects after the rebuild so the preview keeps showing the tray's
                        // current item.
                        SelectAsset(PrintFrameworkTray.GetCurrentItem(), false);
                    }
                    else
                    {
                        // While inactive, the path is queued and ActivateComponent processes the
                        // queue.
                        AddRemoveAssetQ.AddAsset(asset.PathName);
                    }

                }
            }
            catch (Exception ex)
            {
                msg = string.Format(" *** Exception : Unable To Add Tray Asset.\n{0}",
                    ex.Message);
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "AddTrayAsset", msg);
            }
        }

        /// <summary>
        /// The framework sends this method when items in the framework tray are renamed
        /// </summary>
        public void ItemsRenamed()
        {
            AssetBase asset;
            AssetList assetList;
            string msg = string.Empty;
            try
            {
                if (WorkAreaActivated)
                {
                    // The true argument makes the rebuild drop cached data, since the files now
                    // have new names.
                    FullPanelUserCtrl.UpdateAssets(PrintFrameworkTray.GetAssets(),true);

                    SelectAsset(PrintFrameworkTray.GetCurrentItem(), false);
                }
                else
                {
                    assetList = PrintFrameworkTray.GetAssets();
                    // Only the first entry is queued, just to make the queue non-empty so the next
                    // activation triggers a full refresh. This throws on an empty tray, and the
                    // catch below logs it.
                    asset = assetList[0];
                    AddRemoveAssetQ.AddAsset(asset.PathName);
                    // Makes the deferred refresh in ActivateComponent discard cached data as well.
                    ForceQPToLoseCachedData = true;
                }
            }
            catch (Exception ex)
            {
                msg = string.Format(" *** Exception : Unable To Rename Items.\n{0}",
                    ex.Message);
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "ItemsRenamed", msg);
            }
        }

        private bool ForceQPToLoseCachedData
        {
            get { return _ForceQPToLoseCachedData; }
            set { this._ForceQPToLoseCachedData = value; }
        }

        /// <summary>
        /// The framework sends this method when an asset is removed from the framework tray
        /// </summary>
        /// <param name="asset">AssetBase of the asset removed</param>
        public void RemoveTrayAsset(AssetBase asset, int index)
        {
            string msg = string.Empty;

            try
            {
				// Read before the type check so the count reflects the tray after the removal.
				AssetList trayAssets = PrintFrameworkTray.GetAssets();

                if (asset is StillImageAsset)
                {
                    if (WorkAreaActivated)
                    {
                        // If no photo is left, the preview is cleared instead of rebuilt.
                        if (trayAssets != null && AtLeastOneValidAsset(trayAssets))
                        {                            
                            // set Priority for incremental mode
                            // update pages indicator icons
                            FullPanelUserCtrl.UpdateAssets(trayAssets);

                            AssetBase currentAsset = PrintFrameworkTray.GetCurrentItem();
                            if (currentAsset != null)
                            {
                                SelectAsset(currentAsset, false);
                            }
                        }
                        else
                        {
                            bool isFW = true;
                            FullPanelUserCtrl.ClearActivePreview(isFW);
                        }

                    }
                    else
                    {
                        // Queued by path; the next activation refreshes from the full tray.
                        AddRemoveAssetQ.RemoveAsset(asset.PathName);
                    }
                }
            }
            catch (Exception ex)
            {
                msg = string.Format(" *** Exception : Unable To Remove Tray Asset.\n{0}",
                    ex.Message);
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "RemoveTrayAsset", msg);
            }
        }

        /// <summary>
        /// Step 2 of 2 executed in response to notification that
        /// this application should become active.
        /// Registers events missed while in background, handles IPC messages
        /// previously received, and displays an asset in design control
        /// if the user started QP by selecting an asset instead of directly
        /// invoking QP from the output devices menu.
        /// </summary>
        public override void ActivateComponent()
        {
			AssetList allAssets;
			AssetBase uiAsset;	
			string msg = string.Empty;
        
            try
            {
                // The base class activates first and events are registered next, so tray changes
                // after this point reach the handlers rather than the background queue.
                base.ActivateComponent();
                RegisterEvents();
            
                // At this point any asset added/removed messages count as a background AddRemove call

                allAssets = PrintFrameworkTray.GetAssets();
                // With no photo in the tray, the preview and any pending queue are cleared so
                // stale items do not come back later.
                if (allAssets != null && AtLeastOneValidAsset(allAssets))
                {
                    // Note: ImageFileList order should *not* be modified.
                    //       It is used to enable/disable the next/previous page arrows
                    //       in the preview panel control of FullPanelUserControl.
                    FullPanelUserCtrl.EnableUIElements(true);
					

                    // A background AddRemove asset event was registered.
                    // While our addremoveAssets proxy is processing the message that was queued,
                    // we need to drop any image zoned assets from the queue.
                    if (!(AddRemoveAssetQ.AreBothQueuesEmpty()))
                    {
                        // The background add asset event may have been lost, if the image
                        // zoned image entered the tray, and then the image was edited by FS.
                        // Let's refresh everything.
                        FullPanelUserCtrl.UpdateAssets(allAssets, ForceQPToLoseCachedData);
                        // The queues are cleared only after the full refresh, because that refresh
                        // already covers every queued add or remove.
                        AddRemoveAssetQ.ClearAllQueues();
                        // Reset so the next activation uses the cache again unless another rename
                        // happens.
                        ForceQPToLoseCachedData = false;
                    }
					else if (FullPanelUserCtrl.QuickPrintUserCtrl.MoreOptionsSettings.PrintDate && DateChangeEventFiredWhenNotinPrintTab)
					{
						// A date refresh is needed only when dates are printed and a date change
						// was missed; the full refresh above already covers it.
						FullPanelUserCtrl.UpdateActivePreviewUIControlForDateChange();
					}
                    // Reset on every activation that has photos, whether or not the date refresh
                    // ran.
                    DateChangeEventFiredWhenNotinPrintTab = false;

                    // Check to see if QP was opened because user asked to print an asset.
                    uiAsset = PrintFrameworkTray.GetCurrentItem();
                    if (uiAsset != null)
                    {
                        // Shows the asset the user picked when QP was opened for a particular
                        // item.
                        SelectAsset(uiAsset, false);
                    }
                }
                else
                {                    
                    bool isFW = true;
                    FullPanelUserCtrl.ClearActivePreview(isFW);

                    AddRemoveAssetQ.ClearAllQueues();
                    // Reset with the queues so a stale rename cannot force a cache drop later.
                    ForceQPToLoseCachedData = false;
                }
            }
            catch (Exception ex)
            {
                msg = string.Format(" *** Exception : Unable To Activate Component.\n{0}",
                    ex.Message);
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "ActivateComponent", msg);
            }
        }

        /// <summary>
        /// Method to deactivate the work area
        /// </summary>
        public override void DeactivateComponent()
        {
            base.DeactivateComponent();
            UnRegisterEvents();
        }

        /// <summary>
        /// Method to initialize the work area
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
            // The control has to exist before the sticky settings, resources and handlers below
            // are set on it.
            FullPanelUserCtrl = new FullPanelUserControl();
            
            ContextManager cm = new ContextManager();
            string appDataPath = cm.GetPath(MacroStrings.UserLocalAppDataDir);
            // Settings persist in a per-user local app data file.
            FullPanelUserCtrl.SetStickySettings(Path.Combine(appDataPath, QuickPrintComponent.STICKY_XML_FILENAME), null);

            FullPanelUserCtrl.ResourceAssembly = base.BasePrintComponentResources;
            FullPanelUserCtrl.NewItemSelected += new TrayItemSelectEventHandler(FullPanelUserCtrl_NewItemSelected);

            // Add the UI to the Control panel within the framework's print tab.  
            if (ComponentPanel.Controls.Count > 1)
            {
                // Looks like this is the first time Initialize() is getting run
                // since the writing to the registry when QuickPrint gets installing was
                // done as an admin user. 
                // Clear the control collection, as there's a blank place holder AppUserControl 
                // in there to get the framework to draw the area.
                 ComponentPanel.Controls.Clear();
            }

            // Docked after adding so it fills the framework's component panel.
            ComponentPanel.Controls.Add(FullPanelUserCtrl);
            FullPanelUserCtrl.Dock = DockStyle.Fill;

            // The forced update sets the title and pushes it to the framework's title bar.
            AssignTitle(true);

        }

        /// <summary>
        /// Method to terminate the work area
        /// </summary>
        public override void Terminate()
        {
            base.Terminate();

            FullPanelUserCtrl.UnRegisterEvents();
            // Clears the image enhancer cache shared through the driver when the work area shuts
            // down.
            QuickPrintDriver._ImageEnhancer.ClearCache();
        }


        #endregion

        #region Private Methods
        /// <summary>
        /// Method to assign the title to the Work Area
        /// </summary>
        private void AssignTitle()
        {
            AssignTitle(false);
        }

        /// <summary>
        /// Method to assign the title to the Work Area
        /// </summary>
        private void AssignTitle(bool bForceUpdate)
        {
			string printTitle = string.Empty;

			// Without the force flag nothing is updated, so the parameterless overload never
			// changes the title.
			if (bForceUpdate == false)
				return;

			printTitle = BasePrintComponentResources.GetString("QuickPrint",
                Thread.CurrentThread.CurrentCulture);

			Title = string.Format("{0}", printTitle);
            // Framework may be null; the Title property is set regardless.
            if (Framework != null)
                Framework.SetTitleBar(Title);
        }

        /// <summary>
        /// Method to check if framework contains atleast one valid asset in
        /// the tray.
        /// </summary>
        /// <param name="assets">Assetlist that needs to scanned.</param>
        /// <returns>boolean
        /// true if atleast one valid asset found
        /// false otherwise
        /// </returns>
        public bool AtLeastOneValidAsset(AssetList assets)
        {
            AssetBase asset;
            int count = 0;
            string msg = string.Empty;
            try
            {
                // This type test is false for null, so a null list returns false.
                if (assets is AssetList)
                {
                    if (assets.Count >= 1)
                    {
                        count = assets.Count;
                        for (int i = 0; i < count; i++)
                        {
                            asset = assets[i];
                            if (asset is StillImageAsset)
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                msg = string.Format(" *** Exception : Unable To Determine if At Least One Valid Asset.\n{0}",
                    ex.Message);
                QuickPrintTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME,
                    "AtLeastOneValidAsset", msg);
                return false;
            }
        }

        /// <summary>
        /// Method to register for FS events appropriately.
        /// </summary>
        public void RegisterEvents()
        {
            FullPanelUserCtrl.RegisterEvents();
        }

        /// <summary>
        /// Method to unregister for FS events appropriately.
        /// </summary>
        public void UnRegisterEvents()
        {
            FullPanelUserCtrl.UnRegisterEvents();
        }

        /// <summary>
        /// Passes a selection made in the panel back to the framework tray, wrapped as a new
        /// StillImageAsset carrying only the path.
        /// </summary>
        private void FullPanelUserCtrl_NewItemSelected(object sender, TrayItemSelectEventArgs e)
        {
            if (PrintFrameworkTray != null)
            {
                try
                {
                    StillImageAsset image = new StillImageAsset();
                    image.PathName = e.ImageURL;
                    // Selection failures are ignored so a bad path cannot break the panel's event.
                    PrintFrameworkTray.SelectItem(image);
                }
                catch
                { }
            }
        }

        #endregion
    }
}
