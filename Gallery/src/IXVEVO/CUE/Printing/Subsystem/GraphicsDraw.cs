using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using IXVEVO.CUE.Utilities.Drawing;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// GraphicsDraw - draws the page layout objects (lines, rectangles, text and images) with a
	/// Graphics object whose page units are hundredths of an inch, as the layout's coordinates are.
	/// Rotations turn counterclockwise; a line, rectangle or text turns about its top left corner,
	/// an image turns inside its box.
	/// </summary>
	public sealed class GraphicsDraw
	{
		private GraphicsDraw()
		{
		}

		#region Lines
		/// <summary>
		/// Draws the line from its location, Length long and Thickness wide, so that it fills its
		/// bounding box before it is turned.
		/// </summary>
		public static void DrawLine(PageLayoutModel.Line line, Graphics gfx)
		{
			if (line == null || line.Thickness <= 0)
			{
				return;
			}
			using (Pen pen = CreatePen(line.LineColor, line.Thickness, line.Style))
			{
				if (pen == null)
				{
					return;
				}
				GraphicsState state = gfx.Save();
				try
				{
					TurnAbout(gfx, line.Location, line.Rotation);
					float middle = line.Thickness / 2.0f;
					gfx.DrawLine(pen, 0, middle, line.Length, middle);
				}
				finally
				{
					gfx.Restore(state);
				}
			}
		}
		#endregion

		#region Rectangles
		/// <summary>
		/// Fills the rectangle (with its color, or its fill image stretched over it) and draws its
		/// outline in its line style. A zero thickness draws no outline.
		/// </summary>
		public static void DrawRect(PageLayoutModel.Rectangle rect, Graphics gfx)
		{
			if (rect == null)
			{
				return;
			}
			System.Drawing.Rectangle bounds = rect.SizeAndLocation;
			GraphicsState state = gfx.Save();
			try
			{
				TurnAbout(gfx, bounds.Location, rect.Rotation);
				RectangleF area = new RectangleF(0, 0, bounds.Width, bounds.Height);

				PageLayoutModel.FillPattern fill = rect.Fill;
				if (fill != null)
				{
					if (fill.IsColor())
					{
						if (fill.FillColor.A != 0)
						{
							using (SolidBrush brush = new SolidBrush(fill.FillColor))
							{
								gfx.FillRectangle(brush, area);
							}
						}
					}
					else if (fill.FillImage != null && File.Exists(fill.FillImage))
					{
						using (System.Drawing.Image fillImage = System.Drawing.Image.FromFile(fill.FillImage))
						{
							gfx.DrawImage(fillImage, area);
						}
					}
				}

				if (rect.Thickness > 0)
				{
					using (Pen pen = CreatePen(rect.RectColor, rect.Thickness, rect.Style))
					{
						if (pen != null)
						{
							gfx.DrawRectangle(pen, area.X, area.Y, area.Width, area.Height);
						}
					}
				}
			}
			finally
			{
				gfx.Restore(state);
			}
		}
		#endregion

		#region Text
		/// <summary>
		/// Draws the text in its font and color over its bounding box color, aligned in the box.
		/// A text without a box size is drawn from its location.
		/// </summary>
		public static void DrawText(PageLayoutModel.Text text, Graphics gfx)
		{
			if (text == null || text.TextString == null)
			{
				return;
			}
			PageLayoutModel.FontInfo fontInfo = text.FontInformation;
			FontFamily family = (fontInfo != null && fontInfo.FontFamily != null)
				? fontInfo.FontFamily : new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
			float size = (fontInfo != null && fontInfo.FontSize > 0) ? fontInfo.FontSize : 10;
			FontStyle style = (fontInfo != null) ? fontInfo.FontTreatment : FontStyle.Regular;
			Color color = (fontInfo != null) ? fontInfo.TextColor : Color.Black;

			System.Drawing.Rectangle bounds = text.SizeAndLocation;
			GraphicsState state = gfx.Save();
			try
			{
				TurnAbout(gfx, bounds.Location, text.Rotation);
				// The font is sized in the layout's units (a point is 100/72 hundredths of an inch),
				// so it scales with the page as the other objects do.
				using (Font font = new Font(family, size * 100f / 72f, style, GraphicsUnit.World))
				using (SolidBrush brush = new SolidBrush(color))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = text.HorizontalAlignment;
					if (bounds.Width > 0 && bounds.Height > 0)
					{
						RectangleF box = new RectangleF(0, 0, bounds.Width, bounds.Height);
						if (text.BoundingBoxColor.A != 0)
						{
							using (SolidBrush back = new SolidBrush(text.BoundingBoxColor))
							{
								gfx.FillRectangle(back, box);
							}
						}
						gfx.DrawString(text.TextString, font, brush, box, format);
					}
					else
					{
						gfx.DrawString(text.TextString, font, brush, PointF.Empty, format);
					}
				}
			}
			finally
			{
				gfx.Restore(state);
			}
		}
		#endregion

		#region Images
		/// <summary>
		/// Draws the image file in its box: the crop rectangle of the image (all of it when empty),
		/// turned as the rotation says (AutoRotate turns it to the box's orientation), then
		/// - at its own size when DrawImageActualSize is set,
		/// - stretched over the box when PreserveAspectRatio is not set,
		/// - fitted whole in the box, centered, when UsingBestFit is set,
		/// - else cropped further to the box's shape so it fills the box.
		/// Then its border and the objects it holds (such as a date stamp) are drawn over it.
		/// </summary>
		public static void DrawImage(PageLayoutModel.Image image, Graphics gfx)
		{
			if (image == null)
			{
				return;
			}
			System.Drawing.Image source = null;
			try
			{
				source = LoadImage(image);
				if (source != null)
				{
					DrawImageInBox(image, source, gfx);
				}
				else
				{
					Trace.WriteLineIf(PrintCoreTracing.GetTrace().Warning, "GraphicsDraw - image could not be loaded: " + image.ImageURL);
				}
			}
			finally
			{
				if (source != null)
				{
					source.Dispose();
				}
			}

			if (image.BorderRect != null)
			{
				DrawRect(image.BorderRect, gfx);
			}
			for (int i = 0; i < image.DrawingObjects.Count; i++)
			{
				DrawObject(image.DrawingObjects[i], gfx);
			}
		}

		private static void DrawObject(PageLayoutModel.DrawingObject drawingObject, Graphics gfx)
		{
			switch (drawingObject.ObjectType)
			{
				case PageLayoutModel.DrawingObjectDataType.Line:
					DrawLine(drawingObject as PageLayoutModel.Line, gfx);
					break;
				case PageLayoutModel.DrawingObjectDataType.Rectangle:
					DrawRect(drawingObject as PageLayoutModel.Rectangle, gfx);
					break;
				case PageLayoutModel.DrawingObjectDataType.Text:
					DrawText(drawingObject as PageLayoutModel.Text, gfx);
					break;
				case PageLayoutModel.DrawingObjectDataType.Image:
					DrawImage(drawingObject as PageLayoutModel.Image, gfx);
					break;
			}
		}

		/// <summary>
		/// The image file (through the image cache), or the thumbnail generator's picture of it
		/// when the image asks for that and the generator makes one (it makes none while its
		/// background thread runs, e.g. for My Documents); null when neither gives one.
		/// </summary>
		private static System.Drawing.Image LoadImage(PageLayoutModel.Image image)
		{
			string path = image.ImageURL;
			if (path == null || !File.Exists(path))
			{
				return null;
			}
			if (image.UseThumbnailGenerator)
			{
				System.Drawing.Rectangle box = image.SizeAndLocation;
				// The box is in hundredths of an inch; the thumbnail is made at 300 pixels an inch.
				using (LEAD.Drawing.Image thumbnail = IXVEVO.CUE.Gallery.Thumbnails.GenerateThumbnail.GenerateThumbnailInForeground(path,
					Math.Max(1, box.Width * 3), Math.Max(1, box.Height * 3)))
				{
					if (thumbnail != null)
					{
						return thumbnail.ToImage();
					}
				}
			}
			try
			{
				return System.Drawing.Image.FromStream(ImageCache.GetImage(path));
			}
			catch (ArgumentException)
			{
				// not an image GDI+ can read
				return null;
			}
		}

		private static void DrawImageInBox(PageLayoutModel.Image image, System.Drawing.Image source, Graphics gfx)
		{
			System.Drawing.Rectangle box = image.SizeAndLocation;
			System.Drawing.Rectangle whole = new System.Drawing.Rectangle(0, 0, source.Width, source.Height);

			// the part of the image to show, in its pixels
			System.Drawing.Rectangle crop = image.CropRect;
			if (image.CropUnits == PageLayoutModel.CropUnit.CentiInch)
			{
				crop = new System.Drawing.Rectangle(
					(int)Math.Round(crop.X * source.HorizontalResolution / 100), (int)Math.Round(crop.Y * source.VerticalResolution / 100),
					(int)Math.Round(crop.Width * source.HorizontalResolution / 100), (int)Math.Round(crop.Height * source.VerticalResolution / 100));
			}
			crop = (crop.Width > 0 && crop.Height > 0) ? System.Drawing.Rectangle.Intersect(crop, whole) : whole;
			if (crop.Width <= 0 || crop.Height <= 0)
			{
				return;
			}

			RotateFlipType turn = ContentTurn(image.Rotation, crop, box);
			bool quarterTurn = (turn == RotateFlipType.Rotate90FlipNone || turn == RotateFlipType.Rotate270FlipNone);
			// the crop as it looks once turned
			System.Drawing.Rectangle turned = new System.Drawing.Rectangle(0, 0, quarterTurn ? crop.Height : crop.Width, quarterTurn ? crop.Width : crop.Height);

			// what part of the turned crop goes where on the page
			System.Drawing.Rectangle shown = turned;
			RectangleF dest;
			if (image.DrawImageActualSize)
			{
				// A file that states no resolution (a page saved through Mono's GDI+) reads as 0 here,
				// as 96 under Windows.
				float dpiX = source.HorizontalResolution > 0 ? source.HorizontalResolution : 96f;
				float dpiY = source.VerticalResolution > 0 ? source.VerticalResolution : 96f;
				float inchesWide = turned.Width / (quarterTurn ? dpiY : dpiX);
				float inchesHigh = turned.Height / (quarterTurn ? dpiX : dpiY);
				dest = new RectangleF(box.X, box.Y, inchesWide * 100, inchesHigh * 100);
			}
			else if (!image.PreserveAspectRatio)
			{
				dest = box;
			}
			else if (image.UsingBestFit)
			{
				float scale = Math.Min((float)box.Width / turned.Width, (float)box.Height / turned.Height);
				float width = turned.Width * scale;
				float height = turned.Height * scale;
				dest = new RectangleF(box.X + (box.Width - width) / 2, box.Y + (box.Height - height) / 2, width, height);
			}
			else
			{
				shown = DrawingUtil.MatchAspectRatio(turned, box);
				dest = box;
			}

			// back to the image's own pixels before the turn
			System.Drawing.Rectangle sourceRect = DrawingUtil.RotateImageCropRect(shown, turned, Inverse(turn));
			sourceRect.Offset(crop.Location);

			GraphicsState state = gfx.Save();
			try
			{
				gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
				gfx.SetClip(box);
				gfx.TranslateTransform(dest.X + dest.Width / 2, dest.Y + dest.Height / 2);
				gfx.RotateTransform(ClockwiseDegrees(turn));
				float drawWidth = quarterTurn ? dest.Height : dest.Width;
				float drawHeight = quarterTurn ? dest.Width : dest.Height;
				gfx.DrawImage(source, new RectangleF(-drawWidth / 2, -drawHeight / 2, drawWidth, drawHeight), sourceRect, GraphicsUnit.Pixel);
			}
			finally
			{
				gfx.Restore(state);
			}
		}

		/// <summary>
		/// The turn (clockwise, as GDI+ names them) that shows the image content at the layout's
		/// counterclockwise rotation; AutoRotate turns a quarter when the crop and the box differ in
		/// orientation.
		/// </summary>
		private static RotateFlipType ContentTurn(PageLayoutModel.Rotation rotation, System.Drawing.Rectangle crop, System.Drawing.Rectangle box)
		{
			switch (rotation)
			{
				case PageLayoutModel.Rotation.CCW90:
					return RotateFlipType.Rotate270FlipNone;
				case PageLayoutModel.Rotation.CCW180:
					return RotateFlipType.Rotate180FlipNone;
				case PageLayoutModel.Rotation.CCW270:
					return RotateFlipType.Rotate90FlipNone;
				case PageLayoutModel.Rotation.AutoRotate:
					return DrawingUtil.FindBestRotation(crop, box);
				default:
					return RotateFlipType.RotateNoneFlipNone;
			}
		}

		private static RotateFlipType Inverse(RotateFlipType turn)
		{
			switch (turn)
			{
				case RotateFlipType.Rotate90FlipNone:
					return RotateFlipType.Rotate270FlipNone;
				case RotateFlipType.Rotate270FlipNone:
					return RotateFlipType.Rotate90FlipNone;
				default:
					return turn;
			}
		}

		private static float ClockwiseDegrees(RotateFlipType turn)
		{
			switch (turn)
			{
				case RotateFlipType.Rotate90FlipNone:
					return 90;
				case RotateFlipType.Rotate180FlipNone:
					return 180;
				case RotateFlipType.Rotate270FlipNone:
					return 270;
				default:
					return 0;
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Moves the origin to the corner and turns the drawing counterclockwise about it.
		/// AutoRotate names no angle, so it does not turn.
		/// </summary>
		private static void TurnAbout(Graphics gfx, Point corner, PageLayoutModel.Rotation rotation)
		{
			gfx.TranslateTransform(corner.X, corner.Y);
			switch (rotation)
			{
				case PageLayoutModel.Rotation.CCW90:
					gfx.RotateTransform(-90);
					break;
				case PageLayoutModel.Rotation.CCW180:
					gfx.RotateTransform(-180);
					break;
				case PageLayoutModel.Rotation.CCW270:
					gfx.RotateTransform(-270);
					break;
			}
		}

		/// <summary>
		/// A pen of the color, width (hundredths of an inch) and line style; null for the styles
		/// that draw no line.
		/// </summary>
		private static Pen CreatePen(Color color, float width, PageLayoutModel.LineStyle style)
		{
			Pen pen;
			switch (style)
			{
				case PageLayoutModel.LineStyle.NoLine:
				case PageLayoutModel.LineStyle.BlankLine:
					return null;
				case PageLayoutModel.LineStyle.DashLine:
					pen = new Pen(color, width);
					pen.DashStyle = DashStyle.Dash;
					return pen;
				case PageLayoutModel.LineStyle.DotLine:
					pen = new Pen(color, width);
					pen.DashStyle = DashStyle.Dot;
					return pen;
				case PageLayoutModel.LineStyle.DoubleLine:
					pen = new Pen(color, width);
					pen.CompoundArray = new float[] { 0.0f, 1.0f / 3, 2.0f / 3, 1.0f };
					return pen;
				default:
					return new Pen(color, width);
			}
		}
		#endregion
	}
}
