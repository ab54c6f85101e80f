using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IXVEVO.CUE.Utilities.Drawing
{
    /// <summary>
    /// Geometry helpers for placing images in boxes: converting between a Graphics object's
    /// coordinate spaces, scaling points and sizes, fitting a crop to a box's aspect ratio,
    /// zooming a crop, and rotating a crop with its image.
    /// The transforms take the destination space first and the source space second, as
    /// Graphics.TransformPoints does.
    /// </summary>
    public sealed class DrawingUtil
    {
        private DrawingUtil() {}

        #region Coordinate spaces
        public static void TransformRectangle(Graphics g, CoordinateSpace destSpace, CoordinateSpace srcSpace, ref RectangleF rect)
        {
            PointF[] corners = new PointF[] { rect.Location, new PointF(rect.Right, rect.Bottom) };
            TransformPoints(g, destSpace, srcSpace, corners);
            rect = RectangleF.FromLTRB(Math.Min(corners[0].X, corners[1].X), Math.Min(corners[0].Y, corners[1].Y),
                Math.Max(corners[0].X, corners[1].X), Math.Max(corners[0].Y, corners[1].Y));
        }

        public static void TransformRectangle(Graphics g, CoordinateSpace destSpace, CoordinateSpace srcSpace, ref Rectangle rect)
        {
            RectangleF rectF = rect;
            TransformRectangle(g, destSpace, srcSpace, ref rectF);
            rect = Rectangle.Round(rectF);
        }

        /// <summary>
        /// A size is a distance, so only the scaling of the transform applies to it.
        /// </summary>
        public static void TransformSize(Graphics g, CoordinateSpace destSpace, CoordinateSpace srcSpace, ref SizeF size)
        {
            PointF[] points = new PointF[] { PointF.Empty, new PointF(size.Width, size.Height) };
            TransformPoints(g, destSpace, srcSpace, points);
            size = new SizeF(Math.Abs(points[1].X - points[0].X), Math.Abs(points[1].Y - points[0].Y));
        }

        public static void TransformSize(Graphics g, CoordinateSpace destSpace, CoordinateSpace srcSpace, ref Size size)
        {
            SizeF sizeF = size;
            TransformSize(g, destSpace, srcSpace, ref sizeF);
            size = Size.Round(sizeF);
        }

        /// <summary>
        /// A single length (a line width, say), measured along the x axis.
        /// </summary>
        public static void TranformFloat(Graphics g, CoordinateSpace destSpace, CoordinateSpace srcSpace, ref float value)
        {
            SizeF size = new SizeF(value, 0);
            TransformSize(g, destSpace, srcSpace, ref size);
            value = size.Width;
        }

        /// <summary>
        /// Graphics.TransformPoints worked out from the world transform, the page unit and scale and
        /// the resolution (the same result, on runtimes that do not implement it, such as Mono's).
        /// </summary>
        public static void TransformPoints(Graphics g, CoordinateSpace destSpace, CoordinateSpace srcSpace, PointF[] points)
        {
            if (destSpace == srcSpace)
            {
                return;
            }
            using (Matrix toDevice = ToDevice(g, srcSpace))
            using (Matrix fromDevice = ToDevice(g, destSpace))
            {
                fromDevice.Invert();
                toDevice.Multiply(fromDevice, MatrixOrder.Append);
                toDevice.TransformPoints(points);
            }
        }

        /// <summary>
        /// The transform from the space to device pixels: the world transform (world space only),
        /// then the page unit and scale.
        /// </summary>
        private static Matrix ToDevice(Graphics g, CoordinateSpace space)
        {
            Matrix matrix = (space == CoordinateSpace.World) ? g.Transform : new Matrix();
            if (space != CoordinateSpace.Device)
            {
                float scaleX = PixelsPerUnit(g.PageUnit, g.DpiX) * g.PageScale;
                float scaleY = PixelsPerUnit(g.PageUnit, g.DpiY) * g.PageScale;
                matrix.Scale(scaleX, scaleY, MatrixOrder.Append);
            }
            return matrix;
        }

        /// <summary>
        /// Graphics.DrawImage of a part of an image into a rectangle in page units. Mono's GDI+ leaves
        /// the page unit out of such a draw, so the page unit is put into the world transform here.
        /// </summary>
        public static void DrawImage(Graphics g, Image image, RectangleF destRect, RectangleF srcRect, GraphicsUnit srcUnit)
        {
            GraphicsState state = g.Save();
            g.ScaleTransform(PixelsPerUnit(g.PageUnit, g.DpiX), PixelsPerUnit(g.PageUnit, g.DpiY), MatrixOrder.Append);
            g.PageUnit = GraphicsUnit.Pixel;
            g.DrawImage(image, destRect, srcRect, srcUnit);
            g.Restore(state);
        }

        private static float PixelsPerUnit(GraphicsUnit unit, float dpi)
        {
            switch (unit)
            {
                case GraphicsUnit.Point:
                    return dpi / 72f;
                case GraphicsUnit.Inch:
                    return dpi;
                case GraphicsUnit.Document:
                    return dpi / 300f;
                case GraphicsUnit.Millimeter:
                    return dpi / 25.4f;
                default:
                    // World, Display and Pixel: a device pixel
                    return 1f;
            }
        }
        #endregion

        #region Scaling
        public static Point MultiplyPoint(Point point, int factor)
        {
            return new Point(point.X * factor, point.Y * factor);
        }

        public static PointF MultiplyPoint(PointF point, float factor)
        {
            return new PointF(point.X * factor, point.Y * factor);
        }

        public static Point DividePoint(Point point, int divisor)
        {
            return new Point(point.X / divisor, point.Y / divisor);
        }

        public static PointF DividePoint(PointF point, float divisor)
        {
            return new PointF(point.X / divisor, point.Y / divisor);
        }

        public static SizeF MultiplySize(SizeF size, float factor)
        {
            return new SizeF(size.Width * factor, size.Height * factor);
        }

        public static SizeF DivideSize(SizeF size, float divisor)
        {
            return new SizeF(size.Width / divisor, size.Height / divisor);
        }
        #endregion

        #region Fitting
        /// <summary>
        /// The largest rectangle inside source, centered in it, with the aspect ratio of
        /// aspectSource: the part of an image that fills a box of that shape (crop to fill).
        /// </summary>
        public static Rectangle MatchAspectRatio(Rectangle source, Rectangle aspectSource)
        {
            if (aspectSource.Width <= 0 || aspectSource.Height <= 0 || source.Width <= 0 || source.Height <= 0)
            {
                return source;
            }

            double targetAspect = (double)aspectSource.Width / aspectSource.Height;
            double sourceAspect = (double)source.Width / source.Height;
            int width = source.Width;
            int height = source.Height;
            if (sourceAspect > targetAspect)
            {
                // source is wider than the box: keep its height, cut the sides
                width = (int)Math.Round(source.Height * targetAspect);
            }
            else
            {
                // source is taller than the box: keep its width, cut top and bottom
                height = (int)Math.Round(source.Width / targetAspect);
            }
            return new Rectangle(source.X + (source.Width - width) / 2, source.Y + (source.Height - height) / 2, width, height);
        }

        /// <summary>
        /// Refits a crop of an image (infoWidth x infoHeight pixels) to a new box of width x height:
        /// the largest rectangle of the box's shape (turned a quarter when the image is shown
        /// rotated a quarter) inside the old crop, centered on it. An empty crop stands for the
        /// whole image.
        /// </summary>
        public static Rectangle MatchAspectRatio(double width, double height, Rectangle cropRect, int infoWidth, int infoHeight, bool rotated)
        {
            Rectangle imageRect = new Rectangle(0, 0, infoWidth, infoHeight);
            Rectangle crop = (cropRect == Rectangle.Empty) ? imageRect : Rectangle.Intersect(cropRect, imageRect);
            Rectangle box = rotated
                ? new Rectangle(0, 0, (int)Math.Round(height), (int)Math.Round(width))
                : new Rectangle(0, 0, (int)Math.Round(width), (int)Math.Round(height));
            return MatchAspectRatio(crop, box);
        }

        /// <summary>
        /// How far inner must be scaled to enclose outer: for a crop of the image, the zoom factor
        /// at which the whole image fits in the box.
        /// </summary>
        public static float GetFactorToEnclose(Size inner, Size outer)
        {
            if (inner.Width <= 0 || inner.Height <= 0)
            {
                return 1.0F;
            }
            return Math.Max((float)outer.Width / inner.Width, (float)outer.Height / inner.Height);
        }

        /// <summary>
        /// How many times content is larger than container (the smaller of the two axes): 3 for
        /// 3000 pixels shown in 1000.
        /// </summary>
        public static float GetSizeToFitRectangle(Rectangle container, Rectangle content)
        {
            if (container.Width <= 0 || container.Height <= 0)
            {
                return 1.0F;
            }
            return Math.Min((float)content.Width / container.Width, (float)content.Height / container.Height);
        }

        /// <summary>
        /// The quarter turn that makes the image's orientation (landscape or portrait) match the
        /// box's, or none when they already match or either is square.
        /// </summary>
        public static RotateFlipType FindBestRotation(Rectangle image, Rectangle box)
        {
            if (image.Width == image.Height || box.Width == box.Height)
            {
                return RotateFlipType.RotateNoneFlipNone;
            }
            bool imageIsLandscape = image.Width > image.Height;
            bool boxIsLandscape = box.Width > box.Height;
            return (imageIsLandscape == boxIsLandscape) ? RotateFlipType.RotateNoneFlipNone : RotateFlipType.Rotate90FlipNone;
        }
        #endregion

        #region Zoom
        /// <summary>
        /// The part of the image shown in the box at a zoom factor, and where it is drawn. At 1.0
        /// the image fills the box (crop to fill); a smaller factor shows a smaller part (zoomed
        /// in), a larger one more of the image with empty bands beside it (zoomed out).
        /// centeredRect is the part of the image shown, in image pixels, centered on the image;
        /// containerRect is where it is drawn in the box.
        /// </summary>
        public static void CenteredRectangleWithAspectRatio(Rectangle image, Rectangle box, out Rectangle centeredRect, out Rectangle containerRect, float zoomFactor)
        {
            Rectangle fill = MatchAspectRatio(image, box);
            int width = (int)Math.Round(fill.Width * zoomFactor);
            int height = (int)Math.Round(fill.Height * zoomFactor);
            Rectangle view = new Rectangle(image.X + (image.Width - width) / 2, image.Y + (image.Height - height) / 2, width, height);
            containerRect = ContainerOf(image, view, box);
            centeredRect = Rectangle.Intersect(view, image);
        }

        /// <summary>
        /// For a crop of the image (in image pixels) shown in the box: the zoom factor it stands for
        /// (its size against the part that fills the box, on the axis where it is larger) and where
        /// it is drawn in the box (fitted, centered, keeping its shape).
        /// </summary>
        public static void ZoomFactorAndContainerCropFromCropRectangle(Rectangle image, Rectangle cropRect, Rectangle box, out Rectangle containerRect, out float zoomFactor)
        {
            Rectangle fill = MatchAspectRatio(image, box);
            zoomFactor = (fill.Width > 0 && fill.Height > 0)
                ? Math.Max((float)cropRect.Width / fill.Width, (float)cropRect.Height / fill.Height) : 1.0F;
            containerRect = ContainerOf(image, cropRect, box);
        }

        /// <summary>
        /// Where the part of view that lies on the image is drawn when all of view is fitted in
        /// box: scaled the same way on both axes and centered.
        /// </summary>
        private static Rectangle ContainerOf(Rectangle image, Rectangle view, Rectangle box)
        {
            if (view.Width <= 0 || view.Height <= 0)
            {
                return box;
            }
            Rectangle visible = Rectangle.Intersect(view, image);
            double scale = Math.Min((double)box.Width / view.Width, (double)box.Height / view.Height);
            double left = box.X + (box.Width - view.Width * scale) / 2;
            double top = box.Y + (box.Height - view.Height * scale) / 2;
            return new Rectangle(
                (int)Math.Round(left + (visible.X - view.X) * scale),
                (int)Math.Round(top + (visible.Y - view.Y) * scale),
                (int)Math.Round(visible.Width * scale),
                (int)Math.Round(visible.Height * scale));
        }
        #endregion

        #region Rotation
        /// <summary>
        /// Where a crop of an image lies once the image is turned (and flipped) as rotateFlip
        /// says, GDI+ style (turns are clockwise). The crop is given against image, whose corner
        /// stays where it is; a quarter turn swaps the image's width and height.
        /// </summary>
        public static Rectangle RotateImageCropRect(Rectangle cropRect, Rectangle image, RotateFlipType rotateFlip)
        {
            if (cropRect == Rectangle.Empty)
            {
                return cropRect;
            }

            // crop relative to the image's corner
            int x = cropRect.X - image.X;
            int y = cropRect.Y - image.Y;
            int w = cropRect.Width;
            int h = cropRect.Height;
            int imageWidth = image.Width;
            int imageHeight = image.Height;

            int angle;
            bool flipX;
            switch (rotateFlip)
            {
                case RotateFlipType.RotateNoneFlipNone: angle = 0; flipX = false; break;
                case RotateFlipType.Rotate90FlipNone: angle = 90; flipX = false; break;
                case RotateFlipType.Rotate180FlipNone: angle = 180; flipX = false; break;
                case RotateFlipType.Rotate270FlipNone: angle = 270; flipX = false; break;
                case RotateFlipType.RotateNoneFlipX: angle = 0; flipX = true; break;
                case RotateFlipType.Rotate90FlipX: angle = 90; flipX = true; break;
                case RotateFlipType.Rotate180FlipX: angle = 180; flipX = true; break;
                default: angle = 270; flipX = true; break;    // Rotate270FlipX
            }

            int newX = x, newY = y, newW = w, newH = h, newImageWidth = imageWidth;
            switch (angle)
            {
                case 90:
                    newX = imageHeight - y - h; newY = x; newW = h; newH = w; newImageWidth = imageHeight;
                    break;
                case 180:
                    newX = imageWidth - x - w; newY = imageHeight - y - h;
                    break;
                case 270:
                    newX = y; newY = imageWidth - x - w; newW = h; newH = w; newImageWidth = imageHeight;
                    break;
            }
            if (flipX)
            {
                newX = newImageWidth - newX - newW;
            }
            return new Rectangle(image.X + newX, image.Y + newY, newW, newH);
        }
        #endregion
    }
}
