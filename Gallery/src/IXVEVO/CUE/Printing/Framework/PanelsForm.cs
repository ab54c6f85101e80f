using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Skin = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin;

using Panel = IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel;
using AssetType = IXVEVO.CUE.Gallery.PrintTab.AssetType;

namespace IXVEVO.CUE.Printing.Framework
{
	/// <summary>
	/// Holds the panels of the print framework. The form itself is never shown: the print tab
	/// moves its control area panel (the Images and Videos sub tabs, each with the buttons of its
	/// print apps) and its work area panel (the title of the print app and the panel the app
	/// fills) into the gallery's areas. It is also the tray the print apps work on: it passes
	/// the gallery's item tray on to them through IPrintFxTray.
	/// </summary>
	[ComVisible(false)]
	public class PanelsForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form, IPrintFxTray
	{
		private const string CLASSNAME = "PanelsForm";

		/// <summary>
		/// Space between the print app buttons of a sub tab.
		/// </summary>
		private const int BUTTON_GAP = 4;

		#region Designer Controls

		private Panel _PrintAppListPanel;
		private Panel _SubTabsPanel;
		private Tab _ImagesSubTab;
		private Tab _VideosSubTab;
		private Panel _ImagesSubTabPanel;
		private Panel _VideosSubTabPanel;
		private Panel _PrintWorkAreaPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _WorkAreaTitleLabel;
		private Panel _PlugInWorkAreaPanel;
		private System.Windows.Forms.ToolTip _ToolTip;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Private Data Members

		private ItemTray _PrintFxTray = null;
		private SubTabSelectedEventHandler _SubTabSelected = null;
		private PrintAppSelectedEventHandler _PrintAppSelected = null;
		/// <summary>
		/// Set while a sub tab is selected from code, so the selection is not reported.
		/// </summary>
		private bool _SelectingSubTab = false;

		#endregion

		#region IPrintFxTray events

		public event AssetRemovedEventHandler AssetRemoved;
		public event AssetAddedEventHandler AssetAdded;
		public event AssetSelectedEventHandler AssetSelected;
		public event AllAssetsRemovedEventHandler AllAssetsRemoved;
		public event ItemsChangedDatesEventHandler ItemsChangedDates;
		public event ItemsRenamedEventHandler ItemsRenamed;
		public event ItemsDeletedEventHandler ItemsDeleted;

		#endregion

		public PanelsForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Public Properties

		/// <summary>
		/// The control area panel: the sub tabs and the print app buttons.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel PrintAppListPanel
		{
			get { return _PrintAppListPanel; }
		}

		/// <summary>
		/// The work area panel: the title of the print app above the print app's panel.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel PrintWorkAreaPanel
		{
			get { return _PrintWorkAreaPanel; }
		}

		/// <summary>
		/// The panel a print app fills with its work area.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel PlugInWorkAreaPanel
		{
			get { return _PlugInWorkAreaPanel; }
		}

		/// <summary>
		/// The panel with the buttons of the print apps for images.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel ImagesSubTabPanel
		{
			get { return _ImagesSubTabPanel; }
		}

		/// <summary>
		/// The panel with the buttons of the print apps for videos.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel VideosSubTabPanel
		{
			get { return _VideosSubTabPanel; }
		}

		/// <summary>
		/// Whether the Videos sub tab is the one selected.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TabStateEnum VideosSubTabState
		{
			get { return _VideosSubTab.TabState; }
		}

		/// <summary>
		/// The title shown above the print app's panel.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string WorkAreaTitle
		{
			get { return _WorkAreaTitleLabel.Text; }
			set { _WorkAreaTitleLabel.Text = value; }
		}

		/// <summary>
		/// The gallery's item tray, passed on to the print apps.
		/// </summary>
		[Browsable(false), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ItemTray PrintFxTray
		{
			get { return _PrintFxTray; }
			set { _PrintFxTray = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Colours the panels from the skin and opens the sub tab of the kind of assets to print.
		/// </summary>
		public void InitializeSkinning(AssetType assetType)
		{
			Color white = Skin.GetColor("White");
			Color grey = Skin.GetColor("Grey1");
			Color text = Skin.GetColor("Grey2");

			_PrintAppListPanel.BackColor = white;
			_ImagesSubTabPanel.BackColor = white;
			_VideosSubTabPanel.BackColor = white;
			_PrintWorkAreaPanel.BackColor = white;
			_PlugInWorkAreaPanel.BackColor = white;
			_WorkAreaTitleLabel.BackColor = grey;
			_WorkAreaTitleLabel.ForeColor = text;

			SelectSubTab(assetType);
		}

		/// <summary>
		/// Makes the control area panel fill the gallery's control area and keeps the handler told
		/// when the user picks a sub tab.
		/// </summary>
		public void ActivateControlAreaPanel(Control controlArea, SubTabSelectedEventHandler subTabSelected)
		{
			_SubTabSelected = subTabSelected;

			_PrintAppListPanel.Size = controlArea.ClientSize;
			_PrintAppListPanel.Dock = DockStyle.Fill;

			// The panel's window is made now, on the thread of the gallery, so the print apps
			// loaded in the background are added to it on that thread.
			IntPtr handle = _PrintAppListPanel.Handle;
		}

		/// <summary>
		/// Makes the work area panel fill the gallery's work area.
		/// </summary>
		public void ActivateWorkAreaPanel(Control workArea)
		{
			_PrintWorkAreaPanel.Size = workArea.ClientSize;
			_PrintWorkAreaPanel.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Adds a button for each print app under the sub tab of its kind of assets, below the
		/// buttons already there. A button is named by the app's PrintAppID, which it passes to
		/// the handler when pressed.
		/// </summary>
		public void PopulatePrintButtons(PlugInCollection plugIns, PrintAppSelectedEventHandler printAppSelected)
		{
			_PrintAppSelected = printAppSelected;

			_PrintAppListPanel.SuspendLayout();
			for (int i = 0; i < plugIns.Count; i++)
			{
				PrintAppPluginData data = plugIns[i].PrintAppPluginData;

				if ((data.AssetType & AssetType.Images) == AssetType.Images)
				{
					AddPrintButton(_ImagesSubTabPanel, plugIns[i]);
				}
				if ((data.AssetType & AssetType.Videos) == AssetType.Videos)
				{
					AddPrintButton(_VideosSubTabPanel, plugIns[i]);
				}
			}
			_PrintAppListPanel.ResumeLayout();
		}

		/// <summary>
		/// Passes the events of the item tray on to the print apps.
		/// </summary>
		public void InitializeTrayEvents()
		{
			if (_PrintFxTray == null)
			{
				return;
			}

			_PrintFxTray.ItemAdded += new TrayBase.TrayItemHandler(PrintFxTray_ItemAdded);
			_PrintFxTray.ItemRemoved += new TrayBase.TrayItemHandler(PrintFxTray_ItemRemoved);
			_PrintFxTray.NewItemSelected += new TrayBase.TrayItemHandler(PrintFxTray_NewItemSelected);
			_PrintFxTray.AllItemsRemoved += new EventHandler(PrintFxTray_AllItemsRemoved);
			_PrintFxTray.ItemsDeleted += new EventHandler(PrintFxTray_ItemsDeleted);
		}

		/// <summary>
		/// Stops passing on the tray's events and takes away the print app buttons.
		/// </summary>
		public void CleanUpOnExit()
		{
			if (_PrintFxTray != null)
			{
				_PrintFxTray.ItemAdded -= new TrayBase.TrayItemHandler(PrintFxTray_ItemAdded);
				_PrintFxTray.ItemRemoved -= new TrayBase.TrayItemHandler(PrintFxTray_ItemRemoved);
				_PrintFxTray.NewItemSelected -= new TrayBase.TrayItemHandler(PrintFxTray_NewItemSelected);
				_PrintFxTray.AllItemsRemoved -= new EventHandler(PrintFxTray_AllItemsRemoved);
				_PrintFxTray.ItemsDeleted -= new EventHandler(PrintFxTray_ItemsDeleted);
			}

			ClearButtons(_ImagesSubTabPanel);
			ClearButtons(_VideosSubTabPanel);
		}

		#endregion

		#region IPrintFxTray Members

		public void SelectItem(AssetBase asset)
		{
			_PrintFxTray.SelectItem(asset);
		}

		public AssetBase GetCurrentItem()
		{
			return _PrintFxTray.CurrentItem();
		}

		public AssetList GetAssets()
		{
			return _PrintFxTray.AllItems();
		}

		#endregion

		#region Private Methods

		private void AddPrintButton(Panel subTabPanel, PlugIn plugIn)
		{
			PrintAppPluginData data = plugIn.PrintAppPluginData;
			ControlAreaRadioButton button = new ControlAreaRadioButton();

			button.Name = data.PrintAppID;
			button.Text = GetPlugInText(plugIn, data.NameStringID);
			button.Image = Skin.GetBitmapByID(data.PrintPlugInIconNormal);
			button.Size = new Size(159, 43);
			button.Location = new Point(BUTTON_GAP, BUTTON_GAP + subTabPanel.Controls.Count * (button.Height + BUTTON_GAP));
			button.TabIndex = subTabPanel.Controls.Count;
			button.Click += new EventHandler(PrintAppButton_Click);

			if (data.ToolTipID.Length > 0)
			{
				_ToolTip.SetToolTip(button, GetPlugInText(plugIn, data.ToolTipID));
			}

			subTabPanel.Controls.Add(button);
		}

		/// <summary>
		/// The text of an app comes from the app's own resources; an online service names itself;
		/// an app without resources (e.g. the launcher of a print program) is named in the print
		/// tab's resources; otherwise the resource id is shown.
		/// </summary>
		private static string GetPlugInText(PlugIn plugIn, string resourceID)
		{
			string text = null;

			if (plugIn.IDynamicResources != null)
			{
				text = plugIn.IDynamicResources.GetString(resourceID);
			}
			else if (plugIn.PrintAppPluginData.ServiceClassInfo != null)
			{
				text = plugIn.PrintAppPluginData.ServiceClassInfo.ServiceClassName;
			}
			else
			{
				text = ResourcesFactory.Resources.StringResourceManager.GetString(resourceID);
			}

			return (text == null) ? resourceID : text;
		}

		private void ClearButtons(Panel subTabPanel)
		{
			while (subTabPanel.Controls.Count > 0)
			{
				Control button = subTabPanel.Controls[0];
				button.Click -= new EventHandler(PrintAppButton_Click);
				subTabPanel.Controls.Remove(button);
				button.Dispose();
			}
		}

		/// <summary>
		/// Opens the sub tab of the asset type and shows its buttons, without reporting it.
		/// </summary>
		private void SelectSubTab(AssetType assetType)
		{
			_SelectingSubTab = true;
			try
			{
				bool videos = (assetType == AssetType.Videos);

				_ImagesSubTab.TabState = videos ? TabStateEnum.Normal : TabStateEnum.Selected;
				_VideosSubTab.TabState = videos ? TabStateEnum.Selected : TabStateEnum.Normal;
				_ImagesSubTabPanel.Visible = !videos;
				_VideosSubTabPanel.Visible = videos;
			}
			finally
			{
				_SelectingSubTab = false;
			}
		}

		#endregion

		#region Event Handlers

		private void PrintAppButton_Click(object sender, EventArgs e)
		{
			if (_PrintAppSelected != null)
			{
				_PrintAppSelected(((Control)sender).Name);
			}
		}

		private void SubTab_TabStateToggled(object sender, TabStateToggledEventArgs e)
		{
			// Only the user's selection of a sub tab is reported; unselecting the other tab and
			// selections made from code are not.
			if (_SelectingSubTab || e.newState != TabEventStateEnum.Selected)
			{
				return;
			}

			AssetType assetType = (sender == _VideosSubTab) ? AssetType.Videos : AssetType.Images;
			SelectSubTab(assetType);

			if (_SubTabSelected != null)
			{
				_SubTabSelected(assetType);
			}
		}

		/// <summary>
		/// Under Mono a modal dialog disables the gallery's window with these sub tabs, which mark
		/// themselves Disabled (Tab.OnEnabledChanged); enabled again, the sub tab shown is Selected again.
		/// </summary>
		private void SubTabsPanel_EnabledChanged(object sender, EventArgs e)
		{
			if (_SubTabsPanel.Enabled)
				SelectSubTab(_VideosSubTabPanel.Visible ? AssetType.Videos : AssetType.Images);
		}

		private void PrintFxTray_ItemAdded(object sender, TrayBase.TrayEventArgs e)
		{
			if (AssetAdded != null)
			{
				AssetAdded(this, new AssetAddedEventArgs(e.Asset, IndexOf(e.Asset)));
			}
		}

		private void PrintFxTray_ItemRemoved(object sender, TrayBase.TrayEventArgs e)
		{
			if (AssetRemoved != null)
			{
				AssetRemoved(this, new AssetRemovedEventArgs(e.Asset, IndexOf(e.Asset)));
			}
		}

		private void PrintFxTray_NewItemSelected(object sender, TrayBase.TrayEventArgs e)
		{
			// The tray reports a null asset when the selected item is taken away; that selects
			// nothing.
			if (e.Asset != null && AssetSelected != null)
			{
				AssetSelected(this, new AssetSelectedEventArgs(e.Asset, IndexOf(e.Asset)));
			}
		}

		private void PrintFxTray_AllItemsRemoved(object sender, EventArgs e)
		{
			if (AllAssetsRemoved != null)
			{
				AllAssetsRemoved(this, e);
			}
		}

		private void PrintFxTray_ItemsDeleted(object sender, EventArgs e)
		{
			if (ItemsDeleted != null)
			{
				ItemsDeleted(this, e);
			}
		}

		/// <summary>
		/// The position of the asset in the tray, -1 when it is not there (any more).
		/// </summary>
		private int IndexOf(AssetBase asset)
		{
			AssetList assets = _PrintFxTray.AllItems();
			if (assets != null)
			{
				for (int i = 0; i < assets.Count; i++)
				{
					if (assets[i] == asset)
					{
						return i;
					}
				}
			}
			return -1;
		}

		#endregion

		#region Protected Member Overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PanelsForm));
			this._PrintAppListPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._SubTabsPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._ImagesSubTab = new IXVEVO.CUE.Windows.Controls.OneVoice.Tab();
			this._VideosSubTab = new IXVEVO.CUE.Windows.Controls.OneVoice.Tab();
			this._ImagesSubTabPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._VideosSubTabPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._PrintWorkAreaPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._WorkAreaTitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PlugInWorkAreaPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this._PrintAppListPanel.SuspendLayout();
			this._SubTabsPanel.SuspendLayout();
			this._PrintWorkAreaPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _PrintAppListPanel
			// 
			this._PrintAppListPanel.Controls.Add(this._ImagesSubTabPanel);
			this._PrintAppListPanel.Controls.Add(this._VideosSubTabPanel);
			this._PrintAppListPanel.Controls.Add(this._SubTabsPanel);
			this._PrintAppListPanel.Font = ((System.Drawing.Font)(resources.GetObject("_PrintAppListPanel.Font")));
			this._PrintAppListPanel.Location = ((System.Drawing.Point)(resources.GetObject("_PrintAppListPanel.Location")));
			this._PrintAppListPanel.Name = "_PrintAppListPanel";
			this._PrintAppListPanel.Size = ((System.Drawing.Size)(resources.GetObject("_PrintAppListPanel.Size")));
			this._PrintAppListPanel.TabIndex = 0;
			// 
			// _SubTabsPanel
			// 
			this._SubTabsPanel.Controls.Add(this._ImagesSubTab);
			this._SubTabsPanel.Controls.Add(this._VideosSubTab);
			this._SubTabsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._SubTabsPanel.Font = ((System.Drawing.Font)(resources.GetObject("_SubTabsPanel.Font")));
			this._SubTabsPanel.Location = ((System.Drawing.Point)(resources.GetObject("_SubTabsPanel.Location")));
			this._SubTabsPanel.Name = "_SubTabsPanel";
			this._SubTabsPanel.Size = ((System.Drawing.Size)(resources.GetObject("_SubTabsPanel.Size")));
			this._SubTabsPanel.TabIndex = 0;
			this._SubTabsPanel.EnabledChanged += new System.EventHandler(this.SubTabsPanel_EnabledChanged);
			// 
			// _ImagesSubTab
			// 
			this._ImagesSubTab.Font = ((System.Drawing.Font)(resources.GetObject("_ImagesSubTab.Font")));
			this._ImagesSubTab.Location = ((System.Drawing.Point)(resources.GetObject("_ImagesSubTab.Location")));
			this._ImagesSubTab.Name = "_ImagesSubTab";
			this._ImagesSubTab.Size = ((System.Drawing.Size)(resources.GetObject("_ImagesSubTab.Size")));
			this._ImagesSubTab.TabButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.TabButtonStyleEnum.NestedTab;
			this._ImagesSubTab.TabIndex = 0;
			this._ImagesSubTab.Text = resources.GetString("_ImagesSubTab.Text");
			this._ImagesSubTab.TabStateToggled += new IXVEVO.CUE.Windows.Controls.OneVoice.TabStateToggledEventHandler(this.SubTab_TabStateToggled);
			// 
			// _VideosSubTab
			// 
			this._VideosSubTab.Font = ((System.Drawing.Font)(resources.GetObject("_VideosSubTab.Font")));
			this._VideosSubTab.Location = ((System.Drawing.Point)(resources.GetObject("_VideosSubTab.Location")));
			this._VideosSubTab.Name = "_VideosSubTab";
			this._VideosSubTab.Size = ((System.Drawing.Size)(resources.GetObject("_VideosSubTab.Size")));
			this._VideosSubTab.TabButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.TabButtonStyleEnum.NestedTab;
			this._VideosSubTab.TabIndex = 1;
			this._VideosSubTab.Text = resources.GetString("_VideosSubTab.Text");
			this._VideosSubTab.TabStateToggled += new IXVEVO.CUE.Windows.Controls.OneVoice.TabStateToggledEventHandler(this.SubTab_TabStateToggled);
			// 
			// _ImagesSubTabPanel
			// 
			this._ImagesSubTabPanel.AutoScroll = true;
			this._ImagesSubTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._ImagesSubTabPanel.Font = ((System.Drawing.Font)(resources.GetObject("_ImagesSubTabPanel.Font")));
			this._ImagesSubTabPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ImagesSubTabPanel.Location")));
			this._ImagesSubTabPanel.Name = "_ImagesSubTabPanel";
			this._ImagesSubTabPanel.Size = ((System.Drawing.Size)(resources.GetObject("_ImagesSubTabPanel.Size")));
			this._ImagesSubTabPanel.TabIndex = 1;
			// 
			// _VideosSubTabPanel
			// 
			this._VideosSubTabPanel.AutoScroll = true;
			this._VideosSubTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._VideosSubTabPanel.Font = ((System.Drawing.Font)(resources.GetObject("_VideosSubTabPanel.Font")));
			this._VideosSubTabPanel.Location = ((System.Drawing.Point)(resources.GetObject("_VideosSubTabPanel.Location")));
			this._VideosSubTabPanel.Name = "_VideosSubTabPanel";
			this._VideosSubTabPanel.Size = ((System.Drawing.Size)(resources.GetObject("_VideosSubTabPanel.Size")));
			this._VideosSubTabPanel.TabIndex = 2;
			this._VideosSubTabPanel.Visible = false;
			// 
			// _PrintWorkAreaPanel
			// 
			this._PrintWorkAreaPanel.Controls.Add(this._PlugInWorkAreaPanel);
			this._PrintWorkAreaPanel.Controls.Add(this._WorkAreaTitleLabel);
			this._PrintWorkAreaPanel.Font = ((System.Drawing.Font)(resources.GetObject("_PrintWorkAreaPanel.Font")));
			this._PrintWorkAreaPanel.Location = ((System.Drawing.Point)(resources.GetObject("_PrintWorkAreaPanel.Location")));
			this._PrintWorkAreaPanel.Name = "_PrintWorkAreaPanel";
			this._PrintWorkAreaPanel.Size = ((System.Drawing.Size)(resources.GetObject("_PrintWorkAreaPanel.Size")));
			this._PrintWorkAreaPanel.TabIndex = 1;
			// 
			// _WorkAreaTitleLabel
			// 
			this._WorkAreaTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this._WorkAreaTitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_WorkAreaTitleLabel.Font")));
			this._WorkAreaTitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_WorkAreaTitleLabel.Location")));
			this._WorkAreaTitleLabel.Name = "_WorkAreaTitleLabel";
			this._WorkAreaTitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_WorkAreaTitleLabel.Size")));
			this._WorkAreaTitleLabel.TabIndex = 0;
			this._WorkAreaTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _PlugInWorkAreaPanel
			// 
			this._PlugInWorkAreaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._PlugInWorkAreaPanel.Font = ((System.Drawing.Font)(resources.GetObject("_PlugInWorkAreaPanel.Font")));
			this._PlugInWorkAreaPanel.Location = ((System.Drawing.Point)(resources.GetObject("_PlugInWorkAreaPanel.Location")));
			this._PlugInWorkAreaPanel.Name = "_PlugInWorkAreaPanel";
			this._PlugInWorkAreaPanel.Size = ((System.Drawing.Size)(resources.GetObject("_PlugInWorkAreaPanel.Size")));
			this._PlugInWorkAreaPanel.TabIndex = 1;
			// 
			// PanelsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._PrintWorkAreaPanel);
			this.Controls.Add(this._PrintAppListPanel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Name = "PanelsForm";
			this.ShowInTaskbar = false;
			this.Text = resources.GetString("$this.Text");
			this._PrintAppListPanel.ResumeLayout(false);
			this._SubTabsPanel.ResumeLayout(false);
			this._PrintWorkAreaPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
