// Part of the stand-in for the LEAD imaging toolkit's codecs: what GetInfo reports about a file,
// read from its header (JPEG, TIFF) or through System.Drawing (BMP, PNG, GIF, ICO).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using LEAD.Drawing.Drawing2D;

namespace LEAD.Drawing.Imaging.Codecs
{
	internal sealed class Probe
	{
		internal ImageFormat Format = ImageFormat.Unknown;
		internal PixelFormat PixelFormat = PixelFormat.Undefined;
		internal Size Size = Size.Empty;
		internal Size Resolution = Size.Empty;
		internal int Pages = 1;
		internal ViewPerspective ViewPerspective = ViewPerspective.TopLeft;
		internal string Compress = "None";

		internal static bool IsTiff(byte[] b)
		{
			return b.Length > 8 && ((b[0] == 'I' && b[1] == 'I' && b[2] == 42 && b[3] == 0) || (b[0] == 'M' && b[1] == 'M' && b[2] == 0 && b[3] == 42));
		}

		private static bool StartsWith(byte[] b, string text)
		{
			if (b.Length < text.Length)
				return false;
			return Encoding.ASCII.GetString(b, 0, text.Length) == text;
		}

		/// <summary>Reads the information of a file (page is 1-based; 0 means the first page).</summary>
		internal static Probe Of(byte[] bytes, int page)
		{
			Probe p = new Probe();
			if (JpegFile.IsJpeg(bytes))
				p.ReadJpeg(bytes);
			else if (IsTiff(bytes))
				p.ReadTiff(bytes, page);
			else if (StartsWith(bytes, "BM"))
				p.ReadWithGdi(bytes, ImageFormat.Bmp, page);
			else if (bytes.Length > 8 && bytes[0] == 0x89 && StartsWith(new byte[] { bytes[1], bytes[2], bytes[3] }, "PNG"))
				p.ReadWithGdi(bytes, ImageFormat.Png, page);
			else if (StartsWith(bytes, "GIF8"))
				p.ReadWithGdi(bytes, ImageFormat.Gif, page);
			else if (bytes.Length > 6 && bytes[0] == 0 && bytes[1] == 0 && bytes[2] == 1 && bytes[3] == 0)
				p.ReadWithGdi(bytes, ImageFormat.ICO, page);
			else if (StartsWith(bytes, "%PDF"))
				throw Unsupported("PDF");
			else if (bytes.Length > 8 && bytes[0] == 0xd0 && bytes[1] == 0xcf && bytes[2] == 0x11 && bytes[3] == 0xe0)
				throw Unsupported("FlashPix");
			else if (StartsWith(bytes, "srcdocid:") || StartsWith(bytes, "rtype:"))
				throw Unsupported("CALS");
			else if (bytes.Length > 128 && bytes[0] == 0x0a && bytes[1] <= 5 && bytes[2] <= 1)
				throw Unsupported("PCX");
			else
				throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Invalid or unknown file format.");
			return p;
		}

		private static LEAD.Exception Unsupported(string format)
		{
			// Files that Of recognises as PDF, FlashPix, CALS or PCX end here with
			// FeatureNotSupported, so this stub reads none of them; the LEAD toolkit's codecs read
			// PCX, CALS and FlashPix images.
			return new LEAD.Exception(LEAD.Exception.FeatureNotSupported, "The " + format + " format is not supported.");
		}

		private void ReadJpeg(byte[] bytes)
		{
			JpegFile jpeg = JpegFile.Parse(bytes);
			int width, height, components, h, v;
			if (!jpeg.ReadFrame(out width, out height, out components, out h, out v))
				throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Corrupt JPEG file: no frame header.");
			Size = new Size(width, height);
			PixelFormat = components == 1 ? PixelFormat.Format8bppIndexed : components == 4 ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
			Compress = "JPEG";
			ExifData exif = jpeg.ReadExif();
			if (exif != null)
				Format = (h == 2 && v == 2) ? ImageFormat.ExifJpeg411 : ImageFormat.ExifJpeg422;
			else
				Format = ImageFormat.Jpeg;
			int x, y;
			jpeg.ReadJfifResolution(out x, out y);
			if (x <= 0 && exif != null)
			{
				x = RationalDpi(exif.Find(ExifTag.Ifd0, 0x011a));
				y = RationalDpi(exif.Find(ExifTag.Ifd0, 0x011b));
			}
			if (x <= 0) x = 96;
			if (y <= 0) y = x;
			Resolution = new Size(x, y);
		}

		private static int RationalDpi(ExifEntry e)
		{
			if (e == null || e.Type != ExifTag.RATIONAL || e.Value.Length < 8)
				return 0;
			uint n = BitConverter.ToUInt32(e.Value, 0), d = BitConverter.ToUInt32(e.Value, 4);
			return d == 0 ? 0 : (int) Math.Round((double) n / d);
		}

		private void ReadTiff(byte[] bytes, int page)
		{
			ExifData tiff = ExifData.Parse(bytes, 0, bytes.Length);
			ExifEntry compression = tiff.Find(ExifTag.Ifd0, 0x0103);
			int c = (compression == null || compression.Value.Length < 2) ? 1 : BitConverter.ToUInt16(compression.Value, 0);
			switch (c)
			{
				case 5: Compress = "LZW"; break;
				case 6:
				case 7: Compress = "JPEG"; break;
				case 2:
				case 3:
				case 4: Compress = "CCITT"; break;
				case 32773: Compress = "PackBits"; break;
				default: Compress = "None"; break;
			}
			ReadWithGdi(bytes, tiff.Directories[ExifTag.ExifIfd].Count > 0 ? ImageFormat.Exif : c == 5 ? ImageFormat.TifLzw : ImageFormat.Tif, page);
			int orientation = tiff.Orientation;
			if (orientation >= 1 && orientation <= 8)
				ViewPerspective = (ViewPerspective) orientation;
		}

		private void ReadWithGdi(byte[] bytes, ImageFormat format, int page)
		{
			Format = format;
			try
			{
				using (MemoryStream ms = new MemoryStream(bytes))
				using (System.Drawing.Image image = System.Drawing.Image.FromStream(ms, false, false))
				{
					Pages = Codecs.PageCount(image);
					if (page > 1 && page <= Pages)
						image.SelectActiveFrame(new FrameDimension(image.FrameDimensionsList[0]), page - 1);
					Size = image.Size;
					PixelFormat = LEAD.Drawing.Image.FromSystem(image.PixelFormat);
					int x = (int) Math.Round(image.HorizontalResolution), y = (int) Math.Round(image.VerticalResolution);
					Resolution = new Size(x > 0 ? x : 96, y > 0 ? y : 96);
				}
			}
			catch (LEAD.Exception)
			{
				throw;
			}
			catch (System.Exception ex)
			{
				throw new LEAD.Exception(LEAD.Exception.InvalidFormat, "Cannot read the image: " + ex.Message, ex);
			}
			if (format == ImageFormat.Bmp)
			{
				Compress = BitConverter.ToInt32(bytes, 30) == 0 ? "None" : "RLE";
				if (BitConverter.ToInt32(bytes, 22) > 0)
					ViewPerspective = ViewPerspective.BottomLeft;
			}
			else if (format == ImageFormat.Gif)
				Compress = "LZW";
			else if (format == ImageFormat.Png)
				Compress = "Deflate";
		}
	}
}
