using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.FrameworkResources;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.Framework
{
	/// <summary>
	/// The tabs of the main window and the item tray they share.
	/// </summary>
	public partial class GalleryFramework
	{
		private class GalleryTab
		{
			public string Name;
			public IGalleryComponent2 Component;
			public Tab Tab;
			public bool Initialized;
		}

		private readonly ArrayList _Tabs = new ArrayList();
		private GalleryTab _ActiveTab;
		private ItemTray _Tray;

		public ItemTray Tray { get { return _Tray; } }

		public IGalleryComponent2 ActiveTab { get { return _ActiveTab == null ? null : _ActiveTab.Component; } }

		/// <summary>Adds a tab; the first one added is the one shown at start.</summary>
		public void AddTab(string wellKnownTabName, string titleKey, IGalleryComponent2 component)
		{
			GalleryTab tab = new GalleryTab();
			tab.Name = wellKnownTabName;
			tab.Component = component;
			tab.Tab = new Tab();
			tab.Tab.Text = FrameworkResourcesFactory.Resources.StringResourceManager.GetString(titleKey);
			tab.Tab.TabButtonStyle = TabButtonStyleEnum.PrimaryTab;
			// The strip raises its change events only from a selected tab to another, so the
			// first tab starts selected.
			if (_Tabs.Count == 0)
				tab.Tab.TabState = TabStateEnum.Selected;
			_TabStrip.Controls.Add(tab.Tab);
			_TabStrip.AddTab(tab.Tab, null);
			_Tabs.Add(tab);
			_TabNames.Add(wellKnownTabName);
			component.SetTray(_Tray);
		}

		partial void CreateTabs()
		{
			_TabStrip.ViewChanging += new TabChangingEventHandler(OnTabChanging);
			_TabStrip.ViewChanged += new TabChangedEventHandler(OnTabChanged);
			CreateTray();
			AddTab(WellKnownTabNames.Print, Resources.TabNamePrint, new IXVEVO.CUE.Gallery.PrintTab.PrintTab());
			AddTab("hpqmydoc", Resources.TabNameDocuments, new IXVEVO.CUE.Gallery.MyDocsTab.MyDocsTabForm());
			AddFilesToTray(_CommandLineArgs);
		}

		private GalleryTab FindTab(Tab tab)
		{
			foreach (GalleryTab galleryTab in _Tabs)
				if (galleryTab.Tab == tab)
					return galleryTab;
			return null;
		}

		// A click on the tab strip: the tab shown now may refuse to go.
		private void OnTabChanging(object sender, TabChangingEventArgs e)
		{
			if (_ActiveTab != null && _ActiveTab.Tab != e.NewTab && !_ActiveTab.Component.OkToDeactivate())
				e.Cancel = true;
		}

		private void OnTabChanged(object sender, TabChangedEventArgs e)
		{
			GalleryTab tab = FindTab(e.NewTab);
			string arguments = _PendingArguments;
			_PendingArguments = null;
			if (tab != null)
				ShowTab(tab, arguments);
		}

		private string _PendingArguments;

		private void CreateTray()
		{
			_Tray = new ItemTray();
			_Tray.Dock = DockStyle.Bottom;
			_Tray.Height = 130;
			Controls.Add(_Tray);
			_StatusBar.SendToBack();
		}

		/// <summary>The image and video files named on the command line go into the tray.</summary>
		private void AddFilesToTray(string[] args)
		{
			for (int i = 0; args != null && i < args.Length; i++)
			{
				string arg = args[i].ToLower();
				if (arg == FrameworkArguments.Activate || arg == FrameworkArguments.ActivateAlternate)
					i++;
				else if (arg == FrameworkArguments.Param || arg == FrameworkArguments.ParamAlternate)
					break;
				else if (File.Exists(args[i]))
					_Tray.AddItem(IXVEVO.CUE.Gallery.Asset.AssetBase.CreateAsset(Path.GetFullPath(args[i])), false);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!SwitchToTab(_CommandLineArgs, null) && _Tabs.Count > 0)
				ActivateTab((GalleryTab)_Tabs[0], null);
		}

		partial void ActivateTab(string wellKnownTabName, string arguments, ref bool activated)
		{
			foreach (GalleryTab tab in _Tabs)
				if (tab.Name == wellKnownTabName)
					activated = ActivateTab(tab, arguments);
		}

		// Selects the tab on the strip, which asks the tab shown now and then shows the new one.
		private bool ActivateTab(GalleryTab tab, string arguments)
		{
			if (tab.Tab.TabState == TabStateEnum.Selected)
			{
				// Arguments for the tab shown now: it is shown again with them.
				if (_ActiveTab != tab || arguments != null)
					ShowTab(tab, arguments);
				return true;
			}
			_PendingArguments = arguments;
			tab.Tab.PerformClick();
			return _ActiveTab == tab;
		}

		private void ShowTab(GalleryTab tab, string arguments)
		{
			if (_ActiveTab != null)
			{
				_ActiveTab.Component.DeActivate(tab.Name);
				_ActiveTab.Component.SaveState();
				_ControlArea.Controls.Clear();
				_WorkArea.Controls.Clear();
			}
			if (!tab.Initialized)
			{
				tab.Component.Initialize();
				tab.Component.RestoreState();
				tab.Initialized = true;
			}
			_ActiveTab = tab;
			// The image tabs work on the tray; My Documents hides it (its SetTray and DeActivate).
			_Tray.SetTrayVisibility(tab.Name != "hpqmydoc");
			tab.Component.Activate(this, _ControlArea, _WorkArea, arguments);
		}

		// Under Mono a modal dialog disables this window, and each tab of the strip marks itself
		// Disabled (Tab.OnEnabledChanged); enabled again, the tab shown is Selected again.
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (Enabled && _ActiveTab != null)
				_ActiveTab.Tab.TabState = TabStateEnum.Selected;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			foreach (GalleryTab tab in _Tabs)
				if (tab.Initialized && !tab.Component.OkToTerminate())
					e.Cancel = true;
			if (e.Cancel)
				return;
			if (_ActiveTab != null)
				_ActiveTab.Component.SaveState();
			foreach (GalleryTab tab in _Tabs)
				if (tab.Initialized)
					tab.Component.Terminate();
		}
	}
}
