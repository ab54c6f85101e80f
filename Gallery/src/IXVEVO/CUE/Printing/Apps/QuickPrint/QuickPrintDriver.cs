/*
 * Keeps a quick print host's preview and tray in step with layout, enhancement and print helpers.
 * Initialize hooks the host's events and creates the helpers, so it must run before UpdateAssets,
 * which lays the assets into the preview and then shows the tray's selected asset.
 * SelectPageWithAsset moves the preview to an asset's page, a user page change moves the tray
 * back, and print clicks go to the engine with the copy count.
 */
using System;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Gallery.PrintTab;


namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	/// <summary>
	/// Summary description for QuickPrintDriver.
	/// </summary>
	public class QuickPrintDriver
	{
		IQuickPrintUIHost _IQuickPrintUIHost = null;
		QuickPrintData _QuickPrintData = null;
		QuickPrintEngine _QuickPrintEngine = null;
		LayoutManager _LayoutManager = null;
		internal static ImageEnhancer _ImageEnhancer = null;

		public QuickPrintDriver()
		{
		}

		/// <summary>
		/// This method will cause the image enhancer to clear its cache data 
		/// so we can get image enhancements again
		/// </summary>
		public static void ClearImageEnhancerCache()
		{
			// Exceptions are swallowed, and before any Initialize the field is null, so nothing
			// happens.
			try
			{
				if(_ImageEnhancer != null)
				{
					_ImageEnhancer.ClearCache();
				}
			}
			catch{}
		}

		public void Initialize(IQuickPrintUIHost uiHost)
		{
			_IQuickPrintUIHost = uiHost;

			_IQuickPrintUIHost.PrintButtonClicked += new PrintButtonClickedEventHandler(_IQuickPrintUIHost_PrintButtonClicked);
			_IQuickPrintUIHost.PrintMediaChanged +=new EventHandler(_IQuickPrintUIHost_PrintMediaChanged);
			_IQuickPrintUIHost.ActivePreview.PreviewModified +=new PreviewModifiedEventHandler(_IQPrintUIHost_ActivePreviewModified);
			_IQuickPrintUIHost.ActivePreview.PageChanged +=new PageChangedEventHandler(_IQuickPrintUIHost_ActivePreviewPageChanged);

			_ImageEnhancer = new ImageEnhancer();
			_LayoutManager = new LayoutManager();
			_QuickPrintEngine = new QuickPrintEngine();
			_LayoutManager.UpdateLowQuality += new EventHandler(_LayoutManager_UpdateLowQuality);
		}

		/// <summary>
		/// Fills in AutoEnhancedImageURL for every asset from its OriginalImageURL; UpdateAssets
		/// must have set _QuickPrintData first.
		/// </summary>
		void EnhanceImagesOnBackgroundThread()
		{
			for(int i = 0; i < _QuickPrintData.Assets.Count; i++)
			{
				_QuickPrintData.Assets[i].AutoEnhancedImageURL = _ImageEnhancer.GetAutoEnhancedVersion(_QuickPrintData.Assets[i].OriginalImageURL);
			}
		}

		public void UpdateAssets(QuickPrintData qpData)
		{
			_QuickPrintData = qpData;
			// Detached during the rebuild so the layout's own page switches aren't pushed to the
			// tray; removing a new delegate works because delegates compare equal by target and
			// method.
			_IQuickPrintUIHost.ActivePreview.PageChanged -= new PageChangedEventHandler(_IQuickPrintUIHost_ActivePreviewPageChanged);
			_LayoutManager.CreateLayout(qpData, _IQuickPrintUIHost.PaperSize, _IQuickPrintUIHost.PaperBounds, _IQuickPrintUIHost.ActivePreview);
			_IQuickPrintUIHost.ActivePreview.PageChanged += new PageChangedEventHandler(_IQuickPrintUIHost_ActivePreviewPageChanged);
            _IQuickPrintUIHost.ActivePreview.ResetDirtyFlag();

			// -1 means nothing is selected in the tray or the path isn't in the data; the page is
			// then left as the layout set it.
			int currIndex = -1;
			if(_IQuickPrintUIHost.SelectedTrayAsset != null)
			{
				currIndex = _QuickPrintData.GetIndexOf(_IQuickPrintUIHost.SelectedTrayAsset.PathName);
			}
			if(currIndex != -1)
			{
				SelectPageWithAsset(_QuickPrintData.Assets[currIndex]);
			}
		}

		private void _IQuickPrintUIHost_PrintButtonClicked(object sender, PrintButtonClickedEventArgs e)
		{
			_QuickPrintEngine.Print(_IQuickPrintUIHost.ActivePreview, _QuickPrintData, e.NumberOfCopies);
		}

		private void _IQuickPrintUIHost_PrintMediaChanged(object sender, EventArgs e)
		{			
		}

		/// <summary>
		/// Any edit in the preview resets the crop setting to SmartFit; the options are read,
		/// changed and assigned back through the MoreOptions setter.
		/// </summary>
		private void _IQPrintUIHost_ActivePreviewModified(object sender, PreviewModifiedEventArgs e)
		{
			MoreOptionsData mOpts = _IQuickPrintUIHost.MoreOptions;
			mOpts.CropSetting = CropEnum.SmartFit;
			_IQuickPrintUIHost.MoreOptions = mOpts;
		}

		public void SelectPageWithAsset(QuickPrintAsset asset)
		{
			_IQuickPrintUIHost.ActivePreview.PageChanged -= new PageChangedEventHandler(_IQuickPrintUIHost_ActivePreviewPageChanged);
			_LayoutManager.SwitchActivePreviewPage(asset, _IQuickPrintUIHost.ActivePreview);
			_IQuickPrintUIHost.ActivePreview.PageChanged += new PageChangedEventHandler(_IQuickPrintUIHost_ActivePreviewPageChanged);
		}

		/// <summary>
		/// Syncs the tray to the page the user moved to. Example: the tray asset is on page 2 and
		/// the preview moves to page 2, so nothing is done; if it moves to page 3, the tray selects
		/// page 3's image.
		/// </summary>
		private void _IQuickPrintUIHost_ActivePreviewPageChanged(object sender, PageChangedEventArgs e)
		{
			int pageNum = -1;
			int currIndex = -1;
			if(_IQuickPrintUIHost.SelectedTrayAsset != null)
			{
				currIndex = _QuickPrintData.GetIndexOf(_IQuickPrintUIHost.SelectedTrayAsset.PathName);
			}
			if(currIndex != -1)
			{
				pageNum = _LayoutManager.FindPageWithAsset(_QuickPrintData.Assets[currIndex], _IQuickPrintUIHost.ActivePreview);
			}

			// Bug #178169
			// if the current asset is already the active one don't select it
			if(pageNum == e.ActivePage)
			{
				return;
			}

			// Throws if the active page is empty or its first drawing object isn't a
			// LinkedImageGraphic.
			string imagePath = ((LinkedImageGraphic)_IQuickPrintUIHost.ActivePreview.DesignSurfaces[e.ActivePage].DrawingObjects[0]).ImagePath;

			// With AutoAdjust on, the page may show an enhanced copy, so its path is mapped back
			// to the original the tray knows; unmatched paths pass through unchanged.
			if(_IQuickPrintUIHost.MoreOptions.AutoAdjust == true)
			{
				int ind = _QuickPrintData.GetIndexOfEnhancedVersion(imagePath);
				if(ind != -1)
				{
					imagePath = _QuickPrintData.Assets[ind].OriginalImageURL;
				}
			}
			_IQuickPrintUIHost.ForceTrayToSelectItem(imagePath);
		}

		private void _LayoutManager_UpdateLowQuality(object sender, EventArgs e)
		{
			_IQuickPrintUIHost.SetLowImageQualityWarning(_LayoutManager.LowQuality);
		}
	}
}
