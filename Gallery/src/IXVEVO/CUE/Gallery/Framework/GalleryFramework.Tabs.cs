using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.FrameworkResources;
using IXVEVO.CUE.Gallery.Interfaces;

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
			public Button Button;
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
			tab.Button = new Button();
			tab.Button.Text = FrameworkResourcesFactory.Resources.StringResourceManager.GetString(titleKey);
			tab.Button.Dock = DockStyle.Left;
			tab.Button.Width = 120;
			tab.Button.Click += delegate { ActivateTab(tab, null); };
			_TabStrip.Controls.Add(tab.Button);
			tab.Button.BringToFront();
			_Tabs.Add(tab);
			_TabNames.Add(wellKnownTabName);
			component.SetTray(_Tray);
		}

		partial void CreateTabs()
		{
			CreateTray();
			AddFilesToTray(_CommandLineArgs);
		}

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

		private bool ActivateTab(GalleryTab tab, string arguments)
		{
			if (_ActiveTab == tab && arguments == null)
				return true;
			if (_ActiveTab != null)
			{
				if (!_ActiveTab.Component.OkToDeactivate())
					return false;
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
			tab.Component.Activate(this, _ControlArea, _WorkArea, arguments);
			return true;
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
