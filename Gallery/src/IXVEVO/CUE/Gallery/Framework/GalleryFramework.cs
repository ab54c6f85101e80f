using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.FrameworkResources;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.Framework
{
	/// <summary>
	/// The gallery's main window: title bar, tab strip, control area and work area divided by a
	/// splitter, and the status bar. The tabs are gallery components driven through
	/// IGalleryComponent2; this window is the IGalleryFramework2 they talk back to.
	/// </summary>
	public partial class GalleryFramework : Form, IGalleryFramework2
	{
		private string[] _CommandLineArgs;
		private MainMenu _MainMenu;
		private MenuItem _ToolsMenu;
		private StatusBar _StatusBar;
		private TabHeader _TabStrip;
		private Panel _ControlArea;
		private Splitter _MainSplitter;
		private Panel _WorkArea;
		private FileSystemWatcher _LaterStarts;

		public GalleryFramework() : this(new string[0]) { }

		public GalleryFramework(string[] args)
		{
			_CommandLineArgs = args;
			InitializeComponent();
			SetTitleBar(null);
			CreateTabs();
		}

		private void InitializeComponent()
		{
			_StatusBar = new StatusBar();
			_TabStrip = new TabHeader();
			_ControlArea = new Panel();
			_MainSplitter = new Splitter();
			_WorkArea = new Panel();
			SuspendLayout();

			_TabStrip.Name = "_TabStrip";
			_TabStrip.Dock = DockStyle.Top;
			_TabStrip.Height = 26;

			_ControlArea.Name = "_ControlArea";
			_ControlArea.Dock = DockStyle.Left;
			_ControlArea.Width = 240;

			_MainSplitter.Name = "_MainSplitter";
			_MainSplitter.Dock = DockStyle.Left;
			_MainSplitter.MinSize = 150;
			_MainSplitter.MinExtra = 300;

			_WorkArea.Name = "_WorkArea";
			_WorkArea.Dock = DockStyle.Fill;

			_StatusBar.Name = "_StatusBar";

			_MainMenu = new MainMenu();
			_ToolsMenu = _MainMenu.MenuItems.Add("&Tools");
			_ToolsMenu.MenuItems.Add(FrameworkResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreferencesButtonTooltip), new EventHandler(OnPreferencesClick));
			MenuItem help = _MainMenu.MenuItems.Add("&Help");
			help.MenuItems.Add("&About", new EventHandler(OnAboutClick));
			Menu = _MainMenu;

			// Docking is laid out from the last control added to the first.
			Controls.Add(_WorkArea);
			Controls.Add(_MainSplitter);
			Controls.Add(_ControlArea);
			Controls.Add(_TabStrip);
			Controls.Add(_StatusBar);
			// The window takes its colours and icon from the skin.
			Color back, fore;
			Skin.GetApplicationColors(out back, out fore);
			BackColor = back;
			ForeColor = fore;
			Icon = Skin.GetIconByID(OVBitmaps.Common_IZShrekIcon);
			Name = "GalleryFramework";
			ClientSize = new Size(1028, 770);
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}

		/// <summary>The gallery's name as the resources give it.</summary>
		public static string GalleryTitle
		{
			get { return FrameworkResourcesFactory.Resources.StringResourceManager.GetString(Resources.TitleBar); }
		}

		public string[] CommandLineArgs { get { return _CommandLineArgs; } }

		public Control ControlArea { get { return _ControlArea; } }

		public Control WorkArea { get { return _WorkArea; } }

		// The preference pages of the image vault and of My Documents.
		private void OnPreferencesClick(object sender, EventArgs e)
		{
			using (PreferencesDialog preferences = new PreferencesDialog(new IXVEVO.CUE.Gallery.ImageVault.DigitalNegativePreferences(), new IXVEVO.CUE.Gallery.MyDocsTab.Preferences.PreferencesForm()))
				preferences.ShowDialog(this);
		}

		// While the window is up, a later start's command line (Program.Main) is taken and its tab brought forward.
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			_LaterStarts = new FileSystemWatcher(Path.GetDirectoryName(Program.LaterStartArguments), Path.GetFileName(Program.LaterStartArguments));
			_LaterStarts.SynchronizingObject = this;
			_LaterStarts.Created += new FileSystemEventHandler(OnLaterStart);
			_LaterStarts.Changed += new FileSystemEventHandler(OnLaterStart);
			_LaterStarts.EnableRaisingEvents = true;
			Disposed += delegate { _LaterStarts.Dispose(); };
		}

		private void OnLaterStart(object sender, FileSystemEventArgs e)
		{
			string[] args = File.Exists(e.FullPath) ? File.ReadAllLines(e.FullPath) : new string[0];
			if (args.Length == 0)
				return;
			File.Delete(e.FullPath);
			SwitchToTab(args, null);
		}

		private void OnAboutClick(object sender, EventArgs e)
		{
			LaunchAboutBox();
		}

		#region IGalleryFramework
		public void SetTitleBar(string title)
		{
			Text = (title == null || title.Length == 0) ? GalleryTitle : GalleryTitle + " - " + title;
		}

		public StatusBar GalleryStatusBar()
		{
			return _StatusBar;
		}

		public void LaunchAboutBox()
		{
			MessageDialog.Show(this, GalleryTitle + "\n" + Assembly.GetExecutingAssembly().GetName().Version, GalleryTitle);
		}

		public IntPtr GetMainWindowHandle()
		{
			return Handle;
		}
		#endregion

		#region IGalleryFramework2
		public bool MainSplitterEnabled
		{
			get { return _MainSplitter.Enabled; }
			set { _MainSplitter.Enabled = value; }
		}

		public int MainSplitterMinSize
		{
			get { return _MainSplitter.MinSize; }
			set { _MainSplitter.MinSize = value; }
		}

		public int MainSplitterMinExtra
		{
			get { return _MainSplitter.MinExtra; }
			set { _MainSplitter.MinExtra = value; }
		}

		public Point MainSplitterLocation
		{
			get { return _MainSplitter.Location; }
			// The splitter sits right of the control area, so moving it sizes that area.
			set { _ControlArea.Width = value.X - _ControlArea.Left; }
		}

		public bool IsTabAvailable(string wellKnownTabName)
		{
			return _TabNames.Contains(wellKnownTabName);
		}

		/// <summary>
		/// Takes "/activate tab [/param text]" (or the "-" forms) and brings that tab forward,
		/// handing it the text after /param.
		/// </summary>
		public bool SwitchToTab(string[] commandLineArgs, string[] returnCommandLineArgs)
		{
			string tab = null;
			string param = null;
			for (int i = 0; commandLineArgs != null && i < commandLineArgs.Length - 1; i++)
			{
				string arg = commandLineArgs[i].ToLower();
				if (arg == FrameworkArguments.Activate || arg == FrameworkArguments.ActivateAlternate)
					tab = commandLineArgs[++i];
				else if (arg == FrameworkArguments.Param || arg == FrameworkArguments.ParamAlternate)
				{
					param = string.Join(" ", commandLineArgs, i + 1, commandLineArgs.Length - i - 1);
					break;
				}
			}
			if (tab == null || !IsTabAvailable(tab))
				return false;
			bool activated = false;
			ActivateTab(tab, param, ref activated);
			return activated;
		}
		#endregion

		private readonly System.Collections.ArrayList _TabNames = new System.Collections.ArrayList();

		partial void CreateTabs();

		partial void ActivateTab(string wellKnownTabName, string arguments, ref bool activated);
	}
}
