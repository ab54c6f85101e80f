// Stand-in for the LEAD imaging toolkit's image class (LEAD.Drawing.Image), built on
// System.Drawing: the pages (frames) of an image held as System.Drawing bitmaps.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using LEAD.Drawing.Drawing2D;
using SDBitmap = System.Drawing.Bitmap;
using SDPixelFormat = System.Drawing.Imaging.PixelFormat;
using LeadPixelFormat = LEAD.Drawing.Imaging.PixelFormat;
using LeadImageFormat = LEAD.Drawing.Imaging.ImageFormat;
using LeadBitmapData = LEAD.Drawing.Imaging.BitmapData;

namespace LEAD.Drawing
{
	public partial class Image : IDisposable, ICloneable
	{
		internal List<SDBitmap> Frames = new List<SDBitmap>();
		private int _ActiveFrameIndex;
		private SDBitmap _Linked;
		private ViewPerspective _ViewPerspective = ViewPerspective.TopLeft;
		private LeadImageFormat _RawFormat = LeadImageFormat.Unknown;

		internal Image()
		{
		}

		#region Creating

		/// <summary>Loads every page of an image file.</summary>
		public static Image FromFile(string fileName)
		{
			Bitmap bitmap = new Bitmap();
			using (LEAD.Drawing.Imaging.Codecs.Codecs codecs = new LEAD.Drawing.Imaging.Codecs.Codecs())
			{
				codecs.Load(bitmap, fileName, LeadPixelFormat.DontCare, 1, -1);
			}
			return bitmap;
		}

		/// <summary>Copies a System.Drawing image (every page of it) into a new toolkit image.</summary>
		public static Image FromImage(System.Drawing.Image image)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			Bitmap bitmap = new Bitmap();
			int count = 1;
			FrameDimension dimension = null;
			try
			{
				if (image.FrameDimensionsList.Length > 0)
				{
					dimension = new FrameDimension(image.FrameDimensionsList[0]);
					count = Math.Max(1, image.GetFrameCount(dimension));
				}
			}
			catch (System.Exception)
			{
				count = 1;
			}
			for (int i = 0; i < count; i++)
			{
				if (count > 1)
					image.SelectActiveFrame(dimension, i);
				bitmap.Frames.Add(CopyOf(image));
			}
			if (count > 1)
				image.SelectActiveFrame(dimension, 0);
			return bitmap;
		}

		/// <summary>Makes a toolkit image that works directly on the caller's bitmap until Unlink.</summary>
		public static Image Link(SDBitmap bitmap)
		{
			if (bitmap == null)
				throw new ArgumentNullException("bitmap");
			Bitmap linked = new Bitmap();
			linked.Frames.Add(bitmap);
			linked._Linked = bitmap;
			return linked;
		}

		/// <summary>Ends a Link: the caller's bitmap gets the current pixels and is no longer shared.</summary>
		public void Unlink(SDBitmap bitmap)
		{
			if (bitmap == null || _Linked != bitmap)
				return;
			if (Frames.Count > 0 && Frames[0] != bitmap)
			{
				SDBitmap current = Frames[0];
				if (current.Width == bitmap.Width && current.Height == bitmap.Height)
					CopyPixels(current, bitmap);
				current.Dispose();
			}
			Frames.Clear();
			_Linked = null;
		}

		/// <summary>A 24bpp or 32bpp copy of the current page as a System.Drawing bitmap.</summary>
		public System.Drawing.Image ToImage()
		{
			// 32 bits a pixel, not premultiplied: Mono's GDI+ can corrupt its heap turning a 24-bit or
			// a premultiplied copy (RotateFlip).
			System.Drawing.Image image = CopyOf(ActiveFrame);
			if (image.PixelFormat != SDPixelFormat.Format24bppRgb && image.PixelFormat != SDPixelFormat.Format32bppPArgb)
				return image;
			using (image)
			{
				SDBitmap copy = new SDBitmap(image.Width, image.Height, SDPixelFormat.Format32bppArgb);
				copy.SetResolution(image.HorizontalResolution, image.VerticalResolution);
				using (Graphics g = Graphics.FromImage(copy))
					g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
				return copy;
			}
		}

		public virtual object Clone()
		{
			Bitmap copy = new Bitmap();
			foreach (SDBitmap frame in Frames)
				copy.Frames.Add(CopyOf(frame));
			copy._ActiveFrameIndex = _ActiveFrameIndex;
			copy._ViewPerspective = _ViewPerspective;
			copy._RawFormat = _RawFormat;
			return copy;
		}

		#endregion

		#region Properties

		public int Width { get { return Frames.Count == 0 ? 0 : ActiveFrame.Width; } }
		public int Height { get { return Frames.Count == 0 ? 0 : ActiveFrame.Height; } }
		public Size Size { get { return new Size(Width, Height); } }

		public LeadPixelFormat PixelFormat
		{
			get { return Frames.Count == 0 ? LeadPixelFormat.Undefined : FromSystem(ActiveFrame.PixelFormat); }
		}

		public float HorizontalResolution
		{
			get { return Frames.Count == 0 ? 0f : ActiveFrame.HorizontalResolution; }
			set { foreach (SDBitmap f in Frames) f.SetResolution(value, Dpi(f.VerticalResolution)); }
		}

		public float VerticalResolution
		{
			get { return Frames.Count == 0 ? 0f : ActiveFrame.VerticalResolution; }
			set { foreach (SDBitmap f in Frames) f.SetResolution(Dpi(f.HorizontalResolution), value); }
		}

		/// <summary>The file format the image was loaded from (Unknown for an image made in memory).</summary>
		public LeadImageFormat RawFormat
		{
			get { return _RawFormat; }
		}

		internal void SetRawFormat(LeadImageFormat format)
		{
			_RawFormat = format;
		}

		/// <summary>How the pixel rows are laid out. Bitmaps loaded here are always top-down (TopLeft).</summary>
		public ViewPerspective ViewPerspective
		{
			get { return _ViewPerspective; }
			set { _ViewPerspective = value; }
		}

		public int FrameCount { get { return Frames.Count; } }

		public int ActiveFrameIndex
		{
			get { return _ActiveFrameIndex; }
			set
			{
				if (value < 0 || value >= Frames.Count)
					throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "Frame index out of range.");
				_ActiveFrameIndex = value;
			}
		}

		#endregion

		#region Operations

		/// <summary>Inserts the pages of another image before page index (-1 appends).</summary>
		public void InsertFrame(Image image, FrameDimension dimension, int index)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			List<SDBitmap> copies = new List<SDBitmap>();
			foreach (SDBitmap frame in image.Frames)
				copies.Add(CopyOf(frame));
			if (index < 0 || index > Frames.Count)
				Frames.AddRange(copies);
			else
				Frames.InsertRange(index, copies);
		}

		/// <summary>Rotates or flips every page.</summary>
		public void RotateFlip(RotateFlipType rotateFlipType)
		{
			for (int i = 0; i < Frames.Count; i++)
			{
				SDBitmap turned = RotateFlipped(Frames[i], rotateFlipType);
				if (Frames[i] == _Linked)
				{
					Frames[i] = turned;
					continue;
				}
				Frames[i].Dispose();
				Frames[i] = turned;
			}
		}

		/// <summary>A new image of the current page scaled to width x height.</summary>
		public Image GetThumbnailImage(int thumbWidth, int thumbHeight, System.Drawing.Image.GetThumbnailImageAbort callback, IntPtr callbackData)
		{
			if (thumbWidth <= 0 || thumbHeight <= 0)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "Invalid thumbnail size.");
			Bitmap thumb = new Bitmap();
			thumb.Frames.Add(Scaled(ActiveFrame, thumbWidth, thumbHeight, true));
			return thumb;
		}

		public Color GetPixel(int x, int y)
		{
			return ActiveFrame.GetPixel(x, y);
		}

		public LeadBitmapData LockBits(Rectangle rect, ImageLockMode flags, LeadPixelFormat format)
		{
			SDBitmap frame = ActiveFrame;
			SDPixelFormat systemFormat = (format == LeadPixelFormat.DontCare) ? frame.PixelFormat : ToSystem(format);
			System.Drawing.Imaging.BitmapData data = frame.LockBits(rect, flags, systemFormat);
			return new LeadBitmapData(frame, data, FromSystem(systemFormat));
		}

		public void UnlockBits(LeadBitmapData data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			data.Owner.UnlockBits(data.SystemData);
		}

		/// <summary>Saves all pages in the given file format.</summary>
		public void Save(string fileName, LeadImageFormat format)
		{
			using (LEAD.Drawing.Imaging.Codecs.Codecs codecs = new LEAD.Drawing.Imaging.Codecs.Codecs())
			{
				codecs.Save(this, fileName, format, LeadPixelFormat.DontCare);
			}
		}

		public static int GetPixelFormatSize(LeadPixelFormat format)
		{
			return ((int) format >> 8) & 0xff;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (SDBitmap frame in Frames)
				{
					if (frame != _Linked)
						frame.Dispose();
				}
				Frames.Clear();
				_Linked = null;
			}
		}

		#endregion

		#region Internal helpers

		internal SDBitmap ActiveFrame
		{
			get
			{
				if (Frames.Count == 0)
					throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "The image is empty.");
				if (_ActiveFrameIndex >= Frames.Count)
					_ActiveFrameIndex = Frames.Count - 1;
				return Frames[_ActiveFrameIndex];
			}
		}

		/// <summary>Puts a new bitmap in place of the current page (disposing the old one).</summary>
		internal void ReplaceActiveFrame(SDBitmap bitmap)
		{
			SDBitmap old = ActiveFrame;
			Frames[_ActiveFrameIndex] = bitmap;
			if (old != _Linked && old != bitmap)
				old.Dispose();
		}

		internal void SetFrames(List<SDBitmap> frames)
		{
			foreach (SDBitmap frame in Frames)
			{
				if (frame != _Linked)
					frame.Dispose();
			}
			Frames = frames;
			_ActiveFrameIndex = 0;
			_ViewPerspective = ViewPerspective.TopLeft;
		}

		/// <summary>A stand-alone copy of the current frame of a System.Drawing image, keeping its depth
		/// where GDI+ can draw into it (else 32bpp ARGB, or 24bpp RGB for opaque pictures).</summary>
		internal static SDBitmap CopyOf(System.Drawing.Image image)
		{
			SDPixelFormat format = image.PixelFormat;
			if (format != SDPixelFormat.Format24bppRgb && format != SDPixelFormat.Format32bppArgb &&
				format != SDPixelFormat.Format32bppRgb && format != SDPixelFormat.Format32bppPArgb)
			{
				format = System.Drawing.Image.IsAlphaPixelFormat(format) ? SDPixelFormat.Format32bppArgb : SDPixelFormat.Format24bppRgb;
			}
			SDBitmap copy = new SDBitmap(image.Width, image.Height, format);
			copy.SetResolution(Dpi(image.HorizontalResolution), Dpi(image.VerticalResolution));
			using (Graphics g = Graphics.FromImage(copy))
			{
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
			}
			return copy;
		}

		/// <summary>A copy of a bitmap scaled to width x height.</summary>
		internal static SDBitmap Scaled(SDBitmap source, int width, int height, bool highQuality)
		{
			SDPixelFormat format = System.Drawing.Image.IsAlphaPixelFormat(source.PixelFormat) ? SDPixelFormat.Format32bppArgb : SDPixelFormat.Format24bppRgb;
			SDBitmap result = new SDBitmap(width, height, format);
			result.SetResolution(Dpi(source.HorizontalResolution), Dpi(source.VerticalResolution));
			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = highQuality ? System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic : System.Drawing.Drawing2D.InterpolationMode.Bilinear;
				g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
				using (ImageAttributes attributes = new ImageAttributes())
				{
					attributes.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
					g.DrawImage(source, new Rectangle(0, 0, width, height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
				}
			}
			return result;
		}

		/// <summary>A rotated/flipped copy of a bitmap (pixel by pixel, 24 or 32 bits per pixel).</summary>
		internal static SDBitmap RotateFlipped(SDBitmap source, RotateFlipType type)
		{
			int w = source.Width, h = source.Height;
			int turns = 0;
			bool flipX = false;
			switch (type)
			{
				case RotateFlipType.RotateNoneFlipNone: break;
				case RotateFlipType.Rotate90FlipNone: turns = 1; break;
				case RotateFlipType.Rotate180FlipNone: turns = 2; break;
				case RotateFlipType.Rotate270FlipNone: turns = 3; break;
				case RotateFlipType.RotateNoneFlipX: flipX = true; break;
				case RotateFlipType.Rotate90FlipX: turns = 1; flipX = true; break;
				case RotateFlipType.Rotate180FlipX: turns = 2; flipX = true; break;
				case RotateFlipType.Rotate270FlipX: turns = 3; flipX = true; break;
			}
			int[] pixels = ReadArgb(source);
			int nw = (turns % 2 == 1) ? h : w, nh = (turns % 2 == 1) ? w : h;
			int[] result = new int[pixels.Length];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int tx, ty;
					switch (turns)
					{
						case 1: tx = h - 1 - y; ty = x; break;
						case 2: tx = w - 1 - x; ty = h - 1 - y; break;
						case 3: tx = y; ty = w - 1 - x; break;
						default: tx = x; ty = y; break;
					}
					if (flipX)
						tx = nw - 1 - tx;
					result[ty * nw + tx] = pixels[y * w + x];
				}
			}
			SDPixelFormat format = System.Drawing.Image.IsAlphaPixelFormat(source.PixelFormat) ? SDPixelFormat.Format32bppArgb : SDPixelFormat.Format24bppRgb;
			SDBitmap turned = WriteArgb(result, nw, nh, format);
			turned.SetResolution(Dpi(turns % 2 == 1 ? source.VerticalResolution : source.HorizontalResolution), Dpi(turns % 2 == 1 ? source.HorizontalResolution : source.VerticalResolution));
			return turned;
		}

		/// <summary>The pixels of a bitmap as 32-bit ARGB values, row by row.</summary>
		internal static int[] ReadArgb(System.Drawing.Image source)
		{
			int w = source.Width, h = source.Height;
			int[] pixels = new int[w * h];
			using (SDBitmap argb = new SDBitmap(w, h, SDPixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(argb))
				{
					g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
					g.DrawImage(source, new Rectangle(0, 0, w, h), 0, 0, w, h, GraphicsUnit.Pixel);
				}
				System.Drawing.Imaging.BitmapData data = argb.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, SDPixelFormat.Format32bppArgb);
				try
				{
					for (int y = 0; y < h; y++)
						System.Runtime.InteropServices.Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long) y * data.Stride), pixels, y * w, w);
				}
				finally
				{
					argb.UnlockBits(data);
				}
			}
			return pixels;
		}

		/// <summary>A bitmap (24 or 32 bits per pixel) made from 32-bit ARGB values.</summary>
		internal static SDBitmap WriteArgb(int[] pixels, int w, int h, SDPixelFormat format)
		{
			SDBitmap argb = new SDBitmap(w, h, SDPixelFormat.Format32bppArgb);
			System.Drawing.Imaging.BitmapData data = argb.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, SDPixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < h; y++)
					System.Runtime.InteropServices.Marshal.Copy(pixels, y * w, new IntPtr(data.Scan0.ToInt64() + (long) y * data.Stride), w);
			}
			finally
			{
				argb.UnlockBits(data);
			}
			if (format == SDPixelFormat.Format32bppArgb)
				return argb;
			SDBitmap result = new SDBitmap(w, h, format);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				g.DrawImage(argb, new Rectangle(0, 0, w, h), 0, 0, w, h, GraphicsUnit.Pixel);
			}
			argb.Dispose();
			return result;
		}

		/// <summary>Copies the pixels of one bitmap into another of the same size.</summary>
		internal static void CopyPixels(SDBitmap from, SDBitmap to)
		{
			using (Graphics g = Graphics.FromImage(to))
			{
				g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				g.DrawImage(from, new Rectangle(0, 0, to.Width, to.Height), 0, 0, from.Width, from.Height, GraphicsUnit.Pixel);
			}
		}

		/// <summary>A resolution GDI+ accepts (96 dpi where an image names none).</summary>
		internal static float Dpi(float resolution)
		{
			return resolution > 0 ? resolution : 96f;
		}

		internal static SDPixelFormat ToSystem(LeadPixelFormat format)
		{
			switch (format)
			{
				case LeadPixelFormat.Format1bppIndexed: return SDPixelFormat.Format1bppIndexed;
				case LeadPixelFormat.Format4bppIndexed: return SDPixelFormat.Format4bppIndexed;
				case LeadPixelFormat.Format8bppIndexed: return SDPixelFormat.Format8bppIndexed;
				case LeadPixelFormat.GrayScale: return SDPixelFormat.Format8bppIndexed;
				case LeadPixelFormat.Format16bppGrayScale: return SDPixelFormat.Format16bppGrayScale;
				case LeadPixelFormat.Format24bppRgb:
				case LeadPixelFormat.Format24bppBgr: return SDPixelFormat.Format24bppRgb;
				case LeadPixelFormat.Format32bppPArgb: return SDPixelFormat.Format32bppPArgb;
				case LeadPixelFormat.Format48bppRgb:
				case LeadPixelFormat.Format48bppBgr: return SDPixelFormat.Format48bppRgb;
				case LeadPixelFormat.Format64bppArgb:
				case LeadPixelFormat.Format64bppAbgr: return SDPixelFormat.Format64bppArgb;
				default: return SDPixelFormat.Format32bppArgb;
			}
		}

		internal static LeadPixelFormat FromSystem(SDPixelFormat format)
		{
			switch (format)
			{
				case SDPixelFormat.Format1bppIndexed: return LeadPixelFormat.Format1bppIndexed;
				case SDPixelFormat.Format4bppIndexed: return LeadPixelFormat.Format4bppIndexed;
				case SDPixelFormat.Format8bppIndexed: return LeadPixelFormat.Format8bppIndexed;
				case SDPixelFormat.Format16bppGrayScale: return LeadPixelFormat.Format16bppGrayScale;
				case SDPixelFormat.Format24bppRgb:
				case SDPixelFormat.Format32bppRgb: return LeadPixelFormat.Format24bppRgb;
				case SDPixelFormat.Format32bppPArgb: return LeadPixelFormat.Format32bppPArgb;
				case SDPixelFormat.Format48bppRgb: return LeadPixelFormat.Format48bppRgb;
				case SDPixelFormat.Format64bppArgb:
				case SDPixelFormat.Format64bppPArgb: return LeadPixelFormat.Format64bppArgb;
				default: return LeadPixelFormat.Format32bppArgb;
			}
		}

		#endregion
	}
}
