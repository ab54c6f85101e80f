// Stand-in for the LEAD imaging toolkit's binding of an image to the raster of its ActiveX viewer
// (LEAD.Drawing.Image.Advise/UnAdvise): the raster then shows and pages through this image's own
// pages.
using System;

namespace LEAD.Drawing
{
	public partial class Image
	{
		private LTRASTERLib.LEADRaster _Raster;

		/// <summary>Binds this image to the raster GetInterfacePointer named.</summary>
		public void Advise(IntPtr raster)
		{
			LTRASTERLib.LEADRaster target = LTRASTERLib.LEADRaster.FromInterfacePointer(raster);
			if (target == null)
				throw new LEAD.Exception(LEAD.Exception.InvalidParameter, "No raster has that interface pointer.");
			if (_Raster != null && _Raster != target)
				UnAdvise(false);
			_Raster = target;
			target.Bind(this);
		}

		/// <summary>Ends the binding. The raster worked on this image's own pages, so nothing is
		/// copied back either way.</summary>
		public void UnAdvise(bool update)
		{
			if (_Raster == null)
				return;
			if (_Raster.Image == this)
				_Raster.Bind(null);
			_Raster = null;
		}
	}
}
