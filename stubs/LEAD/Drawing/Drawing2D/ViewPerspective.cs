// Stand-in for the LEAD imaging toolkit's view perspective (LEAD.Drawing.Drawing2D.ViewPerspective):
// where the first stored row and column sit in the displayed picture, numbered as the TIFF/EXIF
// Orientation tag numbers them.
namespace LEAD.Drawing.Drawing2D
{
	public enum ViewPerspective
	{
		TopLeft = 1,
		TopRight = 2,
		BottomRight = 3,
		Rotate180 = 3,
		BottomLeft = 4,
		LeftTop = 5,
		RightTop = 6,
		Rotate90 = 6,
		RightBottom = 7,
		LeftBottom = 8,
		Rotate270 = 8
	}
}
