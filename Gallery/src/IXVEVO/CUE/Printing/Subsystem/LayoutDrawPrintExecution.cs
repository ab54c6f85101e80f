/*
 * Prints or previews a deserialized page layout through a System.Drawing PrintDocument, drawing
 * each page's lines, rectangles, text and images in ascending Z order. Setting XMLLayout parses
 * the layout and its page count, and setting PrintDocument configures the document. Print or
 * Preview then hooks the document's four print events, works out the first page index and the
 * number of pages to print, and hands control to the framework, which calls NonClientPrintPage
 * back once per page. The position is kept in _CurrentIndex, which indexes the layout pages
 * directly or, when CustomPages is set, indexes that array of 1-based page numbers. The FPU
 * exception control word is captured before the job, reapplied on each page and restored at the
 * end, while a finally block removes handlers, disposes cached images and resets the page state.
 * An optional progress window runs on its own UI thread, which signals once it is ready.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;

using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.InteropServices;
using IXVEVO.CUE.Utilities.InteropServices.CUE;
using IXVEVO.CUE.Utilities.LeadTools;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.IO.PathUtilities;
using System.Drawing.Drawing2D;


namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// LayoutDrawlPrintExecution - This is a helper class that uses the PageLayoutModel as an input to draw using System graphics objects to device.
	/// </summary>
	public class LayoutDrawPrintExecution : PrintExecutionBase
	{
		#region Delegates
		public delegate void PrintEventHandler (object sender, PrintEventArgs e);
		public delegate void PrintPageEventHandler (object sender, PrintPageEventArgs e);
		public delegate void QueryPageSettingsEventHandler (object sender, QueryPageSettingsEventArgs e);
		#endregion

		#region Fields
		/// <summary>
		/// Starts with every bit set; Print and Preview overwrite it with the control word read
		/// before the job, and each page callback writes it back.
		/// </summary>
		uint _ControlWord = 0xFFFFFFFF;
		/// <summary>
		/// Holds 1-based page numbers, or null to print every page in order. Entries greater than
		/// _Pages are skipped by the index helpers below.
		/// </summary>
		int[] _CustomPages = null;
		bool _EnablePngTranspanency = false;
		/// <summary>
		/// The index where the job starts: 0 without custom pages, otherwise the position in
		/// CustomPages of the first printable entry. Every state reset returns _CurrentIndex here.
		/// </summary>
		int _FirstValidIndex = 0;
		int _Pages = 0;
		/// <summary>
		/// The total passed to the progress window, counting only custom entries that fall within
		/// the layout.
		/// </summary>
		int _PagesToPrint = 0;
		PrintDocument _PrintDoc = null;
		PageLayoutModel.PrintLayout _PrintLayoutData = null;
		string _PrintLayoutDataString = "";
		ProgressUI _ProgressBar = null;
		Thread _ProgressBarThread = null;
		/// <summary>
		/// Set by the progress thread when its form has loaded; Print blocks on it before starting
		/// the job.
		/// </summary>
		AutoResetEvent _ProgressReadyEvent = new AutoResetEvent( false );
		bool _ShowProgress = false;
		/// <summary>
		/// Keeps the four handlers from being added twice and ensures they are only removed if they
		/// were added.
		/// </summary>
		bool _SystemEventHandlersSet = false;

		//Printer state variables
		bool _NewPrintJob = true;
		/// <summary>
		/// Without custom pages this is the layout page index; with them it is a position in
		/// CustomPages, and CurrentPage converts it to a page index.
		/// </summary>
		int _CurrentIndex = 0;

		/// <summary>
		/// Static, so the flag is shared by every instance in the process.
		/// </summary>
		static bool _IsPrintPreview = false;
		#endregion


		#region Public Fields
		/// <summary>
		/// Resets the job state and unlocks five LEAD features before any image is loaded.
		/// </summary>
		public LayoutDrawPrintExecution ()
		{
			Trace.WriteLineIf( PrintCoreTracing.GetTrace().Enter,
			                   "LayoutDrawPrintExecution object created - Default constructor" );

			_PrintDoc = null;
			_Pages = 0;
			_NewPrintJob = true;

			//Needed for image caching which also caches TIFs
			LEAD.Support.Unlock( LEAD.Support.FeatureConstants.Document,
			                     LTFeatureKeys.Document );
			LEAD.Support.Unlock( LEAD.Support.FeatureConstants.GifLZW,
			                     LTFeatureKeys.GifLZW );
			LEAD.Support.Unlock( LEAD.Support.FeatureConstants.TifLZW,
			                     LTFeatureKeys.TifLZW );
			LEAD.Support.Unlock( LEAD.Support.FeatureConstants.FpxExtensions,
			                     LTFeatureKeys.FpxExtensions );
			LEAD.Support.Unlock( LEAD.Support.FeatureConstants.Pdf,
			                     LTFeatureKeys.Pdf );
		}

		public override int[] CustomPages
		{
			set
			{
				_CustomPages = value;
			}
			get
			{
				return _CustomPages;
			}
		}

		public override bool EnablePngTranspanency
		{
			set
			{
				_EnablePngTranspanency = value;
			}
			get
			{
				return _EnablePngTranspanency;
			}
		}

		/// <summary>
		/// The getter returns the text that was last parsed successfully.
		/// </summary>
		public override string XMLLayout
		{
			get
			{
				return _PrintLayoutDataString;
			}
			set
			{
				// If parsing fails, the layout and string are cleared and an ArgumentException
				// carrying the rejected text and the inner exception is thrown.
				StringReader reader = null;
				try
				{
					_PrintLayoutData = PageLayoutModel.PrintLayout.DeSerialize( value );
					_Pages = _PrintLayoutData.Pages.Count;
					_PrintLayoutDataString = value;
				}
				catch ( Exception ex )
				{
					_PrintLayoutData = null;
					_PrintLayoutDataString = "";
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
					                   "Bad PageLayoutData model given to Property" );
					throw new System.ArgumentException( "Bad data: " + value + "\nCaught exception:" + ex.ToString() );
				}
				finally
				{
					if ( reader != null )
					{
						reader.Close();
					}
				}
			}
		}
		public override PrintDocument PrintDocument
		{
		
			get
			{
				return _PrintDoc;
			}
			set
			{
				// The control word read before the document is configured is written back
				// afterwards whatever happens, so the caller's FPU settings are unchanged by these
				// setup calls.
				uint cw = CRTWrapper.GetFPUExceptionControlWord();
				try
				{
					// A null value is only traced, and the previous document stays in place.
					if ( value == null )
					{
						Trace.WriteLineIf( PrintCoreTracing.GetTrace().Warning,
						                   "LayoutDrawPrintExecution.PrintDocument - Set called with null value" );
					}
					else
					{
						_PrintDoc = value;
						// StandardPrintController prints without the framework's status dialog;
						// the optional progress window takes that role.
						_PrintDoc.PrintController = new StandardPrintController ();
						// With OriginAtMargins on and all margins zero, the graphics origin is the
						// page corner, so layout coordinates map straight onto the paper.
						_PrintDoc.OriginAtMargins = true;
						_PrintDoc.DefaultPageSettings.Margins = new Margins( 0, 0, 0, 0 );
					}
				}
				finally
				{
					CRTWrapper.SetFPUExceptionControlWord( cw );
				}
			}
		}

		/// <summary>
		/// SetupHandlersBeforePrint runs outside the try block, so a missing document or layout
		/// reaches the caller as a NullReferenceException. If no custom page is in range,
		/// InitializeCurrentIndex throws and Print returns quietly after tracing.
		/// </summary>
		public override void Print (bool doShowProgress)
		{
			SetupHandlersBeforePrint();
			ReInitPrinterStateVars();
			try
			{
				InitializeCurrentIndex();
				InitializePagesToPrint();
			}
			catch ( Exception ex )
			{
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
				                   "LayoutDrawPrintExecution - Exception encountered...exiting gracefully!\n\n" + ex.ToString() );
				return;
			}
			// This word is reapplied by NonClientPrintPage before each page and restored in the
			// finally block.
			ControlWord = CRTWrapper.GetFPUExceptionControlWord();

			Trace.WriteLineIf( PrintCoreTracing.GetTrace().Enter,
			                   "---------------------------\nPRINT EXECUTION\n--------------------------\nPrint called - showProgress: "
			                   + doShowProgress.ToString() );
			_ShowProgress = doShowProgress;
			// The foreground thread owns the progress form's message loop. The wait ensures
			// _ProgressBar exists before the first page asks it for progress.
			if ( doShowProgress )
			{
				//Start up status form thread.
				_ProgressBarThread = new System.Threading.Thread( new System.Threading.ThreadStart( ProgressUIThreadFunc ) );
				_ProgressBarThread.IsBackground = false;
				_ProgressBarThread.Name = "Print Progress Bar";
				_ProgressBarThread.Start();
				//WAIT until our progress bar is started.
				_ProgressReadyEvent.WaitOne();
			}

			unsafe
			{
				bool landscape = _PrintDoc.DefaultPageSettings.Landscape; // NonClientEndPrint takes it, the finally below gives it back
				try
				{
					try { Win32Print.ValidatePrinterProperties( PrintDocument ); } catch ( NotImplementedException ) { } // a runtime without DEVMODEs (Mono) prints the settings as they are
					IsPrintPreview = false;
					// This call is synchronous: it raises BeginPrint, one PrintPage per page, and
					// EndPrint before it returns.
					_PrintDoc.Print();
				}
				catch ( Exception ex )
				{
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
					                   "LayoutDrawPrintExecution - Some abnormal termination of print job...exiting gracefully!\n\n" + ex.ToString() );
				}
				catch
				{
					// The untyped catch also traps exceptions that do not derive from Exception.
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
					                   "LayoutDrawPrintExecution - Some abnormal termination of print job...exiting gracefully!\n\n" );					
				}
				finally
				{
					// The same cleanup runs after success, failure and cancel, so the next Print
					// or Preview starts with no handlers, no cached images and the index at its
					// start.
					_PrintDoc.DefaultPageSettings.Landscape = landscape;
					CRTWrapper.SetFPUExceptionControlWord( ControlWord );
					RemoveHandlersAfterPrint();
					ImageCache.DisposeImages();
					ReInitPrinterStateVars();
				}
			}
			
			// The window is only closed while its thread is still alive; the cancel path in
			// NonClientPrintPage may already have closed it.
			if ( doShowProgress && _ProgressBarThread.IsAlive  )
			{
				if ( _ProgressBar != null )
				{
					_ProgressBar.CloseMe();
				} else {
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Warning,
					                   "Warning: Tried to access progress bar but object was null" );
				}
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
				                   "Closing progress bar - Finished Printing." );
			}
			Trace.WriteLine( "PrintExecution - Finished Printing: " + DateTime.Now.ToString() );
		}

		/// <summary>
		/// Mirrors Print but never shows progress, since ReInitPrinterStateVars leaves
		/// _ShowProgress false. The modal preview dialog renders the pages through the same event
		/// handlers.
		/// </summary>
		public override void Preview ()
		{
			Trace.WriteLineIf( PrintCoreTracing.GetTrace().Enter,
			                   "---------------------------\nPRINT EXECUTION\n--------------------------\nPreview called" );
			SetupHandlersBeforePrint();
			ReInitPrinterStateVars();
			try
			{
				InitializeCurrentIndex();
				InitializePagesToPrint();
			}
			catch ( Exception ex )
			{
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
				                   "LayoutDrawPrintExecution - Exception encountered...exiting gracefully!\n\n" + ex.ToString() );
				return;
			}
			ControlWord = CRTWrapper.GetFPUExceptionControlWord();

			unsafe
			{
				bool landscape = _PrintDoc.DefaultPageSettings.Landscape;
				try
				{
					try { Win32Print.ValidatePrinterProperties( PrintDocument ); } catch ( NotImplementedException ) { } // a runtime without DEVMODEs (Mono) prints the settings as they are
					IsPrintPreview = true;
					PrintPreviewDialog ppd = new PrintPreviewDialog();
					ppd.Document = _PrintDoc;
					DialogResult dr = ppd.ShowDialog();
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
					                   "Preview Dialog Result: " + dr.ToString() );
				}
				catch ( Exception ex )
				{
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
					                   "LayoutDrawPrintExecution - Some abnormal termination of preview job...exiting gracefully!\n\n" + ex.ToString() );
				}
				finally
				{
					_PrintDoc.DefaultPageSettings.Landscape = landscape;
					CRTWrapper.SetFPUExceptionControlWord( ControlWord );
					RemoveHandlersAfterPrint();
					ImageCache.DisposeImages();
					ReInitPrinterStateVars();
				}
			}
		}
		
		void NonClientBeginPrint (object sender, PrintEventArgs e)
		{
			//Forewarn client about job.
			OnBeginPrint( this, e );
		}

		/// <summary>
		/// Called once per page. The page is chosen from _CurrentIndex, and HasMorePages tells the
		/// framework whether to call again.
		/// </summary>
		void NonClientPrintPage (object sender, PrintPageEventArgs ev)
		{
			CRTWrapper.SetFPUExceptionControlWord( ControlWord );
			try
			{
				// An empty layout cancels the job at once and puts the state back at the start.
				if ( _Pages <= 0 )
				{
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
					                   "No pages to print. Stopping here" );
					ev.HasMorePages = false;
					ev.Cancel = true;

					_NewPrintJob = true;
					_CurrentIndex = _FirstValidIndex;
					return;
				}

				// The job is cancelled either by the framework flag or by the progress window,
				// which reports a cancel-button press through its out parameter.
				bool bCancel = ev.Cancel;
				//if we've been asked to show the progress bar
				// or if the printer has been cancelled
				if ( _ShowProgress || bCancel )
				{
					bool bWasCancelled = false;
					if ( !bCancel )
					{
						if ( _ProgressBar != null )
						{
							_ProgressBar.ShowProgress( _PagesToPrint, _CurrentIndex + 1, out bWasCancelled );
						} else {
							Trace.WriteLineIf( PrintCoreTracing.GetTrace().Warning,
							                   "Warning: Tried to access progress bar but object was null" );
						}
					}
					else
					{
						bWasCancelled = true;
					}

					if ( bWasCancelled )
					{
						Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
						                   "Progress Bar Cancel button hit detected in NonClientPrintPage()" );
						ev.HasMorePages = false;
						ev.Cancel = true;
						IsPrintPreview = false;
						_NewPrintJob = true;
						_CurrentIndex = _FirstValidIndex;

						OnEndPrint( this, new PrintEventArgs() );
						if ( _ProgressBar != null )
						{
							_ProgressBar.CloseMe();
						} else {
							Trace.WriteLineIf( PrintCoreTracing.GetTrace().Warning,
							                   "Warning: Tried to access progress bar but object was null" );
						}
						return;
					}
				}

				//if this is a new print job.
				if ( ( _NewPrintJob ) && ( _CurrentIndex != _FirstValidIndex ) )
				{
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Warning,
					                   "WARNING: Safety toggled, find out why PrintExecution was flagged for new print job but page counter was not reset." );
					_CurrentIndex = _FirstValidIndex;
				}

				//---
				// Should we draw the current page;
				//---
				if ( CurrentPage < PageCount )
				{
					PageLayoutModel.Page p = _PrintLayoutData.Pages[ CurrentPage ];
				
					//---
					// draw the stuff
					// Check first - in PNG mode the page is rendered to an image first,
					// otherwise the print document's graphics are used directly.
					//---
					try
					{
						// Errors while drawing are traced and swallowed, so the job moves on to
						// the next page, which may come out blank or partly drawn.
						if ( !_EnablePngTranspanency )
						{
							DrawPage( p.DrawingObjects, ev.Graphics );
						} else {
							//Otherwise we are in png mode:
							//Rasterizing directly onto a print document is slow, so render into an image first.
							//Note: 200% resolution for image is same as 100% print document resolution.
							//  thus, we're using 300% to oversample.

							int imgWidth = 3 * (int)p.MediaSizeWidth;
							int imgHeight = 3 * (int)p.MediaSizeHeight;
							string tempJPG = TempFileUtil.GetTempFile( "jpg" );
																				   
							using ( Bitmap img = new Bitmap( imgWidth, imgHeight, PixelFormat.Format32bppArgb ) )
							{
								img.SetResolution( 300.0f, 300.0f );
								using ( Graphics gfx = Graphics.FromImage( img ) )
								{
									gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
									gfx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
									gfx.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
									gfx.SmoothingMode = ev.Graphics.SmoothingMode;
									gfx.PageUnit = GraphicsUnit.Inch;
									// These units apply to the background fill; DrawPage then sets
									// its own point-based transform of the same scale.
									gfx.PageScale = 0.01f;

									//plant a white background to stop us from seeing through the image.
									gfx.FillRectangle( Brushes.White, 0f, 0f, (float)p.MediaSizeWidth, (float)p.MediaSizeHeight );
									DrawPage( p.DrawingObjects, gfx );

									ImageCodecInfo jpgCodec = GetImageCodecInfo( "image/jpeg" );
									if ( jpgCodec == null )
									{
										throw new Exception( "Failed to get image codec info in save to stream" );
									}

									EncoderParameters encParams;
									Encoder e = Encoder.Quality;
									// A quality of 100 asks the JPEG encoder for its least lossy
									// setting.
									EncoderParameter ep = new EncoderParameter( e, 100L );
									encParams = new EncoderParameters( 1 );
									encParams.Param[0] = ep;
							
									// JPEG keeps no alpha channel, so any transparent area shows
									// the white fill underneath.
									img.Save( tempJPG, jpgCodec, encParams );
							
									using ( Image i = Image.FromFile( tempJPG ) )
									{
										// DrawImage with only a position sizes the image by its
										// stored resolution, so the 300-dpi file covers the page
										// at its true size.
										ev.Graphics.DrawImage( i, 0, 0 );
									}		//end using i
								}			//end using gfx
							}				//end using img

							if ( File.Exists( tempJPG ) )
							{
								File.Delete( tempJPG );
							}
						}
					} catch ( Exception ex)
					{
						string addData = "CurrentIndex: " + _CurrentIndex + "\nCurrentPage: " + (CurrentPage + 1) +
							"\nTotal Pages: " + _PrintLayoutData.Pages.Count + "\nShowProgress: " + _ShowProgress.ToString();
						Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
						                   "PrintExecution - Print State Data:\n" + addData + "\nException on print: " + ex.ToString() ); 
					}
				}

				//---
				// Are we at the end?
				//---
				int nextValidIndex = 0;
				// Advances to the next printable index, or gets -1 when the page just drawn was
				// the last.
				nextValidIndex = GetNextValidIndex();
				if ( nextValidIndex < 0  )
				{
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
					               "We have just printed the last page. Stop now and reset print job state" );
					ev.HasMorePages = false;
					_NewPrintJob = true;
					_CurrentIndex = _FirstValidIndex;
					IsPrintPreview = false;
				}
				else
				{
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
					               "More pages,keep on printing" );
					_CurrentIndex = nextValidIndex;
					ev.HasMorePages = true;
					_NewPrintJob = false;
				}

				// Raised after every page, including the last one.
				OnPagePrinted( this, new PrintEventArgs() );

			} catch ( Exception ex )
			{
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
				                   "Print Execution -- Bad stuff, something caused an exception: " + ex.ToString() );
			} catch
			{
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
				                   "Print Execution - Some ungodliness crashed this thing" );
			}
		}

		/// <summary>
		/// The framework raises this once after the final page.
		/// </summary>
		void NonClientEndPrint (object sender, PrintEventArgs e)
		{
			//Finish job - resets print page state vars, remove event handlers.
			OnEndPrint( this, e );
			// The pages are drawn on paper of the settings' orientation; Mono then asks CUPS, from these settings, to turn
			// them to it once more, and CUPS turned every landscape page after the first. Print and Preview give it back.
			_PrintDoc.DefaultPageSettings.Landscape = false;
		}

		/// <summary>
		/// Runs before each page so that every page gets its own orientation. Any exception, such
		/// as a page index out of range, is swallowed and the page keeps its current settings.
		/// </summary>
		void NonClientQueryPageSettings (object sender, QueryPageSettingsEventArgs e)
		{
			try
			{
				// A Document orientation leaves the settings as they are.
				switch ( _PrintLayoutData.Pages[ CurrentPage ].Orientation )
				{
					case PageLayoutModel.PageOrientation.Landscape:
						e.PageSettings.Landscape = true;
						break;
					case PageLayoutModel.PageOrientation.Portrait:
						e.PageSettings.Landscape = false;
						break;
					case PageLayoutModel.PageOrientation.Document:
						//We don't worry about either property - we print whatever comes out.
						break;
				}
			}
			catch
			{
			}
		}
		#endregion

		/// <summary>
		/// Searches the installed encoders linearly with an exact, culture-invariant,
		/// case-sensitive MIME comparison, and returns null when none matches.
		/// </summary>
		private static ImageCodecInfo GetImageCodecInfo( string mimeType )
		{
			ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
			int numCodecs = codecs.GetLength( 0 );
			if ( numCodecs > 0 )
			{
				for ( int i = 0; i < numCodecs; i++ )
				{
					if ( string.Compare( codecs[i].MimeType, mimeType,
					                     false, System.Globalization.CultureInfo.InvariantCulture ) == 0 )
					{
						return codecs[i];
					}
				}
			}
			return null;
		}

		#region Properties

		/// <summary>
		/// For example, with CustomPages {3, 5} and _CurrentIndex 1, the page index is 5 - 1 = 4.
		/// </summary>
		public int CurrentPage
		{
			get
			{
				if ( CustomPages == null )
				{
					return _CurrentIndex;
				}
				else
				{
					return CustomPages[_CurrentIndex] - 1;
				}
			}

			// With custom pages, the setter stores the 1-based number back into the array at the
			// current position.
			set
			{
				if ( CustomPages == null )
				{
					_CurrentIndex = value;
				}
				else
				{
					CustomPages[_CurrentIndex] = value + 1;
				}
			}
		}

		static public bool IsPrintPreview
		{
			get
			{
				return _IsPrintPreview;
			}
			set
			{
				_IsPrintPreview = value;
			}
		}

		public int PageCount
		{
			get
			{
				return _Pages;
			}
		}

		public uint ControlWord
		{
			get
			{
				return _ControlWord;
			}

			set
			{
				_ControlWord = value;
			}
		}
		#endregion

		#region Private Fields
		/// <summary>
		/// Runs on the progress thread. The form is created here so that it belongs to this
		/// thread's message loop.
		/// </summary>
		void ProgressUIThreadFunc ()
		{
			_ProgressBar = new ProgressUI();
			// Signal once the window is up: a progress call made before it would make the window on
			// the printing thread (under Mono two threads then drive the X connection at once).
			// Application.Run then blocks this thread in the form's message loop.
			_ProgressBar.Load += delegate { _ProgressReadyEvent.Set(); };
			Application.Run( _ProgressBar );
		}

		/// <summary>
		/// Draw the page on the canvas in a Z order pushing lowest value first.
		/// </summary>
		/// <param name="objects"></param>
		/// <param name="gfx"></param>
		private void DrawPage ( PageLayoutModel.DrawingObjectCollection objects,
		                        Graphics gfx )
		{
			Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
			                   "System wants me to print Page: " + (CurrentPage+1) );
			gfx.PageUnit = GraphicsUnit.Point;
			gfx.ResetTransform(); // Mono hands every page the same Graphics, still scaled for the page before
			gfx.ScaleTransform( 0.72f, 0.72f ); // = Inch at PageScale 0.01; libgdiplus (Mono) ignores PageScale and draws images and text in points
			bool bCancel;

			if ( _ShowProgress )
			{
				if ( _ProgressBar != null )
				{
					_ProgressBar.ShowProgress( _PagesToPrint, _CurrentIndex+1, out bCancel );
				} else {
					Trace.WriteLineIf( PrintCoreTracing.GetTrace().Warning,
					                   "Warning: Tried to access progress bar but object was null" );
				}
			}

			if ( objects.Count == 0 )
			{
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
				                   "No objects found to draw, returning" );
				return;
			}

			// Each pass scans the objects not yet drawn for the smallest ZOrder. Because ties use
			// <=, the later object in the collection wins. For example, Z values {2, 1, 1} are
			// drawn in the order index 2, then 1, then 0.
			int[] drawn = new int[objects.Count];
			int i = 0;
			for ( i = 0; i < drawn.Length; i++ )
			{
				drawn[i] = 0;
			}
			int countdown = objects.Count;
			int smallest_Z = 0;
			int smallest_Z_index = 0;

			while ( countdown != 0 )
			{
				bool ready = true;
				for ( i = 0; i < objects.Count; i++ )
				{
					if ( drawn[i] == 0 )
					{
						if ( ready )
						{
							smallest_Z = objects[i].ZOrder;
							smallest_Z_index = i;
							ready = false;
						}
						if ( objects[i].ZOrder <= smallest_Z )
						{
							smallest_Z = objects[i].ZOrder;
							smallest_Z_index = i;
						}
					}
				}			//end for

				// Marking the object before drawing it guarantees the loop ends after exactly
				// Count passes.
				drawn[smallest_Z_index] = 1;
				countdown--;

				// Objects of any other type still use up a pass but draw nothing.
				switch ( objects[smallest_Z_index].ObjectType )
				{
					case PageLayoutModel.DrawingObjectDataType.Line:
						GraphicsDraw.DrawLine( objects[smallest_Z_index] as PageLayoutModel.Line, gfx );
						break;
					case PageLayoutModel.DrawingObjectDataType.Rectangle:
						GraphicsDraw.DrawRect( objects[smallest_Z_index] as PageLayoutModel.Rectangle, gfx );
						break;
					case PageLayoutModel.DrawingObjectDataType.Text:
						GraphicsDraw.DrawText( objects[smallest_Z_index] as PageLayoutModel.Text, gfx );
						break;
					case PageLayoutModel.DrawingObjectDataType.Image:
						GraphicsDraw.DrawImage( objects[smallest_Z_index] as PageLayoutModel.Image, gfx );
						break;
				}		//end switch
			}			//end while
		}				//end def

		/// <summary>
		/// Both the document and a parsed layout are required before any print event can be hooked.
		/// </summary>
		private bool OkayToPrint ()
		{
			if ( ( _PrintDoc == null ) || 
			     ( _PrintLayoutData == null ) )
			{
				return false;
			}
			return true;
		}

		private void SetupHandlersBeforePrint ()
		{
			Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
			                   "Setting up Event\tHandlers before\tprinting" );
			if ( !OkayToPrint() )
			{
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Exception,
				                   "PageLayout data\tmodel null or print\tDocument null");
				throw new NullReferenceException ( "Pagelayout data model\tor print document properties not set" );
			}
			Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
			                   "We're okay to print" );

			// Subscription is done between a read and a write-back of the FPU control word, like
			// the document setter.
			if ( !_SystemEventHandlersSet )
			{
				uint cw = CRTWrapper.GetFPUExceptionControlWord();
				try
				{
					_PrintDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler( NonClientBeginPrint );
					_PrintDoc.EndPrint += new System.Drawing.Printing.PrintEventHandler ( NonClientEndPrint );
					_PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler ( NonClientPrintPage );
					_PrintDoc.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler ( NonClientQueryPageSettings );
				}
				finally
				{
					CRTWrapper.SetFPUExceptionControlWord( cw );
				}
				_SystemEventHandlersSet = true;
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
				                   "Registered for System Printing events - PageLayoutDataModel Mode" );
			}
		}

		private void RemoveHandlersAfterPrint ()
		{
			Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
			                   "Removing\tEvent Handlers after printing" );
			if ( _SystemEventHandlersSet ) 
			{
				uint cw = CRTWrapper.GetFPUExceptionControlWord();
				try
				{
					// Removal uses new delegate instances; this works because delegates compare
					// equal when their target and method match.
					_PrintDoc.BeginPrint -= new System.Drawing.Printing.PrintEventHandler( NonClientBeginPrint );
					_PrintDoc.EndPrint -= new System.Drawing.Printing.PrintEventHandler ( NonClientEndPrint );
					_PrintDoc.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler ( NonClientPrintPage );
					_PrintDoc.QueryPageSettings -= new System.Drawing.Printing.QueryPageSettingsEventHandler ( NonClientQueryPageSettings );
				}
				finally
				{
					CRTWrapper.SetFPUExceptionControlWord( cw );
				}
				_SystemEventHandlersSet = false;
				Trace.WriteLineIf( PrintCoreTracing.GetTrace().Info,
				                   "Unregistered\tfor\tSystem Printing\tevents - PageLayoutDataModel Mode" );
			}
		}

		/// <summary>
		/// Does not touch _FirstValidIndex, so this must follow InitializeCurrentIndex for the
		/// reset to point at the right start.
		/// </summary>
		private void ReInitPrinterStateVars ()
		{
			_NewPrintJob = true;
			_ShowProgress = false;
			_CurrentIndex = _FirstValidIndex;
		}

		/// <summary>
		/// Example: with _Pages 4 and CustomPages {7, 2, 3}, entry 7 is out of range and entry 2 is
		/// not, so _CurrentIndex and _FirstValidIndex become 1. If no entry fits, both become -1
		/// and the method throws.
		/// </summary>
		private void InitializeCurrentIndex ()
		{
			int pageCount = _Pages;
			int index = 0;

			//if there are no custom pages, then return index = 0, 1st valid index is zero.
			if ( CustomPages == null )
			{
				_CurrentIndex = 0;
				_FirstValidIndex = _CurrentIndex;
				return;
			}

			//finds the first valid index.
			for ( int i=0; i<CustomPages.Length; i++ )
			{
				index = CustomPages[i] - 1;
				if ( index < pageCount )
				{
					_CurrentIndex = i;
					_FirstValidIndex = _CurrentIndex;
					return;
				}
			}

			//not found.
			_CurrentIndex = -1;
			_FirstValidIndex = _CurrentIndex;
			throw new Exception( "Valid Index NOT found!" );
		}

		/// <summary>
		/// Continuing the example above: from index 1, entry 3 at index 2 is in range, so 2 is
		/// returned; from index 2 nothing is left, so -1 is returned.
		/// </summary>
		private int GetNextValidIndex ()
		{
			int pageCount = _Pages;
			int nextIndex = 0;
			int index = 0;

			//if there are no custom pages, 
			//simply increment the index, for each page count.
			if ( CustomPages == null )
			{
				nextIndex = _CurrentIndex + 1;
				if ( nextIndex < pageCount )
				{
					return nextIndex;
				}
				//here when exceeded page count.
				return -1;
			}

			//custom pages being used.
			nextIndex = _CurrentIndex + 1;
			for ( int i = nextIndex; i < CustomPages.Length; i++ )
			{
				index = CustomPages[i] - 1;
				if ( index < pageCount )
				{
					return i;
				}
			}

			//we're at the end.
			return -1;
		}

		/// <summary>
		/// Counts the custom entries that are within the layout; {7, 2, 3} over 4 pages gives 2.
		/// </summary>
		private void InitializePagesToPrint ()
		{
			int pageCount = _Pages;
			if ( CustomPages == null )
			{
				_PagesToPrint = pageCount;
				return;
			}
			
			//custom pages
			int count = 0;
			for ( int i = 0; i < CustomPages.Length; i++ )
			{
				if ( CustomPages[i] <= pageCount )
				{
					count = count + 1;
				}
			}
			_PagesToPrint = count;
		}
		#endregion
	}
}
