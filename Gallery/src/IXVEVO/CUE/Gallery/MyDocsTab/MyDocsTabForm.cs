using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.Remoting;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Drawing.Printing;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using Control = System.Windows.Forms.Control;
using StatusBar = System.Windows.Forms.StatusBar;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Printing.Apps.DocumentPrint;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources;
using IXVEVO.CUE.Gallery.Utilities;
using LEAD.Drawing.Imaging;
using Codecs = LEAD.Drawing.Imaging.Codecs;
using LTANNLib;
using Tapas = IXVEVO.CUE.Utilities.InteropServices.Tapas;
using TapasCode = IXVEVO.CUE.Utilities.InteropServices.TapasCode;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// Summary description for MyDocsTabForm.
	/// </summary>
	public class MyDocsTabForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form, IHelp, IGalleryComponent2
	{
		#region constants
		private const int DropShadowHeight = 3;
		#endregion
		#region Enums
		public enum FileLabel
		{
			Name,
			Date,
			NoLabel
		}

		/// <summary>
		/// Labelling the view modes for my documents
		/// </summary>
		private enum DocViewerMode
		{
			Thumbnail,
			Annotation
		}

		#endregion
		#region Class Members

		private DocViewerMode _Mode;
		private MyDocsResources.Resources _MyDocsRes;
		private ItemTray _tray = null;
		private String _FullScanFolder = null;
		private String _ContextMenuViewFile = null;
		private bool BrowseDirCalled = false;
		private bool OpenScanFolder = false;

		//Theming
		private Color _BackgroundColor		= SystemColors.Control;
		private Color _ShadowColor			= SystemColors.ControlDark;
		private Color _HighlightColor		= SystemColors.ControlLightLight;

		private DirectoryTreeView _directoryTree;
		private OpenDocControlPanel _openDocControlPanel;
		private TreeViewEventHandler _directoryTreeOnAfterSelectHandler;
		private NodeLabelEditEventHandler _directoryTreeOnBeforeLabelEditHandler;
		private NodeLabelEditEventHandler _directoryTreeOnAfterLabelEditHandler;
		private Point _MainSplitterLocation;
		private IGalleryFramework _Framework;
		private IGalleryFramework2 _Framework2;
		#endregion
		#region Form/Control Members

		private ThumbView thumbView1;
		private OpenDocView openDocView1;
		private Control _parentControlArea;
		private Control _parentWorkArea;
		private StatusBar _ParentStatusBar;
		
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _myDocControlPanel;
		private OVContextMenu _TextContextMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextViewPageMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextMenuSeparator1;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextDeleteMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextRenameMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextMenuSeparator2;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextPropertiesMenu;  
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextMenuSeparator3;
		
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextShowLabelsMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextFileNameMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextFileDateMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TextNoLabelMenu;

		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _MyDocsHelpMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _TroubleshootHelpMenu;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem _AboutMenu;

		private OVContextMenu _HelpContextMenu;

		private string _Args = null;

		private StatusBarPanel _StatusBarFileNamePanel = null;
		private StatusBarPanel _StatusBarSelectedPanel = null;

		public IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ControlArea;
		public IXVEVO.CUE.Windows.Controls.LimitedL10N.Splitter _MainSplitter;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _WorkArea;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _WorkareaHeader;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _myDocControlPanelLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _myDocControlPanelHeader;
		private System.Windows.Forms.Panel _ControlPanel;
		private ToolbarButton _PrintButton;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _WorkAreaPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _WorkAreaPanel2;
		private ToolbarButton _ViewPageButton;
		private ToolbarButton _ViewThumbnailButton;
		private OVContextMenu _EmailContextMenu;
		private System.Windows.Forms.MenuItem _EmailOriginalMenu;
		private System.Windows.Forms.MenuItem _EmailPDFMenu;
		private ToolbarButton _MenuScanButton;
		private ToolbarButton _MenuOCRButton;
		private ToolbarButton _MenuEmailButton;
		private ToolbarButton _MenuFaxButton;
		private ToolbarButton _MenuProgramsButton;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ViewButtonsPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ScanButtonsPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _SendButtonsPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _PrintButtonsPanel;
		private System.Windows.Forms.ToolTip _BaseToolTip;
		private System.ComponentModel.IContainer components;

		#endregion

		#region My Documents Members
		MyDocsPrefsData         myDocsPrefs = null;				// Global holder for My Documents Preferences
		#endregion
			
		#region Serialization Members
		[Serializable()]
		public class MyDocumentsState : ICloneable
		{
			public string                   _CurrentFolder;             // New current folder
			public string                   _StartupFolder;			    // The Startup Folder for the next Initialize Call
			public FileLabel                _LabelState;

			public MyDocumentsState()
			{
				_CurrentFolder = "";
				_StartupFolder = "";
				_LabelState = MyDocsTabForm.FileLabel.Name;
			}

			public object Clone()
			{
				return this.MemberwiseClone();
			}
			public override string ToString()
			{
				StringBuilder Text = new StringBuilder();
				Text.Append("My Documents State: ");
				Text.Append("\tCurrentFolder: " + _CurrentFolder);
				Text.Append("\tStartupFolder: " + _StartupFolder);
				Text.Append("\tLabelState: " + _LabelState);
				return Text.ToString();
			}	// ToString
		}	// class MyDocsState
		public MyDocumentsState _MyDocumentsState;        // the menu data structure
		#endregion	// Serialization Members

		#region Class Implementation

		#region Construction and Finalization
		public MyDocsTabForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();		
			_MyDocsRes = MyDocsResources.ResourcesFactory.Resources;
			myDocsPrefs = MyDocsPrefsDataFactory.MyDocsPrefsData;

			ResourceManager resources = new ResourceManager(typeof(MyDocsTabForm));

			_TextMenuSeparator1 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			_TextMenuSeparator1.Text = resources.GetString("_TextMenuSeparator2.Text");
			this._TextContextMenu.MenuItems.AddRange(new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem[] {
			                                                                                            	this._TextViewPageMenu, 
			                                                                                            	this._TextMenuSeparator1, 
			                                                                                            	this._TextDeleteMenu, 
			                                                                                            	this._TextRenameMenu,
			                                                                                            	this._TextMenuSeparator2,
			                                                                                            	this._TextShowLabelsMenu,
			                                                                                            	this._TextMenuSeparator3,
			                                                                                            	this._TextPropertiesMenu});

			_PrintButton.Click += new System.EventHandler(this._PrintButton_Click);
			InitializeComponent2();

		}

		// A cleanup function
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose(disposing);

		}
		#endregion	// Construction and Finalization

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsTabForm));
			this._myDocControlPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._ControlPanel = new System.Windows.Forms.Panel();
			this._myDocControlPanelHeader = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._myDocControlPanelLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._TextContextMenu = new IXVEVO.CUE.Windows.Controls.OneVoice.OVContextMenu();
			this._TextViewPageMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextDeleteMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextRenameMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextMenuSeparator2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextShowLabelsMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextFileNameMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextFileDateMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextNoLabelMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextMenuSeparator3 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TextPropertiesMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._HelpContextMenu = new IXVEVO.CUE.Windows.Controls.OneVoice.OVContextMenu();
			this._MyDocsHelpMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._TroubleshootHelpMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._AboutMenu = new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem();
			this._ControlArea = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._MainSplitter = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Splitter();
			this._WorkArea = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._WorkareaHeader = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._ViewButtonsPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._ViewPageButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._ViewThumbnailButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._PrintButtonsPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._PrintButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._SendButtonsPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._MenuProgramsButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._MenuFaxButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._MenuEmailButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._EmailContextMenu = new IXVEVO.CUE.Windows.Controls.OneVoice.OVContextMenu();
			this._EmailOriginalMenu = new System.Windows.Forms.MenuItem();
			this._EmailPDFMenu = new System.Windows.Forms.MenuItem();
			this._ScanButtonsPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._MenuOCRButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._MenuScanButton = new IXVEVO.CUE.Windows.Controls.OneVoice.ToolbarButton();
			this._WorkAreaPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._WorkAreaPanel2 = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._BaseToolTip = new System.Windows.Forms.ToolTip(this.components);
			this._myDocControlPanel.SuspendLayout();
			this._myDocControlPanelHeader.SuspendLayout();
			this._ControlArea.SuspendLayout();
			this._WorkArea.SuspendLayout();
			this._WorkareaHeader.SuspendLayout();
			this._ViewButtonsPanel.SuspendLayout();
			this._PrintButtonsPanel.SuspendLayout();
			this._SendButtonsPanel.SuspendLayout();
			this._ScanButtonsPanel.SuspendLayout();
			this._WorkAreaPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _myDocControlPanel
			// 
			this._myDocControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			                                                                       | System.Windows.Forms.AnchorStyles.Left)
			                                                                      | System.Windows.Forms.AnchorStyles.Right));
			this._myDocControlPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._myDocControlPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._myDocControlPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                             	this._ControlPanel, 
			                                                                             	this._myDocControlPanelHeader});
			this._myDocControlPanel.Font = ((System.Drawing.Font)(resources.GetObject("_myDocControlPanel.Font")));
			this._myDocControlPanel.Location = ((System.Drawing.Point)(resources.GetObject("_myDocControlPanel.Location")));
			this._myDocControlPanel.Name = "_myDocControlPanel";
			this._myDocControlPanel.Size = ((System.Drawing.Size)(resources.GetObject("_myDocControlPanel.Size")));
			this._myDocControlPanel.TabIndex = 5;
			this._BaseToolTip.SetToolTip(this._myDocControlPanel, resources.GetString("_myDocControlPanel.ToolTip"));
			// 
			// _ControlPanel
			// 
			this._ControlPanel.AccessibleDescription = resources.GetString("_ControlPanel.AccessibleDescription");
			this._ControlPanel.AccessibleName = resources.GetString("_ControlPanel.AccessibleName");
			this._ControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ControlPanel.Anchor")));
			this._ControlPanel.AutoScroll = ((bool)(resources.GetObject("_ControlPanel.AutoScroll")));
			this._ControlPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_ControlPanel.AutoScrollMargin")));
			this._ControlPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_ControlPanel.AutoScrollMinSize")));
			this._ControlPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_ControlPanel.BackgroundImage")));
			this._ControlPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ControlPanel.Dock")));
			this._ControlPanel.Enabled = ((bool)(resources.GetObject("_ControlPanel.Enabled")));
			this._ControlPanel.Font = ((System.Drawing.Font)(resources.GetObject("_ControlPanel.Font")));
			this._ControlPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ControlPanel.ImeMode")));
			this._ControlPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ControlPanel.Location")));
			this._ControlPanel.Name = "_ControlPanel";
			this._ControlPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ControlPanel.RightToLeft")));
			this._ControlPanel.Size = ((System.Drawing.Size)(resources.GetObject("_ControlPanel.Size")));
			this._ControlPanel.TabIndex = ((int)(resources.GetObject("_ControlPanel.TabIndex")));
			this._ControlPanel.Text = resources.GetString("_ControlPanel.Text");
			this._BaseToolTip.SetToolTip(this._ControlPanel, resources.GetString("_ControlPanel.ToolTip"));
			this._ControlPanel.Visible = ((bool)(resources.GetObject("_ControlPanel.Visible")));
			// 
			// _myDocControlPanelHeader
			// 
			this._myDocControlPanelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
			                                                                             | System.Windows.Forms.AnchorStyles.Top)));
			this._myDocControlPanelHeader.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._myDocControlPanelHeader.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._myDocControlPanelHeader.BackColor = System.Drawing.Color.Transparent;
			this._myDocControlPanelHeader.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                                   	this._myDocControlPanelLabel});
			this._myDocControlPanelHeader.Font = ((System.Drawing.Font)(resources.GetObject("_myDocControlPanelHeader.Font")));
			this._myDocControlPanelHeader.Location = ((System.Drawing.Point)(resources.GetObject("_myDocControlPanelHeader.Location")));
			this._myDocControlPanelHeader.Name = "_myDocControlPanelHeader";
			this._myDocControlPanelHeader.Size = ((System.Drawing.Size)(resources.GetObject("_myDocControlPanelHeader.Size")));
			this._myDocControlPanelHeader.TabIndex = 1;
			this._BaseToolTip.SetToolTip(this._myDocControlPanelHeader, resources.GetString("_myDocControlPanelHeader.ToolTip"));
			// 
			// _myDocControlPanelLabel
			// 
			this._myDocControlPanelLabel.Font = ((System.Drawing.Font)(resources.GetObject("_myDocControlPanelLabel.Font")));
			this._myDocControlPanelLabel.Image = ((System.Drawing.Image)(resources.GetObject("_myDocControlPanelLabel.Image")));
			this._myDocControlPanelLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_myDocControlPanelLabel.ImeMode")));
			this._myDocControlPanelLabel.Location = ((System.Drawing.Point)(resources.GetObject("_myDocControlPanelLabel.Location")));
			this._myDocControlPanelLabel.Name = "_myDocControlPanelLabel";
			this._myDocControlPanelLabel.Size = ((System.Drawing.Size)(resources.GetObject("_myDocControlPanelLabel.Size")));
			this._myDocControlPanelLabel.TabIndex = 0;
			this._myDocControlPanelLabel.Text = resources.GetString("_myDocControlPanelLabel.Text");
			this._BaseToolTip.SetToolTip(this._myDocControlPanelLabel, resources.GetString("_myDocControlPanelLabel.ToolTip"));
			// 
			// _TextContextMenu
			// 
			this._TextContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_TextContextMenu.RightToLeft")));
			this._TextContextMenu.Popup += new System.EventHandler(this.OnContextMenuPopup);
			// 
			// _TextViewPageMenu
			// 
			this._TextViewPageMenu.Index = -1;
			this._TextViewPageMenu.Text = resources.GetString("_TextViewPageMenu.Text");
			this._TextViewPageMenu.Click += new System.EventHandler(this.OnViewPageMenuClick);
			// 
			// _TextDeleteMenu
			// 
			this._TextDeleteMenu.Index = -1;
			this._TextDeleteMenu.Text = resources.GetString("_TextDeleteMenu.Text");
			this._TextDeleteMenu.Click += new System.EventHandler(this.OnDeleteMenuClick);
			// 
			// _TextRenameMenu
			// 
			this._TextRenameMenu.Index = -1;
			this._TextRenameMenu.Text = resources.GetString("_TextRenameMenu.Text");
			this._TextRenameMenu.Click += new System.EventHandler(this.OnRenameMenuClick);
			// 
			// _TextMenuSeparator2
			// 
			this._TextMenuSeparator2.Index = -1;
			this._TextMenuSeparator2.Text = resources.GetString("_TextMenuSeparator2.Text");
			// 
			// _TextShowLabelsMenu
			// 
			this._TextShowLabelsMenu.Index = -1;
			this._TextShowLabelsMenu.MenuItems.AddRange(new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem[] {
			                                                                                               	this._TextFileNameMenu, 
			                                                                                               	this._TextFileDateMenu, 
			                                                                                               	this._TextNoLabelMenu});
			this._TextShowLabelsMenu.Text = resources.GetString("_TextShowLabelsMenu.Text");
			// 
			// _TextFileNameMenu
			// 
			this._TextFileNameMenu.Index = 0;
			this._TextFileNameMenu.Text = resources.GetString("_TextFileNameMenu.Text");
			this._TextFileNameMenu.Click += new System.EventHandler(this.OnShowFileNameClick);
			// 
			// _TextFileDateMenu
			// 
			this._TextFileDateMenu.Index = 1;
			this._TextFileDateMenu.Text = resources.GetString("_TextFileDateMenu.Text");
			this._TextFileDateMenu.Click += new System.EventHandler(this.OnShowFileDateClick);
			// 
			// _TextNoLabelMenu
			// 
			this._TextNoLabelMenu.Index = 2;
			this._TextNoLabelMenu.Text = resources.GetString("_TextNoLabelMenu.Text");
			this._TextNoLabelMenu.Click += new System.EventHandler(this.OnShowNoLabelClick);
			// 
			// _TextMenuSeparator3
			// 
			this._TextMenuSeparator3.Index = -1;
			this._TextMenuSeparator3.Text = resources.GetString("_TextMenuSeparator3.Text");
			// 
			// _TextPropertiesMenu
			// 
			this._TextPropertiesMenu.Index = -1;
			this._TextPropertiesMenu.Text = resources.GetString("_TextPropertiesMenu.Text");
			this._TextPropertiesMenu.Click += new System.EventHandler(this.OnPropertiesMenuClick);
			// 
			// _HelpContextMenu
			// 
			this._HelpContextMenu.MenuItems.AddRange(new IXVEVO.CUE.Windows.Controls.LimitedL10N.MenuItem[] {
			                                                                                             	this._MyDocsHelpMenu, 
			                                                                                             	this._TroubleshootHelpMenu, 
			                                                                                             	this._AboutMenu});
			this._HelpContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_HelpContextMenu.RightToLeft")));
			// 
			// _MyDocsHelpMenu
			// 
			this._MyDocsHelpMenu.Index = 0;
			this._MyDocsHelpMenu.Text = resources.GetString("_MyDocsHelpMenu.Text");
			this._MyDocsHelpMenu.Click += new System.EventHandler(this.OnDocumentsHelpMenuClick);
			// 
			// _TroubleshootHelpMenu
			// 
			this._TroubleshootHelpMenu.Index = 1;
			this._TroubleshootHelpMenu.Text = resources.GetString("_TroubleshootHelpMenu.Text");
			this._TroubleshootHelpMenu.Click += new System.EventHandler(this.OnTroubleshootHelpMenuClick);
			// 
			// _AboutMenu
			// 
			this._AboutMenu.Index = 2;
			this._AboutMenu.Text = resources.GetString("_AboutMenu.Text");
			this._AboutMenu.Click += new System.EventHandler(this.AboutMenuClick);
			// 
			// _ControlArea
			// 
			this._ControlArea.AutoScrollMargin = new System.Drawing.Size(5, 5);
			this._ControlArea.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ControlArea.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this._ControlArea.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                       	this._myDocControlPanel});
			this._ControlArea.Dock = System.Windows.Forms.DockStyle.Left;
			this._ControlArea.Font = ((System.Drawing.Font)(resources.GetObject("_ControlArea.Font")));
			this._ControlArea.Location = ((System.Drawing.Point)(resources.GetObject("_ControlArea.Location")));
			this._ControlArea.Name = "_ControlArea";
			this._ControlArea.Size = ((System.Drawing.Size)(resources.GetObject("_ControlArea.Size")));
			this._ControlArea.TabIndex = 0;
			this._BaseToolTip.SetToolTip(this._ControlArea, resources.GetString("_ControlArea.ToolTip"));
			// 
			// _MainSplitter
			// 
			this._MainSplitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_MainSplitter.ImeMode")));
			this._MainSplitter.Location = ((System.Drawing.Point)(resources.GetObject("_MainSplitter.Location")));
			this._MainSplitter.MinExtra = ((int)(resources.GetObject("_MainSplitter.MinExtra")));
			this._MainSplitter.MinSize = ((int)(resources.GetObject("_MainSplitter.MinSize")));
			this._MainSplitter.Name = "_MainSplitter";
			this._MainSplitter.Size = new System.Drawing.Size(3, 481);
			this._MainSplitter.TabIndex = 1;
			this._MainSplitter.TabStop = false;
			this._BaseToolTip.SetToolTip(this._MainSplitter, resources.GetString("_MainSplitter.ToolTip"));
			// 
			// _WorkArea
			// 
			this._WorkArea.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._WorkArea.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._WorkArea.BackColor = System.Drawing.Color.White;
			this._WorkArea.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                    	this._WorkareaHeader, 
			                                                                    	this._WorkAreaPanel});
			this._WorkArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this._WorkArea.Font = ((System.Drawing.Font)(resources.GetObject("_WorkArea.Font")));
			this._WorkArea.Location = ((System.Drawing.Point)(resources.GetObject("_WorkArea.Location")));
			this._WorkArea.Name = "_WorkArea";
			this._WorkArea.Size = ((System.Drawing.Size)(resources.GetObject("_WorkArea.Size")));
			this._WorkArea.TabIndex = 2;
			this._BaseToolTip.SetToolTip(this._WorkArea, resources.GetString("_WorkArea.ToolTip"));
			// 
			// _WorkareaHeader
			// 
			this._WorkareaHeader.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._WorkareaHeader.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._WorkareaHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this._WorkareaHeader.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                          	this._ViewButtonsPanel, 
			                                                                          	this._PrintButtonsPanel, 
			                                                                          	this._SendButtonsPanel, 
			                                                                          	this._ScanButtonsPanel});
			this._WorkareaHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this._WorkareaHeader.Font = ((System.Drawing.Font)(resources.GetObject("_WorkareaHeader.Font")));
			this._WorkareaHeader.Location = ((System.Drawing.Point)(resources.GetObject("_WorkareaHeader.Location")));
			this._WorkareaHeader.Name = "_WorkareaHeader";
			this._WorkareaHeader.Size = ((System.Drawing.Size)(resources.GetObject("_WorkareaHeader.Size")));
			this._WorkareaHeader.TabIndex = 0;
			this._BaseToolTip.SetToolTip(this._WorkareaHeader, resources.GetString("_WorkareaHeader.ToolTip"));
			// 
			// _ViewButtonsPanel
			// 
			this._ViewButtonsPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ViewButtonsPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ViewButtonsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                            	this._ViewPageButton, 
			                                                                            	this._ViewThumbnailButton});
			this._ViewButtonsPanel.Font = ((System.Drawing.Font)(resources.GetObject("_ViewButtonsPanel.Font")));
			this._ViewButtonsPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ViewButtonsPanel.Location")));
			this._ViewButtonsPanel.Name = "_ViewButtonsPanel";
			this._ViewButtonsPanel.Size = ((System.Drawing.Size)(resources.GetObject("_ViewButtonsPanel.Size")));
			this._ViewButtonsPanel.TabIndex = 20;
			this._BaseToolTip.SetToolTip(this._ViewButtonsPanel, resources.GetString("_ViewButtonsPanel.ToolTip"));
			// 
			// _ViewPageButton
			// 
			this._ViewPageButton.Font = ((System.Drawing.Font)(resources.GetObject("_ViewPageButton.Font")));
			this._ViewPageButton.Image = ((System.Drawing.Image)(resources.GetObject("_ViewPageButton.Image")));
			this._ViewPageButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ViewPageButton.ImeMode")));
			this._ViewPageButton.Location = ((System.Drawing.Point)(resources.GetObject("_ViewPageButton.Location")));
			this._ViewPageButton.Name = "_ViewPageButton";
			this._ViewPageButton.Size = ((System.Drawing.Size)(resources.GetObject("_ViewPageButton.Size")));
			this._ViewPageButton.TabIndex = 3;
			this._ViewPageButton.Text = resources.GetString("_ViewPageButton.Text");
			this._BaseToolTip.SetToolTip(this._ViewPageButton, resources.GetString("_ViewPageButton.ToolTip"));
			this._ViewPageButton.Click += new System.EventHandler(this.OnViewPageClick);
			// 
			// _ViewThumbnailButton
			// 
			this._ViewThumbnailButton.Font = ((System.Drawing.Font)(resources.GetObject("_ViewThumbnailButton.Font")));
			this._ViewThumbnailButton.Image = ((System.Drawing.Image)(resources.GetObject("_ViewThumbnailButton.Image")));
			this._ViewThumbnailButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ViewThumbnailButton.ImeMode")));
			this._ViewThumbnailButton.Location = ((System.Drawing.Point)(resources.GetObject("_ViewThumbnailButton.Location")));
			this._ViewThumbnailButton.Name = "_ViewThumbnailButton";
			this._ViewThumbnailButton.Size = ((System.Drawing.Size)(resources.GetObject("_ViewThumbnailButton.Size")));
			this._ViewThumbnailButton.TabIndex = 2;
			this._ViewThumbnailButton.Text = resources.GetString("_ViewThumbnailButton.Text");
			this._BaseToolTip.SetToolTip(this._ViewThumbnailButton, resources.GetString("_ViewThumbnailButton.ToolTip"));
			this._ViewThumbnailButton.Click += new System.EventHandler(this.OnViewThumbClick);
			// 
			// _PrintButtonsPanel
			// 
			this._PrintButtonsPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._PrintButtonsPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._PrintButtonsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                             	this._PrintButton});
			this._PrintButtonsPanel.Font = ((System.Drawing.Font)(resources.GetObject("_PrintButtonsPanel.Font")));
			this._PrintButtonsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PrintButtonsPanel.ImeMode")));
			this._PrintButtonsPanel.Location = ((System.Drawing.Point)(resources.GetObject("_PrintButtonsPanel.Location")));
			this._PrintButtonsPanel.Name = "_PrintButtonsPanel";
			this._PrintButtonsPanel.Size = ((System.Drawing.Size)(resources.GetObject("_PrintButtonsPanel.Size")));
			this._PrintButtonsPanel.TabIndex = 0;
			this._BaseToolTip.SetToolTip(this._PrintButtonsPanel, resources.GetString("_PrintButtonsPanel.ToolTip"));
			// 
			// _PrintButton
			// 
			this._PrintButton.Font = ((System.Drawing.Font)(resources.GetObject("_PrintButton.Font")));
			this._PrintButton.Image = ((System.Drawing.Image)(resources.GetObject("_PrintButton.Image")));
			this._PrintButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PrintButton.ImeMode")));
			this._PrintButton.Location = ((System.Drawing.Point)(resources.GetObject("_PrintButton.Location")));
			this._PrintButton.Name = "_PrintButton";
			this._PrintButton.Size = ((System.Drawing.Size)(resources.GetObject("_PrintButton.Size")));
			this._PrintButton.TabIndex = 1;
			this._PrintButton.Text = resources.GetString("_PrintButton.Text");
			this._BaseToolTip.SetToolTip(this._PrintButton, resources.GetString("_PrintButton.ToolTip"));
			// 
			// _SendButtonsPanel
			// 
			this._SendButtonsPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._SendButtonsPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._SendButtonsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                            	this._MenuProgramsButton, 
			                                                                            	this._MenuFaxButton, 
			                                                                            	this._MenuEmailButton});
			this._SendButtonsPanel.Font = ((System.Drawing.Font)(resources.GetObject("_SendButtonsPanel.Font")));
			this._SendButtonsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_SendButtonsPanel.ImeMode")));
			this._SendButtonsPanel.Location = ((System.Drawing.Point)(resources.GetObject("_SendButtonsPanel.Location")));
			this._SendButtonsPanel.Name = "_SendButtonsPanel";
			this._SendButtonsPanel.Size = ((System.Drawing.Size)(resources.GetObject("_SendButtonsPanel.Size")));
			this._SendButtonsPanel.TabIndex = 0;
			this._BaseToolTip.SetToolTip(this._SendButtonsPanel, resources.GetString("_SendButtonsPanel.ToolTip"));
			// 
			// _MenuProgramsButton
			// 
			this._MenuProgramsButton.Font = ((System.Drawing.Font)(resources.GetObject("_MenuProgramsButton.Font")));
			this._MenuProgramsButton.Image = ((System.Drawing.Image)(resources.GetObject("_MenuProgramsButton.Image")));
			this._MenuProgramsButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_MenuProgramsButton.ImeMode")));
			this._MenuProgramsButton.Location = ((System.Drawing.Point)(resources.GetObject("_MenuProgramsButton.Location")));
			this._MenuProgramsButton.Name = "_MenuProgramsButton";
			this._MenuProgramsButton.Size = ((System.Drawing.Size)(resources.GetObject("_MenuProgramsButton.Size")));
			this._MenuProgramsButton.TabIndex = 8;
			this._MenuProgramsButton.Text = resources.GetString("_MenuProgramsButton.Text");
			this._BaseToolTip.SetToolTip(this._MenuProgramsButton, resources.GetString("_MenuProgramsButton.ToolTip"));
			this._MenuProgramsButton.Click += new System.EventHandler(this.OnSendToProgramsClick);
			// 
			// _MenuFaxButton
			// 
			this._MenuFaxButton.Font = ((System.Drawing.Font)(resources.GetObject("_MenuFaxButton.Font")));
			this._MenuFaxButton.Image = ((System.Drawing.Image)(resources.GetObject("_MenuFaxButton.Image")));
			this._MenuFaxButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_MenuFaxButton.ImeMode")));
			this._MenuFaxButton.Location = ((System.Drawing.Point)(resources.GetObject("_MenuFaxButton.Location")));
			this._MenuFaxButton.Name = "_MenuFaxButton";
			this._MenuFaxButton.Size = ((System.Drawing.Size)(resources.GetObject("_MenuFaxButton.Size")));
			this._MenuFaxButton.TabIndex = 7;
			this._MenuFaxButton.Text = resources.GetString("_MenuFaxButton.Text");
			this._BaseToolTip.SetToolTip(this._MenuFaxButton, resources.GetString("_MenuFaxButton.ToolTip"));
			this._MenuFaxButton.Click += new System.EventHandler(this.OnFaxClick);
			// 
			// _MenuEmailButton
			// 
			this._MenuEmailButton.ContextMenu = this._EmailContextMenu;
			this._MenuEmailButton.Font = ((System.Drawing.Font)(resources.GetObject("_MenuEmailButton.Font")));
			this._MenuEmailButton.Image = ((System.Drawing.Image)(resources.GetObject("_MenuEmailButton.Image")));
			this._MenuEmailButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_MenuEmailButton.ImeMode")));
			this._MenuEmailButton.Location = ((System.Drawing.Point)(resources.GetObject("_MenuEmailButton.Location")));
			this._MenuEmailButton.Name = "_MenuEmailButton";
			this._MenuEmailButton.Size = ((System.Drawing.Size)(resources.GetObject("_MenuEmailButton.Size")));
			this._MenuEmailButton.TabIndex = 6;
			this._MenuEmailButton.Text = resources.GetString("_MenuEmailButton.Text");
			this._BaseToolTip.SetToolTip(this._MenuEmailButton, resources.GetString("_MenuEmailButton.ToolTip"));
			this._MenuEmailButton.Click += new System.EventHandler(this._MenuEmailButton_Click);
			// 
			// _EmailContextMenu
			// 
			this._EmailContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			                                                                              	this._EmailOriginalMenu, 
			                                                                              	this._EmailPDFMenu});
			this._EmailContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_EmailContextMenu.RightToLeft")));
			// 
			// _EmailOriginalMenu
			// 
			this._EmailOriginalMenu.Enabled = ((bool)(resources.GetObject("_EmailOriginalMenu.Enabled")));
			this._EmailOriginalMenu.Index = 0;
			this._EmailOriginalMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("_EmailOriginalMenu.Shortcut")));
			this._EmailOriginalMenu.ShowShortcut = ((bool)(resources.GetObject("_EmailOriginalMenu.ShowShortcut")));
			this._EmailOriginalMenu.Text = resources.GetString("_EmailOriginalMenu.Text");
			this._EmailOriginalMenu.Visible = ((bool)(resources.GetObject("_EmailOriginalMenu.Visible")));
			this._EmailOriginalMenu.Click += new System.EventHandler(this.OnEmailOriginalMenuClick);
			// 
			// _EmailPDFMenu
			// 
			this._EmailPDFMenu.Enabled = ((bool)(resources.GetObject("_EmailPDFMenu.Enabled")));
			this._EmailPDFMenu.Index = 1;
			this._EmailPDFMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("_EmailPDFMenu.Shortcut")));
			this._EmailPDFMenu.ShowShortcut = ((bool)(resources.GetObject("_EmailPDFMenu.ShowShortcut")));
			this._EmailPDFMenu.Text = resources.GetString("_EmailPDFMenu.Text");
			this._EmailPDFMenu.Visible = ((bool)(resources.GetObject("_EmailPDFMenu.Visible")));
			this._EmailPDFMenu.Click += new System.EventHandler(this.OnEmailPDFMenuClick);
			// 
			// _ScanButtonsPanel
			// 
			this._ScanButtonsPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ScanButtonsPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ScanButtonsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                            	this._MenuOCRButton, 
			                                                                            	this._MenuScanButton});
			this._ScanButtonsPanel.Font = ((System.Drawing.Font)(resources.GetObject("_ScanButtonsPanel.Font")));
			this._ScanButtonsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ScanButtonsPanel.ImeMode")));
			this._ScanButtonsPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ScanButtonsPanel.Location")));
			this._ScanButtonsPanel.Name = "_ScanButtonsPanel";
			this._ScanButtonsPanel.Size = ((System.Drawing.Size)(resources.GetObject("_ScanButtonsPanel.Size")));
			this._ScanButtonsPanel.TabIndex = 0;
			this._BaseToolTip.SetToolTip(this._ScanButtonsPanel, resources.GetString("_ScanButtonsPanel.ToolTip"));
			// 
			// _MenuOCRButton
			// 
			this._MenuOCRButton.Font = ((System.Drawing.Font)(resources.GetObject("_MenuOCRButton.Font")));
			this._MenuOCRButton.Image = ((System.Drawing.Image)(resources.GetObject("_MenuOCRButton.Image")));
			this._MenuOCRButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_MenuOCRButton.ImeMode")));
			this._MenuOCRButton.Location = ((System.Drawing.Point)(resources.GetObject("_MenuOCRButton.Location")));
			this._MenuOCRButton.Name = "_MenuOCRButton";
			this._MenuOCRButton.Size = ((System.Drawing.Size)(resources.GetObject("_MenuOCRButton.Size")));
			this._MenuOCRButton.TabIndex = 5;
			this._MenuOCRButton.Text = resources.GetString("_MenuOCRButton.Text");
			this._BaseToolTip.SetToolTip(this._MenuOCRButton, resources.GetString("_MenuOCRButton.ToolTip"));
			this._MenuOCRButton.Click += new System.EventHandler(this.OnOcrClick);
			// 
			// _MenuScanButton
			// 
			this._MenuScanButton.Font = ((System.Drawing.Font)(resources.GetObject("_MenuScanButton.Font")));
			this._MenuScanButton.Image = ((System.Drawing.Image)(resources.GetObject("_MenuScanButton.Image")));
			this._MenuScanButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_MenuScanButton.ImeMode")));
			this._MenuScanButton.Location = ((System.Drawing.Point)(resources.GetObject("_MenuScanButton.Location")));
			this._MenuScanButton.Name = "_MenuScanButton";
			this._MenuScanButton.Size = ((System.Drawing.Size)(resources.GetObject("_MenuScanButton.Size")));
			this._MenuScanButton.TabIndex = 4;
			this._MenuScanButton.Text = resources.GetString("_MenuScanButton.Text");
			this._BaseToolTip.SetToolTip(this._MenuScanButton, resources.GetString("_MenuScanButton.ToolTip"));
			this._MenuScanButton.Click += new System.EventHandler(this.OnScannerClick);
			// 
			// _WorkAreaPanel
			// 
			this._WorkAreaPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			                                                                    | System.Windows.Forms.AnchorStyles.Left)
			                                                                   | System.Windows.Forms.AnchorStyles.Right));
			this._WorkAreaPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._WorkAreaPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._WorkAreaPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                                         	this._WorkAreaPanel2});
			this._WorkAreaPanel.Font = ((System.Drawing.Font)(resources.GetObject("_WorkAreaPanel.Font")));
			this._WorkAreaPanel.Location = ((System.Drawing.Point)(resources.GetObject("_WorkAreaPanel.Location")));
			this._WorkAreaPanel.Name = "_WorkAreaPanel";
			this._WorkAreaPanel.Size = ((System.Drawing.Size)(resources.GetObject("_WorkAreaPanel.Size")));
			this._WorkAreaPanel.TabIndex = 1;
			this._BaseToolTip.SetToolTip(this._WorkAreaPanel, resources.GetString("_WorkAreaPanel.ToolTip"));
			// 
			// _WorkAreaPanel2
			// 
			this._WorkAreaPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			                                                                     | System.Windows.Forms.AnchorStyles.Left)
			                                                                    | System.Windows.Forms.AnchorStyles.Right));
			this._WorkAreaPanel2.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._WorkAreaPanel2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._WorkAreaPanel2.Font = ((System.Drawing.Font)(resources.GetObject("_WorkAreaPanel2.Font")));
			this._WorkAreaPanel2.Location = ((System.Drawing.Point)(resources.GetObject("_WorkAreaPanel2.Location")));
			this._WorkAreaPanel2.Name = "_WorkAreaPanel2";
			this._WorkAreaPanel2.Size = ((System.Drawing.Size)(resources.GetObject("_WorkAreaPanel2.Size")));
			this._WorkAreaPanel2.TabIndex = 0;
			this._BaseToolTip.SetToolTip(this._WorkAreaPanel2, resources.GetString("_WorkAreaPanel2.ToolTip"));
			// 
			// MyDocsTabForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 18);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			                                                          	this._WorkArea, 
			                                                          	this._MainSplitter, 
			                                                          	this._ControlArea});
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MyDocsTabForm";
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this._BaseToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this._myDocControlPanel.ResumeLayout(false);
			this._myDocControlPanelHeader.ResumeLayout(false);
			this._ControlArea.ResumeLayout(false);
			this._WorkArea.ResumeLayout(false);
			this._WorkareaHeader.ResumeLayout(false);
			this._ViewButtonsPanel.ResumeLayout(false);
			this._PrintButtonsPanel.ResumeLayout(false);
			this._SendButtonsPanel.ResumeLayout(false);
			this._ScanButtonsPanel.ResumeLayout(false);
			this._WorkAreaPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Window and Control View Management

		private void InitializeComponent2()
		{
			//
			// Thumb view 
			//
			thumbView1 = new ThumbView();
			//
			// OpenDocView view 
			//
			openDocView1 = new OpenDocView();

			thumbView1.Location = new System.Drawing.Point(0,0);
			thumbView1.Size = new System.Drawing.Size(_WorkAreaPanel2.Width,_WorkAreaPanel2.Height);
			openDocView1.Location = new System.Drawing.Point(0,0);
			openDocView1.Size = new System.Drawing.Size(_WorkAreaPanel2.Width,_WorkAreaPanel2.Height);

			_WorkAreaPanel2.Controls.Add(thumbView1);
			_WorkAreaPanel2.Controls.Add(openDocView1);

			thumbView1.Visible = true;
			openDocView1.Visible = false;

			_Mode = DocViewerMode.Thumbnail;
			_ViewThumbnailButton.Pressed = true;
			
			thumbView1.BringToFront();
			
			// Make control panel full height
			_myDocControlPanel.Height = _ControlArea.Height;

			//
			// Directory Tree
			_directoryTree = new DirectoryTreeView();
			_directoryTree.Location = new Point(0,0);
			_directoryTree.Height = _myDocControlPanel.Height;
			_directoryTree.Width = _myDocControlPanel.Width;
			_directoryTree.Anchor = _ControlPanel.Anchor;
			_directoryTree.Dock = DockStyle.Fill;
			_directoryTree.HotTracking = true;
			_directoryTree.LabelEdit = true;
			_directoryTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			
			//set the directory tree font.
			_directoryTree.Font = new Font( _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.DirectoryTreeFontName), Convert.ToSingle( _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.DirectoryTreeFontSize) ), System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel );
			_directoryTree.Refresh();

			//theming
			_WorkareaHeader.Paint +=new PaintEventHandler(_WorkareaHeader_Paint);

			_myDocControlPanelLabel.Text = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ControlPanelTextFolder);
		
			_ControlPanel.Controls.Add( _directoryTree );

			_directoryTreeOnAfterSelectHandler  = new TreeViewEventHandler(DirectoryTreeOnAfterSelect);
			_directoryTree.AfterSelect += _directoryTreeOnAfterSelectHandler;

			_directoryTreeOnBeforeLabelEditHandler  = new NodeLabelEditEventHandler(DirectoryTreeOnBeforeLabelEdit);
			_directoryTree.BeforeLabelEdit += _directoryTreeOnBeforeLabelEditHandler;
			_directoryTreeOnAfterLabelEditHandler  = new NodeLabelEditEventHandler(DirectoryTreeOnAfterLabelEdit);
			_directoryTree.AfterLabelEdit += _directoryTreeOnAfterLabelEditHandler;

			try
			{
				_openDocControlPanel = new OpenDocControlPanel();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.StackTrace.ToString());
			}

			_openDocControlPanel.Visible = false;
			_openDocControlPanel.SendToBack();
			_openDocControlPanel.Location = new Point(0,0);
			_openDocControlPanel.Height =  _myDocControlPanel.Height;
			_openDocControlPanel.Width = _myDocControlPanel.Width;
			_openDocControlPanel.Anchor = _ControlPanel.Anchor;
			_openDocControlPanel.Dock = DockStyle.Fill;
			_openDocControlPanel.Refresh();
			_ControlPanel.Controls.Add(_openDocControlPanel);

			_ControlPanel.Controls.Add(_directoryTree);	// Reorder the layout

			//mydocument state
			_MyDocumentsState = this.DeserializeState();

			//
			// advise the thumb view of events
			//
			ThumbView.ThumbDblClickDelegate thumbDblClick = new ThumbView.ThumbDblClickDelegate(this.ThumbDblClickEventHandler); 
			thumbView1.DoubleClickEventHandler( thumbDblClick );
			ThumbView.ThumbHoverDelegate thumbHover = new ThumbView.ThumbHoverDelegate(this.ThumbHoverEventHandler); 
			thumbView1.HoverEventHandler( thumbHover );
			ThumbView.ThumbSelectDelegate thumbSelect = new ThumbView.ThumbSelectDelegate(this.SelectImageEventHandler); 
			thumbView1.SelectImageEventHandler( thumbSelect );
			ThumbView.ThumbSendToProgEnableDelegate thumbSendToProgEnable = new ThumbView.ThumbSendToProgEnableDelegate(this.SendToProgEnableEventHandler); 
			thumbView1.SendToProgEnableEventHandler( thumbSendToProgEnable);
			ThumbView.ThumbConvertToTextEnableDelegate thumbConvertToTextEnable = new ThumbView.ThumbConvertToTextEnableDelegate(this.ConvertToTextEnableEventHandler); 
			thumbView1.ConvertToTextEnableEventHandler( thumbConvertToTextEnable);
			ThumbView.ThumbSendToFaxEnableDelegate thumbSendToFaxEnable = new ThumbView.ThumbSendToFaxEnableDelegate(this.SendToFaxEnableEventHandler); 
			thumbView1.SendToFaxEnableEventHandler( thumbSendToFaxEnable);
			ThumbView.ThumbRefreshViewDelegate thumbRefreshView = new ThumbView.ThumbRefreshViewDelegate(this.RefreshViewEventHandler); 
			thumbView1.RefreshViewEventHandler (thumbRefreshView);
			ThumbView.ThumbRefreshViewAfterIOExceptionDelegate thumbRefreshAfterIOException = new ThumbView.ThumbRefreshViewAfterIOExceptionDelegate(this.RefreshViewAfterIOExceptionHandler); 
			thumbView1.RefreshViewAfterIOExceptionHandler (thumbRefreshAfterIOException);
			//
			// advise the open doc view control panel of events
			//
			OpenDocControlPanel.SaveAsDelegate saveAs = new OpenDocControlPanel.SaveAsDelegate(this.SaveAsHandler); 
			_openDocControlPanel.SaveAsHandler( saveAs );
			OpenDocControlPanel.ZoomInDelegate zoomIn = new OpenDocControlPanel.ZoomInDelegate(this.ZoomInHandler); 
			_openDocControlPanel.ZoomInHandler( zoomIn );
			OpenDocControlPanel.ZoomOutDelegate zoomOut = new OpenDocControlPanel.ZoomOutDelegate(this.ZoomOutHandler); 
			_openDocControlPanel.ZoomOutHandler( zoomOut );
			OpenDocControlPanel.NextPageDelegate nextPage = new OpenDocControlPanel.NextPageDelegate(this.NextPageHandler); 
			_openDocControlPanel.NextPageHandler( nextPage );
			OpenDocControlPanel.PrevPageDelegate prevPage = new OpenDocControlPanel.PrevPageDelegate(this.PrevPageHandler); 
			_openDocControlPanel.PrevPageHandler( prevPage );
			OpenDocControlPanel.AnnotationDelegate anno = new OpenDocControlPanel.AnnotationDelegate(this.AnnotationHandler); 
			_openDocControlPanel.AnnotationHandler( anno );

			//
			// Using ToolTips
			//
			_BaseToolTip.SetToolTip(_ViewPageButton, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ViewPageToolTip));
			_BaseToolTip.SetToolTip(_ViewThumbnailButton, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ViewThumbnailsToolTip));
			_BaseToolTip.SetToolTip(_MenuScanButton, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ScanButtonToolTip));
			_BaseToolTip.SetToolTip(_MenuOCRButton, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.OCRButtonToolTip));
			_BaseToolTip.SetToolTip(_MenuEmailButton, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.EmailButtonToolTip));
			_BaseToolTip.SetToolTip(_MenuFaxButton, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.FaxButtonToolTip));
			_BaseToolTip.SetToolTip(_MenuProgramsButton, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ProgramsButtonToolTip));
			_BaseToolTip.SetToolTip(_PrintButton, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.PrintButtonToolTip));
		}
		#endregion	// Window and Control View Management

		#region IGalleryComponent2 Members
		/// Activate is called when the gallery component is about to be activated;
		/// your gallery component should activate and prepare to show its form.
		public void Activate(IGalleryFramework2 framework, Control controlParent, Control workAreaParent, string arguments )
		{
			// Capture the key system objects for later use.
			_Framework = framework;
			_Framework2 = framework;

			if(_Framework2 != null)
			{
				_Framework2.MainSplitterEnabled = true;
				if(_MainSplitterLocation.X != 0)
				{
					_Framework2.MainSplitterLocation = _MainSplitterLocation;
				}
			}

			_Framework.SetTitleBar(_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.TabText));

			_Args = arguments;
			BrowseDirCalled = false;

			_parentControlArea = controlParent;
			_parentWorkArea = workAreaParent;

			_ControlArea.Visible = true;
			_WorkArea.Visible = true;

			//turned off Dock so that we could size and then Dock again.
			_ControlArea.Dock = DockStyle.None;
			_ControlArea.Width = controlParent.Width;
			_ControlArea.Height = controlParent.Height;
			_ControlArea.Left = 0;

			//turned off Dock so that we could size and then Dock again.
			_WorkArea.Dock = DockStyle.None;
			_WorkArea.Width = workAreaParent.Width;
			_WorkArea.Height = workAreaParent.Height;
			_WorkArea.Left = 0;

			_ParentStatusBar = _Framework.GalleryStatusBar();
			InitializeStatus();

			//skinning
			GetColors();
			GetBitMaps();

			controlParent.Controls.Add(_ControlArea);
			_ControlArea.Dock = DockStyle.Fill;
			_ControlArea.Refresh();

			workAreaParent.Controls.Add(_WorkArea);
			_WorkArea.Dock = DockStyle.Fill;
			_WorkArea.Refresh();
        
			thumbView1.ClearView();

			OpenScanFolder = false;

			if(this.ParseArgs() == true)
				OpenScanFolder = true;

			_myDocControlPanel.Paint+=new PaintEventHandler(_ControlArea_Paint);
			_myDocControlPanel.Refresh();

			BrowseDirCalled = false;

		}	// Activate

		/// TurnOnDoNotShowDialog is called when one of a group of gallery tabs should not
		/// show any informational dialogs.  This is used when we know it is a subset of
		/// a compound task, such as acquiring an image into the "scan preview" tab as one 
		/// step of a larger process.
		public void TurnOnDoNotShowDialogs()
		{
		}	// TurnOnDoNotShowDialogs

		/// Initialize is called by the framework after all of the Gallery components 
		/// have had a chance to Activate;  At this point any interactions among the
		/// various gallery components can occur.
		public void Initialize()
		{
			// Nothing to do.
		}	// Initialize

		/// DeActivate is called when the gallery component is about to be DeActivated;
		/// your gallery component should hide (or DeActivate) its form.
		public void DeActivate(string switchingToThisTab)
		{
			if (_Framework2 != null)
			{
				_MainSplitterLocation = _Framework2.MainSplitterLocation;
			}
			_tray.SetTrayVisibility( false );
			this.SaveState();

			// Write the current state of the preferences;
			myDocsPrefs.WriteToFile();

			// Hide (not dispose) the main form of the tab
			if(_parentControlArea.Controls.Contains(_ControlArea))
				_parentControlArea.Controls.Remove(_ControlArea);

			if(_parentWorkArea.Controls.Contains(_WorkArea))
				_parentWorkArea.Controls.Remove(_WorkArea);

			this.DeActivateStatus();
		}	// DeActivate 

		/// OkToDeactivate is called when the gallery component is about to be DeActivated;
		/// You can return false if you really do not want to allow the deactivation;
		/// your method will be called later to when it is OK to actually do the activation.
		/// You can prompt the user for something by doing that from within your OkToDeactivate
		/// method;  The framework will not repeatedly call OkToDeactivate.
		/// Under normal circumstance this method should return true.
		public bool OkToDeactivate()
		{
			//this is the DCR Specific stuff.
			if(openDocView1.DocumentModified)
			{
				DialogResult res;
				res = IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show( 
					_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.LeaveViewPage),
					_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Warning),
					MessageBoxButtons.YesNoCancel);

				if(res == DialogResult.Yes)
				{
					openDocView1.SaveDoc();
				}
				else if (res == DialogResult.Cancel)
				{
					return false;
				}
			}

			return true;
		}	// OkToDeactivate

		/// OkToTerminate is called when the gallery component is about to be Terminated;
		/// You can return false if you really do not want to allow the termination;
		/// your method will be called later to when it is OK to actually do the termination.
		/// You can prompt the user for something by doing that from within your 
		/// OkToTerminate method;  The framework will not repeatedly call OkToTerminate.
		/// Under normal circumstance this method should return true.
		public bool OkToTerminate()
		{
			// Nothing to do.
			return true;
		}	// OkToTerminate
	
		/// Terminate is called when the gallery component is about to be terminated just
		/// before the framework makes its final call to Dispose.
		public void Terminate()
		{
			// Nothing to do.
		}	// Terminate
		#endregion	// IGalleryComponent2 Members

		#region Serialization Implementation
		// SaveState - save the state of the current preferences
		public void SaveState()
		{
			// the Saved State Object
			MyDocumentsState SavedState;
			//
			// First we have to find the name of the data file
			//
			string file = null;

			try
			{
				ContextManager ctxMgr = new ContextManager();
				ctxMgr.ContextID = null;
				string LocalAppData = ctxMgr.ExpandString(MacroStrings.UserLocalAppDataDir);
				file = Path.Combine(LocalAppData, "DataFile.dat");
				ctxMgr.Dispose();
				ctxMgr = null;
			}
			catch
			{
				file = "DataFile.dat";
			}

			//
			// Open and Create the File to store into
			//
			FileStream writeStream = new FileStream(file, FileMode.Create);
			//
			// Create Serializer
			//
			XmlSerializer b = new XmlSerializer(typeof(MyDocumentsState));
			try
			{
				SavedState =  new MyDocumentsState(); 
				if(_directoryTree.SelectedNode == null)
					SavedState._StartupFolder = _directoryTree._strFirstPartOfMyDocs;
				else
					SavedState._StartupFolder = _directoryTree.SelectedNode.FullPath;

				if (_TextFileNameMenu.Checked)
					SavedState._LabelState = FileLabel.Name;
				else if(_TextFileDateMenu.Checked)
					SavedState._LabelState = FileLabel.Date;
				else if(_TextNoLabelMenu.Checked)
					SavedState._LabelState = FileLabel.NoLabel;
				else
					SavedState._LabelState = FileLabel.Name;
				//
				// Write to Write Stream
				//
				b.Serialize(writeStream, SavedState);
			}
			catch (InvalidOperationException e)
			{
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
			finally
			{
				//
				// Close File
				//
				writeStream.Close();
			}
		}	// SaveState

		public void RestoreState()
		{
			// Nothing to do, saved state does the trick.
		}	// RestoreState

		public MyDocumentsState DeserializeState()
		{
			MyDocumentsState RetValue = null;

			//
			// First we have to find the name of the data file
			//

			string file = null;
			FileStream readStream = null;

			try
			{
				ContextManager ctxMgr = new ContextManager();
				ctxMgr.ContextID = null;
				string LocalAppData = ctxMgr.ExpandString(MacroStrings.UserLocalAppDataDir);
				file = Path.Combine(LocalAppData, "DataFile.dat");
				ctxMgr.Dispose();
				ctxMgr = null;
			}
			catch
			{
				file = "DataFile.dat";
			}
			try
			{
				//
				// Open the File with an Input Stream
				//
				readStream = new FileStream(file, FileMode.Open);
				//
				// Create Serializer
				//
				XmlSerializer b = new XmlSerializer(typeof(MyDocumentsState));
				RetValue = (MyDocumentsState)b.Deserialize(readStream);
				if(RetValue != null)
				{
					switch(RetValue._LabelState)
					{
						case FileLabel.Date:
							_TextFileNameMenu.Checked = false;
							_TextFileDateMenu.Checked = true;
							_TextNoLabelMenu.Checked = false;
							thumbView1.ShowFileDateMenuItemReturned();
							break;
						
						case FileLabel.NoLabel:
							_TextFileNameMenu.Checked = false;
							_TextFileDateMenu.Checked = false;
							_TextNoLabelMenu.Checked = true;
							thumbView1.ShowNoLabelMenuItemReturned();
							break;
						
						default:
							_TextFileNameMenu.Checked = true;
							_TextFileDateMenu.Checked = false;
							_TextNoLabelMenu.Checked = false;
							thumbView1.ShowFileNameMenuItemReturned();
							break;
					}
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Failed to deserialize. Reason: " + e.Message);
			}
			finally
			{
				if(readStream!=null)
					readStream.Close();
			}
			return RetValue;
		}	// DeserializeState

		#endregion	// Serialization Implementation

		#region Tray API Implementation
		/// <summary>
		/// This is the method the framework calls to give us the tray.
		/// </summary>
		/// <param name="tray"></param>
		public void SetTray( ItemTray tray )
		{
			_tray = tray;	//if you really need it.
			_tray.SetTrayVisibility( false );
			_tray.SetTrayState( true );
		}	// SetTray
		#endregion	// Tray API Implementation

		#region Skinning - set colors and Bitmaps
		private void GetColors()
		{
			_myDocControlPanelHeader.BackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey2");
			_myDocControlPanelHeader.ForeColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
		}

		private void GetBitMaps()
		{
			_PrintButton.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("dv\\dv-print.png",true);
			_ViewThumbnailButton.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("fw\\fw-thumbnails.png",true);
			_ViewPageButton.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("fw\\fw-single-image.png",true);

			//Send to Buttons
			_MenuScanButton.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("dv\\dv-scanDoc.png",true);
			_MenuOCRButton.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("dv\\dv-convertText.png",true);
			_MenuEmailButton.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("dv\\dv-sendMail.png",true);
			_MenuFaxButton.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("dv\\dv-sendFax.png",true);
			_MenuProgramsButton.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("dv\\dv-sendPrograms.png",true);
		}
		#endregion

		#region IO Event Handlers
		#region Print
		private void _PrintButton_Click(object sender, System.EventArgs e)
		{
			bool DocumentModified = openDocView1.DocumentModified;
			int i=0;
			string strExt = null;
			AssetList Images = new AssetList();
			ArrayList Docs = new ArrayList();
			if(_Mode == DocViewerMode.Thumbnail)
			{
				for(i=0;i<this.thumbView1.SelectedAssetList.Count;i++)
				{
					strExt = Path.GetExtension(thumbView1.SelectedAssetList[i].PathName);
				    switch (strExt.ToLower(CultureInfo.InvariantCulture))
					{
						case ".jpg":
						case ".jpeg":
						case ".tif":
						case ".tiff":
							Images.Add(thumbView1.SelectedAssetList[i]);
							break;
						case ".txt":
						case ".doc":
						case ".pdf":
							Docs.Add(thumbView1.SelectedAssetList[i].PathName);
							break;
						default:
							break;
					}
				}
				if(Images.Count>0 && Docs.Count>0)
				{
					string strWarning = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.MixedPrint2);
					string strTitle = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Warning);
					IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(strWarning, strTitle, MessageBoxButtons.OK);
				}

				if(Docs.Count>0)
				{
					for(i=0;i<Docs.Count;i++)
					{
						try
						{
							ProcessStartInfo psi = new ProcessStartInfo();
							psi.Verb = "Print";
							psi.FileName = Docs[i].ToString();
							Process.Start(psi);
						}
						catch(Exception ex)
						{
							IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(ex.Message, Docs[i].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}

				if(Images.Count>0 || (Images.Count==0 && Docs.Count==0))
				{
					try
					{
						// Launch the DCR image print 
						DocumentPrintMgr dcrPrint = new DocumentPrintMgr();
						dcrPrint.LaunchDocumentPrint(Images,this);
					}
					catch
					{
					}
				}
			}
			else
			{			
				try
				{
					// Launch the DCR image print 
					DocImageAsset asset = new DocImageAsset();
					asset.PathName = openDocView1.SaveToTempFile();
					Images.Add(asset);
					DocumentPrintMgr dcrPrint = new DocumentPrintMgr();
					dcrPrint.LaunchDocumentPrint(Images,this);
					if((asset.PathName!=null) && (System.IO.File.Exists(asset.PathName)))
					{
						System.IO.File.Delete(asset.PathName);
					}
				}
				catch
				{
				}
			}

			openDocView1.DocumentModified = DocumentModified;
		}

		#endregion   

		#region Status Bar
		private void InitializeStatus()
		{
			if(_StatusBarFileNamePanel == null)
			{
				_StatusBarFileNamePanel = new StatusBarPanel();
				_StatusBarFileNamePanel.Text = string.Empty;
				_StatusBarFileNamePanel.AutoSize = StatusBarPanelAutoSize.Spring;
				_StatusBarFileNamePanel.BorderStyle = StatusBarPanelBorderStyle.None;
				_StatusBarFileNamePanel.Alignment = HorizontalAlignment.Left;
			}
			if (!_ParentStatusBar.Panels.Contains(_StatusBarFileNamePanel))
			{
				_ParentStatusBar.Panels.Add(_StatusBarFileNamePanel);
			}

			
			if(_StatusBarSelectedPanel == null)
			{
				_StatusBarSelectedPanel = new StatusBarPanel();
				_StatusBarSelectedPanel.Text = string.Empty;
				_StatusBarSelectedPanel.AutoSize = StatusBarPanelAutoSize.Contents;
				_StatusBarSelectedPanel.BorderStyle = StatusBarPanelBorderStyle.None;
				_StatusBarSelectedPanel.Alignment = HorizontalAlignment.Right;
			}
			if (!_ParentStatusBar.Panels.Contains(_StatusBarSelectedPanel))
			{
				_ParentStatusBar.Panels.Add(_StatusBarSelectedPanel);
			}

			_ParentStatusBar.ShowPanels = true;
			_ParentStatusBar.Invalidate();
		}

		private void DeActivateStatus()
		{
			if(_StatusBarFileNamePanel != null)
			{
				_ParentStatusBar.Panels.Remove(_StatusBarFileNamePanel);
				_StatusBarFileNamePanel = null;
			}

			if(_StatusBarSelectedPanel != null)
			{
				_ParentStatusBar.Panels.Remove(_StatusBarSelectedPanel);
				_StatusBarSelectedPanel = null;
			}
		}

		public string StatusBarFileName
		{
			set
			{ 
				if (_StatusBarFileNamePanel != null)
				{
					_StatusBarFileNamePanel.Text = value;
				} 
			}
		}

		public string StatusBarSelected
		{
			set { if (_StatusBarSelectedPanel != null) { _StatusBarSelectedPanel.Text = value; } }
		}
		#endregion	// Status Bar
		#region OCR , Email , SendTo ,Fax , and Scanner
 
		private  bool ParseArgs()
		{
			string Option;
			string ScanFileName;
			bool ScanFileNamesFromFile=false;
			bool CopyFiles = false;
 
			ArrayList FileNamesFromScanFile = new ArrayList();
			if(_Args != null && _Args != "")
			{
				//Getting the first word as the option from the command arguments
				int op = _Args.IndexOf(' ');
				if(op != -1)
				{
					Option = _Args.Substring(0, op).ToLower();

					//Getting the file to view from the command line arguments.
					ScanFileName = _Args.Substring(op + 1);
					//the @ if present tells you that it is an xml file
					//if not then this is just a single file name.
					if(Option =="/scan" || Option == "-scan" || Option =="/unload" || Option == "-unload")
					{
						if(ScanFileName.StartsWith("@"))
						{
							ScanFileNamesFromFile  =true;
							ScanFileName = ScanFileName.Remove(0,1);
						}
						
						if(File.Exists(ScanFileName))
						{
							if(Option =="/scan" || Option == "-scan")
							{
								if(ScanFileNamesFromFile == true)
								{
									//Loading the xml file
									XmlDocument doc=null;
									try
									{
										doc = new XmlDocument();
										doc.XmlResolver = null;
										doc.Load(ScanFileName);
									}
									catch(XmlException)
									{
									}
									
									XmlNodeList nodeList = null;
									nodeList = doc.GetElementsByTagName("file");
									if(nodeList != null)
										for(int i=0; i < nodeList.Count; i++)
										{
											XmlNode node = nodeList[i];
											FileNamesFromScanFile.Add(node.InnerText);

										}
								}
								else
								{
									FileNamesFromScanFile.Add(ScanFileName);
								}

								if(FileNamesFromScanFile.Count == 0)
									return false;

								for(int i=0; i < FileNamesFromScanFile.Count; i++ )
								{
									string file = (string)FileNamesFromScanFile[i];
									if(file.IndexOf("~DEST")!=-1)
									{
										CopyFiles = true;
										break;
									}
								}

								if (CopyFiles == true)
								{
									string ScansFolderName = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ScansFolderName);
									string DateFolderName = DateTime.Today.ToString("yyyy-MM", DateTimeFormatInfo.InvariantInfo)
										+ DateTime.Today.ToString(" (MMM)", DateTimeFormatInfo.CurrentInfo);

									_FullScanFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
										+Path.DirectorySeparatorChar+ScansFolderName+Path.DirectorySeparatorChar+DateFolderName;

									if(Directory.Exists(_FullScanFolder) == false)
										Directory.CreateDirectory(_FullScanFolder);

									CopyScannedFiles(FileNamesFromScanFile);
								}
								else
								{
										_FullScanFolder = Path.GetDirectoryName(FileNamesFromScanFile[0].ToString());
								}
						
								thumbView1.ClearView();
								BrowseDir(_FullScanFolder);
							}
						

							return true;

						}
						else
						{
							MessageBox.Show(ScanFileName + " Not Found");
						}
					}
				}
			}

			return false;
		}

		private void CopyScannedFiles(ArrayList scanFilesList)
		{
			int i;
			int NextFileNumber = 0;
			try
			{
				DirectoryInfo di = new DirectoryInfo(_FullScanFolder);

				FileInfo[] fi = di.GetFiles();

				Regex r = new Regex(@"^scn\d\d\d\d[.][a-zA-Z]");

				for(i=0; i < fi.Length; i++)
				{
					int FileNameNumber=0;

					if(r.IsMatch(fi[i].Name) == true)
					{
						FileNameNumber = Convert.ToInt32(fi[i].Name.Substring(3,4));
						if(FileNameNumber > NextFileNumber)
							NextFileNumber = FileNameNumber;
					}
				}

				NextFileNumber++;

				for(i=0; i < scanFilesList.Count; i++ )
				{
					FileInfo fiSrc = new FileInfo((string) scanFilesList[i]);

					string destFile = _FullScanFolder+"\\scn"+NextFileNumber.ToString().PadLeft(4,'0')+fiSrc.Extension;

					IXVEVO.CUE.Utilities.Shell.ShellFileOperations.CopyFile(fiSrc.FullName,destFile,false);

					NextFileNumber++;
				}
			}
			catch
			{
			}
		}

		#endregion  // OCR , Email , SendTo , Fax and Scanner

        #region Directory Tree
		private void DirectoryTreeOnAfterSelect(object sender, TreeViewEventArgs eventArgs)
		{
			try
			{
				thumbView1.ClearView();
				TreeNode treeNode = eventArgs.Node;
				string directoryPath = _directoryTree.strRootNodesFromLabelToRealPath(treeNode.FullPath);
				BrowseDir(directoryPath);
			}
			catch
			{
				this.thumbView1.SelectAllEnable = false;
				string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.XOfYSelected);
				StatusBarSelected = string.Format( message,"0", "0");
			}
		}

		private void DirectoryTreeOnBeforeLabelEdit(object obj, NodeLabelEditEventArgs tvea)
		{
			_directoryTree.DirectoryTreeViewOnBeforeLabelEdit(obj, tvea);
		}

		private void DirectoryTreeOnAfterLabelEdit(object obj, NodeLabelEditEventArgs tvea)
		{
			if(tvea.Label!=null)
				_directoryTree.DirectoryTreeViewOnAfterLabelEdit(obj, tvea);
		}
		#endregion // Directory Tree 

		#region Image Browser

		// Browse the directory specified under the tree
		private void BrowseDir(string folder)
		{
			StringBuilder Files = new StringBuilder();

			char[] SplitSymbol = {'|'};

			string strExtension = null;

			// Get files in given folder
			string[] fileArray = Directory.GetFiles(folder);

			// Sort the files 
			Array.Sort(fileArray, 0, fileArray.Length);

			int im;
			for (im=0;im<fileArray.Length;im++)
			{
				try
				{
					if( (System.IO.File.GetAttributes(fileArray[im]) & System.IO.FileAttributes.Hidden) == System.IO.FileAttributes.Hidden)
						continue;
				}
				catch(System.IO.FileNotFoundException)
				{
					continue;
				}

				strExtension = Path.GetExtension(fileArray[im]);
				switch (strExtension.ToLower(CultureInfo.InvariantCulture))
				{
					case ".jpg":
					case ".jpeg":
					case ".tif":
					case ".tiff":
						Files.Append(fileArray[im]);
						Files.Append(SplitSymbol);
						break;
					case ".pdf"://document:
						Files.Append(fileArray[im]);
						Files.Append(SplitSymbol);
						break;
					case ".doc"://document:
						Files.Append(fileArray[im]);
						Files.Append(SplitSymbol);
						break;
					case ".txt"://document:
						Files.Append(fileArray[im]);
						Files.Append(SplitSymbol);
						break;
					default:
						break;
				}
			}
			
			//provide feedback to user
			if(im>0 && Files.Length > 0)
			{
				Files.Remove(Files.Length-1,1);
				//Enable and refresh the select all button
				this.thumbView1.SelectAllEnable = true;
				thumbView1.AddImagesAndDocsOnPanel(Files.ToString().Split(SplitSymbol), this._TextContextMenu, 0, 0, 0);
			}
			else
			{
				this.thumbView1.SelectAllEnable = false;
				string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.XOfYSelected);
				StatusBarSelected = string.Format( message,"0", "0");
			}
		}

		#endregion // Image Browser

		#region Send to
		//==============================================================
		// Collect the files the user selected
		//==============================================================
		private StringCollection SelectedDocumentCollection()
		{
			// Declare a collection to hold the files
			StringCollection SelectedFiles = null;

			if(_Mode == DocViewerMode.Thumbnail)
			{
				if(this.thumbView1.SelectedAssetList.Count > 0)
				{
					AssetList AL= this.thumbView1.SelectedAssetList;
					SelectedFiles = new StringCollection();
					for(int i =0;i< AL.Count ;i++)
					{
						if(File.Exists(AL[i].PathName))
							SelectedFiles.Add(AL[i].PathName);
						else
						{
							string err = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
							string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.CantFindFile);

							MessageDialog.Show(String.Format(CultureInfo.InvariantCulture, message, AL[i].PathName), err, MessageBoxButtons.OK);
							SelectedFiles.Clear();
							SelectedFiles = null;
							break;
						}
					}
				}
				else
				{
                    string err = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
					string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.NoFilesSelected);

					MessageDialog.Show(message, err, MessageBoxButtons.OK);
				}
			}
			else
			{
				bool DontDisplay=false;
				if(myDocsPrefs.WarnWhenSend == true)
				{
					string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.DestWarning);
					string title = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Warning);
					string buttonText = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.DoNotDisplay);
					
					// Show Warning Notice
					DialogResult result =	IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.ShowWithCheckbox(message,
						title,
						buttonText,
						ref DontDisplay,
						MessageBoxButtons.YesNo);

					// If the user says "Yes" then collect the file
					//
					if(result == DialogResult.Yes)
					{
						SelectedFiles = new StringCollection();
						if(this._ContextMenuViewFile!=null)
						{
							if(this.thumbView1.FindAsset(this._ContextMenuViewFile)>=0)
								SelectedFiles.Add(this._ContextMenuViewFile);
						}
						else
							SelectedFiles.Add(this.thumbView1.LastSelectedItem);

						// Turn off "Show Warning Notice"
						//
						if(DontDisplay)
							myDocsPrefs.WarnWhenSend = false;
					}
				}
				else	// Just collect the file
				{
					SelectedFiles = new StringCollection();
					if(this._ContextMenuViewFile!=null)
					{
						if(this.thumbView1.FindAsset(this._ContextMenuViewFile)>=0)
							SelectedFiles.Add(this._ContextMenuViewFile);
					}
					else
						SelectedFiles.Add(this.thumbView1.LastSelectedItem);
				}
				if(SelectedFiles!=null && (!File.Exists(SelectedFiles[0])))
				{
					string err = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
					string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.CantFindFile);

					MessageDialog.Show(String.Format(CultureInfo.InvariantCulture, message, SelectedFiles[0]), err, MessageBoxButtons.OK);
					SelectedFiles.Clear();
					SelectedFiles = null;
				
				}
			}

			return SelectedFiles;
		}

		//==============================================================
		// Display a Dialog and Print to Fax Printer
		//==============================================================
		private void OnFaxClick(object sender, System.EventArgs e)
		{
			// Declare a string to hold the fax printer name
			string FaxSource=null;
			StringCollection SelectedFiles = new StringCollection();

			SelectedFiles = this.SelectedDocumentCollection();

			int printDriverCount = 0;
			if (SelectedFiles == null)
			{
				return;
			}

			FaxSrcDialog srcDialog = new FaxSrcDialog();

			//some printer driver has the word fax in its name
			foreach(string printName in PrinterSettings.InstalledPrinters)
			{
				if(printName.IndexOf("Fax")!=-1 || printName.IndexOf("fax")!=-1)
				{
					srcDialog.ScannerSrcListBox.Items.Add(printName);
					printDriverCount++;
				}
			}

			if (printDriverCount > 0)
			{

				srcDialog.ScannerSrcListBox.SetSelected(0, true);
				srcDialog.ScannerSrcListBox.Select();
				srcDialog.BringToFront();
				srcDialog.GetFaxSource = srcDialog.ScannerSrcListBox.SelectedItem.ToString();               

				// If user click "Ok", load the selected fax printer source.
				if(srcDialog.ShowDialog(this) == DialogResult.OK)
				{
					
					// Get the Selected Printer.
					FaxSource = srcDialog.GetFaxSource;
					if(SelectedFiles != null)
					{
						// Create a helper class object to
						// work with our helper class.
						PrintHelper ph = new PrintHelper(SelectedFiles);
						// Assign Printer Name.
						ph.PrinterName = FaxSource;
						// Print it.
						ph.Print();
					}
				}
			}
			else
			{
				string err = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.NoFaxDrivers),err, MessageBoxButtons.OK);
			}
		}

		private void OnOcrClick(object sender, System.EventArgs e)
		{  
			bool IsImageDocument = false;
			bool IsTextDocument = false;

			string fileType=null;
			StringCollection SelectedFiles = this.SelectedDocumentCollection();

			//because there is no warning for long filenames we still need to work
			//around this by adding our own warning.
			bool LongNameWarning = false;
			if(SelectedFiles != null)
			{
				string[] FilesToConvertArray = new string[SelectedFiles.Count];
				SelectedFiles.CopyTo(FilesToConvertArray,0);
				for(int x =0;x<FilesToConvertArray.Length;x++)
					if(System.IO.Path.GetFileName(FilesToConvertArray[x]).Length >=80)
					{
						LongNameWarning = true;
						SelectedFiles.Remove(FilesToConvertArray[x]);
					}
			}

			if(SelectedFiles!=null)
			{
				for(int i=0; i < SelectedFiles.Count; i++)
				{
					// Assign correct extension for proper checking
					fileType = System.IO.Path.GetExtension(SelectedFiles[i].ToString());

					// Check the extension and catch problematic types
					switch (fileType.ToLower(CultureInfo.InvariantCulture))
					{
							// If text or doc, notify the image is already there
						case ".pdf":
						case ".txt":
						case ".doc":
							IsTextDocument = true;
							break;
							// If an image, convert it
						case ".jpg":
						case ".jpeg":
						case ".tif":
						case ".tiff":
							IsImageDocument = true;
							break;
						default:
							break;
					}
				}
			}

			if ( LongNameWarning == true)
			{

				string message = _MyDocsRes.StringResourceManager.GetString("TooLong");
				string title = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, title, MessageBoxButtons.OK);
			}

			if ((IsTextDocument == true) && (IsImageDocument == false))
			{ 
				return;
			}

			if ((IsImageDocument == true) && (IsTextDocument == false))
			{
				if(SelectedFiles != null)
				{
					try 
					{
						for(int i=0;i<SelectedFiles.Count;i++)
						{
							Size ImageRes = GetResolution(SelectedFiles[i]);
							if (ImageRes.Width < 180 && ImageRes.Height < 180)
							{
								string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ResTooLow) 
									+ "  " + _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.CantConvertToText);
								string title = (string) SelectedFiles[i];
								IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, title, MessageBoxButtons.OK);	//Failure with message
								return;
							}
						}

						SendTo SendToApp = new SendTo();
						SendToApp.Ocr(SelectedFiles);
					}
					catch
					{
					}
				}
			}
			else if(IsImageDocument == true)
			{
				if(IsTextDocument == true)
				{
					string err = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
					string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.CannotConvert);
					IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, err,MessageBoxButtons.OK);
				}
			}
		}

		// Send the file to email
		//==========================================================
		private void OnEmailOriginalMenuClick(object sender, System.EventArgs e)
		{
			StringCollection emailFiles = this.SelectedDocumentCollection();

			if(emailFiles!=null)
			{
				try
				{
					SendTo SendToApp = new SendTo();
					SendToApp.Email(emailFiles);
				}
				catch
				{
				}
			}
		}

		private void OnEmailPDFMenuClick(object sender, System.EventArgs e)
		{
			int i=0;
			StringCollection SelectedFiles = this.SelectedDocumentCollection();
			bool Conveted = false;

			// Declare a list of files to pass to sender email application
			if(SelectedFiles != null)
			{
				// This is the dll we are going to use for conversion
				LTFileSave LeadFileSave = new LTFileSave();
				StringCollection emailFiles = new StringCollection();
				TempFileCollection tempFiles = new TempFileCollection();
#if DEBUG
				tempFiles.KeepFiles = true;
#endif

				string strTempPath = tempFiles.BasePath;

				// Scan through 
				for(i=0;i<SelectedFiles.Count;i++)
				{
					string strFileName = Path.GetFileNameWithoutExtension(SelectedFiles[i]);
					string strExt = Path.GetExtension(SelectedFiles[i]);
					switch (strExt.ToLower(CultureInfo.InvariantCulture))
					{
						case ".pdf":
							emailFiles.Add(SelectedFiles[i]);
							break;
						// Do not send text and document
						case ".txt":
						case ".doc":
							Conveted = true;
							break;
						default:
							string newFile = strTempPath+strFileName+i+".pdf";
							tempFiles.AddFile(newFile, false);
							// Convert the source image into a PDF file
							LeadFileSave.ConvertFile(SelectedFiles[i], // source
								newFile, // destination
								LEAD.Drawing.Imaging.ImageFormat.Pdf
								);
							emailFiles.Add(newFile);
							break;

					}
				}

				if(Conveted == true)
				{
					string title = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Warning);
					string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.CannotConvert2);
					MessageBoxButtons buttonsToShow = MessageBoxButtons.OK;
					if (emailFiles.Count > 0)
					{
						string RemainingMessage = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.SendRemaining);
						message += "  "+RemainingMessage;
						buttonsToShow = MessageBoxButtons.YesNo;
					}

					DialogResult result = IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, title, buttonsToShow);

					if(result == DialogResult.Yes)
					{
						try
						{
							SendTo sendToApp = new SendTo();
							sendToApp.Email(emailFiles);
						}
						catch
						{
						}
						tempFiles.Delete();
					}
					else if (result == DialogResult.No)
					{
						tempFiles.Delete();
					}
				}
				else if(emailFiles!=null)
				{
					try
					{
						SendTo sendToApp = new SendTo();
						sendToApp.Email(emailFiles);
					}
					catch
					{
					}
					tempFiles.Delete();
				}

			}
		}

		private void OnSendToProgramsClick(object sender, System.EventArgs e)
		{
			int i=0;
			bool IsImageDocument = false;
			bool IsTextDocument = false;

			string fileType=null;
			StringCollection SelectedFiles = this.SelectedDocumentCollection();

			//because there is no warning for long filenames we still need to work
			//around this by adding our own warning.
			bool LongNameWarning = false;
			if(SelectedFiles != null)
			{
				string[] FilesToConvertArray = new string[SelectedFiles.Count];
				SelectedFiles.CopyTo(FilesToConvertArray,0);
				for(int x =0;x<FilesToConvertArray.Length;x++)
					if(System.IO.Path.GetFileName(FilesToConvertArray[x]).Length >=200)
					{
						LongNameWarning = true;
						SelectedFiles.Remove(FilesToConvertArray[x]);
					}
			}

			if(SelectedFiles!=null)
			{
				for(i=0; i < SelectedFiles.Count; i++)
				{
					// Assign correct extension for proper checking
					fileType = System.IO.Path.GetExtension(SelectedFiles[i].ToString());

					// Check the extension and catch problematic types
					switch (fileType.ToLower(CultureInfo.InvariantCulture))
					{
							// If text or doc, notify the image is already there
						case ".pdf":
						case ".txt":
						case ".doc":
							IsTextDocument = true;
							break;
							// If an image, convert it
						case ".jpg":
						case ".jpeg":
						case ".tif":
						case ".tiff":
							IsImageDocument = true;
							break;
						default:
							break;
					}
				}
			}

			if ( LongNameWarning == true)
			{
				string message = _MyDocsRes.StringResourceManager.GetString("TooLong");
				string title = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, title, MessageBoxButtons.OK);
			}

			if ((IsTextDocument == true) && (IsImageDocument == false))
			{ 
				return;
			}

			if ((IsImageDocument == true) && (IsTextDocument == false))
			{
				if(SelectedFiles != null)
				{
					for(i=0;i<SelectedFiles.Count;i++)
					{
						Size ImageRes = GetResolution(SelectedFiles[i]);
						if (ImageRes.Width < 180 && ImageRes.Height < 180)
						{
							string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ResTooLow)
								+ "  " + _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.SendToFailed);
							string title = (string) SelectedFiles[i];
							IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, title, MessageBoxButtons.OK);			//Failure with message
							return;
						}
					}
					try
					{
						SendTo SendToApp = new SendTo();
						SendToApp.SendToPrograms(SelectedFiles);
					}
					catch
					{
						string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.SendToFailed);
						string title = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
						IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, title, MessageBoxButtons.OK);
					}
				}
			}
			else if(IsImageDocument == true)
			{
				if(IsTextDocument == true)
				{
					string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.CantSendTo);
					string title = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
					IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(message, title, MessageBoxButtons.OK);
				}
			}
		}

		//getting the scan plugin to come up
		private void OnScannerClick(object sender, System.EventArgs e)
		{
			AcquireScan newScan = new AcquireScan();
			newScan.Scan(this);
		}
		#endregion  // OCR , Email , SendTo , Fax and Scanner

		#region ThumbView Event Handlers

		//
		// Opens the document view from the thumbview on a double click
		//  
		//
		public void ThumbDblClickEventHandler(string imagePath)
		{
			OpenDoc(imagePath);
		}


		//
		// Handles the statusBar message for filename on mouse hover
		//
		public void ThumbHoverEventHandler(string imagePath)
		{
			StatusBarFileName = imagePath;
		}


		//
		// Updates the statusbar column to x of y selected
		//
		public void SelectImageEventHandler(string selectedCount)
		{
			StatusBarSelected = selectedCount;
		}


		//
		// Sets the send to programs button enable state
		//
		public void SendToProgEnableEventHandler(bool sendToProgEnable)
		{
			_MenuProgramsButton.Enabled = sendToProgEnable;
		}


		//
		// Sets the send to fax enable state
		//
		public void SendToFaxEnableEventHandler(bool sendToFaxEnable)
		{
			_MenuFaxButton.Enabled = sendToFaxEnable;
		}


		//
		// Event handler to update the view
		//
		public void RefreshViewEventHandler(string directoryPath)
		{
			try
			{
				thumbView1.ClearView();
				if(directoryPath==null)
					BrowseDir(_directoryTree.strRootNodesFromLabelToRealPath(_directoryTree.SelectedNode.FullPath));
				else
					BrowseDir(directoryPath);
			}
			catch (System.IO.IOException error)
			{
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(error.Message.ToString(), 
					_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error),MessageBoxButtons.OK,MessageBoxIcon.Error);
				
				thumbView1.RefreshPageEvenIfFolderArrayIsNull = true;

				String firstPart = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.XOfYSelected);

				StatusBarSelected = string.Format(firstPart,"0", "0");
				thumbView1.SelectAllEnable = false; 
			}
			catch(System.Exception error)
			{
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(error.Message.ToString(), 
					_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error),MessageBoxButtons.OK,MessageBoxIcon.Error);
				
				thumbView1.RefreshPageEvenIfFolderArrayIsNull = false; 

				String firstPart = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.XOfYSelected);
				StatusBarSelected = string.Format(firstPart,"0", "0");
				thumbView1.SelectAllEnable = false; 
			}
		}


		//
		// Event handler to update the view
		//
		public void RefreshViewAfterIOExceptionHandler()
		{
			try
			{
				BrowseDir(_directoryTree.strRootNodesFromLabelToRealPath(_directoryTree.SelectedNode.FullPath));
			}
			catch (System.IO.IOException error)
			{
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(error.Message.ToString(), 
					_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error),MessageBoxButtons.OK,MessageBoxIcon.Error);
				String firstPart = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.XOfYSelected);
				StatusBarSelected = string.Format(firstPart,"0", "0");
				thumbView1.SelectAllEnable = false;
				thumbView1.RefreshPageEvenIfFolderArrayIsNull = true; 
			}
			catch(System.Exception error)
			{
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(error.Message.ToString(), 
					_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error),MessageBoxButtons.OK,MessageBoxIcon.Error);
				
				String firstPart = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.XOfYSelected);
				StatusBarSelected = string.Format(firstPart,"0", "0");
				thumbView1.SelectAllEnable = false;
				thumbView1.RefreshPageEvenIfFolderArrayIsNull = false; 
			}
		}


		//
		//  Sets the state of "Convert To Text" button
		//
		public void ConvertToTextEnableEventHandler(bool convertToTextEnable)
		{
			_MenuOCRButton.Enabled = convertToTextEnable;
		}
		#endregion

		#region The OpenDoc View Event Handlers

		//
		// Saves the output to a file
		//
		public void SaveAsHandler()
		{
			String sFile = null;
			if(myDocsPrefs.WarnWhenSave== true)
			{
				string message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.AnnWarning);
				string title = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Warning);
				string buttonText = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.DoNotDisplay);
					
				bool dontDisplay = false;

				// Show Warning Notice
				DialogResult result =	IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.ShowWithCheckbox(message,
					title,
					buttonText,
					ref dontDisplay,
					MessageBoxButtons.YesNo);

				// If the user says "Yes" then create the file to output
				//
				if(result == DialogResult.Yes)
				{
					sFile = openDocView1.SaveDoc();

					// Turn off "Show Warning Notice"
					//
					myDocsPrefs.WarnWhenSave = !dontDisplay;
				}
			}
			else
			{
				sFile = openDocView1.SaveDoc();
			}

			if(sFile != null)
			{
				System.IO.FileInfo savedFile = new System.IO.FileInfo(sFile);
				string savedToDir = savedFile.Directory.FullName;
				string currentDir = _directoryTree.strRootNodesFromLabelToRealPath(_directoryTree.SelectedNode.FullPath);
			
				if(savedToDir.ToLower(CultureInfo.CurrentCulture) == currentDir.ToLower(CultureInfo.CurrentCulture))
					thumbView1.RefreshThumbViewPanel(null);
			}
		}


		//
		// Zooms In the image
		//
		public void ZoomInHandler()
		{
			openDocView1.ZoomIn();
		}


		//
		// Zooms Out the image
		//
		public void ZoomOutHandler()
		{
			openDocView1.ZoomOut();
		}


		//
		// Show next Image
		//
		public void NextPageHandler()
		{
			openDocView1.ShowNextPage();
			_openDocControlPanel.SetPageLabel(openDocView1.CurrentPage,openDocView1.PageCount);
		}


		//
		// Show the Previous image
		//
		public void PrevPageHandler()
		{
			openDocView1.ShowPrevPage();
			_openDocControlPanel.SetPageLabel(openDocView1.CurrentPage,openDocView1.PageCount);
		}


		//
		//  Handles the button states of the various annotation functions
		//
		public void AnnotationHandler(AnnToolConstants annotateTool)
		{
			openDocView1.AnnotateTool = annotateTool;
		}


		//
		//open the text or content of the file.
		//
		private void OpenDoc(string imagePath)
		{
			if(imagePath ==null)
				return;

			string ext;
			ProcessStartInfo psi;

			if(File.Exists(imagePath))
			{
				ext = Path.GetExtension(imagePath);
				switch (ext.ToLower(CultureInfo.InvariantCulture))
				{
					case ".jpg":
					case ".jpeg":
					case ".tif":
					case ".tiff":
						// Switch from thumbview to openDoc view for jpg and tiff
						SwitchToOpenDocView(imagePath);
						break;
					case ".doc":
					case ".txt":
					case ".pdf":
						try 	// Open it with the app for the document
						{
							psi = new ProcessStartInfo();
							psi.Verb = "Open";
							psi.FileName = imagePath;
							Process.Start(psi);
						}
						catch(Exception err)
						{
							IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(err.Message, imagePath,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

						break;

					// Ignore other file types
					default:
						break;
				}
			}
			else
			{
                string fileMissing = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.FileMissing);
                string refresh_message = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.RefreshView);
                string err = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);

				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(fileMissing+"  "+refresh_message, err,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		//
		// switches the view from thumbnails to open document view
		//
		private void SwitchToOpenDocView(string imagePath)
		{
			// First set the state of both the buttons
			_ViewPageButton.Pressed   = true;
			_ViewThumbnailButton.Pressed = false;

			// Turn off "My Documents" panel
			_directoryTree.Hide();
			_directoryTree.SendToBack();

			// Blank out the Thumbnail view
			thumbView1.Hide();
			thumbView1.SendToBack();

			// Change sendto button Enable/Disable
			_MenuScanButton.Enabled = false;
			_MenuOCRButton.Enabled  = false; 
			_MenuEmailButton.Enabled = false;
			_MenuFaxButton.Enabled = false;
			_MenuProgramsButton.Enabled = false;

			_openDocControlPanel.Visible = true;
			_openDocControlPanel.BringToFront();
            
			openDocView1.Visible = true;
			openDocView1.BringToFront();            

			//change the label on the left hand pane "file"
			_myDocControlPanelLabel.Text = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ControlPanelTextAnnot);

			try
			{
				// Actually make the openDocView visible
				openDocView1.ShowDoc(imagePath);
				
				// Update the document name at the bottom
				this.StatusBarFileName = imagePath;

				// Disable convert to text button for pdf files
				string ext = Path.GetExtension(imagePath);
				if (string.Compare(ext,".pdf",true) == 0)
				{
					_MenuOCRButton.Enabled  = false;
				}

				//make page controls not displayed for single page doc.
				if (openDocView1.IsMultiPage())
				{
					_openDocControlPanel.SetPageLabel(openDocView1.CurrentPage,openDocView1.PageCount);
					_openDocControlPanel.ShowMultiPageControls();
				}
				else
				{
					_openDocControlPanel.HideMultiPageControls();
				}

				_Mode = DocViewerMode.Annotation;
				_WorkArea.Refresh();
			}
			catch(LEAD.Exception)
			{
				SwitchToThumbnailView();
			}
			catch (Exception DocEx)
			{
				MessageBox.Show(DocEx.Message, _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error));
				SwitchToThumbnailView();
			}
		}


		//
		// Switches the view from Open Document view to Thumbnail view
		//
		private void SwitchToThumbnailView()
		{
			if(openDocView1.DocumentModified)
			{
				DialogResult res;
				res = IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show( 
					_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.LeaveViewPage),
					_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Warning),
					MessageBoxButtons.YesNoCancel);

				if(res == DialogResult.Yes)
				{
					openDocView1.SaveDoc();
				}
				else if (res == DialogResult.No)
				{
					openDocView1.DocumentModified = false;
				}
				else if (res == DialogResult.Cancel)
				{
					return;
				}
			}

			// First set the state of both the buttons
			_ViewPageButton.Pressed   = false;
			_ViewThumbnailButton.Pressed = true;

			_openDocControlPanel.Hide();
			_openDocControlPanel.SendToBack();

			openDocView1.Hide();
			openDocView1.SendToBack();
			openDocView1.CleanUp();

			// Turn on "My Documents" panel
			_directoryTree.Show();
			_directoryTree.BringToFront();

			// Show the Thumbnail view
			thumbView1.Show();
			thumbView1.BringToFront();

			//change the label on the left hand pane "file"
			_myDocControlPanelLabel.Text = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.ControlPanelTextFolder);

			//
			// Enable  Buttons
			//
			_MenuScanButton.Enabled = true;

			//if there is no file seleced in the image area then enable all the buttons 
			//this is done for the first file loaded in, in the directory

			if(this.thumbView1.SelectedAssetList.Count == 0)
			{
				_MenuOCRButton.Enabled  = true; 
				_MenuEmailButton.Enabled = true;
				_MenuFaxButton.Enabled = true;
				_MenuProgramsButton.Enabled = true;
			}
			else	//else based on what is selected
			{
				//for jpg, tif and jpeg enable all the buttons
				for(int i =0; i<this.thumbView1.SelectedAssetList.Count; i++)
				{
					string Extension = Path.GetExtension(this.thumbView1.SelectedAssetList[i].PathName);

					if((string.Compare(Extension,".jpg",true)==0) 
						|| (string.Compare(Extension,".tif",true)==0)
						|| (string.Compare(Extension,".jpeg",true)==0)
						|| (string.Compare(Extension,".tiff",true)==0))
					{
						_MenuOCRButton.Enabled  = true; 
						_MenuEmailButton.Enabled = true;
						_MenuFaxButton.Enabled = true;
						_MenuProgramsButton.Enabled = true;
						break;
					}
				}
			}

			_Mode = DocViewerMode.Thumbnail;
			_WorkArea.Refresh();

			//code to scroll to the relevant and lit thumbnail
			int ThumbPanelIndex = thumbView1.FindAsset(this._ContextMenuViewFile);
			if(ThumbPanelIndex!=-1)
				thumbView1.HighlightPanel(ThumbPanelIndex);
			
			//resetting the view file
			this._ContextMenuViewFile = null;

		}
		#endregion				// The OpenDoc View Event Handlers

		#region Header button click methods
		// Open the image file selected
		private void OnViewPageClick(object sender, System.EventArgs e)
		{
			//Fix for defect number: #WinNT00150020
			thumbView1.Focus();
			if(_Mode!=DocViewerMode.Annotation)
			{
				if(thumbView1.LastSelectedItem!=null)
					OpenDoc(thumbView1.LastSelectedItem);
				else
				{
					string err = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Warning);
					IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.NoFilesSelected), err, MessageBoxButtons.OK);
				}
			}
		}

		//
		//Shows the thumbnail view
		//
		private void OnViewThumbClick(object sender, System.EventArgs e)
		{
			SwitchToThumbnailView();
		}
		#endregion	// Header button click methods

		#region Shortcut Menu Event Handlers

		//
		// Gets the label from the clicked panel
		//
		private String GetThumbLabel(System.Windows.Forms.MenuItem menuItem )
		{
			System.Windows.Forms.Panel myThumb = null;

			OVContextMenu myColl = (OVContextMenu)menuItem.Parent;

			// If the source control is a image
			//
			if(myColl.SourceControl is LEAD.Windows.Forms.PictureBox)
			{
				LEAD.Windows.Forms.PictureBox  temp = (LEAD.Windows.Forms.PictureBox)myColl.SourceControl;
				myThumb = (System.Windows.Forms.Panel)temp.Parent;
				myThumb = (System.Windows.Forms.Panel)myThumb.Parent;
			}
			else if(myColl.SourceControl is System.Windows.Forms.Label) //if you are right clicking only on the labels...
			{
				System.Windows.Forms.Label temp = (System.Windows.Forms.Label)myColl.SourceControl;
				myThumb = (System.Windows.Forms.Panel)temp.Parent;				
			}

			if (myThumb != null)
			{
				IXVEVO.CUE.Windows.Controls.OneVoice.HPPictureBox thumbnail = 
					(IXVEVO.CUE.Windows.Controls.OneVoice.HPPictureBox)myThumb.Parent;
				return(thumbnail.Label);
			}
			
			return(null);
			
		}
		//
		// Opens the selected document
		//
		private void OnViewPageMenuClick(object sender, System.EventArgs e)
		{
			//Fix for defect number: WinNT00150008
			thumbView1.Focus();
			System.Windows.Forms.MenuItem menuItem = (System.Windows.Forms.MenuItem)sender;
			String label = GetThumbLabel(menuItem);
			this._ContextMenuViewFile = label;
			OpenDoc(label);
		}

		//
		// Deletes the selected document from the File System
		//
		private void OnDeleteMenuClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MenuItem menuItem = (System.Windows.Forms.MenuItem)sender;
			String label = GetThumbLabel(menuItem);
			thumbView1.DeleteMenuItemReturned(label);
		}


		//
		// Renames the document label
		//
		private void OnRenameMenuClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MenuItem menuItem = (System.Windows.Forms.MenuItem)sender;
			String label = GetThumbLabel(menuItem);
			thumbView1.RenameMenuItemReturned(label);
		}


		//
		// Finds the properties of the selected document
		//
		private void OnPropertiesMenuClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MenuItem menuItem = (System.Windows.Forms.MenuItem)sender;
			String label = GetThumbLabel(menuItem);
			DocProperties  p = new DocProperties ();
			p.FillInFields(label);
			p.ShowDialog();
		}


		//
		// Displays filename at the thumb label panel
		//
		private void OnShowFileNameClick(object sender, System.EventArgs e)
		{
			_TextFileNameMenu.Checked = true;
			_TextFileDateMenu.Checked = false;
			_TextNoLabelMenu.Checked = false;
			thumbView1.ShowFileNameMenuItemReturned();
		}


		//
		// Diplays the last modified date under the thumb nail
		//
		private void OnShowFileDateClick(object sender, System.EventArgs e)
		{
			_TextFileNameMenu.Checked = false;
			_TextFileDateMenu.Checked = true;
			_TextNoLabelMenu.Checked = false;
			thumbView1.ShowFileDateMenuItemReturned();
		}


		//
		// Removes the label under the thumbs
		//
		private void OnShowNoLabelClick(object sender, System.EventArgs e)
		{
			_TextFileNameMenu.Checked = false;
			_TextFileDateMenu.Checked = false;
			_TextNoLabelMenu.Checked = true;
			thumbView1.ShowNoLabelMenuItemReturned();
		}

		//
		// disables rename if the menu item is not Filename
		//
		private void OnContextMenuPopup(object sender, System.EventArgs e)
		{
			if (_TextFileDateMenu.Checked || _TextNoLabelMenu.Checked)
			{
				_TextRenameMenu.Enabled = false;
			}
			else
			{
				_TextRenameMenu.Enabled = true;
			}

			if (!(_TextFileNameMenu.Checked || _TextFileDateMenu.Checked || _TextNoLabelMenu.Checked))
			{
				_TextFileNameMenu.Checked = true;
			}
		}
		#endregion	// Shortcut Menu Handler Methods

        #region Help Methods
		//
		//surfaces Help->My Documents
		//
		//
        private void OnDocumentsHelpMenuClick(object sender, System.EventArgs e)
        {
            try
            {
                Tapas.LaunchHelp(this.Handle,HelpStrings.MyDocuments);
            }
            catch
            { }
        }

		//
		//surfaces Help->Troubleshooting
		//
		//
        private void OnTroubleshootHelpMenuClick(object sender, System.EventArgs e)
        {
            try
            {
				Tapas.LaunchHelp(this.Handle,HelpStrings.Troubleshooting1);
            }
            catch
            { }
        }

		//
		//surfaces about box
		//
		//
		private void AboutMenuClick(object sender, System.EventArgs e)
		{
			_Framework.LaunchAboutBox();
		}
		#endregion

		//
		// OnSendToClick
		//
		private void OnSendToClick(object sender, SendToControl.MenuSizeChangedEventArgs e)
		{
		}

		#region	Работа с папками
		//
		// Display directory after creating the main form.
		//
		private void _ControlArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(BrowseDirCalled == false)
			{
				_myDocControlPanel.Paint-=new PaintEventHandler(_ControlArea_Paint);

				string strStartupFolder = null;
				strStartupFolder = _directoryTree.strRootNodesFromLabelToRealPath(_directoryTree._strFirstPartOfMyDocs);

				try
				{
					if(OpenScanFolder == true)
					{
						strStartupFolder = _FullScanFolder;
						if(_Mode == DocViewerMode.Annotation)
							SwitchToThumbnailView();
					}
					else if(_MyDocumentsState._StartupFolder!=null)
					{
						//convert the old tree path into a real path for this tree
						strStartupFolder = _directoryTree.strRootNodesFromLabelToRealPath(_MyDocumentsState._StartupFolder);
					}

				}
				catch
				{
				}
				finally
				{
					// we got the right directory here
					try
					{
						string[] test = Directory.GetFiles(strStartupFolder);
					}
					catch
					{
						strStartupFolder = _directoryTree.strRootNodesFromLabelToRealPath(_directoryTree._strFirstPartOfMyDocs);
					}
					_directoryTree.ExpandPath(strStartupFolder, true);
					BrowseDirCalled = true;
				}
			} //end if not already called once
		}
		#endregion

		#region Miscellaneous methods
		private Size GetResolution(string  fileName)
		{
			Size ImageSize = new Size(0,0);
			try
			{
				// Construct the object to get the codecs class
				Codecs.Codecs ImageInfo = new Codecs.Codecs();

				// Set the Page to 0 what is the first
				int PageNumber = 0;

				// Call the object to get some information
				ImageInfo.GetInfo(fileName, PageNumber, Codecs.Codecs.GetInfoFlagsConstants.TotalPages);

				ImageSize = ImageInfo.InfoResolutionSize;
			}
			catch
			{
			}
			return ImageSize;
		}

		#endregion

		#region IHelp Members

		/// <summary>
		/// return the Text properly internationallized Text that is needed for the frameworks help menu
		/// </summary>
		public string HelpMenuItemLabel()
		{
			return _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.TabText);
		}

		public void ShowHelp()
		{
		}
		#endregion
		#endregion	// Class implementation

		#region Theming
		//used to draw the optmized UI
		public void _WorkareaHeader_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			using(SolidBrush backgroundBrush = new SolidBrush(_BackgroundColor))
				using(SolidBrush shadowBrush = new SolidBrush(_ShadowColor))
				{
					DrawChildDividers(g);
				}
		}

		/// <summary>
		/// Method to draw the vertical line dividers between children when applicable
		/// </summary>
		private void DrawChildDividers(Graphics g)
		{
			using(Pen shadowPen = new Pen(_ShadowColor))
				using(Pen highlightPen = new Pen(_HighlightColor))
				{
					int x;

					//1. View Button frame
					x = _ViewButtonsPanel.Location.X + _ViewButtonsPanel.Width;
					DrawDivider(x, g, shadowPen, highlightPen);

					//2. OCR, Scan frame
					x = _ScanButtonsPanel.Location.X + _ScanButtonsPanel.Width;
					DrawDivider(x, g, shadowPen, highlightPen);

					//3.SendTo frame
					x = _SendButtonsPanel.Location.X + _SendButtonsPanel.Width ;
					DrawDivider(x, g, shadowPen, highlightPen);
				}
		}

		protected void DrawDivider(int x, Graphics g, Pen shadowPen, Pen highlightPen)
		{
			if(x + 1 < this.Width)
			{
				g.DrawLine(shadowPen, x, 0, x, this.ClientRectangle.Height - DropShadowHeight - 1);
				g.DrawLine(highlightPen, x + 1, 0, x + 1, this.ClientRectangle.Height - DropShadowHeight - 1);
			}
		}

		#endregion
		/// <summary>
		/// Handles the Send As Email button click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _MenuEmailButton_Click(object sender, System.EventArgs e)
		{	
			_EmailContextMenu.Show(_MenuEmailButton, new Point(_MenuEmailButton.Location.X, _MenuEmailButton.Location.Y));
		}
	}	// MyDocsTabForm 
	#endregion
}
