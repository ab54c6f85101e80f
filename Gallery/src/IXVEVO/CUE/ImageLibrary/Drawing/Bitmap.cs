using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LEAD.Drawing.Imaging.Codecs;
using LEAD.Drawing.Imaging.ImageProcessing;

using IXVEVO.CUE.IO.PathUtilities;
using IXVEVO.CUE.Imaging;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.LeadTools;

namespace IXVEVO.CUE.ImageLibrary.Drawing
{
	/// <summary>
	/// LEAD Bitmap container and operations class. Combines the LEAD Bitmap
	/// class, the ManagedMetadata class, and LEADTools enhancements.
	/// </summary>
	public class Bitmap : IDisposable, ICloneable
	{
		/// <summary>Diagnostic debug output singleton</summary>
		private static HPDebug _HPDebug = HPDebug.GetInstance();

		/// <summary>An LT Drawing Bitmap</summary>
		private LEAD.Drawing.Bitmap _UnderlyingLeadBitmap = null;

		/// <summary>An LT metadata manager object</summary>
		private IMetadataManager _UnderlyingMetadataManager = null;

		/// <summary>LT SmartImageData metadata</summary>
		private SmartImageData _OriginalSmartImageData = null;

		/// <summary>LT SmartImageData metadata</summary>
		private SmartImageData _CurrentSmartImageData = null;

		/// <summary>Flag that indicates a lossy load to 24 bits per pixel</summary>
		private bool _WasImageDegradedTo24BPP = false;

		// Static constructor to initialize things once
		static Bitmap()
		{
			//Unlock some readonly features
			LEAD.Support.Unlock (LEAD.Support.FeatureConstants.Document, LTFeatureKeys.Document);
			// A static constructor runs once, before the first instance or static member is used,
			// so these features are unlocked before any codec call in this class.
			LEAD.Support.Unlock (LEAD.Support.FeatureConstants.GifLzw, LTFeatureKeys.GifLZW);
			LEAD.Support.Unlock (LEAD.Support.FeatureConstants.TifLzw, LTFeatureKeys.TifLZW);
			LEAD.Support.Unlock (LEAD.Support.FeatureConstants.FpxExtensions, LTFeatureKeys.FpxExtensions);
			LEAD.Support.Unlock (LEAD.Support.FeatureConstants.Pdf, LTFeatureKeys.Pdf);
			//Path fix to fix LEAD dependencies
			AppPathUtilities.AddAppPathToEnvironment ();
		}

		/// <summary>
		/// Create a bitmap container from a file
		/// </summary>
		/// <param name="longFileName">path of the image file to load from</param>
		/// <param name="metadataManager">metadata manager object to use in load; null paramater will cause default manager to load</param>
		/// <returns>the newly created Bitmap object</returns>
		public static Bitmap FromFilename(string longFileName, out IMetadataManager metadataManager)
		{
			string shortFileName = LegacyPaths.GetShortFilename(longFileName);
			MetadataManagerFactory mdmrFactory = new MetadataManagerFactory();
			try 
			{
				// A factory failure is swallowed. The out parameter is then null, and the
				// constructor creates and owns its own manager instead of sharing one.
				metadataManager = mdmrFactory.CreateInstance(shortFileName);
			}
			catch 
			{
				metadataManager = null;
			}
			// With a non-null manager the new Bitmap shares it and never disposes it. The caller
			// that receives it through the out parameter owns its disposal.
			return new Bitmap(shortFileName, metadataManager);
		}

		/// <summary>
		/// Calculates the related format using an image's extension
		/// </summary>
		/// <param name="fileName">The file name for extension inspection</param>
		/// <returns>He file format</returns>
		private LEAD.Drawing.Imaging.ImageFormat CalculateFormatFromFilename(string fileName)
		{
			// LEADTools saves TIFF files as black and white by default,
			// so we need to fix that by calling CalculateFormatFromFilename
			// instead to save as a color TIFF.
			LEAD.Drawing.Imaging.ImageFormat format = LEAD.Drawing.Imaging.ImageFormat.Jpeg;
			LEAD.Drawing.Imaging.PixelFormat imagePixelFormat = LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb;
			// With no bitmap loaded the pixel format is taken as 24bpp, so a TIFF name then maps
			// to plain Tif.
			if (_UnderlyingLeadBitmap != null) 
			{
				imagePixelFormat = _UnderlyingLeadBitmap.PixelFormat;
			}

			string extension = System.IO.Path.GetExtension (fileName);
			// A name with no extension keeps the Jpeg default, while an unrecognised extension
			// maps to Unknown below.
			if (extension.Length > 0) 
			{
				// Invariant upper-casing lets ".tif", ".Tif" and ".TIF" hit the same case
				// regardless of the current culture.
				switch(extension.ToUpper (CultureInfo.InvariantCulture))
				{
					case ".TIF":
					case ".TIFF":
						// Only 32bpp and 64bpp ARGB images get the LZW TIFF variant. Every other
						// depth, including the usual 24bpp load, gets plain Tif.
						if (imagePixelFormat == LEAD.Drawing.Imaging.PixelFormat.Format32bppArgb || imagePixelFormat == LEAD.Drawing.Imaging.PixelFormat.Format64bppArgb) 
						{
							format = LEAD.Drawing.Imaging.ImageFormat.TifLzw;
						} 
						else 
						{
							//Fall thru case
							format = LEAD.Drawing.Imaging.ImageFormat.Tif;
						}
						break;
					
					case ".BMP":
						format = LEAD.Drawing.Imaging.ImageFormat.Bmp;
						break;
					
					case ".DCX":
					case ".PCX":
						format = LEAD.Drawing.Imaging.ImageFormat.Pcx;
						break;
					
					case ".JPG":
					case ".JPEG":
						format = LEAD.Drawing.Imaging.ImageFormat.Jpeg;
						break;
					
					case ".GIF":
						format = LEAD.Drawing.Imaging.ImageFormat.Gif;
						break;

					case ".FPX":
						format = LEAD.Drawing.Imaging.ImageFormat.Flashpix;
						break;
					
					case ".PDF":
						format = LEAD.Drawing.Imaging.ImageFormat.Pdf;
						break;
					
					case ".PNG":
						format = LEAD.Drawing.Imaging.ImageFormat.Png;
						break;
					
					case ".CMP":
						format = LEAD.Drawing.Imaging.ImageFormat.CALS;
						break;
					
					// Unknown is returned as is, and Save passes it on without checking.
					default:
						format = LEAD.Drawing.Imaging.ImageFormat.Unknown;
						break;
				}
			}
			return format;
		}

		#region Constructors and destructor


		/// <summary>
		/// Private constructor for the 'clone' method
		/// </summary>
		private Bitmap()
		{

		}

		/// <summary>
		/// Constructor for the underlying System.Drawing.Bitmap object
		/// </summary>
		/// <remarks>
		/// No smart image metadata will exist or be written, so advanced operations will not
		/// be able to be accomplished.
		/// </remarks>
		public Bitmap(System.Drawing.Image systemBitmap)
		{
			// This instance has no metadata manager and no smart image data. Save then uses a
			// fresh manager, and nothing from SmartImageData is written to it.
			_UnderlyingLeadBitmap = new LEAD.Drawing.Bitmap (LEAD.Drawing.Image.FromImage (systemBitmap));
			_OriginalSmartImageData = null;
			_CurrentSmartImageData = null;
		}

		/// <summary>
		/// Constructor for the underlying IMetadataManager object.
		/// </summary>
		/// <param name="longFileName">path of the image file to load from</param>
		public Bitmap(string longFileName)
		{
			Initialize(longFileName, null);
		}

		/// <summary>
		/// Constructor for the underlying IMetadataManager object.
		/// </summary>
		/// <param name="longFileName">path of the image file to load from</param>
		/// <param name="metadataManager">metadata manager object to use in load; null paramater will cause default manager to load</param>
		public Bitmap(string longFileName, IMetadataManager metadataManager)
		{
			Initialize(longFileName, metadataManager);
		}

		
		/// <summary>
		/// Initialize the object
		/// </summary>
		/// <param name="longFileName"></param>
		/// <param name="metadataManager"></param>
		private void Initialize(string longFileName, IMetadataManager metadataManager)
		{
			string shortFileName = LegacyPaths.GetShortFilename (longFileName);

			using(Codecs codecs = new Codecs())
			{
				#region LOAD GUTS
				// Every file is decoded at 24bpp whatever its stored depth. The probe below only
				// records whether that loses information.
				LEAD.Drawing.Imaging.PixelFormat loadPixelFormat = LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb;
				// This reads header information for the first frame without decoding pixels, so
				// the stored pixel format and view perspective are known before Load.
				codecs.GetInfo (shortFileName, 0, Codecs.GetInfoFlagsConstants.OnlyFirstFrame);
				//Check the input pixel format to detect a lossy load

				if (codecs.InfoPixelFormat == LEAD.Drawing.Imaging.PixelFormat.Format64bppArgb ||
					codecs.InfoPixelFormat == LEAD.Drawing.Imaging.PixelFormat.Format64bppAbgr ||
					codecs.InfoPixelFormat == LEAD.Drawing.Imaging.PixelFormat.Format48bppRgb ||
					codecs.InfoPixelFormat == LEAD.Drawing.Imaging.PixelFormat.Format48bppBgr ||
					codecs.InfoPixelFormat == LEAD.Drawing.Imaging.PixelFormat.Format32bppAbgr ||
					codecs.InfoPixelFormat == LEAD.Drawing.Imaging.PixelFormat.Format32bppArgb)
				{
					// A 48 or 64bpp source loses channel depth and a 32 or 64bpp source loses
					// alpha in the 24bpp load. The flag exposes that through
					// WasImageDegradedTo24BPP.
					_WasImageDegradedTo24BPP = true;
				}

				// BGR order matches the in-memory byte order GDI+ uses for Format24bppRgb, which
				// Draw assumes when it wraps a locked buffer.
				codecs.LoadByteOrder = Codecs.LoadByteOrderConstants.BgrOrder;
				// The orientation is taken from the probe before Load, so it reflects how the file
				// was stored rather than what the loaded bitmap reports.
				LEAD.Drawing.Drawing2D.ViewPerspective originalOrientation = codecs.InfoViewPerspective;

				_UnderlyingLeadBitmap = new LEAD.Drawing.Bitmap ();
				codecs.Load (_UnderlyingLeadBitmap, shortFileName, loadPixelFormat, 0, 1);
			
				// A bottom-up bitmap is flipped and relabelled TopLeft, so row 0 is the top row
				// for LockBits users and for the rotations below.
				if (_UnderlyingLeadBitmap.ViewPerspective == LEAD.Drawing.Drawing2D.ViewPerspective.BottomLeft)
				{
					_UnderlyingLeadBitmap.RotateFlip (RotateFlipType.RotateNoneFlipY);
					_UnderlyingLeadBitmap.ViewPerspective = LEAD.Drawing.Drawing2D.ViewPerspective.TopLeft;
				}

				// short check to see if image was stored rotated
				if (originalOrientation == LEAD.Drawing.Drawing2D.ViewPerspective.LeftBottom)
				{
					// RotateFlipType turns clockwise: LeftBottom storage gets a 270 degree turn
					// here, and RightTop gets a 90 degree turn below.
					_UnderlyingLeadBitmap.RotateFlip (RotateFlipType.Rotate270FlipNone);
				}
				else if (originalOrientation == LEAD.Drawing.Drawing2D.ViewPerspective.RightTop)
				{
					_UnderlyingLeadBitmap.RotateFlip (RotateFlipType.Rotate90FlipNone);
				}
				#endregion

				//If no metadata manager object was passed in, create one.
				if (metadataManager == null)
				{
					MetadataManagerFactory mdmrFactory = new MetadataManagerFactory();
					// A manager created here belongs to this object and is disposed in Dispose. A
					// manager passed in by the caller is only borrowed and stays the caller's to
					// dispose.
					_UnderlyingMetadataManager = mdmrFactory.CreateInstance (shortFileName);
					metadataManager = _UnderlyingMetadataManager;
				}
				else
				{
					//We are sharing the metadata manager, do nothing
					_UnderlyingMetadataManager = null;
				}

				//Note that these are the ORIGINAL telmelin values, read from file on disk
				// not the in-memory object's values.
				_OriginalSmartImageData = SmartImageData.FromMetadataManager(metadataManager);
				// Current is a separate instance from original, so flags the Apply methods write
				// to it leave the values read from disk untouched. Save writes only the current
				// one.
				_CurrentSmartImageData = SmartImageData.Clone(_OriginalSmartImageData);
				// The original may be null, so it is logged only when present.
				if (_OriginalSmartImageData != null)
				{
					_OriginalSmartImageData.DebugOutput("_OriginalSmartImageData during load of "+System.IO.Path.GetFileName(longFileName));
				}
			}
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~Bitmap()
		{
			Dispose(false);
		}


		/// <summary>
		/// Cleanup resources explicitly
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed after explicit cleanup, since the finalizer's
			// Dispose(false) would do nothing further.
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Cleanup all resources of this object.
		/// </summary>
		/// <param name="disposing">display true if being called explicitly, false otherwise</param>
		protected virtual void Dispose(bool disposing)
		{
			//Our own cleanup
			if(disposing)
			{
				// Only the disposing path releases anything. Every field is a managed wrapper, and
				// the finalizer must not touch objects that may already have been finalized.
				if(_OriginalSmartImageData != null) 
				{
					_OriginalSmartImageData.Dispose ();
					_OriginalSmartImageData = null;
				}

				if(_CurrentSmartImageData != null) 
				{
					_CurrentSmartImageData.Dispose ();
					_CurrentSmartImageData = null;
				}
				//If we create the metadata manager object, cleanup
				//Otherwise, do nothing
				if(_UnderlyingMetadataManager != null)
				{
					// This is non-null only when this object created the manager, so a shared
					// manager is left to its owner.
					_UnderlyingMetadataManager.Dispose ();
					_UnderlyingMetadataManager = null;
				}
				if(_UnderlyingLeadBitmap != null)
				{
					_UnderlyingLeadBitmap.Dispose ();
					_UnderlyingLeadBitmap = null;
				}
			}

			//Do not need to free unmanaged items
		}

		#endregion

		#region Clone method

		object ICloneable.Clone()
		{
			return Clone();
		}

		public Bitmap Clone ()
		{
			// The private constructor leaves every field null, so the clone receives only what
			// exists on this instance.
			Bitmap clone = new Bitmap();
			if(_UnderlyingLeadBitmap != null) 
			{
				clone._UnderlyingLeadBitmap = (LEAD.Drawing.Bitmap) _UnderlyingLeadBitmap.Clone ();
			}
			if(_UnderlyingMetadataManager != null) 
			{
				// A shared manager is not cloned. Such a clone saves through a new manager unless
				// one is passed to Save.
				clone._UnderlyingMetadataManager = (IMetadataManager) _UnderlyingMetadataManager.Clone ();
			}
			clone._OriginalSmartImageData = SmartImageData.Clone ( _OriginalSmartImageData );
			clone._CurrentSmartImageData = SmartImageData.Clone ( _CurrentSmartImageData );
			return clone;
		}

		#endregion

		#region Get private properties and methods

		/// <summary>
		/// Width of the bitmap object
		/// </summary>
		public int Width 
		{
			get 
			{
				if(_UnderlyingLeadBitmap != null) 
				{
					return _UnderlyingLeadBitmap.Width;
				}
				else 
				{
					return -1;
				}
			}
		}
		
		/// <summary>
		/// Height of the bitmap object
		/// </summary>
		public int Height 
		{
			get 
			{
				if(_UnderlyingLeadBitmap != null) 
				{
					return _UnderlyingLeadBitmap.Height;
				}
				else 
				{
					return -1;
				}
			}
		}
		
		/// <summary>
		/// Size of the bitmap object
		/// </summary>
		public System.Drawing.Size Size 
		{
			get 
			{
				if(_UnderlyingLeadBitmap != null) 
				{
					return _UnderlyingLeadBitmap.Size;
				}
				else 
				{
					return new System.Drawing.Size (-1, -1);
				}
			}
		}

		/// <summary>
		/// Horizontal resolution of the bitmap object
		/// </summary>
		public float HorizontalResolution 
		{
			get 
			{
				if (_UnderlyingLeadBitmap != null) 
				{
					return _UnderlyingLeadBitmap.HorizontalResolution;
				}
				else 
				{
					return -1;
				}
			}
		}
		
		/// <summary>
		/// Vertical resolution of the bitmap object
		/// </summary>
		public float VerticalResolution 
		{
			get 
			{
				if(_UnderlyingLeadBitmap != null) 
				{
					return _UnderlyingLeadBitmap.VerticalResolution;
				}
				else 
				{
					return -1;
				}
			}
		}

		/// <summary>
		/// A flag that indicates if the input bitmap was degraded to 24 
		/// bits per pixel from a 32, 48 or 64 bits per pixel format during loading
		/// </summary>
		public bool WasImageDegradedTo24BPP 
		{
			get 
			{
				return _WasImageDegradedTo24BPP;
			}
		}
		
		#endregion

		#region Save methods

		/// <summary>
		/// Write the image to a specific file
		/// </summary>
		/// <param name="longFileName">path of the image file to write to</param>
		public void Save (string longFileName)
		{
			Save(longFileName, 0, null);
		}

		/// <summary>
		/// Write the image to a specific file specifying the JPEG quality
		/// </summary>
		/// <param name="longFileName">path of the image file to write to</param>
		/// <param name="qualityFactor">quality to be used in write operation</param>
		public void Save (string longFileName, int qualityFactor)
		{
			Save(longFileName, qualityFactor, null);
		}

		/// <summary>
		/// Write the image to a specific file specifying the JPEG quality
		/// </summary>
		/// <param name="longFileName">path of the image file to write to</param>
		/// <param name="qualityFactor">quality to be used in write operation</param>
		/// <param name="metadataManager">The metadata manager instance</param>
		public void Save (string longFileName, int qualityFactor, IMetadataManager metadataManager)
		{
			//Share the MetadataManager object if applicable
			if (metadataManager == null)
			{
				// A manager passed in at load time is not remembered. When the caller passes none,
				// only a manager this object created itself is used.
				metadataManager = _UnderlyingMetadataManager;
			}

			string shortFileName = LegacyPaths.GetShortFilename (longFileName, true);
			// With no image nothing is written, and the call returns without error.
			if(_UnderlyingLeadBitmap == null) 
			{
				return;
			}

			//Only set the quality factor if saving to a JPEG format image
			if (this.CalculateFormatFromFilename (shortFileName) != LEAD.Drawing.Imaging.ImageFormat.Jpeg)
			{
				// Non-JPEG targets get quality 0, which the step below treats as "leave the
				// manager's setting alone".
				qualityFactor = 0;
			}
			if (metadataManager == null)
			{
				MetadataManagerFactory mdmrFactory = new MetadataManagerFactory();
				// This manager is created without a file name, so it starts with no metadata read
				// from disk.
				metadataManager = mdmrFactory.CreateInstance ();
			}
			if (metadataManager != null) 
			{
				//Set the current metadata to the LT Metadata Manager first
				if(_CurrentSmartImageData != null) 
				{
					_CurrentSmartImageData.DebugOutput("_CurrentSmartImageData during save of "+System.IO.Path.GetFileName(longFileName));
					// The current metadata goes into the manager before saving, so the written
					// file carries the flags set by the Apply methods.
					_CurrentSmartImageData.SetToMetadataManager ( metadataManager );
				}
				// Zero leaves the manager's own quality setting in effect.
				if(qualityFactor != 0) 
				{
					metadataManager.SetSaveQFactor (qualityFactor);
				}
				metadataManager.Save (_UnderlyingLeadBitmap, shortFileName, (int) CalculateFormatFromFilename (longFileName), LTPixelFormat.DontCare, Size.Empty, 1);
				return;
			}
			// This is reached only when the factory returns null. This path writes neither
			// metadata nor a quality factor.
			_UnderlyingLeadBitmap.Save (shortFileName, this.CalculateFormatFromFilename (shortFileName));
		}

		/// <summary>
		/// Draw the image file on the image graphics window
		/// </summary>
		/// <param name="g">System Graphics object onto which to draw</param>
		/// <param name="x">x coord on which to draw image</param>
		/// <param name="y">y coord on which to draw image</param>
		/// <param name="width">width of image to draw; should be the same as this.Width</param>
		/// <param name="height">height of image to draw; should be the same as this.Height</param>
		public void Draw (System.Drawing.Graphics g, int x, int y, int width, int height)
		{
			if (_UnderlyingLeadBitmap != null) 
			{
				Rectangle rect = new Rectangle(0, 0, _UnderlyingLeadBitmap.Width, _UnderlyingLeadBitmap.Height);

				// Locking as 24bpp read-only gives rows in the layout Format24bppRgb expects. This
				// lets the wrapper below point straight at Scan0 with the lock's own stride.
				LEAD.Drawing.Imaging.BitmapData data = _UnderlyingLeadBitmap.LockBits(rect, ImageLockMode.ReadOnly, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
				try 
				{
					// The System.Drawing bitmap wraps the locked LEAD pixels without copying them.
					// It must therefore be disposed before UnlockBits runs in the finally, which
					// is why the using block closes first.
					using (System.Drawing.Bitmap drawingBitmap = new System.Drawing.Bitmap (data.Width, data.Height, data.Stride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, data.Scan0))
					{
						g.DrawImage (drawingBitmap, x, y, width, height);
					}
				}
				finally 
				{
					_UnderlyingLeadBitmap.UnlockBits(data);
				}
			}
		}

		#endregion

		#region Utility methods

		/// <summary>
		/// Get a .NET-compatible, 24BPP System.Drawing.Image of this image, for Win32 API functions that require it.
		/// </summary>
		/// <returns>A System.Drawing.Image copy of this image</returns>
		public System.Drawing.Image GetSystemImageCopy()
		{
			if (_UnderlyingLeadBitmap != null)
			{
				return _UnderlyingLeadBitmap.ToImage();
			}
			
			return null;
		}

		/// <summary>
		/// Generates a thumbnail image equal to width and height as specified.
		/// </summary>
		/// <param name="IconWidth">Width of the thumbnail</param>
		/// <param name="IconHeight">Height of the thumbainl</param>
		/// <returns>System image object</returns>
		public System.Drawing.Image GetThumbnailImage (int IconWidth, int IconHeight)
		{
			System.Drawing.Image sysImage = null;
			using(LEAD.Drawing.Image leadImage = _UnderlyingLeadBitmap.GetThumbnailImage (IconWidth, IconHeight, null, System.IntPtr.Zero)) {
				// The LEAD thumbnail is disposed as soon as it has been converted; only the
				// converted image leaves this method.
				sysImage = leadImage.ToImage ();
			}
			return sysImage;
		}

		/// <summary>
		/// Copy image to the Windows Clipboard
		/// </summary>
		public void CopyToClipboard()
		{
			if(_UnderlyingLeadBitmap != null)
			{
				_UnderlyingLeadBitmap.Copy (LEAD.Drawing.Bitmap.CopyConstants.CopyCompatible);
			}
			return;
		}

		/// <summary>
		/// Gets the nuber of bits per pixel
		/// </summary>
		public virtual int BitsPerPixel
		{
			get 
			{
				if (this._UnderlyingLeadBitmap != null)
				{
					// After a file load this reports 24, since Initialize always decodes at 24bpp.
					int bitsPerPixel = LEAD.Drawing.Image.GetPixelFormatSize(_UnderlyingLeadBitmap.PixelFormat);
					
					return bitsPerPixel;
				}
				return -1;
			}
		}

		/// <summary>
		/// Get the pixel RGB value at a given coordinate
		/// </summary>
		/// <param name="x">x coord of pixel</param>
		/// <param name="y">y coord of pixel</param>
		/// <returns>RBG value at x,y coordinate</returns>
		public System.Drawing.Color GetPixel(int x, int y)
		{
			if (this._UnderlyingLeadBitmap != null) 
			{
				// With no image, every request returns black. The coordinates are not checked
				// here.
				return _UnderlyingLeadBitmap.GetPixel (x,y);
			}

			//Out of bound requests fall through up to here
			return Color.FromArgb(0,0,0);
		}
		#endregion

		#region Metadata retrieval/set accessors
		/// <summary>
		/// Get the original SmartImageData metadata
		/// </summary>
		/// <returns>Original SmartImageData metadata</returns>
		public SmartImageData GetOriginalSmartImageData()
		{
			// This returns the live instance, which is disposed together with this Bitmap.
			return _OriginalSmartImageData;
		}
		
		/// <summary>
		/// Get the current SmartImageData metadata
		/// </summary>
		/// <returns>Current SmartImageData metadata</returns>
		public SmartImageData GetCurrentSmartImageData()
		{
			// This returns the live instance that Save writes into the metadata manager. Changes
			// made through it are saved, and it is disposed together with this Bitmap.
			return _CurrentSmartImageData;
		}
		
		/// <summary>
		/// Set the original SmartImageData metadata
		/// </summary>
		/// <param name="smartImageData">new original SmartImageData metadata</param>
		/// <remarks>Call with extreme caution.</remarks>
		public void SetOriginalSmartImageData(SmartImageData smartImageData)
		{
			if (_OriginalSmartImageData!=null)
			{
				_OriginalSmartImageData.Dispose();
				_OriginalSmartImageData = null;
			}
			// This stores SmartImageData.Clone of the argument rather than the argument itself.
			// The previous instance was disposed above.
			_OriginalSmartImageData = SmartImageData.Clone(smartImageData);
			if (_OriginalSmartImageData!=null)
			{
				_OriginalSmartImageData.DebugOutput("Set _OriginalSmartImageData");
			}
		}
		
		/// <summary>
		/// Set the current SmartImageData metadata
		/// </summary>
		/// <param name="smartImageData">new current SmartImageData metadata</param>
		/// <remarks>Call with extreme caution.</remarks>
		public void SetCurrentSmartImageData(SmartImageData smartImageData)
		{
			if (_CurrentSmartImageData!=null)
			{
				_CurrentSmartImageData.Dispose();
				_CurrentSmartImageData = null;
			}
			// This stores SmartImageData.Clone of the argument rather than the argument itself.
			// The previous instance was disposed above.
			_CurrentSmartImageData = SmartImageData.Clone(smartImageData);
			if (_CurrentSmartImageData!=null)
			{
				_CurrentSmartImageData.DebugOutput("Set _CurrentSmartImageData");
			}
		}
		
		#endregion

		#region Imaging adjustment methods (private and public statics)

		/// <summary>
		/// Private method to generate a sigmoid curve from an input x value.
		/// </summary>
		/// <param name="x">X value to generate sigmoid curve for</param>
		/// <param name="gain">Gain value to use for the sigmoid curve</param>
		/// <returns>Y value on the generated sigmoid curve</returns>
		private int Sigmoid(int x, double gain)
		{
			int y;

			// Input and output both span -255..255, and the curve is odd, so Sigmoid(-x) equals
			// -Sigmoid(x). ApplySmoothnessShift relies on that by negating its input.
			double XSIGMOIDLIMIT = 255;

			// First we clip x at -255 and 255 pixel value
			if( x < -XSIGMOIDLIMIT ) x = (int)-XSIGMOIDLIMIT;
			if( x > XSIGMOIDLIMIT ) x = (int)XSIGMOIDLIMIT;

			// Second we need to make sure that the sigmoid function touch (0,0) and (255,255)
			// To do that we need a clip mechanism as following
			double AmpFactor = 0.5 / (1.0 / (1.0 + Math.Exp(-gain)) - 0.5);

			// Compute sigmoid with magnified factor
			double pixelMagnifiedFactor=(double)XSIGMOIDLIMIT*2;
			double OriginalSignal = (double)x / XSIGMOIDLIMIT;
			// The curve is steep near zero and flat near the ends. With gain 5.5, x = 25 gives
			// about 68 and x = 128 about 227, while 255 stays 255.
			double DistortSignal = (1.0 / (1.0 + Math.Exp(-gain * OriginalSignal)) - 0.5) * AmpFactor;
			double valueAfterSigmoid=  pixelMagnifiedFactor * DistortSignal;


			// Round it up
			y = (valueAfterSigmoid >= 0.0) ? (int)(valueAfterSigmoid + 0.5) : (int)(valueAfterSigmoid - 0.5);

			// Clipping
			if( y < -XSIGMOIDLIMIT ) y = (int)-XSIGMOIDLIMIT;
			if( y >  XSIGMOIDLIMIT ) y = (int)XSIGMOIDLIMIT;

			return y;
		}

		/// <summary>
		/// Estimate the contrast stretch to optimize an image
		/// </summary>
		/// <param name="z1">(Output) The shadows boundary</param>
		/// <param name="z9">(Output) The highlights boundary</param>
		/// <param name="midTone">(Output) The estimated optimal mid tone</param>
		/// <param name="contrastGamma">(Output) The estimated optimal gamma offset</param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool EstimateContrastStretch(out int z1, out int z9, out int midTone, out double contrastGamma, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.EstimateACE( out z1, out z9, out midTone, out contrastGamma, imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply the estimated contrast stretch on the image
		/// </summary>
		/// <param name="z1">The shadows boundary</param>
		/// <param name="z9">The highlights boundary</param>
		/// <param name="midTone">The estimated optimal mid tone</param>
		/// <param name="contrastGamma">The estimated optimal gamma offset</param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyContrastStretch(int z1, int z9, int midTone, double contrastGamma, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyACE(z1, z9, midTone, contrastGamma, imageData, imageWidth, imageHeight, bitsPerPixel);
		}

		/// <summary>
		/// Automatically estimate the contrast stretch to optimize an image and apply it
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool AutoApplyContrastStretch(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.AutoApplyACE(imageData, imageWidth, imageHeight, bitsPerPixel);
		}

		/// <summary>
		/// Estimate the color shadow/highlight boundaries for local adaptive contrast stretches.
		/// </summary>
		/// <param name="strength">(Output) The locally adaptive contrast stretch strength</param>
		/// <param name="midTone">(Output) The estimated optimal mid tone</param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool EstimateAdaptiveLighting(out int strength, out int midTone, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.EstimateLACE( out strength, out midTone, imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply locally adaptive contrast stretch on the image.
		/// </summary>
		/// <param name="strength">The locally adaptive contrast stretch strength</param>
		/// <param name="midTone">The estimated optimal mid tone</param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyAdaptiveLighting(int strength, int midTone, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyLACE(strength, midTone, imageData, imageWidth, imageHeight, bitsPerPixel);
		}

		/// <summary>
		/// Automatically estimate the adaptive lighting corrections to optimize an image and apply it.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool AutoApplyAdaptiveLighting(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.AutoApplyLACE(imageData, imageWidth, imageHeight, bitsPerPixel);
		}

		/// <summary>
		/// Automatically estimate the fade restore corrections to optimize an image and apply it.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool AutoApplyFadeRestore(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.AutoApplyFadeRestore(imageData, imageWidth, imageHeight, bitsPerPixel);
		}

		/// <summary>
		/// Estimate the red-eye corrections to optimize an image
		/// </summary>
		/// <param name="redEyeRectangles">(Output) The estimated red eye rectangles </param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool EstimateRedEye(out RectangleCollection redEyeRectangles, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			redEyeRectangles = new RectangleCollection();
			// A fixed-size int buffer is handed to Fermat, which fills it; nothing here grows it.
			int redEyeRectangleDataSize = 281;
			int[] redEyeRectangleData = new int[redEyeRectangleDataSize];
			bool retVal = Fermat.EstimateRedEye( redEyeRectangleData, imageData, imageWidth, imageHeight, bitsPerPixel );
			// Rectangles are read only when slot 0 exceeds 5. Otherwise the collection stays
			// empty, and only Fermat's return value reports the outcome.
			if(redEyeRectangleData[0] > 5)
			{
				int index = 1;
				// From slot 1 onward the buffer holds left, top, right, bottom groups ended by -1.
				// The loop depends on Fermat writing that -1 inside the buffer.
				while(redEyeRectangleData[index] != -1)
				{
					int left = redEyeRectangleData[index++];
					int top = redEyeRectangleData[index++];
					int right = redEyeRectangleData[index++];
					int bottom = redEyeRectangleData[index++];
					redEyeRectangles.Add( Rectangle.FromLTRB(left, top, right, bottom) );
				}
			}
			return retVal;
		}

		/// <summary>
		/// Apply the estimated red-eye corrections on the image
		/// </summary>
		/// <param name="redEyeRectangles">The estimated red eye rectangles </param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyRedEye(RectangleCollection redEyeRectangles, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			// Layout: slot 0 holds the length, then four ints per rectangle, then four -1 values.
			// Two rectangles give 1 + 3 * 4 = 13 ints, with the rectangles at slots 1..8 and the
			// terminator at 9..12.
			int redEyeRectangleDataSize = 1 + (redEyeRectangles.Count+1) * 4;
			int[] redEyeRectangleData = new int[redEyeRectangleDataSize];
			// Slot 0 carries the buffer length itself, 13 in the example above.
			redEyeRectangleData[0] = redEyeRectangleDataSize;
			//Fill in estimated rectangles
			int index = 0;
			for(index = 0; index < redEyeRectangles.Count; index++)
			{
				// Edges are pulled inside the image. Left and top at or below 0 become 1, and
				// right and bottom at or past the size become size - 1; with width 640, a right
				// edge of 700 is sent as 639.
				redEyeRectangleData[1+index*4+0] = redEyeRectangles[index].Left <= 0 ? 1 : redEyeRectangles[index].Left;
				redEyeRectangleData[1+index*4+1] = redEyeRectangles[index].Top <= 0 ? 1 : redEyeRectangles[index].Top;
				redEyeRectangleData[1+index*4+2] = redEyeRectangles[index].Right >= imageWidth ? (int)imageWidth - 1 : redEyeRectangles[index].Right;
				redEyeRectangleData[1+index*4+3] = redEyeRectangles[index].Bottom >= imageHeight ? (int)imageHeight - 1 : redEyeRectangles[index].Bottom;
			}

			//Add -1 for the terminator
			index = redEyeRectangles.Count;
			// The four -1 values after the last rectangle mark the end of the list.
			redEyeRectangleData[1+index*4+0] = -1;
			redEyeRectangleData[1+index*4+1] = -1;
			redEyeRectangleData[1+index*4+2] = -1;
			redEyeRectangleData[1+index*4+3] = -1;

			return Fermat.ApplyRedEye( redEyeRectangleData, imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Automatically estimate the red-eye corrections to optimize an image and apply it.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool AutoApplyRedEye(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.AutoApplyRedEye(imageData, imageWidth, imageHeight, bitsPerPixel);
		}

		/// <summary>
		/// Apply color temperature correction on an image
		/// </summary>
		/// <param name="miredShift">The mired shifted to apply, from -128 to 127, where negative numbers shift towards blacker (bluer) and positive numbers towards whiter (redder) colors</param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyColorTemperatureShift(double miredShift, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyColorTemperatureShift( miredShift, imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply color hue correction on an image
		/// </summary>
		/// <param name="hueShiftAngle">The hue shift direction, from 0 to 360, from left (0, 360) to right (180), where 0 is blue/cyan and 180 is yellow/red</param>
		/// <param name="hueShiftMagnitude">The hue shift direction in magnitudes, from 0 (no change) to 1 (fully converted to opposite side), where 0 is grayscale</param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyColorHueShift(double hueShiftAngle, double hueShiftMagnitude, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyColorHueShift( hueShiftAngle, hueShiftMagnitude, imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Find out hue shift direction given 3 colors
		/// </summary>
		/// <param name="hueShiftAngle">The estimated hue shift angle, from 0 to 360, from left (0, 360) to right (180), where 0 is blue/cyan and 180 is yellow/red</param>
		/// <param name="hueShiftMagnitude">The estimated hue shift magnitude, from 0 (no change) to 1…</param>
		/// <param name="r">Red color component (0 to 255)</param>
		/// <param name="g">Green color component (0 to 255)</param>
		/// <param name="b">Blue color component (0 to 255)</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool EstimateColorHueShift(out double hueShiftAngle, out double hueShiftMagnitude, int r, int g, int b)
		{
			return Fermat.EstimateColorHueShift( out hueShiftAngle, out hueShiftMagnitude, r, g, b );
		}

		/// <summary>
		/// Apply color saturation correction on an image
		/// </summary>
		/// <param name="saturationShiftFactor">The saturation shift factor, from 0 to 1 for desaturation, from 1 to unlimited for increased saturation</param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyColorSaturationShift(double saturationShiftFactor, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyColorSaturationShift(saturationShiftFactor, imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a mixer filter to convert an color image to grayscale.
		/// </summary>
		/// <param name="r">Red component ratio (filter) of the mixer filter</param>
		/// <param name="g">Green component ratio (filter) of the mixer filter</param>
		/// <param name="b">Blue component ratio (filter) of the mixer filter</param>
		/// <param name="c">Cyan component ratio (filter) of the mixer filter</param>
		/// <param name="m">Magenta component ratio (filter) of the mixer filter</param>
		/// <param name="y">Yellow component ratio (filter) of the mixer filter</param>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ConvertToGrayscale(int r, int g, int b, int c, int m, int y, System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ConvertToGrayscale(r, g, b, c, m, y, imageData, imageWidth, imageHeight, bitsPerPixel);
		}
		/// <summary>
		/// Applies sepia tone coloring on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplySepia(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplySepia(imageData, imageWidth, imageHeight, bitsPerPixel);
		}
		/// <summary>
		/// Apply an antique filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyAntique(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyAntique( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a litho filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyLitho(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyLitho( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a solarize filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplySolarize(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplySolarize( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a soft glow filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplySoftGlow(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplySoftGlow( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a watercolor filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyWatercolor(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyWatercolor( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a metallic filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyMetallic(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyMetallic( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a posterize filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyPosterize(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyPosterize( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a sketch filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplySketch(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplySketch( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a vivid filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyVivid(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyVivid( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		/// <summary>
		/// Apply a cartoon filter on an image.
		/// </summary>
		/// <param name="imageData">The bitmap data</param>
		/// <param name="imageWidth">The width of the bitmap</param>
		/// <param name="imageHeight">The height of the bitmap</param>
		/// <param name="bitsPerPixel">The number of bits per pixel</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyCartoon(System.IntPtr imageData, uint imageWidth, uint imageHeight, uint bitsPerPixel)
		{
			return Fermat.ApplyCartoon( imageData, imageWidth, imageHeight, bitsPerPixel );
		}

		#region LEAD-specific math

		/// <summary>
		/// LEAD-specific routine to estimate the contrast stretch factors
		/// </summary>
		/// <param name="z1">(Output) The shadows boundary</param>
		/// <param name="z9">(Output) The highlights boundary</param>
		/// <param name="midTone">(Output) The estimated optimal mid tone</param>
		/// <param name="contrastGamma">(Output) The estimated optimal gamma offset</param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_EstimateContrastStretch(out int z1, out int z9, out int midTone, out double contrastGamma, LEAD.Drawing.Bitmap bitmap)
		{
			// Neutral results are set first: full 0..255 range, mid tone 128 and gamma 1.0. The
			// call below overwrites them.
			z1 = 0;
			z9 = 255;
			midTone = 128;
			contrastGamma = 1.0;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			// The whole bitmap is locked in 24bpp, and the routine receives Scan0 with
			// bitsPerPixel 24 to match. It reads or edits the pixels in place while the lock is
			// held.
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return EstimateContrastStretch( out z1, out z9, out midTone, out contrastGamma, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				// Unlock sits in finally, so a throwing routine never leaves the bitmap locked.
				bitmap.UnlockBits(data);
			}
		}
		
		/// <summary>
		/// LEAD-specific routine to apply the contrast stretch factors
		/// </summary>
		/// <param name="z1">The shadows boundary</param>
		/// <param name="z9">The highlights boundary</param>
		/// <param name="midTone">The estimated optimal mid tone</param>
		/// <param name="contrastGamma">The estimated optimal gamma offset</param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyContrastStretch(int z1, int z9, int midTone, double contrastGamma, LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyContrastStretch( z1, z9, midTone, contrastGamma, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to automatically estimate the contrast stretch factors and apply them.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_AutoApplyContrastStretch(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return AutoApplyContrastStretch(data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to estimate the adaptive lighting factors.
		/// </summary>
		/// <param name="strength">(Output) The locally adaptive contrast stretch strength</param>
		/// <param name="midTone">(Output) The estimated optimal mid tone</param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_EstimateAdaptiveLighting(out int strength, out int midTone, LEAD.Drawing.Bitmap bitmap)
		{
			strength = 0;
			midTone = 128;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return EstimateAdaptiveLighting( out strength, out midTone, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply the adaptive lighting factors.
		/// </summary>
		/// <param name="strength">The locally adaptive contrast stretch strength</param>
		/// <param name="midTone">The estimated optimal mid tone</param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyAdaptiveLighting(int strength, int midTone, LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyAdaptiveLighting(strength, midTone, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to estimate and apply the adaptive lighting factors.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_AutoApplyAdaptiveLighting(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return AutoApplyAdaptiveLighting(data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply the fade restore factors.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_AutoApplyFadeRestore(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return AutoApplyFadeRestore(data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to estimate the red-eye correction factors.
		/// </summary>
		/// <param name="redEyeRectangles">The estimated red eye rectangles </param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_EstimateRedEye(out RectangleCollection redEyeRectangles, LEAD.Drawing.Bitmap bitmap)
		{
			redEyeRectangles = null;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return EstimateRedEye( out redEyeRectangles, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply the red-eye correction factors.
		/// </summary>
		/// <param name="redEyeRectangles">The estimated red eye rectangles </param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyRedEye(RectangleCollection redEyeRectangles, LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyRedEye( redEyeRectangles, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to automatically estimate the red-eye correction factors and apply them.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_AutoApplyRedEye(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return AutoApplyRedEye(data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply color temperature correction.
		/// </summary>
		/// <param name="miredShift">The mired shifted to apply, from -128 to 127, where negative numbers shift towards blacker (bluer) and positive numbers towards whiter (redder) colors</param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyColorTemperatureShift(double miredShift, LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyColorTemperatureShift( miredShift, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply color hue correction.
		/// </summary>
		/// <param name="hueShiftAngle">The hue shift direction, from 0 to 360, from left (0, 360) to right (180), where 0 is blue/cyan and 180 is yellow/red</param>
		/// <param name="hueShiftMagnitude">The hue shift direction in magnitudes, from 0 (no change) to 1 (fully converted to opposite side), where 0 is grayscale</param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyColorHueShift(double hueShiftAngle, double hueShiftMagnitude, LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyColorHueShift( hueShiftAngle, hueShiftMagnitude, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply color saturation correction.
		/// </summary>
		/// <param name="saturationShiftFactor">The saturation shift factor, from 0 to 1 for desaturation, from 1 to unlimited for increased saturation</param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyColorSaturationShift(double saturationShiftFactor, LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyColorSaturationShift( saturationShiftFactor, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply a mixer filter to convert an color image to grayscale.
		/// </summary>
		/// <param name="r">Red component ratio (filter) of the mixer filter</param>
		/// <param name="g">Green component ratio (filter) of the mixer filter</param>
		/// <param name="b">Blue component ratio (filter) of the mixer filter</param>
		/// <param name="c">Cyan component ratio (filter) of the mixer filter</param>
		/// <param name="m">Magenta component ratio (filter) of the mixer filter</param>
		/// <param name="y">Yellow component ratio (filter) of the mixer filter</param>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ConvertToGrayscale(int r, int g, int b, int c, int m, int y, LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ConvertToGrayscale( r, g, b, c, m, y, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}
		/// <summary>
		/// LEAD-specific routine to apply sepia tone coloring on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplySepia(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplySepia( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply a metallic filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyMetallic(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyMetallic( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply an oilify filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD image object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyOilify(LEAD.Drawing.Image bitmap)
		{
			ImageProcessing imageProcessing = new ImageProcessing();
			// This takes LEAD.Drawing.Image rather than Bitmap so that the System.Drawing overload
			// can pass a linked image. It reports true whatever Oilify does.
			imageProcessing.Oilify(bitmap, 16);
			return true;
		}

		/// <summary>
		/// LEAD-specific routine to apply a posterize filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyPosterize(LEAD.Drawing.Bitmap bitmap)
		{
			ImageProcessing imageProcessing = new ImageProcessing();
			imageProcessing.Posterize(bitmap, 6);
			// A negative Sharpen value smooths, as ApplySmoothnessShift also relies on, so this is
			// a smoothing pass followed by an equal sharpening pass.
			imageProcessing.Sharpen(bitmap, -100);
			imageProcessing.Sharpen(bitmap, 100);
			return true;
		}

		/// <summary>
		/// LEAD-specific routine to apply a sketch filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplySketch(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplySketch( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply a vivid filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyVivid(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyVivid( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply an antique filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyAntique(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyAntique( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply a litho filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyLitho(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyLitho( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply a solarize filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplySolarize(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplySolarize( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply a soft glow filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplySoftGlow(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplySoftGlow( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply a watercolor filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyWatercolor(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyWatercolor( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// LEAD-specific routine to apply a cartoon filter on an image.
		/// </summary>
		/// <param name="bitmap">The LEAD bitmap object</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		private static bool LT_ApplyCartoon(LEAD.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			LEAD.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, LEAD.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyCartoon( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		#endregion // End LEAD-related math

		/// <summary>
		/// Estimate the contrast stretch factors
		/// </summary>
		/// <param name="z1">(Output) The shadows boundary</param>
		/// <param name="z9">(Output) The highlights boundary</param>
		/// <param name="midTone">(Output) The estimated optimal mid tone</param>
		/// <param name="contrastGamma">(Output) The estimated optimal gamma offset</param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool EstimateContrastStretch(out int z1, out int z9, out int midTone, out double contrastGamma, System.Drawing.Bitmap bitmap)
		{
			z1 = 0;
			z9 = 255;
			midTone = 128;
			contrastGamma = 1.0;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			// For System.Drawing, locking in a format other than the bitmap's own makes GDI+ hand
			// out a converted 24bpp buffer.
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return EstimateContrastStretch( out z1, out z9, out midTone, out contrastGamma, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}
		
		/// <summary>
		/// Apply the contrast stretch factors
		/// </summary>
		/// <param name="z1">The shadows boundary</param>
		/// <param name="z9">The highlights boundary</param>
		/// <param name="midTone">The estimated optimal mid tone</param>
		/// <param name="contrastGamma">The estimated optimal gamma offset</param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyContrastStretch(int z1, int z9, int midTone, double contrastGamma, System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			// Edits reach a bitmap of another format only because the lock is ReadWrite.
			// UnlockBits then converts the changed 24bpp buffer back into the bitmap.
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyContrastStretch( z1, z9, midTone, contrastGamma, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Automatically estimate the contrast stretch factors and apply them.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool AutoApplyContrastStretch(System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return AutoApplyContrastStretch(data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Estimate the adaptive lighting factors.
		/// </summary>
		/// <param name="strength">(Output) The locally adaptive contrast stretch strength</param>
		/// <param name="midTone">(Output) The estimated optimal mid tone</param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool EstimateAdaptiveLighting(out int strength, out int midTone, System.Drawing.Bitmap bitmap)
		{
			strength = 0;
			midTone = 128;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return EstimateAdaptiveLighting( out strength, out midTone, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply the adaptive lighting factors.
		/// </summary>
		/// <param name="strength">The locally adaptive contrast stretch strength</param>
		/// <param name="midTone">The estimated optimal mid tone</param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyAdaptiveLighting(int strength, int midTone, System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyAdaptiveLighting(strength, midTone, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Estimate and apply the adaptive lighting factors.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool AutoApplyAdaptiveLighting(System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return AutoApplyAdaptiveLighting(data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Estimate and apply the fade restore factors.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool AutoApplyFadeRestore(System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return AutoApplyFadeRestore(data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Estimate the red-eye correction factors.
		/// </summary>
		/// <param name="redEyeRectangles">The estimated red eye rectangles </param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool EstimateRedEye(out RectangleCollection redEyeRectangles, System.Drawing.Bitmap bitmap)
		{
			redEyeRectangles = null;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return EstimateRedEye( out redEyeRectangles, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply the red-eye correction factors.
		/// </summary>
		/// <param name="redEyeRectangles">The estimated red eye rectangles </param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyRedEye(RectangleCollection redEyeRectangles, System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyRedEye( redEyeRectangles, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Automatically estimate the red-eye correction factors and apply them.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool AutoApplyRedEye(System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return AutoApplyRedEye(data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24);
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply color temperature correction.
		/// </summary>
		/// <param name="miredShift">The mired shifted to apply, from -128 to 127, where negative numbers shift towards blacker (bluer) and positive numbers towards whiter (redder) colors</param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyColorTemperatureShift(double miredShift, System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyColorTemperatureShift( miredShift, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply color hue correction.
		/// </summary>
		/// <param name="hueShiftAngle">The hue shift direction, from 0 to 360, from left (0, 360) to right (180), where 0 is blue/cyan and 180 is yellow/red</param>
		/// <param name="hueShiftMagnitude">The hue shift direction in magnitudes, from 0 (no change) to 1 (fully converted to opposite side), where 0 is grayscale</param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyColorHueShift(double hueShiftAngle, double hueShiftMagnitude, System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyColorHueShift( hueShiftAngle, hueShiftMagnitude, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply color saturation correction.
		/// </summary>
		/// <param name="saturationShiftFactor">The saturation shift factor, from 0 to 1 for desaturation, from 1 to unlimited for increased saturation</param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyColorSaturationShift(double saturationShiftFactor, System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyColorSaturationShift( saturationShiftFactor, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a mixer filter to convert an color image to grayscale.
		/// </summary>
		/// <param name="r">Red component ratio (filter) of the mixer filter</param>
		/// <param name="g">Green component ratio (filter) of the mixer filter</param>
		/// <param name="b">Blue component ratio (filter) of the mixer filter</param>
		/// <param name="c">Cyan component ratio (filter) of the mixer filter</param>
		/// <param name="m">Magenta component ratio (filter) of the mixer filter</param>
		/// <param name="y">Yellow component ratio (filter) of the mixer filter</param>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ConvertToGrayscale(int r, int g, int b, int c, int m, int y, System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ConvertToGrayscale( r, g, b, c, m, y, data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}
		/// <summary>
		/// Applies sepia tone coloring on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplySepia(System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplySepia( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a metallic filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyMetallic(System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyMetallic( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a oilify filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyOilify(System.Drawing.Bitmap bitmap)
		{
			// The filter runs on a LEAD image linked to the caller's bitmap, which is unlinked
			// afterwards; this path needs no LockBits.
			LEAD.Drawing.Image leadBitmap = LEAD.Drawing.Image.Link(bitmap);
			LT_ApplyOilify(leadBitmap);
			leadBitmap.Unlink( bitmap );
			return true;
		}

		/// <summary>
		/// Apply a posterize filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyPosterize(System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyPosterize( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a sketch filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplySketch (System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplySketch( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a vivid filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyVivid (System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyVivid( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a antique filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyAntique (System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyAntique( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a litho filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyLitho (System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyLitho( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a solarize filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplySolarize (System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplySolarize( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a soft glow filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplySoftGlow (System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplySoftGlow( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a watercolor filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyWatercolor (System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyWatercolor( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// Apply a cartoon filter on an image.
		/// </summary>
		/// <param name="bitmap">The bitmap to work with</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public static bool ApplyCartoon (System.Drawing.Bitmap bitmap)
		{
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			try 
			{
				return ApplyCartoon( data.Scan0, (uint)Math.Abs(data.Width), (uint)Math.Abs(data.Height), 24 );
			}
			finally 
			{
				bitmap.UnlockBits(data);
			}
		}
		#endregion

		#region Imaging Adjustment methods

		/// <summary>
		/// Estimate image adjustment to optimize the brightness of the image
		/// </summary>
		/// <param name="brightnessShift">Output suggested brightness shift in suggested correction percentage...</param>
		/// <returns>Always false; no estimation is available</returns>
		public bool EstimateBrightnessShift(out int brightnessShift)
		{
			brightnessShift = 0;

			return false;
		}

		/// <summary>
		/// Apply brightness adjustment on the image
		/// </summary>
		/// <param name="brightnessShift">Brightness shift in needed correction percentage...</param>
		/// <returns>A flag that indicates if the operation was applied</returns>
		public bool ApplyBrightnessShift(int brightnessShift)
		{
			if(_UnderlyingLeadBitmap != null)
			{
				//LEAD provides image intensity of -1000 to 1000
				ImageProcessing imageProcessing = new ImageProcessing();
				// This maps -255..255 onto LEAD's -1000..1000, truncating toward zero: 128 gives
				// 501 and -96 gives -376. Brightness changes no metadata, so NeedAutoEnhancement
				// is unaffected.
				imageProcessing.Intensity( _UnderlyingLeadBitmap, (int)(brightnessShift * 1000.0 / 255));

				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Estimate image adjustment to optimize the contrast of the image
		/// </summary>
		/// <param name="contrastShift">Output suggested contrast shift in suggested correction percentage...</param>
		/// <returns>Always false; no estimation is available</returns>
		public bool EstimateContrastShift(out int contrastShift)
		{
			contrastShift = 0;
			
			return false;
		}
		
		/// <summary>
		/// Apply contrast adjustment on the image
		/// </summary>
		/// <param name="contrastShift">Contrast shift in needed correction percentage...</param>
		/// <returns>A flag that indicates if the operation was applied</returns>
		public bool ApplyContrastShift(int contrastShift)
		{
			if(_UnderlyingLeadBitmap != null)
			{
				//LEAD provides image contrast of -1000 to 1000
				ImageProcessing imageProcessing = new ImageProcessing();
				// This uses the same scale as brightness: 255 gives 1000 and 64 gives 250.
				imageProcessing.Contrast(_UnderlyingLeadBitmap, (int)(contrastShift * 1000.0 / 255));
				// Exposure mode 1 is recorded even for a zero shift, and it is one of the flags
				// that make NeedAutoEnhancement return false.
				if (_CurrentSmartImageData != null)
				{
					_CurrentSmartImageData.SetExposureMode(1);
				}
				
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Estimate image adjustment to optimize the sharpness of the image
		/// </summary>
		/// <param name="sharpnessShift">Output suggested sharpness shift in suggested correction percentage...</param>
		/// <returns>Always false; no estimation is available</returns>
		public bool EstimateSharpnessShift(out int sharpnessShift)
		{
			sharpnessShift = 0;
				
			return false;
		}
		
		/// <summary>
		/// Apply sharpness adjustment on the image
		/// </summary>
		/// <param name="sharpnessShift">Sharpness shift in needed correction percentage...</param>
		/// <returns>A flag that indicates if the operation was applied</returns>
		public bool ApplySharpnessShift(int sharpnessShift)
		{
			if(_UnderlyingLeadBitmap != null)
			{
				//LEAD provides image sharpness of -1,000 to 1,000
				ImageProcessing imageProcessing = new ImageProcessing();
				// The shift goes through Sigmoid before scaling, so small requests are amplified.
				// 25 becomes about 68 and then 266, 128 becomes about 227 and then 890, and
				// anything from 255 up gives 1000.
				sharpnessShift = (int)(Sigmoid( sharpnessShift, 5.50 ) * 1000.0 / 255.0 );
				imageProcessing.Sharpen(_UnderlyingLeadBitmap, sharpnessShift);

				// Sharpness 2 is recorded after any sharpen call, including a zero shift;
				// smoothing records 1.
				_CurrentSmartImageData.SetSharpness (2);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Estimate image adjustment to optimize the smoothness of the image
		/// </summary>
		/// <param name="smoothnessShift">Output suggested smoothness shift in suggested correction percentage...</param>
		/// <returns>Always false; no estimation is available</returns>
		public bool EstimateSmoothnessShift(out int smoothnessShift)
		{
			smoothnessShift = 0;

			return false;
		}
		
		/// <summary>
		/// Apply smoothness adjustment on the image
		/// </summary>
		/// <param name="smoothnessShift">Smoothness shift in needed correction percentage...</param>
		/// <returns>A flag that indicates if the operation was applied</returns>
		public bool ApplySmoothnessShift(int smoothnessShift)
		{
			if(_UnderlyingLeadBitmap != null)
			{
				//LEAD provides image sharpness of -1,000 to 1,000
				ImageProcessing imageProcessing = new ImageProcessing();
				// The input is negated before Sigmoid, so a positive smoothness becomes a negative
				// Sharpen value: 128 gives about -890 and 255 gives -1000.
				smoothnessShift = (int) (Sigmoid( -1 * smoothnessShift, 5.50) * 1000.0 / 255);
				imageProcessing.Sharpen(_UnderlyingLeadBitmap, smoothnessShift);
				
				_CurrentSmartImageData.SetSharpness (1);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Crop the image to the input rect dimensions
		/// </summary>
		/// <param name="desiredRegion">Coordinates of crop region</param>
		/// <returns>Result of the crop operation</returns>
		public bool Crop(RectangleF desiredRegion)
		{
			// Each edge is rounded on its own by adding 0.5 and truncating, so the width can
			// differ from a rounded Width. Left 0.6 and Right 10.4 give 1 and 10, a width of 9,
			// where Width 9.8 would round to 10.
			return Crop(Rectangle.FromLTRB((int)(desiredRegion.Left + 0.5f), 
				(int)(desiredRegion.Top + 0.5f), 
				(int)(desiredRegion.Right + 0.5f),
				(int)(desiredRegion.Bottom + 0.5f)));
		}

		/// <summary>
		/// Crop the image to the input rect dimensions
		/// </summary>
		/// <param name="desiredRegion">Coordinates of crop region</param>
		/// <returns>Result of the crop operation</returns>
		public bool Crop(Rectangle desiredRegion)
		{
			if(desiredRegion == Rectangle.Empty)
			{
				return false;
			}
			//Eliminate the case where this is a no-op
			if(desiredRegion.Left == 0 && desiredRegion.Top == 0 &&
				desiredRegion.Size == _UnderlyingLeadBitmap.Size)
			{
				// A rectangle at the origin with the full image size changes nothing. It reports
				// false just as a failed crop would.
				return false;
			}

			if(_UnderlyingLeadBitmap != null)
			{
				ImageProcessing imageProcessing = new ImageProcessing();
				// Trim crops the pixels in place and leaves the metadata untouched.
				imageProcessing.Trim(_UnderlyingLeadBitmap, desiredRegion);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Scale the image to the input size dimensions
		/// </summary>
		/// <param name="newSize">Desired size</param>
		/// <returns>Result of the size operation</returns>
		public bool Scale(Size newSize)
		{
			if(_UnderlyingLeadBitmap == null)
			{
				return false;
			}
			// An equal size is a no-op reported as false, so false here does not mean failure.
			if(_UnderlyingLeadBitmap.Size != newSize)
			{
				ImageProcessing imageProcessing = new ImageProcessing();

				ImageProcessing.ResizeConstants scaleFlags;
				scaleFlags = ImageProcessing.ResizeConstants.ResizeCommand;

				// High quality setting will produce bilinear interpolation rather than 
				// a simple dithering.  Separable scaling ensures that an image is only 
				// scaled once per x and once per y direction.  All scaling should be 
				// done with these 2 flags.
				scaleFlags = scaleFlags |
					ImageProcessing.ResizeConstants.HighQuality |
					ImageProcessing.ResizeConstants.SeparableScaling;

				
				imageProcessing.Size(_UnderlyingLeadBitmap, newSize, scaleFlags);
				
				return true;
			}

			return false;
		}

		/// <summary>
		/// Resample the image to the input size and resolution hint dimensions
		/// </summary>
		/// <param name="newSize">Desired size</param>
		/// <param name="newDPI">Desired dpi resolution</param>
		/// <returns>Result of the size and dpi resolution operation</returns>
		public bool Resize(Size newSize, float newDPI)
		{
			if(_UnderlyingLeadBitmap == null)
			{
				return false;
			}

			// The resolution is written even when the size turns out unchanged. The return value
			// reports only whether pixels were resized.
			_UnderlyingLeadBitmap.HorizontalResolution = newDPI;
			_UnderlyingLeadBitmap.VerticalResolution = newDPI;

			return Resize(newSize);
		}

		/// <summary>
		/// Resample the image to the input size dimensions
		/// </summary>
		/// <param name="newSize">Desired size</param>
		/// <returns>Result of the size operation</returns>
		public bool Resize(Size newSize)
		{
			if(_UnderlyingLeadBitmap == null)
			{
				return false;
			}

			if(_UnderlyingLeadBitmap.Size != newSize)
			{
				ImageProcessing imageProcessing = new ImageProcessing();

				ImageProcessing.ResizeConstants scaleFlags;
				scaleFlags = ImageProcessing.ResizeConstants.ResizeCommand;

				// Unlike Scale, this uses the plain resize command without HighQuality or
				// SeparableScaling.
				imageProcessing.Size(_UnderlyingLeadBitmap, newSize,
					scaleFlags);
				
				return true;
			}

			return false;
		}

		/// <summary>
		/// Rotate the image by the input degree angle. 
		/// </summary>
		/// <param name="rotateDegreeAngle">Angle to rotate</param>
		/// <returns>Result of the rotation operation</returns>
		public bool Rotate (float rotateDegreeAngle)
		{
			if(_UnderlyingLeadBitmap == null)
			{
				return false;
			}
			if(rotateDegreeAngle != 0.0f)
			{
				ImageProcessing imageProcessing = new ImageProcessing();

				// Bicubic interpolation will be used when called with
				// RotateCommand.BiCubic. Use bilinear interpolation when called
				// with RotateCommand.BiLinear.
				ImageProcessing.RotateConstants rotateFlags =
					ImageProcessing.RotateConstants.BiCubic;

		        // The angle is passed in hundredths of a degree, so 12.5 becomes 1250 and anything
		        // below 0.01 truncates to 0. Color.White is the fill colour for uncovered areas.
		        imageProcessing.Rotate(_UnderlyingLeadBitmap, (int)(rotateDegreeAngle * 100.0f), rotateFlags, Color.White);

		        //Leave the metadata where it was
		        return true;
			}

			return false;
		}

		/// <summary>
		/// Rotate and/or flip the image by the input rotateFlipType. 
		/// </summary>
		/// <param name="rotateFlipType">RotateFlipType to rotate and flip</param> 
		/// <returns>Result of the rotation and/or flip operation</returns>
		public bool RotateFlip(RotateFlipType rotateFlipType)
		{
			if(_UnderlyingLeadBitmap == null)
			{
				return false;
			}
			// The identity type is reported as false without touching the image. Every other type
			// acts on the bitmap in place.
			if(rotateFlipType != RotateFlipType.RotateNoneFlipNone)
			{
                _UnderlyingLeadBitmap.RotateFlip(rotateFlipType);

		        //Leave the metadata where it was
		        return true;
			}

			return false;
		}

		#endregion

		#region LEAD Imaging Adjustment methods for underlying LEAD bitmap

		/// <summary>
		/// Estimate the contrast stretch to optimize an image
		/// </summary>
		/// <param name="z1">(Output) The shadows boundary</param>
		/// <param name="z9">(Output) The highlights boundary</param>
		/// <param name="midTone">(Output) The estimated optimal mid tone</param>
		/// <param name="contrastGamma">(Output) The estimated optimal gamma offset</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool EstimateContrastStretch(out int z1, out int z9, out int midTone, out double contrastGamma)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				// The defaults below match the neutral values the LT_ routine starts from.
				return LT_EstimateContrastStretch( out z1, out z9, out midTone, out contrastGamma, _UnderlyingLeadBitmap );
			}

			z1 = 0;
			z9 = 255;
			midTone = 128;
			contrastGamma = 1.0;
			return false;
		}

		/// <summary>
		/// Apply the estimated contrast stretch on the image<para/>
		/// This method will also update the CurrentSmartImageData metadata object
		/// to correspond to ExposureMode = 1.
		/// </summary>
		/// <param name="z1">The shadows boundary</param>
		/// <param name="z9">The highlights boundary</param>
		/// <param name="midTone">The estimated optimal mid tone</param>
		/// <param name="contrastGamma">The estimated optimal gamma offset</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyContrastStretch(int z1, int z9, int midTone, double contrastGamma)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyContrastStretch( z1, z9, midTone, contrastGamma, _UnderlyingLeadBitmap );
				if(retVal)
				{
					// Exposure mode 1 is set only on success, and it stops NeedAutoEnhancement
					// from proposing another automatic pass.
					_CurrentSmartImageData.SetExposureMode (1);
				}
				return retVal;
			}
			
			return false;
		}

		/// <summary>
		/// Automatically estimate the contrast stretch to optimize an image and apply it<para/>
		/// This method will also update the CurrentSmartImageData metadata object
		/// to correspond to ExposureMode = 0 and Contrast = 0.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool AutoApplyContrastStretch()
		{
			if (this._UnderlyingLeadBitmap != null) 
			{
				bool retVal = LT_AutoApplyContrastStretch( _UnderlyingLeadBitmap );
				if(retVal)
				{
					// Mode 0 and contrast 0 are the values NeedAutoEnhancement treats as
					// untouched. This step alone therefore does not block a later automatic pass,
					// while the LC level recorded by adaptive lighting does.
					_CurrentSmartImageData.SetExposureMode (0);
					_CurrentSmartImageData.SetContrast (0);
				}
				return retVal;
			}
			
			return false;
		}
		
		/// <summary>
		/// Estimate the contrast stretch factors and other color camera corrections
		/// (shadow/highlight boundaries for local adaptive contrast stretches)
		/// </summary>
		/// <param name="strength">(Output) The locally adaptive contrast stretch strength</param>
		/// <param name="midTone">(Output) The estimated optimal mid tone</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool EstimateAdaptiveLighting(out int strength, out int midTone)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				return LT_EstimateAdaptiveLighting( out strength, out midTone, _UnderlyingLeadBitmap );
			}

			strength = 0;
			// Use an estimated 192 clip point
			midTone = 192;
			return false;
		}

		/// <summary>
		/// Apply locally adaptive contrast stretch and other color camera corrections
		/// on the image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to set the LC enhancement level to the absolute strength.
		/// </summary>
		/// <param name="strength">The locally adaptive contrast stretch strength</param>
		/// <param name="midTone">The estimated optimal mid tone</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyAdaptiveLighting(int strength, int midTone)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyAdaptiveLighting( strength, midTone, _UnderlyingLeadBitmap );
				if(retVal)
				{
					if(strength < 0)
					{
						// The metadata keeps only the magnitude, so -40 and 40 both record 40.
						strength *= -1;
					}
					_CurrentSmartImageData.SetLCEnhancementLevel ( (byte)strength );
				}
				return retVal;
			}
			
			return false;
		}
		
		/// <summary>
		/// Automatically estimate the lighting corrections to optimize an image and apply it<para/>
		/// This method will also update the SmartImageData metadata object
		/// to set the LC enhancement level to the estimated strength.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool AutoApplyAdaptiveLighting()
		{
			if (this._UnderlyingLeadBitmap != null) 
			{
				// This runs only while the LC level is 0. Once a level is recorded, later calls
				// return false without touching the pixels.
				if(_CurrentSmartImageData.GetLCEnhancementLevel () == 0)
				{
					int strength;
					int midTone;
					LT_EstimateAdaptiveLighting ( out strength, out midTone, _UnderlyingLeadBitmap );
					bool retVal = LT_ApplyAdaptiveLighting ( strength, midTone, _UnderlyingLeadBitmap );
					if(retVal)
					{
						_CurrentSmartImageData.SetLCEnhancementLevel ( (byte)strength );
					}
					return retVal;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Automatically fade restore<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to ExposureMode = 0 and Contrast = 0.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool AutoApplyFadeRestore()
		{
			if (this._UnderlyingLeadBitmap != null) 
			{
				bool retVal = LT_AutoApplyFadeRestore ( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetExposureMode (0);
					_CurrentSmartImageData.SetContrast (0);
				}
				return retVal;
			}
			
			return false;
		}
			
		/// <summary>
		/// Estimate the red-eye correction factors
		/// </summary>
		/// <param name="redEyeRectangles">The estimated red eye rectangles </param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool EstimateRedEye(out RectangleCollection redEyeRectangles)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				return LT_EstimateRedEye( out redEyeRectangles, _UnderlyingLeadBitmap );
			}

			// Without an image the result is an empty collection, not null.
			redEyeRectangles = new RectangleCollection();
			return false;
		}

		/// <summary>
		/// Apply the estimated red-eye correction factors on the image<para/>
		/// This method will also update the CurrentSmartImageData metadata object
		/// to correspond to RedEyeRemovalLevel = 255.
		/// </summary>
		/// <param name="redEyePoint">The estimated red eye rectangles </param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyRedEye(System.Drawing.Point redEyePoint)
		{
			RectangleCollection redEyeRectangles = new RectangleCollection();
			// The point becomes a zero-size rectangle with all four edges on it. ApplyRedEye then
			// keeps those edges inside 1..size-1.
			redEyeRectangles.Add( Rectangle.FromLTRB(redEyePoint.X, redEyePoint.Y, redEyePoint.X, redEyePoint.Y) );
			return ApplyRedEye( redEyeRectangles );
		}

		/// <summary>
		/// Apply the estimated red-eye correction factors on the image<para/>
		/// This method will also update the CurrentSmartImageData metadata object
		/// to correspond to RedEyeRemovalLevel = 255.
		/// </summary>
		/// <param name="redEyePoints">The estimated red eye rectangles </param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyRedEye(PointCollection redEyePoints)
		{
			RectangleCollection redEyeRectangles = new RectangleCollection();
			for(int i = 0; i < redEyePoints.Count; i++)
			{
				Point redEyePoint = redEyePoints[i];
				redEyeRectangles.Add( Rectangle.FromLTRB(redEyePoint.X, redEyePoint.Y, redEyePoint.X, redEyePoint.Y) );
			}
			return ApplyRedEye( redEyeRectangles );
		}

		/// <summary>
		/// Apply the estimated red-eye correction factors on the image<para/>
		/// This method will also update the CurrentSmartImageData metadata object
		/// to correspond to RedEyeRemovalLevel = 255.
		/// </summary>
		/// <param name="redEyeRectangle">The estimated red eye rectangle </param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyRedEye(Rectangle redEyeRectangle)
		{
			RectangleCollection redEyeRectangles = new RectangleCollection();
			redEyeRectangles.Add( redEyeRectangle );
			return ApplyRedEye( redEyeRectangles );
		}

		/// <summary>
		/// Apply the estimated red-eye correction factors on the image<para/>
		/// This method will also update the CurrentSmartImageData metadata object
		/// to correspond to RedEyeRemovalLevel = 255.
		/// </summary>
		/// <param name="redEyeRectangles">The estimated red eye rectangles </param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyRedEye(RectangleCollection redEyeRectangles)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyRedEye( redEyeRectangles, _UnderlyingLeadBitmap );
				if(retVal)
				{
					// Both this 255 and the 64 from AutoApplyRedEye are non-zero, so either one
					// stops NeedAutoRedEyeCorrection from asking for another pass.
					_CurrentSmartImageData.SetRedEyeRemovalLevel (255);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Automatically estimate the red-eye corrections to optimize an image and apply it<para/>
		/// This method will also update the CurrentSmartImageData metadata object
		/// to correspond to RedEyeRemovalLevel = 64.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool AutoApplyRedEye()
		{
			if (this._UnderlyingLeadBitmap != null) 
			{
				bool retVal = LT_AutoApplyRedEye( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetRedEyeRemovalLevel (64);
				}
				return retVal;
			}
			
			return false;
		}

		/// <summary>
		/// Apply color temperature correction on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <param name="miredShift">The mired shifted to apply, from -128 to 127, where negative numbers shift towards blacker (bluer) and positive numbers towards whiter (redder) colors</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyColorTemperatureShift(double miredShift)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyColorTemperatureShift( miredShift, _UnderlyingLeadBitmap );
				if(retVal)
				{
					// CustomRendered true stops NeedAutoEnhancement from proposing an automatic
					// pass. Every colour and filter method below sets it the same way.
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}

			return false;
		}

		/// <summary>
		/// Apply color hue correction on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <param name="hueShiftAngle">The hue shift direction, from 0 to 360, from left (0, 360) to right (180), where 0 is blue/cyan and 180 is yellow/red</param>
		/// <param name="hueShiftMagnitude">The hue shift direction in magnitudes, from 0 (no change) to 1 (fully converted to opposite side), where 0 is grayscale</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyColorHueShift(double hueShiftAngle, double hueShiftMagnitude)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyColorHueShift( hueShiftAngle, hueShiftMagnitude, _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}

			return false;
		}

		/// <summary>
		/// Apply color saturation correction on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <param name="saturationShiftFactor">The saturation shift factor, from 0 to 1 for desaturation, from 1 to unlimited for increased saturation</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyColorSaturationShift(double saturationShiftFactor)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyColorSaturationShift( saturationShiftFactor, _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			
			return false;
		}

		/// <summary>
		/// Apply a mixer filter to convert an color image to grayscale<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <param name="r">Red component ratio (filter) of the mixer filter</param>
		/// <param name="g">Green component ratio (filter) of the mixer filter</param>
		/// <param name="b">Blue component ratio (filter) of the mixer filter</param>
		/// <param name="c">Cyan component ratio (filter) of the mixer filter</param>
		/// <param name="m">Magenta component ratio (filter) of the mixer filter</param>
		/// <param name="y">Yellow component ratio (filter) of the mixer filter</param>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ConvertToGrayscale(int r, int g, int b, int c, int m, int y)
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ConvertToGrayscale( r, g, b, c, m, y, _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}
		/// <summary>
		/// Applies sepia tone coloring on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplySepia()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplySepia( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply an antique filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyAntique()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyAntique( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a litho filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyLitho()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyLitho( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a solarize filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplySolarize()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplySolarize( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a soft glow filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplySoftGlow()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplySoftGlow( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a watercolor filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyWatercolor()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyWatercolor( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a metallic filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyMetallic()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyMetallic( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a oilify filter on an image.<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyOilify()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyOilify( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a posterize filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyPosterize()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				// The instance path uses LEAD's Posterize and Sharpen. It does not call
				// Fermat.ApplyPosterize, which the static overloads use.
				bool retVal = LT_ApplyPosterize( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}
		/// <summary>
		/// Apply a sketch filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplySketch ()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplySketch( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a vivid filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyVivid ()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyVivid( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		/// <summary>
		/// Apply a cartoon filter on an image<para/>
		/// This method will also update the SmartImageData metadata object
		/// to correspond to CustomRendered = true.
		/// </summary>
		/// <returns>A flag that indicates if the operation succeeded</returns>
		public bool ApplyCartoon ()
		{
			if (this._UnderlyingLeadBitmap != null)
			{
				bool retVal = LT_ApplyCartoon( _UnderlyingLeadBitmap );
				if(retVal)
				{
					_CurrentSmartImageData.SetCustomRendered (true);
				}
				return retVal;
			}
			return false;
		}

		#endregion

		#region Imaging Variaton generation
		/// <summary>
		/// Designed to work with the nup of images. This algorithm
		/// will control how much dimming occurs as the user moves up or down 
		/// in the image batch
		/// </summary>
		/// <param name="i">index of the image within the nup</param>
		/// <param name="totalVariations">count of variations to produce</param>
		/// <remarks>the input bitmap's metadata is altered to reflect the change</remarks>
		public void ApplyExposureVariationForIndex(int i, int totalVariations)
		{
			//Keeps track of the steps within the completely normal range
			int totalVariationRange1 = 160;

			//Intermediate step
			int totalVariationStep = 2 * (totalVariationRange1 / totalVariations);

			//Starting clip value is shadowBoundary = currentClipValue - variationStep;
			int totalVariationRange1Max = (totalVariations / 2) * totalVariationStep;

			//This is normal var 2
			int shadowBoundary = i < totalVariations / 2 ?  totalVariationRange1Max - totalVariationStep * i : 0;


			//Keeps track of the steps within the completely normal range
			int totalVariationRange2 = 128;

			//Intermediate step
			int totalVariationHighStep = 2 * (totalVariationRange2 / totalVariations);

			//Starting clip value is highlightBoundary = hightCurrentClipValue + hightStep;
			int totalVariationRange2Max = 256;

			//This is normal var 2
			int highlightBoundary = i > totalVariations / 2 ?  totalVariationRange2Max - totalVariationHighStep * (i - totalVariations / 2) : 255;
			
			_HPDebug.Format("Contrast stretch: index {0} has shadow point {1} and highlight point {2}", i, shadowBoundary, highlightBoundary);

			// Only the end points vary; mid tone 128 and gamma 1.0 stay fixed. With 9 variations
			// the shadow step is 2 * (160 / 9) = 34, so shadows run 136, 102, 68, 34 for i = 0..3
			// and 0 after. The highlight step is 2 * (128 / 9) = 28, giving 255 up to i = 4 and
			// then 228, 200, 172, 144. totalVariations is a divisor and must not be 0.
			ApplyContrastStretch (shadowBoundary, highlightBoundary, 128, 1.0);
		}

		/// <summary>
		/// Designed to work with the nup of images. This algorithm
		/// will control how much brightness occurs as the user moves up or down 
		/// in the image batch
		/// </summary>
		/// <param name="i">index of the image within the nup</param>
		/// <param name="totalVariations">count of variations to produce</param>
		/// <remarks>the input bitmap's metadata is altered to reflect the change</remarks>
		public void ApplyBrightnessVariationForIndex(int i, int totalVariations)
		{
			//Keeps track of the complete range to work with
			int totalRange = 2 * 96;

			//Intermediate step
			int targetStep = totalRange / totalVariations;

			//Starting value is the low end of the range
			int currentClipValue = -1 * (totalRange / 2);
			// With 8 variations the step is 192 / 8 = 24, so i = 0..7 give -96, -72 and so on,
			// reaching 0 at i = 4 and 72 at i = 7. Integer division drops remainders: with 9 the
			// step is 21, and i = 4 gives -12.
			int target = currentClipValue + (targetStep * i);
			//Clamp to 255 at extreme
			if (target == 256)
				target = 255;
			// Only the exact values 256 and -256 are changed; any other value passes through.
			if (target == -256)
				target = -255;

			_HPDebug.Format("Brightness: index {0} has variation value {1}", i, target);

			ApplyBrightnessShift(target);
		}

		/// <summary>
		/// Designed to work with the nup of images. This algorithm
		/// will control how much brightness occurs as the user moves up or down 
		/// in the image batch
		/// </summary>
		/// <param name="i">index of the image within the nup</param>
		/// <param name="totalVariations">count of variations to produce</param>
		/// <remarks>the input bitmap's metadata is altered to reflect the change</remarks>
		public void ApplyDigitalFlashVariationForIndex(int i, int totalVariations)
		{
			//Keeps track of the complete range to work with
			int totalRange = 2 * 128;

			//Intermediate step
			int targetStep = totalRange / totalVariations;

			//Starting value is the low end of the range
			int currentClipValue = -1 * (totalRange / 2);
			int target = currentClipValue + (targetStep * i);
			//Clamp to 255 at extreme
			if (target == 256)
				target = 255;
			if (target == -256)
				target = -255;

			_HPDebug.Format("Digital Flash: index {0} has variation value {1}", i, target);

			// With 8 variations the strength runs from -128 to 96 in steps of 32, and i = 4 gives
			// 0. The metadata stores the magnitude of each.
			ApplyAdaptiveLighting (target, 128);
		}

		/// <summary>
		/// Designed to work with the nup of images. This algorithm
		/// will control how much contrast occurs as the user moves up or down 
		/// in the image batch
		/// </summary>
		/// <param name="i">index of the image within the nup</param>
		/// <param name="totalVariations">count of variations to produce</param>
		/// <remarks>the input bitmap's metadata is altered to reflect the change</remarks>
		public void ApplyContrastVariationForIndex(int i, int totalVariations)
		{
			//Keeps track of the complete range to work with
			int totalRange = 2 * 256;

			//Intermediate step
			int targetStep = totalRange / totalVariations;

			//Starting value is the low end of the range
			int currentClipValue = -1 * (totalRange / 2);
			// With 8 variations the step is 512 / 8 = 64. i = 0 gives -256, which the clamp turns
			// into -255; i = 4 gives 0 and i = 7 gives 192.
			int target = currentClipValue + (targetStep * i);
			//Clamp to 255 at extreme
			if (target == 256)
				target = 255;
			if (target == -256)
				target = -255;

			_HPDebug.Format("Contrast: index {0} has variation value {1}", i, target);

			// ApplyContrastShift maps -255 to -1000, and every call sets exposure mode 1,
			// including a call with 0.
			ApplyContrastShift (target);
		}

		/// <summary>
		/// Designed to work with the nup of images. This algorithm
		/// will control how sharp or smooth the image becomes as the user moves up or down 
		/// in the image batch
		/// </summary>
		/// <param name="i">index of the image within the nup</param>
		/// <param name="totalVariations">count of variations to produce</param>
		/// <remarks>the input bitmap's metadata is altered to reflect the change</remarks>
		public void ApplySharpnessVariationForIndex(int i, int totalVariations)
		{
			//Keeps track of the complete range to work with
			int totalRange = 2 * 256;

			//Intermediate step
			int targetStep = totalRange / totalVariations;

			//Starting value is the low end of the range
			int currentClipValue = -1 * (totalRange / 2);
			int target = 0;

			target = currentClipValue + (targetStep * i);

			//Clamp to 255 at extreme
			if (target == 256)
				target = 255;
			if (target == -256)
				target = -255;

			// Only the magnitude is passed on; the sign is replaced by the choice of method below.
			target = Math.Abs (target);

			// Indices below totalVariations / 2 smooth and the rest sharpen. With 8 variations, i
			// = 0..3 smooth by 255, 192, 128, 64, and i = 4..7 sharpen by 0, 64, 128, 192.
			if (i < totalVariations / 2)
			{
				_HPDebug.Format("Smoothness: index {0} has variation value {1}", i, target);
				ApplySmoothnessShift (target);
			}
			else
			{
				_HPDebug.Format("Sharpness: index {0} has variation value {1}", i, target);
				ApplySharpnessShift (target);
			}
		}

		/// <summary>
		/// Designed to work with the nup of images. This algorithm
		/// will control how much brightness occurs as the user moves up or down 
		/// in the image batch
		/// </summary>
		/// <param name="i">index of the image within the nup</param>
		/// <param name="totalVariations">count of variations to produce</param>
		/// <remarks>the input bitmap's metadata is altered to reflect the change</remarks>
		public void ApplyBWVariationForIndex(int i, int totalVariations)
		{
			//Applies a tweak to filter the 3 input colors
			int r = 0;
			int g = 0;
			int b = 0;
			int c = 0;
			int m = 0;
			int y = 0;
			// The index selects one of nine fixed mixer filters. Indices outside 0..8 leave all
			// six at 0, the same filter as indices 4 and 8.
			switch(i)
			{
				case  0: r = 255; g = 0;   b = 0;   c = 0; m = 0; y = 0; break;    //r= 255
				case  1: r = 0;   g = 255; b = 0;   c = 0; m = 0; y = 0; break;    //g= 255
				case  2: r = 0;   g = 0;   b = 255; c = 0; m = 0; y = 0; break;    //b= 255
				case  3: r = 0;   g = 0;   b = 0;   c = 255; m = 0; y = 0; break;  //c= 255
				case  4: r = 0;   g = 0;   b = 0;   c = 0; m = 0; y = 0; break;  
				case  5: r = 0;   g = 0;   b = 0;   c = 0; m = 255; y = 0; break;  //m= 255
				case  6: r = 0;   g = 0;   b = 0;   c = 0; m = 0; y = 255; break;  //y= 255
				case  7: r = 255; g = 128; b = 0;   c = 0; m = 0; y = 0; break;
				case  8: r = 0;   g = 0;   b = 0;   c = 0; m = 0; y = 0; break;
			}
			_HPDebug.Format("B&W: index {0} has filter r = {1}, g = {2}, b= {3}, c = {4}, m = {5}, y = {6}", i, r, g, b, c, m, y);
			
			ConvertToGrayscale (r, g, b, c, m, y);
		}

		/// <summary>
		/// Designed to work with the nup of images. This algorithm
		/// will control how much saturation occurs as the user moves up or down 
		/// in the image batch
		/// </summary>
		/// <param name="i">index of the image within the nup</param>
		/// <param name="totalVariations">count of variations to produce</param>
		/// <remarks>the input bitmap's metadata is altered to reflect the change</remarks>
		public void ApplySaturationVariationForIndex(int i, int totalVariations)
		{
			//Keeps track of the complete range to work with
			float totalRange = 2f;

			//Intermediate step
			float targetStep = totalRange / totalVariations;

			//Starting value is the low end of the range
			float currentClipValue = 1f - (totalRange / 2f);
			// With 8 variations the step is 0.25, so the factor runs 0, 0.25 and so on,
			// reaching the neutral 1.0 at i = 4 and 1.75 at i = 7.
			float target = currentClipValue + (targetStep * i);

			_HPDebug.Format("Saturation: index {0} has variation value {1}", i, target);

			ApplyColorSaturationShift((double) target);
		}

		/// <summary>
		/// Designed to work with the nup of images. This algorithm
		/// will control how much brightness occurs as the user moves up or down 
		/// in the image batch
		/// </summary>
		/// <param name="i">index of the image within the nup</param>
		/// <param name="totalVariations">count of variations to produce</param>
		/// <remarks>the input bitmap's metadata is altered to reflect the change</remarks>
		public void ApplyTemperatureVariationForIndex(int i, int totalVariations)
		{
			//Keeps track of the complete range to work with
			int totalRange = 2 * 128;

			//Intermediate step
			int targetStep = totalRange / totalVariations;

			//Starting value is the low end of the range
			int currentClipValue = -1 * (totalRange / 2);
			// With 8 variations the shift runs from -128 to 96 in steps of 32, staying inside the
			// documented -128..127.
			int target = currentClipValue + (targetStep * i);

			//Clamp to 255 at extreme
			if (target == 256)
				target = 255;
			if (target == -256)
				target = -255;

			_HPDebug.Format("Color Temperature: index {0} has variation value {1}", i, target);
			ApplyColorTemperatureShift((double) target);
		}

		#endregion

		#region Operation progress event mechanism for auto-enhancement and autoyred-eye methods

		/// <summary>
		/// Operation progress delegate event
		/// </summary>
		public event BitmapOperationProgressDelegate OperationProgressDelegate;

		#endregion

		#region High level operations methods

		/// <summary>
		/// Identifies whether an auto-enhancement action is necessary.
		/// </summary>
		/// <returns>true if the image needs auto-enhancement, false otherwise</returns>
		public bool NeedAutoEnhancement()
		{
			return NeedAutoEnhancement(null, null);
		}

		/// <summary>
		/// Identifies whether an auto-enhancement action is necessary.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		/// <returns>true if the image needs auto-enhancement, false otherwise</returns>
		public bool NeedAutoEnhancement(BitmapOperationProgressDelegate progressDelegate)
		{
			return NeedAutoEnhancement(progressDelegate, null);
		}

		/// <summary>
		/// Identifies whether an auto-enhancement action is necessary.
		/// </summary>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		/// <returns>true if the image needs auto-enhancement, false otherwise</returns>
		public bool NeedAutoEnhancement(object callerContext)
		{
			return NeedAutoEnhancement(null, callerContext);
		}

		/// <summary>
		/// Identifies whether an auto-enhancement action is necessary.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		/// <returns>true if the image needs auto-enhancement, false otherwise</returns>
		public bool NeedAutoEnhancement(BitmapOperationProgressDelegate progressDelegate, object callerContext)
		{
			// One args object serves both the 0% and the 100% notification, so a handler sees the
			// same instance twice.
			BitmapOperationProgressArgs progressArgs = new BitmapOperationProgressArgs
				("NeedAutoEnhancement", 0, callerContext);
			if (progressDelegate != null)
			{
				// The caller's delegate is attached to the event only for this call. Handlers
				// already on the event are notified as well.
				OperationProgressDelegate += progressDelegate;
			}
			bool needAutoEnhance = true;
			try
			{
				progressArgs.OperationProgressPercent = 0;
				if (OperationProgressDelegate != null)
				{
					// Handlers run synchronously on the calling thread and may set OperationCancel
					// on the shared args.
					OperationProgressDelegate(this, progressArgs);
				}

				if (progressArgs.OperationCancel)
				{
					// Cancelling at the 0% callback throws here, and the catch below turns that
					// into false without evaluating the flags. A cancel set at the 100% callback
					// has no effect.
					throw new Exception("Operation cancelled");
				}

				#region Calculations
				//Don't run adjustment if these filters are already set:
				// .SmartImageData.CustomRendered
				// .SmartImageData.LC_EnhancementLevel > 0
				// .SmartImageData.ExposureMode == 1
				// .SmartImageData.Contrast != 0
				if(_CurrentSmartImageData.GetCustomRendered ())
				{
					// CustomRendered is set by every colour and filter method in this class, the
					// LC level by adaptive lighting, and exposure mode 1 by ApplyContrastStretch
					// and ApplyContrastShift.
					needAutoEnhance = false;
				}
				else if(_CurrentSmartImageData.GetLCEnhancementLevel () != 0)
				{
					needAutoEnhance = false;
				}
				else if(_CurrentSmartImageData.GetExposureMode () == 1)
				{
					needAutoEnhance = false;
				}
				else if(_CurrentSmartImageData.GetContrast () != 0)
				{
					needAutoEnhance = false;
				}
				else
				{
					needAutoEnhance = true;
				}
				#endregion

				progressArgs.OperationProgressPercent = 100;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}
			}
			catch (Exception e)
			{
				_HPDebug.Format("Exception: {0}", e.ToString());
				// Any exception, including cancellation, reports false. False therefore means
				// either that no enhancement is needed or that the check did not finish.
				needAutoEnhance = false;
				//Swallow the exception
			}
			//Remove the delegate
			if (progressDelegate != null)
			{
				// Since the catch takes every exception, this removal runs on every path, and the
				// delegate never stays attached.
				OperationProgressDelegate -= progressDelegate;
			}
			return needAutoEnhance;
		}


		/// <summary>
		/// Executes an auto-enhancement action on this bitmap.
		/// </summary>
		public void AutoEnhanceAndAutoRedEyeCorrect()
		{
			AutoEnhanceAndAutoRedEyeCorrect(null, null);
		}

		/// <summary>
		/// Executes an auto-enhancement action on this bitmap.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		public void AutoEnhanceAndAutoRedEyeCorrect(BitmapOperationProgressDelegate progressDelegate)
		{
			AutoEnhanceAndAutoRedEyeCorrect(progressDelegate, null);
		}

		/// <summary>
		/// Executes an auto-enhancement action on this bitmap.
		/// </summary>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		public void AutoEnhanceAndAutoRedEyeCorrect(object callerContext)
		{
			AutoEnhanceAndAutoRedEyeCorrect(null, callerContext);
		}

		/// <summary>
		/// Executes an auto-enhancement action on this bitmap.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		public void AutoEnhanceAndAutoRedEyeCorrect(BitmapOperationProgressDelegate progressDelegate, object callerContext)
		{
			BitmapOperationProgressArgs progressArgs = new BitmapOperationProgressArgs
				("AutoEnhanceAndAutoRedEyeCorrect", 0, callerContext);
			if (progressDelegate != null)
			{
				OperationProgressDelegate += progressDelegate;
			}
			try
			{
				progressArgs.OperationProgressPercent = 0;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}

				if (progressArgs.OperationCancel)
				{
					throw new Exception("Operation cancelled");
				}		
				
				#region AutoEnhancement
				// The nested checks raise their own progress events, named NeedAutoEnhancement and
				// NeedAutoRedEyeCorrection, to every handler attached at this point, including the
				// caller's delegate.
				if(NeedAutoEnhancement())
				{
					// Adaptive lighting runs before the contrast stretch. It is the step that
					// records the LC level blocking a second automatic pass.
					this.AutoApplyAdaptiveLighting();
					this.AutoApplyContrastStretch();
				}
				#endregion
				#region AutoRedEyeCorrection
				if(NeedAutoRedEyeCorrection())
				{
					this.AutoApplyRedEye();
				}
				#endregion
				progressArgs.OperationProgressPercent = 100;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}
			}
			catch (Exception e)
			{
				// A cancelled or failed run leaves applied whatever steps had completed; nothing
				// is rolled back.
				_HPDebug.Format("Exception: {0}", e.ToString());
				//Swallow the exception
			}
			//Remove the delegate
			if (progressDelegate != null)
			{
				OperationProgressDelegate -= progressDelegate;
			}
		}

		
		/// <summary>
		/// Executes an auto-enhancement action on this bitmap.
		/// </summary>
		public void AutoEnhance()
		{
			AutoEnhance(null, null);
		}

		/// <summary>
		/// Executes an auto-enhancement action on this bitmap.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		public void AutoEnhance(BitmapOperationProgressDelegate progressDelegate)
		{
			AutoEnhance(progressDelegate, null);
		}

		/// <summary>
		/// Executes an auto-enhancement action on this bitmap.
		/// </summary>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		public void AutoEnhance(object callerContext)
		{
			AutoEnhance(null, callerContext);
		}

		/// <summary>
		/// Executes an auto-enhancement action on this bitmap.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		public void AutoEnhance(BitmapOperationProgressDelegate progressDelegate, object callerContext)
		{
			BitmapOperationProgressArgs progressArgs = new BitmapOperationProgressArgs
				("AutoEnhance", 0, callerContext);
			if (progressDelegate != null)
			{
				OperationProgressDelegate += progressDelegate;
			}
			try
			{
				progressArgs.OperationProgressPercent = 0;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}

				if (progressArgs.OperationCancel)
				{
					throw new Exception("Operation cancelled");
				}		
				
				#region Calculations	
				// This runs without the NeedAutoEnhancement check. Only
				// AutoApplyAdaptiveLighting's own LC-level guard can skip a step, and the contrast
				// stretch always runs.
				this.AutoApplyAdaptiveLighting();
				this.AutoApplyContrastStretch();
				#endregion

				progressArgs.OperationProgressPercent = 100;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}
			}
			catch (Exception e)
			{
				_HPDebug.Format("Exception: {0}", e.ToString());
				//Swallow the exception
			}
			//Remove the delegate
			if (progressDelegate != null)
			{
				OperationProgressDelegate -= progressDelegate;
			}
		}

		/// <summary>
		/// Identifies whether an auto-red-eye correction action is necessary.
		/// </summary>
		/// <returns>true if the image needs auto-red-eye correction, false otherwise</returns>
		public bool NeedAutoRedEyeCorrection()
		{
			return NeedAutoRedEyeCorrection(null, null);
		}

		/// <summary>
		/// Identifies whether an auto-red-eye correction action is necessary.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		/// <returns>true if the image needs auto-red-eye correction, false otherwise</returns>
		public bool NeedAutoRedEyeCorrection(BitmapOperationProgressDelegate progressDelegate)
		{
			return NeedAutoRedEyeCorrection(progressDelegate, null);
		}

		/// <summary>
		/// Identifies whether an auto-red-eye correction action is necessary.
		/// </summary>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		/// <returns>true if the image needs auto-red-eye correction, false otherwise</returns>
		public bool NeedAutoRedEyeCorrection(object callerContext)
		{
			return NeedAutoRedEyeCorrection(null, callerContext);
		}

		/// <summary>
		/// Identifies whether an auto-red-eye correction action is necessary.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		/// <returns>true if the image needs auto-red-eye correction, false otherwise</returns>
		public bool NeedAutoRedEyeCorrection(BitmapOperationProgressDelegate progressDelegate, object callerContext)
		{
			BitmapOperationProgressArgs progressArgs = new BitmapOperationProgressArgs
				("NeedAutoRedEyeCorrection", 0, callerContext);
			if (progressDelegate != null)
			{
				OperationProgressDelegate += progressDelegate;
			}
			bool needAutoRedEye = true;
			try
			{
				progressArgs.OperationProgressPercent = 0;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}

				if (progressArgs.OperationCancel)
				{
					throw new Exception("Operation cancelled");
				}		
				
				#region Calculations
				//Don't run adjustment if this filter is already set:
				// .SmartImageData.RedEyeRemovalLevel != 0
				if(_CurrentSmartImageData.GetRedEyeRemovalLevel () != 0)
				{
					needAutoRedEye = false;
				} 
				else 
				{
					needAutoRedEye = true;
				}
				#endregion
				
				progressArgs.OperationProgressPercent = 100;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}
			}
			catch (Exception e)
			{
				_HPDebug.Format("Exception: {0}", e.ToString());
				// Any exception, including cancellation, reports false, the same answer as an
				// already recorded red-eye level.
				needAutoRedEye = false;
				//Swallow the exception
			}
			//Remove the delegate
			if (progressDelegate != null)
			{
				OperationProgressDelegate -= progressDelegate;
			}
			return needAutoRedEye;
		}

		
		/// <summary>
		/// Executes an auto-red-eye correction action on this bitmap.
		/// </summary>
		public void AutoRedEyeCorrect()
		{
			AutoRedEyeCorrect(null, null);
		}

		/// <summary>
		/// Executes an auto-red-eye correction action on this bitmap.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		public void AutoRedEyeCorrect(BitmapOperationProgressDelegate progressDelegate)
		{
			AutoRedEyeCorrect(progressDelegate, null);
		}

		/// <summary>
		/// Executes an auto-red-eye correction action on this bitmap.
		/// </summary>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		public void AutoRedEyeCorrect(object callerContext)
		{
			AutoRedEyeCorrect(null, callerContext);
		}

		/// <summary>
		/// Executes an auto-red-eye correction action on this bitmap.
		/// </summary>
		/// <param name="progressDelegate">callback for class to use to indicate progress</param>
		/// <param name="callerContext">context that helps the class identify the object that is using this operation</param>
		public void AutoRedEyeCorrect(BitmapOperationProgressDelegate progressDelegate, object callerContext)
		{
			BitmapOperationProgressArgs progressArgs = new BitmapOperationProgressArgs
				("AutoRedEyeCorrect", 0, callerContext);
			if (progressDelegate != null)
			{
				OperationProgressDelegate += progressDelegate;
			}
			try
			{
				progressArgs.OperationProgressPercent = 0;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}

				if (progressArgs.OperationCancel)
				{
					throw new Exception("Operation cancelled");
				}		
				
				#region AutoRedEye
				// This runs whatever red-eye level is recorded, unlike
				// AutoEnhanceAndAutoRedEyeCorrect, which asks NeedAutoRedEyeCorrection first.
				this.AutoApplyRedEye();
				#endregion
				
				progressArgs.OperationProgressPercent = 100;
				if (OperationProgressDelegate != null)
				{
					OperationProgressDelegate(this, progressArgs);
				}
			}
			catch (Exception e)
			{
				_HPDebug.Format("Exception: {0}", e.ToString());
				//Swallow the exception
			}
			//Remove the delegate
			if (progressDelegate != null)
			{
				OperationProgressDelegate -= progressDelegate;
			}
		}

		#endregion
	}
}
