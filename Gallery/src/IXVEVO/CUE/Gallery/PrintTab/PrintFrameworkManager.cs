namespace IXVEVO.CUE.Gallery.PrintTab
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.IO;
	using System.Text;
    using System.Globalization;
    using System.Windows.Forms;

	using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
    using IXVEVO.CUE.Printing.Framework;
	using IXVEVO.CUE.Gallery.Asset;
	using IXVEVO.CUE.Gallery.Framework.Tray;
	using IXVEVO.CUE.Windows.Controls.LimitedL10N;
	using IXVEVO.CUE.Windows.Controls.OneVoice;

	using Panel = IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel;

	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class PrintFrameworkManager : IPrintFramework2
	{
		private const string          CLASSNAME  = "PrintFrameworkManager";

		private const int PLUGIN_INITIAL_CAPACITY = 4;

		public event SetDoNotShowDialogsFlagEventHandler SetDoNotShowDialogsFlag;
 
		private PanelsForm              _PanelsForm = new PanelsForm();
		private PrintAssetType			_PrintAssetType;
		private IPrintFrameworkFrame	_PrintFrameworkFrame = null;
		private IPrintFrameworkFrame2	_PrintFrameworkFrame2 = null;
		private bool					_PrintFxFrame2Avail = false;
		private AssetList				_AssetList = null;
		// This _CurrentPlugin should be the only way to reference the current plugin
		// It is to be reset everyting the Control Area's plugin buttons are pressed.
		private IPrintComponent			_CurrentPlugin = null;
		private IPrintComponent			_PreviousActivatedPlugin = null;
		// actually the previous active SubTab button
		private PrintAppPluginData		_PreviousSelectedButton = null;
		private PlugIn					_PreviousActivatedImagePlugin = null;
		private PlugIn					_PreviousActivatedVideoPlugin = null;
		private PlugIn					_CurrentActivatedImagePlugin = null;
		private PlugIn					_CurrentActivatedVideoPlugin = null;
		private PrintConfiguration		_PrintConfiguration = new PrintConfiguration();
		
		// Asset List related variables
		bool							_StillAssets = false;
		bool							_VideoAssets = false;
		bool							_DocAssets = false;
		bool							_NewAssetList = true;
	

		Resources             _Resources = ResourcesFactory.Resources;
		private Hashtable		_PluginAssetsSentTable = null;

		private PlugInComponentsMgr	_PlugInComponentsMgr = new PlugInComponentsMgr(); // information about the print apps available
		private Category		    _Category = Category.ImageApp;
		private bool				_IsActivated = false;
		private object			    _PrintFxUICheckLock = new Object();
		private MethodInvoker		_MethodInvoker = null;
		private IAsyncResult		_IAsyncResult = null;
		private readonly CultureInfo _INVARIANT_CULTURE = CultureInfo.InvariantCulture;

		#region Initializing,... Showing,... Closing,... Events
		public PrintFrameworkManager()
		{
			_PluginAssetsSentTable = new Hashtable(PLUGIN_INITIAL_CAPACITY);
		}

		#endregion

		public void SetTitleBar(string title)
		{
			StringBuilder str = new StringBuilder();
			str.AppendFormat("{0}{1}{2}",
				ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint),
				" - ",
				title);

			_PrintFrameworkFrame.SetTitleBarText(str.ToString());
		}
		
		public void PlugInClosing()
		{
			if (_PanelsForm.VideosSubTabState == TabStateEnum.Selected)
			{
				// PlugInClosing switches back only when a previous app exists for the active sub
				// tab. The images branch also covers any state other than an active videos sub
				// tab.
				if (_PreviousActivatedVideoPlugin != null)
				{
					// Deactivate Current Plugin
					if (_CurrentPlugin != null)
					{
						_CurrentPlugin.DeactivateWorkArea();
					}

					SelectPlugInButton(_PreviousActivatedVideoPlugin);
					PrintAppSelected(_PreviousActivatedVideoPlugin);
				}
			}
			else
			{
				if (_PreviousActivatedImagePlugin != null)
				{
					// Deactivate Current Plugin
					if (_CurrentPlugin != null)
					{
						_CurrentPlugin.DeactivateWorkArea();
					}

					SelectPlugInButton(_PreviousActivatedImagePlugin);
					PrintAppSelected(_PreviousActivatedImagePlugin);
				}
			}
		}

		public void Printing(bool start)
		{
		}

		#region IPrintFramework.cs Implementers

		public IntPtr PrintFxParentHandle
		{
			get
			{
				return _PrintFrameworkFrame.ParentWindowHandle;
			}
		}

        /// <summary>
        /// Allows the Print Framework wrapper to switch to the Print tab within the Print Framework Frame.  This can be used by external
        /// components to force PAF or the PMP to be displayed within the Print Framework Frame.  This comes in handy when launching the
        /// print framework externally with app already selected. 
        /// </summary>
		public bool SwitchToTab(string[] commandLineArgs, string[] returnCommandLineArgs)
		{
			string errMsg = string.Empty;
			bool switched = false;

			try
			{
				if (_PrintFxFrame2Avail)
				{
					switched = _PrintFrameworkFrame2.SwitchToTab(commandLineArgs, returnCommandLineArgs);
				}
			}
			catch(Exception e)
			{
				errMsg = e.Message;
				FrameworkTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "SwitchToTab", errMsg);
			}

			return switched;
		}

        /// <summary>
        /// Determines if the given tab is available in the Print Framework Frame's control area.  The question is passed on
        /// to the Print Framework Frame when it supports it; otherwise false is returned.
        /// </summary>
        /// <param name="wellKnownTabName">The name of a well known tab</param>
        /// <returns>True if the given well known tab name was found in the Print Framework Frame Control Area otherwise false</returns>
		public bool IsTabAvailable(string wellKnownTabName)
		{
			string errMsg = string.Empty;
			bool available = false;

			try
			{
				if (_PrintFxFrame2Avail)
				{
					available = _PrintFrameworkFrame2.IsTabAvailable(wellKnownTabName);
				}
			}
			catch(Exception e)
			{
				errMsg = e.Message;
				FrameworkTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "IsTabAvailable", errMsg);
			}

			return available;
		}

		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel ControlAreaPanel
		{
			get
			{
				return _PanelsForm.PrintAppListPanel;
			}
		}

		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel WorkAreaPanel
		{
			get
			{
				return _PanelsForm.PrintWorkAreaPanel;
			}
		}
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel PlugInWorkAreaPanel
		{
			get
			{
				return _PanelsForm.PlugInWorkAreaPanel;
			}
		}

		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPrintComponent CurrentPlugin
		{
			get
			{
				return _CurrentPlugin;
			}
		}

		/// <summary>
		/// Gets or sets the IsActivated flag. A newly selected print app only gets its
		/// work area activated while this flag is set.
		/// </summary>
		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsActivated
		{
			set
			{
				_IsActivated = value;
			}
			get
			{
				return _IsActivated;
			}
		}

		/// <summary>
		///		Prepares the print framework for the given frame: drops assets whose files are missing,
		///		works out which kinds of assets are to be printed, sets up the panels, loads the print apps
		///		and, if so configured, opens the default print app.
		/// </summary>
		/// <returns>false if the frame holds no printable assets</returns>
		public bool Initialize(IPrintFrameworkFrame frame, Category category)
		{
			bool bRet = true;
			bool bAssetsFound = true;
			AssetList assetList;
			AssetType assetType = AssetType.Images;

			_StillAssets = false;
			_VideoAssets = false;
			_DocAssets = false;
			_CurrentPlugin = null;
			_PreviousActivatedPlugin = null;

			if (frame.AssetList != null)
			{
				assetList = frame.AssetList;
				for (int nIndex = 0; nIndex < assetList.Count; nIndex++)
				{
					if (File.Exists(assetList[nIndex].PathName))
					{
						if (assetList[nIndex] is StillImageAsset)
						{
							_StillAssets = true;
						}
						else if (assetList[nIndex] is VideoAsset)
						{
							_VideoAssets = true;
						}
						else if (assetList[nIndex] is DocImageAsset)
						{
							_DocAssets = true;
						}
					}
					else
					{
						// The file is gone, so drop the asset
						assetList.RemoveAt(nIndex);
						// Step back after RemoveAt so the next asset, now shifted into this slot,
						// is not skipped. Removing entries changes the frame's own list, which
						// later becomes _AssetList.
						nIndex--;
					}
				}

				// Any two kinds present count as mixed. Only one kind present gives that kind's
				// type, and no existing files gives false from Initialize.
				if ((_StillAssets && _VideoAssets) || (_StillAssets && _DocAssets) || (_DocAssets && _VideoAssets))
				{
					_PrintAssetType = PrintAssetType.MixedAssets;
				}
				else if (_StillAssets)
				{
					_PrintAssetType = PrintAssetType.StillAssets;
				}
				else if (_VideoAssets)
				{
					_PrintAssetType = PrintAssetType.VideoAssets;
				}
				else if (_DocAssets)
				{
					_PrintAssetType = PrintAssetType.DocAssets;
				}
				else
				{
					bAssetsFound = false;
					bRet = false;
				}
			}
			else
			{
				bAssetsFound = false;
				bRet = false;
			}

			if (bAssetsFound)
			{
				_AssetList = frame.AssetList;
				if (_PrintAssetType == PrintAssetType.VideoAssets)
				{
					assetType = AssetType.Videos;
				}
				_PanelsForm.InitializeSkinning(assetType);
			}
			else
			{
				_AssetList = null;
				_PanelsForm.InitializeSkinning(assetType);
			}

			_NewAssetList = true;
			// The frame may implement only IPrintFrameworkFrame. SwitchToTab and IsTabAvailable
			// check _PrintFxFrame2Avail and return false when the second interface is absent.
			_PrintFrameworkFrame2 = frame as IPrintFrameworkFrame2;
			_PrintFrameworkFrame = frame;
			_Category = category;
			if (_PrintFrameworkFrame2 != null)
			{
				_PrintFxFrame2Avail = true;
			}

			_PanelsForm.ActivateControlAreaPanel(_PrintFrameworkFrame.ControlArea, new SubTabSelectedEventHandler(SubTabSelected));
			_PanelsForm.ActivateWorkAreaPanel(_PrintFrameworkFrame.WorkArea);
			_PrintConfiguration.LoadConfig(_Category, false);

			// The hard coded print app buttons are added while layout is suspended, so the panel
			// lays out once rather than once per button.
			_PanelsForm.SuspendLayout();
			_PlugInComponentsMgr.LoadHardCodedPlugIns(_Category);
			_PanelsForm.PopulatePrintButtons(_PlugInComponentsMgr.HardCodedPlugIns, new PrintAppSelectedEventHandler(PrintAppSelected));
			_PanelsForm.ResumeLayout();

			// The dynamic plugins are loaded in the background
			_MethodInvoker = new MethodInvoker(LoadDynamicPlugIns);
			// LoadDynamicPlugIns runs on a thread pool thread, so Initialize returns before the
			// dynamic print apps exist. Until they are loaded, FindPlugIn only sees hard coded
			// apps, and a default app that is dynamic shows the not-found message.
			_IAsyncResult = _MethodInvoker.BeginInvoke(null, null);

			if (_PrintConfiguration.LaunchDefaultOnStartup)
			{
				PlugIn plugIn = null;

				switch (_PrintAssetType)
				{
					case PrintAssetType.StillAssets:
						if (_PrintConfiguration.DefaultStillApp.Length > 0)
						{
							plugIn = FindPlugIn(_PrintConfiguration.DefaultStillApp);
						}
						break;
					case PrintAssetType.VideoAssets:
						if (_PrintConfiguration.DefaultVideoApp.Length > 0)
						{
							plugIn = FindPlugIn(_PrintConfiguration.DefaultVideoApp);
						}
						break;
					case PrintAssetType.MixedAssets:
						if (_PrintConfiguration.DefaultMixedApp.Length > 0)
						{
							plugIn = FindPlugIn(_PrintConfiguration.DefaultMixedApp);
						}
						break;
					case PrintAssetType.DocAssets:
						if (_PrintConfiguration.DefaultDocApp.Length > 0)
						{
							plugIn = FindPlugIn(_PrintConfiguration.DefaultDocApp);
						}
						break;
					// This branch tests DefaultStillApp but looks up DefaultMixedApp.
					default:
						if (_PrintConfiguration.DefaultStillApp.Length > 0)
						{
							plugIn = FindPlugIn(_PrintConfiguration.DefaultMixedApp);
						}
						break;
				}

				if (plugIn != null)
				{
					SelectPlugInButton(plugIn);
					PrintAppSelected(plugIn);
				}
				else
				{
					string msgText = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.FileNotFound);
					string msgTitle = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint);

					MessageDialog.Show(msgText, msgTitle);
				}
			}

			return bRet;
		}

		public void SetPrintFxTray(ItemTray tray)
		{
			_PanelsForm.PrintFxTray = tray;
			_PanelsForm.InitializeTrayEvents();
		}

		public void SetDoNotShowDialogsFlagSetting(	bool showDialogs )
		{
			if( SetDoNotShowDialogsFlag != null )
				SetDoNotShowDialogsFlag( this, showDialogs );
		}
		/// <summary>
		///		This method is called by the print framework frame when preparing to close, typically when the user
		///		clicks the "Close" link in the upper right hand corner of the application.
		///
		///		We check to see if each print app can be deactivated.  If one can't, we will return false
		///		to the print framework frame, which will cause the print framework manager to fail closing the print 
		///		framework frame.
		///
		/// </summary>
		/// <returns> false if the print framework manager should not close the print framework frame</returns>
		public bool OkToDeactivate()
		{
			string errMsg = string.Empty;
			IPrintComponent plugin = null;
			bool bRet = true;

			try
			{
				// Check through the plugins and see if any of them say they can't be closed
				PlugInCollection plugIns = _PlugInComponentsMgr.HardCodedPlugIns;
				PlugInCollection dynPlugIns = _PlugInComponentsMgr.DynamicPlugIns;
				// The loop stops at the first app that refuses, so later apps are not asked. An
				// exception is traced, and bRet keeps whatever value it had reached, without a
				// message.
				for (int nIndex = 0; nIndex < plugIns.Count && bRet != false; nIndex++)
				{
					plugin = plugIns[nIndex].IPrintComponent;
					if (plugin != null)
					{
						if (plugin.OkToDeactivateWorkArea() == false)
						{
							bRet = false;
						}
					}
				}
				for (int nIndex = 0; nIndex < dynPlugIns.Count && bRet != false; nIndex++)
				{
					plugin = dynPlugIns[nIndex].IPrintComponent;
					if (plugin != null)
					{
						if (plugin.OkToDeactivateWorkArea() == false)
						{
							bRet = false;
						}
					}
				}
				if (bRet == false)
				{
                    string msgText = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.CannotClose);
                    string msgTitle = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint);

                    MessageDialog.Show(msgText, msgTitle);
				}
			}
			catch(Exception e)
			{
				errMsg = e.Message;
				FrameworkTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "OkToDeactivate", errMsg);
			}
			return bRet;
		}

		public bool OkToCloseFramework()
		{
			string errMsg = string.Empty;
			Cursor tempCursor = Cursor.Current;
			IPrintComponent plugin = null;
			bool bRet = true;

			try
			{
				// The caller's cursor is saved before the wait cursor is shown, and the finally
				// block puts it back even if a plugin throws.
				Cursor.Current = Cursors.WaitCursor;
				// Check through the plugins and see if any of them say they can't be closed
			
				PlugInCollection plugIns = _PlugInComponentsMgr.HardCodedPlugIns;
				PlugInCollection dynPlugIns = _PlugInComponentsMgr.DynamicPlugIns;

				for (int nIndex = 0; nIndex < plugIns.Count && bRet != false; nIndex++)
				{
					plugin = plugIns[nIndex].IPrintComponent;
					if (plugin != null)
					{
						// Short circuit: OkToTerminateComponent is asked only when
						// OkToDeactivateWorkArea agreed.
						if (plugin.OkToDeactivateWorkArea() == false ||
							plugin.OkToTerminateComponent() == false)
						{
							bRet = false;
						}
					}
				}
				for (int nIndex = 0; nIndex < dynPlugIns.Count && bRet != false; nIndex++)
				{
					plugin = dynPlugIns[nIndex].IPrintComponent;
					if (plugin != null)
					{
						if (plugin.OkToDeactivateWorkArea() == false ||
							plugin.OkToTerminateComponent() == false)
						{
							bRet = false;
						}
					}
				}
				if (bRet == false)
				{
                    string msgText = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.CannotClose);
                    string msgTitle = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint);
                    MessageDialog.Show(msgText, msgTitle);
				}
			}
			catch(Exception e)
			{
				errMsg = e.Message;
				FrameworkTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "OkToCloseFramework", errMsg);
			}
			finally
			{
				Cursor.Current = tempCursor;
			}
			return bRet;
		}
		/// <summary>
		///		This method is called when we are closing the app.  It should be behind the call at OkToDeactivate()
		///		being called for each plugIn.
		/// </summary>
		public void CloseFramework()
		{
			string errMsg = string.Empty;
			Cursor tempCursor = Cursor.Current;
			try
			{
				// Let the user know they want to close
				Cursor.Current = Cursors.WaitCursor;

				IPrintComponent plugin = null;
				PlugInCollection plugIns = _PlugInComponentsMgr.HardCodedPlugIns;
				PlugInCollection dynPlugIns = _PlugInComponentsMgr.DynamicPlugIns;
				// Each app is shut down in its own try block, so one failing plugin does not stop
				// the others from being deactivated and terminated.
				for (int nIndex = 0; nIndex < plugIns.Count; nIndex++)
				{
					try
					{
						plugin = plugIns[nIndex].IPrintComponent;
						if (plugin != null)
						{
							plugin.DeactivateWorkArea();
							plugin.TerminateComponent();
						}
					}
					catch
					{
					}
				}
				for (int nIndex = 0; nIndex < dynPlugIns.Count; nIndex++)
				{
					try
					{
						plugin = dynPlugIns[nIndex].IPrintComponent;
						if (plugin != null)
						{
							plugin.DeactivateWorkArea();
							plugin.TerminateComponent();
						}
					}
					catch
					{
					}
				}
				_CurrentPlugin = null;
				// The collections are cleared after every app is terminated, so FindPlugIn finds
				// nothing afterwards.
				plugIns.Clear();
				dynPlugIns.Clear();

				_PanelsForm.CleanUpOnExit();
			}
			catch(Exception e)
			{
				errMsg = e.Message;
				FrameworkTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "CloseFramework", errMsg);
			}
			finally
			{
				Cursor.Current = tempCursor;
			}
		}

		#endregion

		private void PrintAppSelected(string plugInName)
		{
			PlugIn plugIn = FindPlugIn(plugInName);

			if (plugIn != null)
			{
				PrintAppSelected(plugIn);
			}
			else
			{
				string msgText = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.FileNotFound);
				string msgTitle = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint);

				MessageDialog.Show(msgText, msgTitle);
			}
		}

		/// <summary>
		/// Switches to the given print app: deactivates the current one, sends the tray
		/// when needed, sets the work area title from the plugin's translated text and
		/// activates and loads the new print app.
		/// </summary>
		/// <param name="plugIn"></param>
		private void PrintAppSelected(PlugIn plugIn)
		{
			bool bAssetListReset = false;
			
			PrintAppPluginData printAppPluginData = plugIn.PrintAppPluginData;
			IXVEVO.InstantShare.ServiceClassInfo serviceClassInfo = printAppPluginData.ServiceClassInfo;
			IPrintComponent printComponent = plugIn.IPrintComponent;

			// The first selection of each PrintAppID after this manager is created forces
			// SendTray. Entries are never removed, so later selections of that app send the tray
			// only when _NewAssetList is still set.
			if(_PluginAssetsSentTable[printAppPluginData.PrintAppID] == null)
			{
				bAssetListReset = true;
				_PluginAssetsSentTable.Add(printAppPluginData.PrintAppID, new Object());
			}

			if (printComponent == null)
			{
				string msgText = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.FileNotFound);
				string msgTitle = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint);

				MessageDialog.Show(msgText, msgTitle);

				return;
			}
			else if(printComponent != _CurrentPlugin)
			{
				// Deactivate Current Plugin
				if (_CurrentPlugin != null)
				{
					_CurrentPlugin.DeactivateWorkArea();
				}

				// Change the Previous Activated Plugin
				// the condition is that 
				// a) the CurrentPlugin becomes NonNull & b) PreviousActivatedPlugin is not set to CurrentPlugin
				if (_PreviousActivatedPlugin != _CurrentPlugin)
				{
					_PreviousActivatedPlugin = _CurrentPlugin;
				}

				// Set the Current Plugin
				_CurrentPlugin = printComponent;

				// send this tray even for BW - CRS Criteria that leads to below situation:
				//	the _NewAssetList will become 'true' and stay true
				//	Then once in _CurrentPlugin == printComponent
				//	the _NewAssetList == true leads to BW not SendTray, bad.
				if (_NewAssetList || bAssetListReset)
				{					
					_CurrentPlugin.SendTray(_PanelsForm);
					_NewAssetList = false;
				}

				// Change the Previous Activated Button
				if (printAppPluginData != _PreviousSelectedButton)
				{
					_PreviousSelectedButton = printAppPluginData;
				}

				// Update PreviousActivatedImagePlugin & PreviousActivatedVideoPlugin
				if (printAppPluginData.AssetType == AssetType.Images)
				{
					if(_CurrentActivatedImagePlugin == null)
					{
						_PreviousActivatedImagePlugin = plugIn;
					}
					else
					{
						_PreviousActivatedImagePlugin = _CurrentActivatedImagePlugin;
					}

					_CurrentActivatedImagePlugin = plugIn;
				}
				else if(printAppPluginData.AssetType == AssetType.Videos)
				{
					if(_CurrentActivatedVideoPlugin == null)
					{
						_PreviousActivatedVideoPlugin = plugIn;
					}
					else
					{
						_PreviousActivatedVideoPlugin = _CurrentActivatedVideoPlugin;
					}

					_CurrentActivatedVideoPlugin = plugIn;
				}

				// If there is a Dynamic tooltip message, then Store it
				// in the Panel
				if (plugIn.IDynamicResources != null)
				{
					// the resx files in the components .DLL
					_PanelsForm.WorkAreaTitle = plugIn.IDynamicResources.GetString(printAppPluginData.NameStringID);
				}
				else if(serviceClassInfo != null)
				{
					_PanelsForm.WorkAreaTitle = serviceClassInfo.ServiceClassName;
				}

				// Activate the New Plugin
				if (IsActivated)
				{
					_CurrentPlugin.ActivateWorkArea(this, _PanelsForm.PlugInWorkAreaPanel);
					_CurrentPlugin.Load(printAppPluginData.PlugInSpecificData);
				}
			}
			else
			{
				// Reselecting the current app skips deactivation and SendTray and only reloads it
				// with its plugin specific data.
				if (printAppPluginData != _PreviousSelectedButton)
				{
					_PreviousSelectedButton = printAppPluginData;
				}
				_CurrentPlugin.Load(printAppPluginData.PlugInSpecificData);
			}
		}

		/// <summary>
		/// Finds a plugin by its print app id, first among the hard coded plugins, then among the dynamic ones
		/// </summary>
		private PlugIn FindPlugIn(string plugInName)
		{
			PlugIn plugIn = null;
			PlugInCollection plugIns = _PlugInComponentsMgr.HardCodedPlugIns;
			PlugInCollection dynPlugIns = _PlugInComponentsMgr.DynamicPlugIns;

			// Hard coded apps take precedence: a dynamic app with the same PrintAppID is never
			// returned. The comparison is case sensitive and culture invariant.
			for(int nIndex = 0; (nIndex < plugIns.Count) && plugIn == null ; nIndex++)
			{
                if (string.Compare(plugIns[nIndex].PrintAppPluginData.PrintAppID, plugInName, false, _INVARIANT_CULTURE) == 0)
				{
					plugIn = plugIns[nIndex];
					break;
				}
			}
			if (plugIn == null)
			{
				for(int nIndex = 0; (nIndex < dynPlugIns.Count) && plugIn == null ; nIndex++)
				{
                    if (string.Compare(dynPlugIns[nIndex].PrintAppPluginData.PrintAppID, plugInName, false, _INVARIANT_CULTURE) == 0)
					{
						plugIn = dynPlugIns[nIndex];
						break;
					}
				}
			}

			return plugIn;
		}

		/// <summary>
		/// this is used when running async - this can't have extra args
		/// </summary>
		private void LoadDynamicPlugIns()
		{
			Panel controlArea = _PanelsForm.PrintAppListPanel;

			// Dynamic plugins are loaded only once. When this method is re-entered on the UI
			// thread, the count is non-zero and only the buttons are populated.
			if( _PlugInComponentsMgr.DynamicPlugIns.Count == 0 )
				_PlugInComponentsMgr.LoadDynamicPlugIns(_Category);

			// When called from the background thread, the method marshals itself onto the
			// control's thread, where InvokeRequired is false. No buttons are added if no dynamic
			// plugins were found.
			if( controlArea.InvokeRequired == false )
			{
				// The lock stops two button populations from running at the same time.
				lock(_PrintFxUICheckLock)
				{
					_PanelsForm.PopulatePrintButtons(	_PlugInComponentsMgr.DynamicPlugIns, 
						new PrintAppSelectedEventHandler(PrintAppSelected));
				}
			}
			else
			{
				if( _PlugInComponentsMgr.DynamicPlugIns.Count > 0 )
				{
					LoadDynPlugInsDelagate method = new LoadDynPlugInsDelagate(LoadDynamicPlugIns);
					controlArea.Invoke(method);

				}
			}
		}

		private void SelectPlugInButton(PlugIn plugIn)
		{
			System.Windows.Forms.Control.ControlCollection controlCol = _PanelsForm.ImagesSubTabPanel.Controls;
			string pluginName = plugIn.PrintAppPluginData.PrintAppID;
			bool foundIt = false;

			// Setting nIndex to Count ends the loop after the first matching button. Buttons are
			// matched by control Name against PrintAppID.
			for(int nIndex = 0; nIndex < controlCol.Count; nIndex++)
			{
                if (string.Compare(controlCol[nIndex].Name, pluginName, false, _INVARIANT_CULTURE) == 0)
				{
					((ControlAreaRadioButton)controlCol[nIndex]).Pressed = true;
					foundIt = true;
					nIndex = controlCol.Count;
				}
			}
			// The videos sub tab is searched only when the images sub tab has no matching button.
			// If neither has one, no button is pressed.
			if (foundIt == false)
			{
				controlCol = _PanelsForm.VideosSubTabPanel.Controls;
				for(int nIndex = 0; nIndex < controlCol.Count; nIndex++)
				{
                    if (string.Compare(controlCol[nIndex].Name, pluginName, false, _INVARIANT_CULTURE) == 0)
					{
						((ControlAreaRadioButton)controlCol[nIndex]).Pressed = true;
						foundIt = true;
						nIndex = controlCol.Count;
					}
				}
			}
		}

		private void SubTabSelected(AssetType assetType)
		{
			PlugIn plugIn = null;

			if (assetType == AssetType.Images)
			{
				// The last app used for this media kind wins over the configured default. The
				// default is looked up only before any app of this kind has been selected.
				if (_CurrentActivatedImagePlugin != null)
				{
					plugIn = _CurrentActivatedImagePlugin;
				}
				else
				{
					plugIn = FindPlugIn(_PrintConfiguration.DefaultStillApp);
				}
			}
			else if (assetType == AssetType.Videos)
			{
				if (_CurrentActivatedVideoPlugin != null)
				{
					plugIn = _CurrentActivatedVideoPlugin;
				}
				else
				{
					plugIn = FindPlugIn(_PrintConfiguration.DefaultVideoApp);
				}
			}

			// An AssetType other than Images or Videos leaves plugIn null and shows the not-found
			// message.
			if (plugIn != null)
			{
				SelectPlugInButton(plugIn);
				PrintAppSelected(plugIn);
			}
			else
			{
				string msgText = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.FileNotFound);
				string msgTitle = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint);

				MessageDialog.Show(msgText, msgTitle);
			}
		}
		private delegate void LoadDynPlugInsDelagate ();
	}
}
