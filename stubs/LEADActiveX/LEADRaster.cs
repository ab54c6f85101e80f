// Stand-in for the LEAD imaging toolkit's raster object of its ActiveX viewer (LTRASTERLib.LEADRaster):
// the image a raster view shows. A LEAD.Drawing.Image binds to it through Image.Advise with the
// number GetInterfacePointer hands out; its pages are then the raster's bitmap list.
using System;
using System.Collections.Generic;

namespace LTRASTERLib
{
	public class LEADRaster
	{
		private static readonly Dictionary<int, WeakReference> _Rasters = new Dictionary<int, WeakReference>();
		private static int _NextPointer = 0x1000;

		private readonly int _Pointer;
		private LEAD.Drawing.Image _Image;

		/// <summary>Raised when the bound image or its page changes.</summary>
		internal event EventHandler Changed;

		public LEADRaster()
		{
			lock (_Rasters)
			{
				_Pointer = _NextPointer;
				_NextPointer += 0x10;
				_Rasters[_Pointer] = new WeakReference(this);
			}
		}

		/// <summary>The number that stands for this raster when an image is bound to it (Image.Advise).</summary>
		public int GetInterfacePointer()
		{
			return _Pointer;
		}

		/// <summary>The number of pages of the bound image (0 when none is bound).</summary>
		public int BitmapListCount
		{
			get { return _Image == null ? 0 : _Image.FrameCount; }
		}

		/// <summary>The zero-based page shown.</summary>
		public short BitmapListIndex
		{
			get { return _Image == null ? (short) 0 : (short) _Image.ActiveFrameIndex; }
			set
			{
				if (_Image == null || value < 0 || value >= _Image.FrameCount)
					throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "The bitmap list has no item " + value + ".");
				_Image.ActiveFrameIndex = value;
				OnChanged();
			}
		}

		/// <summary>The bound image (null when none is).</summary>
		internal LEAD.Drawing.Image Image
		{
			get { return _Image; }
		}

		internal static LEADRaster FromInterfacePointer(IntPtr pointer)
		{
			lock (_Rasters)
			{
				WeakReference reference;
				if (_Rasters.TryGetValue(pointer.ToInt32(), out reference))
					return reference.Target as LEADRaster;
			}
			return null;
		}

		internal void Bind(LEAD.Drawing.Image image)
		{
			_Image = image;
			OnChanged();
		}

		internal void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
