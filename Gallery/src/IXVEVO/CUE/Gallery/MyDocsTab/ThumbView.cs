using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Runtime;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Utilities.Win32;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using LEAD.Windows.Forms;
using IXVEVO.CUE.Gallery;
using IXVEVO.CUE.Utilities.Shell;
using IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources;


namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	/// <summary>
	/// ParentControlDesigner lets the forms designer treat this panel as a container that child
	/// controls can be dropped onto.
	/// </summary>
	[DescriptionAttribute("Panel for display thumbnails")]
    [Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class ThumbView : System.Windows.Forms.Panel 
    {
		public enum SortOrder { Filename, Date } 

        /// <summary>
        /// Host callbacks. Each one is stored in a single field by the matching public registration
        /// method below, so registering again replaces the earlier handler rather than adding to
        /// it.
        /// </summary>
        public delegate void ThumbHoverDelegate(string imagePath);
        public delegate void ThumbDblClickDelegate(string imagePath);
        /// <summary>
        /// Receives the formatted "x of y" text built by SetSelectedCount, not a bare number.
        /// </summary>
        public delegate void ThumbSelectDelegate(string selectedCount);
        public delegate void ThumbSendToProgEnableDelegate(bool sendToProgEnable);
        public delegate void ThumbConvertToTextEnableDelegate(bool convertToTextEnable);
        public delegate void ThumbSendToFaxEnableDelegate(bool sendToFaxEnable);
        public delegate void ThumbRefreshViewDelegate(string directoryPath);
        public delegate void ThumbRefreshViewAfterIOExceptionDelegate();
		
		/// <summary>
		/// _ShowLabel below uses the same order as a plain int: 0 shows the name, 1 the date and 2
		/// no label.
		/// </summary>
		private enum _FileLabel { Name, Date, NoLabel };

		/// <summary>
		/// Tile geometry in pixels. The column pitch is _width + _widthSpacing = 174, and the row
		/// pitch is _height + _spacing = 192. AddPictureBox and the paint handler must agree on
		/// these.
		/// </summary>
		const int _width = 170;
		const int _height = 188;
		const int _margin = 5;
		const int _spacing  = 4; 
		const int _widthSpacing = 4;
		
		/// <summary>
		/// Insets used to fit the thumbnail's border panel inside the tile's base panel, and to
		/// place the checkbox, label and menu arrow along its bottom edge.
		/// </summary>
		const int _outerPanelInsideImageX = 20;
		const int _outerPanelInsideImageY = 20;
		const int _outerPanelInsideImageHeightSpacing = 20;
		const int _outerPanelInsideOtherControlHeightSpacing = 2;

		private MyDocsResources.Resources _MyDocsRes;
		private string _FileNameRes;			
		private string _FileDateRes;			
		private string _FileSizeRes;			
		/// <summary>
		/// AddImagesAndDocsOnPanel points both this and _Folder at the same array, so RenameFile's
		/// write through _FolderName also changes _Folder. DeleteFileFromCollection replaces
		/// _FolderName with a new array and leaves _Folder as it was.
		/// </summary>
		private string[] _FolderName;
		private string _XOfYSelectedString;

		/// <summary>
		/// Bottom edge of the last tile row. The End key scrolls to it, and _PixelsPerPage is
		/// derived from it.
		/// </summary>
		private int _actualHeightOfPanel;
		/// <summary>
		/// Layout cursor that AddPictureBox uses while it places slots.
		/// </summary>
		private int _row;
		private int _col;
		/// <summary>
		/// Parent size captured at load time. The paint handler works out the column count from
		/// _parentWidth, so it matches the layout even after the parent is resized.
		/// </summary>
		private int _parentHeight;
		private int _parentWidth;
		/// <summary>
		/// File count used as the "of y" total and as the select-all threshold.
		/// RefreshThumbViewPanel sets it to 0 before asking the host to reload.
		/// </summary>
		private int _folderSize;

		private Image _WordIcon;
		private Image _TextIcon;
		private Image _PDFIcon;
		private Color _HighlightColor;
		private Color _BorderPanelColor;
		/// <summary>
		/// Label mode (0 name, 1 date, 2 none). Tiles built later read it, so a mode change also
		/// reaches tiles that are not yet built.
		/// </summary>
		private int _ShowLabel;
		/// <summary>
		/// Index of the tile the generation chain is working on. The paint handler moves it and the
		/// chain advances it, and GenerateThumbnailDone compares it with the job's user data.
		/// </summary>
		private int _ThumbnailCounter; 
		/// <summary>
		/// Scroll step for Page Up and Page Down. It stays 0 when there are fewer files than one
		/// screen holds.
		/// </summary>
		private int _PixelsPerPage;
		
		/// <summary>
		/// Set by RenameFile so that the select-all tick survives the refresh that follows a
		/// rename. UpdateSelectedCount reads it once and then clears it.
		/// </summary>
		private bool _SaveSelectAllCheckBoxState;
		/// <summary>
		/// True while a generation pass is running. It is cleared when the counter wraps past the
		/// last file, and the paint handler starts a new pass only while it is false.
		/// </summary>
		private bool _GenerateThumbnailRepeat;
		/// <summary>
		/// One-shot flag. RefreshThumbViewPanel consumes it when no folder is loaded, and then
		/// calls the after-IO-exception callback instead of the plain refresh one.
		/// </summary>
		private bool _RefreshPageEvenIfFolderArrayIsNull;

		/// <summary>
		/// File paths in slot order. Index i here matches _picBoxList[i] and
		/// _thumbnailPanel.Controls[i].
		/// </summary>
		private string[] _Folder;
		
		/// <summary>
		/// Inclusive range of slot indexes treated as visible. Only these get a built tile and a
		/// picture.
		/// </summary>
		private int _first;
		private int _last;
		/// <summary>
		/// Slot index of the last double-clicked tile. ImageMouseUp uses it to skip the mouse-up
		/// that follows the double-click, so that mouse-up does not toggle the selection off again.
		/// </summary>
		private int _LastPanelDoubleClicked;
		/// <summary>
		/// Anchor for shift-click range selection. ImageMouseUp and SelectRange assign it, and
		/// SetActiveFile compares against it.
		/// </summary>
		private int _CurrentActiveFileIndex;

		private Font _FileLabelFont;
		private Image _CheckboxCheckedImage;
		private Image _CheckboxUncheckedImage;
		private Image _MenuImage;
		/// <summary>
		/// Completion callback handed to the background thumbnail generator. It is bound to
		/// GenerateThumbnailDone.
		/// </summary>
		private MethodInvoker _GenerateThumbnailMethodInvoker;
		/// <summary>
		/// Holds one AssetBase per path, in slot order.
		/// </summary>
		private ArrayList _picBoxList;
		private ArrayList _imageList;
		/// <summary>
		/// Assets the user has selected, in the order they were added. Callers compare entries by
		/// path, ignoring case.
		/// </summary>
		private IXVEVO.CUE.Gallery.Asset.AssetList _selectedAssetList;
		private System.Windows.Forms.Panel _thumbviewHeaderPanel;
		private IXVEVO.CUE.Windows.Controls.PanelWithKeys _thumbnailPanel;
		private OVContextMenu _TextContextMenu;
		/// <summary>
		/// Holds the parts of the tile currently being built. It is replaced each time a new tile
		/// is built.
		/// </summary>
		private DocAssets docAssets;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox _selectAllCheckBox;
		private ToolbarControl _ToolbarControl;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Paths that were selected before a refresh. Each entry is removed once its tile is
		/// highlighted again.
		/// </summary>
		private StringCollection _restoreImageCollection;
		/// <summary>
		/// True only while RefreshThumbViewPanel waits for the host to reload. While it is set,
		/// UpdateSelectedCount and LastSelectedItem count _restoreImageCollection instead of
		/// _selectedAssetList.
		/// </summary>
		private bool _ThumbPanelRefresh;
		/// <summary>
		/// Full path, taken from the tile's Label, of the tile made active last. The Delete key
		/// acts on it.
		/// </summary>
		private string _LastImageSelected;

		private ThumbDblClickDelegate thbDblClickDelegate;
		private ThumbHoverDelegate thbHoverDelegate;
		private ThumbSelectDelegate thbSelectedDelegate;
		private ThumbSendToProgEnableDelegate thbSendToProgEnableDelegate;
		private ThumbConvertToTextEnableDelegate thbConvertToTextEnableDelegate;
		private ThumbSendToFaxEnableDelegate thbSendToFaxEnableDelegate;
		private ThumbRefreshViewDelegate thbRefreshViewDelegate;
		private ThumbRefreshViewAfterIOExceptionDelegate thbRefreshViewAfterIOExceptionDelegate;

		public ThumbView()
		{
			_XOfYSelectedString = null;
			_row = _col = 0;
			_WordIcon = _TextIcon = _PDFIcon = null;
			_first = _last = 0;
			_LastPanelDoubleClicked = -1;
			_CurrentActiveFileIndex = -1;
			components = null;
			_restoreImageCollection = null;
			_LastImageSelected = null;
			thbDblClickDelegate = null;
			thbHoverDelegate = null;
			thbSelectedDelegate = null;
			thbSendToProgEnableDelegate = null;
			thbConvertToTextEnableDelegate = null;
			thbSendToFaxEnableDelegate = null;
			thbRefreshViewDelegate = null;
			thbRefreshViewAfterIOExceptionDelegate = null;

			// The designer-generated controls must exist before InitializeComponent2, GetBitmaps
			// and GetColors set properties on them.
			InitializeComponent();
			InitializeComponent2();
			GetBitmaps();
			GetColors();
			_actualHeightOfPanel = 0;			
			_RefreshPageEvenIfFolderArrayIsNull = false;
			_SaveSelectAllCheckBoxState = false;
			_PixelsPerPage = 0;
			_GenerateThumbnailRepeat = true;
			_ShowLabel = 0;
			// All three tooltip captions are read once here and reused for every tile.
			_MyDocsRes = MyDocsResources.ResourcesFactory.Resources;
			_FileNameRes = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.TTFileName);
			_FileDateRes = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.FileDate);
			_FileSizeRes = _MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.FileSize);
			_imageList = new ArrayList();
			_picBoxList = new ArrayList();
			_selectedAssetList = new IXVEVO.CUE.Gallery.Asset.AssetList();
			_restoreImageCollection = new StringCollection();
			_ThumbPanelRefresh = false;

			// Chooses the tile label font from the UI language. The East Asian and Thai cases use
			// the resource-named font at 12 pixels, Russian and Greek use Arial at 10 pixels, and
			// every other language uses the resource font at 10 pixels.
			switch (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName) 
			{
				case "ja":
				case "ko":
				case "zh":
				case "zh-CHS":
				case "zh-CHT":
				case "th":
				case "th-TH":
					_FileLabelFont = new System.Drawing.Font(_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.DirectoryTreeFontName), 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,  ((System.Byte)(0)));
					break;

				case "ru":
				case "ru-RU":
				case "el":
				case "el-EL":
					_FileLabelFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
					break;

				default:
					_FileLabelFont = new System.Drawing.Font(_MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.DirectoryTreeFontName), 10.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,  ((System.Byte)(0)));
					break;
			}
		}

		/// <summary>
		/// Releases each asset's thumbnail and the picture of each built tile before the base class
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				if (_picBoxList != null)
				{
					// The same i indexes _picBoxList and the slot panels, which relies on the two
					// staying parallel.
					for (int i=0; i<_picBoxList.Count; i++)
					{
						((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]).DisposeThumbnail(false);

						// A slot has a child only once AddImagesToTheThumbnailPanel has built its
						// tile. The picture sits in the HPPictureBox that is the first child of
						// the first child of the slot.
						if (((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0)
						{
							((HPPictureBox)((System.Windows.Forms.Panel)((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox.LEADImage.Dispose();
						}
					}

					_picBoxList.Clear();
					_imageList.Clear();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// Designer support - do not modify the following two methods or the contents,
		/// instead use C# IDE to edit this file.
		private void InitializeComponent() 
		{
			this._thumbviewHeaderPanel = new System.Windows.Forms.Panel();
			this._ToolbarControl = new ToolbarControl();
			this._selectAllCheckBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			this._thumbnailPanel = new IXVEVO.CUE.Windows.Controls.PanelWithKeys();
			this._thumbviewHeaderPanel.SuspendLayout();
			this._ToolbarControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// _thumbviewHeaderPanel
			// 
			this._thumbviewHeaderPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._thumbviewHeaderPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this._thumbviewHeaderPanel.Controls.Add(this._ToolbarControl);
			this._thumbviewHeaderPanel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._thumbviewHeaderPanel.Location = new System.Drawing.Point(0, 0);
			this._thumbviewHeaderPanel.Name = "_thumbviewHeaderPanel";
			this._thumbviewHeaderPanel.Size = new System.Drawing.Size(775, 27);
			this._thumbviewHeaderPanel.TabIndex = 0;
			// 
			// _ToolbarControl
			// 
			this._ToolbarControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._ToolbarControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._ToolbarControl.Controls.Add(this._selectAllCheckBox);
			this._ToolbarControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._ToolbarControl.Location = new System.Drawing.Point(0, 0);
			this._ToolbarControl.Name = "_ToolbarControl";
			this._ToolbarControl.Size = new System.Drawing.Size(300, 27);
			this._ToolbarControl.TabIndex = 0;
			// 
			// _selectAllCheckBox
			// 
			this._selectAllCheckBox.BackColor = System.Drawing.Color.Transparent;
			this._selectAllCheckBox.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this._selectAllCheckBox.Image = null;
			this._selectAllCheckBox.Location = new System.Drawing.Point(175, 0);
			this._selectAllCheckBox.Name = "_selectAllCheckBox";
			this._selectAllCheckBox.Size = new System.Drawing.Size(100, 24);
			this._selectAllCheckBox.TabIndex = 0;
			this._selectAllCheckBox.Text = "Select All";
			this._selectAllCheckBox.Click += new System.EventHandler(this.OnSelectAllCheckBox);
			// 
			// _thumbnailPanel
			// 
			this._thumbnailPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._thumbnailPanel.AutoScroll = true;
			this._thumbnailPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._thumbnailPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._thumbnailPanel.BackColor = System.Drawing.Color.Gainsboro;
			this._thumbnailPanel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._thumbnailPanel.Location = new System.Drawing.Point(0, 27);
			this._thumbnailPanel.Name = "_thumbnailPanel";
			this._thumbnailPanel.Size = new System.Drawing.Size(852, 500);
			this._thumbnailPanel.TabIndex = 0;
			this._thumbnailPanel.PanelKeyDown += new System.Windows.Forms.KeyEventHandler( _thumbnailPanel_PanelKeyDown );
			this._thumbnailPanel.Resize += new System.EventHandler(this._thumbnailPanel_Resize);
			this._thumbnailPanel.Paint += new System.Windows.Forms.PaintEventHandler(this._thumbnailPanel_Paint);
			// 
			// ThumbView
			// 
			this.Controls.Add(this._thumbviewHeaderPanel);
			this.Controls.Add(this._thumbnailPanel);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Size = new System.Drawing.Size(500, 400);
			this._thumbviewHeaderPanel.ResumeLayout(false);
			this._ToolbarControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		/// <summary>
		/// Wires the thumbnail completion callback and replaces the designer's fixed checkbox text
		/// with the localized string.
		/// </summary>
		private void InitializeComponent2()
		{
			this._GenerateThumbnailMethodInvoker = new System.Windows.Forms.MethodInvoker(GenerateThumbnailDone);
			_selectAllCheckBox.Text = MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.SelectAllChkBox);
			_selectAllCheckBox.Size = new Size(500, 20);
			// Registers the checkbox with the toolbar as a one-control group. The 5 is passed
			// through unchanged.
			_ToolbarControl.DefineGroup(new Control[] { _selectAllCheckBox }, new int[] { 5 });
			_thumbnailPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Refresh();
		}

		/// <summary>
		/// Each of the following registration methods keeps only the handler from its latest call.
		/// </summary>
		public void DoubleClickEventHandler(ThumbDblClickDelegate dblClickHandler)
		{
			thbDblClickDelegate = dblClickHandler;
		}

		public void HoverEventHandler(ThumbHoverDelegate hoverHandler)
		{
			thbHoverDelegate = hoverHandler;
		}

		public void SelectImageEventHandler(ThumbSelectDelegate selectImageHandler)
		{
			thbSelectedDelegate = selectImageHandler; 
		}

		public void SendToProgEnableEventHandler(ThumbSendToProgEnableDelegate sendToProgEnable)
		{
			thbSendToProgEnableDelegate = sendToProgEnable;
		}

		public void ConvertToTextEnableEventHandler(ThumbConvertToTextEnableDelegate convertToTextEnable)
		{
			thbConvertToTextEnableDelegate = convertToTextEnable;
		}

		public void SendToFaxEnableEventHandler(ThumbSendToFaxEnableDelegate sendToFaxEnable)
		{
			thbSendToFaxEnableDelegate = sendToFaxEnable;
		}

		public void RefreshViewEventHandler(ThumbRefreshViewDelegate refreshThumbView)
		{
			thbRefreshViewDelegate = refreshThumbView;
		}

		public void RefreshViewAfterIOExceptionHandler(ThumbRefreshViewAfterIOExceptionDelegate refreshThumbViewAfterIOException)
		{
			thbRefreshViewAfterIOExceptionDelegate = refreshThumbViewAfterIOException;
		}

		/// <summary>
		/// This is the callback for a background thumbnail job. It reads the image the job left in
		/// Thumbnails.GenerateThumbnail.ThumbnailImage and hands it on as a one-page thumbnail. If a
		/// repaint moved the counter to another tile while the job ran, the image is not that
		/// tile's, so it is released and the chain goes on from the counter instead.
		/// </summary>
		private void GenerateThumbnailDone()
		{
			int thumbnailPages = 1;
			if (_Folder != null && Thumbnails.GenerateThumbnail.UserData != _ThumbnailCounter)
			{
				if (Thumbnails.GenerateThumbnail.ThumbnailImage != null)
					Thumbnails.GenerateThumbnail.ThumbnailImage.Dispose();
				GeneratingThumbnail();
				return;
			}
			// On a match, ownership of the generated image passes to AddImagesToTheThumbnailPanel,
			// which either shows it or releases it.
			AddImagesToTheThumbnailPanel(Thumbnails.GenerateThumbnail.ThumbnailImage, thumbnailPages);
		}

		/// <summary>
		/// Handles one step of the generation chain for the slot at _ThumbnailCounter. If the slot
		/// is in the visible range, the method builds its tile once and gives it the picture. If
		/// the slot is outside that range, the method releases any picture the slot holds. The
		/// method then advances the counter and asks for the next thumbnail, so one call leads to
		/// the next until the last file is reached.
		/// </summary>
		private void AddImagesToTheThumbnailPanel(LEAD.Drawing.Image thumb, int totalPages)
		{
			int picBoxPanelMargin = 1;

			// With no slots there is nothing to fill. The counter is not advanced, and the chain
			// ends here.
			if (this._thumbnailPanel.Controls.Count > 0)
			{
				// Both ends of the visible range are included.
				if (_ThumbnailCounter >= _first && _ThumbnailCounter <= _last)
				{
					#region Adding Image In The Thumbnail Panel
					// A slot is built once. Later passes over a built slot only refresh its
					// picture and its restored selection.
					if ((((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls.Count == 0))
					{
						docAssets = new DocAssets();

						docAssets.outerPanel.Location = new Point(0,0);
						docAssets.outerPanel.Size = new Size(_width, _height);
						docAssets.docImage = (IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[_ThumbnailCounter];

						// The tile's base panel stays at the tile's origin. Its size is whatever
						// DocAssets gives it; call that W by H below.
						docAssets.pBox._picBoxBasePanel.Location = new Point(0,0);

						//If the thumbnail is smaller than the _borderPanel and is NOT rotated
                        if ((thumb.Width < (docAssets.pBox._picBoxBasePanel.Width-_outerPanelInsideImageX-_outerPanelInsideImageX))
							&& (thumb.Height < (docAssets.pBox._picBoxBasePanel.Height-_outerPanelInsideImageY-_outerPanelInsideImageY)))
						{
							// The thumbnail fits within the inner area of (W-40) by (H-40). The
							// border panel then gets a fixed (W-50) by (H-35) box at (25, 5), and
							// the picture zooms to fill it.
							docAssets.pBox._borderPanel.Size = new Size(docAssets.pBox._picBoxBasePanel.Width - _outerPanelInsideImageX - _outerPanelInsideImageX - _outerPanelInsideImageX/2, 
								docAssets.pBox._picBoxBasePanel.Height - _outerPanelInsideImageY - _outerPanelInsideImageY/2 - 5);
							
							docAssets.pBox._borderPanel.Location = new Point(_outerPanelInsideImageX + _outerPanelInsideImageX/4, _outerPanelInsideImageY/4);
							docAssets.pBox._pictureBox.Size = new Size(docAssets.pBox._borderPanel.Width - (2 * picBoxPanelMargin), docAssets.pBox._borderPanel.Height - (2 * picBoxPanelMargin));
							docAssets.pBox._pictureBox.Location = new Point(picBoxPanelMargin, picBoxPanelMargin);
							docAssets.pBox._pictureBox.SizeMode = LEAD.Windows.Forms.PictureBox.PictureBoxSizeMode.Zoom;
						}

							//If the thumbnail is rotated-portrait
						else if (thumb.Width < (docAssets.pBox._picBoxBasePanel.Width-_outerPanelInsideImageX-_outerPanelInsideImageX))
						{
							// The thumbnail is narrower than the inner area but not shorter. The
							// border panel takes the thumbnail's width and a height of H-30.
							docAssets.pBox._borderPanel.Size = new Size(thumb.Width, docAssets.pBox._picBoxBasePanel.Height - _outerPanelInsideImageY - _outerPanelInsideImageY/2);
							docAssets.pBox._borderPanel.Location = new Point(_outerPanelInsideImageX + _outerPanelInsideImageX/4, _outerPanelInsideImageY/4);
						}

							//If the thumbnail is smaller than the _borderPanel and is rotated-landscape
						else if (thumb.Height < (docAssets.pBox._picBoxBasePanel.Height-_outerPanelInsideImageY-_outerPanelInsideImageY))
						{
							int differenceInHeight;
							int extraPixelBelowBorderPanel;

							// The thumbnail is shorter than the inner area but not narrower. If
							// the spare height (H-40 minus the thumbnail height) is at least 25,
							// the border panel sits at y 25. Otherwise it is pushed up by half the
							// shortfall. For example, with H-40 = 120 and a thumbnail 110 high,
							// the gap of 10 leaves a shortfall of 15, so y is 7.
							differenceInHeight = docAssets.pBox._picBoxBasePanel.Height - _outerPanelInsideImageY - _outerPanelInsideImageY;
							if ((differenceInHeight - thumb.Height) >= (_outerPanelInsideImageY + 5))
							{
								docAssets.pBox._borderPanel.Size = new Size(docAssets.pBox._picBoxBasePanel.Width - _outerPanelInsideImageX/2, 
									thumb.Height);
								docAssets.pBox._borderPanel.Location = new Point(4, _outerPanelInsideImageY + 5);
							}
							else
							{
								extraPixelBelowBorderPanel = (_outerPanelInsideImageY + 5) - (differenceInHeight - thumb.Height);
								docAssets.pBox._borderPanel.Size = new Size(docAssets.pBox._picBoxBasePanel.Width - _outerPanelInsideImageX/2, 
									thumb.Height);
								docAssets.pBox._borderPanel.Location = new Point(4, extraPixelBelowBorderPanel/2);
							}
						}

							//If thumb is larger than _borderPanel but NOT rotated
						else if ((thumb.Width > (docAssets.pBox._picBoxBasePanel.Width-_outerPanelInsideImageX-_outerPanelInsideImageX))
							&& (thumb.Height > (docAssets.pBox._picBoxBasePanel.Height-_outerPanelInsideImageY-_outerPanelInsideImageY)))
						{
							// The thumbnail is larger than the inner area both ways, so the border
							// panel takes the thumbnail's exact size at (4, 4). A thumbnail whose
							// width or height exactly equals the inner size matches none of these
							// branches and keeps the border size DocAssets set.
							docAssets.pBox._borderPanel.Size = new Size(thumb.Width, thumb.Height);
							docAssets.pBox._borderPanel.Location = new Point(4, 4);
						}

						//Setting the FINAL size of the actual thumbnail
						docAssets.pBox._pictureBox.Size = new Size(docAssets.pBox._borderPanel.Width - (2 * picBoxPanelMargin), docAssets.pBox._borderPanel.Height - (2 * picBoxPanelMargin));
						docAssets.pBox._pictureBox.Location = new Point(picBoxPanelMargin, picBoxPanelMargin);

						// Label holds the full path. DeleteMenuItemReturned and SetActiveFile
						// later read it back.
						docAssets.pBox.Label = _Folder[_ThumbnailCounter];
						docAssets.pBox.tbox.Font  = _FileLabelFont;
						docAssets.pBox.Cursor = Cursors.Hand;
						// Handlers are attached only here, and a slot is built only once, so they
						// are not attached twice to the same tile.
						docAssets.pBox._pictureBox.DoubleClick +=new EventHandler(PictureBoxDoubleClick);
						docAssets.pBox._pictureBox.MouseDown += new MouseEventHandler(ImageMouseDown);
						docAssets.pBox._pictureBox.MouseUp+=new MouseEventHandler(ImageMouseUp);
						docAssets.pBox.checkboxLabel.Click +=new EventHandler(checkboxLabel_Click);
						docAssets.pBox._picBoxBasePanel.DoubleClick +=new EventHandler(_picBoxBasePanel_DoubleClick);
						docAssets.pBox._picBoxBasePanel.MouseDown += new MouseEventHandler(_picBoxBasePanel_MouseDown);
						docAssets.pBox._picBoxBasePanel.MouseUp += new MouseEventHandler(_picBoxBasePanel_MouseUp);
						docAssets.pBox.menuLabel.MouseEnter+= new EventHandler(menuLabel_MouseEnter);
						docAssets.pBox.menuLabel.MouseLeave+= new EventHandler(menuLabel_MouseLeave);
						docAssets.pBox._pictureBox.MouseEnter += new EventHandler(pBox_MouseEnter);

						// Without a context menu, the tile's menu selections go to ThumbMenuClick.
						// With one, the shared menu is attached to the tile and to its arrow
						// label, and a left click on the arrow opens it through menuLabel_MouseUp.
						if (_TextContextMenu == null)
						{
							docAssets.pBox.MenuSelection += new MenuSelectionEventHandler(ThumbMenuClick);
						}
						else
						{
							docAssets.pBox.AddContextMenu(_TextContextMenu);
							docAssets.pBox.menuLabel.ContextMenu = _TextContextMenu;
							docAssets.pBox.menuLabel.MouseUp+=new MouseEventHandler(menuLabel_MouseUp);
						}

						// Preserve the SelectAllCheckBox state
						if (_selectAllCheckBox.Checked)
						{
							docAssets.pBox.Checked = true;
							docAssets.pBox.tbox.BackColor = _HighlightColor;
							docAssets.pBox.checkboxLabel.Image = _CheckboxCheckedImage;
							docAssets.pBox.checkboxLabel.BackColor = _HighlightColor;
							docAssets.pBox.BackColor = _HighlightColor;
							docAssets.pBox._pictureBox.BackColor = _HighlightColor;
							docAssets.outerPanel.BackColor = _HighlightColor;
							docAssets.pBox._picBoxBasePanel.BackColor = _HighlightColor;
							docAssets.pBox.menuLabel.BackColor = _HighlightColor;
						}
						else 
						{
							docAssets.pBox.Checked = false;
							docAssets.pBox.checkboxLabel.Image = _CheckboxUncheckedImage;
						}

						//Setting location of checkbox, and size and location of the textbox
						docAssets.pBox.checkboxLabel.Width = docAssets.pBox.checkboxLabel.Image.Width+2;
						docAssets.pBox.checkboxLabel.Location = new System.Drawing.Point(3, 
							docAssets.pBox._picBoxBasePanel.Height - _outerPanelInsideImageHeightSpacing + _outerPanelInsideOtherControlHeightSpacing - 3);

						docAssets.pBox.menuLabel.Image = _MenuImage;

						//Code for adding file size to ToolTip label
						FileInfo fileInfo = new FileInfo(_Folder[_ThumbnailCounter]);
						// Each tile gets its own ToolTip. The tip shows after 100 ms and stays up
						// for 30 s.
						ToolTip toolTip = new ToolTip();
						toolTip.AutoPopDelay = 30000; //milliseconds-- stands for Automatic Pop Delay time
						toolTip.InitialDelay = 100; //milliseconds-- stands for Initial Delay time

						toolTip.SetToolTip(docAssets.pBox._pictureBox, CreateToolTipText(fileInfo));
						
						// In name mode the text box stays enabled but read-only, so a click on it
						// can start a rename. In date mode and in no-label mode the box is
						// disabled.
						if (_ShowLabel == 0)
						{
							docAssets.pBox.tbox.Text = fileInfo.Name.ToString();	
							docAssets.pBox.tbox.Enabled = true;
							docAssets.pBox.tbox.ReadOnly = true;
						}
						else if (_ShowLabel == 1)
						{
							docAssets.pBox.tbox.Text = fileInfo.LastWriteTime.ToString();	
							docAssets.pBox.tbox.Enabled = false;
						}
						else if (_ShowLabel == 2)
						{
							docAssets.pBox.tbox.Text = "";	
							docAssets.pBox.tbox.Enabled = false;
						}

						#region Implementing Text Fields
						// Click enters rename mode, TextChanged marks the tile as edited, and
						// KeyPress commits on Enter and drops characters that are not allowed in
						// file names.
						docAssets.pBox.tbox.Click += new EventHandler (tbox_Click);
						docAssets.pBox.tbox.TextChanged += new EventHandler(tbox_TextChanged);
						docAssets.pBox.tbox.KeyPress += new KeyPressEventHandler(tbox_KeyPress);
						// The text box is W minus the checkbox width minus 30 pixels wide and 17
						// pixels high. It sits 5 pixels right of the checkbox image, at y = H-18.
						docAssets.pBox.tbox.Size = new System.Drawing.Size(docAssets.pBox._picBoxBasePanel.Width-docAssets.pBox.checkboxLabel.Width -30, 17);
						docAssets.pBox.tbox.Location = new System.Drawing.Point(docAssets.pBox.checkboxLabel.Image.Width+5, 
							docAssets.pBox._picBoxBasePanel.Height - _outerPanelInsideImageHeightSpacing + _outerPanelInsideOtherControlHeightSpacing);
						#endregion
					
						// The menu arrow sits right after the text box, at y = H-25.
						docAssets.pBox.menuLabel.Location = new System.Drawing.Point(docAssets.pBox.checkboxLabel.Image.Width+docAssets.pBox.tbox.Width+4, 
							docAssets.pBox._picBoxBasePanel.Height - _outerPanelInsideImageHeightSpacing + _outerPanelInsideOtherControlHeightSpacing - 7);

						((Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls.Add(docAssets.outerPanel);						
					}
					#endregion
					
					#region Adding Image to picturebox
					// isItCached stops a tile that already has a picture from being given a new
					// one on every repaint pass, and the new one is then released. The cleanup
					// branch clears the flag when the picture is released.
					if (!((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls[0]).Controls[0]).isItCached)
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls[0]).Controls[0])._pictureBox.LEADImage = thumb; 
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls[0]).Controls[0]).isItCached = true;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls[0]).Controls[0])._borderPanel.BackColor = _BorderPanelColor;
					}
					else if (thumb != null)
						thumb.Dispose();

					#endregion

					#region Restoring Selected Components
					// After a refresh, a tile whose path was selected before is highlighted again
					// as it is built. Its entry is then removed, so each path is restored only
					// once.
					if (_restoreImageCollection.Count > 0)
					{
						for (int i=0; i<_restoreImageCollection.Count; i++)
						{
							if (String.Compare(((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[_ThumbnailCounter]).PathName, _restoreImageCollection[i], true) == 0)
							{
								try
								{
									ChangeColorToLightGray(_ThumbnailCounter);
								}
								catch{}
								RemoveBorder(_ThumbnailCounter);
								_restoreImageCollection.RemoveAt(i);
								break;
							}
						}
					}

					#endregion
					
				}
				else 
				{
					//Resource Clean Up
					if ((((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls.Count > 0) &&
						(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls[0]).Controls[0])._pictureBox.LEADImage != null))
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls[0]).Controls[0])._pictureBox.LEADImage.Dispose();
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_ThumbnailCounter]).Controls[0]).Controls[0]).isItCached = false;
						// The slot lost its picture and its cached flag, so a later pass over this
						// index loads the picture again. The freshly made thumbnail is not needed,
						// so it is released.
						thumb.Dispose();
					}
					else if (thumb != null)
						thumb.Dispose();
				}
				
				// The counter advances whether the slot was built, refreshed or cleaned.
				_ThumbnailCounter++;

				// At the end of the file list the pass stops and the counter returns to 0. If
				// every file is selected, select-all is ticked; setting Checked in code does not
				// raise Click, so OnSelectAllCheckBox does not run.
				if (_ThumbnailCounter == _Folder.Length)
				{
					_GenerateThumbnailRepeat = false;
					_ThumbnailCounter = 0;

					if ((_selectedAssetList.Count == _Folder.Length))
						this._selectAllCheckBox.Checked = true;

				}

				// Icon files call back into this method before GeneratingThumbnail returns, so a
				// run of icon files is handled in nested calls. An image file instead ends the
				// call, and the chain resumes from the background callback.
				if (_GenerateThumbnailRepeat)
					GeneratingThumbnail();
			}
		}

		/// <summary>
		/// Places one empty slot panel per path on a fixed grid and creates the matching asset.
		/// Tiles are filled later by the generation chain that this method starts.
		/// </summary>
		private void AddPictureBox()
		{
			#region Code For Hard-Coed ThumbNail Placement

			int xCoordinate = 0;
			int yCoordinate = 0;

			_col = _row = 0;

			for (int i=0; i<_Folder.Length; i++)
			{
				// The slot is placed at the current column. If it would end within 16 pixels of
				// the right edge, it moves to the next row. For example, at a width of 700, x runs
				// 5, 179, 353, and the fourth slot at 527 would end at 697 > 684, so it wraps.
				// That gives three columns. A panel narrower than 191 pixels puts every slot on a
				// new row, starting with row 1.
				xCoordinate = _margin + _col * (_width+_widthSpacing);
				if (xCoordinate + _width > _thumbnailPanel.Width - 16)
				{
					_row++;
					xCoordinate = _margin;
					_col = 1;
				}
				else
					_col++;

				yCoordinate = _margin + (_row) * (_height+_spacing);
				Panel outerPanel = new Panel();
			
				outerPanel.Location = new Point(xCoordinate, yCoordinate);
				outerPanel.Size = new Size(_width, _height);
				outerPanel.BorderStyle = BorderStyle.None;

				// Assets are appended in path order, so _picBoxList[i] belongs to slot i.
				IXVEVO.CUE.Gallery.Asset.AssetBase asset = IXVEVO.CUE.Gallery.Asset.AssetBase.CreateDocAsset(_Folder[i]);

				_picBoxList.Add(asset);

				_thumbnailPanel.Controls.Add(outerPanel); 
			}
			// This is the bottom of the last row. With no files, yCoordinate stays 0, so the
			// height is 188.
			_actualHeightOfPanel = yCoordinate + _height;
			
			// The step is the panel height divided by the number of screenfuls. For example, 40
			// files at a parent size of 700 by 500 give GetMaxRows() = 16 and 40/16 = 2
			// screenfuls. Fourteen rows end at 2689 pixels, so each page step is 1344.
			if((_Folder.Length/GetMaxRows()) > 0)
				_PixelsPerPage = _actualHeightOfPanel/(_Folder.Length/GetMaxRows());
			else
				_PixelsPerPage = 0;

			// Each layout starts a new generation chain at the first file, when there is one.
			_ThumbnailCounter = 0;
			if (_Folder.Length > 0)
				GeneratingThumbnail();

			#endregion
		}

		/// <summary>
		/// Loads a new set of paths. It drops the old assets and tiles, sizes the grid to the
		/// parent less 55 pixels, reports the counts and enablement to the host, and then lays out
		/// the slots. Parent must be set. _selectedAssetList is not cleared here.
		/// </summary>
		public void AddImagesAndDocsOnPanel(string[] folder, OVContextMenu menu, int iStart, int iEnd, int iOffset)
		{
			_FolderName = folder;
			_Folder = folder;
			_TextContextMenu = menu;
			_picBoxList.Clear();
			_GenerateThumbnailRepeat = true;
			// Tiles are disposed before Controls.Clear, because clearing only removes them.
			DisposeTiles();
			_thumbnailPanel.Controls.Clear();
			_thumbnailPanel.Size = new Size (Parent.Width, Parent.Height-55);
			// Setting Checked in code does not raise Click, so the selection list is left as it
			// is.
			_selectAllCheckBox.Checked = false;
			_parentHeight = Parent.Height;
			_parentWidth = Parent.Width;
			_folderSize = folder.Length;

			this._thumbnailPanel.MouseEnter +=new EventHandler(pBox_MouseEnter);
			this._thumbnailPanel.MouseLeave +=new EventHandler(thumbnailPanel_MouseLeave);

			// The counts use _folderSize, which was set just above. They are reported before any
			// tile exists.
			UpdateSelectedCount();
			CheckSelectedImageTypes();
			AddPictureBox();
			this._thumbnailPanel.Focus();
		}

		//Finding the thumbnail file in the selected ArrayList
		private int FindFileInSelectedList(string fileName)
		{
			for (int i=0; i<_selectedAssetList.Count; i++)
			{
				if (String.Compare(_selectedAssetList[i].PathName, fileName, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the slot index of a path, ignoring case, or -1. The result can be passed to
		/// HighlightPanel.
		/// </summary>
		public int FindAsset(string fileName)
		{
			IXVEVO.CUE.Gallery.Asset.AssetBase assetBase = null;

			for (int i=0; i<_picBoxList.Count; i++)
			{
				assetBase = (IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i];
				if (String.Compare(assetBase.PathName, fileName, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Makes the slot at docIndex the active tile and gives its panel focus if the tile is
		/// built. A negative index does nothing.
		/// </summary>
		public void HighlightPanel(int docIndex)
		{
			if (docIndex  >= 0)
			{
				SetActiveFile(docIndex);

				if (((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[docIndex]).Controls.Count > 0)
				{
					((Panel)((Panel)this._thumbnailPanel.Controls[docIndex]).Controls[0]).Focus();
				}
			}
		}

		/// <summary>
		/// Moves the active-tile border to newFileIndex. It clears every bordered tile, borders the
		/// new one, and records the new tile's path as _LastImageSelected. Nothing happens when
		/// newFileIndex equals _CurrentActiveFileIndex.
		/// </summary>
		private void SetActiveFile(int newFileIndex)
		{
			if (_CurrentActiveFileIndex != newFileIndex)
			{
				for (int i=0; i<_picBoxList.Count; i++)
				{
					try
					{
						if ((((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
							&& (((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).BorderStyle == BorderStyle.FixedSingle))
						{
							RemoveBorder(i);
						}
					}
					catch{}
				}				

				AddBorder(newFileIndex);

				if (((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[newFileIndex]).Controls.Count > 0)
				{
					_LastImageSelected = ((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[newFileIndex]).Controls[0]).Controls[0]).Label;
				}
			}
		}	

		/// <summary>
		/// Builds the three-line tooltip: name, last write time, and size in bytes, each after its
		/// localized caption.
		/// </summary>
		private string CreateToolTipText(FileInfo fileInfo)
		{
			StringBuilder toolTipStringBuilder = new StringBuilder();

			toolTipStringBuilder.Append(_FileNameRes);
			toolTipStringBuilder.Append(" ");
			toolTipStringBuilder.Append(fileInfo.Name);
			toolTipStringBuilder.Append("\n");
			toolTipStringBuilder.Append(_FileDateRes);
			toolTipStringBuilder.Append(" ");
			toolTipStringBuilder.Append(fileInfo.LastWriteTime);
			toolTipStringBuilder.Append("\n");
			toolTipStringBuilder.Append(_FileSizeRes);
			toolTipStringBuilder.Append(" ");
			toolTipStringBuilder.Append(fileInfo.Length);
			
			return toolTipStringBuilder.ToString();			
		}

		private void _thumbnailPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The scrolled distance divided by one row pitch (188 + 4 = 192 pixels) gives the
			// number of whole rows above the view, and multiplying by the columns AddPictureBox
			// laid out (174-pixel pitch, up to 16 pixels from the right edge of the width it had)
			// gives the index of the first visible tile. For example, a scroll of 400 pixels at a
			// width of 700 gives 400 / 192 = 2 rows times 3 columns, so _first is 6.
			_first = ((-_thumbnailPanel.AutoScrollPosition.Y)/(_height+_spacing)) * ((_parentWidth - 16 - _margin - _width)/(_width+_widthSpacing) + 1);
			// Starting the chain here makes visible tiles fill first. If a background job is still
			// running for another index, GenerateThumbnailDone sees the mismatch and restarts from
			// this index.
			_ThumbnailCounter = _first;

			// With no files, or when the first visible index is past the end, generation starts at
			// file 0.
			if (_Folder == null || _Folder.Length == 0 || _ThumbnailCounter >= _Folder.Length)
				_ThumbnailCounter =  0 ;

			// GetMaxRows() returns a tile count, not a row count. At a parent size of 700 by 500
			// it is 16, so with _first = 6 the slots 6 to 22 count as visible.
			_last =  _first + GetMaxRows();

			// A pass still in progress picks up the moved counter by itself. Only a finished pass
			// needs to be started again.
			if (!_GenerateThumbnailRepeat)
			{
				_GenerateThumbnailRepeat = true;
				GeneratingThumbnail();
			}
		}

		/// <summary>
		/// Starts producing the picture for the slot at _ThumbnailCounter. Image files go to the
		/// background generator, with the index as user data. The .pdf, .doc and .txt files get
		/// their stock icon straight away. Only the listed extensions lead on to
		/// AddImagesToTheThumbnailPanel.
		/// </summary>
		private void GeneratingThumbnail()
		{
			string imageExtension = null;

			#region Scanning For Word, Pdf, Text Files

			imageExtension = System.IO.Path.GetExtension(_Folder[_ThumbnailCounter]);

			// Lower-casing with the invariant culture makes the extension match ignore case,
			// whatever the UI culture is.
			switch (imageExtension.ToLower(CultureInfo.InvariantCulture))
			{
				case ".jpg":
				case ".jpeg":
				case ".tif":
				case ".tiff":
					// The 160 by 160 request, together with the counter as user data, lets
					// GenerateThumbnailDone tell whether the finished image still belongs to the
					// current slot.
					Thumbnails.GenerateThumbnail.GenerateThumbnailInBackground(_Folder[_ThumbnailCounter], 160, 160, _thumbnailPanel, _GenerateThumbnailMethodInvoker, _ThumbnailCounter);
					break;

				case ".pdf":
					// Each icon is loaded from resources once and cached. Every tile gets its own
					// LEAD image made from it, so a tile can dispose its picture without affecting
					// the cached icon.
					if (_PDFIcon == null)
						_PDFIcon = (System.Drawing.Image) _MyDocsRes.GraphicsResourceManager.GetObject(MyDocsResources.Resources._PDFIcon);

					LEAD.Drawing.Image lfImage = LEAD.Drawing.Image.FromImage(_PDFIcon);
					AddImagesToTheThumbnailPanel(lfImage, 1);
					break;

				case ".doc":
					if (_WordIcon == null)
						_WordIcon = (System.Drawing.Image) _MyDocsRes.GraphicsResourceManager.GetObject(MyDocsResources.Resources._MSWordIcon);

					lfImage = LEAD.Drawing.Image.FromImage(_WordIcon);
					AddImagesToTheThumbnailPanel(lfImage, 1);
					break;

				case ".txt":
					if (_TextIcon == null)
						_TextIcon = (System.Drawing.Image) _MyDocsRes.GraphicsResourceManager.GetObject(MyDocsResources.Resources._TextIcon);

					lfImage = LEAD.Drawing.Image.FromImage(_TextIcon);
					AddImagesToTheThumbnailPanel(lfImage, 1);
					break;
			}
		
			#endregion

		}

		private bool ThumbnailCallback()
		{
			return false;
		}

		/// <summary>
		/// Returns the live list itself, so changes made by callers act on this view's selection.
		/// </summary>
		public IXVEVO.CUE.Gallery.Asset.AssetList SelectedAssetList
		{
			get { return _selectedAssetList; }
		}

		/// <summary>
		/// Gives the path added to the selection last. While a refresh is under way with no current
		/// selection, it gives the last path waiting to be restored. Otherwise it gives null.
		/// </summary>
		public string LastSelectedItem
		{
			get
			{
				if (_selectedAssetList.Count > 0)
				{
					return _selectedAssetList[_selectedAssetList.Count-1].PathName;
				}
				else if ((_ThumbPanelRefresh == true) && (_restoreImageCollection.Count > 0))
				{
					return _restoreImageCollection[_restoreImageCollection.Count-1];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Disabling the checkbox also unticks it. Because this does not raise Click, the selection
		/// list is not cleared.
		/// </summary>
		public bool SelectAllEnable
		{
			get
			{
				return this._selectAllCheckBox.Enabled;
			}
			set
			{
				if (value)
				{
					this._selectAllCheckBox.Enabled = true;
				}
				else
				{
					this._selectAllCheckBox.Checked = false;
					this._selectAllCheckBox.Enabled = false;
				}
			}
		}

		public bool RefreshPageEvenIfFolderArrayIsNull
		{
			set
			{
				if (value)
					_RefreshPageEvenIfFolderArrayIsNull = true;
				else
					_RefreshPageEvenIfFolderArrayIsNull = false;
			}
		}

		/// <summary>
		/// Reports "x of y" to the host and brings the select-all tick in line with it. During a
		/// refresh, the still-existing restore paths are counted; otherwise the current selection
		/// is. Example: 3 of 10 selected with no saved rename state leaves the box unticked, and 10
		/// of 10 ticks it.
		/// </summary>
		private void UpdateSelectedCount()
		{
			if (_ThumbPanelRefresh && (_restoreImageCollection.Count > 0))
			{
				CheckIfSelectedImageStillExist();
				SetSelectedCount(_restoreImageCollection.Count, _folderSize);
			}
			else
			{
				SetSelectedCount(_selectedAssetList.Count, _folderSize);
			}

			// An empty folder always leaves select-all unticked.
			if (_folderSize == 0)
				this._selectAllCheckBox.Checked = false;
			else if ((_selectedAssetList.Count < _folderSize))
			{
				// The state saved by RenameFile is used for exactly one update.
				if (_SaveSelectAllCheckBoxState)
				{
					this._selectAllCheckBox.Checked = true;
				}
				else
				{
					this._selectAllCheckBox.Checked = false;
				}

				_SaveSelectAllCheckBoxState = false;
			}
			else if (_selectedAssetList.Count == _folderSize)
				this._selectAllCheckBox.Checked = true;
		}

		/// <summary>
		/// Drops restore paths whose files no longer exist. Remove takes out the first equal entry,
		/// and i-- re-checks the entry that shifted into its place. If a check throws, the entry is
		/// kept.
		/// </summary>
		private void CheckIfSelectedImageStillExist()
		{			
			for (int i=0; i<_restoreImageCollection.Count; i++)
			{
				try
				{
					FileInfo fileInfo = new FileInfo(_restoreImageCollection[i]);
					if (!fileInfo.Exists)
					{
						_restoreImageCollection.Remove(_restoreImageCollection[i]);
						i--;
					}
				}
				catch{}
			}
		}
		
		/// <summary>
		/// Sends the host the "x of y" text, with count and total as format arguments 0 and 1. The
		/// format string is looked up once and cached. If the resource is null, an empty string is
		/// sent instead.
		/// </summary>
		private void SetSelectedCount(int count, int total)
		{
			if(_XOfYSelectedString == null) _XOfYSelectedString = this._MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.XOfYSelected);

			if(_XOfYSelectedString != null)
			{
				this.thbSelectedDelegate( String.Format(_XOfYSelectedString, count, total) );
			}
			else
			{
				this.thbSelectedDelegate( string.Empty );
			}
		}

		/// <summary>
		/// Counts the selected files by kind and switches three host actions. Send-to-program and
		/// convert-to-text are disabled only when documents are selected and no image is. Fax is
		/// disabled as soon as any .pdf, .doc or .txt file is selected. Example: one .jpg plus one
		/// .pdf enables both of the first two and disables fax. An empty selection enables all
		/// three.
		/// </summary>
		private void CheckSelectedImageTypes()
		{
			string extension = null;
			int i=0;
			int totalEmail = 0;
			int totalJpgAndTif = 0;
			int totalTxtAndDocAndPdf = 0;
			int totalConvertToText = 0;
			int totalFax = 0;
			int totalZipAndPrint = 0;
			int totalSendToClipboard = 0;
		
			for (i=0; i<_selectedAssetList.Count; i++)
			{
				// A path with no extension gives an empty string, which matches no case and is not
				// counted.
				extension = System.IO.Path.GetExtension(_selectedAssetList[i].PathName);

				switch (extension.ToLower(CultureInfo.InvariantCulture))
				{
					case ".jpg":
					case ".jpeg":
					case ".tif":
					case ".tiff":
					
						totalEmail++;
						totalJpgAndTif++;
						totalSendToClipboard++;
						break;

					case ".pdf":
						totalZipAndPrint++;
						totalTxtAndDocAndPdf++;
						totalFax++;
						break;

					case ".txt":
					case ".doc":
					
						totalZipAndPrint++;
						totalTxtAndDocAndPdf++;
						totalFax++;
						break;
					}
			}

			//Send To Prog Versus Ziptask
			if ((totalZipAndPrint > 0) && (totalEmail == 0))
				thbSendToProgEnableDelegate(false);
			else
			{
				thbSendToProgEnableDelegate(true);
			}

			//Text Conversion
			if ((totalZipAndPrint > 0) && (totalJpgAndTif == 0))
			{
				thbConvertToTextEnableDelegate(false);
			}
			else
			{
				thbConvertToTextEnableDelegate(true);
			}

			//Fax
			if (totalFax > 0)
			{
				thbSendToFaxEnableDelegate(false);				
			}
			else
			{
				thbSendToFaxEnableDelegate(true);				
			}
		}

		/// <summary>
		/// Unloads the current folder: paths, assets, tiles and selection. The tiles are disposed
		/// before they are cleared.
		/// </summary>
		public void ClearView()
		{
			_FolderName = null;
			_Folder = null;
			_picBoxList.Clear();
			_GenerateThumbnailRepeat = true;
			DisposeTiles();
			this._thumbnailPanel.Controls.Clear();

			// Removing works with a new delegate instance because delegates compare equal by
			// target and method.
			this._thumbnailPanel.MouseEnter -= new EventHandler(pBox_MouseEnter);
			this._thumbnailPanel.MouseLeave -= new EventHandler(thumbnailPanel_MouseLeave);

			if (_selectedAssetList != null)
				_selectedAssetList.Clear();
		}

		/// <summary>
		/// Toggles the selection of the tile whose picture box raised the event and focuses that
		/// tile. An unbuilt slot has no Controls[0], so the cast throws and the catch skips it. The
		/// counts are refreshed whether or not a tile matched.
		/// </summary>
		private void PictureBoxClick(object sender, System.EventArgs eArgs)
		{
			LEAD.Windows.Forms.PictureBox picBox = (LEAD.Windows.Forms.PictureBox) sender;

			for (int i=0; i<this._thumbnailPanel.Controls.Count; i++)
			{
				try
				{
					if ((((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox == sender))
					{
						if (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).Checked)
						{
							int removeIndex = IndexOf((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
							if (removeIndex != -1)
							{
								_selectedAssetList.RemoveAt(removeIndex);
							}
							ChangeColorToWhite(i);
						}
						else
						{
							_selectedAssetList.Add((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
							ChangeColorToLightGray(i);
						}

						((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Focus();
						break;
					}
				}
				catch
				{}
			}

			UpdateSelectedCount();
			CheckSelectedImageTypes();
		}

		/// <summary>
		/// Forwards a double-click on the tile's base panel as if it hit the picture box, so both
		/// areas behave the same.
		/// </summary>
		private void _picBoxBasePanel_DoubleClick(object sender, System.EventArgs eArgs)
		{
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._picBoxBasePanel == sender))
					{
						PictureBoxDoubleClick(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox, eArgs);
					}
				}
				catch
				{}
			}	
		}

		/// <summary>
		/// Selects the tile and then tells the host, passing the picture box's Tag as a string. The
		/// tile is added to the selection first, so the host finds it in SelectedAssetList. Nothing
		/// happens unless a double-click handler is registered.
		/// </summary>
		private void PictureBoxDoubleClick(object sender, System.EventArgs eArgs)
		{
			int i;
			LEAD.Windows.Forms.PictureBox picBox = (LEAD.Windows.Forms.PictureBox) sender;

			try
			{
				if (thbDblClickDelegate != null) 
				{
					for (i=0; i<_picBoxList.Count; i++)
					{
						try
						{
							if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
								&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox == sender))
							{
								ChangeColorToLightGray(i);

								//Case Where Image Is Not Checked And Is DoubleClicked
								if (!IfContains((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]))
								{
									_selectedAssetList.Add((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
								}

								// The mouse-up that follows this double-click reads this index and
								// is ignored.
								_LastPanelDoubleClicked = i;
 
								UpdateSelectedCount();
								CheckSelectedImageTypes();

								thbDblClickDelegate((string)picBox.Tag);
								break;
							}
						}
						catch
						{}
					}
				}
			}
			catch{};
		}

		/// <summary>
		/// Runs only on a user click, not when Checked is set in code. Ticking rebuilds the
		/// selection with every asset in slot order and highlights the built tiles. Unticking
		/// clears the highlights and empties the selection, and any error is shown in a message
		/// box.
		/// </summary>
		private void OnSelectAllCheckBox(object sender, System.EventArgs e)
		{
			int i;
			if (_selectAllCheckBox.Checked)
			{
				_selectedAssetList.Clear();

				for (i=0; i<_picBoxList.Count; i++)
				{
					try
					{
						_selectedAssetList.Add((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
						ChangeColorToLightGray(i);
						RemoveBorder(i);
					}
					catch{}
				}
			}
			else
			{
				try
				{
					for (i=0; i<_picBoxList.Count; i++)
					{
						if (((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0)
						{
							ChangeColorToWhite(i);
							RemoveBorder(i);
						}
					}
				
					_selectedAssetList.Clear();
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			UpdateSelectedCount();
			CheckSelectedImageTypes();
		}

		/// <summary>
		/// Fallback for tiles built without a context menu. It only displays the chosen menu ID.
		/// </summary>
		private void ThumbMenuClick(object sender, MenuSelectionEventArgs eArgs)
		{
			MessageBox.Show(eArgs.menuID);
		}

		/// <summary>
		/// Named skin colors. Color8 is the highlight used for selected tiles, and Grey1 fills a
		/// thumbnail's border panel.
		/// </summary>
		private void GetColors()
		{
			_HighlightColor = Skinning.OneVoiceSkin.Skin.GetColor("Color8");
			_BorderPanelColor = Skinning.OneVoiceSkin.Skin.GetColor("Grey1");
			this._selectAllCheckBox.ForeColor = Skinning.OneVoiceSkin.Skin.GetColor("Grey2");
			this._thumbnailPanel.BackColor = Skinning.OneVoiceSkin.Skin.GetColor("Grey5");
		}

		private void GetBitmaps()
		{
			_CheckboxCheckedImage = Skinning.OneVoiceSkin.Skin.GetBitmapByID("fw\\fw-checkedbox.png");
			_CheckboxUncheckedImage = Skinning.OneVoiceSkin.Skin.GetBitmapByID("fw\\fw-checkbox.png");
			_MenuImage = Skinning.OneVoiceSkin.Skin.GetBitmapByID("mi\\mi-thumbArrow.png");
		}

		private void _thumbnailPanel_Resize(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Home, End, Page Up and Page Down scroll the grid. F5 refreshes without naming a
		/// directory, and Delete deletes the active file after confirmation.
		/// </summary>
		private void _thumbnailPanel_PanelKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.Home:
					KeyHomePress();
					break;

				case System.Windows.Forms.Keys.End:
					KeyEndPress();
					break;

				case System.Windows.Forms.Keys.PageDown:
					PageDownEvent();
					break;

				case System.Windows.Forms.Keys.PageUp:
					PageUpEvent();
					break;

				case System.Windows.Forms.Keys.F5:
					RefreshThumbViewPanel(null);
					break;

				case System.Windows.Forms.Keys.Delete:
					KeyDeletePress();
					break;
			}
		}

		private void PageDownEvent()
		{
			// The AutoScrollPosition getter returns negative offsets while the setter takes
			// positive ones, so the current Y is negated before the step is added.
			this._thumbnailPanel.AutoScrollPosition = new Point(0, (-this._thumbnailPanel.AutoScrollPosition.Y + _PixelsPerPage));
		}

		private void PageUpEvent()
		{
			this._thumbnailPanel.AutoScrollPosition = new Point(0, (-this._thumbnailPanel.AutoScrollPosition.Y - _PixelsPerPage));
		}

		private void KeyHomePress()
		{
			// This scrolls to the top and borders the first tile, so tile 0 is expected to be
			// built.
			this._thumbnailPanel.AutoScrollPosition = new Point(0,0);

			((Panel)((Panel)this._thumbnailPanel.Controls[0]).Controls[0]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}
		
		private void KeyEndPress()
		{
		   this._thumbnailPanel.AutoScrollPosition = new Point(0, _actualHeightOfPanel);
		}

		private void KeyDeletePress()
		{
			// _LastImageSelected holds the full path that DeleteMenuItemReturned matches against
			// the tile labels.
			if (_LastImageSelected != null)
					DeleteMenuItemReturned(_LastImageSelected);
		}

		private void ShowResizedPanel(int StartingPoint)
		{
		}

		private void ResizeOnPageUpDownHomeEnd(int StartingPoint)
		{
		}

		private int GetOldMaxRow()
		{
			return Parent.Width/169 * ((_thumbnailPanel.Height / 187));
		}

		/// <summary>
		/// Estimates how many tiles fill the parent: columns as Parent.Width / 169, times rows as
		/// Parent.Height / 187 rounded, plus one. For example, 700 by 500 gives 4 × (3 + 1) = 16.
		/// </summary>
		private int GetMaxRows()
		{
			return Parent.Width/169 * (((int) Math.Round((Double) Parent.Height / 187)) + 1);
		}

		/// <summary>
		/// Toggles one tile from its checkbox label. The current state is read from which of the
		/// two cached images the label shows, so both paths must always assign exactly those image
		/// objects.
		/// </summary>
		private void checkboxLabel_Click(object sender, System.EventArgs e)
		{
			int i;
			Label labelCheckBox = (Label) sender;

			//Deselecting Image
			if ((labelCheckBox.Image).Equals(_CheckboxCheckedImage))
			{
				labelCheckBox.Image = _CheckboxUncheckedImage;

				for (i=0; i<_picBoxList.Count; i++)
				{
					try
					{
						if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
							&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).checkboxLabel == sender))
						{
							// IndexOf matches by path, so the removal works even if the list holds
							// a different object for the same file.
							int removeIndex = IndexOf((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
							if (removeIndex != -1)
							{
								_selectedAssetList.RemoveAt(removeIndex);
							}
							((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Focus();
							((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
							ChangeColorToWhite(i);
						}
					}
					catch{}
				}	
			}
				//Selecting Image
			else
			{
				labelCheckBox.Image = _CheckboxCheckedImage;

				for (i=0; i<_picBoxList.Count; i++)
				{
					try
					{
						if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
							&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).checkboxLabel == sender))
						{
							if (!IfContains((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]))
							{
								_selectedAssetList.Add((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
							}
							ChangeColorToLightGray(i);
						}
					}
					catch{}
				}	
			}

			UpdateSelectedCount();			
			CheckSelectedImageTypes();
		}

		/// <summary>
		/// Mouse-down on the base panel is forwarded as a mouse-down on the tile's picture box.
		/// </summary>
		private void _picBoxBasePanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._picBoxBasePanel == sender))
					{
						ImageMouseDown(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox, e);
					}
				}
				catch
				{}
			}	
		}

		/// <summary>
		/// Mouse-up on the base panel is forwarded as a mouse-up on the tile's picture box.
		/// </summary>
		private void _picBoxBasePanel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._picBoxBasePanel == sender))
					{
						ImageMouseUp(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox, e);
					}
				}
				catch
				{}
			}	
		}

		private void menuLabel_MouseEnter(object sender, System.EventArgs e)
		{
			((Label)sender).Cursor = Cursors.Hand;
		}
		
		/// <summary>
		/// Leaving the arrow resets its image to the stock arrow and returns the cursor to the
		/// default.
		/// </summary>
		private void menuLabel_MouseLeave(object sender, System.EventArgs e)
		{
			((Label)sender).Image = _MenuImage;
			((Label)sender).Cursor = Cursors.Default;
		}

		/// <summary>
		/// Tells the host what is under the pointer. The grid background reports the folder of the
		/// first path, and a picture box reports its Tag. Exceptions, such as an empty path list,
		/// are caught and ignored.
		/// </summary>
		private void pBox_MouseEnter(object sender, System.EventArgs e)
		{
			try
			{
				if (thbHoverDelegate != null) 
				{
					if (sender == _thumbnailPanel)
					{
						thbHoverDelegate(System.IO.Path.GetDirectoryName(_FolderName[0]));
					}
					else
					{
						int i;
						LEAD.Windows.Forms.PictureBox picBox = (LEAD.Windows.Forms.PictureBox) sender;

						for (i=0; i<_picBoxList.Count; i++)
						{
							if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
								&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox == sender))
							{
								thbHoverDelegate((string)picBox.Tag);
								break;
							}
						}
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Null tells the host the pointer has left the grid.
		/// </summary>
		private void thumbnailPanel_MouseLeave(object sender, System.EventArgs e)
		{
			thbHoverDelegate(null);
		}

		/// <summary>
		/// A left click on a tile's menu arrow selects that tile and opens the context menu just
		/// under its picture. Right clicks return before anything changes. Other buttons change
		/// nothing, but the counts are still reported.
		/// </summary>
		private void menuLabel_MouseUp(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
				return;

			//Selecting Image
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).menuLabel == sender))
					{
						if (e.Button == System.Windows.Forms.MouseButtons.Left)
						{
							if (!IfContains((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]))
							{
								_selectedAssetList.Add((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
							}

							ChangeColorToLightGray(i);

							_TextContextMenu.Show(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox, new Point(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox.Width, ((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox.Height + _outerPanelInsideImageHeightSpacing + 5 + e.Y));
						}
						break;
					}
				}
				catch
				{}
			}

			UpdateSelectedCount();
			CheckSelectedImageTypes();
		}

		/// <summary>
		/// Puts the tile showing strLabel's file name into edit mode and makes it active. It
		/// matches the text box text, so only tiles in name mode can match. The Leave handler
		/// commits the edit when focus moves away.
		/// </summary>
		public void RenameMenuItemReturned(string strLabel)
		{
			int i;
			System.IO.FileInfo selectedFile = new System.IO.FileInfo(strLabel);
			
			for (i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& String.Compare(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Text, selectedFile.Name.ToString(), true) == 0)
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.BorderStyle = BorderStyle.FixedSingle;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.ReadOnly = false;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Focus();
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.SelectAll();

						SetActiveFile(i);

						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Leave += new EventHandler(LabelLeave);
						break;
					}
				}
				catch
				{}
			}			
		}
		/// <summary>
		/// Switches every built tile to show its file name and sets the mode for tiles built later.
		/// Text is taken from _FolderName by slot index.
		/// </summary>
		public void ShowFileNameMenuItemReturned()
		{
			FileInfo selectedFile;

			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					selectedFile =  new System.IO.FileInfo(_FolderName[i]);

					if (((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0)
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Text = selectedFile.Name.ToString() ;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Enabled = true;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.ReadOnly = true;
					}
				}
				catch
				{}
			}
			_ShowLabel = 0;				
		}

		/// <summary>
		/// Switches every built tile to show its last write time, disabled for editing, and sets
		/// the mode for later tiles.
		/// </summary>
		public void ShowFileDateMenuItemReturned()
		{
			FileInfo selectedFile;

			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					selectedFile =  new System.IO.FileInfo(_FolderName[i]);

					this._thumbnailPanel.Focus();
						
					if (((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0)
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Text = selectedFile.LastWriteTime.ToString() ;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Enabled = false;
					}
				}
				catch
				{}
			}
			_ShowLabel = 1;
		}
		
		/// <summary>
		/// Blanks and disables every built tile's label, and sets the mode for later tiles.
		/// </summary>
		public void ShowNoLabelMenuItemReturned()
		{
		
			_ShowLabel = 2;
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if (((System.Windows.Forms.Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0)
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Enabled = false;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Text = "";
					}
				}
				catch
				{}
			}					
		}

		/// <summary>
		/// Asks for confirmation and then sends the tile's file to the Recycle Bin. The tile is
		/// found by its Label, ignoring case, compared with the full path. The loop stops at the
		/// first match, whatever the answer.
		/// </summary>
		public void DeleteMenuItemReturned(string strLabel)
		{
			int i;
			System.IO.FileInfo selectedFile = new System.IO.FileInfo(strLabel);

			for (i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (String.Compare(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).Label, selectedFile.FullName, true) == 0))
					{
						string DeleteWarningTitle = this._MyDocsRes.StringResourceManager.GetString("DeleteWarningTitle");
						string DeleteWarningResString = this._MyDocsRes.StringResourceManager.GetString("DeleteOneWarning");
						string DeleteWarningString = String.Format(DeleteWarningResString, strLabel);
						
						DialogResult deleteResult = MessageDialog.Show(DeleteWarningString, DeleteWarningTitle, MessageBoxButtons.YesNo);

						if (deleteResult == DialogResult.Yes)
						{
							//After the refresh, the scroll position is set back to what it was before the delete.
							int currentVerticalScrollPosition = -this._thumbnailPanel.AutoScrollPosition.Y;

							try
							{
								// If the delete or the refresh that follows it throws, the user
								// sees the CannotDelete message instead.
								ShellFileOperations.DeleteFileToRecycleBin(selectedFile.FullName, false);
								DeleteFileFromCollection(i);
								RefreshThumbViewPanel(selectedFile.DirectoryName);

								//this statement sets the scroll position back to what it was before.
								this._thumbnailPanel.AutoScrollPosition = new Point(0, currentVerticalScrollPosition);

							}
							catch
							{
								string DeleteErrorString = this._MyDocsRes.StringResourceManager.GetString("CannotDelete");
								string finalError = String.Format(DeleteErrorString, selectedFile.Name);
								string errorTitle = this._MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);

								MessageDialog.Show(finalError, errorTitle, MessageBoxButtons.OK);

							}
						}
						break;
					}
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Removes slot iIndex from the selection, the asset list and _FolderName, and disposes all
		/// tiles, ready for a refresh. _FolderName is rebuilt by joining the entries around iIndex
		/// with commas and splitting again. For example, removing index 1 from a, b, c gives "a"
		/// and "c", then "a,c", then a and c. _Folder is left as it was.
		/// </summary>
		private void DeleteFileFromCollection(int iIndex)
		{
			string namesBefore;
			string namesAfter;
			char[] splitter = {','};
			int removeIndex = IndexOf((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[iIndex]);
			if (removeIndex != -1)
			{
				_selectedAssetList.RemoveAt(removeIndex);
			}
			_picBoxList.RemoveAt(iIndex);
			namesBefore = string.Join(",",_FolderName,0,iIndex);
			namesAfter = string.Join(",",_FolderName,iIndex+1,_FolderName.Length-iIndex-1);

			if (namesAfter.Equals(string.Empty))
			{
				_FolderName=namesBefore.Split(splitter);
			}
			else if (namesBefore.Equals(string.Empty))
			{
				_FolderName=namesAfter.Split(splitter);
			}
			else
			{
				_FolderName=(namesBefore + "," + namesAfter).Split(splitter);
			}
			DisposeTiles();
			this._thumbnailPanel.Controls.Clear();
		}

		/// <summary>
		/// Disposes the tiles and the pictures on the built ones. Removing a tile from the panel
		/// releases neither its windows nor its picture.
		/// </summary>
		private void DisposeTiles()
		{
			for (int i=this._thumbnailPanel.Controls.Count-1; i>=0; i--)
			{
				if (((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0)
				{
					((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox.LEADImage.Dispose();
				}
				this._thumbnailPanel.Controls[i].Dispose();
			}
		}

		/// <summary>
		/// Reloads the current folder and keeps the selection. It first records, by path, the
		/// selected files that still exist and are not hidden. It then asks the host to reload,
		/// puts the kept assets back into the selection, and reports the new counts.
		/// </summary>
		public void RefreshThumbViewPanel(string directoryPath)
		{
			int i=0;
			IXVEVO.CUE.Gallery.Asset.AssetList previousAssetList = new IXVEVO.CUE.Gallery.Asset.AssetList();
			_restoreImageCollection.Clear();

			if (_selectedAssetList.Count > 0)
			{
				for (i=0; i<_selectedAssetList.Count; i++)
				{
					if (System.IO.File.Exists(_selectedAssetList[i].PathName))
					{
						// Bit 2 of FileAttributes is Hidden, so hidden files are dropped from the
						// kept selection.
						if ((2 & (int)(System.IO.File.GetAttributes(_selectedAssetList[i].PathName))) != 2)
						{
							_restoreImageCollection.Add(_selectedAssetList[i].PathName);
							previousAssetList.Add(_selectedAssetList[i]);
						}
					}
				}
			}

			_folderSize = 0;


			if ((_Folder != null) && (_Folder.Length > 0))
			{
				// _restoreImageCollection is filled before this, so tiles built during the host's
				// reload are highlighted again as they appear.
				_ThumbPanelRefresh = true;
				thbRefreshViewDelegate(directoryPath);

				for (i=0; i<previousAssetList.Count; i++)
				{
					_selectedAssetList.Add(previousAssetList[i]);
				}
			}
			else if ((_Folder == null) && _RefreshPageEvenIfFolderArrayIsNull)
			{	
                // The flag is cleared before the callback runs, so it applies to one refresh only.
                _RefreshPageEvenIfFolderArrayIsNull = false;
				thbRefreshViewAfterIOExceptionDelegate();
			}
			else
			{
				thbRefreshViewDelegate(null);
			}

			_ThumbPanelRefresh = false;
			_LastImageSelected = null;

			UpdateSelectedCount();
			CheckSelectedImageTypes();
		}

		/// <summary>
		/// For each slot whose path is waiting in the restore list, adds the asset to the
		/// selection, highlights it, removes its border and consumes the entry. Whatever is left
		/// afterwards is discarded.
		/// </summary>
		private void RestoreSelectedImages()
		{
			int i = 0;

			if (_restoreImageCollection != null)
			{
				for (i=0; i<_Folder.Length; i++)
				{
					for (int j=0; j<_restoreImageCollection.Count; j++)
					{
						if ((String.Compare(((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]).PathName, _restoreImageCollection[j], true) == 0))
						{
							_selectedAssetList.Add((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
							ChangeColorToLightGray(i);
							RemoveBorder(i);
							_restoreImageCollection.RemoveAt(j);
							break;
						}
					}
				}
			}
			_restoreImageCollection.Clear();
		}
		
		/// <summary>
		/// Starts a rename on a click in the tile's label. Click is swapped for Leave so further
		/// clicks while editing do nothing, and LabelChangeFinished swaps them back.
		/// </summary>
		private void tbox_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox == sender))
					{
												
                        String labelText = ((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Text;

						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.ReadOnly = false;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.BorderStyle = BorderStyle.FixedSingle;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Focus();
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.SelectAll();
						SetActiveFile(i);

						//Event Handling For Lost Focus
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Leave += new EventHandler(LabelLeave);
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Click -= new EventHandler(tbox_Click);
						break;
					}
				}
				catch
				{}
			}

			UpdateSelectedCount();			
			CheckSelectedImageTypes();
		}

		private void LabelLeave(object sender, System.EventArgs e)
		{
			LabelChangeFinished(sender);		
		}

		/// <summary>
		/// Ends editing on the sender's tile and attempts the rename. Leave is unhooked before
		/// focus moves to the tile panel, so moving focus does not trigger a second commit. If the
		/// rename fails, the text goes back to the asset's current file name.
		/// </summary>
		private void LabelChangeFinished(object sender)
		{
			int i;
			FileInfo oldFileInfo;
			bool iscomplete = false;

			for (i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox == sender))
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Leave -= new EventHandler(LabelLeave);
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Click += new EventHandler(tbox_Click);
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.BorderStyle = BorderStyle.None;
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.ReadOnly = true;

						if (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Focused)
						{
							((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Focus();
						}

						iscomplete = RenameFile(((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Text, i);

						if (!iscomplete)
						{
							oldFileInfo = new FileInfo(((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]).PathName);
							((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.Text = oldFileInfo.Name;
						}
						break;
					}
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Validates newName and renames the file at slot imageCount. On success it updates the
		/// selection entry, the asset, _FolderName and the tile labels, and then refreshes the
		/// view. It returns false when a check fails or the move fails.
		/// </summary>
		public bool RenameFile(string newName,int imageCount)
		{
			FileInfo oldFileInfo = new System.IO.FileInfo(((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[imageCount]).PathName);
			int dotIndex;
			bool isComplete = true;
			
			newName = newName.Trim();
			dotIndex = newName.LastIndexOf('.');
			// An empty name or one starting with a dot is rejected.
			if ((newName.Length == 0) || (dotIndex == 0))
			{
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).tbox.Text = oldFileInfo.Name;
				string finalError = this._MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
				string errorTitle = this._MyDocsRes.StringResourceManager.GetString("RenameErrorTitle");
				MessageDialog.Show(errorTitle, finalError, MessageBoxButtons.OK);
				return false;
			}

			// These are the characters that Windows does not allow in file names. tbox_KeyPress
			// drops the same set while typing, and this check also catches pasted text.
			if (newName.IndexOfAny(new char[]{'\\', '/', ':','*', '?', '"', '<', '>', '|'}) != -1)
			{
				string DialogString = this._MyDocsRes.StringResourceManager.GetString("InvalidTreeNodeLabel");
				string DialogTitle = this._MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
						
				MessageDialog.Show(DialogString, DialogTitle, MessageBoxButtons.OK);				
				return false;
			}

			// The comparison is case-sensitive, so a change in case alone still counts as a
			// rename.
			if (String.Compare(newName, oldFileInfo.Name, false, CultureInfo.InvariantCulture) != 0)
			{
				string newFileName;

				// A name with no dot keeps the old extension. For example, changing "scan.jpg" to
				// "photo" gives "photo.jpg" in the same directory.
				if(dotIndex == -1) 
				{
					//File is missing extension for some reason
					newFileName = System.IO.Path.Combine(oldFileInfo.DirectoryName, newName) + oldFileInfo.Extension;
				}
                else
				{
					newFileName = System.IO.Path.Combine(oldFileInfo.DirectoryName, newName);
				}

				dotIndex = newFileName.LastIndexOf('.');
				string extension = newFileName.Substring(dotIndex).ToLower(); 

				// These are the same extensions GeneratingThumbnail handles. Any other extension
				// asks the user, and choosing OK still renames.
				string[] checkArray = {".jpg", ".tif", ".pdf", ".doc", ".txt", ".jpeg", ".tiff"};
				System.Collections.Specialized.StringCollection extensionCollection = new System.Collections.Specialized.StringCollection();
				extensionCollection.AddRange(checkArray);
				
				if (!extensionCollection.Contains(extension)) 	 
				{
					string DialogTitle = this._MyDocsRes.StringResourceManager.GetString("RenameTitle");
					string DialogString = this._MyDocsRes.StringResourceManager.GetString("UnsupportedExtension");
							
					if(MessageDialog.Show(DialogString, DialogTitle, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).tbox.Text = oldFileInfo.Name;
						return false;
					}
				}
							
				try
				{
					FileInfo newFileInfo = new System.IO.FileInfo(oldFileInfo.FullName);
					newFileInfo.MoveTo(newFileName);					
					int assetListIndex = -1;
					assetListIndex = IndexOf((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[imageCount]);
					if (assetListIndex != -1)
					{
						_selectedAssetList[assetListIndex].PathName = newFileName;
					}
					((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[imageCount]).PathName = newFileName;
					_FolderName[imageCount] = newFileName;
					
					((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).tbox.Text =  newFileInfo.Name;
					((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).Label = newFileInfo.FullName;
					
					// The select-all tick is saved so UpdateSelectedCount can restore it after the
					// refresh below.
					if (this._selectAllCheckBox.Checked)
					{
						_SaveSelectAllCheckBoxState = true;
					}
					else
					{
						_SaveSelectAllCheckBoxState = false;
					}
					
					RefreshThumbViewPanel(newFileInfo.DirectoryName);
				}
				catch(System.IO.PathTooLongException)
				{
					isComplete = false;
					((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).tbox.Text = oldFileInfo.Name;
					string finalError = this._MyDocsRes.StringResourceManager.GetString("PathTooLong");
					string errorTitle = this._MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error);
					MessageDialog.Show(finalError, errorTitle, MessageBoxButtons.OK);
				}
				catch(System.Exception exceptionObject)
				{
					isComplete = false;
					((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).tbox.Text = oldFileInfo.Name;
					Windows.Controls.OneVoice.MessageDialog.Show( exceptionObject.Message, this._MyDocsRes.StringResourceManager.GetString(MyDocsResources.Resources.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			else
			{
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).tbox.Text = oldFileInfo.Name;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).tbox.SelectionStart = 0;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[imageCount]).Controls[0]).Controls[0]).tbox.SelectionLength = 0;
			}
			return isComplete;
		}

		/// <summary>
		/// Marks the tile as edited as soon as its label text changes.
		/// </summary>
		private void tbox_TextChanged(object sender, System.EventArgs e)
		{
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox == sender))
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).TxtChanged = true;
						break;
					}
				}
				catch
				{}
			}
		}
		/// <summary>
		/// Enter commits the edit. Characters that Windows does not allow in file names are dropped
		/// as they are typed. Semicolon and equals fall through unchanged.
		/// </summary>
		private void tbox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch (e.KeyChar) 
			{
				case (char)13:
					for (int i=0; i<_picBoxList.Count; i++)
					{
						try
						{
							if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
								&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox == sender))
							{
								LabelChangeFinished(sender);
								break;
							}
						}
						catch {}
					}
					break;

				case '"':
				case '*':
				case '/':

				case ':':
				case '<':
				case '>':
				case '?':
				case '\\':
				case '|':
					e.Handled = true;
					break;
				
				case ';':
				case '=':
					break;
			}
		}

		#region Auxilliary Functions

		/// <summary>
		/// Marks a built tile as checked and paints it in the highlight color, with Color.Brown
		/// behind it. It does not touch _selectedAssetList, so callers keep the list in step.
		/// Unbuilt slots are left alone.
		/// </summary>
		private void ChangeColorToLightGray(int iCount)
		{
			if (((Panel)this._thumbnailPanel.Controls[iCount]).Controls.Count > 0)
			{
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).Checked = true;
				((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).BackColor = Color.Brown;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).tbox.BackColor = _HighlightColor;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0])._pictureBox.BackColor = _HighlightColor;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).checkboxLabel.Image = _CheckboxCheckedImage;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).checkboxLabel.BackColor = _HighlightColor;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).menuLabel.BackColor = _HighlightColor;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0])._picBoxBasePanel.BackColor = _HighlightColor;
			}
		}

		/// <summary>
		/// Marks a built tile as unchecked, paints it white and removes the label's edit border.
		/// The selection list is left to the caller.
		/// </summary>
		private void ChangeColorToWhite(int iCount)
		{
			if (((Panel)this._thumbnailPanel.Controls[iCount]).Controls.Count > 0)
			{
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).Checked = false;
				((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).BackColor = Color.White;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).tbox.BackColor = Color.White;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0])._pictureBox.BackColor = Color.White;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).checkboxLabel.Image = _CheckboxUncheckedImage;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).checkboxLabel.BackColor = Color.White;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).menuLabel.BackColor = Color.White;
				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0])._picBoxBasePanel.BackColor = Color.White;

				((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).Controls[0]).tbox.BorderStyle = BorderStyle.None;
			}
		}

		/// <summary>
		/// The border on the tile's inner panel is what marks the active tile.
		/// </summary>
		private void AddBorder(int iCount)
		{
			if (((Panel)this._thumbnailPanel.Controls[iCount]).Controls.Count > 0)
			{
				((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		private void RemoveBorder(int iCount)
		{
			if (((Panel)this._thumbnailPanel.Controls[iCount]).Controls.Count > 0)
			{
				((Panel)((Panel)this._thumbnailPanel.Controls[iCount]).Controls[0]).BorderStyle = System.Windows.Forms.BorderStyle.None;
			}
		}

		/// <summary>
		/// Removes the active border from the tile panel that lost focus.
		/// </summary>
		private void outerPanel_LostFocus(object sender, System.EventArgs e)
		{
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& ((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]) == sender)
					{
						((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).BorderStyle = BorderStyle.None;
					}
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Returns true if the selection holds the same object or an entry with the same path,
		/// ignoring case.
		/// </summary>
		private bool IfContains(IXVEVO.CUE.Gallery.Asset.AssetBase asset)
		{
			for (int i=0; i<_selectedAssetList.Count; i++)
			{
				try
				{
					if (_selectedAssetList[i].Equals(asset))
					{
						return true;
					}
					else if (String.Compare(_selectedAssetList[i].PathName, asset.PathName, true) == 0)
					{
						return true;
					}
				}
				catch{}
			}
			return false;
		}

		/// <summary>
		/// Returns the selection index of the first entry with the asset's path, ignoring case, or
		/// -1.
		/// </summary>
		private int IndexOf(IXVEVO.CUE.Gallery.Asset.AssetBase asset)
		{
			for (int i=0; i<_selectedAssetList.Count; i++)
			{
				try
				{
					if (String.Compare(_selectedAssetList[i].PathName, asset.PathName, true) == 0)
					{
						return i;
					}
				}
				catch{}
			}
			return -1;
		}

		#endregion //AuxillaryFuctions


		/// <summary>
		/// On press, the tile becomes active and gets focus. The selection toggle waits for
		/// ImageMouseUp.
		/// </summary>
		private void ImageMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((Panel)this._thumbnailPanel.Controls[i]).Controls.Count > 0) 
						&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox == sender))
					{
						SetActiveFile(i);
						((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Focus();
						break;
					}
				}
				catch
				{}
			}
		}


		/// <summary>
		/// Handles a left click on a tile's picture. The click either extends a shift range from
		/// the anchor or toggles that one tile and makes it the new anchor. The counts are reported
		/// after a toggle; SelectRange reports its own.
		/// </summary>
		private void ImageMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int i;
			
			if (e.Button != MouseButtons.Left)
				return;

			// WinForms raises MouseUp after DoubleClick. Ignoring that one mouse-up keeps the tile
			// PictureBoxDoubleClick just selected from being toggled off.
			if ((_LastPanelDoubleClicked != -1) 
				&& (_LastPanelDoubleClicked < _picBoxList.Count)
				&& (((Panel)this._thumbnailPanel.Controls[_LastPanelDoubleClicked]).Controls.Count > 0)
				&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_LastPanelDoubleClicked]).Controls[0]).Controls[0])._pictureBox == sender))
			{
				_LastPanelDoubleClicked = -1;
				return;
			}

			LEAD.Windows.Forms.PictureBox picBox = (LEAD.Windows.Forms.PictureBox) sender;

			// Shift-click selects a range only when the anchor is a built tile of this view and is
			// itself checked. Otherwise the click is handled as a plain toggle below.
			if ((Control.ModifierKeys == Keys.Shift) && (_CurrentActiveFileIndex != -1) 
				&& (_CurrentActiveFileIndex < _picBoxList.Count)
				&& (((Panel)this._thumbnailPanel.Controls[_CurrentActiveFileIndex]).Controls.Count > 0)
				&& (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[_CurrentActiveFileIndex]).Controls[0]).Controls[0]).Checked))
			{
				for (i=0; i<this._thumbnailPanel.Controls.Count; i++)
				{
					try
					{
						if ((((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox == sender))
						{
							int first;
							int last;

							// The range covers both clicked ends in either direction. For example,
							// anchor 7 and a click on 3 give SelectRange(3, 8), which is slots 3
							// to 7.
							if (_CurrentActiveFileIndex < i)
							{
								first = _CurrentActiveFileIndex;
								last = i;
							}
							else
							{
								first = i;
								last = _CurrentActiveFileIndex;
							}
							SelectRange(first, last+1);
							return;
						}
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
				return;
			}

			for (i=0; i<this._thumbnailPanel.Controls.Count; i++)
			{
				try
				{
					if ((((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0])._pictureBox == sender))
					{
						if (((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).Checked)
						{
							int removeIndex = IndexOf((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
							if (removeIndex != -1)
							{
								_selectedAssetList.RemoveAt(removeIndex);
							}
							ChangeColorToWhite(i);
						}
						else
						{
							_selectedAssetList.Add((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
							ChangeColorToLightGray(i);
						}
						_CurrentActiveFileIndex = i;
						this._thumbnailPanel.Focus();
						break;
					}
				}
				catch 
				{}
			}

			UpdateSelectedCount();
			CheckSelectedImageTypes();
		}

		/// <summary>
		/// Selects every unselected slot from start up to but not including end, never going past
		/// _folderSize. Already selected slots are skipped, and the anchor moves to the last slot
		/// newly added.
		/// </summary>
		private void SelectRange(int start, int end)
		{
			for(int i=start; i<end && i < _folderSize; i++)
			{
				if(! ((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).Checked)
				{
					_selectedAssetList.Add((IXVEVO.CUE.Gallery.Asset.AssetBase)_picBoxList[i]);
					ChangeColorToLightGray(i);
					_CurrentActiveFileIndex = i;
				}
			}

			UpdateSelectedCount();
			CheckSelectedImageTypes();
		}

		/// <summary>
		/// Moves focus back to the grid, removes the label's edit border and commits the rename for
		/// the sender's tile.
		/// </summary>
		private void tbox_Leave(object sender, System.EventArgs e)
		{
			this._thumbnailPanel.Focus();
			for (int i=0; i<_picBoxList.Count; i++)
			{
				try
				{
					if ((((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox == sender))
					{
						((HPPictureBox)((Panel)((Panel)this._thumbnailPanel.Controls[i]).Controls[0]).Controls[0]).tbox.BorderStyle = BorderStyle.None;
						LabelChangeFinished(sender);
					}
				}
				catch
				{}	
			}
		}
	} //ThumbView
}
