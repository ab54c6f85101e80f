/*
 * Gives print plug-in components a shared base that holds the framework, the trays and a work
 * area, forwards lifecycle calls to the work area, and turns tray and framework events into
 * overridable hooks. The constructor loads resources and sets the UI language. The host hands over
 * a tray through SendTray or SendTrayAssets. ActivateWorkArea runs Initialize, attaches events
 * once per activation cycle and shows the work area; DeactivateWorkArea mutes selections, and
 * TerminateComponent detaches events and resets state so the next activation registers again.
 * IgnoreTray, the first-activation flag and WorkAreaObj are the state these calls share.
 */
namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    using System;
    using System.Globalization;
    using IXVEVO.CUE.Printing.Subsystem.PrintResources;
    using System.Windows.Forms;
    using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;

    /// <summary>
    /// Keeps the class out of COM type exposure even if its assembly is marked COM-visible.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class PrintComponentBase : IPrintComponent, IXVEVO.CUE.Utilities.PlugInUtilities.IDynamicResources
    {
        #region  Member Variables
        /// <summary>
        /// Passed as the class name to every trace call, so enter, exit and error lines from all
        /// members share one tag.
        /// </summary>
        private const string CLASSNAME    = "PrintComponentBase";
        protected bool _IsInitialized = false;
        /// <summary>
        /// Starts true so the first ActivateWorkArea attaches events; ActivateWorkArea clears it
        /// after registering and TerminateComponent sets it back, so that path registers once per
        /// activate–terminate cycle.
        /// </summary>
        protected bool _FirstTimeActivated = true;
        /// <summary>
        /// Backing field for IgnoreTray; true from construction until ActivateWorkArea and again
        /// after DeactivateWorkArea. Only the selection handler reads it.
        /// </summary>
        protected bool _IgnoreTray;
        /// <summary>
        /// Replaced on every ActivateWorkArea call, and the source of the dialogs-flag event that
        /// RegisterEvents wires.
        /// </summary>
        protected IPrintFramework _IPrintFramework;
        protected string _PlugInData;
        /// <summary>
        /// The tray whose seven events RegisterEvents wires; in this class it is set only through
        /// SendTray or the property, and it keeps its value across TerminateComponent.
        /// </summary>
        protected IPrintFxTray _PrintFrameworkTray;
        /// <summary>
        /// Tray received through SendTrayAssets; TerminateComponent clears it.
        /// </summary>
        protected PrintTray _PrintTray;
        /// <summary>
        /// Holds the thread's CurrentCulture as read at the end of construction.
        /// </summary>
        protected CultureInfo _threadCultureInfo;
        /// <summary>
        /// Target of the activate, deactivate, terminate and dialogs-flag forwarding and of both Ok
        /// checks; this class never assigns it, so it must be set through the property or by a
        /// subclass before those calls reach it.
        /// </summary>
        protected PrintComponentWorkArea _WorkAreaObj;
        #endregion

        #region  Properties
        /// <summary>
        /// Resource bundle behind the GetObject and GetString lookups; filled from ResourcesFactory
        /// in the constructor, and the lookups dereference it without a null check.
        /// </summary>
        protected Resources _Resources;
		public Resources BasePrintComponentResources
        {
            get { return _Resources; }
            set { _Resources = value; }
        }

		public IPrintFramework Framework
        {
            get { return _IPrintFramework; }
            set { _IPrintFramework = value; }
        }

		public PrintTray HPPrintTray
        {
            get { return _PrintTray; }
            set { _PrintTray = value; }
        }

		public bool IgnoreTray
        {
            get { return _IgnoreTray; }
            set { _IgnoreTray = value; }
        }

		public string PlugInData
        {
            get { return _PlugInData; }
            set { _PlugInData = value; }
        }

		public IPrintFxTray PrintFrameworkTray
        {
            get { return _PrintFrameworkTray; }
            set { _PrintFrameworkTray = value; }
        }

		public CultureInfo ThreadCultureInfo
        {
            get { return _threadCultureInfo; }
            set { _threadCultureInfo = value; }
        }

		public PrintComponentWorkArea WorkAreaObj
        {
            get { return _WorkAreaObj; }
            set { _WorkAreaObj = value; }
        }
        #endregion

        #region  Constructors/Destructors
		/// <summary>
		/// The try/finally only guarantees the exit trace; no exception is caught here, though
		/// SetCultureInfo swallows its own.
		/// </summary>
		public PrintComponentBase()
		{
			string msg = string.Empty;
			try
			{
				msg = string.Format("{0} entered", "PrintComponentBase Ctor");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "PrintComponentBase Ctor", msg);
                // Tray selections stay ignored until ActivateWorkArea clears this flag.
                IgnoreTray = true;
    			// Loaded before any caller can reach GetObject or GetString.
    			BasePrintComponentResources = ResourcesFactory.Resources;
                SetCultureInfo();
				// Reads CurrentCulture, which SetCultureInfo leaves alone because it sets only
				// CurrentUICulture, so this snapshot is the thread's formatting culture, not the
				// language just chosen.
				ThreadCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
			}
			finally
			{
				msg = string.Format("{0} exited", "PrintComponentBase Ctor");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "PrintComponentBase Ctor", msg);
			}
        }
        #endregion
		
        #region  IPrintComponent Methods

		/// <summary>
		/// Empty hook that both ActivateWorkArea and SendTray call, so an override can run more
		/// than once for one component and should tolerate repeated calls.
		/// </summary>
		public virtual void Initialize()
        {
        }
        
		/// <summary>
		/// Stores the framework before Initialize and RegisterEvents so both can use it; there is
		/// no catch, so a failure in any step propagates to the caller after the exit trace.
		/// </summary>
		public void ActivateWorkArea( IPrintFramework framework, System.Windows.Forms.Panel workArea)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "ActivateWorkArea");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ActivateWorkArea", msg);
                Framework = framework;
                // Runs on every activation, not only the first.
                Initialize();
                // Guarded so repeated activate and deactivate cycles without termination don't
                // attach the same handlers again; at the first activation only a tray already sent
                // is wired.
                if (_FirstTimeActivated)
                {
                    RegisterEvents();
                    _FirstTimeActivated = false;
                }
                // Cleared just before the work area is shown, so selections raised from now on
                // reach SelectedTrayAsset.
                IgnoreTray = false;
				WorkAreaObj.ActivateWorkArea(framework, workArea);
            }
            finally
            {
                msg = string.Format("{0} exited", "ActivateWorkArea");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ActivateWorkArea", msg);
            }
        }

        /// <summary>
        /// Reverse of activation: selections are muted first, then the work area is deactivated.
        /// Events stay attached, so add, remove, rename, date and delete notifications still reach
        /// the hooks while inactive.
        /// </summary>
        public void DeactivateWorkArea()
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "DeactivateWorkArea");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "DeactivateWorkArea", msg);
                IgnoreTray = true;
                WorkAreaObj.DeactivateWorkArea();
            } finally {
                msg = string.Format("{0} exited", "DeactivateWorkArea");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "DeactivateWorkArea", msg);
            }
		}
        #endregion
		
        #region  Event Handlers

		/// <summary>
		/// Each handler below logs entry and exit in try/finally and forwards to a virtual hook;
		/// only the asset-removed handler catches, so an exception in another hook's override
		/// propagates back to the tray that raised the event.
		/// </summary>
		private void PrintFrameworkTray_AllAssetsRemoved(object sender, System.EventArgs args)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "PrintFrameworkTray_AllAssetsRemoved");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "PrintFrameworkTray_AllAssetsRemoved", msg);
                AllAssetsRemoved();
            } finally {
                msg = string.Format("{0} exited", "PrintFrameworkTray_AllAssetsRemoved");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "PrintFrameworkTray_AllAssetsRemoved", msg);
            }
		}
        
		private void PrintFrameworkTray_AssetAdded(object sender, AssetAddedEventArgs args)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "PrintFrameworkTray_AssetAdded");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "PrintFrameworkTray_AssetAdded", msg);
                // Passes the asset and its position straight through; any check on the index
                // belongs to the override.
                AddTrayAsset(args.AssetAdded, args.Index);
            } finally {
                msg = string.Format("{0} exited", "PrintFrameworkTray_AssetAdded");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "PrintFrameworkTray_AssetAdded", msg);
            }
		}
        
		private void PrintFrameworkTray_AssetRemoved(object sender, AssetRemovedEventArgs args)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "PrintFrameworkTray_AssetRemoved");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "PrintFrameworkTray_AssetRemoved", msg);
                // A failing override is caught and logged here, so the exception goes no further
                // than this handler.
                RemoveTrayAsset(args.AssetRemoved, args.Index);
            }
            catch (Exception e) {
                msg = string.Format(" *** Exception : Unable to remove asset!\n{0}", e.Message);
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Error, CLASSNAME, "PrintFrameworkTray_AssetRemoved", msg);
            }
            finally {
                msg = string.Format("{0} exited", "PrintFrameworkTray_AssetRemoved");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "PrintFrameworkTray_AssetRemoved", msg);
            }
		}
        
		private void PrintFrameworkTray_AssetSelected(object sender, AssetSelectedEventArgs args)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "PrintFrameworkTray_AssetSelected");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "PrintFrameworkTray_AssetSelected", msg);
                // The return inside try still runs the finally, so a skipped selection logs an
                // exit trace just like a forwarded one.
                if (IgnoreTray) { return; }
                SelectedTrayAsset(args.AssetSelected, args.Index);
            } finally {
                msg = string.Format("{0} exited", "PrintFrameworkTray_AssetSelected");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "PrintFrameworkTray_AssetSelected", msg);
            }
		}
        
		private void PrintFrameworkTray_ItemsChangedDates(object sender, System.EventArgs args)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "PrintFrameworkTray_ItemsChangedDates");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "PrintFrameworkTray_ItemsChangedDates", msg);
                ItemsChangedDates();
            } finally {
                msg = string.Format("{0} exited", "PrintFrameworkTray_ItemsChangedDates");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "PrintFrameworkTray_ItemsChangedDates", msg);
            }
		}
        
		private void PrintFrameworkTray_ItemsDeleted(object sender, System.EventArgs args)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "PrintFrameworkTray_ItemsDeleted");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "PrintFrameworkTray_ItemsDeleted", msg);
                // Deleting items triggers the same hook as emptying the tray, so one override of
                // AllAssetsRemoved handles both events.
                AllAssetsRemoved();
            } finally {
                msg = string.Format("{0} exited", "PrintFrameworkTray_ItemsDeleted");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "PrintFrameworkTray_ItemsDeleted", msg);
            }
		}
        
		private void PrintFrameworkTray_ItemsRenamed(object sender, System.EventArgs args)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "PrintFrameworkTray_ItemsRenamed");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "PrintFrameworkTray_ItemsRenamed", msg);
                ItemsRenamed();
            } finally {
                msg = string.Format("{0} exited", "PrintFrameworkTray_ItemsRenamed");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "PrintFrameworkTray_ItemsRenamed", msg);
            }
		}
        
		/// <summary>
		/// Forwards the framework's flag unchanged to the work area, which must exist whenever the
		/// framework raises this event.
		/// </summary>
		protected void Framework_SetDoNotShowDialogsFlag(object sender, bool showDialogs)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "Framework_SetDoNotShowDialogsFlag");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "Framework_SetDoNotShowDialogsFlag", msg);
                WorkAreaObj.SetDoNotShowDialogsFlag(showDialogs);
            } finally {
                msg = string.Format("{0} exited", "Framework_SetDoNotShowDialogsFlag");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "Framework_SetDoNotShowDialogsFlag", msg);
            }
        }
        #endregion

        #region  Register/UnRegister Events

        /// <summary>
        /// Attaches one handler per event on each source that is set; a null framework or tray is
        /// skipped without error, so the events of a tray supplied later are wired only when this
        /// runs again.
        /// </summary>
        public void RegisterEvents()
        {
            if (Framework != null) {
                Framework.SetDoNotShowDialogsFlag += new SetDoNotShowDialogsFlagEventHandler(Framework_SetDoNotShowDialogsFlag);
            }

            if (PrintFrameworkTray != null) {
                PrintFrameworkTray.AllAssetsRemoved += new AllAssetsRemovedEventHandler(PrintFrameworkTray_AllAssetsRemoved);
                PrintFrameworkTray.AssetAdded += new AssetAddedEventHandler(PrintFrameworkTray_AssetAdded);
                PrintFrameworkTray.AssetRemoved += new AssetRemovedEventHandler(PrintFrameworkTray_AssetRemoved);
                PrintFrameworkTray.AssetSelected += new AssetSelectedEventHandler(PrintFrameworkTray_AssetSelected);
                PrintFrameworkTray.ItemsChangedDates += new ItemsChangedDatesEventHandler(PrintFrameworkTray_ItemsChangedDates);
                PrintFrameworkTray.ItemsDeleted += new ItemsDeletedEventHandler(PrintFrameworkTray_ItemsDeleted);
                PrintFrameworkTray.ItemsRenamed += new ItemsRenamedEventHandler(PrintFrameworkTray_ItemsRenamed);
            }
        }
        
        /// <summary>
        /// Removal uses fresh delegates, which C# matches to attached ones by target and method, so
        /// these detach what RegisterEvents added; removing a handler that isn't attached does
        /// nothing, which makes calling this before RegisterEvents harmless.
        /// </summary>
        public void UnRegisterEvents()
        {
            if (Framework != null) {
                Framework.SetDoNotShowDialogsFlag -= new SetDoNotShowDialogsFlagEventHandler(Framework_SetDoNotShowDialogsFlag);
            }

            if (PrintFrameworkTray != null) {
                PrintFrameworkTray.AllAssetsRemoved -= new AllAssetsRemovedEventHandler(PrintFrameworkTray_AllAssetsRemoved);
                PrintFrameworkTray.AssetAdded -= new AssetAddedEventHandler(PrintFrameworkTray_AssetAdded);
                PrintFrameworkTray.AssetRemoved -= new AssetRemovedEventHandler(PrintFrameworkTray_AssetRemoved);
                PrintFrameworkTray.AssetSelected -= new AssetSelectedEventHandler(PrintFrameworkTray_AssetSelected);
                PrintFrameworkTray.ItemsChangedDates -= new ItemsChangedDatesEventHandler(PrintFrameworkTray_ItemsChangedDates);
                PrintFrameworkTray.ItemsDeleted -= new ItemsDeletedEventHandler(PrintFrameworkTray_ItemsDeleted);
                PrintFrameworkTray.ItemsRenamed -= new ItemsRenamedEventHandler(PrintFrameworkTray_ItemsRenamed);
            }
        }
        #endregion
		
        #region  IXVEVO Interface methods

		/// <summary>
		/// Base only traces; plugInData is not stored here, so an override that needs it must keep
		/// it, for example in PlugInData.
		/// </summary>
		public virtual void Load(string plugInData)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "Load");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "Load", msg);
            }
            finally {
                msg = string.Format("{0} exited", "Load");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "Load", msg);
            }
		}

		/// <summary>
		/// The return sits inside try, so the work area is asked first and the finally logs the
		/// exit afterwards.
		/// </summary>
		public bool OkToDeactivateWorkArea()
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "OkToDeactivateWorkArea");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "OkToDeactivateWorkArea", msg);
                // Delegates the decision to the work area; an app never shown has none yet, and
                // nothing to keep it open.
                return WorkAreaObj == null || WorkAreaObj.DeactivationFlagRead();
            } finally {
                msg = string.Format("{0} exited", "OkToDeactivateWorkArea");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "OkToDeactivateWorkArea", msg);
            }
		}
        
		public bool OkToTerminateComponent()
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "OkToTerminateComponent");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "OkToTerminateComponent", msg);
                // Same rule as deactivation but using the termination flag: with no work area,
                // termination is allowed.
                return WorkAreaObj == null || WorkAreaObj.TerminationFlagRead();
            } finally {
                msg = string.Format("{0} exited", "OkToTerminateComponent");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "OkToTerminateComponent", msg);
            }
		}

		/// <summary>
		/// A null tray is thrown and caught within this method, so the caller gets no exception,
		/// only an error trace, and the stored tray, processing and event wiring stay unchanged.
		/// </summary>
		public void SendTrayAssets(PrintTray theTray)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "SendTrayAssets");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "SendTrayAssets", msg);
                if (theTray == null) {
                    throw new NullReferenceException("Print tray passed in is null!");
                }
                // Stored before processing so an override of ProcessTrayAssets can also read it
                // through the property.
                HPPrintTray = theTray;
                // The static type PrintTray selects the PrintTray overload, not the IPrintFxTray
                // one.
                ProcessTrayAssets(theTray);
                // This is the second place events get attached. Any copy already registered by
                // ActivateWorkArea or an earlier call is removed first, so each handler stays
                // attached once.
                UnRegisterEvents();
                RegisterEvents();
			}
            catch (Exception e) {
                // Any exception from the block, including one from the ProcessTrayAssets override
                // or the event wiring, is logged under this same prefix, followed by its own
                // message.
                msg = string.Format(" *** Exception : Print tray passed in is null!\n{0}", e.Message);
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Error, CLASSNAME, "SendTrayAssets", msg);
			}
            finally {
                msg = string.Format("{0} exited", "SendTrayAssets");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "SendTrayAssets", msg);
            }
		}
        
		/// <summary>
		/// Initialize runs even when the tray is null; the tray is then stored and handed to the
		/// IPrintFxTray overload. Events are not wired here, so they attach on a later
		/// RegisterEvents call, through the first activation or SendTrayAssets; errors are caught
		/// and only traced.
		/// </summary>
		public void SendTray(IPrintFxTray tray)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "SendTrayAssets");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "SendTrayAssets", msg);
                Initialize();
                if (tray == null) {
                    throw new NullReferenceException("Print tray sent is null!");
                }
                PrintFrameworkTray = tray;
                ProcessTrayAssets(tray);
            }
            catch (Exception e) {
                msg = string.Format(" *** Exception : Print tray passed in is null!\n{0}", e.Message);
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Error, CLASSNAME, "SendTrayAssets", msg);
            }
            finally {
                msg = string.Format("{0} exited", "SendTrayAssets");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "SendTrayAssets", msg);
            }
		}
        
		/// <summary>
		/// The default hooks from here on only trace; overriding them is how a subclass reacts to
		/// tray changes.
		/// </summary>
		protected virtual void AllAssetsRemoved()
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "AllAssetsRemoved");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "AllAssetsRemoved", msg);
            } finally {
                msg = string.Format("{0} exited", "AllAssetsRemoved");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "AllAssetsRemoved", msg);
            }
		}
        
		protected virtual void AddTrayAsset(IXVEVO.CUE.Gallery.Asset.AssetBase asset, int index)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "AddTrayAsset");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "AddTrayAsset", msg);
            } finally {
                msg = string.Format("{0} exited", "AddTrayAsset");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "AddTrayAsset", msg);
            }
		}
        
		protected virtual void ItemsChangedDates()
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "ItemsChangedDates");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ItemsChangedDates", msg);
            } finally {
                msg = string.Format("{0} exited", "ItemsChangedDates");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ItemsChangedDates", msg);
            }
		}
        
		protected virtual void ItemsRenamed()
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "ItemsRenamed");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ItemsRenamed", msg);
            } finally {
                msg = string.Format("{0} exited", "ItemsRenamed");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ItemsRenamed", msg);
            }
		}
        
		/// <summary>
		/// The two overloads are chosen by the tray type each Send method passes, so a subclass
		/// that supports both tray forms overrides both.
		/// </summary>
		protected virtual void ProcessTrayAssets(PrintTray theTray)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "ProcessTrayAssets ... Print Tray signature");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ProcessTrayAssets ... Print Tray signature", msg);
            } finally {
                msg = string.Format("{0} exited", "ProcessTrayAssets ... Print Tray signature");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ProcessTrayAssets ... Print Tray signature", msg);
            }
		}
        
		protected virtual void ProcessTrayAssets(IPrintFxTray tray)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "ProcessTrayAssets ... Print Framework Tray signature");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ProcessTrayAssets ... Print Framework Tray signature", msg);
            } finally {
                msg = string.Format("{0} exited", "ProcessTrayAssets ... Print Framework Tray signature");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ProcessTrayAssets ... Print Framework Tray signature", msg);
            }
		}
        
		/// <summary>
		/// The catch here covers only the trace calls; an override replaces this body and its
		/// catch, which leaves the handler's catch to log failures.
		/// </summary>
		protected virtual void RemoveTrayAsset(IXVEVO.CUE.Gallery.Asset.AssetBase asset, int index)
		{
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "RemoveTrayAsset");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "RemoveTrayAsset", msg);
            }
            catch (Exception e) {
                msg = string.Format(" *** Exception : Unable to remove tray asset!\n{0}", e.Message);
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Error, CLASSNAME, "RemoveTrayAsset", msg);
            }
            finally {
                msg = string.Format("{0} exited", "RemoveTrayAsset");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "RemoveTrayAsset", msg);
            }
		}
        
		/// <summary>
		/// Reached only while IgnoreTray is false, that is, between ActivateWorkArea and
		/// DeactivateWorkArea.
		/// </summary>
		protected virtual void SelectedTrayAsset(IXVEVO.CUE.Gallery.Asset.AssetBase asset, int index)
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "SelectedTrayAsset");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "SelectedTrayAsset", msg);
            } finally {
                msg = string.Format("{0} exited", "SelectedTrayAsset");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "SelectedTrayAsset", msg);
            }
		}
        
		/// <summary>
		/// There is no catch, so if the work area's Terminate throws, the events stay attached, the
		/// first-activation flag stays false and the tray reference is kept.
		/// </summary>
		public void TerminateComponent()
        {
            string msg = string.Empty;
            try {
                msg = string.Format("{0} entered", "TerminateComponent");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "TerminateComponent", msg);
                // Work area is terminated first; events are then detached whichever tray form was
                // used, and a later activation registers them again.
                WorkAreaObj.Terminate();
                UnRegisterEvents();
                // Lets the next ActivateWorkArea register events again after UnRegisterEvents
                // removed them.
                _FirstTimeActivated = true;
                if (HPPrintTray != null) {
                    // Only the PrintTray reference is dropped; PrintFrameworkTray and Framework
                    // keep their values.
                    HPPrintTray = null;
                }
            } finally {
                msg = string.Format("{0} exited", "TerminateComponent");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "TerminateComponent", msg);
            }
        }

        #endregion

        /// <summary>
        /// Culture-specific lookup through the graphics resource manager; public, unlike the
        /// one-argument form.
        /// </summary>
        public object GetObject(string name, System.Globalization.CultureInfo culture)
        {
            return _Resources.GraphicsResourceManager.GetObject(name, culture); 
        }

        /// <summary>
        /// Explicit implementation, so it can be called only through an IDynamicResources
        /// reference; passing no culture leaves the choice to the resource manager.
        /// </summary>
        object IXVEVO.CUE.Utilities.PlugInUtilities.IDynamicResources.GetObject(string name)
        {
            return _Resources.GraphicsResourceManager.GetObject(name); 
        }

        /// <summary>
        /// String counterpart of GetObject, using the string resource manager.
        /// </summary>
        public string GetString(string name, System.Globalization.CultureInfo culture)
        {
            return _Resources.StringResourceManager.GetString(name, culture);
        }

        string IXVEVO.CUE.Utilities.PlugInUtilities.IDynamicResources.GetString(string name)
        {
            return _Resources.StringResourceManager.GetString(name);
        }

        /// <summary>
        /// Sets the thread's UI culture from the abbreviation the context manager returns for the
        /// $DefLangAbbrev$ path, mapped to a .NET culture name; a null at either step leaves the UI
        /// culture unchanged.
        /// </summary>
        private void SetCultureInfo()
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "SetCultureInfo");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "SetCultureInfo", msg);

                // A new context manager serves only this one lookup.
                IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager cm = new IXVEVO.CUE.Utilities.InteropServices.ContextManager.ContextManager();
                string cultureName = cm.GetPath("$DefLangAbbrev$");
                string dotNetCultureName = null;

                if (cultureName != null)
                {
                    dotNetCultureName = IXVEVO.CUE.Utilities.CultureCodeMapper.CultureCodeMapper.GetDotNetCulture(cultureName);
                }

                if (dotNetCultureName != null)
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(dotNetCultureName);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a name the CultureInfo constructor rejects, is swallowed so
                // the constructor still completes with the previous UI culture.
                ;   // Do nothing
            }
            finally
            {
                msg = string.Format("{0} exited", "SetCultureInfo");
                BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "SetCultureInfo", msg);
            }
        }
    }
}
