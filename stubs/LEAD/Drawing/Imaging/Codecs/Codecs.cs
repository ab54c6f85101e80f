// Stand-in for the LEAD imaging toolkit's file codecs (LEAD.Drawing.Imaging.Codecs.Codecs), built on
// System.Drawing/GDI+: file information, loading and saving pages, JPEG quality, EXIF comments and
// JPEG markers, and rotating a JPEG file.
// Formats GDI+ does not read or write here (PDF, FlashPix, CALS, PCX and the like) raise
// LEAD.Exception (FeatureNotSupported), as the toolkit does for a format it cannot handle.
// TransformFile rotates a JPEG by decoding it and encoding it again at the top quality (not by
// moving its coded blocks), keeping its APPn/COM segments.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LEAD.Drawing.Drawing2D;
using SDBitmap = System.Drawing.Bitmap;
using SDPixelFormat = System.Drawing.Imaging.PixelFormat;
using SDImageFormat = System.Drawing.Imaging.ImageFormat;

namespace LEAD.Drawing.Imaging.Codecs
{
	public class Codecs : IDisposable
	{
		/// <summary>What GetInfo reads. This stand-in always reads all of it.</summary>
		[Flags]
		public enum GetInfoFlagsConstants
		{
			None = 0,
			OnlyFirstFrame = 1,
			GetDimensions = 2,
			BasicInfo = 4,
			GetTotalPages = 8,
			TotalPages = GetTotalPages,
			cgifTotalPagesOnly = GetTotalPages,
			cgifBasicAndComments = 0x10
		}

		/// <summary>How a save treats an existing file (numbers as the program's LTModifyConstants).</summary>
		public enum SaveModifyConstants
		{
			Overwrite = 0,
			SingleFile = Overwrite,
			Append = 1,
			Replace = 2,
			Insert = 3,
			/// <summary>Overwrites, leaving the saved image as it was (this stand-in never changes it).</summary>
			SMC_PRESERVE_SRC = Overwrite
		}

		[Flags]
		public enum TransformFileConstants
		{
			ctffRotate90 = 1,
			ctffRotate180 = 2
		}

		/// <summary>Byte order of loaded 24-bit pixels; System.Drawing holds them blue-green-red.</summary>
		public enum LoadByteOrderConstants
		{
			BgrOrder = 0
		}

		/// <summary>The JPEG quality scheme passed to SetSaveQFactor (the program passes it as a number).</summary>
		public enum QFactorConstants
		{
		}

		private static readonly object _Lock = new object();
		/// <summary>Comments set for the next save or WriteComment, shared by every Codecs object.</summary>
		private static readonly Dictionary<Comment.TypeConstants, Comment> _Comments = new Dictionary<Comment.TypeConstants, Comment>();

		private MarkerCollection _Markers;
		private int _QFactor = 2;
		private int _SavePage = 1;
		private LoadByteOrderConstants _LoadByteOrder = LoadByteOrderConstants.BgrOrder;
		private PDFOptions _PDFOptions = new PDFOptions();

		private ImageFormat _InfoImageFormat = ImageFormat.Unknown;
		private PixelFormat _InfoPixelFormat = PixelFormat.Undefined;
		private Size _InfoSize = Size.Empty;
		private Size _InfoResolutionSize = Size.Empty;
		private int _InfoTotalPages;
		private ViewPerspective _InfoViewPerspective = ViewPerspective.TopLeft;
		private string _InfoCompress = string.Empty;

		public Codecs()
		{
		}

		#region Properties

		public ImageFormat InfoImageFormat { get { return _InfoImageFormat; } }
		public PixelFormat InfoPixelFormat { get { return _InfoPixelFormat; } }
		public Size InfoSize { get { return _InfoSize; } }
		/// <summary>Horizontal and vertical resolution in dots per inch.</summary>
		public Size InfoResolutionSize { get { return _InfoResolutionSize; } }
		public int InfoTotalPages { get { return _InfoTotalPages; } }
		public ViewPerspective InfoViewPerspective { get { return _InfoViewPerspective; } }
		/// <summary>The compression of the file's pixels ("JPEG", "LZW", "None", ...).</summary>
		public string InfoCompress { get { return _InfoCompress; } }

		/// <summary>The page (1-based) that a Replace or Insert save works on.</summary>
		public int SavePage
		{
			get { return _SavePage; }
			set { _SavePage = value; }
		}

		/// <summary>Whether gray pages are saved without a palette. GDI+ writes gray pages with their
		/// gray palette either way, so the flag is only held.</summary>
		public bool SaveNoPalette { get; set; }

		public LoadByteOrderConstants LoadByteOrder
		{
			get { return _LoadByteOrder; }
			set { _LoadByteOrder = value; }
		}

		/// <summary>Options for PDF files. PDF support is a locked feature, so they are only held.</summary>
		public PDFOptions PDFOptions
		{
			get { return _PDFOptions; }
			set { _PDFOptions = value; }
		}

		#endregion

		#region Information

		public void GetInfo(string fileName, int page)
		{
			GetInfo(fileName, page, GetInfoFlagsConstants.None);
		}

		public void GetInfo(string fileName, int page, GetInfoFlagsConstants flags)
		{
			Probe probe = Probe.Of(ReadFile(fileName), page);
			_InfoImageFormat = probe.Format;
			_InfoPixelFormat = probe.PixelFormat;
			_InfoSize = probe.Size;
			_InfoResolutionSize = probe.Resolution;
			_InfoTotalPages = probe.Pages;
			_InfoViewPerspective = probe.ViewPerspective;
			_InfoCompress = probe.Compress;
		}

		#endregion

		#region Loading

		/// <summary>Loads pages firstPage..lastPage (1-based; -1 = the last page) of a file into image.</summary>
		public void Load(Image image, string fileName, PixelFormat pixelFormat, int firstPage, int lastPage)
		{
			Load(image, ReadFile(fileName), pixelFormat, firstPage, lastPage);
		}

		/// <summary>Loads pages of an image file held in memory.</summary>
		public void Load(Image image, byte[] buffer, PixelFormat pixelFormat, int firstPage, int lastPage)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			if (buffer == null)
				throw new ArgumentNullException("buffer");
			Probe probe = Probe.Of(buffer, 1);
			List<SDBitmap> frames = new List<SDBitmap>();
			using (MemoryStream ms = new MemoryStream(buffer))
			using (System.Drawing.Image decoded = Decode(ms))
			{
				int pages = PageCount(decoded);
				int first = firstPage < 1 ? 1 : firstPage;
				int last = (lastPage < 1 || lastPage > pages) ? pages : lastPage;
				if (first > pages)
					throw new LEAD.Exception(LEAD.Exception.NotFound, "The file has no page " + first + ".");
				for (int page = first; page <= last; page++)
				{
					if (pages > 1)
						decoded.SelectActiveFrame(new FrameDimension(decoded.FrameDimensionsList[0]), page - 1);
					frames.Add(Convert(decoded, pixelFormat));
				}
			}
			image.SetFrames(frames);
			image.SetRawFormat(probe.Format);
		}

		/// <summary>Loads the stamp (the small preview picture) a JPEG file keeps in its EXIF data.</summary>
		public void LoadStamp(Image image, string fileName)
		{
			byte[] bytes = ReadFile(fileName);
			ExifData exif = JpegFile.IsJpeg(bytes) ? JpegFile.Parse(bytes).ReadExif() : null;
			if (exif == null || exif.Thumbnail == null)
				throw new LEAD.Exception(LEAD.Exception.NotFound, "The file has no stamp.");
			Load(image, exif.Thumbnail, PixelFormat.Format24bppRgb, 1, 1);
		}

		#endregion

		#region Saving

		public void SetSaveQFactor(QFactorConstants scheme, int qFactor)
		{
			if (qFactor < 2 || qFactor > 255)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "The quality factor must be 2 to 255.");
			_QFactor = qFactor;
		}

		public void Save(Image image, string fileName, ImageFormat format, PixelFormat pixelFormat)
		{
			Save(image, fileName, format, pixelFormat, SaveModifyConstants.Overwrite);
		}

		public void Save(Image image, string fileName, ImageFormat format, PixelFormat pixelFormat, SaveModifyConstants modify)
		{
			SaveToFile(image, fileName, format, pixelFormat, modify, Size.Empty);
		}

		/// <summary>Saves with a stamp of stampSize (a JPEG keeps it in its EXIF data).</summary>
		public void Save(Image image, string fileName, ImageFormat format, PixelFormat pixelFormat, Size stampSize, PixelFormat stampPixelFormat)
		{
			SaveToFile(image, fileName, format, pixelFormat, SaveModifyConstants.Overwrite, stampSize);
		}

		public void Save(Image image, Stream stream, ImageFormat format, PixelFormat pixelFormat, SaveModifyConstants modify)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			byte[] bytes = Encode(Pages(image, format), format, pixelFormat, Size.Empty);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>Saves to memory and returns the file's bytes.</summary>
		public byte[] Save(Image image, ImageFormat format, PixelFormat pixelFormat)
		{
			return Encode(Pages(image, format), format, pixelFormat, Size.Empty);
		}

		private void SaveToFile(Image image, string fileName, ImageFormat format, PixelFormat pixelFormat, SaveModifyConstants modify, Size stampSize)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			List<SDBitmap> pages = Pages(image, format);
			List<SDBitmap> loaded = null;
			try
			{
				if (modify != SaveModifyConstants.Overwrite && IsTiff(format) && File.Exists(fileName))
				{
					Bitmap existing = new Bitmap();
					Load(existing, fileName, PixelFormat.DontCare, 1, -1);
					loaded = new List<SDBitmap>(existing.Frames);
					List<SDBitmap> all = new List<SDBitmap>(loaded);
					int at = Math.Max(0, Math.Min(all.Count, _SavePage - 1));
					if (modify == SaveModifyConstants.Append)
						all.AddRange(pages);
					else if (modify == SaveModifyConstants.Insert)
						all.InsertRange(at, pages);
					else
					{
						if (at < all.Count)
							all.RemoveAt(at);
						all.InsertRange(at, pages);
					}
					pages = all;
				}
				byte[] bytes = Encode(pages, format, pixelFormat, stampSize);
				try
				{
					File.WriteAllBytes(fileName, bytes);
				}
				catch (System.Exception ex)
				{
					throw new LEAD.Exception(LEAD.Exception.FileOpenError, "Cannot write " + fileName + ": " + ex.Message, ex);
				}
			}
			finally
			{
				if (loaded != null)
				{
					foreach (SDBitmap b in loaded)
						b.Dispose();
				}
			}
		}

		/// <summary>The pages a save writes: every page for TIFF, else the current page.</summary>
		private static List<SDBitmap> Pages(Image image, ImageFormat format)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			if (image.FrameCount == 0)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "The image is empty.");
			if (IsTiff(format))
				return new List<SDBitmap>(image.Frames);
			return new List<SDBitmap>(new SDBitmap[] { image.ActiveFrame });
		}

		private static bool IsTiff(ImageFormat format)
		{
			return format == ImageFormat.Tif || format == ImageFormat.TifLzw || format == ImageFormat.Exif || format == ImageFormat.ExifYcc;
		}

		private static bool IsJpeg(ImageFormat format)
		{
			return format == ImageFormat.Jpeg || format == ImageFormat.JTif || IsExifJpeg(format);
		}

		private static bool IsExifJpeg(ImageFormat format)
		{
			return format == ImageFormat.ExifJpeg422 || format == ImageFormat.ExifJpeg411;
		}

		private byte[] Encode(List<SDBitmap> pages, ImageFormat format, PixelFormat pixelFormat, Size stampSize)
		{
			List<SDBitmap> converted = new List<SDBitmap>();
			try
			{
				foreach (SDBitmap page in pages)
					converted.Add(Convert(page, pixelFormat == PixelFormat.DontCare && IsJpeg(format) ? PixelFormat.Format24bppRgb : pixelFormat));
				if (IsJpeg(format))
					return EncodeJpeg(converted[0], JpegQuality(_QFactor), IsExifJpeg(format), stampSize);
				if (IsTiff(format))
					return EncodeTiff(converted);
				SDImageFormat systemFormat;
				switch (format)
				{
					case ImageFormat.Bmp: systemFormat = SDImageFormat.Bmp; break;
					case ImageFormat.Png: systemFormat = SDImageFormat.Png; break;
					case ImageFormat.Gif: systemFormat = SDImageFormat.Gif; break;
					default:
						throw new LEAD.Exception(LEAD.Exception.FeatureNotSupported, "Saving in the " + format + " format is not supported.");
				}
				using (MemoryStream ms = new MemoryStream())
				{
					converted[0].Save(ms, systemFormat);
					return ms.ToArray();
				}
			}
			finally
			{
				foreach (SDBitmap b in converted)
					b.Dispose();
			}
		}

		/// <summary>GDI+ JPEG quality (1-100) for a quality factor (2 = best, 255 = smallest).</summary>
		private static long JpegQuality(int qFactor)
		{
			return Math.Max(1, Math.Min(100, 100 - (qFactor - 2) * 99 / 253));
		}

		private static ImageCodecInfo Encoder(SDImageFormat format)
		{
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
			{
				if (codec.FormatID == format.Guid)
					return codec;
			}
			throw new LEAD.Exception(LEAD.Exception.FeatureNotSupported, "No encoder for " + format + ".");
		}

		private static byte[] EncodeJpegPixels(SDBitmap bitmap, long quality)
		{
			using (MemoryStream ms = new MemoryStream())
			using (EncoderParameters parameters = new EncoderParameters(1))
			{
				parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
				bitmap.Save(ms, Encoder(SDImageFormat.Jpeg), parameters);
				return ms.ToArray();
			}
		}

		/// <summary>Encodes a JPEG and writes its metadata: the current markers (if set), the comments
		/// set for saving, and a stamp.</summary>
		private byte[] EncodeJpeg(SDBitmap bitmap, long quality, bool exifFormat, Size stampSize)
		{
			JpegFile jpeg = JpegFile.Parse(EncodeJpegPixels(bitmap, quality));
			if (_Markers != null && _Markers.Count > 0)
			{
				jpeg.Segments.RemoveAll(s => (s.Marker >= 0xe0 && s.Marker <= 0xef) || s.Marker == 0xfe);
				List<JpegFile.Segment> markers = new List<JpegFile.Segment>();
				foreach (JpegFile.Segment m in _Markers.Markers)
					markers.Add(new JpegFile.Segment(m.Marker, (byte[]) m.Data.Clone()));
				jpeg.Segments.InsertRange(0, markers);
			}
			ExifData exif = jpeg.ReadExif();
			bool hadStamp = exif != null && exif.Thumbnail != null;
			Dictionary<Comment.TypeConstants, Comment> comments = PendingComments();
			if (exif == null && (exifFormat || comments.Count > 0 || stampSize != Size.Empty))
			{
				exif = new ExifData();
				Comment version = new Comment();
				version.Type = Comment.TypeConstants.ExifVersion;
				version.ByteArray = new byte[] { (byte) '0', (byte) '2', (byte) '2', (byte) '0' };
				exif.SetComment(version);
			}
			if (exif == null)
				return jpeg.ToBytes();
			foreach (Comment c in comments.Values)
				exif.SetComment(c);
			if (stampSize != Size.Empty)
				exif.Thumbnail = Stamp(bitmap, stampSize);
			else if (hadStamp)
				exif.Thumbnail = Stamp(bitmap, new Size(160, 120));
			if (jpeg.ExifSegment == null)
				jpeg.Segments.RemoveAll(s => s.Marker == 0xe0);
			jpeg.WriteExif(exif);
			return jpeg.ToBytes();
		}

		/// <summary>A small JPEG of the picture that fits in size.</summary>
		private static byte[] Stamp(SDBitmap bitmap, Size size)
		{
			double scale = Math.Min((double) size.Width / bitmap.Width, (double) size.Height / bitmap.Height);
			int w = Math.Max(1, (int) Math.Round(bitmap.Width * scale));
			int h = Math.Max(1, (int) Math.Round(bitmap.Height * scale));
			using (SDBitmap small = Image.Scaled(bitmap, w, h, true))
			using (SDBitmap opaque = Image.CopyOf(small))
			{
				return EncodeJpegPixels(opaque, 85);
			}
		}

		/// <summary>A TIFF file of uncompressed RGB pages, each with its resolution (GDI+ here can neither
		/// add pages to one file nor write a page's resolution).</summary>
		private static byte[] EncodeTiff(List<SDBitmap> pages)
		{
			MemoryStream file = new MemoryStream();
			BinaryWriter w = new BinaryWriter(file);
			w.Write((byte) 'I');
			w.Write((byte) 'I');
			w.Write((ushort) 42);
			long link = file.Position;
			w.Write((uint) 0);
			foreach (SDBitmap page in pages)
			{
				int width = page.Width, height = page.Height;
				int[] argb = Image.ReadArgb(page);
				long pixelsAt = file.Position;
				for (int i = 0; i < argb.Length; i++)
				{
					w.Write((byte) (argb[i] >> 16));
					w.Write((byte) (argb[i] >> 8));
					w.Write((byte) argb[i]);
				}
				if ((file.Position & 1) == 1)
					w.Write((byte) 0);
				long bitsAt = file.Position;
				w.Write((ushort) 8); w.Write((ushort) 8); w.Write((ushort) 8);
				long resolutionAt = file.Position;
				w.Write((uint) Math.Round(Image.Dpi(page.HorizontalResolution))); w.Write((uint) 1);
				w.Write((uint) Math.Round(Image.Dpi(page.VerticalResolution))); w.Write((uint) 1);
				long directoryAt = file.Position;
				long here = file.Position;
				file.Position = link;
				w.Write((uint) directoryAt);
				file.Position = here;
				ushort[][] tags = new ushort[][]
				{
					new ushort[] { 256, 4 }, new ushort[] { 257, 4 }, new ushort[] { 258, 3 }, new ushort[] { 259, 3 },
					new ushort[] { 262, 3 }, new ushort[] { 273, 4 }, new ushort[] { 277, 3 }, new ushort[] { 278, 4 },
					new ushort[] { 279, 4 }, new ushort[] { 282, 5 }, new ushort[] { 283, 5 }, new ushort[] { 284, 3 },
					new ushort[] { 296, 3 }
				};
				uint[] values = new uint[]
				{
					(uint) width, (uint) height, (uint) bitsAt, 1, 2, (uint) pixelsAt, 3, (uint) height,
					(uint) (width * height * 3), (uint) resolutionAt, (uint) resolutionAt + 8, 1, 2
				};
				uint[] counts = new uint[] { 1, 1, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
				w.Write((ushort) tags.Length);
				for (int i = 0; i < tags.Length; i++)
				{
					w.Write(tags[i][0]);
					w.Write(tags[i][1]);
					w.Write(counts[i]);
					if (tags[i][1] == 3 && counts[i] == 1)
					{
						w.Write((ushort) values[i]);
						w.Write((ushort) 0);
					}
					else
						w.Write(values[i]);
				}
				link = file.Position;
				w.Write((uint) 0);
			}
			w.Flush();
			return file.ToArray();
		}

		#endregion

		#region Transform

		/// <summary>Rotates the pixels of a JPEG file by 90, 180 or 270 (90 | 180) degrees into destination
		/// (which may be the source). The picture is decoded and encoded again at the top quality; its
		/// APPn/COM segments are kept, its stamp is rotated with it.</summary>
		public void TransformFile(string sourceFile, string destinationFile, TransformFileConstants flags, int page)
		{
			byte[] bytes = ReadFile(sourceFile);
			if (!JpegFile.IsJpeg(bytes))
				throw new LEAD.Exception(LEAD.Exception.FeatureNotSupported, "Only JPEG files can be transformed.");
			RotateFlipType rotation;
			bool rotate90 = (flags & TransformFileConstants.ctffRotate90) != 0;
			bool rotate180 = (flags & TransformFileConstants.ctffRotate180) != 0;
			if (rotate90 && rotate180)
				rotation = RotateFlipType.Rotate270FlipNone;
			else if (rotate90)
				rotation = RotateFlipType.Rotate90FlipNone;
			else if (rotate180)
				rotation = RotateFlipType.Rotate180FlipNone;
			else
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "No transformation given.");

			JpegFile source = JpegFile.Parse(bytes);
			byte[] encoded;
			using (MemoryStream ms = new MemoryStream(bytes))
			using (System.Drawing.Image decoded = Decode(ms))
			using (SDBitmap pixels = Image.RotateFlipped((SDBitmap) decoded, rotation))
			{
				encoded = EncodeJpegPixels(pixels, 100);
			}
			JpegFile result = JpegFile.Parse(encoded);
			result.Segments.RemoveAll(s => (s.Marker >= 0xe0 && s.Marker <= 0xef) || s.Marker == 0xfe);
			result.Segments.InsertRange(0, source.Segments.FindAll(s => (s.Marker >= 0xe0 && s.Marker <= 0xef) || s.Marker == 0xfe));
			ExifData exif = result.ReadExif();
			if (exif != null)
			{
				if (exif.Thumbnail != null)
				{
					try
					{
						using (MemoryStream ts = new MemoryStream(exif.Thumbnail))
						using (System.Drawing.Image thumb = Decode(ts))
						using (SDBitmap turned = Image.RotateFlipped((SDBitmap) thumb, rotation))
						{
							exif.Thumbnail = EncodeJpegPixels(turned, 85);
						}
					}
					catch (System.Exception)
					{
						exif.Thumbnail = null;
					}
				}
				if (rotation != RotateFlipType.Rotate180FlipNone)
				{
					ExifEntry x = exif.Find(ExifTag.ExifIfd, 0xa002);
					ExifEntry y = exif.Find(ExifTag.ExifIfd, 0xa003);
					if (x != null && y != null)
					{
						byte[] v = x.Value; ushort t = x.Type;
						x.Value = y.Value; x.Type = y.Type;
						y.Value = v; y.Type = t;
					}
				}
				result.WriteExif(exif);
			}
			WriteFile(destinationFile, result.ToBytes());
		}

		#endregion

		#region Comments and markers

		/// <summary>Reads one comment of a file (JPEG EXIF data or TIFF tags); null when the file has none.</summary>
		public Comment ReadComment(string fileName, int page, Comment.TypeConstants type)
		{
			ExifData exif = ReadMetadata(ReadFile(fileName));
			return exif == null ? null : exif.GetComment(type);
		}

		/// <summary>Sets a comment to be written by the next save or WriteComment (for every Codecs object).</summary>
		public void SetComment(Comment comment)
		{
			if (comment == null)
				throw new ArgumentNullException("comment");
			lock (_Lock)
			{
				_Comments[comment.Type] = comment.Copy();
			}
		}

		/// <summary>Drops a comment set for saving.</summary>
		public void ClearCommment(Comment.TypeConstants type)
		{
			lock (_Lock)
			{
				_Comments.Remove(type);
			}
		}

		/// <summary>Writes the comments set for saving into a JPEG file without touching its pixels.</summary>
		public void WriteComment(string fileName, int page)
		{
			byte[] bytes = ReadFile(fileName);
			if (!JpegFile.IsJpeg(bytes))
				throw new LEAD.Exception(LEAD.Exception.FeatureNotSupported, "Comments can be written into JPEG files only.");
			JpegFile jpeg = JpegFile.Parse(bytes);
			ExifData exif = jpeg.ReadExif() ?? new ExifData();
			foreach (Comment c in PendingComments().Values)
				exif.SetComment(c);
			jpeg.WriteExif(exif);
			WriteFile(fileName, jpeg.ToBytes());
		}

		/// <summary>The JPEG markers the next save writes (null: the encoder's own).</summary>
		public void SetCurrentMarkers(MarkerCollection markers)
		{
			_Markers = markers;
		}

		private static Dictionary<Comment.TypeConstants, Comment> PendingComments()
		{
			lock (_Lock)
			{
				return new Dictionary<Comment.TypeConstants, Comment>(_Comments);
			}
		}

		private static ExifData ReadMetadata(byte[] bytes)
		{
			if (JpegFile.IsJpeg(bytes))
				return JpegFile.Parse(bytes).ReadExif();
			if (Probe.IsTiff(bytes))
				return ExifData.Parse(bytes, 0, bytes.Length);
			return null;
		}

		#endregion

		#region Helpers

		internal static byte[] ReadFile(string fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");
			try
			{
				return File.ReadAllBytes(fileName);
			}
			catch (System.Exception ex)
			{
				throw new LEAD.Exception(LEAD.Exception.FileOpenError, "Cannot open " + fileName + ": " + ex.Message, ex);
			}
		}

		private static void WriteFile(string fileName, byte[] bytes)
		{
			string temp = fileName + ".tmp";
			try
			{
				File.WriteAllBytes(temp, bytes);
				if (File.Exists(fileName))
					File.Delete(fileName);
				File.Move(temp, fileName);
			}
			catch (System.Exception ex)
			{
				try { File.Delete(temp); } catch (System.Exception) { }
				throw new LEAD.Exception(LEAD.Exception.FileOpenError, "Cannot write " + fileName + ": " + ex.Message, ex);
			}
		}

		private static System.Drawing.Image Decode(Stream stream)
		{
			try
			{
				return System.Drawing.Image.FromStream(stream, false, true);
			}
			catch (System.Exception ex)
			{
				throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Cannot decode the image: " + ex.Message, ex);
			}
		}

		internal static int PageCount(System.Drawing.Image image)
		{
			try
			{
				if (image.FrameDimensionsList.Length > 0)
					return Math.Max(1, image.GetFrameCount(new FrameDimension(image.FrameDimensionsList[0])));
			}
			catch (System.Exception)
			{
			}
			return 1;
		}

		/// <summary>A copy of the current frame of an image in the given pixel format.</summary>
		private static SDBitmap Convert(System.Drawing.Image source, PixelFormat format)
		{
			switch (format)
			{
				case PixelFormat.Format24bppRgb:
				case PixelFormat.Format24bppBgr:
				case PixelFormat.Format48bppRgb:
				case PixelFormat.Format48bppBgr:
					return Draw(source, SDPixelFormat.Format24bppRgb);
				case PixelFormat.Format32bppArgb:
				case PixelFormat.Format32bppAbgr:
				case PixelFormat.Format64bppArgb:
				case PixelFormat.Format64bppAbgr:
					return Draw(source, SDPixelFormat.Format32bppArgb);
				case PixelFormat.Format32bppPArgb:
					return Draw(source, SDPixelFormat.Format32bppPArgb);
				case PixelFormat.Format8bppIndexed:
				case PixelFormat.GrayScale:
					if (source.PixelFormat == SDPixelFormat.Format8bppIndexed && format == PixelFormat.Format8bppIndexed)
						return (SDBitmap) source.Clone();
					return ImageProcessing.ImageProcessing.ToGray(source);
				case PixelFormat.Format1bppIndexed:
					return ImageProcessing.ImageProcessing.ToBilevel(source);
				default:
					return Image.CopyOf(source);
			}
		}

		private static SDBitmap Draw(System.Drawing.Image source, SDPixelFormat format)
		{
			SDBitmap result = new SDBitmap(source.Width, source.Height, format);
			result.SetResolution(LEAD.Drawing.Image.Dpi(source.HorizontalResolution), LEAD.Drawing.Image.Dpi(source.VerticalResolution));
			using (Graphics g = Graphics.FromImage(result))
			{
				if (format == SDPixelFormat.Format24bppRgb)
					g.Clear(Color.White);
				g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
			}
			return result;
		}

		public void Dispose()
		{
			_Markers = null;
			GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>Options for PDF files (PDF support is a locked feature of the toolkit).</summary>
	public class PDFOptions
	{
		public Size Resolution { get; set; }
		public int DisplayDepth { get; set; }
		public int TextAlpha { get; set; }
		public int GraphicsAlpha { get; set; }
		public bool UseLibFonts { get; set; }
		public bool SaveUseDPI { get; set; }
	}
}
