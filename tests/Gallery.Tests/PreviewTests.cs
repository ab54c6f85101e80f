using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.PageLayoutModel;
using Xunit;
using static Gallery.Tests.TestHelpers;
using LayoutImage = IXVEVO.CUE.Printing.PageLayoutModel.Image;
using Rectangle = System.Drawing.Rectangle;

namespace Gallery.Tests
{
	/// <summary>The print preview (active preview) as the screen shows it.</summary>
	public class PreviewTests
	{
		/// <summary>Whether the page, painted into a bitmap as on screen, shows each photo's colour in the middle of its frame.</summary>
		static bool FramesShowTheirPhotos(DesignSurface page, Color[] colours)
		{
			LinkedImageGraphic[] frames = page.DrawingObjects.Cast<object>().OfType<LinkedImageGraphic>().ToArray();
			using (Bitmap shot = new Bitmap(page.Width, page.Height))
			{
				page.DrawToBitmap(shot, new Rectangle(Point.Empty, page.Size));
				return frames.Length == colours.Length && frames.All(frame =>
				{
					RectangleF box = DesignSurface.ZoomRectangle(frame.RectangleInDeviceCoordinates, page.Zoom);
					Point middle = Point.Round(new PointF(box.X + box.Width / 2, box.Y + box.Height / 2));
					return new Rectangle(Point.Empty, shot.Size).Contains(middle) && Near(shot.GetPixel(middle.X, middle.Y), colours[Array.IndexOf(frames, frame)], 60);
				});
			}
		}

		// Quick Print's preview shows the tray's photos (JPEG files that state no resolution), each in its frame
		// on the page, as the screen paints it.
		[Fact]
		public void QuickPrintPreviewShowsThePhotosInTheirFrames()
		{
			string folder = NewTempFolder();
			Color[] colours = { Color.RoyalBlue, Color.Orange };
			string[] photos = Photos(folder, colours.Length, colours);
			using (GalleryFramework window = new GalleryFramework(new string[] { photos[0], photos[1], "/activate", WellKnownTabNames.Print }))
			using (new MessageAnswerer(window))
			{
				window.Show();
				ActivePreviewControl preview = null;
				Assert.True(WaitFor(() => (preview = Find<ActivePreviewControl>(window, "_ActivePreviewControl")) != null && preview.DesignSurfaces.Count > 0, 60));
				DesignSurface page = (DesignSurface) preview.DesignSurfaces[0];
				Assert.True(WaitFor(() => FramesShowTheirPhotos(page, colours), 30));
			}
			Directory.Delete(folder, true);
		}

		// A frame drawn from its thumbnail (a layout printed with the thumbnail generator) shows a photo dropped on
		// it, not the thumbnail of the photo it replaced.
		[Fact]
		public void ThumbnailFrameShowsThePhotoDroppedOnIt()
		{
			string folder = NewTempFolder();
			string[] photos = Photos(folder, 2, Color.Orange, Color.RoyalBlue);
			LayoutImage image = new LayoutImage(photos[0], new Rectangle(100, 100, 600, 400), Rotation.CCW0, true, 1);
			image.UseThumbnailGenerator = true;
			ActivePreviewControl preview = PreviewOf(image);

			using (Form host = new Form())
			{
				host.Size = new Size(800, 800);
				preview.Dock = DockStyle.Fill;
				host.Controls.Add(preview);
				host.Show();
				Application.DoEvents();
				DesignSurface surface = preview.DesignSurfaces[0];
				LinkedImageGraphic frame = surface.DrawingObjects.OfType<LinkedImageGraphic>().Single();
				Assert.True(WaitFor(() => FramesShowTheirPhotos(surface, new[] { Color.Orange }), 30));

				new LinkedImageDragDropOperation(frame, frame.ImagePath, photos[1], frame.ImageRotation, frame.ImageRotation, frame.IsDirty,
					frame.UnrotatedImageOffsetRectangle, Rectangle.Empty).Execute(false);
				Assert.True(WaitFor(() => FramesShowTheirPhotos(surface, new[] { Color.RoyalBlue }), 30));
				host.Close();
			}
			Directory.Delete(folder, true);
		}

		/// <summary>The active preview of a one-page layout (a portrait letter page) that holds the object.</summary>
		static ActivePreviewControl PreviewOf(DrawingObject drawingObject)
		{
			Page page = new Page();
			page.MediaSizeWidth = 850;
			page.MediaSizeHeight = 1100;
			page.Orientation = PageOrientation.Portrait;
			page.AddDrawingObject(drawingObject);
			PrintLayout layout = new PrintLayout();
			layout.HpLayoutPlugInName = "PassThru.1";
			layout.AddPage(page);
			return new PageLayoutToActivePreview().CreateAndPopulateActivePreview(PrintLayout.Serialize(layout));
		}

		/// <summary>The preview's line for a layout line from (400, 500), 200 long, at the rotation.</summary>
		static LineGraphic PreviewLine(Rotation rotation)
		{
			return PreviewOf(new Line(200, 4, LineStyle.SingleLine, Color.Red, new Point(400, 500), 1, rotation))
				.DesignSurfaces[0].DrawingObjects.OfType<LineGraphic>().Single();
		}

		// A line turned half about runs left from its start, as the printed page draws it.
		[Fact]
		public void HalfTurnedLineRunsLeft()
		{
			Assert.Equal(new Point(200, 500), PreviewLine(Rotation.CCW180).EndPositionInHundredthsInch);
		}

		// A line turned a quarter counterclockwise runs up from its start, as the printed page draws it.
		[Fact]
		public void QuarterTurnedLineRunsUp()
		{
			Assert.Equal(new Point(400, 300), PreviewLine(Rotation.CCW90).EndPositionInHundredthsInch);
		}

		// AutoRotate names no angle: the printed page draws such a line unturned, and so does the preview.
		[Fact]
		public void AutoRotatedLineRunsUnturned()
		{
			Assert.Equal(new Point(600, 500), PreviewLine(Rotation.AutoRotate).EndPositionInHundredthsInch);
		}
	}
}
