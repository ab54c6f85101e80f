using System;

namespace IXVEVO.CUE.Printing.PageLayoutModel
{
	public partial class Image
	{
		/// <summary>
		/// Constructor adopted to support the XML serializer.
		/// </summary>
		public Image()
		{
		}

		/// <summary>
		/// An image drawn in a box, uncropped and without a border.
		/// </summary>
		/// <param name="imageURL">The image file.</param>
		/// <param name="sizeAndLocation">The box, in hundredths of an inch.</param>
		/// <param name="rotation">How the image is turned in the box.</param>
		/// <param name="preserveAspectRatio">Keep the image's shape instead of stretching it to the box.</param>
		/// <param name="zorder">The image's depth in the drawing space.</param>
		public Image(string imageURL, System.Drawing.Rectangle sizeAndLocation, Rotation rotation, bool preserveAspectRatio, int zorder)
			: this(imageURL, sizeAndLocation, System.Drawing.Rectangle.Empty, CropUnit.Pixels, new Rectangle(), rotation, preserveAspectRatio, zorder)
		{
		}

		/// <summary>
		/// An image drawn in a box, showing the crop rectangle of the image, with a border.
		/// </summary>
		/// <param name="imageURL">The image file.</param>
		/// <param name="sizeAndLocation">The box, in hundredths of an inch.</param>
		/// <param name="cropRect">The part of the image shown; empty for all of it.</param>
		/// <param name="cropUnit">The unit of cropRect.</param>
		/// <param name="borderRect">The border drawn around the image.</param>
		/// <param name="rotation">How the image is turned in the box.</param>
		/// <param name="preserveAspectRatio">Keep the image's shape instead of stretching it to the box.</param>
		/// <param name="zorder">The image's depth in the drawing space.</param>
		public Image(string imageURL, System.Drawing.Rectangle sizeAndLocation, System.Drawing.Rectangle cropRect, CropUnit cropUnit,
			Rectangle borderRect, Rotation rotation, bool preserveAspectRatio, int zorder)
		{
			_ImageURL = imageURL;
			_CropRectangle = cropRect;
			_CropUnit = cropUnit;
			_BorderRect = borderRect;
			_PreserveAspectRatio = preserveAspectRatio;
			_SubType = ImageSubType.LinkedImage;
			SizeAndLocation = sizeAndLocation;
			Rotation = rotation;
			ZOrder = zorder;
		}
	}
}
