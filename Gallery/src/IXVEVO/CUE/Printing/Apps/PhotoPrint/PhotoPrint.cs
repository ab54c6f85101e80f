using System;
using System.Collections;
using System.Globalization;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// Description of PhotoPrint.
	/// </summary>
	public class PhotoPrint
	{
		private const string CLASSNAME = "PP PhotoPrint";

		/// <summary>
		/// Number of packages
		/// </summary>
		private const int NUM_PACKAGES = 5;

		// references to other data objects
		private PhotoPrintData _PhotoPrintData;
		private MoreOptionsData _MoreOptionsData;
		private CustomizeData _CustomizeData;
		private IXVEVO.CUE.Printing.ActivePreview.ActivePreviewControl _ActivePreviewData;   
		private IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout _BinPackPageLayoutData;
		private IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout _ProjectPageLayoutData;
		private static IXVEVO.CUE.Utilities.WorldPhoto.PhotoSizes _WorldPhotoSizes;
		private PrintServices _PrintServices;
		private PhotoPrintController _PhotoPrintController; 
		private BinPackMgr _BinPackMgr; 
		private AutoEnhanceUtil _AutoEnhUtil;
		private IPrintFxTray _IPrintFxTray;  // maintain passed 


		/// <summary>
		/// Hash of package cropping flags 
		/// </summary>
		private Hashtable _ApplyCropFlags;


		/// <summary>
		/// Hash for tracking print date setting.
		/// </summary>
		private Hashtable _ClearPrintDateFlags;


		/// <summary>
		/// VirtualImageCollection for BinPack all the images together
		/// </summary>
		private VirtualImageCollection _AllImages = null;


		//**********************************************************************
		/// <summary>
		/// PhotoPrint Constructor
		/// </summary>
		public PhotoPrint()
		{
			//setup data holders
			_PhotoPrintData   = new PhotoPrintData();
			_MoreOptionsData  = new MoreOptionsData();
			_ActivePreviewData = new IXVEVO.CUE.Printing.ActivePreview.ActivePreviewControl();
			_BinPackPageLayoutData = new IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout();
			_ProjectPageLayoutData = new IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout();
					
			_AllImages = new VirtualImageCollection();
			
			_WorldPhotoSizes = new IXVEVO.CUE.Utilities.WorldPhoto.PhotoSizes();
			_PrintServices   = new PrintServices();
			// The controller and the bin-pack manager share this same collection instance, so
			// replacing AllImages through the setter leaves them pointing at the old one.
			_PhotoPrintController = new PhotoPrintController(_AllImages);
			_PhotoPrintData.TemplateRegion	= _PhotoPrintController.TemplateRegion;
			_BinPackMgr			= new BinPackMgr();
			_BinPackMgr.AllImages = _AllImages;
			_AutoEnhUtil = new AutoEnhanceUtil();		
			
			//..initialize hash tables
			_ApplyCropFlags = new Hashtable(NUM_PACKAGES);
			//..keys (1..4) are for Auto-Select presets; 5 is for the Custom package
			_ApplyCropFlags.Add(PackageSelectionOption.PACKAGE_1, false);
			_ApplyCropFlags.Add(PackageSelectionOption.PACKAGE_2, false);
			_ApplyCropFlags.Add(PackageSelectionOption.PACKAGE_3, false);
			_ApplyCropFlags.Add(PackageSelectionOption.PACKAGE_4, false);
			_ApplyCropFlags.Add(PackageSelectionOption.PACKAGE_CUSTOM, false);
			
			//..keys (1..4) are for Auto-Select presets; 5 is for the Custom package
			_ClearPrintDateFlags = new Hashtable(NUM_PACKAGES);
			_ClearPrintDateFlags.Add(PackageSelectionOption.PACKAGE_1, false);
			_ClearPrintDateFlags.Add(PackageSelectionOption.PACKAGE_2, false);
			_ClearPrintDateFlags.Add(PackageSelectionOption.PACKAGE_3, false);
			_ClearPrintDateFlags.Add(PackageSelectionOption.PACKAGE_4, false);
			_ClearPrintDateFlags.Add(PackageSelectionOption.PACKAGE_CUSTOM, false);
		}   // END of PhotoPrint Constructor

		
		public Hashtable ApplyCropFlags
		{
			get { return _ApplyCropFlags; }
			set { _ApplyCropFlags = value; }
		}
		
		public AutoEnhanceUtil AutoEnhUtil
		{
			get { return _AutoEnhUtil; }
		}
		
		
		public BinPackMgr BinPackMgr
		{
			get { return _BinPackMgr; }
		}
		
		
		
		// store flags indicating if the print date has been cleared 
		//  for all package choices.
		public Hashtable ClearPrintDateFlags
		{
			get { return _ClearPrintDateFlags; }
			set { _ClearPrintDateFlags = value; }
		}
		
		
		
		public CustomizeData CustomizeData
		{
			get {
				return _CustomizeData;
			}
			set {
				_CustomizeData = value;
			}
		}
		
		// this is here just so can be referenced by customize. 
		//  this is the only spot with access to tray as passed in. only avail in printshell mode 
		public IPrintFxTray IPrintFxTray {
			get {
				return _IPrintFxTray; 
			}
		}
		
		public PhotoPrintController PhotoPrintController
		{
			get { return _PhotoPrintController; }
		}

		public PhotoPrintData PhotoPrintData
		{
			get {
				return _PhotoPrintData;
			}
			set {
				_PhotoPrintData = value;
			}
		}
		
		
		public VirtualImageCollection AllImages
		{
			get {
				return _AllImages;
			}
			set {
				_AllImages = value;
			}
		}
		
		
		       

		//**********************************************************************
		/// <summary>
		/// Add a new photo to the package.
		/// </summary>
		/// <param name="asset">
		/// The Photo being added
		/// </param>
		/// <param name="index">
		/// The index where this photo is to be added
		/// </param>
		/// <returns>
		/// bool
		/// </returns>
		public bool AddTrayAssetToPackage(AssetBase asset, int index)
		{
			ArrayList orderedPhotos= new ArrayList();
			VirtualImage vImage = null;
			Photo newPhoto = null;
			bool flag = true;
			
			if( AssetTypes.IsStillImage(asset.PathName) )
			{
				// check if file already exist
				for(int i = 0; i < _AllImages.Count; i++)
				{
					// Matching is an exact ordinal-style CompareTo on the full path, so the same
					// file reached by a different path string counts as new.
					if(_AllImages[i].ImageName.CompareTo(asset.PathName) == 0)
					{
						// Forces the loop to end at the first duplicate; a duplicate path leaves
						// every collection unchanged and returns false.
						i = _AllImages.Count;
						flag = false;
					}
				}//for
				
				if(flag)
				{
					// add image to the bin pack photo collection
					newPhoto = new Photo();
					newPhoto.Path = asset.PathName;
					// The bin-pack Photo and the VirtualImage are created together and linked
					// through BpPhoto so both lists stay in step.
					BinPackMgr.MainBinPackData.PhotoList.Add(newPhoto);
								
					vImage = new VirtualImage();
					vImage.ImageName = asset.PathName;
					vImage.BpPhoto = newPhoto;
					_AllImages.Add(vImage);
					// CustomizeData must be set before this runs, or adding a new image fails
					// after the two lists were already updated.
					_CustomizeData.Tray.AddItem(asset,false);
					// Cached page layouts no longer match the image set, so they are dropped.
					_PhotoPrintController.ClearAllPageCacheData(); 
				}
			} // if

			return flag;
		} //func
		
		
		
		/// <summary>
		/// Adds every still image without a duplicate check and without touching the customize
		/// tray, unlike the IPrintFxTray overload.
		/// </summary>
		public void PopulateAllImagesCollection(IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces.PrintTray theTray)
		{
			string strLocMethName = string.Empty;
			AssetList assetList = null;
			VirtualImage vImage = null;
			Photo newPhoto = null;

			try
			{
				strLocMethName=String.Format("{0} entered",
				"PopulateAllImagesCollection ... Print Tray signature");
				
				assetList = theTray.AllItems();
				
				for(int i = 0; i < assetList.Count; i++)
				{
					if( AssetTypes.IsStillImage(assetList[i].PathName) )
					{
						//add image to the bin pack photo collection
						newPhoto = new Photo();
						newPhoto.Path = assetList[i].PathName;
						BinPackMgr.MainBinPackData.PhotoList.Add(newPhoto);
						
						vImage = new VirtualImage();
						vImage.ImageName = assetList[i].PathName;
						vImage.BpPhoto = newPhoto;
						_AllImages.Add(vImage);
					}
				} // for

			}
			finally
			{
				strLocMethName=String.Format("{0} exited",
				"PopulateAllImagesCollection ... Print Tray signature");
			}
			
		}
		
		
		// this method added here as more flexible way to specify a tray 
		public void PopulateAllImagesCollection(IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces.IPrintFxTray tray)
		{
			string strLocMethName = string.Empty;
			AssetList assetList = null;
			VirtualImage vImage = null;
			Photo newPhoto = null;

			try
			{
				strLocMethName=String.Format("{0} entered",
				"PopulateAllImagesCollection ... Print Framework Tray signature");
				
				// Kept so the IPrintFxTray property can hand the same tray to other screens.
				_IPrintFxTray = tray;  // maintain passed
				assetList = tray.GetAssets(); 
				int imageCount = 0; 
				if( assetList != null )
				{
					for(int i = 0; i < assetList.Count; i++)
					{
						if( AssetTypes.IsStillImage(assetList[i].PathName) )
						{
							
							
							// count of good assets being organized 
							imageCount++;
							
							
							//add image to the bin pack photo collection
							newPhoto = new Photo();
							newPhoto.Path = assetList[i].PathName;
							BinPackMgr.MainBinPackData.PhotoList.Add(newPhoto);
						
							vImage = new VirtualImage();
							vImage.ImageName = assetList[i].PathName;
							vImage.BpPhoto = newPhoto;
							_AllImages.Add(vImage);
							CustomizeData.Tray.AddItem(assetList[i], false);  //ImagePath (Gallery Tray)
		
						}
					} // for
				}
								
				//.... ITS2-1121,  message if neither valid asset nor exception 
				if( (assetList == null)||(imageCount == 0 ))
				{
					NoImagesSelectedDialog noImages = new NoImagesSelectedDialog();
					noImages.ShowDialog();
				}

			}
			finally
			{
				strLocMethName=String.Format("{0} exited",
				"PopulateAllImagesCollection ... Print Framework Tray signature");
			}
			
		}
		
		
		//**********************************************************************
		/// <summary>
		/// Remove all images from the package.
		/// </summary>
		public void RemoveAllTrayAssetsFromPackage()
		{
			//remove all from the bin pack photo collection
			BinPackMgr.MainBinPackData.PhotoList.Clear();

			//...then clear the taskpane list
			_AllImages.Clear();
			_CustomizeData.Tray.ClearTray();
			_PhotoPrintController.ClearAllPageCacheData(); 
			this._BinPackMgr.ClearBinPackCacheData(); 
		}    //func 
		
		

		//**********************************************************************
		/// <summary>
		/// Remove a Photo from the package.
		/// </summary>
		/// <param name="asset"></param>
		/// <param name="index"></param>
		/// <returns>
		/// bool
		/// </returns>
		public bool RemoveTrayAssetFromPackage(AssetBase asset, int index)
		{
			// Stays false when the path is not found or when the last image was removed; the
			// caller takes false as nothing left to print.
			bool flag = false;
			
			int imageIndex = -1; 
			int bpIndex = -1; 
			for( int i = 0; i < _AllImages.Count; i++)
			{
				// Uses a culture-aware, case-sensitive compare, which differs from the CompareTo
				// used when adding.
				if( string.Compare(_AllImages[i].ImageName, asset.PathName, false, System.Globalization.CultureInfo.CurrentCulture  ) == 0 )     
				{
					imageIndex = i;  
					if( bpIndex != -1 )
						i = _AllImages.Count;   // break out
				}
				
				
				// Reads PhotoList with the AllImages index, which assumes both lists have at least
				// the same length and the same order.
				if( string.Compare(BinPackMgr.MainBinPackData.PhotoList[i].Path, asset.PathName, false, System.Globalization.CultureInfo.CurrentCulture  ) == 0 )     
				{
					bpIndex = i; 
					if( imageIndex != -1 )
						i = _AllImages.Count;   // break out
				}
			} // for
			

			
			// we need to find index positions of the image referenced by the asset's PathName in each the all-images collection and in the allimages's own BpPhoto reference
			if( (imageIndex >= 0) && (bpIndex >= 0) )
			{
				//...also remove the same photo from the bin pack photo list...
				BinPackMgr.MainBinPackData.PhotoList.Remove(BinPackMgr.MainBinPackData.PhotoList[bpIndex]);

				// Removed by index after the search, so the index must come from the same
				// unchanged collection.
				_AllImages.Remove(imageIndex);
				_CustomizeData.Tray.RemoveItem(asset);
			
				
				//....check for empty images collection...
				if( _AllImages.Count > 0 )
				{
				
					// Repacking is skipped for an empty set; its page layout and caches are
					// emptied below instead.
					_BinPackMgr.PackItUp();
				
					_BinPackMgr.GetPageLayout(_PhotoPrintData);
					_PhotoPrintController.ClearAllPageCacheData(); 
				
					flag = true;
				}
				else
				{
					_PhotoPrintController.ClearAllPageCacheData();
					this._BinPackMgr.ClearBinPackCacheData();
				}
			}
			
			return flag;
		}  // func
		
	} // class 
} // namespace
