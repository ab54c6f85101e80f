// Stand-in for the constants of the LEAD imaging toolkit's ActiveX viewer and file interops
// (LTRASTERVIEWLib.PaintSizeModeConstants, LTRASTERIOLib.SaveModifyConstants).
namespace LTRASTERVIEWLib
{
	/// <summary>How a raster view sizes the page it shows.</summary>
	public enum PaintSizeModeConstants
	{
		/// <summary>At PaintZoomFactor percent.</summary>
		PAINT_CUSTOM = 0,
		/// <summary>As large as fits the view, keeping its proportions.</summary>
		PAINT_AUTOSIZE = 1
	}
}

namespace LTRASTERIOLib
{
	/// <summary>How a save treats what is already at the destination.</summary>
	public enum SaveModifyConstants
	{
		/// <summary>Replaces it.</summary>
		SAVE_OVERWRITE = 0
	}
}
