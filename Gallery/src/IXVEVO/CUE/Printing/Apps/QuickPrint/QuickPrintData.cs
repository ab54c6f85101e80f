/*
 * Holds one quick-print session's state: the asset collection, the print document, the extra
 * option settings and a dates-updated flag. Assets are added through AddAsset and found again by
 * URL, with every comparison going through QPUtils.AreEqual.
 */
using System.Drawing.Printing;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Gallery.PrintTab;


namespace IXVEVO.CUE.Printing.Apps.QuickPrint
{
	public class QuickPrintData
	{
		private QuickPrintAssetCollection _Assets;
		private PrintDocument _PrintDocument;
		private MoreOptionsData _MoreOptionsData;
		private bool _DatesUpdated = false;

		/// <summary>
		/// The asset collection and options start as new empty objects; PrintDocument stays null
		/// until assigned.
		/// </summary>
		public QuickPrintData()
		{
			_Assets = new QuickPrintAssetCollection();
			_MoreOptionsData = new MoreOptionsData();
		}

		public bool DatesUpdated
		{
			get{return _DatesUpdated;}
			set{_DatesUpdated = value;}
		}

		public MoreOptionsData MoreOptionsData
		{
			get{ return _MoreOptionsData; }
			set{ _MoreOptionsData = value; }
		}

		public void AddAsset( QuickPrintAsset asset)
		{
			_Assets.Add( asset );
		}

		public QuickPrintAssetCollection Assets
		{
			get{ return _Assets;}
		}

		public PrintDocument PrintDocument
		{
			set{ _PrintDocument = value; }
			get{ return _PrintDocument; }
		}

		/// <summary>
		/// Linear scan that returns the position of the first asset whose OriginalImageURL matches;
		/// an empty or null URL, or no match, returns -1.
		/// </summary>
		public int GetIndexOf(string imageURL)
		{
			if(QPUtils.AreEqual(imageURL,string.Empty))
				return -1;
			if(QPUtils.AreEqual(imageURL,null))
				return -1;
			for(int  i = 0; i < _Assets.Count;i++)
			{
				if(QPUtils.AreEqual(_Assets[i].OriginalImageURL , imageURL))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Same scan as GetIndexOf but over AutoEnhancedImageURL, so an asset can be found by
		/// either its original or its enhanced URL.
		/// </summary>
		public int GetIndexOfEnhancedVersion(string imageURL)
		{
			if(QPUtils.AreEqual(imageURL,string.Empty))
				return -1;
			if(QPUtils.AreEqual(imageURL,null))
				return -1;
			for(int  i = 0; i < _Assets.Count;i++)
			{
				if(QPUtils.AreEqual(_Assets[i].AutoEnhancedImageURL,imageURL))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
