using System;
using System.Drawing;
using IXVEVO.CUE.Utilities.Drawing;

namespace IXVEVO.CUE.Printing.ActivePreview
{
    public partial class LinkedImageGraphic
    {
        /// <summary>
        /// The crop used when none has been set: the part of the image centered in it that the
        /// current zoom factor shows, and where it is drawn in the picture window. The crop is
        /// kept (in unrotated full-size image pixels) as the graphic's crop rectangle.
        /// </summary>
        /// <param name="imageRectangle">The loaded image, as rotated and subsampled</param>
        /// <param name="destRectangleInDeviceCoords">The picture window</param>
        /// <param name="imageOffsetRect">The part of the loaded image to draw</param>
        /// <param name="containerCropRect">Where in the window it is drawn</param>
        private void CalculateDefaultUnrotatedCropRectangle(Rectangle imageRectangle, Rectangle destRectangleInDeviceCoords,
            out Rectangle imageOffsetRect, out Rectangle containerCropRect)
        {
            DrawingUtil.CenteredRectangleWithAspectRatio(imageRectangle, destRectangleInDeviceCoords, out imageOffsetRect, out containerCropRect, _ImageZoomFactor);
            _UnrotatedCropRectangle = ToUnrotatedFullSizeRectangle(imageOffsetRect, imageRectangle.Size, Rotations[CurrentRotation]);
        }

        /// <summary>
        /// Moves the crop by the image offset (set when the image is dragged inside its window):
        /// the centered part at the current zoom, shifted by the offset and kept on the image.
        /// The offset is set back to what the image allowed.
        /// </summary>
        private void CalculateNewAbsoluteOffsetRectangle()
        {
            lock (ImageLock)
            {
                Image image = Image;
                if (image == null)
                {
                    return;
                }

                Rectangle imageRectangle = new Rectangle(Point.Empty, image.Size);
                Rectangle inControlRect = Rectangle.Round(RectangleInDeviceCoordinates);
                Rectangle centered;
                Rectangle container;
                DrawingUtil.CenteredRectangleWithAspectRatio(imageRectangle, inControlRect, out centered, out container, _ImageZoomFactor);

                Rectangle crop = centered;
                crop.Offset((int)(_ImageOffset.X * _Ratios.X), (int)(_ImageOffset.Y * _Ratios.Y));
                crop.X = Math.Max(imageRectangle.Left, Math.Min(crop.X, imageRectangle.Right - crop.Width));
                crop.Y = Math.Max(imageRectangle.Top, Math.Min(crop.Y, imageRectangle.Bottom - crop.Height));

                if (_Ratios.X != 0 && _Ratios.Y != 0)
                {
                    _ImageOffset.X = (int)((crop.X - centered.X) / _Ratios.X);
                    _ImageOffset.Y = (int)((crop.Y - centered.Y) / _Ratios.Y);
                }
                _UnrotatedCropRectangle = ToUnrotatedFullSizeRectangle(crop, imageRectangle.Size, Rotations[CurrentRotation]);
            }
        }

        /// <summary>
        /// Takes a rectangle of the loaded image (turned by rotation and maybe subsampled) back to
        /// the pixels of the full-size image before rotation.
        /// </summary>
        private Rectangle ToUnrotatedFullSizeRectangle(Rectangle rect, Size loadedSize, RotateType rotation)
        {
            bool quarterTurn = (rotation == RotateType.Rotate90 || rotation == RotateType.Rotate270);
            Size rotatedFullSize = quarterTurn
                ? new Size(UnrotatedFullSizeImageHeight, UnrotatedFullSizeImageWidth)
                : new Size(UnrotatedFullSizeImageWidth, UnrotatedFullSizeImageHeight);
            if (loadedSize.Width <= 0 || loadedSize.Height <= 0)
            {
                return Rectangle.Empty;
            }

            float scaleX = (float)rotatedFullSize.Width / loadedSize.Width;
            float scaleY = (float)rotatedFullSize.Height / loadedSize.Height;
            Rectangle fullSize = new Rectangle((int)Math.Round(rect.X * scaleX), (int)Math.Round(rect.Y * scaleY),
                (int)Math.Round(rect.Width * scaleX), (int)Math.Round(rect.Height * scaleY));

            return DrawingUtil.RotateImageCropRect(fullSize, new Rectangle(Point.Empty, rotatedFullSize),
                RotationConversion.RotateTypeToRotateFlipType(RotationConversion.InverseRotation(rotation)));
        }
    }
}
