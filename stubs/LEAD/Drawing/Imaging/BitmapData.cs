// Stand-in for the LEAD imaging toolkit's locked pixel block (LEAD.Drawing.Imaging.BitmapData),
// over a System.Drawing.Imaging.BitmapData.
using System;

namespace LEAD.Drawing.Imaging
{
	public sealed class BitmapData
	{
		internal System.Drawing.Imaging.BitmapData SystemData;
		internal System.Drawing.Bitmap Owner;
		private PixelFormat _PixelFormat;

		internal BitmapData(System.Drawing.Bitmap owner, System.Drawing.Imaging.BitmapData data, PixelFormat format)
		{
			Owner = owner;
			SystemData = data;
			_PixelFormat = format;
		}

		public int Width { get { return SystemData.Width; } }
		public int Height { get { return SystemData.Height; } }
		public int Stride { get { return SystemData.Stride; } }
		public IntPtr Scan0 { get { return SystemData.Scan0; } }
		public PixelFormat PixelFormat { get { return _PixelFormat; } }
	}
}
