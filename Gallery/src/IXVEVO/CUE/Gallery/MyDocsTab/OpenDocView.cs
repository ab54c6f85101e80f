/*
 * A Windows Forms user control that loads a JPEG, TIFF or PDF file into an ActiveX raster view,
 * lets the user page through it and draw annotations on it, and saves the result. ShowDoc loads
 * every page as one frame of a single bitmap, attaches that bitmap to the view's raster, and sizes
 * two per-page arrays that hold an annotation memory handle and its byte size for each page. The
 * page navigation methods store the current page's annotations in those arrays before moving, and
 * reload the target page's annotations after moving. SaveDoc and SaveToTempFile clone the bitmap,
 * draw each page's stored annotations into its pixels, write the file, then put the clone back in
 * place so the in-memory pages keep their annotations as editable objects. ShowDoc must have run
 * before any other member that uses the view, the raster, the bitmap or the arrays.
 */
using System;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using IXVEVO.CUE.LeadUtilities;

using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using Control = System.Windows.Forms.Control;
using IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	public partial class OpenDocView : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl
	{
		#region .  Private variables   .
		/// <summary>
		/// One annotation memory handle per page, indexed by zero-based page number. A value of 0
		/// means nothing has been stored for that page; the save loops and LoadAnnotations both
		/// skip such pages. ShowDoc recreates it with one slot per frame.
		/// </summary>
		int []AnnMemoryHandle = null;
		/// <summary>
		/// Byte size paired with the handle at the same index. AnnSaveMemory fills it by reference,
		/// and AnnLoadMemory reads it back.
		/// </summary>
		int []annMemorySize = null;
		/// <summary>
		/// Path of the document last shown successfully. SaveDoc compares the chosen save path
		/// against it to decide whether to reload.
		/// </summary>
		string curDoc;
		private IXVEVO.CUE.Windows.Controls.OneVoice.OpenDocHeader _OpenDocHeader;
		private MyDocsResources.Resources _MyDocsRes;
		private FourButtonNavigationControl _PageNavigationControl;
		#endregion
		#region .  Local variables   .
		/// <summary>
		/// Codec object used to read page info and load pages. Each ShowDoc call disposes and
		/// replaces it.
		/// </summary>
		LeadUtilities.Codecs lcodecs = null;
		/// <summary>
		/// Multi-frame bitmap holding every page. It is null when nothing is loaded, and in that
		/// case PageCount reports 0, ImageFormat reports unknown and IsMultiPage reports false.
		/// </summary>
		LEAD.Drawing.Bitmap theBitmap = null;
		LTANNLib.LEADRasterAnnotationClass theAnn = null;
		LTANNLib.LEADRasterAnnMenuClass theAnnMenu = null;
		/// <summary>
		/// Set by OnAnnDrawn and cleared by ShowDoc. The navigation methods store the current
		/// page's annotations only when it is true. Nothing in this class clears it after a store,
		/// so once it is set, every later page change stores annotations.
		/// </summary>
		bool annDrawn = false;
		/// <summary>
		/// Set by the draw and change events. Cleared by a successful load, a failed load, and a
		/// SaveDoc that wrote a file.
		/// </summary>
		bool docModified = false;
		/// <summary>
		/// Stays null until the first ShowDoc call creates the view. OpenDocView_Resize checks for
		/// null because resizing can happen before any document is shown.
		/// </summary>
		private AxLTRASTERVIEWLib.AxLEADRasterView axLEADRasterView1 = null;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        
		#endregion
		#region .  Constructor   .
		public OpenDocView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Loaded after InitializeComponent. Supplies the localized strings for the message
			// boxes and the annotation menu and dialog text.
			this._MyDocsRes = IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.ResourcesFactory.Resources;

		}
		#endregion
		#region .  Clean up any resources being used   .
		/// <summary>
		/// Releases only the designer container, and only when disposing is true, then hands off to
		/// the base class.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region .  Windows Form Designer generated code   .
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._PageNavigationControl = new FourButtonNavigationControl();
			this._OpenDocHeader = new IXVEVO.CUE.Windows.Controls.OneVoice.OpenDocHeader();
			this.SuspendLayout();
			// 
			// _PageNavigationControl
			// 
			this._PageNavigationControl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._PageNavigationControl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._PageNavigationControl.Location = new System.Drawing.Point(0, 0);
			this._PageNavigationControl.Name = "_PageNavigationControl";
			this._PageNavigationControl.Size = new System.Drawing.Size(256, 34);
			this._PageNavigationControl.TabIndex = 0;
			// 
			// _OpenDocHeader
			// 
			this._OpenDocHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._OpenDocHeader.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._OpenDocHeader.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._OpenDocHeader.Location = new System.Drawing.Point(0, 0);
			this._OpenDocHeader.Name = "_OpenDocHeader";
			this._OpenDocHeader.Size = new System.Drawing.Size(500, 28);
            this._OpenDocHeader.TabIndex = 2;
			this.Controls.Add(this._OpenDocHeader);
			
            //
			// OpenDocView
			//
			this.Name = "OpenDocView";
			this.Size = new System.Drawing.Size(500, 400);
			this.Resize += new EventHandler(OpenDocView_Resize);
			this.ResumeLayout(false);
         }
		#endregion
		#region .  Public methods  .
		public void CleanUp()
		{
		}
		/// <summary>
		/// Number of frames in the loaded bitmap, which is one per page. Returns 0 before any load
		/// and after a failed load.
		/// </summary>
		public int PageCount
		{
			get
			{
				if (theBitmap != null)
				{
					return theBitmap.FrameCount;
				}
				else
				{
					return 0;
				}
			}
		}
		/// <summary>
		/// Format reported by the loaded bitmap's RawFormat. ViewedImageIsPDF switches on this
		/// value.
		/// </summary>
		public LEAD.Drawing.Imaging.ImageFormat ImageFormat
		{
			get
			{
				if (theBitmap != null)
				{
					return theBitmap.RawFormat;
				}
				else
				{
					return LEAD.Drawing.Imaging.ImageFormat.UnknownImageFormat;
				}
			}
		}
		public bool DocumentModified
		{
			get
			{
				return this.docModified;
			}
			set
			{
				this.docModified = value;
			}
		}
		/// <summary>
		/// Returns true for any of the seven PDF format variants listed. Every other format gives
		/// false, including UnknownImageFormat when nothing is loaded.
		/// </summary>
		public bool ViewedImageIsPDF
		{
			get
			{
				bool displayImageIsPDF = false;
            switch (this.ImageFormat)
            {
               case LEAD.Drawing.Imaging.ImageFormat.Pdf:
               case LEAD.Drawing.Imaging.ImageFormat.PdfThumb:
               case LEAD.Drawing.Imaging.ImageFormat.PdfFileXchg:
               case LEAD.Drawing.Imaging.ImageFormat.PdfArchived:
               case LEAD.Drawing.Imaging.ImageFormat.PdfPDFA:
               case LEAD.Drawing.Imaging.ImageFormat.PdfThumbXchg:
               case LEAD.Drawing.Imaging.ImageFormat.PdfPDFAwText:
                  displayImageIsPDF = true;
                  break;

               default:
                  displayImageIsPDF = false;
                  break;
            }
				return displayImageIsPDF;
			}
		}
		/// <summary>
		/// One-based page number. The raster's BitmapListIndex is zero-based, so an index of 2
		/// reports page 3. Any exception, for example from a view that has not been created yet,
		/// gives 0.
		/// </summary>
		public int CurrentPage
		{
			get
			{
				try
				{
					LTRASTERLib.LEADRaster lr = this.axLEADRasterView1.Raster;
					return (lr.BitmapListIndex + 1);
				}
				catch
				{
					return 0;
				}
			}
		}
		/// <summary>
		/// Frees the previous bitmap and codecs, loads the new file by its extension, then attaches
		/// it to the view and resets zoom, page navigation, flags and annotation arrays. An
		/// extension other than the six listed loads nothing. In that case theBitmap is null, so
		/// the final block is skipped and the header, the arrays and curDoc keep their old values.
		/// Any exception is rethrown to the caller after the partly loaded objects are freed.
		/// </summary>
		public void ShowDoc(string docPath)
		{
			if (this.axLEADRasterView1 == null)
			{
				// The raster view is created on the first call, not in the constructor.
				InitializeComponent2(); //need to re-init because of official lead control usage
			}
			if (this.theBitmap != null)
			{
				// Detaches the old bitmap from the raster it was advised to, then frees it.
				// UnAdvise must come before Dispose.
				theBitmap.UnAdvise(false);
				theBitmap.Dispose();
				theBitmap = null;
			}
			if (this.lcodecs != null)
			{
				lcodecs.Dispose();
				lcodecs = null;
			}
			string ext;
			try
			{
				ext = System.IO.Path.GetExtension(docPath);
        // The extension is lowercased with the invariant culture, so ".JPG" and ".Tif" match their
        // cases. A path with no extension yields an empty string, which matches no case.
        switch (ext.ToLower(CultureInfo.InvariantCulture))
        {
          case ".jpg":
          case ".jpeg":
          case ".tif":
          case ".tiff":
				      try
				      {
					      this.lcodecs = new LeadUtilities.Codecs();
					      // Reads the file header, including the total page count, before the full
					      // load.
					      this.lcodecs.GetInfo(docPath, 0, LEAD.Drawing.Imaging.Codecs.Codecs.GetInfoFlagsConstants.GetTotalPages );
					      int pages = lcodecs.InfoTotalPages;
					      this.theBitmap = new LEAD.Drawing.Bitmap();
					      if (this.theBitmap != null)
					      {
						      // Loads the pages as 32-bit ARGB frames. The PDF branch passes the
						      // same page arguments.
						      this.lcodecs.Load(this.theBitmap, docPath, LEAD.Drawing.Imaging.PixelFormat.Format32bppArgb, 1, -1 );
					      }
				      }
				      catch (LEAD.Exception )
				      {
					      // Shows a localized error, frees whatever was created, then rethrows.
					      // The outer catch then runs as well, which clears docModified, and the
					      // exception still reaches the caller.
					      MessageBox.Show(this._MyDocsRes.StringResourceManager.GetString("FileDisplayErr"), this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.Error));
                   
					      if (this.theBitmap != null)
					      {
						      this.theBitmap.Dispose();
						      this.theBitmap = null;
					      }
					      if (this.lcodecs != null)
					      {
						      this.lcodecs.Dispose();
						      this.lcodecs = null;
					      }
                    
					      throw;
				      }

				      break;
			      // Unlike the image branch, there is no inner catch here. A PDF failure goes
			      // straight to the outer catch and shows no message box.
			      case ".pdf":
				      this.theBitmap = new LEAD.Drawing.Bitmap();
				      this.lcodecs = new LeadUtilities.Codecs();
				      this.lcodecs.GetInfo(docPath, 1, LEAD.Drawing.Imaging.Codecs.Codecs.GetInfoFlagsConstants.GetTotalPages );
				      // The rasterizing options must be set before Load. The resolution comes from
				      // the value that GetInfo just read from the file.
				      this.lcodecs.PDFOptions.Resolution = lcodecs.InfoResolutionSize;
				      this.lcodecs.PDFOptions.DisplayDepth = 24 ;
				      this.lcodecs.PDFOptions.TextAlpha = 4;
				      this.lcodecs.PDFOptions.GraphicsAlpha = 1;
				      this.lcodecs.PDFOptions.UseLibFonts = true;
                 // A locked PDF feature only shows a message. The load below still runs, and any
                 // failure from it goes to the outer catch.
                 if (LEAD.Support.IsLocked(LEAD.Support.FeatureConstants.PDF))
					MessageBox.Show("PDF Support is locked");
				
				      if (this.theBitmap != null)
				      {
					      this.lcodecs.Load(this.theBitmap, docPath, LEAD.Drawing.Imaging.PixelFormat.Format32bppArgb, 1, -1 );
				      }			
            
				      break;
			      }
			}
			catch
			{
				// Every load failure leaves both theBitmap and lcodecs null and clears
				// docModified. The annotation arrays and curDoc from the previous document are
				// left as they were.
				if (this.theBitmap != null)
				{
					this.theBitmap.Dispose();
					this.theBitmap = null;
				}
				if (this.lcodecs != null)
				{
					this.lcodecs.Dispose();
					this.lcodecs = null;
				}
				this.docModified = false;
				throw;
			}
			if (this.theBitmap != null)
			{
				try
				{
					// Attaches the bitmap to the view's raster through its COM interface pointer.
					// Paging and saving then work through the raster's BitmapListIndex and
					// BitmapListCount.
					this.theBitmap.Advise(new IntPtr(this.axLEADRasterView1.Raster.GetInterfacePointer()));
				}
				catch
				{
					this.theBitmap.Dispose();
					this.theBitmap = null;
					throw;
				}
				
				try
				{
                    // Binds the annotation object to this view before the annotation settings
                    // below are applied.
                    this.theAnn.AnnParentRasterView = this.axLEADRasterView1.GetOcx();
					// Zoom is reset to 100 percent in two units: the header control takes a factor
					// (1.0) and the view takes a percent (100.0).
					this._OpenDocHeader._ZoomControl.CurrentZoomFactor = 1.0f;
					this.axLEADRasterView1.PaintSizeUseDPI = true;
					this.axLEADRasterView1.PaintSizeMode = LTRASTERVIEWLib.PaintSizeModeConstants.PAINT_CUSTOM;
					this.axLEADRasterView1.PaintZoomFactor = 100.0f;
					this.theAnn.AnnAutoMenuEnable = true;
					this.theAnn.AnnAutoDrawEnable = true;
					// curDoc is updated only after the bitmap has loaded and attached.
					curDoc = docPath;
					this._OpenDocHeader._PageNavigationControl.Total = this.theBitmap.FrameCount;
					this._OpenDocHeader._PageNavigationControl.CurrentIndex = this.theBitmap.ActiveFrameIndex;
					this.annDrawn = false;
					this.docModified = false;
                
					// The arrays are recreated at the new page count with every slot 0. This stops
					// handles stored for the previous document from loading onto the new pages.
					AnnMemoryHandle = new int[theBitmap.FrameCount];
					this.annMemorySize = new int[theBitmap.FrameCount];
					for (int i = 0; i < theBitmap.FrameCount; i++)
					{
						this.AnnMemoryHandle[i] = 0;
						annMemorySize[i] = 0;
					}
					// Called last because the font size it sets depends on the resolution of
					// theBitmap.
					this.CustomizeAnnProperties();
   				}
				catch
				{
					// A failure in the setup above detaches and frees the new bitmap and its
					// codecs, then rethrows.
					if (this.theBitmap != null)
					{
						this.theBitmap.UnAdvise(false );
						this.theBitmap.Dispose();
						this.theBitmap = null;
					}
					if (this.lcodecs != null)
					{
						this.lcodecs.Dispose();
						this.lcodecs = null;
					}
					throw;
				}
			}

		}
		/// <summary>
		/// Returns the path chosen in the Save As dialog. Returns null if the user cancels or if
		/// the path is too long. Before the dialog, each page that has stored annotations is
		/// selected and its annotations are drawn into its pixels. After the dialog, the unmodified
		/// clone replaces the bitmap and the original page and its annotations are restored.
		/// </summary>
		public string SaveDoc()
		{

			string ret = null;
			this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.FileSaveFilter);

			LTRASTERLib.LEADRaster lr = this.axLEADRasterView1.Raster;
			int currentPage = 0;
			// The zero-based page shown now. It is remembered so the view can return to it after
			// the loop has moved through other pages.
			currentPage = lr.BitmapListIndex;

			LEAD.Drawing.Bitmap tempBitmap = new LEAD.Drawing.Bitmap ();
			// The clone is taken before any AnnRealize call, so it holds page pixels with no
			// annotations drawn into them.
			tempBitmap = (LEAD.Drawing.Bitmap) this.theBitmap.Clone();
			// The visible page is stored here without checking annDrawn. This way its latest edits
			// are part of the save even if no page change has stored them yet.
			this.SaveAnnotations (currentPage);
			// Repainting is turned off so that switching pages inside the loop does not repaint
			// each page.
			axLEADRasterView1.AutoRepaint = false;
			for (int i = 0; i < lr.BitmapListCount; i++)
			{
				if (this.AnnMemoryHandle[i] != 0)
				{
					lr.BitmapListIndex = (System.Int16)i;
					this.LoadAnnotations(i);
					// Draws the annotations just loaded into the pixels of the page selected
					// above. The saved file therefore carries them as part of the image.
					theAnn.AnnRealize(false);
				}
			}
			LTFileSave tlfs = new LTFileSave();
			try
			{
				// On PathTooLongException the user sees a localized error and ret stays null, so
				// the code below runs exactly as it does after a cancel.
				ret = tlfs.SaveAsDialog(theBitmap, this);
			}
			catch (System.IO.PathTooLongException )
			{
				System.Windows.Forms.MessageBox.Show(this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.NameTooLong),this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.Error) );
			}

			// The bitmap with annotations drawn in is detached. The clone taken before the loop is
			// swapped in and attached to the raster again.
			theBitmap.UnAdvise(false);
			theBitmap = tempBitmap;  //restore theBitmap in memory with annoatations
			theBitmap.Advise(new IntPtr(this.axLEADRasterView1.Raster.GetInterfacePointer() ));

			lr.BitmapListIndex = (System.Int16) currentPage;
			axLEADRasterView1.AutoRepaint = true;
			axLEADRasterView1.ForceRepaint();
			// The view now shows the clone, so the current page's annotation objects are loaded
			// again from memory.
			LoadAnnotations(currentPage);
			// Set back to false only when a file was written; a cancelled dialog leaves ret null.
			if (ret != null)
				docModified = false;
			// If the user saved over the open document, it is reloaded, and ShowDoc clears the
			// stored per-page annotations. Both paths are lowercased with the current culture
			// before comparing, so "C:\Docs\A.TIF" matches "c:\docs\a.tif".
			if ((ret != null) && 
				(ret.ToLower(CultureInfo.CurrentCulture) == curDoc.ToLower(CultureInfo.CurrentCulture)) )
			{
				ShowDoc(curDoc);
			}
			return ret;
            
		}
		/// <summary>
		/// Writes the document with all stored annotations drawn in to a temporary TIFF and returns
		/// its path. It uses the same clone, draw, save and restore sequence as SaveDoc, with no
		/// dialog, and leaves docModified unchanged.
		/// </summary>
		public string SaveToTempFile()
		{
			string ret = "";

			// The TIFF goes to the temp file name with ".tif" appended. For example "tmp1A2.tmp"
			// becomes "tmp1A2.tmp.tif".
			ret = System.IO.Path.GetTempFileName();
			ret += ".tif";

			LTRASTERLib.LEADRaster lr = this.axLEADRasterView1.Raster;
			int currentPage = 0;
			currentPage = lr.BitmapListIndex;

			LEAD.Drawing.Bitmap tempBitmap = new LEAD.Drawing.Bitmap ();
			tempBitmap = (LEAD.Drawing.Bitmap) this.theBitmap.Clone();
			
			this.SaveAnnotations (currentPage);
			axLEADRasterView1.AutoRepaint = false;
			for (int i = 0; i < lr.BitmapListCount; i++)
			{
				if (this.AnnMemoryHandle[i] != 0)
				{
					lr.BitmapListIndex = (System.Int16)i;
					this.LoadAnnotations(i);
					theAnn.AnnRealize(false);
				}
			}
			LTFileSave tlfs = new LTFileSave();
			tlfs.SaveAs( theBitmap, ret, LEAD.Drawing.Imaging.ImageFormat.Tiff);

			theBitmap.UnAdvise(false);
			theBitmap = tempBitmap;  //restore theBitmap in memory with annotations
			theBitmap.Advise(new IntPtr(this.axLEADRasterView1.Raster.GetInterfacePointer() ));
            
			lr.BitmapListIndex = (System.Int16)currentPage;
			axLEADRasterView1.AutoRepaint = true;
			axLEADRasterView1.ForceRepaint();
			LoadAnnotations(currentPage);
			return ret;
		}
		/// <summary>
		/// Shrinks the zoom by a fifth using integer math and does nothing below 15 percent.
		/// Starting from 100, the steps are 80, 64, 52, 42, 34, 28, 23, 19, 16 and 13. Zooming
		/// stops at 13, because 13 is below 15.
		/// </summary>
		public void ZoomOut()
		{
			int zoom = (int)this.axLEADRasterView1.PaintZoomFactor;
			if (zoom < 15)
				return;
			// Repainting is turned off while the factor changes, then one forced repaint shows the
			// result.
			this.axLEADRasterView1.AutoRepaint = false;
			this.axLEADRasterView1.PaintZoomFactor = zoom - zoom / 5;
			this.axLEADRasterView1.AutoRepaint = true;
			this.axLEADRasterView1.ForceRepaint();
		}
		/// <summary>
		/// A ZoomFactor of -1 means fit-to-view. The view is switched to autosize, and the percent
		/// it picks is sent back to the header as a factor, so 150 percent becomes 1.5. Any other
		/// value is a factor turned into a percent, so 0.5 gives a custom zoom of 50.
		/// </summary>
		private void OnZoom(object sender, IXVEVO.CUE.Utilities.Events.ZoomChangedEventArgs e)
		{
			this.axLEADRasterView1.AutoRepaint = false;
			if (e.ZoomFactor != -1.0f)
			{
				this.axLEADRasterView1.PaintSizeMode = LTRASTERVIEWLib.PaintSizeModeConstants.PAINT_CUSTOM;
				this.axLEADRasterView1.PaintZoomFactor = e.ZoomFactor * 100;
			}
			else
			{
				this.axLEADRasterView1.PaintSizeMode = LTRASTERVIEWLib.PaintSizeModeConstants.PAINT_AUTOSIZE;
				this._OpenDocHeader._ZoomControl.CurrentZoomFactor = this.axLEADRasterView1.PaintZoomFactor/100;
			}
			this.axLEADRasterView1.AutoRepaint = true;
			this.axLEADRasterView1.ForceRepaint();
		}
		/// <summary>
		/// Grows by a fifth and does nothing above 750 percent. For example 100 becomes 120, then
		/// 144, then 172. A factor of 0 would never grow, since 0/5 is 0.
		/// </summary>
		public void ZoomIn()
		{
			// The cast to int drops fractions, so a factor of 87.5 set through OnZoom grows from
			// 87.
			int zoom = (int)this.axLEADRasterView1.PaintZoomFactor;
			if (zoom > 750)
				return;
			this.axLEADRasterView1.AutoRepaint = false;
			this.axLEADRasterView1.PaintZoomFactor = zoom + zoom / 5;
			this.axLEADRasterView1.AutoRepaint = true;
			this.axLEADRasterView1.ForceRepaint();
		}
		/// <summary>
		/// Multi-page means more than one frame. Returns false when no bitmap is loaded.
		/// </summary>
		public bool IsMultiPage()
		{
			if (this.theBitmap == null)
				return false;
			return (this.theBitmap.FrameCount > 1);
		}
		/// <summary>
		/// Does nothing on the last page. Otherwise it stores the current page's annotations if any
		/// were drawn since load, moves one page forward, repaints, then loads the new page's
		/// stored annotations and reapplies the annotation font.
		/// </summary>
		public void ShowNextPage()
		{
			LTRASTERLib.LEADRaster lr = this.axLEADRasterView1.Raster;
			if (lr.BitmapListIndex < (lr.BitmapListCount - 1))
			{
				if (this.annDrawn)
					this.SaveAnnotations(lr.BitmapListIndex);
				this.axLEADRasterView1.AutoRepaint = false;
				// BitmapListIndex is a 16-bit value, so the int result is narrowed to Int16.
				lr.BitmapListIndex = (System.Int16)(lr.BitmapListIndex +1);
				this.axLEADRasterView1.AutoRepaint = true;
				this.axLEADRasterView1.ForceRepaint();
				LoadAnnotations(lr.BitmapListIndex);
				this.CustomizeAnnProperties();
			}
		}
		/// <summary>
		/// Uses the same guard as ShowNextPage, so nothing happens when the last page is already
		/// shown. Unlike ShowNextPage, it loads the target page's annotations before repainting is
		/// turned back on.
		/// </summary>
		public void ShowLastPage()
		{
			LTRASTERLib.LEADRaster lr = this.axLEADRasterView1.Raster;
			if (lr.BitmapListIndex < (lr.BitmapListCount -1))
			{
				if (this.annDrawn)
					this.SaveAnnotations(lr.BitmapListIndex);
				this.axLEADRasterView1.AutoRepaint = false;
				lr.BitmapListIndex = (System.Int16)(lr.BitmapListCount -1);
				this.LoadAnnotations(lr.BitmapListIndex);
				this.axLEADRasterView1.AutoRepaint = true;
				this.axLEADRasterView1.ForceRepaint();
				this.CustomizeAnnProperties();
			}
		}
		/// <summary>
		/// Does nothing on the first page. Otherwise it follows the same store, move, repaint and
		/// load order as ShowNextPage, moving one page back.
		/// </summary>
		public void ShowPrevPage()
		{
			LTRASTERLib.LEADRaster lr = this.axLEADRasterView1.Raster;
			if (lr.BitmapListIndex > 0)
			{
				if (this.annDrawn)
					this.SaveAnnotations(lr.BitmapListIndex);
				this.axLEADRasterView1.AutoRepaint = false;
				lr.BitmapListIndex = (System.Int16)(lr.BitmapListIndex -1);
				this.axLEADRasterView1.AutoRepaint = true;
				this.axLEADRasterView1.ForceRepaint();
				LoadAnnotations(lr.BitmapListIndex);
				this.CustomizeAnnProperties();
			}
		}
		/// <summary>
		/// Does nothing on the first page. Like ShowLastPage, it loads the target page's
		/// annotations before the repaint.
		/// </summary>
		public void ShowFirstPage()
		{
			LTRASTERLib.LEADRaster lr = this.axLEADRasterView1.Raster;
			if (lr.BitmapListIndex > 0)
			{
				if (this.annDrawn)
					this.SaveAnnotations(lr.BitmapListIndex);
				this.axLEADRasterView1.AutoRepaint = false;
				lr.BitmapListIndex = 0;
				LoadAnnotations(lr.BitmapListIndex);
				this.axLEADRasterView1.AutoRepaint = true;
				this.axLEADRasterView1.ForceRepaint();
				this.CustomizeAnnProperties();
			}
		}
		/// <summary>
		/// After each object is drawn, the tool switches back to the pointer. Both flags are set,
		/// so the next page change stores this page's annotations and the document counts as
		/// modified.
		/// </summary>
		private void OnAnnDrawn(int hAnnObject)
		{
			this.theAnn.AnnTool = LTANNLib.AnnToolConstants.ANNTOOL_POINTER;
			this.annDrawn = true;
			this.docModified = true;
		}
		/// <summary>
		/// The tool arrives as a short and is cast straight to the annotation tool enumeration.
		/// </summary>
		private void OnAnnToolChecked( short tool)
		{
			this.theAnn.AnnTool = (LTANNLib.AnnToolConstants) tool;
		}
		/// <summary>
		/// Centers the navigation control horizontally below the header and the view. With a view
		/// 500 wide and the control 256 wide, x is 250 - 128 = 122.
		/// </summary>
		private void PlaceMultiPageCtl()
		{
			int x = 0;
			int y = 0;
			y = this.axLEADRasterView1.Height + _OpenDocHeader.Height;
			x = this.axLEADRasterView1.Width/2 - this._PageNavigationControl.Width/2;
			this._PageNavigationControl.Location = new Point (x, y);
		}
		#endregion

		/// <summary>
		/// Copies the sender's size onto this control. The view's height is the parent form's
		/// height minus the header height minus 182. For example, a 600 form with a 28 header gives
		/// 390. ParentForm must be set once the view exists. The paint size mode is read before the
		/// header zoom is updated and written back afterwards.
		/// </summary>
		private void OpenDocView_Resize(object sender, EventArgs e)
		{
			Control ctrl = (Control)sender;
			this.Height = ctrl.Height;
			this.Width = ctrl.Width;
			if (this.axLEADRasterView1 != null)
			{
				this.axLEADRasterView1.Size = new Size(this.Width, this.ParentForm.Height - this._OpenDocHeader.Height - 182);
				LTRASTERVIEWLib.PaintSizeModeConstants psm = this.axLEADRasterView1.PaintSizeMode;
				this._OpenDocHeader._ZoomControl.CurrentZoomFactor = this.axLEADRasterView1.PaintZoomFactor/100;
				this.axLEADRasterView1.PaintSizeMode = psm;
			}
		}

		/// <summary>
		/// Maps the four navigation requests to the page methods. Any other request value is
		/// ignored.
		/// </summary>
		public void _PageNavigationControl_NavigationRequested(object sender, IXVEVO.CUE.Utilities.Events.NavigationRequestedEventArgs args)
		{
			switch(args.NavigationRequest)
			{
				case IXVEVO.CUE.Utilities.Events.NavigationRequest.First:
					this.ShowFirstPage();
					break;
				case IXVEVO.CUE.Utilities.Events.NavigationRequest.Previous:
					this.ShowPrevPage();
					break;
				case IXVEVO.CUE.Utilities.Events.NavigationRequest.Next:
					this.ShowNextPage();
					break;
				case IXVEVO.CUE.Utilities.Events.NavigationRequest.Last:
					this.ShowLastPage();
					break;
			}
		}

      #region .  Member Properties .
		/// <summary>
		/// Reads and writes the annotation object's current tool directly.
		/// </summary>
		public LTANNLib.AnnToolConstants AnnotateTool
		{
         get
         {
            return this.theAnn.AnnTool;
         }
         set
         {
            this.theAnn.AnnTool = value;
         }
		}
      #endregion
		/// <summary>
		/// Sets localized text for the annotation library's built-in menu and dialog entries, which
		/// are chosen by numeric id. The ids given an empty string get no text. Ids 16 and 51 are
		/// set twice, and the later assignments, further down, are the ones that stay.
		/// </summary>
		private void CustomizeAnnMenu()
		{
			this.theAnn.AnnSetAutoText(16, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.HilightMenuProp));
			this.theAnn.AnnSetAutoText(51, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.HilightBackColor));
			this.theAnn.AnnSetAutoText(46, "");
			this.theAnn.AnnSetAutoText(44, "");
			this.theAnn.AnnSetAutoText(45, "");
			this.theAnn.AnnSetAutoText(47, "");
			this.theAnn.AnnSetAutoText(58, "");
			this.theAnn.AnnSetAutoText(12, "");
			this.theAnn.AnnSetAutoText(54, "");
			this.theAnn.AnnSetAutoText(13, "");
            this.theAnn.AnnSetAutoText(65, "");
            this.theAnn.AnnSetAutoText(28, "");
            this.theAnn.AnnSetAutoText(33, "");

            this.theAnn.AnnSetAutoText(52, "");
            this.theAnn.AnnSetAutoText(17, "");
            this.theAnn.AnnSetAutoText(29, "");
            this.theAnn.AnnSetAutoText(30, "");
            this.theAnn.AnnSetAutoText(32, "");
            this.theAnn.AnnSetAutoText(50, "");
            this.theAnn.AnnSetAutoText(23, "");

            this.theAnn.AnnSetAutoText(53, "");
            this.theAnn.AnnSetAutoText(27, "");
            this.theAnn.AnnSetAutoText(31, "");
            this.theAnn.AnnSetAutoText(43, "");
            this.theAnn.AnnSetAutoText(62, "");

			this.theAnn.AnnSetAutoText(122, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillAlternate));
			this.theAnn.AnnSetAutoText(104, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillCaption));
			this.theAnn.AnnSetAutoText(105, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillMode));
			this.theAnn.AnnSetAutoText(106, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillPatterns));
			this.theAnn.AnnSetAutoText(107, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillPolygon));
			this.theAnn.AnnSetAutoText(108, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillOK));
			this.theAnn.AnnSetAutoText(109, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillCancel));
			this.theAnn.AnnSetAutoText(111, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillTransparent));
			this.theAnn.AnnSetAutoText(112, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillTranslucent));
			this.theAnn.AnnSetAutoText(113, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillOpaque));
			this.theAnn.AnnSetAutoText(114, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillSolid));
			this.theAnn.AnnSetAutoText(115, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillBackDiag));
			this.theAnn.AnnSetAutoText(116, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillCross));
			this.theAnn.AnnSetAutoText(117, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillDiagCross));
			this.theAnn.AnnSetAutoText(118, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillForDiag));
			this.theAnn.AnnSetAutoText(119, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillHorz));
			this.theAnn.AnnSetAutoText(120, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillVert));
			this.theAnn.AnnSetAutoText(121, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrFillWinding));
			this.theAnn.AnnSetAutoText(110, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameApply));

			this.theAnn.AnnSetAutoText(92 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineCaption));
			this.theAnn.AnnSetAutoText(93 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineWidth));
			this.theAnn.AnnSetAutoText(94 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineStyle));
			this.theAnn.AnnSetAutoText(95 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineOK));
			this.theAnn.AnnSetAutoText(96 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineCancel));
			this.theAnn.AnnSetAutoText(98 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineSolid));
			this.theAnn.AnnSetAutoText(99 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineDash));
			this.theAnn.AnnSetAutoText(100 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineDot));
			this.theAnn.AnnSetAutoText(101 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineDashDot));
			this.theAnn.AnnSetAutoText(102 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineDashDot2));
			this.theAnn.AnnSetAutoText(103 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrLineNull));
			this.theAnn.AnnSetAutoText(97 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameApply));

			this.theAnn.AnnSetAutoText(0, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuUndo));
			this.theAnn.AnnSetAutoText(1, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuCut));
			this.theAnn.AnnSetAutoText(2, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuCopy));
			this.theAnn.AnnSetAutoText(3, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuPaste));
			this.theAnn.AnnSetAutoText(4, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuDel));
			this.theAnn.AnnSetAutoText(5, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuSelectAll));
			this.theAnn.AnnSetAutoText(6, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuBringToFront));
			this.theAnn.AnnSetAutoText(7, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuSendToBack));
			this.theAnn.AnnSetAutoText(8, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuDefProperties));
			this.theAnn.AnnSetAutoText(9, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuSelProperties));
			this.theAnn.AnnSetAutoText(11, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuPointerProperties));
			this.theAnn.AnnSetAutoText(14, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuEllipseProperties));
			this.theAnn.AnnSetAutoText(15, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuFreehandProperties));
			this.theAnn.AnnSetAutoText(16, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuHighlightProperties));
			this.theAnn.AnnSetAutoText(18, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuLineProperties));
			this.theAnn.AnnSetAutoText(19, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuNoteProperties));
			this.theAnn.AnnSetAutoText(20, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuPolygonProperties));
			this.theAnn.AnnSetAutoText(21, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuPolylineProperties));
			this.theAnn.AnnSetAutoText(22, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuRectangleProperties));
			this.theAnn.AnnSetAutoText(24, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuStampProperties));
			this.theAnn.AnnSetAutoText(25, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuTextProperties));
			this.theAnn.AnnSetAutoText(34, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuLine));
			this.theAnn.AnnSetAutoText(35, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuFill));
			this.theAnn.AnnSetAutoText(36, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuForeColor));
			this.theAnn.AnnSetAutoText(37, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuBackColor));
			this.theAnn.AnnSetAutoText(38, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuFont));
			this.theAnn.AnnSetAutoText(39, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuBitmap));
			this.theAnn.AnnSetAutoText(40, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuText));
			this.theAnn.AnnSetAutoText(41, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuFile));
			this.theAnn.AnnSetAutoText(42, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuROP));		
			this.theAnn.AnnSetAutoText(49, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuNoteBack));				
			this.theAnn.AnnSetAutoText(51, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuHiBack));
			this.theAnn.AnnSetAutoText(55, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuGroup));	
			this.theAnn.AnnSetAutoText(56, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuUngroup));		
			this.theAnn.AnnSetAutoText(57, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuNodes));	
			this.theAnn.AnnSetAutoText(59, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuName));			
			this.theAnn.AnnSetAutoText(60, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuMetafile));
			
			this.theAnn.AnnSetAutoText(63, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuDelNode));
			this.theAnn.AnnSetAutoText(64, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrMenuAddNode));

			this.theAnn.AnnSetAutoText(193, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameCaption));
			this.theAnn.AnnSetAutoText(194, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameShow));
			this.theAnn.AnnSetAutoText(195, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameOffset));
			this.theAnn.AnnSetAutoText(196, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameOffsetX));
			this.theAnn.AnnSetAutoText(197, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameOffsetY));
			this.theAnn.AnnSetAutoText(198, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameRestrict));
			this.theAnn.AnnSetAutoText(199, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameOK));
			this.theAnn.AnnSetAutoText(200, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameCancel));
			this.theAnn.AnnSetAutoText(201, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameApply));

			this.theAnn.AnnSetAutoText(176, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNodesCaption));
			this.theAnn.AnnSetAutoText(177, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNodesDisplay));
			this.theAnn.AnnSetAutoText(178, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNodesGap));
			this.theAnn.AnnSetAutoText(179, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNodesOK));
			this.theAnn.AnnSetAutoText(180, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNodesCancel));
			this.theAnn.AnnSetAutoText(181, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNodesApply));


			this.theAnn.AnnSetAutoText(140, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrRopCaption));
			this.theAnn.AnnSetAutoText(141, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrRopText));
			this.theAnn.AnnSetAutoText(142, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrRopOK));
			this.theAnn.AnnSetAutoText(143, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrRopCancel));
			this.theAnn.AnnSetAutoText(145, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrRopCopy));
			this.theAnn.AnnSetAutoText(146, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrRopAnd));
			this.theAnn.AnnSetAutoText(147, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrRopXOR));
			this.theAnn.AnnSetAutoText(144, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameApply));
			
			this.theAnn.AnnSetAutoText(129, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrStampCaption));
			// This entry uses a fixed filter string instead of a resource string.
			this.theAnn.AnnSetAutoText(130, "JPG(*.jpg)|*.jpg");

			this.theAnn.AnnSetAutoText(218, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrStampMetaCaption));
			this.theAnn.AnnSetAutoText(219, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrStampMetaFilter));

			this.theAnn.AnnSetAutoText(123, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrTextCaption));
			this.theAnn.AnnSetAutoText(124, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrTextOK));
			this.theAnn.AnnSetAutoText(125, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrTextCancel));
			this.theAnn.AnnSetAutoText(126, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTAnnStrNameApply));

			this.theAnn.AnnSetAutoText(298 , this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTFontName));
		}

		/// <summary>
		/// Applies the resource font name to the annotation automation object. The font size is 20
		/// scaled by the bitmap's horizontal resolution over 100, so a 300 dpi page gets 60 and a
		/// 96 dpi page gets 19.2. theBitmap must be loaded before this is called.
		/// </summary>
		private void CustomizeAnnProperties()
		{
			this.theAnn.AnnSetFontName(this.theAnn.AnnAutomation, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTFontName), false);
			this.theAnn.AnnSetFontSize(this.theAnn.AnnAutomation, 20.0f * this.theBitmap.HorizontalResolution/100, false);
		}

		/// <summary>
		/// Each time the annotation menu opens, the font name text is set again and the dialog font
		/// size is applied. The LTFontSize resource is parsed as a base-10 integer and narrowed to
		/// short, so a non-numeric value throws FormatException.
		/// </summary>
		private void theAnn_AnnMenu(int hMenu)
		{
			short nValue = 0;

			theAnn.AnnSetAutoText(298, this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTFontName));
			nValue = (short) Convert.ToInt32(this._MyDocsRes.StringResourceManager.GetString(IXVEVO.CUE.Gallery.MyDocsTab.MyDocsResources.Resources.LTFontSize), 10);
            theAnn.AnnAutoDialogFontSize = nValue;
		}

		/// <summary>
		/// Passes this page's handle and size by reference with overwrite mode, so the library can
		/// fill them or replace them. From then on, the save loops and LoadAnnotations treat a
		/// nonzero handle as stored annotations for the page.
		/// </summary>
		private void SaveAnnotations(int pageNumber)
		{
			this.theAnn.AnnSaveMemory (ref AnnMemoryHandle[pageNumber], LTANNLib.AnnFMTConstants.ANNFMT_NATIVE, false, ref annMemorySize[pageNumber], LTRASTERIOLib.SaveModifyConstants.SAVE_OVERWRITE, 1);
		}

		/// <summary>
		/// Pages whose handle is still 0 are skipped, so nothing is loaded for a page that was
		/// never stored.
		/// </summary>
		private void LoadAnnotations(int pageNumber)
		{
			if (AnnMemoryHandle[pageNumber] != 0)
			{
				this.theAnn.AnnLoadMemory (AnnMemoryHandle[pageNumber], annMemorySize[pageNumber], 1);
			}
		}

		/// <summary>
		/// Any change to an annotation sets only docModified. annDrawn keeps its current value.
		/// </summary>
		private void theAnn_AnnChange(int hAnnObject)
		{
			this.docModified = true;
		}
	}
}
