using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Gallery.PrintTab;

using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.ActivePreview;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
	/// <summary>
	/// VideoActionPrint
	/// 
	/// Defines the VideoActionPrint Class
	/// Used to Prepare a Print Job for Video Clips.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(false)]
	public class VideoActionPrint 
	{
		#region Private Data Members

		private const string CLASSNAME = "VideoActionPrint";

		private int _numOfImages;
		private int _numPages;

		private VideoActionPrintData _printData;
		private string _printExePlugInName;
		private PrintServices _printServices;
		private Font _UIFont;
		private VideoPageCache _VideoPageCacheObj;

		#endregion


		#region Public Interfaces

		/// <summary>
		/// NumOfImages
		/// Gets the Number of Images Added to the Collection
		/// </summary>
		public int NumOfImages
		{
			get{ return _numOfImages;}
		}

		/// <summary>
		/// NumPages
		/// Gets/Sets the Number of Pages to Print
		/// </summary>
		public int NumPages
		{
			get{ return _numPages;}
			set{ _numPages = value;}
		}

		/// <summary>
		/// PrintData
		/// Gets/Sets the Print Data Object
		/// </summary>
		public VideoActionPrintData PrintData
		{
			get{ return _printData;}
			set{ _printData = value;}
		}

		/// <summary>
		/// PrintExePlugInName
		/// Gets/Sets the Print Plug-In Name to use for the Print Job
		/// </summary>
		public string PrintExePlugInName
		{
			get{ return _printExePlugInName;}
			set{ _printExePlugInName = value;}	
		}

		/// <summary>
		/// PrntSrvcs
		/// Gets/Sets the PrintServices Component Reference
		/// </summary>
		public PrintServices PrntSrvcs
		{
			get{ return _printServices;}		
			set{ _printServices = value;}
		}
		/// <summary>
		/// UIFont
		/// Gets/Sets the User Interface Font used to Draw the Video Clip Data
		/// </summary>
		public Font UIFont
		{
			get{ return _UIFont;}
			set{ _UIFont = value;}
		}

		/// <summary>
		/// VideoPageCacheObj
		/// Gets/Sets the Video Page Cache Object 
		/// </summary>
		public VideoPageCache VideoPageCacheObj
		{
			get{return _VideoPageCacheObj; }
			set{_VideoPageCacheObj = value;}
		}


		#endregion
	    
		#region Constructor
	    
		/// <summary>
		/// Constructs a VideoActionPrint Object
		/// </summary>
		public VideoActionPrint() 
		{

			string msg = String.Empty;

			try 
			{

				msg = String.Format("{0} entered", "VideoActionPrint Ctor");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
												  CLASSNAME, 
												  "VideoActionPrint Ctor", 
												  msg);

				msg = "Initialize Member Fields.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
												  CLASSNAME, 
												  "VideoActionPrint Ctor", 
												  msg);
				this._numOfImages = 0;
				this.NumPages = 0;
				this.UIFont = null;

				msg = "Initialize PrintExePlugInName Field.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
												  CLASSNAME, 
												  "VideoActionPrint Ctor", 
												  msg);
				// Plug-in used to print the pages; the caller can replace it through
				// PrintExePlugInName before printing.
				this.PrintExePlugInName = "LayoutDraw.1";

				msg = String.Format(" ... PrintExePlugInName = {0}.", PrintExePlugInName);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
					                              CLASSNAME, 
												  "VideoActionPrint Ctor", 
												  msg);

				msg = "Construct PrintServices Object.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
					                              CLASSNAME, 
												  "VideoActionPrint Ctor", 
												  msg);
				// The constructor creates its own PrintServices and page cache; the null checks on
				// a fresh object never fire, but would be logged and rethrown.
				this.PrntSrvcs = new PrintServices();
				if ( this.PrntSrvcs == null )
				{
					throw new NullReferenceException("Null PrintSerivces Object Reference.");
				}
	
				msg = "Construct Video Page Cache Object.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
					                              CLASSNAME, 
												  "VideoActionPrint Ctor", 
												  msg);
				// The cache receives this instance, so it is created only after the other fields
				// have been set.
				VideoPageCacheObj = new VideoPageCache(this);
				if ( VideoPageCacheObj == null )
				{
					throw new NullReferenceException("Null VideoPageCache Object Reference.");
				}
			}
			catch (NullReferenceException nex)
			{
				msg = String.Format(" *** Null Reference Exception : {0}",nex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, 
												  CLASSNAME,
												  "VideoActionPrint Ctor",
												  msg);
				throw nex;
			}
			finally 
			{

				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, 
					                              CLASSNAME, 
												  "VideoActionPrint Ctor", 
												  msg);
			}
		}


		#endregion
	    
		#region Public Methods

		/// <summary>
		/// AddVideoClip
		/// Wrapper Method for the AddVideoClip method of the VideoPageCache Class
		/// </summary>
		/// <param name="clip">Video Clip Data Object to be Added to the Cache</param>
		public void AddVideoClip(VideoClipData clip)
		{
			string msg = string.Empty;
			try 
			{
				msg = String.Format("{0} entered", "AddVideoClip");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
											  CLASSNAME, 
											  "AddVideoClip", 
											  msg);

				this.VideoPageCacheObj.AddVideoClip(clip);
			}
			finally 
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
											   CLASSNAME, 
											   "AddVideoClip",
											   msg);
			}
		}

		/// <summary>
		/// AssetInVideoLocations
		/// Gets Wether/Not the Video Asset is/not a Member of the Video Locations Collection
		/// </summary>
		/// <param name="assetPathName">Full Path Name of Video Asset to Find</param>
		/// <param name="printData">VideoActionPrintData Object to Use</param>
		/// <returns>True or False</returns>
		public bool AssetInVideoLocations(string assetPathName, VideoActionPrintData printData)
		{
			// Matching is case-insensitive under the invariant culture, so paths differing only in
			// letter case count as the same asset.
			int cnt = 0;
			cnt = printData.VideoLocations.Count;

			for ( int idx=0; idx<cnt; idx++ )
			{
				if ( String.Compare(assetPathName, printData.VideoLocations[idx], true, System.Globalization.CultureInfo.InvariantCulture) == 0 )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// ModifyAddAsset
		/// Adds a Video Asset to the Media Lives Page
		/// </summary>
		/// <param name="assetPathName">Full Path Name of Video Asset File Name to Use</param>
		/// <param name="printData">VideoActionPrintData Object</param>
		/// <returns>Design Surface for the Added Asset, or null on Failure</returns>
		public DesignSurface ModifyAddAsset(string assetPathName, VideoActionPrintData printData)
		{
			DesignSurface s = null;
			string msg = string.Empty;

			try 
			{
				msg = String.Format("{0} entered", "ModifyAddAsset");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
					                          CLASSNAME, 
											  "ModifyAddAsset", 
											  msg);

				// The passed object becomes the current PrintData, so later calls without a
				// printData argument search this list.
				PrintData = printData;
				// The new asset's index is taken before the add, so it equals the position the
				// path is about to occupy: with 3 locations the new one lands at index 3 and
				// becomes active.
				printData.ActiveDesignSurfaceIndex = PrintData.VideoLocations.Count;
				PrintData.VideoLocations.Add(assetPathName);
				// The path is already in VideoLocations when the cache is asked to add it; if the
				// cache throws, the path stays listed and null is returned.
				s = VideoPageCacheObj.AddAsset(assetPathName, printData);
				return s;
			}
			catch (Exception ex)
			{
				msg = string.Format(" *** Exception : Unable to Add Asset!\n{0}", ex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
					                          CLASSNAME, 
											  "ModifyAddAsset", 
											  msg);
				return null;
			}
			finally 
			{
				msg = String.Format("{0} exited", "ModifyAddAsset");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
					                          CLASSNAME, 
											  "ModifyAddAsset", 
											  msg);
			}
		}

		/// <summary>
		/// ModifyRemoveAllAssets
		/// Removes All Assets from the Active Preview Control
		/// </summary>
		/// <param name="printData">VideoActionPrintData Object</param>
		public void ModifyRemoveAllAssets(VideoActionPrintData printData)
		{
			string msg = string.Empty;

			try 
			{
				msg = String.Format("{0} entered", "ModifyRemoveAllAssets");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
					                          CLASSNAME, 
											  "ModifyRemoveAllAssets", 
											  msg);

				PrintData = printData;
				// The path list is cleared before the cache removes its surfaces; both must end up
				// empty together.
				PrintData.VideoLocations.Clear();
				VideoPageCacheObj.RemoveAllAssets(printData);
			}
			catch (Exception ex)
			{
				msg = string.Format(" *** Exception : Unable to Remove All Assets!\n{0}", ex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
					                           CLASSNAME, 
											   "ModifyRemoveAllAssets", 
											   msg);
			}
			finally 
			{
				msg = String.Format("{0} exited", "ModifyRemoveAllAssets");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
					                          CLASSNAME, 
											  "ModifyRemoveAllAssets", 
											  msg);
			}
		}
		
		/// <summary>
		/// ModifyRemoveAsset
		/// Removes a Video Asset from the Active Preview Control
		/// </summary>
		/// <param name="assetPathName">Video Asset Path Name to Remove</param>
		/// <param name="printData">VideoActionPrintData Object</param>
		/// <returns>Index of the Removed Asset, or -1 on Failure</returns>
		public int ModifyRemoveAsset(string assetPathName, VideoActionPrintData printData)
		{
			int idx = -1;
			string msg = string.Empty;

			try 
			{
				msg = String.Format("{0} entered", "ModifyRemoveAsset");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
					                          CLASSNAME, 
											  "ModifyRemoveAsset", 
											  msg);

				PrintData = printData;
				// The location is removed from the list first; the returned index is then reused
				// to remove the matching design surface from the cache.
				idx = this.RemoveAssetFromVideoLocations(assetPathName);
				if ( idx > -1 )
				{
					// Removing at or before the active surface shifts the active one down by one
					// to keep pointing at the same surface, e.g. active 2, removed 1, active
					// becomes 1. Removing index 0 while 0 is active would give -1, so it is held
					// at 0.
					if ( idx <= printData.ActiveDesignSurfaceIndex )
					{
					         printData.ActiveDesignSurfaceIndex --;
						if ( printData.ActiveDesignSurfaceIndex < 0 )
						{
							printData.ActiveDesignSurfaceIndex = 0;
						}
					}
					VideoPageCacheObj.RemoveAsset(idx, printData);
				}
				
				return idx;
			}
			catch (Exception ex)
			{
				msg = string.Format(" *** Exception : Unable to Remove Asset!\n{0}", ex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
					                           CLASSNAME, 
											   "ModifyRemoveAsset", 
											   msg);
				return -1;
			}
			finally 
			{
				msg = String.Format("{0} exited", "ModifyRemoveAsset");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
					                          CLASSNAME, 
											  "ModifyRemoveAsset", 
											  msg);
			}
		}

		/// <summary>
		/// ModifyGetSelectedAsset
		/// Gets the Index of the Asset if Found in the Active Preview Control
		/// </summary>
		/// <param name="assetPathName">Asset Path Name to Find</param>
		/// <returns>Index of Asset within List of Assets in the Currently Selected Tray</returns>
		public int ModifyGetSelectedAsset(string assetPathName)
		{
			string msg = string.Empty;

			try 
			{
				msg = String.Format("{0} entered", "ModifyGetSelectedAsset");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
					                          CLASSNAME, 
											  "ModifyGetSelectedAsset", 
											  msg);
				// Only the first match is returned, so with duplicate paths the earliest index
				// wins. PrintData must already be set; a null PrintData is caught below and yields
				// -1.
				for ( int idx=0; idx<PrintData.VideoLocations.Count; idx++ )
				{
					// This lookup compares case-insensitively under the current culture, unlike
					// AssetInVideoLocations, which uses the invariant culture.
					if ( string.Compare(PrintData.VideoLocations[idx], assetPathName, true, System.Globalization.CultureInfo.CurrentCulture) == 0 )
					{
						return idx;
					}
				}
				
				return -1;
			}
			catch (Exception ex)
			{
				msg = string.Format(" *** Exception : Unable to Get Selected Asset!\n{0}", ex.Message);
					VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
					                          CLASSNAME, 
											  "ModifyGetSelectedAsset", 
											  msg);
				return -1;
			}
			finally 
			{
				msg = String.Format("{0} exited", "ModifyGetSelectedAsset");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
					                          CLASSNAME, 
											  "ModifyGetSelectedAsset", 
											  msg);
			}
		}

		public void ModifyTitleAndCaptions(VideoPageCacheData videoPageData, VideoActionPrintData printData)
		{
			string msg = string.Empty;

			try 
			{
				msg = String.Format("{0} entered", "ModifyTitleAndCaptions");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
					                          CLASSNAME, 
											  "ModifyTitleAndCaptions", 
											  msg);
				PrintData = printData;
				VideoPageCacheObj.ModifyTitleAndCaptions(videoPageData, printData);
			}
			catch (Exception ex)
			{
				msg = string.Format(" *** Exception : Unable to Modify Title And Captions!\n{0}", ex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
					                           CLASSNAME, 
											   "ModifyTitleAndCaptions", 
											   msg);
			}
			finally 
			{
				msg = String.Format("{0} exited", "ModifyTitleAndCaptions");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
					                          CLASSNAME, 
											  "ModifyTitleAndCaptions", 
											  msg);
			}
		}

		/// <summary>
		/// PrepareActivePreviewControl
		/// Performs Initialization of the Active Preview Control according to the print job data 
		/// </summary>
		/// <param name="printData">VideoActionPrintData Object</param>
		public void PrepareActivePreviewControl(VideoActionPrintData printData)
		{
			// Method Local Data
			string xmlDoc = null;
			PrintLayout newDocument;

			// Data For Trace Purpose
			string methodNm = "PrepareActivePreviewControl()";
			string msg = null;

			try 
			{
				msg = "S T A R T";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
												  CLASSNAME, 
												  methodNm, 
												  msg);

                System.Diagnostics.Trace.Assert(printData != null, 
					                            "Unable to Prepare Print Job",
					                            "Video Action Print Data Object is Null.");

				System.Diagnostics.Trace.Assert(PrntSrvcs != null, 
					                            "Unable to Prepare Print Job",
					                            "Print Services Object is Null.");

				System.Diagnostics.Trace.Assert(PrintExePlugInName != null,
					                            "Unable to Prepare Print Job", 
					                            "Print Exe PlugIn Name is Null.");

                PrintData = printData;

				// Force the Orientation to be Landscape
				msg = "Set Orientation Explicitly To Landscape";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
					                              CLASSNAME, 
											      methodNm, 
											      msg);
				// Landscape is set on both the document's default page settings and the printer
				// settings' defaults, because video pages are laid out landscape. With no PrintDoc
				// yet, this step is skipped.
				if (PrntSrvcs.PrintJobDataObj.PrintDoc != null)
				{
					PrntSrvcs.PrintJobDataObj.PrintDoc.DefaultPageSettings.Landscape = true;
					PrntSrvcs.PrintJobDataObj.PrintDoc.PrinterSettings.DefaultPageSettings.Landscape = true;
				}

				msg = "Use Video Page Cache Object To Get Input XML Document String.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, 
					                              CLASSNAME, 
											      methodNm, 
											      msg);
				xmlDoc = VideoPageCacheObj.GetInputXmlPrintDoc(printData);
				// Only an exact empty string is rejected here; a null result passes on to
				// PrepareImagesDocument.
				if ( xmlDoc == string.Empty )
				{
					throw new Exception("Empty Input XML Print Document String.");
				}


				msg = "Use PrintService Component to Prepare Print Job Using Input XML Document.";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, 
					                              CLASSNAME, 
											      methodNm, 
											      msg);
				// The page count returned by the print services becomes NumPages.
				this.NumPages = PrntSrvcs.PrepareImagesDocument(xmlDoc, 
						                                        this.PrintData.PrintDoc);

				// Each prepared page is tagged with the video path at the same index, so page i
				// must map to VideoLocations[i]. If there are more pages than locations, the
				// indexer throws and the exception is rethrown below.
				newDocument = PrintLayout.DeSerialize(PrntSrvcs.PrintJobDataObj.XmlPageLayout);
				for(int i = 0; i < newDocument.Pages.Count; i++)
				{
					string path = this.PrintData.VideoLocations[i];
					newDocument.Pages[i].PageID = path;
				}
				PrntSrvcs.PrintJobDataObj.XmlPageLayout = PrintLayout.Serialize( newDocument );
			}
			catch (UnsupportedVideoAssetException uvaaex)
			{
				msg = string.Format(" *** Unsupported Video Asset Exception : {0}",uvaaex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception, 
					CLASSNAME, 
					methodNm, 
					msg);
				throw uvaaex;
			}
			catch (PreparePrintJobException ppjex)
			{
				msg = string.Format(" *** Prepare Print Job Exception : {0}",ppjex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, 
												  CLASSNAME, 
												  methodNm, 
												  msg);
				throw ppjex;
			}
			catch (Exception ex)
			{
				msg = string.Format(" *** Exception : {0}",ex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info, 
												  CLASSNAME, 
												  methodNm, 
												  msg);
				throw ex;
			}
			finally 
			{
				msg = "E N D";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit, 
												  CLASSNAME, 
												  methodNm, 
												  msg);
			}
		}

		/// <summary>
		/// Print Active Preview Control
		/// </summary>
		/// <param name="pageLayoutDoc">Serialized Page Layout Document to Print</param>
		/// <param name="customPages">Page Numbers to Print</param>
		public void PrintActivePreviewControl(string pageLayoutDoc, int[] customPages)
		{
			// Always true here, and passed as the showProgress argument of PrintImagesDocument.
			bool showProgress = true;
			string msg = string.Empty;

			try 
			{
				msg = String.Format("{0} entered", "PrintActivePreviewControl");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
												  CLASSNAME, 
												  "PrintActivePreviewControl", 
												  msg);

				msg = "Set Orientation Explicitly To Landscape";
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Info,
												  CLASSNAME, 
												  "PrintActivePreviewControl", 
												  msg);
				if (PrntSrvcs.PrintJobDataObj.PrintDoc != null)
				{
					PrntSrvcs.PrintJobDataObj.PrintDoc.DefaultPageSettings.Landscape = true;
					PrntSrvcs.PrintJobDataObj.PrintDoc.PrinterSettings.DefaultPageSettings.Landscape = true;
				}
				// The caller's layout replaces the prepared layout before printing, so edits made
				// in the preview are what get printed.
				PrntSrvcs.PrintJobDataObj.XmlPageLayout = pageLayoutDoc;
				PrntSrvcs.PrintImagesDocument(this.PrintExePlugInName, showProgress, customPages);
			}
			finally 
			{
				msg = String.Format("{0} exited", "PrintActivePreviewControl");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
												  CLASSNAME, 
												  "PrintActivePreviewControl", 
												  msg);
			}
		}

		#endregion

		#region Private Helper Methods
		/// <summary>
		/// RemoveAssetFromVideoLocations
		/// Removes an Asset Locaction from the List of Video Locations
		/// </summary>
		/// <param name="assetLoc">Full Path Name of Asset to Remove</param>
		/// <returns>Zero-relative index that indicates the Video Location that was Removed</returns>
		private int RemoveAssetFromVideoLocations(string assetLoc)
		{
			// Method Local Data
			int idx = -1;
			string msg = string.Empty;

			try 
			{
				msg = String.Format("{0} entered", "RemoveAssetFromVideoLocations");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Enter,
												  CLASSNAME, 
												  "RemoveAssetFromVideoLocations", 
												  msg);
				
				
				// Returns the index the path had before removal, or -1 when it was not found.
				idx = this.ModifyGetSelectedAsset(assetLoc);
				// The bounds check keeps RemoveAt from throwing when the search failed.
				if ( (idx>-1) && (idx<this.PrintData.VideoLocations.Count) )
				{
					PrintData.VideoLocations.RemoveAt(idx);
				}
				
				return idx;
			}
			catch (Exception ex)
			{
				msg = string.Format(" *** Exception : Unable to Remove Asset From Video Locations!\n{0}", ex.Message);
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exception,
												  CLASSNAME, 
												  "RemoveAssetFromVideoLocations", 
												  msg);
				return -1;
			}
			finally 
			{
				msg = String.Format("{0} exited", "RemoveAssetFromVideoLocations");
				VideoActionPrintTrace.TraceMsg(Tracing.GetTrace().Exit,
					                          CLASSNAME, 
											  "RemoveAssetFromVideoLocations", 
											  msg);
			}
		}

		#endregion




	}
}
