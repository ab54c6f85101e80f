using System;
using System.Collections;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;

using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	/// <summary>
	/// Print tab hosted by the gallery. It moves the print framework's control and work panels into
	/// the gallery's areas on activation and takes them out again on deactivation.
	/// </summary>
	public class PrintTab : IHelp, IGalleryComponent2, IPrintFrameworkFrame2
	{
		#region Private Data Members
		/// <summary>
		/// The Gallery Tray instance used by the 1upPrint tab.
		/// </summary>
		ItemTray _Tray;

		/// <summary>
		/// The Control Area frame.
		/// </summary>
		private Control _ParentControlArea;
		/// <summary>
		/// The Work Area frame.
		/// </summary>
		private Control _ParentWorkArea;

		private IGalleryFramework2 _GalleryFramework = null;

		private PrintFrameworkManager _PrintFrameworkManager = null;

		/// <summary>
		/// Holds the printing plugin states keyed by component id.
		/// </summary>
		private static Hashtable _PrintStateMap = new Hashtable();

		private bool _Initialized = false;
		#endregion

		#region Constructors and Methods

		public PrintTab()
		{
			System.Diagnostics.Trace.WriteLine("Start PrintTab() Ctor");

			// The manager exists from construction on, so SetTray and Terminate can be called
			// before the first Activate.
			_PrintFrameworkManager = new PrintFrameworkManager();
			
			System.Diagnostics.Trace.WriteLine("End PrintTab() Ctor");
		}

		/// <summary>
		/// Sets the Tray Managed instance in the print tab.
		/// </summary>
		/// <param name="tray"></param>
		public void SetTray(ItemTray tray) 
		{
			_Tray = tray;
			// The tray is passed to the framework manager as well, so both use the same tray
			// instance.
			_PrintFrameworkManager.SetPrintFxTray(tray);
		}

		public void Terminate()
		{
			System.Diagnostics.Trace.WriteLine("Terminate() called");
			_PrintFrameworkManager.CloseFramework();
		}

		public void TurnOnDoNotShowDialogs()
		{
			bool showDialogs = true;
			
			if (_PrintFrameworkManager != null)
			{
				_PrintFrameworkManager.SetDoNotShowDialogsFlagSetting(showDialogs);
			}
		}
		
		/// <summary>
		/// Restores the state of the 1-up Printing tab.
		/// </summary>
		public void RestoreState() 
		{
			System.Diagnostics.Trace.WriteLine("RestoreState() called");
		}


		/// <summary>
		/// Indicates whether or not it is OK to terminate the print tab.
		/// </summary>
		/// <returns>True if it is OK to terminate the tab, False if not.</returns>
		public bool OkToTerminate()
		{
			// Plugin states are saved before the framework is asked whether it may close. They are
			// saved even when the answer is no.
			SavePrintStates();

			return (_PrintFrameworkManager.OkToCloseFramework());
		}

		/// <summary>
		/// Lets the gallery app saves a plugin state
		/// </summary>
		/// <param name="printComponentID">The id of the component to be saved</param>
		/// <param name="state">The state of the object</param>
		public static void SetPrintState(string printComponentID, IPrintState state)
		{
			try
			{
				// Hashtable.Add throws on a duplicate key, and the catch swallows it. The first
				// state stored for an id is kept and later ones are ignored. A null id also throws
				// and is ignored.
				_PrintStateMap.Add(printComponentID, state);
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Lets the gallery app retreive a saved plugin state
		/// </summary>
		/// <param name="printComponentId">The component to get</param>
		/// <returns>IPrintState</returns>
		public static IPrintState GetPrintState(string printComponentId)
		{
			try
			{
				// The keys are compared one by one so the lookup ignores case. For example,
				// "Plugin" finds a state stored under "PLUGIN", which a plain Hashtable lookup
				// would not.
				System.Collections.IDictionaryEnumerator myEnumerator = 
					_PrintStateMap.GetEnumerator();
				while (myEnumerator.MoveNext())
				{
					if (string.Compare(myEnumerator.Key.ToString(), printComponentId, true) == 0)
					{
						return (IPrintState)myEnumerator.Value;
					}
				}
			}
			catch (Exception)
			{
			}

			// Returned both when no key matches and when the enumeration throws.
			return null;
		}


		/// <summary>
		/// Iterate all print states and call save data
		/// </summary>
		private void SavePrintStates()
		{
			try
			{
				IDictionaryEnumerator myEnumerator = _PrintStateMap.GetEnumerator();
				while (myEnumerator.MoveNext())
				{
					// Each stored value is cast to IPrintState. An exception from a cast or from
					// SaveData ends the loop, and the states after it are not saved.
					IPrintState printState = (IPrintState)myEnumerator.Value;
					printState.SaveData();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// This function initializes the tab while in the context of the
		/// thread that owns the parent window handle.  Initialization of
		/// the tab and any plugins that are controls, must always
		/// be done in the context of the thread that owns the parent window handle.
		/// </summary>
		public void Initialize()
		{
		}

		#region Public Virtual Methods

		/// <summary>
		/// This method is used by the framework to tell a tab that it is no
		/// longer the active tab.
		/// </summary>
		/// <param name="switchingToThisTab">The tab gets activated next.</param>
		public void DeActivate(string switchingToThisTab)
		{
			// The current plugin's work area is deactivated only when the control panel is
			// actually hosted, so a repeated DeActivate does nothing beyond clearing IsActivated.
			if(_ParentControlArea.Controls.Contains(_PrintFrameworkManager.ControlAreaPanel))
			{
				// Deactivate the current plug-in.
				if (_PrintFrameworkManager.CurrentPlugin != null)
				{
					_PrintFrameworkManager.CurrentPlugin.DeactivateWorkArea();
				}

				// remove the control area panel from the parent
				_ParentControlArea.Controls.Remove(_PrintFrameworkManager.ControlAreaPanel);
			}

			// The work panel is removed separately from the control panel, so each is removed only
			// if it is present.
			if (_ParentWorkArea.Controls.Contains(_PrintFrameworkManager.WorkAreaPanel))
			{
				_ParentWorkArea.Controls.Remove(_PrintFrameworkManager.WorkAreaPanel);
			}

			_PrintFrameworkManager.IsActivated = false;
		}

		/// <summary>
		/// This method is used by the framework to tell a tab that it is
		/// about to be made the active tab.
		/// </summary>
		/// <param name="framework">The framework for the application.</param>
		/// <param name="controlParent">The Control Area frame.</param>
		/// <param name="workareaParent">The WorkArea frame.</param>
		/// <param name="arguments">Any optional arguments that are passed to the tab.</param>
		public void Activate(
			IGalleryFramework2 framework,
			Control controlParent,
			Control workareaParent,
			string arguments
			)
		{
			// Set the cursor to a wait cursor during the activation process.
			Cursor currentCursor = Cursor.Current;
			try
			{
				// The caller's cursor is saved first and restored in finally, so it comes back
				// even if activation throws.
				Cursor.Current = Cursors.WaitCursor;

				_GalleryFramework = framework;

				_GalleryFramework.SetTitleBar(ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint));
            
				// now do the addressing work for the panels
				_ParentControlArea = controlParent;
				_ParentWorkArea = workareaParent;

				// The framework manager is initialized only on the first activation. Later
				// activations reuse it and only re-add its panels.
				if (!_Initialized)
				{
					_PrintFrameworkManager.Initialize(this, Category.ImageApp);
					_Initialized = true;
				}

				// The panels are added on every activation, which matches DeActivate removing
				// them.
				_ParentControlArea.Controls.Add(_PrintFrameworkManager.ControlAreaPanel);
				_ParentWorkArea.Controls.Add(_PrintFrameworkManager.WorkAreaPanel);

				// Always true at this point, because the flag is set just above whenever it was
				// false.
				if (_Initialized)
				{
					if (_PrintFrameworkManager.CurrentPlugin != null)
					{
						// The plugin's work area is activated only after the panels are parented,
						// so it has a hosted panel to draw into.
						_PrintFrameworkManager.CurrentPlugin.ActivateWorkArea(_PrintFrameworkManager, _PrintFrameworkManager.PlugInWorkAreaPanel);
					}
				}

				// Set the TipDialog property here, since it's the tray that calls it
				_Tray.TipDialog = new ItemTray.TipDialogForm(GetTip);

				// Set last, so IsActivated becomes true only when every step above has succeeded.
				_PrintFrameworkManager.IsActivated = true;
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		/// <summary>
		/// Indicates whether or not it is OK to deactivate the given tab.
		/// </summary>
		/// <returns>True if it is OK to navigate away from the tab. False if it is not.</returns>
		public bool OkToDeactivate()
		{
			return _PrintFrameworkManager.OkToDeactivate();
		}

		/// <summary>
		/// Invoked when another tab is displayed or when the application is shutdown. Saves the
		/// state of the tab.
		/// </summary>
		public void SaveState() 
		{
			System.Diagnostics.Trace.WriteLine("SaveState() called");
		}


		/// <summary>
		/// Help command from menu will display the help webpage for 1up Printing
		/// </summary>
		public void ShowHelp()
		{
			try
			{
				// Help failure is reported the same way whether LaunchHelp returns false or
				// throws.
				if (!IXVEVO.CUE.Utilities.InteropServices.Tapas.LaunchHelp(IXVEVO.CUE.Utilities.InteropServices.TapasCode.Help_Tapas_GHO_PRINTS_1_UP))
				{
					string strMsg = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.FailedHelp);
					string strTitle = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint);
					MessageDialog.Show(strMsg, strTitle);
				}
			}
			catch
			{
				string strMsg = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.FailedHelp);
				string strTitle = ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HPPrint);
				MessageDialog.Show(strMsg, strTitle);
			}
		}


		/// <summary>
		/// Retrieves the help menu label
		/// </summary>
		/// <returns>help menu text string</returns>
		public string HelpMenuItemLabel()
		{
			return ResourcesFactory.Resources.StringResourceManager.GetString(Resources.HelpButtonText);
		}

		#endregion

		#region IPrintFrameworkFrame Implementation
		public IntPtr ParentWindowHandle
		{
			// Reads the gallery framework set in Activate, so this property needs a prior
			// Activate.
			get{return _GalleryFramework.GetMainWindowHandle();}
		}
		#endregion

		#region Setter/Getter Properties
		public void SetTitleBarText(string title)
		{
		}

		public Panel TrayArea
		{
			// The print tab provides no tray area of its own.
			get{return null;}
		}

		public AssetList AssetList
		{
			// The setter ignores its value; the getter always returns the tray's current items.
			get{return this._Tray.AllItems();}
			set {}
		}


		/// <summary>
		/// Gets the work area which is to contain the preview area of the print tab.
		/// </summary>
		public Control WorkArea
		{
			get{return _ParentWorkArea;}
		}

		/// <summary>
		/// Gets the control area which is to contain the print controls UI.
		/// </summary>
		public Control ControlArea
		{
			get{return _ParentControlArea;}
		}
		#endregion

		#endregion

		private System.Windows.Forms.Form GetTip() {
			// return an instance of the tip dialog for the printing app
			return new PrintTipDialog();			
		}
		
		#region IMultiTab Members

		/// <summary>
		/// This method will cause the Gallery For PSC to switch to a new tab.
		/// </summary>
		/// <param name="commandLineArgs">The arguments that name the tab and are passed to it.</param>
		/// <param name="returnCommandLineArgs">The command line that the called tab should
		/// call on all exits.</param>
		public bool SwitchToTab(string[] commandLineArgs, string[] returnCommandLineArgs)
		{
			return _GalleryFramework.SwitchToTab(commandLineArgs, returnCommandLineArgs);
		}

		/// <summary>
		/// Sees if a tab is available.
		/// </summary>
		/// <param name="wellKnownTabName">The wellKnown tab to check availability.</param>
		/// <returns></returns>
		public bool IsTabAvailable(string wellKnownTabName)
		{
			return _GalleryFramework.IsTabAvailable(wellKnownTabName);
		}

		/// <summary>
		/// Explicit implementation of IPrintFrameworkFrame: callers using that interface get
		/// IntPtr.Zero, not the main window handle returned by the public property.
		/// </summary>
		IntPtr IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces.IPrintFrameworkFrame.ParentWindowHandle
		{
			get
			{
				return new IntPtr();
			}
		}

		#endregion
	}
}
