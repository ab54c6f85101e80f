using System;
using System.Drawing;
using System.IO;
using System.Linq;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.ActivePreview;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	/// <summary>The print preview (012's active preview) as the screen shows it.</summary>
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

		// J7/J16: Quick Print's preview shows the tray's photos (JPEG files that state no resolution), each in its frame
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
	}
}
