// Stand-in for the LEAD imaging toolkit's image processing (LEAD.Drawing.Imaging.ImageProcessing.ImageProcessing),
// working on the current page of an image with System.Drawing: intensity, contrast, sharpen/smooth,
// trim, resize, rotate, oilify, posterize, halftone, grayscale and colour-depth conversion.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using SDBitmap = System.Drawing.Bitmap;
using SDPixelFormat = System.Drawing.Imaging.PixelFormat;
using LeadImage = LEAD.Drawing.Image;
using LeadPixelFormat = LEAD.Drawing.Imaging.PixelFormat;

namespace LEAD.Drawing.Imaging.ImageProcessing
{
	public class ImageProcessing
	{
		[Flags]
		public enum ResizeConstants
		{
			/// <summary>Plain resize: nearest pixel.</summary>
			ResizeCommand = 0,
			/// <summary>Interpolated (bicubic) resize.</summary>
			HighQuality = 1,
			/// <summary>Scale rows and columns separately (System.Drawing always does).</summary>
			SeparableScaling = 2
		}

		[Flags]
		public enum RotateConstants
		{
			/// <summary>Enlarge the image so the whole rotated picture fits.</summary>
			Resize = 1,
			BiLinear = 2,
			BiCubic = 4
		}

		public enum HalfToneConstants
		{
			/// <summary>Ordered (screen) dithering to black and white.</summary>
			QuickTone = 0
		}

		public enum ColorResPaletteConstants
		{
			Optimized = 0
		}

		public enum ColorResDitherConstants
		{
			None = 0,
			ErrorDiffusion = 1
		}

		public ImageProcessing()
		{
		}

		#region Colour

		/// <summary>Changes the brightness: -1000 (black) to 1000 (white).</summary>
		public void Intensity(LeadImage image, int change)
		{
			CheckRange(change, -1000, 1000);
			int add = change * 255 / 1000;
			byte[] map = new byte[256];
			for (int i = 0; i < 256; i++)
				map[i] = Clamp(i + add);
			MapChannels(image, map);
		}

		/// <summary>Changes the contrast: -1000 (flat grey) to 1000 (black and white).</summary>
		public void Contrast(LeadImage image, int change)
		{
			CheckRange(change, -1000, 1000);
			double factor = change >= 0 ? 1000.0 / Math.Max(1, 1000 - change) : (1000.0 + change) / 1000.0;
			byte[] map = new byte[256];
			for (int i = 0; i < 256; i++)
				map[i] = Clamp((int) Math.Round((i - 128) * factor + 128));
			MapChannels(image, map);
		}

		/// <summary>Sharpens (positive, up to 1000) or smooths (negative, down to -1000) against a 3x3 blur.</summary>
		public void Sharpen(LeadImage image, int sharpness)
		{
			CheckRange(sharpness, -1000, 1000);
			if (sharpness == 0)
				return;
			double amount = sharpness > 0 ? sharpness * 2.0 / 1000.0 : sharpness / 1000.0;
			Pixels p = Pixels.From(image);
			byte[] src = p.Data;
			byte[] dst = (byte[]) src.Clone();
			for (int y = 0; y < p.Height; y++)
			{
				for (int x = 0; x < p.Width; x++)
				{
					for (int c = 0; c < 3; c++)
					{
						int sum = 0;
						for (int dy = -1; dy <= 1; dy++)
						{
							int yy = Math.Max(0, Math.Min(p.Height - 1, y + dy));
							for (int dx = -1; dx <= 1; dx++)
							{
								int xx = Math.Max(0, Math.Min(p.Width - 1, x + dx));
								sum += src[yy * p.Stride + xx * 4 + c];
							}
						}
						int v = src[y * p.Stride + x * 4 + c];
						dst[y * p.Stride + x * 4 + c] = Clamp((int) Math.Round(v + amount * (v - sum / 9.0)));
					}
				}
			}
			p.Data = dst;
			p.Store(image);
		}

		/// <summary>Reduces each colour channel to the given number of levels (2-64).</summary>
		public void Posterize(LeadImage image, int levels)
		{
			CheckRange(levels, 2, 64);
			byte[] map = new byte[256];
			for (int i = 0; i < 256; i++)
				map[i] = Clamp((int) Math.Round(Math.Round(i * (levels - 1) / 255.0) * 255.0 / (levels - 1)));
			MapChannels(image, map);
		}

		/// <summary>An oil-paint look: each pixel takes the mean colour of the most common brightness in
		/// its dimension x dimension neighbourhood.</summary>
		public void Oilify(LeadImage image, int dimension)
		{
			CheckRange(dimension, 1, 255);
			const int Levels = 32;
			Pixels p = Pixels.From(image);
			byte[] src = p.Data;
			byte[] dst = (byte[]) src.Clone();
			int r = dimension / 2;
			int[] count = new int[Levels];
			int[] sumB = new int[Levels], sumG = new int[Levels], sumR = new int[Levels];
			for (int y = 0; y < p.Height; y++)
			{
				Array.Clear(count, 0, Levels);
				Array.Clear(sumB, 0, Levels);
				Array.Clear(sumG, 0, Levels);
				Array.Clear(sumR, 0, Levels);
				for (int x = -r; x < p.Width; x++)
				{
					int add = x + r, remove = x - r - 1;
					if (add < p.Width)
						Column(src, p, add, y, r, 1, count, sumB, sumG, sumR, Levels);
					if (remove >= 0)
						Column(src, p, remove, y, r, -1, count, sumB, sumG, sumR, Levels);
					if (x < 0)
						continue;
					int best = 0;
					for (int l = 1; l < Levels; l++)
					{
						if (count[l] > count[best])
							best = l;
					}
					int o = y * p.Stride + x * 4;
					if (count[best] > 0)
					{
						dst[o] = (byte) (sumB[best] / count[best]);
						dst[o + 1] = (byte) (sumG[best] / count[best]);
						dst[o + 2] = (byte) (sumR[best] / count[best]);
					}
				}
			}
			p.Data = dst;
			p.Store(image);
		}

		private static void Column(byte[] src, Pixels p, int x, int y, int r, int sign, int[] count, int[] sumB, int[] sumG, int[] sumR, int levels)
		{
			int top = Math.Max(0, y - r), bottom = Math.Min(p.Height - 1, y + r);
			for (int yy = top; yy <= bottom; yy++)
			{
				int o = yy * p.Stride + x * 4;
				int b = src[o], g = src[o + 1], rr = src[o + 2];
				int level = ((rr * 77 + g * 150 + b * 29) >> 8) * levels / 256;
				count[level] += sign;
				sumB[level] += sign * b;
				sumG[level] += sign * g;
				sumR[level] += sign * rr;
			}
		}

		/// <summary>Turns the current page into grey levels (8 bits per pixel).</summary>
		public void GrayScale(LeadImage image, LeadPixelFormat format)
		{
			// The format argument is ignored here, so the page always becomes 8-bit grey, whereas
			// LEAD's GrayScale uses the format to pick the grey depth.
			image.ReplaceActiveFrame(ToGray(image.ActiveFrame));
		}

		/// <summary>Turns the current page into black and white dots by an ordered screen.</summary>
		public void HalfTone(LeadImage image, HalfToneConstants type, int angle, int dimension)
		{
			// The type, angle and dimension arguments are ignored in this stub, which always
			// applies the fixed 4x4 ordered threshold from ToBilevel; LEAD's HalfTone uses angle
			// and dimension to set the screen's angle and size.
			image.ReplaceActiveFrame(ToBilevel(image.ActiveFrame, true));
		}

		/// <summary>Changes the colour depth of the current page.</summary>
		public void ColorRes(LeadImage image, LeadPixelFormat format, ColorResPaletteConstants palette, ColorResDitherConstants dither, object userPalette)
		{
			SDBitmap frame = image.ActiveFrame;
			SDBitmap result;
			switch (format)
			{
				case LeadPixelFormat.Format1bppIndexed:
					result = ToBilevel(frame, dither == ColorResDitherConstants.ErrorDiffusion);
					break;
				// For Format8bppIndexed this stub gives an 8-bit grey page and ignores palette and
				// userPalette, unlike LEAD's ColorRes, which reduces the page to 8-bit colour with
				// an optimized or given palette.
				case LeadPixelFormat.Format8bppIndexed:
				case LeadPixelFormat.GrayScale:
					result = ToGray(frame);
					break;
				case LeadPixelFormat.Format24bppRgb:
				case LeadPixelFormat.Format24bppBgr:
					result = Redraw(frame, SDPixelFormat.Format24bppRgb);
					break;
				case LeadPixelFormat.Format32bppArgb:
				case LeadPixelFormat.Format32bppAbgr:
					result = Redraw(frame, SDPixelFormat.Format32bppArgb);
					break;
				// Any depth other than 1, 8, 24 or 32 bits throws here, while LEAD's ColorRes also
				// converts to other depths such as 4 bits per pixel.
				default:
					throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "Colour resolution " + format + " is not supported.");
			}
			image.ReplaceActiveFrame(result);
		}

		#endregion

		#region Geometry

		/// <summary>Crops the current page to a rectangle.</summary>
		public void Trim(LeadImage image, Rectangle rectangle)
		{
			SDBitmap frame = image.ActiveFrame;
			Rectangle r = Rectangle.Intersect(rectangle, new Rectangle(0, 0, frame.Width, frame.Height));
			if (r.Width <= 0 || r.Height <= 0)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "The rectangle is outside the image.");
			SDBitmap result = new SDBitmap(r.Width, r.Height, DrawableFormat(frame.PixelFormat));
			result.SetResolution(LEAD.Drawing.Image.Dpi(frame.HorizontalResolution), LEAD.Drawing.Image.Dpi(frame.VerticalResolution));
			using (Graphics g = Graphics.FromImage(result))
			{
				g.CompositingMode = CompositingMode.SourceCopy;
				g.DrawImage(frame, new Rectangle(0, 0, r.Width, r.Height), r, GraphicsUnit.Pixel);
			}
			image.ReplaceActiveFrame(result);
		}

		/// <summary>Resizes the current page.</summary>
		public void Size(LeadImage image, System.Drawing.Size size, ResizeConstants flags)
		{
			if (size.Width <= 0 || size.Height <= 0)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "Invalid size.");
			SDBitmap frame = image.ActiveFrame;
			if ((flags & ResizeConstants.HighQuality) != 0)
			{
				image.ReplaceActiveFrame(LeadImage.Scaled(frame, size.Width, size.Height, true));
				return;
			}
			SDBitmap result = new SDBitmap(size.Width, size.Height, DrawableFormat(frame.PixelFormat));
			result.SetResolution(LEAD.Drawing.Image.Dpi(frame.HorizontalResolution), LEAD.Drawing.Image.Dpi(frame.VerticalResolution));
			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = PixelOffsetMode.Half;
				g.DrawImage(frame, new Rectangle(0, 0, size.Width, size.Height), 0, 0, frame.Width, frame.Height, GraphicsUnit.Pixel);
			}
			image.ReplaceActiveFrame(result);
		}

		/// <summary>Rotates the current page clockwise by angle hundredths of a degree about its centre; the
		/// uncovered corners get fillColor. Without Resize the page keeps its size.</summary>
		public void Rotate(LeadImage image, int angle, RotateConstants flags, Color fillColor)
		{
			SDBitmap frame = image.ActiveFrame;
			double degrees = angle / 100.0;
			int width = frame.Width, height = frame.Height;
			if ((flags & RotateConstants.Resize) != 0)
			{
				double rad = degrees * Math.PI / 180.0;
				double c = Math.Abs(Math.Cos(rad)), s = Math.Abs(Math.Sin(rad));
				width = (int) Math.Ceiling(frame.Width * c + frame.Height * s);
				height = (int) Math.Ceiling(frame.Width * s + frame.Height * c);
			}
			SDBitmap result = new SDBitmap(width, height, DrawableFormat(frame.PixelFormat));
			result.SetResolution(LEAD.Drawing.Image.Dpi(frame.HorizontalResolution), LEAD.Drawing.Image.Dpi(frame.VerticalResolution));
			using (Graphics g = Graphics.FromImage(result))
			{
				g.Clear(fillColor);
				g.InterpolationMode = (flags & RotateConstants.BiCubic) != 0 ? InterpolationMode.HighQualityBicubic :
					(flags & RotateConstants.BiLinear) != 0 ? InterpolationMode.HighQualityBilinear : InterpolationMode.NearestNeighbor;
				g.TranslateTransform(width / 2f, height / 2f);
				g.RotateTransform((float) degrees);
				g.TranslateTransform(-frame.Width / 2f, -frame.Height / 2f);
				g.DrawImage(frame, new Rectangle(0, 0, frame.Width, frame.Height), 0, 0, frame.Width, frame.Height, GraphicsUnit.Pixel);
			}
			image.ReplaceActiveFrame(result);
		}

		#endregion

		#region Helpers

		private static void CheckRange(int value, int min, int max)
		{
			if (value < min || value > max)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "Value " + value + " is outside " + min + " to " + max + ".");
		}

		private static byte Clamp(int v)
		{
			return (byte) (v < 0 ? 0 : v > 255 ? 255 : v);
		}

		private static SDPixelFormat DrawableFormat(SDPixelFormat format)
		{
			if (format == SDPixelFormat.Format24bppRgb || format == SDPixelFormat.Format32bppArgb || format == SDPixelFormat.Format32bppPArgb || format == SDPixelFormat.Format32bppRgb)
				return format;
			return System.Drawing.Image.IsAlphaPixelFormat(format) ? SDPixelFormat.Format32bppArgb : SDPixelFormat.Format24bppRgb;
		}

		private static SDBitmap Redraw(SDBitmap frame, SDPixelFormat format)
		{
			SDBitmap result = new SDBitmap(frame.Width, frame.Height, format);
			result.SetResolution(LEAD.Drawing.Image.Dpi(frame.HorizontalResolution), LEAD.Drawing.Image.Dpi(frame.VerticalResolution));
			using (Graphics g = Graphics.FromImage(result))
			{
				if (format == SDPixelFormat.Format24bppRgb)
					g.Clear(Color.White);
				g.DrawImage(frame, new Rectangle(0, 0, frame.Width, frame.Height), 0, 0, frame.Width, frame.Height, GraphicsUnit.Pixel);
			}
			return result;
		}

		private static void MapChannels(LeadImage image, byte[] map)
		{
			Pixels p = Pixels.From(image);
			byte[] d = p.Data;
			for (int y = 0; y < p.Height; y++)
			{
				int o = y * p.Stride;
				for (int x = 0; x < p.Width; x++, o += 4)
				{
					d[o] = map[d[o]];
					d[o + 1] = map[d[o + 1]];
					d[o + 2] = map[d[o + 2]];
				}
			}
			p.Store(image);
		}

		/// <summary>An 8-bit grey copy (linear grey palette) of a bitmap.</summary>
		internal static SDBitmap ToGray(System.Drawing.Image source)
		{
			Pixels p = Pixels.FromBitmap(source);
			SDBitmap gray = new SDBitmap(p.Width, p.Height, SDPixelFormat.Format8bppIndexed);
			gray.SetResolution(LEAD.Drawing.Image.Dpi(source.HorizontalResolution), LEAD.Drawing.Image.Dpi(source.VerticalResolution));
			ColorPalette palette = gray.Palette;
			for (int i = 0; i < palette.Entries.Length; i++)
				palette.Entries[i] = Color.FromArgb(i, i, i);
			gray.Palette = palette;
			System.Drawing.Imaging.BitmapData data = gray.LockBits(new Rectangle(0, 0, p.Width, p.Height), ImageLockMode.WriteOnly, SDPixelFormat.Format8bppIndexed);
			try
			{
				byte[] row = new byte[Math.Abs(data.Stride)];
				for (int y = 0; y < p.Height; y++)
				{
					int o = y * p.Stride;
					for (int x = 0; x < p.Width; x++, o += 4)
						row[x] = (byte) ((p.Data[o + 2] * 77 + p.Data[o + 1] * 150 + p.Data[o] * 29) >> 8);
					Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long) y * data.Stride), row.Length);
				}
			}
			finally
			{
				gray.UnlockBits(data);
			}
			return gray;
		}

		internal static SDBitmap ToBilevel(System.Drawing.Image source)
		{
			return ToBilevel(source, false);
		}

		/// <summary>A black-and-white (1 bit per pixel) copy: by threshold, or dithered.</summary>
		internal static SDBitmap ToBilevel(System.Drawing.Image source, bool dither)
		{
			Pixels p = Pixels.FromBitmap(source);
			int[] level = new int[p.Width * p.Height];
			for (int y = 0; y < p.Height; y++)
			{
				for (int x = 0; x < p.Width; x++)
				{
					int o = y * p.Stride + x * 4;
					level[y * p.Width + x] = (p.Data[o + 2] * 77 + p.Data[o + 1] * 150 + p.Data[o] * 29) >> 8;
				}
			}
			SDBitmap bilevel = new SDBitmap(p.Width, p.Height, SDPixelFormat.Format1bppIndexed);
			bilevel.SetResolution(LEAD.Drawing.Image.Dpi(source.HorizontalResolution), LEAD.Drawing.Image.Dpi(source.VerticalResolution));
			System.Drawing.Imaging.BitmapData data = bilevel.LockBits(new Rectangle(0, 0, p.Width, p.Height), ImageLockMode.WriteOnly, SDPixelFormat.Format1bppIndexed);
			try
			{
				byte[] row = new byte[Math.Abs(data.Stride)];
				for (int y = 0; y < p.Height; y++)
				{
					Array.Clear(row, 0, row.Length);
					for (int x = 0; x < p.Width; x++)
					{
						int threshold = dither ? (Bayer[(y & 3) * 4 + (x & 3)] * 16 + 8) : 128;
						if (level[y * p.Width + x] >= threshold)
							row[x >> 3] |= (byte) (0x80 >> (x & 7));
					}
					Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long) y * data.Stride), row.Length);
				}
			}
			finally
			{
				bilevel.UnlockBits(data);
			}
			return bilevel;
		}

		private static readonly int[] Bayer = new int[] { 0, 8, 2, 10, 12, 4, 14, 6, 3, 11, 1, 9, 15, 7, 13, 5 };

		/// <summary>The pixels of a page as 32-bit blue-green-red-alpha bytes.</summary>
		private sealed class Pixels
		{
			internal int Width, Height, Stride;
			internal byte[] Data;
			private SDPixelFormat _Format;

			internal static Pixels From(LeadImage image)
			{
				return FromBitmap(image.ActiveFrame);
			}

			internal static Pixels FromBitmap(System.Drawing.Image source)
			{
				Pixels p = new Pixels();
				p.Width = source.Width;
				p.Height = source.Height;
				p.Stride = p.Width * 4;
				p._Format = DrawableFormat(source.PixelFormat);
				using (SDBitmap argb = new SDBitmap(p.Width, p.Height, SDPixelFormat.Format32bppArgb))
				{
					using (Graphics g = Graphics.FromImage(argb))
					{
						g.CompositingMode = CompositingMode.SourceCopy;
						g.DrawImage(source, new Rectangle(0, 0, p.Width, p.Height), 0, 0, p.Width, p.Height, GraphicsUnit.Pixel);
					}
					System.Drawing.Imaging.BitmapData data = argb.LockBits(new Rectangle(0, 0, p.Width, p.Height), ImageLockMode.ReadOnly, SDPixelFormat.Format32bppArgb);
					try
					{
						p.Data = new byte[p.Stride * p.Height];
						for (int y = 0; y < p.Height; y++)
							Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long) y * data.Stride), p.Data, y * p.Stride, p.Stride);
					}
					finally
					{
						argb.UnlockBits(data);
					}
				}
				return p;
			}

			/// <summary>Puts the pixels back as the image's current page (same depth where drawable).</summary>
			internal void Store(LeadImage image)
			{
				SDBitmap frame = image.ActiveFrame;
				SDBitmap argb = new SDBitmap(Width, Height, SDPixelFormat.Format32bppArgb);
				System.Drawing.Imaging.BitmapData data = argb.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, SDPixelFormat.Format32bppArgb);
				try
				{
					for (int y = 0; y < Height; y++)
						Marshal.Copy(Data, y * Stride, new IntPtr(data.Scan0.ToInt64() + (long) y * data.Stride), Stride);
				}
				finally
				{
					argb.UnlockBits(data);
				}
				argb.SetResolution(LEAD.Drawing.Image.Dpi(frame.HorizontalResolution), LEAD.Drawing.Image.Dpi(frame.VerticalResolution));
				if (_Format == SDPixelFormat.Format32bppArgb)
				{
					image.ReplaceActiveFrame(argb);
					return;
				}
				SDBitmap result = new SDBitmap(Width, Height, _Format);
				result.SetResolution(LEAD.Drawing.Image.Dpi(frame.HorizontalResolution), LEAD.Drawing.Image.Dpi(frame.VerticalResolution));
				using (Graphics g = Graphics.FromImage(result))
				{
					g.CompositingMode = CompositingMode.SourceCopy;
					g.DrawImage(argb, new Rectangle(0, 0, Width, Height), 0, 0, Width, Height, GraphicsUnit.Pixel);
				}
				argb.Dispose();
				image.ReplaceActiveFrame(result);
			}
		}

		#endregion
	}
}
