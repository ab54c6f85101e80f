using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using OneVoiceSkin = IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Thumbnails;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using LEAD.Windows.Forms;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using Control = System.Windows.Forms.Control;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// Base class for trays serving as thumbnail access for Galleries
	/// </summary>
	public class TrayBase : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		private readonly CultureInfo _INVARIANT_CULTURE = CultureInfo.InvariantCulture;
		int _HeaderSize = 25;
		int _PictureBoxWidthHeight = 38;
		int _MaxHighLightSize = 3;
		int _UnselectedBorderSize = 1;
		int _SelectedInnerBorderSize = 2;
		int _SelectedOuterBorderSize = 1;

		int _LeftSpacing = 23;
		int _BetweenSpacing = 4;

		ArrayList _ItemTrayPanelList;
		ArrayList _ItemTrayFileList;
		int _CurrentSelection = -1;
		int _PanelWidthHeight = 0;
		int _ItemTrayPanelHeight = 0;

		int _ScrollBarSize = 20;

		Color _ColorUnselectedIdle;
		Color _ColorUnselectedMouseOver;
		Color _ColorSelectedIdle;
		Color _ColorSelectedMouseOver;
		Color _ColorSelectedBorder;

		Color _LabelHighlightColor;
		Color _LabelForeColor;

		int _FirstFileShowing;
		System.Windows.Forms.Panel _ScrollPanel;

		ToolTip _ToolTip;

		private MouseEventHandler _TrayMouseDownHandler;
		private MouseEventHandler _TrayMouseUpHandler;
		private MouseEventHandler _TrayMouseMoveHandler;
		private int _TrayMouseDownIndex;

		private int _LastIsInTrayIndex = -1;

		private ItemTrayPanel _HoverItemTrayPanel = null;

		private Timer _HoverCheckTimer;

		private Timer _GenerateThumbnailTimer;
		private int _GenerateThumbnailFirstIndex = -1;
		private int _GenerateThumbnailLastIndex = -1;
		private int _GenerateThumbnailFirstFileShowing = 0;

		/// <summary>
		/// Event announcing that a thumbnail was updated, currently only for tray display updates
		/// </summary>
		public event TrayItemHandler ThumbnailUpdated;
		/// <summary>
		/// Event announcing that a new tray item was selected
		/// </summary>
		public event TrayItemHandler NewItemSelected;
		/// <summary>
		/// Event announcing an asset was added to the tray
		/// </summary>
		public event TrayItemHandler ItemAdded;
		/// <summary>
		/// Event announcing an asset was removed from the tray
		/// </summary>
		public event TrayItemHandler ItemRemoved;
		/// <summary>
		/// Event announcing the user removed the item from the tray by right clicking and choosing 'Remove From Tray'
		/// </summary>
		public event RemovedEventHandler Removed;
				
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _TrayItemPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _TrayHeaderPanel;

		/// <summary>
		/// Constructor, setting up events and controls
		/// </summary>
		public TrayBase()
		{

			//init the form
			InitializeComponent();
			
			//init the display variables
			_TrayMouseDownIndex = -1;
			_TrayMouseDownHandler = new MouseEventHandler(TrayMouseDown);
			_TrayMouseUpHandler = new MouseEventHandler(TrayMouseUp);
			_TrayMouseMoveHandler = new MouseEventHandler(TrayMouseMove);
			
			//create the pictureboxes and panels we show our files in
			_ItemTrayPanelList = new ArrayList();
			// This is the picture area plus the widest highlight on both sides: 38 + 3 * 2 = 44.
			// One slot along the tray is this plus _BetweenSpacing, which is 48.
			_PanelWidthHeight = _PictureBoxWidthHeight + _MaxHighLightSize * 2;

			// The item row's height leaves room for the horizontal scroll bar under the panels.
			_ItemTrayPanelHeight = _PanelWidthHeight + _ScrollBarSize;

			// This runs while _TrayItemPanel still has its designer size. TrayItemPanel_Resize
			// recomputes the count when the real size is known.
			AdjustPanelCount();

			_ScrollPanel = new System.Windows.Forms.Panel();

			_ItemTrayFileList = new ArrayList();

			//create the mouse exit timer
			_HoverCheckTimer = new Timer();
			_HoverCheckTimer.Tick +=new EventHandler(HoverCheckTimerCallback);
			// The hover highlight is cleared by polling, because leaving the tray through a gap
			// between child panels raises no MouseMove on the panel that was highlighted.
			_HoverCheckTimer.Interval = 3000; //three seconds
			
			_GenerateThumbnailTimer = new Timer();
			_GenerateThumbnailTimer.Tick +=new EventHandler(GenerateThumbnailTimerCallback);
			// The timer only does work once DisplayThumbnails has recorded a range of files
			// without thumbnails and the scroll position has stayed the same since then. While the
			// user keeps scrolling, generation is put off.
			_GenerateThumbnailTimer.Interval = 500; //use half second idle time before starting any thumbnail
                                                    //generation


			//attach the various events we use in this control
			_TrayItemPanel.Paint += new PaintEventHandler(TrayItemPanel_Paint);
			_TrayItemPanel.Resize += new EventHandler(TrayItemPanel_Resize);
			_FirstFileShowing = 0;

			_ToolTip = new ToolTip();

			// The timer is started before any item exists. It stays idle until a range is
			// recorded.
			StartGeneratingThumbnails();
		}

		#region Form Handling

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			if (!DesignMode)
			{
				LoadOVColors();
			}
		}
		
		/// <summary>
		/// Load the appropriate colors from the current skin
		/// </summary>
		private void LoadOVColors()
		{
			if (!DesignMode)
			{
                Color White = OneVoiceSkin.Skin.GetColor("White");
                Color Grey2 = OneVoiceSkin.Skin.GetColor("Grey2");

                _TrayItemPanel.BackColor = White;
                _TrayHeaderPanel.BackColor = White;

				_ColorUnselectedIdle = White;
                _ColorUnselectedMouseOver = Grey2;
                _ColorSelectedIdle = White;
                _ColorSelectedMouseOver = Grey2;
                _ColorSelectedBorder = OneVoiceSkin.Skin.GetColor("Color8");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Stopping the hover timer first means no Tick can reach controls that are being
			// disposed.
			CleanUpOnExit();
			if( disposing )
			{
				_GenerateThumbnailTimer.Stop();
				_GenerateThumbnailTimer.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrayBase));
			this._TrayItemPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._TrayHeaderPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this.SuspendLayout();
			// 
			// _TrayItemPanel
			// 
			this._TrayItemPanel.AutoScroll = true;
			this._TrayItemPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._TrayItemPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._TrayItemPanel.BackColor = System.Drawing.SystemColors.Control;
			this._TrayItemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._TrayItemPanel.Font = ((System.Drawing.Font)(resources.GetObject("_TrayItemPanel.Font")));
			this._TrayItemPanel.Location = ((System.Drawing.Point)(resources.GetObject("_TrayItemPanel.Location")));
			this._TrayItemPanel.Name = "_TrayItemPanel";
			this._TrayItemPanel.Size = ((System.Drawing.Size)(resources.GetObject("_TrayItemPanel.Size")));
			this._TrayItemPanel.TabIndex = 5;
			this._TrayItemPanel.Paint += new System.Windows.Forms.PaintEventHandler(this._TrayItemPanel_Paint);
			// 
			// _TrayHeaderPanel
			// 
			this._TrayHeaderPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._TrayHeaderPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._TrayHeaderPanel.BackColor = System.Drawing.SystemColors.Control;
			this._TrayHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._TrayHeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("_TrayHeaderPanel.Font")));
			this._TrayHeaderPanel.Location = ((System.Drawing.Point)(resources.GetObject("_TrayHeaderPanel.Location")));
			this._TrayHeaderPanel.Name = "_TrayHeaderPanel";
			this._TrayHeaderPanel.Size = ((System.Drawing.Size)(resources.GetObject("_TrayHeaderPanel.Size")));
			this._TrayHeaderPanel.TabIndex = 4;
			// 
			// TrayBase
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this._TrayItemPanel);
			this.Controls.Add(this._TrayHeaderPanel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TrayBase";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Notify subscribers of the removed event
		/// </summary>
		/// <param name="e">Event data</param>
		protected virtual void OnRemovedFromTray(RemovedEventArgs e)
		{
			if (Removed != null)
			{
				Removed(this, e);
			}
		}

		private void TrayMouseLeave(object sender, System.EventArgs e)
		{
			Control c = null;
			
			try
			{		
				c = (Control)sender;
			}
			catch{}
			
			if (c != null)
			{
				c.Cursor = System.Windows.Forms.Cursors.Default;
				c.ForeColor = _LabelForeColor;
			}
		}
		
		private void TrayMouseEnter(object sender, System.EventArgs e)
		{
			Control c = null;

			try
			{	
				c = (Control)sender;
			}
			catch{}
			
			if (c != null)
			{
				c.Cursor = System.Windows.Forms.Cursors.Hand;
				c.ForeColor = _LabelHighlightColor;
			}
		}

		#endregion
		
		#region Control Behaviors
		
		/// <summary>
		/// Start generation of the thumbnails.  This is called automatically as part of the constructor.
		/// </summary>
		public void StartGeneratingThumbnails()
		{
			_GenerateThumbnailTimer.Start();
		}

		/// <summary>
		/// Stop thumbnails from being generated.  Call this to lower processor/disk usage when the control isnt showing.
		/// </summary>
		public void StopGeneratingThumbnails()
		{
			_GenerateThumbnailTimer.Stop();
		}
		
		/// <summary>
		/// Return all items in the tray
		/// </summary>
		/// <returns>AssetList of all the items in the tray</returns>
		public AssetList AllItems()
		{
			if (_ItemTrayFileList.Count == 0)
				return null;

			AssetList assetList = new AssetList();
			
			for (int i = 0; i < _ItemTrayFileList.Count; i++)
			{
				assetList.Add(((ItemTrayFile)_ItemTrayFileList[i]).Asset);
			}
			
			return assetList;
		}

		/// <summary>
		/// Select the item in the tray specified by asset, used by tray nav controls
		/// </summary>
		/// <param name="asset">Asset to show as selected</param>
		public void SelectItem(AssetBase asset)
		{
			if (asset != null)
			{
				int f = FindFile(asset);
				if (f != -1)
				{
					SelectItem(f, true);
					MakeCurrentVisible();
					_TrayItemPanel.Refresh();
				}
			}
		}
		
		private void SelectItem(int i, bool notifyEvenIfCurrent)
		{
			if (i < 0 || i >= _ItemTrayFileList.Count)
				return;
			
			ItemTrayFile itf;
			ItemTrayPanel itp;
				
			// Selecting the item that is already current changes no layout. The event is raised
			// again only when the caller asks for that, as a click on the current item does.
			if (i == _CurrentSelection)
			{
				if (notifyEvenIfCurrent)
				{
					if (NewItemSelected != null)
					{
						if (_CurrentSelection >= 0 && _CurrentSelection < _ItemTrayFileList.Count)
						{
							itf = (ItemTrayFile)_ItemTrayFileList[_CurrentSelection];
							TrayEventArgs e = new TrayEventArgs();
							e.Asset = itf.Asset;     
							NewItemSelected(this, e);
						}
					}
				}
				return;
			}

			itp = null;
			
			// The previous panel is captured before _CurrentSelection changes, so it can be drawn
			// unselected afterwards.
			if (_CurrentSelection != -1)
			{
				itf = (ItemTrayFile)_ItemTrayFileList[_CurrentSelection];
				if (itf.itp != null)
					itp = itf.itp;
			}

			_TrayItemPanel.SuspendLayout();
			
			_CurrentSelection = i;
			itf = (ItemTrayFile)_ItemTrayFileList[_CurrentSelection];
			if (itf.itp != null)
			{
				RelayoutPanels(itf.itp);
			}
			if (itp != null)
			{
				RelayoutPanels(itp);
			}
			
			_TrayItemPanel.ResumeLayout();

			if (NewItemSelected != null)
			{
				TrayEventArgs e = new TrayEventArgs();
				e.Asset = itf.Asset;     
				NewItemSelected(this, e);
			}
		}
		
		private LEAD.Drawing.Image ScaleThumbnail(LEAD.Drawing.Image thumbnail)
		{			
			LEAD.Drawing.Image newthumbnail = null;

			float scaleFactorX = 1;
			float scaleFactorY = 1;
			float scaleFactor;

			int squareBoxSize = _HeaderSize;
			
			// The box size comes from the first panel's picture box; the _HeaderSize starting
			// value is replaced here.
			squareBoxSize = ((ItemTrayPanel)_ItemTrayPanelList[0]).pb.Height;

			if (thumbnail.Width > squareBoxSize)
			{
				// The smaller of the two factors keeps the aspect ratio, and each factor stays at
				// 1 when that side already fits.
				scaleFactorX = (float)squareBoxSize / (float)thumbnail.Width;
			}

			if (thumbnail.Height > squareBoxSize)
			{
				scaleFactorY = (float)squareBoxSize / (float)thumbnail.Height;
			}
			
			if (scaleFactorX < scaleFactorY)
			{
				scaleFactor = scaleFactorX ;
			}
			else
			{
				scaleFactor = scaleFactorY;
			}

			int newHeight = (int)(scaleFactor * thumbnail.Height);
			int newWidth = (int)(scaleFactor * thumbnail.Width);

			IntPtr thumbnailAbort = new IntPtr();
			thumbnailAbort = IntPtr.Zero;

			try
			{
				newthumbnail = thumbnail.GetThumbnailImage(newWidth, newHeight, null, thumbnailAbort);
			}
			catch (LEAD.Exception)
			{
				newthumbnail = null;
			}
			
			return newthumbnail;
		}
		
		/// <summary>
		/// Update the name of the item in the tray
		/// </summary>
		/// <param name="asset">the asset for which the name is changed</param>
		public void RenamedItem(AssetBase asset)
		{
			int f = FindFile(asset);
			
			if (f == -1)
				return;

			ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[f];
						
			// Tooltips can only be updated while the file is bound to a panel; other files get the
			// new path when a panel is bound to them.
			if (itf.itp != null)
			{
				_ToolTip.SetToolTip(itf.itp.pb, asset.PathName);
				_ToolTip.SetToolTip(itf.itp.pl, asset.PathName);
			}
		}

		/// <summary>
		/// Add a list of items to the tray
		/// </summary>
		/// <param name="assetList">assets to add</param>
		public void AddItem(AssetList assetList)
		{	
			Cursor.Current = Cursors.WaitCursor;

			for (int i = 0; i < assetList.Count; i++)
			{
				if (assetList[i] != null)
				{
					AddItemPrivate(assetList[i], false, false, -1);
					// Once the files fill every panel, the row is drawn before the rest are added.
					// The call at the end of the loop still runs for the full list.
					if (_ItemTrayFileList.Count == _ItemTrayPanelList.Count)
						DisplayThumbnails();
					
					// Every tenth file, the scroll marker is moved so the scroll extent keeps up
					// while long lists are being added.
					if (_ItemTrayFileList.Count % 10 == 0)
						AddBottomPanel();
				}
			}
							
			DisplayThumbnails();
			
			Cursor.Current = Cursors.Default;

			// The first item is selected automatically only when nothing was selected before.
			if (_CurrentSelection == -1 && _ItemTrayFileList.Count > 0)
			{
				SelectItem(0, false);
			}
		}

		/// <summary>
		/// Add an item to the end of the tray
		/// </summary>
		/// <param name="asset">asset to add</param>
		/// <param name="bSelected">whether to select this item after adding it</param>
		public void AddItem(AssetBase asset, bool bSelected)
		{
			AddItemPrivate(asset, bSelected, true, -1);
			DisplayThumbnails();
			MakeCurrentVisible();
			
			if (_CurrentSelection == -1 && _ItemTrayFileList.Count > 0)
			{
				SelectItem(0, false);
			}
		}

		/// <summary>
		/// Private add utility function
		/// </summary>
		/// <param name="asset">items to add</param>
		/// <param name="bSelected">whether to select the added items</param>
		/// <param name="searchForDuplicates">whether to search for duplicates before adding</param>
		/// <param name="atIndex">Index to add at, -1 means end of list</param>
		private void AddItemPrivate(AssetBase asset, bool bSelected, bool searchForDuplicates, int atIndex)
		{
			if (asset == null)
				return;

			ItemTrayFile itf;
			int found = -1;
			
			if (searchForDuplicates)
				found = FindFile(asset);

			if (found != -1)
			{
				//already there so we go to it..
				if (found < atIndex)
				{
					//we are reordering the list as we got here, so adjust our atIndex
					atIndex --;
				}


				// An out-of-range atIndex, including -1, leaves the existing entry where it is; it
				// is only selected if asked.
				if (atIndex >= 0 && atIndex < _ItemTrayFileList.Count)
				{
					//make sure we update any reorder
					itf = (ItemTrayFile)_ItemTrayFileList[found];
					_ItemTrayFileList.RemoveAt(found);
					_ItemTrayFileList.Insert(atIndex, itf);


					found = atIndex;
				}

				if (bSelected)
					SelectItem(found, false);
				
				return;
			}

			itf = new ItemTrayFile(asset);

			if (atIndex >= 0 && atIndex < _ItemTrayFileList.Count)
				_ItemTrayFileList.Insert(atIndex, itf);
			else
				_ItemTrayFileList.Add(itf);

			// Each file added to the tray takes a thumbnail reference on its asset.
			// RemoveItemPrivate gives it back through DisposeThumbnail.
			asset.IncrementThumbnailReferenceCount();

			if (ItemAdded != null)
			{
				TrayEventArgs e = new TrayEventArgs();
				e.Asset = asset;     
				
				ItemAdded(this, e);
			}

			if (bSelected)
				SelectItem(_ItemTrayFileList.Count - 1, false);
		}

		/// <summary>
		/// Remove an item from the tray
		/// </summary>
		/// <param name="index">The index of the item to remove based on its position in the tray</param>
		public void RemoveItem(int index)
		{
			if (index < 0 || index >= _ItemTrayFileList.Count)
				return;

			ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[index];
			
			RemoveItemPrivate(itf.Asset);
			DisplayThumbnails(); 
		}

		/// <summary>
		/// Remove an item from the tray
		/// </summary>
		/// <param name="assetList">list of assets to remove</param>
		public void RemoveItem(AssetList assetList)
		{
			if (assetList == null)
				return;

			for (int i = 0; i < assetList.Count; i++)
			{
				if (assetList[i] != null)
				{
					RemoveItemPrivate(assetList[i]);
				}
			}
			DisplayThumbnails(); 
		}

		/// <summary>
		/// Remove an item from the tray
		/// </summary>
		/// <param name="asset">asset to remove</param>
		public void RemoveItem(AssetBase asset)
		{
			RemoveItemPrivate(asset);
			DisplayThumbnails();
		}

		/// <summary>
		/// Private remove utility function
		/// </summary>
		/// <param name="asset">asset to remove</param>
		private void RemoveItemPrivate(AssetBase asset)
		{
			int found = FindFile(asset);
			
			if (found == -1) 
				return;
						
			// Removing the selected item leaves nothing selected, and subscribers get a null
			// asset. Removing an item before the selection moves the index down so it still points
			// at the same file.
			if (found == _CurrentSelection)
			{
				_CurrentSelection = -1;

				if (NewItemSelected != null)
				{
					TrayEventArgs e = new TrayEventArgs();
					e.Asset = null;     

					NewItemSelected(this, e);
				}
			}
			else if (found < _CurrentSelection)
			{
				_CurrentSelection--;
			} 
				

			ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[found];
			_ItemTrayFileList.RemoveAt(found);

			if (ItemRemoved != null)
			{   
				TrayEventArgs e = new TrayEventArgs();
				e.Asset = asset;

				ItemRemoved(this, e);
			}

			// The tray's thumbnail reference is released only after ItemRemoved has fired, so
			// handlers can still use the asset's thumbnail.
			itf.Asset.DisposeThumbnail(false);
			itf = null;
		}
		
		/// <summary>
		/// Find the corresponding panel of the passed in arguemnt
		/// </summary>
		/// <param name="sender">a control which we want to find corresponding item tray panel</param>
		/// <returns>index to the _ItemTrayPanelList</returns>
		private int FindPanel(object sender)
		{
			for (int i = 0; i < _ItemTrayPanelList.Count; i++)
			{
				ItemTrayPanel itp = (ItemTrayPanel)_ItemTrayPanelList[i];
				if (itp.pb == sender || itp.pl == sender || itp.innerPanel == sender)
				{
					return i;
				}
			}
			
			return -1;
		}

		/// <summary>
		/// Select an item given its index in _ItemTrayPanelList
		/// </summary>
		/// <param name="panelIndex">Index to select</param>
		private void SelectPanel(int panelIndex)
		{
			if (_ItemTrayPanelList == null || panelIndex < 0 || panelIndex >= _ItemTrayPanelList.Count)
				return;

			ItemTrayPanel itp = (ItemTrayPanel)_ItemTrayPanelList[panelIndex];
			
			for (int i = 0; i < _ItemTrayFileList.Count; i++)
			{
				if (itp.itf == ((ItemTrayFile)_ItemTrayFileList[i]))
				{	
					SelectItem(i, true);
					break;
				}
			}
		}

		/// <summary>
		/// Handles tray mouse down to select the tray item
		/// </summary>
		/// <param name="sender">The object sending the event</param>
		/// <param name="e">Mouse event args</param>
		private void TrayMouseDown(object sender, MouseEventArgs e)
		{
			int p = FindPanel(sender);
			ItemTrayFile itf;

			// FindPanel returns -1 for a sender that is not part of any panel. Only the
			// mouse-down, mouse-up and mouse-move handlers attached in AdjustPanelCount call this
			// method.
			itf = ((ItemTrayPanel)_ItemTrayPanelList[p]).itf;
			// A press on a file that no longer exists shows a message instead of arming selection
			// or dragging.
			if (File.Exists(itf.Asset.PathName))
			{
				_TrayMouseDownIndex = p;
			}
			else
			{
				string msg = ResourcesFactory.Resources.StringResourceManager.GetString(Resources._FileNotFound);
				string caption = ResourcesFactory.Resources.StringResourceManager.GetString(Resources._HPPrint);
				MessageDialog.Show(msg, caption);
			}
		}
	
		/// <summary>
		/// Handles tray mouse up to select the tray item
		/// </summary>
		/// <param name="sender">The object sending the event</param>
		/// <param name="e">Mouse event args</param>
		private void TrayMouseUp(object sender, MouseEventArgs e)
		{
			// Selection happens on mouse up, and only when the same press was recorded on mouse
			// down.
			if (_TrayMouseDownIndex != -1)
			{
				SelectPanel(_TrayMouseDownIndex);
				_TrayMouseDownIndex = -1;
			}
		}
	
		#endregion
		
		#region Drag & Drop Support
		/// <summary>
		/// Handles tray mouse move for drag and drop support of the tray item
		/// </summary>
		/// <param name="sender">The object sending the event</param>
		/// <param name="e">Mouse event args</param>
		private void TrayMouseMove(object sender, MouseEventArgs e)
		{
			// Any move while a press is armed starts a drag. The selected file goes first in the
			// drop list, followed by the rest of the tray.
			if (_TrayMouseDownIndex != -1)
			{

				DataObject d = new DataObject();

				string[] filelist;

				filelist = new string[_ItemTrayFileList.Count];

				int fileindex = 0;

				SelectPanel(_TrayMouseDownIndex);
				
				if (_CurrentSelection >= 0 && _CurrentSelection < _ItemTrayFileList.Count)
				{
					filelist[fileindex++] = ((ItemTrayFile)_ItemTrayFileList[_CurrentSelection]).Asset.PathName;
				}

				for (int i = 0; i < _ItemTrayFileList.Count; i++)
				{
					ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[i];
					if (itf.Asset.PathName != filelist[0])
					{
						filelist[fileindex++] = itf.Asset.PathName;
					}
				}
				d.SetData(DataFormats.FileDrop, filelist);

				DoDragDrop(d, DragDropEffects.Copy);

				AssetList assetList = null;

				// Files found missing during a drag are taken out of the tray afterwards.
				for (int i = 0; i < _ItemTrayFileList.Count; i++)
				{
					ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[i];
					if (!File.Exists(itf.Asset.PathName))
					{
						if (assetList == null)
						{
							assetList = new AssetList();
						}
						assetList.Add(itf.Asset);
					}
				}				
				// The armed press is cleared so the same press does not start a second drag.
				RemoveItem(assetList);

				_TrayMouseDownIndex = -1;
			}
			else
			{
				if (_HoverItemTrayPanel != null)
				{
					//are we revisting the current hover panel
					if (sender == _HoverItemTrayPanel.pb || sender == _HoverItemTrayPanel.pl || 
						sender == _HoverItemTrayPanel.innerPanel)
					{
						return;
					}
					// When another panel's control is hit while a highlight is active, the old
					// highlight stays. Only a move over the bare tray clears it here; otherwise
					// the timer clears it.
					if (sender != _TrayItemPanel)
					{
						return;
					}
					//uncolor the corner border & panel color
					if (_HoverItemTrayPanel.itfIndex == _CurrentSelection)
					{
						_HoverItemTrayPanel.innerPanel.BackColor = _ColorSelectedIdle;
					}
					else
					{
						_HoverItemTrayPanel.innerPanel.BackColor = _ColorUnselectedIdle;
					}
				}
				_HoverItemTrayPanel = null;
				// Moves over the bare tray do not highlight anything, so the timer has no
				// highlight to clear.
				if (sender != _TrayItemPanel) // not select the panel so not to let _HoverCheckTimer to clear out the highlight					
				{
					//find out what panel we are on
					for (int i = 0; i < _ItemTrayPanelList.Count; i++)
					{
						ItemTrayPanel itp = (ItemTrayPanel)_ItemTrayPanelList[i];
						if (sender == itp.pl || sender == itp.innerPanel || sender == itp.pb)
						{
							//color the corner border & panel means currently the mouse is over
							//doesnt effect if the panel is selected
							_HoverItemTrayPanel = (ItemTrayPanel)_ItemTrayPanelList[i];
							if (_HoverItemTrayPanel.itfIndex == _CurrentSelection)
							{
								_HoverItemTrayPanel.innerPanel.BackColor = _ColorSelectedMouseOver;
							}
							else
							{
								_HoverItemTrayPanel.innerPanel.BackColor = _ColorUnselectedMouseOver;
							}
							try
							{
								_HoverCheckTimer.Start();
							}
							catch{}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Timer callback that checks the mouse location to see if the mouse has left the control
		/// </summary>
		/// <param name="o">Timer sender object</param>
		/// <param name="e">Timer args</param>
		private void HoverCheckTimerCallback(object o, EventArgs e)
		{
			if (_HoverItemTrayPanel == null)
			{
				try
				{
					_HoverCheckTimer.Stop();
				}
				catch{}
				return;
			}
		
			Point p = _TrayItemPanel.PointToClient(MousePosition);
			
			// A position on the edge counts as outside, so a pointer that stops on the border is
			// treated as gone.
			if (p.X <= 0 || p.X >= _TrayItemPanel.Width || p.Y <= 0 || p.Y >= _TrayItemPanel.Height)
			{
				//the mouse has left the tray, so clear the mouse over highlight
				if (_HoverItemTrayPanel.itfIndex == _CurrentSelection)
				{
					_HoverItemTrayPanel.innerPanel.BackColor = _ColorSelectedIdle;
				}
				else
				{
					_HoverItemTrayPanel.innerPanel.BackColor = _ColorUnselectedIdle;
				}
				_HoverItemTrayPanel = null;
				try
				{
					_HoverCheckTimer.Stop();
				}
				catch{}
			}
		}

		#endregion
		
		#region Misc Control Utilities
		
		private void GenerateThumbnailTimerCallback(object o, System.EventArgs e)
		{
			// The range is trusted only if the view has not scrolled since DisplayThumbnails built
			// it. GenerateThumbnail.Active being true means another generation is already running,
			// so this tick is skipped and retried on the next one.
			if (_GenerateThumbnailFirstIndex != -1 && 
				_GenerateThumbnailFirstFileShowing == _FirstFileShowing &&
				GenerateThumbnail.Active == false)
			{
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					// The range is bounded by the current count as well, because items may have
					// been removed since it was recorded.
					for (int i = _GenerateThumbnailFirstIndex; i <= _GenerateThumbnailLastIndex && i < _ItemTrayFileList.Count; i++)
					{
						ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[i];

						if (itf.Asset.ThumbnailImage == null)
						{
							// Thumbnails are generated at up to 160x160 and kept on the asset. The
							// picture box is then shrunk to fit 40x40 instead of scaling the image
							// itself.
							itf.Asset.ThumbnailImage =
								GenerateThumbnail.GenerateThumbnailInForeground(itf.Asset.PathName, 160, 160);
						
							StillImageAsset asset = itf.Asset as StillImageAsset;

							if (itf.Asset.ThumbnailImage != null && asset != null)
							{
								// HasAudio and IsSupported are read from GenerateThumbnail state
								// right after generation, so they refer to the file that was just
								// processed.
								asset.HasAudio = GenerateThumbnail.HasAudio;
							}
							
							VideoAsset videoAsset = itf.Asset as VideoAsset;
						
							if (itf.Asset.ThumbnailImage != null && videoAsset != null)
							{
								videoAsset.IsSupported = GenerateThumbnail.FileTypeIsSupported; 
							}
																
							// Only files that are currently bound to a panel need their display
							// updated; other files pick up the stored thumbnail when a panel is
							// bound to them later.
							if (itf.Asset.ThumbnailImage != null && itf.itp != null)
							{
								itf.itp.pb.SuspendLayout();

								itf.itp.pb.LEADImage = itf.Asset.ThumbnailImage;
								
								float scale = GetScaleFactor(40, 40, itf.itp.pb.LEADImage.Width, itf.itp.pb.LEADImage.Height);

								itf.itp.pb.Width = (int)(itf.itp.pb.LEADImage.Width * scale);
								itf.itp.pb.Height = (int)(itf.itp.pb.LEADImage.Height * scale);
								
								RelayoutPanels(itf.itp);

								itf.itp.pb.ResumeLayout();
							}
						}			
					}
				}
				catch {}

				Cursor.Current = Cursors.Default;
				// The range is always cleared after a pass, so each recorded range is processed
				// once.
				_GenerateThumbnailFirstIndex = -1;
				_GenerateThumbnailLastIndex = -1;
			}
		}

		/// <summary>
		/// Get the current asset in the tray
		/// </summary>
		/// <returns>the currently selected asset</returns>
		public AssetBase CurrentItem()
		{
			// Asking for the current item when nothing is selected selects the first item and
			// raises NewItemSelected.
			if (_CurrentSelection == -1)
			{
				if (_ItemTrayFileList.Count > 0)
				{
					SelectItem(0, false);
				}
				else
				{
					return null;
				}
			}

			if (_CurrentSelection < 0 || _CurrentSelection >= _ItemTrayFileList.Count)
				return null;

			return ((ItemTrayFile)_ItemTrayFileList[_CurrentSelection]).Asset;
		}

		/// <summary>
		/// Get the next asset in the tray 
		/// </summary>
		/// <returns>asset after current asset in the tray</returns>
		public AssetBase NextItem()
		{
			if (_ItemTrayFileList.Count == 0)
			{
				return null;
			}

			//we are at the end, so we cannot go anymore..
			if (_CurrentSelection + 1 >= _ItemTrayFileList.Count)
			{
				return null;
			}

			if (_CurrentSelection == -1)
			{	
				SelectItem(0, false);
			}
			else
			{
				SelectItem(_CurrentSelection + 1, false);
			}


			if (_CurrentSelection < 0 || _CurrentSelection >= _ItemTrayFileList.Count)
				return null;

			return ((ItemTrayFile)_ItemTrayFileList[_CurrentSelection]).Asset;
		}

		/// <summary>
		/// Get the previous asset in the tray 
		/// </summary>
		/// <returns>asset before current asset in the tray</returns>
		public AssetBase PreviousItem()
		{
			if (_ItemTrayFileList.Count == 0)
			{
				return null;
			}

			//we are at the start, so we cannot go anymore..
			if (_CurrentSelection == 0) 
			{
				return null;
			}

			if (_CurrentSelection == -1)
			{	
				SelectItem(0, false);
			}
			else
			{
				SelectItem(_CurrentSelection - 1, false);
			}


			if (_CurrentSelection < 0 || _CurrentSelection >= _ItemTrayFileList.Count)
				return null;

			return ((ItemTrayFile)_ItemTrayFileList[_CurrentSelection]).Asset;
		}

		/// <summary>
		/// Get the first asset in the tray 
		/// </summary>
		/// <returns>first item in the tray asset</returns>
		public AssetBase FirstItem()
		{
			if (_ItemTrayFileList.Count == 0)
			{
				return null;
			}

			SelectItem(0, false);

			if (_CurrentSelection < 0 || _CurrentSelection >= _ItemTrayFileList.Count)
				return null;

			return ((ItemTrayFile)_ItemTrayFileList[_CurrentSelection]).Asset;
		}
		
		/// <summary>
		/// Get the last asset in the tray 
		/// </summary>
		/// <returns>last item in the tray asset</returns>
		public AssetBase LastItem()
		{
			if (_ItemTrayFileList.Count == 0)
			{
				return null;
			}

			SelectItem(_ItemTrayFileList.Count - 1, false);

			if (_CurrentSelection < 0 || _CurrentSelection >= _ItemTrayFileList.Count)
				return null;

			return ((ItemTrayFile)_ItemTrayFileList[_CurrentSelection]).Asset;
		}
		
		#endregion
		
		#region Utility

		/// <summary>
		/// Finds out if an asset is in the tray, first checked for catalog id match, and if catalog
		/// id not set checks for path name match
		/// </summary>
		/// <param name="asset">AssetBase to check for being in tray</param>
		/// <returns>-1 if not found, else index to file</returns>
		private int FindFile(AssetBase asset)
		{
			//why would this happen, but to be safe
			if (asset == null)
				return -1;

			//if the file has a catalog id, then use it as the first check, else just check the filename

			if (asset.CatalogID <= 0)
			{
				return FindFile(asset.PathName);;
			}

			for (int i = 0; i < _ItemTrayFileList.Count; i++)
			{
				ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[i];

				// A matching catalog ID wins. A tray item with no catalog ID can still match the
				// incoming asset by path.
				if (itf.Asset.CatalogID == asset.CatalogID)
					return i;

				if (itf.Asset.CatalogID <= 0)
				{
					//check the file name if the tray item has no catalog id set
					if (string.Compare(itf.Asset.PathName, asset.PathName, true, _INVARIANT_CULTURE) == 0)
						return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Finds out if an asset is in the tray
		/// </summary>
		/// <param name="fileName">file name to check for being in tray</param>
		/// <returns>-1 if not found, else index to file</returns>
		private int FindFile(string fileName)
		{
			for (int i = 0; i < _ItemTrayFileList.Count; i++)
			{
				ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[i];
				if (string.Compare(itf.Asset.PathName, fileName, true, _INVARIANT_CULTURE) == 0)
						return i;
			}
			return -1;
		}

		/// <summary>
		/// If the desktop already has a file selected, the user right clicks to see if the tray already contains the asset, isasset in tray function
		/// will return a pointer to the asset if it is in the tray
		/// </summary>
		/// <param name="fileName">Filename and path</param>
		/// <returns>Asset if asset in tray, else null</returns>
		public AssetBase IsInTray(string fileName)
		{
			//if the last isintray call found  asset in the tray, and the incoming filepath is the next item in the tray, this could
			//be our case because if the same thing occurs on the owning control when the user right clicks on one tray item and selects
			//a thumbnail in another control, the owning control will request the current asset and then check if it is in the tray.  So by optimizing
			//for this case then we get minor increases in performance with large lists
			if (_LastIsInTrayIndex >= 0 && _LastIsInTrayIndex + 1 < _ItemTrayFileList.Count)
			{
				if (string.Compare(((ItemTrayFile)_ItemTrayFileList[_LastIsInTrayIndex+1]).Asset.PathName, fileName, true, _INVARIANT_CULTURE) == 0)
				{
					_LastIsInTrayIndex++;
					return ((ItemTrayFile)_ItemTrayFileList[_LastIsInTrayIndex]).Asset;
				}
				else
				{
					_LastIsInTrayIndex = -1;
				}
			}

			int index = FindFile(fileName);

			if (index != -1)
			{
				_LastIsInTrayIndex = index;
				return ((ItemTrayFile)_ItemTrayFileList[index]).Asset;
			}
			
			return null;
		}

		/// <summary>
		/// Remake the thumbnail of the asset because it has become modified, raises updated thumbnail event required for subscribers to see the change
		/// </summary>
		/// <param name="asset"></param>
		public void MakeNewThumbnail(AssetBase asset)
		{
			// The old thumbnail is disposed before it is regenerated. UpdatedThumbnail then
			// refreshes the panel before subscribers are told.
			if (asset.ThumbnailImage != null)
				asset.DisposeThumbnail(true);
							
			asset.ThumbnailImage = GenerateThumbnail.GenerateThumbnailInForeground(asset.PathName, 160, 160);
			
			UpdatedThumbnail(asset);

			if (ThumbnailUpdated != null)
			{
				TrayEventArgs e = new TrayEventArgs();
				e.Asset = asset;     

				ThumbnailUpdated(this, e);
			}
		}

		/// <summary>
		/// Update the thumbnail display with the asset's new thumbnail, call this if you have the asset's thumbnail
		/// updated, BUT do not call MakeNewThumbnail as that regenerates the thumbnail, you can use this if the thumbnail
		/// already occurs because of galleries or other things like cut out editor
		/// </summary>
		/// <param name="asset"></param>
		public void UpdatedThumbnail(AssetBase asset)
		{
			// With no thumbnail there is nothing to show, so the display is left unchanged.
			if (asset.ThumbnailImage == null)
				return;

			int f = FindFile(asset);
			
			if (f != -1)
			{
				ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[f];
			
				if (itf.itp != null)
				{
					itf.itp.pb.LEADImage = null; //if we just set the new image, if it is the same size, then the control will not actually update which image it is 
					DisplayThumbnails();
				}
			}
		}
		
		#endregion
		
		#region Tray Item Panel Related Methods

		/// <summary>
		/// Makes Item panel as many as possible to fill in the screen based 
		/// </summary>
		private void AdjustPanelCount()
		{
			//make as many panels as we can on the screen
			int newPanelCount = _TrayItemPanel.Width / (_PanelWidthHeight + _BetweenSpacing) + 2;
			
			while (_ItemTrayPanelList.Count < newPanelCount )
			{
				ItemTrayPanel itp = new ItemTrayPanel(_PanelWidthHeight, _PictureBoxWidthHeight);

				itp.pl.MouseDown += this._TrayMouseDownHandler;
				itp.innerPanel.MouseDown += this._TrayMouseDownHandler;
				itp.pb.MouseDown += this._TrayMouseDownHandler;
				
				itp.pl.MouseUp += this._TrayMouseUpHandler;
				itp.innerPanel.MouseUp += this._TrayMouseUpHandler;
				itp.pb.MouseUp += this._TrayMouseUpHandler;

				itp.pl.MouseMove += this._TrayMouseMoveHandler;
				itp.innerPanel.MouseMove += this._TrayMouseMoveHandler;
				itp.pb.MouseMove += this._TrayMouseMoveHandler;

				_ItemTrayPanelList.Add(itp);

				_TrayItemPanel.Controls.Add(itp.pl);
			}

			// Panels are dropped from the end of the list. DisplayThumbnails must run afterwards
			// so the files bound to those panels lose their itp reference; TrayItemPanel_Resize
			// does this when the count changes.
			while (_ItemTrayPanelList.Count > newPanelCount)
			{
				ItemTrayPanel itp = (ItemTrayPanel)_ItemTrayPanelList[_ItemTrayPanelList.Count - 1];
				
				_ItemTrayPanelList.Remove(itp);
				_TrayItemPanel.Controls.Remove(itp.pl);

				itp = null;
			}
		}

		/// <summary>
		/// Resizes Itempanellist as the root panel is resized
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TrayItemPanel_Resize(object sender, EventArgs e)
		{
			int save = _ItemTrayPanelList.Count;	
			AdjustPanelCount();

			// Thumbnails are rebound only when the panel count actually changed.
			if (save != _ItemTrayPanelList.Count)
				DisplayThumbnails();
		}
		
		/// <summary>
		/// Scroll the tray until the currently selected asset is visible.
		/// </summary>
		private void MakeCurrentVisible()
		{
			if (_CurrentSelection == -1 || _CurrentSelection >= _ItemTrayFileList.Count) 
				return;

			// Left is the slot position with no scroll applied. For example, selection 5 gives 23
			// + 5 * 48 = 263.
			int Left = _LeftSpacing + (_CurrentSelection ) * (_PanelWidthHeight + _BetweenSpacing);
			
			// Scrolling only happens when the slot is partly out of view on either side. In that
			// case the item is brought to about the middle of the tray.
			if (Left + _PanelWidthHeight - _BetweenSpacing + _TrayItemPanel.AutoScrollPosition.X >= _TrayItemPanel.Width || 
				Left + _TrayItemPanel.AutoScrollPosition.X < 0)
			{
				_TrayItemPanel.AutoScrollPosition = new Point(Left + _PanelWidthHeight - _TrayItemPanel.Width / 2, 0);
			}
		}

		/// <summary>
		/// Handles painting of the item tray panel
		/// </summary>
		/// <param name="sender">The object sending the event</param>
		/// <param name="e">Mouse event args</param>
		private void TrayItemPanel_Paint(object sender, PaintEventArgs e)
		{
			// When every file already has its own panel there is nothing to recycle, so scrolling
			// needs no rebinding.
			if (_ItemTrayFileList.Count <= _ItemTrayPanelList.Count) 
				return;

			int newFirstFile;
			
			//how many of those items are before us, when scrolled to the left
			if (_LeftSpacing < -_TrayItemPanel.AutoScrollPosition.X)
			{
				// This is the first file whose slot begins at or left of the view. For example,
				// AutoScrollPosition.X = -119 gives (119 - 23) / 48 = 2, so files 0 and 1 have
				// scrolled off.
				newFirstFile = (-_TrayItemPanel.AutoScrollPosition.X - _LeftSpacing) / (_PanelWidthHeight + _BetweenSpacing);
			}
			else
			{
				newFirstFile = 0;
			}

			if (newFirstFile != _FirstFileShowing)
			{
				// The panel list works as a ring, so scrolling by one item rotates a single panel
				// from one end to the other instead of rebuilding all of them. A jump of more than
				// one item leaves the order as it is, and DisplayThumbnails rebinds every panel
				// from _FirstFileShowing.
				ItemTrayPanel itp;
				
				//slide panel to front because we scroll right
				if (newFirstFile == _FirstFileShowing + 1)
				{
					itp = (ItemTrayPanel)_ItemTrayPanelList[0];
					_ItemTrayPanelList.RemoveAt(0);
					_ItemTrayPanelList.Add(itp);
				}
				//this ia panel to from because we scroll left
				else if (newFirstFile == _FirstFileShowing - 1)
				{
					itp = (ItemTrayPanel)_ItemTrayPanelList[_ItemTrayPanelList.Count - 1];
					_ItemTrayPanelList.RemoveAt(_ItemTrayPanelList.Count - 1);
					_ItemTrayPanelList.Insert(0, itp);
				}
													
				_FirstFileShowing = newFirstFile;

				DisplayThumbnails();
			}
		}
		
		/// <summary>
		/// Gets the scale factor of the image by width and height
		/// </summary>
		/// <param name="iBoxWidth"></param>
		/// <param name="iBoxHeight"></param>
		/// <param name="iImageWidth"></param>
		/// <param name="iImageHeight"></param>
		/// <returns></returns>
		private float GetScaleFactor(int iBoxWidth, int iBoxHeight, int iImageWidth, int iImageHeight)
		{
			// Each factor stays at 1 unless that side is too large, so images are only ever
			// shrunk, never enlarged. For example, 160x120 into 40x40 gives min(0.25, 1/3) = 0.25,
			// which is 40x30.
			float scaleFactorX = 1;
			float scaleFactorY = 1;

			float scaleFactorN;

			if (iImageWidth > iBoxWidth)
			{
				scaleFactorX = (float)iBoxWidth/ (float)iImageWidth;
			}

			if (iImageHeight > iBoxHeight)
			{
				scaleFactorY = (float) iBoxHeight/ (float)iImageHeight;
			}

			if (scaleFactorX < scaleFactorY)
			{
				scaleFactorN = scaleFactorX ;
			}
			else
			{
				scaleFactorN = scaleFactorY;
			}
			return scaleFactorN;
		}

		/// <summary>
		/// Interact with ItemTrayPanel Controls to show graphic information
		/// </summary>
		private void DisplayThumbnails()
		{
			// A range recorded for another scroll position no longer matches the panels on screen,
			// so it is discarded before this pass records a new one.
			if (_GenerateThumbnailFirstFileShowing != _FirstFileShowing)
			{
				_GenerateThumbnailFirstIndex = -1;
				_GenerateThumbnailLastIndex = -1;
			}

			_GenerateThumbnailFirstFileShowing = _FirstFileShowing;

			int fileCurrent;

			//if we are scrolled over to the left where a new item is coming into view, start at the new item, otherwise
			//start at the first item
			if (_LeftSpacing < -_TrayItemPanel.AutoScrollPosition.X)
			{
				fileCurrent = (-_TrayItemPanel.AutoScrollPosition.X - _LeftSpacing) / (_PanelWidthHeight + _BetweenSpacing);
			}
			else
			{
				fileCurrent = 0;
			}

			//if we dont have a full screen then we start at the beginning
			if (_ItemTrayFileList.Count <= _ItemTrayPanelList.Count)
				fileCurrent = 0;

			_TrayItemPanel.SuspendLayout();

			//we have a control for each item tray panel, however we dont nec. have that many files
			for (int item = 0; item < _ItemTrayPanelList.Count; item++)
			{
				bool pictureBoxSizeChanged = false;

				ItemTrayPanel itp = (ItemTrayPanel)_ItemTrayPanelList[item];

				// -1 marks the panel as unbound. RelayoutPanels and hover code compare itfIndex
				// with _CurrentSelection, and -1 only matches when there is no selection.
				itp.itfIndex = -1;	//no file to display, if we are not setting Left to something valid

				//if valid what we should do is check if we show the selection or not and paint the individual
				//items accordingly
				if (fileCurrent < _ItemTrayFileList.Count)
				{
					ItemTrayFile itf = (ItemTrayFile)_ItemTrayFileList[fileCurrent];
		
					itp.itfIndex = fileCurrent;	//specifies which file this control is displaying

					// The picture box is only resized when its image reference changes, which
					// keeps rebinding cheap while scrolling.
					if (itp.pb.LEADImage != itf.Asset.ThumbnailImage)
					{
						pictureBoxSizeChanged = true; 

						itp.pb.LEADImage = itf.Asset.ThumbnailImage;
						//resize the image box so thumbnail we use is correct
						if (itp.pb.LEADImage != null)
						{
							itp.pb.SuspendLayout();

							//resize the picture box so the thumbnail scales automatically for us
							float scale = GetScaleFactor(40, 40, itp.pb.LEADImage.Width, itp.pb.LEADImage.Height);

							itp.pb.Width = (int)(itp.pb.LEADImage.Width * scale);
							itp.pb.Height = (int)(itp.pb.LEADImage.Height * scale);

							itp.pb.ResumeLayout();
						}
						else
						{
							itp.pb.Width = _PictureBoxWidthHeight;
							itp.pb.Height = _PictureBoxWidthHeight;
						}
					}
					else if (itf.Asset.ThumbnailImage == null)
					{
						pictureBoxSizeChanged = true; 

						itp.pb.Width = _PictureBoxWidthHeight;
						itp.pb.Height = _PictureBoxWidthHeight;
					}

					if (itf.Asset.ThumbnailImage == null)
					{
						// This records the smallest and largest visible indexes that still have no
						// thumbnail, which is the work for the generation timer.
						if (_GenerateThumbnailFirstIndex == -1)
						{
							_GenerateThumbnailFirstIndex = fileCurrent;
							_GenerateThumbnailLastIndex = fileCurrent;
						}
						else if (_GenerateThumbnailLastIndex < fileCurrent)
						{
							_GenerateThumbnailLastIndex = fileCurrent;
						}
					}

					//if we changed image size we need to adjust the layout of the pictureboxes
					if (pictureBoxSizeChanged)
					{
						RelayoutPanels(itp);
					}
					
					//set the hover text so person knows the name of the photo
					_ToolTip.SetToolTip(itp.pb, itf.Asset.PathName);
					_ToolTip.SetToolTip(itp.pl, itf.Asset.PathName);

					//ensure the control is shown
					itp.pl.Visible = true; 
				
					// Refresh is forced because the picture box may keep the same size and image
					// reference while its panel now shows another file.
					itp.pb.Refresh();

					//set the internal reference pointers
					itp.itf = itf;
					// itf and itp point at each other, so code that starts from a file (selection,
					// rename, thumbnail update) can reach its panel when one is bound.
					itf.itp = itp;
				}
				else
				{
					//hide the last item
					itp.pl.Visible = false;

					//release the image and file references of the unused panel
					itp.pb.LEADImage = null;
					itp.itf = null;
				}

				fileCurrent++;
			}

			// Files past the last bound panel lose their panel link, so stale panels are never
			// updated through them. Files before _FirstFileShowing keep whatever link they had.
			for (int i = fileCurrent; i < _ItemTrayFileList.Count; i++)
			{
				((ItemTrayFile)_ItemTrayFileList[i]).itp = null;
			}

			// The marker is re-placed whenever the layout is rebuilt, so the scroll extent follows
			// the file count.
			AddBottomPanel();

			_TrayItemPanel.ResumeLayout();
		}
		
		protected void RelayoutPanels(ItemTrayPanel itp)
		{
			// The layout of a panel depends on whether it is selected. For that reason, SelectItem
			// relays out both the old selected panel and the new one.
			if (itp.itfIndex == _CurrentSelection)
			{
				// In the selected layout the sizes nest as follows: pb, then pbPanel inset by 2,
				// then innerPanel with a 2-pixel inner border, then pl with a 1-pixel outer border
				// in _ColorSelectedBorder.
				itp.pbPanel.Top = _SelectedInnerBorderSize; 
				itp.pbPanel.Left = _SelectedInnerBorderSize;
				if (itp.pbPanel.Width > _SelectedInnerBorderSize && itp.pbPanel.Height > _SelectedInnerBorderSize)
				{
					// pbPanel is trimmed by the inner border only when it is bigger than that
					// border, so it never gets a zero or negative size.
					itp.pbPanel.Width = itp.pb.Width - _SelectedInnerBorderSize;
					itp.pbPanel.Height = itp.pb.Height - _SelectedInnerBorderSize;
				}
				else
				{
					itp.pbPanel.Width = itp.pb.Width;
					itp.pbPanel.Height = itp.pb.Height;
				}
								
				itp.innerPanel.Width = itp.pbPanel.Width + 2 * _SelectedInnerBorderSize;
				itp.innerPanel.Height = itp.pbPanel.Height + 2 * _SelectedInnerBorderSize;;
				
				itp.innerPanel.Top = _SelectedOuterBorderSize;
				itp.innerPanel.Left = _SelectedOuterBorderSize;
				
				itp.pl.Width = itp.innerPanel.Width + 2 * _SelectedOuterBorderSize;
				itp.pl.Height = itp.innerPanel.Height + 2 * _SelectedOuterBorderSize;
				
				itp.innerPanel.BackColor = _ColorSelectedMouseOver;
				itp.pl.BackColor = _ColorSelectedBorder;
			}
			else
			{

				itp.pbPanel.Top = _UnselectedBorderSize; 
				itp.pbPanel.Left = _UnselectedBorderSize;
				// Unselected items have only a 1-pixel border drawn by innerPanel, and pl matches
				// innerPanel exactly.
				if (itp.pbPanel.Width > _UnselectedBorderSize*2 && itp.pbPanel.Height > _UnselectedBorderSize*2)
				{
					itp.pbPanel.Width = itp.pb.Width - _UnselectedBorderSize * 2;
					itp.pbPanel.Height = itp.pb.Height - _UnselectedBorderSize * 2;
				}
				else
				{
					itp.pbPanel.Width = itp.pb.Width;
					itp.pbPanel.Height = itp.pb.Height;
				}
				
				itp.innerPanel.Width = itp.pbPanel.Width + 2 * _UnselectedBorderSize;
				itp.innerPanel.Height = itp.pbPanel.Height + 2 * _UnselectedBorderSize;;

				itp.innerPanel.Top = 0;
				itp.innerPanel.Left = 0;
				
				itp.pl.Width = itp.innerPanel.Width;
				itp.pl.Height = itp.innerPanel.Height;
				
				itp.innerPanel.BackColor = _ColorUnselectedIdle;
				itp.pl.BackColor = _TrayItemPanel.BackColor;
			}
			
			// The slot position for this file includes the scroll offset, because child controls
			// of an AutoScroll panel are placed in visible coordinates. For example, file 2 with
			// no scroll has Left 23 + 2 * 48 = 119.
			int Left = _LeftSpacing + itp.itfIndex * (_PanelWidthHeight + _BetweenSpacing) + _TrayItemPanel.AutoScrollPosition.X;

			// Panels smaller than the 44-pixel slot are centred in it, horizontally here and
			// vertically below.
			if (_PanelWidthHeight > itp.pl.Width)
			{
				itp.pl.Left = Left + (_PanelWidthHeight - itp.pl.Width) / 2;
			}
			else
			{
				itp.pl.Left = Left;
			}
			
			if (_PanelWidthHeight > itp.pl.Height)
			{
				itp.pl.Top = (_PanelWidthHeight - itp.pl.Height) / 2;
			}
			else
			{
				itp.pl.Top = 0;
			}			
		}

		private void AddBottomPanel()
		{
			// The marker is recreated on every call rather than moved, so its position always
			// comes from a fresh Left value.
			if (_TrayItemPanel.Controls.Contains(_ScrollPanel))
			{
				_TrayItemPanel.Controls.Remove(_ScrollPanel);
				_ScrollPanel.Dispose();
				_ScrollPanel = new System.Windows.Forms.Panel();
			}
						
			// The marker is only needed once the items are wider than the visible panel; otherwise
			// no scroll bar should appear.
			if (_LeftSpacing + (_PanelWidthHeight + _BetweenSpacing) * _ItemTrayFileList.Count > _TrayItemPanel.Width) //that we orta put in scroll bar
			{
				// The 1x1 marker sits just past the last item's slot, so AutoScroll makes the
				// scrollable width cover every file, including files that have no panel bound to
				// them. For example, 20 files gives 23 + 20 * 48 = 983 pixels before adding the
				// scroll offset.
				int Left = _LeftSpacing + _ItemTrayFileList.Count * (_PanelWidthHeight + _BetweenSpacing) + _TrayItemPanel.AutoScrollPosition.X;

 
				_ScrollPanel.Top = 2; 
				_ScrollPanel.Left = Left;
				_ScrollPanel.Width = 1;
				_ScrollPanel.Height = 1;

				_ScrollPanel.BackColor = Color.Black;

				_ScrollPanel.Visible = true;

				_TrayItemPanel.Controls.Add(_ScrollPanel);

				//if something wrong happen, we can see black index box at the edge of tray.
				// so we put a guard here
				// Seems limit on XP case is 32,700,  on Mac 262,291 but there is an unidentified
				// virtual setting that might come into play.
				if (_ScrollPanel.Left != Left && Left > 32700 && Environment.OSVersion.Platform == PlatformID.Win32Windows)
				{
					_ScrollPanel.Left = 32700;
				}

			}
		}

		#endregion
		
		#region Button and Label movement handling
		private void _TrayItemPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (_ItemTrayFileList.Count <= _ItemTrayPanelList.Count) 
				return;	//do not scroll

			int newFirstFile;
			
			if (_LeftSpacing < -_TrayItemPanel.AutoScrollPosition.X)
			{
				// This uses the same first-visible-file formula as TrayItemPanel_Paint. Both
				// handlers are attached to the same panel's Paint event, and whichever runs first
				// updates _FirstFileShowing, so the second one finds no change.
				newFirstFile = (-_TrayItemPanel.AutoScrollPosition.X - _LeftSpacing) / (_PanelWidthHeight + _BetweenSpacing);
			}
			else
			{
				newFirstFile = 0;
			}

			if (newFirstFile != _FirstFileShowing)
			{
				ItemTrayPanel itp;
				if (newFirstFile == _FirstFileShowing + 1)
				{
					itp = (ItemTrayPanel)_ItemTrayPanelList[0];
					_ItemTrayPanelList.RemoveAt(0);
					_ItemTrayPanelList.Add(itp);
				}
				else if (newFirstFile == _FirstFileShowing - 1)
				{
					itp = (ItemTrayPanel)_ItemTrayPanelList[_ItemTrayPanelList.Count - 1];
					_ItemTrayPanelList.RemoveAt(_ItemTrayPanelList.Count - 1);
					_ItemTrayPanelList.Insert(0, itp);
				}
													
				_FirstFileShowing = newFirstFile;

				DisplayThumbnails();
			}
		
		}
		#endregion

		#region ITrayBase Interface Implementation
		/// <summary>
		/// return a list of assets of a given assetType, or all assets if assetType not specified
		/// </summary>
		/// <param name="assetType"></param>
		/// <returns></returns>
		public AssetList FilterAssetList(string assetType)
		{
			// The assetType argument is ignored, so every item is returned, and null when the tray
			// is empty.
			return AllItems();
		}
		#endregion

		#region Public Methods
		// Call to clean up anything that hangs after element is put in navigation mode
		public void CleanUpOnExit()
		{
			try
			{
				_HoverCheckTimer.Stop();
				_HoverCheckTimer.Tick -= new EventHandler(HoverCheckTimerCallback);
			}
			catch{}

		}
		#endregion

		#region Public Property Accessors

		/// <summary>
		/// The current number of items in the tray
		/// </summary>
		public int Count
		{
			get
			{
				return _ItemTrayFileList.Count;
			}
		}

		/// <summary>
		/// The collection of ItemTrayPanels used to reach thumbnails to the user
		/// </summary>
		public ArrayList ItemTrayPanelList
		{
			get
			{
				return _ItemTrayPanelList;
			}
		}

		/// <summary>
		/// The current position in the tray
		/// </summary>
		public int CurrentPosition
		{
			get
			{
				return _CurrentSelection;
			}
		}

		/// <summary>
		/// The panel holding the tray items
		/// </summary>
		public System.Windows.Forms.Panel TrayItemPanel 
		{
			get
			{
				return _TrayItemPanel;
			}
		}

		/// <summary>
		/// The header panel above the tray items
		/// </summary>
		public System.Windows.Forms.Panel TrayHeaderPanel 
		{
			get
			{
				return _TrayHeaderPanel;
			}
		}

		/// <summary>
		/// Ction back color of panel when mouse is away
		/// </summary>
		public Color ColorUnselectedIdle 
		{
			get
			{
				return _ColorUnselectedIdle;
			}
			set
			{
				_ColorUnselectedIdle = value;
			}
		}

		/// <summary>
		/// Action back color of panel in OSD_Unselected mode
		/// </summary>
		public Color ColorUnselectedMouseOver 
		{
			get
			{
				return _ColorUnselectedMouseOver;
			}
			set
			{
				_ColorUnselectedMouseOver = value;
			}
		}

		/// <summary>
		/// Action back color of panel when mouse is away
		/// </summary>
		public Color ColorSelectedIdle 
		{
			get
			{
				return _ColorSelectedIdle;
			}
			set
			{
				_ColorSelectedIdle = value;
			}
		}

		/// <summary>
		/// Action back color of panel in OSD_Selected mode
		/// </summary>
		public Color ColorSelectedMouseOver 
		{
			get
			{
				return _ColorSelectedMouseOver;
			}
			set
			{
				_ColorSelectedMouseOver = value;
			}
		}

		/// <summary>
		/// Border color of pictureback panel box
		/// </summary>
		public Color ColorSelectedBorder 
		{
			get
			{
				return _ColorSelectedBorder;
			}
			set
			{
				_ColorSelectedBorder = value;
			}
		}

		/// <summary>
		/// The foreground highlight color used for tray item labels (files) when moused over or when displayed
		/// </summary>
		public Color LabelHighlightColor
		{
			get
			{
				return _LabelHighlightColor;
			}
			set
			{
				_LabelHighlightColor = value;
			}
		}

		/// <summary>
		/// The foreground color used for tray item labels (files) 
		/// </summary>
		public Color LabelForeColor
		{
			get
			{
				return _LabelForeColor;
			}			
			set
			{
				_LabelForeColor = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Basic args for size changed event
		/// </summary>
		public class TraySizeChangedEventArgs: EventArgs
		{
			public int NewSize;
		}

		/// <summary>
		/// Basic event args for tray events
		/// </summary>
		public class TrayEventArgs: EventArgs
		{
			/// <summary>
			/// Asset that triggered the event
			/// </summary>
			public AssetBase Asset;
		}
		
		/// <summary>
		/// Delegate for a tray event such as added, removed, new item selected or thumbnail updated
		/// </summary>
		public delegate void TrayItemHandler(object sender, TrayEventArgs e);
		
		/// <summary>
		/// Delegate for the tray size changed event
		/// </summary>
		public delegate void TraySizeChangedHandler(object sender, TraySizeChangedEventArgs e);
	
		#region Protected fields, classes

		/// <summary>
		/// Designed to hold info about each file in the tray
		/// </summary>
		protected class ItemTrayFile
		{
			public AssetBase Asset;
			public ItemTrayPanel itp;
		
			/// <summary>
			///Constructor
			/// </summary>
			/// <param name="asset">the asset this tray file holds</param>
			public ItemTrayFile(AssetBase asset)
			{
				Asset = asset;
				itp = null;
			}
		}
		
		protected class ImagePanel: IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel
		{
		}

		private class HotKeyLabel : IXVEVO.CUE.Windows.Controls.LimitedL10N.Label
		{
			#region ILocalization Members

			protected override bool ProcessMnemonic(char charCode)
			{
				// When the label's mnemonic key is pressed, it acts as a click.
				if (IsMnemonic(charCode, this.Text))
				{
					this.OnClick(EventArgs.Empty);
					return true;
				}
				else
				{
					return base.ProcessMnemonic (charCode);
				}
			}

			#endregion
		}
		
		/// <summary>
		/// Each item tray panel is used to display a single file in the tray s
		/// </summary>
		protected class ItemTrayPanel
		{
			public ItemTrayFile itf;
			public int itfIndex;
			
			public ImagePanel pl;
			public ImagePanel pbPanel;
			public ImagePanel innerPanel;
			public LEAD.Windows.Forms.PictureBox pb;

			public ItemTrayPanel(int panelWidth, int pictureboxWidth)
			{
				itf = null;

				pl = new ImagePanel();
				pl.Visible = false;

				innerPanel = new ImagePanel();
				pl.Controls.Add(innerPanel);

				pbPanel = new ImagePanel();
				innerPanel.Controls.Add(pbPanel);

				pb = new LEAD.Windows.Forms.PictureBox();
				pb.LeftButtonInteractiveMode = LEAD.Windows.Forms.PictureBox.InteractiveMode.None;
				pb.RightButtonInteractiveMode = LEAD.Windows.Forms.PictureBox.InteractiveMode.None;
				pb.BackColor = System.Drawing.Color.White;
				pb.SizeMode = LEAD.Windows.Forms.PictureBox.PictureBoxSizeMode.CenterImage;
				pb.Top = 0;
				pb.Left = 0;
				pb.BorderStyle = BorderStyle.None;
				pbPanel.Controls.Add(pb);

			}

			public LEAD.Drawing.Image ThumbnailImage
			{
				get
				{
					return pb.LEADImage;
				}
				set
				{
					pb.LEADImage = value;
				}
			}
			
		}

		#endregion

	}
}
