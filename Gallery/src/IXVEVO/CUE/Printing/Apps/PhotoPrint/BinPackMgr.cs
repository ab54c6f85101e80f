/*
 * Builds a bin-packing request from the current paper metrics, turns it into page layout XML
 * through BinPackingLayoutServices, applies the more-options settings, and hands the result to the
 * print services. The order is GetPageMetrics to read the page and recompute the placement area,
 * then PackItUp to copy those metrics into _MainBinPackData and serialize the request, then
 * GetPageLayout or ApplyMoreOptionsData, then PrintActivePreviewControl. The request XML, paper
 * metrics and print services are static, so every instance shares the values any instance last
 * wrote.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;

using LEAD;

using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.LeadTools;
using IXVEVO.CUE.Utilities.WorldPhoto;
using IXVEVO.CUE.Utilities.InteropServices.Win32;

using IXVEVO.CUE.Gallery;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.ActivePreview;
using Exception = System.Exception;

namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	public class BinPackMgr
	{
		private const string CLASSNAME = "PP BinPackMgr" ;

		private const string LAYOUT_DRAW_VERSION = "LayoutDraw.1";

		/// <summary>
		/// Written by CreateRequestXml and the public setter, and read by GetPageLayout on any
		/// instance.
		/// </summary>
		private static string             _BinPackXmlRequest = null;
		
		private BinPackingLayoutServices  _BinPackingLayoutServices;
		/// <summary>
		/// Shortest and longest usable extents of the placement area, set by CalcPageMax.
		/// </summary>
		private static int                _PaperShortMax = 0;
		private static int                _PaperLongMax = 0;


		private static System.Drawing.Rectangle _PlacementRect = System.Drawing.Rectangle.Empty;
		private static Size               _PaperDimensions = System.Drawing.Size.Empty;
		private static System.Drawing.Rectangle _Paper = System.Drawing.Rectangle.Empty;
		private static System.Drawing.Rectangle _Printable = System.Drawing.Rectangle.Empty;
		private static Point              _PhysOffset = Point.Empty;
		private VirtualImageCollection    _AllImages;


		/// <summary>
		/// Static, but each constructor's background call reassigns it; PrintActivePreviewControl
		/// waits for that call while it is still null.
		/// </summary>
		private static PrintServices      _PrintServices = null;
		
		private BinPackData               _MainBinPackData = new BinPackData();

		private XmlSerializer             _BinPackSerializer = null;

		private int                       _NumPages = 0;

		private Mutex                     _MutexBinPack = new Mutex();
		
		private static PhotoSizes         _WorldPhotoSizes = new PhotoSizes();

		private bool                      _PaperIsBorderless = false;

		private enum ThumbEnum {Untried, Success, Failure};
		/// <summary>
		/// White border in inches that PackItUp places in _MainBinPackData.
		/// </summary>
		private const float     WhiteBorder = 0.01f;
		
		private MethodInvoker             _MethodInvoker = null;
		private IAsyncResult              _IAsyncResult = null;

		/// <summary>
		/// Cached result of GetPageLayout, together with _NumPages; an empty string means nothing
		/// is cached.
		/// </summary>
		private string                      _PrintLayoutXMLstring = string.Empty;

		bool                              _NeedToApplyOptionsData = true;

		private bool                          _UpdateCustomPkgOrientationFlag = false;
		private bool                          _UpdateCustomPkgPaperFlag = false;

		//
		// Public Constructors and Related
		//
		public BinPackMgr()
		{
			string		    msgText = string.Empty;
			
			_BinPackSerializer = new BinPackDataXMLSerializer();

			_BinPackingLayoutServices = new BinPackingLayoutServices();

			// Print services are built on a thread-pool thread so the constructor does not wait
			// for them. _PrintServices stays null until that call finishes; printing waits on
			// _IAsyncResult for it.
			_MethodInvoker = new MethodInvoker(InstantiatePrintServices);
			_IAsyncResult = _MethodInvoker.BeginInvoke(null, null);

			try
			{
				// Any exception from unlocking is caught here, so construction still reaches
				// CalcPageMax.
				InitializeLeadKeys();

			}
			catch (Exception e1)
			{

			}

			// Uses whatever static metrics exist; on the first instance they stay empty until
			// GetPageMetrics is called.
			CalcPageMax();
		}		

		public VirtualImageCollection AllImages
		{
			set{_AllImages = value;}
		}

		//
		// Public Methods (and Properties for, the Client)
		//

		public static string BinPackXmlRequest
		{
			get{return _BinPackXmlRequest;}
			set{_BinPackXmlRequest = value;}
		}

		public BinPackData MainBinPackData
		{
			get {return _MainBinPackData;}
			set {_MainBinPackData = value;}
		}

		public bool NeedToApplyOptionsData
		{
			get {return _NeedToApplyOptionsData;}
			set {_NeedToApplyOptionsData = value;}
		}

		public int NumPages
		{
			get {return _NumPages;}
		}

		public string  PrintLayoutXMLstring
		{
			get{return _PrintLayoutXMLstring;}
		}

		public bool UpdateCustomPkgOrientationFlag
		{
			get{return _UpdateCustomPkgOrientationFlag;}
			set{_UpdateCustomPkgOrientationFlag = value;}
		}

		public bool UpdateCustomPkgPaperFlag
		{
			get{return _UpdateCustomPkgPaperFlag;}
			set{_UpdateCustomPkgPaperFlag = value;}
		}

		public void AlterBinPack(int imNum, int szNum, int newVal, bool visibilityChanged)
		{
		}

		/// <summary>
		/// Takes the cached layout or generates one, optionally swaps in auto-enhanced images, then
		/// round-trips through an ActivePreview control to set crop and date stamp. The result is
		/// not stored in the cache. On failure it returns whatever it held by then: the unmodified
		/// layout XML or an empty string.
		/// </summary>
		public string ApplyMoreOptionsData(PhotoPrintData	printData,
										   MoreOptionsData	options,
										   AutoEnhanceUtil	autoEnhUtil)
		{
			string msgText = string.Empty;
			string returnValue = string.Empty;

			try
			{	
				PageLayoutToActivePreview      layoutToActivePreview = new PageLayoutToActivePreview();
				ActivePreviewToPageLayout      activePreviewToLayout = new ActivePreviewToPageLayout();
				PrintLayout                    printLayout;
				ActivePreviewControl           activeControl;
				LinkedImageGraphic             linkedImage = null;

				if (string.Compare(_PrintLayoutXMLstring, string.Empty,
				                   true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				{
					// GetPageLayout also fills the cache, so a later call takes the else branch.
					returnValue = GetPageLayout(printData);
				}
				else
				{
					returnValue = _PrintLayoutXMLstring;
				}
				printLayout = PrintLayout.DeSerialize(returnValue);
				if (options.AutoAdjust != false)
				{
					// Changes image URLs inside printLayout, so the layout serialized below
					// already points at the enhanced files; autoEnhUtil must be non-null when
					// AutoAdjust is set.
					autoEnhUtil.GetAutoEnhancedVersionsWithoutUI(printLayout);
				}
				activeControl = layoutToActivePreview.CreateAndPopulateActivePreview(PrintLayout.Serialize(printLayout));

				DesignSurfaceCollection surfaceCollection = activeControl.DesignSurfaces;

				// Cropping to ShortestPossible and the date stamp are each applied when set.
				if ((options.CropSetting == CropEnum.ShortestPossible) || (options.PrintDate != false))
				{
					for (int i = 0; i < surfaceCollection.Count; i++)
					{
						for (int j = 0; j < surfaceCollection[i].DrawingObjects.Count; j++)
						{
							// The cast yields null for any drawing object that is not a
							// LinkedImageGraphic, such as text or a shape; it is left as it is.
							linkedImage = surfaceCollection[i].DrawingObjects[j] as LinkedImageGraphic;
							if (linkedImage == null)
								continue;

							if (options.CropSetting == CropEnum.ShortestPossible)
							{
								linkedImage.InitialImageCropOption = InitialImageCropOption.CropToFit;
								//   Force Crop
								linkedImage.SetImagePathRotation(linkedImage.ImagePath, RotateType.RotateNone);
							}
							// Only turns the stamp on; when PrintDate is false, each image keeps
							// its existing stamp setting.
							if (options.PrintDate != false)
							{
								linkedImage.SetDateStampEnabled(options.PrintDate);
							}
						}
					}
				}

				// Converts the edited control back to page layout XML, which replaces the string
				// read earlier.
				returnValue = activePreviewToLayout.CreatePageLayoutDoc(activeControl);
			}
			catch (System.Exception e7)
			{
				msgText = "Unable to apply More Options Data to Custom Package! \n" + e7.Message;
				PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
										 CLASSNAME,
										 "GetPageLayoutDocString",
										 msgText);
			}

			return returnValue;
		}

		/// <summary>
		/// Example: an 802 by 1052 placement area with a standardized border of 1 gives w 800 and h
		/// 1050, so the long maximum is 1050 and the short one is 800, whichever way the paper is
		/// turned.
		/// </summary>
		public void CalcPageMax()
		{
			CalcPlacementRect();
			int w = _PlacementRect.Width - (2 * _MainBinPackData.WhiteBorder.Standardize());
			int h = _PlacementRect.Height - (2 * _MainBinPackData.WhiteBorder.Standardize());
			
			_PaperLongMax =  Math.Max(w, h);
			_PaperShortMax = Math.Min(w, h);
		}
		
		/// <summary>
		/// Uses the border currently in _MainBinPackData, as Standardize gives it. PackItUp later
		/// replaces that border without recomputing.
		/// </summary>
		private void CalcPlacementRect()
		{
			int zWhiteBorder = _MainBinPackData.WhiteBorder.Standardize();
			System.Drawing.Rectangle plRect;

			// Borderless paper with a border of at most 1 unit spans the whole sheet from the
			// origin, widened by twice the border.
			if (_PaperIsBorderless && (zWhiteBorder <= 1))
				plRect = new System.Drawing.Rectangle(0, 0, _Paper.Right + (2*zWhiteBorder), _Paper.Bottom + (2*zWhiteBorder));
			else
			{
				// Otherwise each edge takes the tighter of the printable edge and the paper edge
				// offset by the border. Example: paper 0,0,850,1100, printable 25,25 sized 800 by
				// 1050, border 1: x and y are 25, right is min(851, 827) = 827 and bottom is
				// min(1101, 1077) = 1077, giving 25,25,802,1052.
				int x = Math.Max(_Printable.Left, _Paper.Left + zWhiteBorder);
				int y = Math.Max(_Printable.Top, _Paper.Top + zWhiteBorder);
				int xRight = Math.Min(_Paper.Right + zWhiteBorder, _Printable.Right + (2 * zWhiteBorder));
				int yBottom = Math.Min(_Paper.Bottom + zWhiteBorder, _Printable.Bottom + (2 * zWhiteBorder));

				plRect = new System.Drawing.Rectangle(x, y, xRight - x, yBottom - y);
			}

			_PlacementRect = plRect;
		}

		public void ChangeCustomSize()
		{
		}

		public void CheckCustom()
		{
		}

		public void ClearBinPackCacheData()
		{
			// Clearing the cache makes the next ApplyMoreOptionsData regenerate the layout through
			// GetPageLayout.
			_PrintLayoutXMLstring = string.Empty;
			_NumPages = 0;
		}
		
		private void CreateRequestXml()
		{
			// The lock serializes concurrent calls on this instance, but the result lands in the
			// static request that all instances share.
			lock (this)
			{
				StringBuilder sb = new StringBuilder(2000);
				StringWriter sw = new StringWriter(sb);
				
				_BinPackSerializer.Serialize(sw, _MainBinPackData);
			
				_BinPackXmlRequest = sb.ToString();
			}
		}
		
		/// <summary>
		/// Reads the paper (turned with the page), its printable area and the physical offsets of
		/// the print document, in hundredths of an inch, and works out the page maxima again.
		/// </summary>
		public void GetPageMetrics(PhotoPrintData  printData)
		{
			PageSettings pageSettings = printData.PrintDocument.DefaultPageSettings;

			_Paper = pageSettings.Bounds;
			_Printable = System.Drawing.Rectangle.Round(Win32Print.GetPagePrintableArea(printData.PrintDocument));
			_PhysOffset = Point.Round(Win32Print.GetPagePhysicalOffsets(printData.PrintDocument));
			_PaperDimensions = new Size(pageSettings.PaperSize.Width, pageSettings.PaperSize.Height);
			// Looked up for this paper size on the document's named printer; it selects the branch
			// taken in CalcPlacementRect.
			_PaperIsBorderless = Win32Print.IsPaperSizeBorderless(pageSettings.PaperSize, printData.PrintDocument.PrinterSettings.PrinterName);

			// Recomputed here because the placement area depends on every value just read.
			CalcPageMax();
		}

		public string GetPageLayout(PhotoPrintData  printData)
		{
			// Only a request that validates against the print document replaces the cached layout
			// and page count. Otherwise the previous cache is returned, possibly empty. The
			// request comes from PackItUp or the static setter.
			if (((LayoutServices)_BinPackingLayoutServices).ValidateDocument(_BinPackXmlRequest, printData.PrintDocument) == true)
			{
				_PrintLayoutXMLstring =
						((LayoutServices)_BinPackingLayoutServices).CreateDocument(_BinPackXmlRequest,
							  													   printData.PrintDocument,
																				   out _NumPages);
			}

			return _PrintLayoutXMLstring;
		}

		private void InitializeLeadKeys()
		{
			string msg = string.Empty;

			try
			{
				msg = string.Format("{0} entered", "InitializeLeadKeys");

				// Unlocks six toolkit features with keys held in LTFeatureKeys; an exception from
				// any call skips the remaining ones.
				LEAD.Support.Unlock(LEAD.Support.FeatureConstants.Document, LTFeatureKeys.Document);
				LEAD.Support.Unlock(LEAD.Support.FeatureConstants.GifLzw,   LTFeatureKeys.GifLZW);
				LEAD.Support.Unlock(LEAD.Support.FeatureConstants.TifLzw,   LTFeatureKeys.TifLZW);
				LEAD.Support.Unlock(LEAD.Support.FeatureConstants.FpxExtended, LTFeatureKeys.FpxExtensions);
				LEAD.Support.Unlock(LEAD.Support.FeatureConstants.Pdf,      LTFeatureKeys.Pdf);
				LEAD.Support.Unlock(LEAD.Support.FeatureConstants.Medical,  LTFeatureKeys.Medical);
			}
			finally
			{
				msg = string.Format("{0} exited", "InitializeLeadKeys");
			}
		}

		public void InstantiatePrintServices()
		{
			_PrintServices = new IXVEVO.CUE.Printing.Subsystem.PrintServices();
		}
		
		public void PackItUp()
		{
			// Reads the statics set by GetPageMetrics, so that call has to come first for current
			// values.
			_MainBinPackData.PagePrintableArea = _Printable;
			_MainBinPackData.PagePhysicalOffsets = _PhysOffset;
			_MainBinPackData.PaperHeight = _PaperDimensions.Height;
			_MainBinPackData.PaperWidth = _PaperDimensions.Width;
			// Landscape when the paper bounds are wider than tall; for example, 1100 by 850 gives
			// true.
			_MainBinPackData.Landscape = _Paper.Height < _Paper.Width;
			_MainBinPackData.UseEmbeddedPrintData = true;

			// Replaces the border that CalcPageMax used; the page maxima are not recomputed here.
			_MainBinPackData.WhiteBorder = new OneDimUnits(WhiteBorder, UnitEnum.Inches);

			

			CreateRequestXml();
		}

		public void  PrintActivePreviewControl(string  pageLayoutDoc)
		{
			string msg = string.Empty;
			
			try
			{
				msg = string.Format("{0} entered", "PrintActivePreviewControl");

				// Relies on the print services created asynchronously in the constructor. Until
				// that call has finished, _PrintServices is null, so it is waited for.
				if (_PrintServices == null)
				{
					// EndInvoke blocks until InstantiatePrintServices returns, and rethrows any
					// exception it raised.
					_MethodInvoker.EndInvoke(_IAsyncResult);
				}
				_PrintServices.PrintJobDataObj.XmlPageLayout = pageLayoutDoc;
				_PrintServices.PrintImagesDocument(LAYOUT_DRAW_VERSION, true);
			}
			finally
			{
				msg = string.Format("{0} exited", "PrintActivePreviewControl");
			}
		}

		private void _basecontrol_printerchanged()
		{
		}

		/// <summary>
		/// Stores the given layout as the cached XML, so later ApplyMoreOptionsData calls use it
		/// instead of generating one; _NumPages is left unchanged.
		/// </summary>
		public void UpdateInputXmlDocString(PrintLayout   printLayout)
		{
			_PrintLayoutXMLstring = IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout.Serialize(printLayout);
		}
	}
}
