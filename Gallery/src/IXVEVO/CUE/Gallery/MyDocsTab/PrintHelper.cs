/*
 * Prints images with System.Drawing.Printing. The source is either one LEAD bitmap handed to the
 * constructor or each file in a list, loaded through LEAD codecs. Print walks the list and calls
 * PrintDoc for each file. PrintDoc loads the file into curBitmap via LoadImage, resets curPage,
 * and runs a PrintDocument whose PrintPage handler draws one bitmap frame per sheet. Because
 * curBitmap, lcodecs and curPage are shared by these steps, one file is printed at a time. Set
 * PrinterName before Print; if it is left null, the default printer is used.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using LEAD.Drawing;
using LEAD.Drawing.Imaging;
using LEAD.Drawing.Imaging.Codecs;
using LEAD.Windows.Forms;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	public class PrintHelper
	{
		string printerName;
		StringCollection imageFiles = null;
		string curFile = null;
		/// <summary>
		/// Image being printed. LoadImage disposes the previous one before each load, and a failed
		/// or unsupported load leaves it null.
		/// </summary>
		LEAD.Drawing.Bitmap  curBitmap = null;
		System.Drawing.Image	pureImage = null;
		Codecs	lcodecs = null;
        /// <summary>
        /// One-based number of the next frame to print.
        /// </summary>
        int curPage = 0;

		public PrintHelper()
		{
		}

		public PrintHelper(StringCollection imageFiles)
		{
			this.imageFiles = imageFiles;
		}

		public PrintHelper(LEAD.Drawing.Bitmap theBitmap)
		{
			curBitmap = theBitmap;
		}

		public void Print()
		{
			// A helper made for a bitmap has no files: it prints that bitmap.
			if (imageFiles == null)
			{
				PrintDoc(null);
				return;
			}
			foreach(string filename in imageFiles)
			{
				PrintDoc(filename);
			}
		}

		/// <summary>
		/// Only .jpg, .tif and .pdf files load; any other extension leaves curBitmap null and the
		/// file is skipped without printing. A null file prints the bitmap already held.
		/// </summary>
		private void PrintDoc(string imageFile)
		{
			curFile = imageFile;
			if (curFile != null)
			{
				LoadImage(curFile);
			}
			// Each document starts at its first frame; without this reset, a later file would
			// begin where the earlier one stopped.
			curPage = 1;
				try
				{
					if (curBitmap != null)
					{
						PrintDocument doc = new PrintDocument();
						if(this.printerName != null)
						{
							doc.PrinterSettings.PrinterName = this.printerName;
						}

						doc.PrintPage += new PrintPageEventHandler(PrintHandler_PrintPage);
						doc.Print();
						
					} 

				}
				catch (Exception e)
				{
					MessageBox.Show("An error occurred while printing", e.ToString());
				}
			
		}

		private void LoadImage(string fileName)
		{
            if (curBitmap != null)
            {
                curBitmap.Dispose();
                curBitmap = null;
            }

            if (lcodecs != null)
            {
                lcodecs.Dispose();
                lcodecs = null;
            }

			// The extension is lower-cased invariantly, so ".TIF" matches, while ".jpeg", ".tiff"
			// or no extension falls through and loads nothing.
			switch (Path.GetExtension(fileName).ToLower(CultureInfo.InvariantCulture))
			{
				case ".jpg":
				case ".tif":
					try
					{
						lcodecs = new Codecs();
						lcodecs.GetInfo(fileName, 0, Codecs.GetInfoFlagsConstants.TotalPages);

						int totalPageCount = lcodecs.InfoTotalPages;

						curBitmap = new LEAD.Drawing.Bitmap();
						lcodecs.Load(curBitmap, fileName, PixelFormat.Format32bppArgb,1, -1);
					} 
					catch( Exception ex )
					{
						MessageBox.Show( ex.Message );
					}
					break;
				case ".pdf":
					try
					{
						lcodecs = new Codecs();
						lcodecs.GetInfo(fileName, 1, Codecs.GetInfoFlagsConstants.TotalPages);
						// The PDF is rasterized at the resolution that GetInfo reported, with
						// 24-bit display depth.
						lcodecs.PDFOptions.Resolution = lcodecs.InfoResolutionSize;
						lcodecs.PDFOptions.DisplayDepth = 24;
						lcodecs.PDFOptions.TextAlpha = 4;
						lcodecs.PDFOptions.GraphicsAlpha = 1;
						lcodecs.PDFOptions.UseLibFonts = true;
						// A locked feature only shows a message; the load is still tried, and a
						// failure lands in the catch below.
						if (LEAD.Support.IsLocked(LEAD.Support.FeatureConstants.PDFSupport) == true)
						{
							MessageBox.Show("PDF Support is locked");
						}

						curBitmap = new LEAD.Drawing.Bitmap();
						lcodecs.Load(curBitmap, fileName, PixelFormat.Format32bppArgb,1, -1);
					} 
					catch( Exception ex )
					{
						MessageBox.Show( ex.Message );
					}
					break;
			}
			                 
		}

		public string PrinterName
		{
			get {return printerName;}
			set{this.printerName = value;}
		}

		/// <summary>
		/// the handler for the PrintPage event.
		/// </summary>
		private void PrintHandler_PrintPage(object sender, PrintPageEventArgs ev)
		{
			// ActiveFrameIndex is zero-based, so page 1 draws frame 0.
			curBitmap.ActiveFrameIndex = curPage-1;
			pureImage = curBitmap.ToImage();
            // Each page is stretched over the paper (Mono's printer graphics has empty visible clip
            // bounds), so the aspect ratio is not kept.
            ev.Graphics.DrawImage((System.Drawing.Image)curBitmap.ToImage().Clone(), ev.PageBounds);
			// With 3 frames, pages 1 and 2 ask for more pages and page 3 ends the job.
			if (curPage == curBitmap.FrameCount)
			{
				ev.HasMorePages = false;
			}
			else
			{
				ev.HasMorePages = true;
			}
			curPage += 1;
		}

	}
}
