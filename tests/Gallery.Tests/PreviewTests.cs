using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.ActivePreview;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Gallery.Tests
{
	/// <summary>The print preview (012's active preview) as the screen shows it.</summary>
	public class PreviewTests
	{
		static T Find<T>(Control root, string name) where T : Control
		{
			return root.Controls.Find(name, true).OfType<T>().FirstOrDefault();
		}

		/// <summary>Runs the message loop until the condition holds or the seconds are over.</summary>
		static bool WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return true;
		}

		/// <summary>Closes the message boxes the program shows while the test runs.</summary>
		sealed class MessageAnswerer : IDisposable
		{
			readonly Timer _Timer = new Timer();

			public MessageAnswerer(Form keep)
			{
				_Timer.Interval = 200;
				_Timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
					{
						if (form != keep && form.Modal)
							form.Close();
					}
				};
				_Timer.Start();
			}

			public void Dispose()
			{
				_Timer.Dispose();
			}
		}

		static bool Near(Color a, Color b)
		{
			return Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) < 60;
		}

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
					return new Rectangle(Point.Empty, shot.Size).Contains(middle) && Near(shot.GetPixel(middle.X, middle.Y), colours[Array.IndexOf(frames, frame)]);
				});
			}
		}

		// J7/J16: Quick Print's preview shows the tray's photos (JPEG files that state no resolution), each in its frame
		// on the page, as the screen paints it.
		[Fact]
		public void QuickPrintPreviewShowsThePhotosInTheirFrames()
		{
			string folder = Path.Combine(Path.GetTempPath(), "preview-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Color[] colours = { Color.RoyalBlue, Color.Orange };
			string[] photos = new string[colours.Length];
			for (int i = 0; i < photos.Length; i++)
			{
				photos[i] = Path.Combine(folder, "photo" + i + ".jpg");
				using (Bitmap bitmap = new Bitmap(600, 400))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(colours[i]);
					bitmap.Save(photos[i], System.Drawing.Imaging.ImageFormat.Jpeg);
				}
			}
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
