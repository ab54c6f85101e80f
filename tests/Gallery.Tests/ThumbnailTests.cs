/*
 * Tests GenerateThumbnail's static API on files written into a fresh temp folder, which each test
 * deletes in finally. ThumbnailResult, SizeOriginal and FileTypeIsSupported are static properties
 * read after a generate call, so they describe the most recent call.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using IXVEVO.CUE.Gallery.Thumbnails;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	public class ThumbnailTests
	{
		/// <summary>
		/// Writes a solid green 24-bit JPEG of the given size and returns its path.
		/// </summary>
		static string MakeJpeg(string folder, string name, int width, int height)
		{
			string path = Path.Combine(folder, name);
			using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(picture))
				{
					g.Clear(Color.Green);
				}
				picture.Save(path, ImageFormat.Jpeg);
			}
			return path;
		}

		// A thumbnail is made from the original, kept in the cache, read back from it, and the
		// folder's cache can be deleted.
		[Fact]
		public void AThumbnailIsCachedReadBackAndItsCacheDeleted()
		{
			string folder = NewTempFolder();
			try
			{
				string photo = MakeJpeg(folder, "wide.jpg", 400, 200);

				LEAD.Drawing.Image thumbnail = GenerateThumbnail.GenerateThumbnailInForeground(photo, 100, 100);
				Assert.Equal(GenerateThumbnail.ThumbnailResultCode.OK, GenerateThumbnail.ThumbnailResult);
				// The 400 x 200 original, fitted into 100 x 100, keeps its 2:1 ratio, so the width
				// is the limit and the result is 100 x 50.
				Assert.Equal(new Size(100, 50), thumbnail.Size);
				Assert.Equal(new Size(400, 200), GenerateThumbnail.SizeOriginal);
				Assert.True(GenerateThumbnail.IsCachedThumbnailUpToDate(photo));

				// A second, smaller request for the same file comes back at 60 x 30, while
				// SizeOriginal still reports the 400 x 200 source.
				LEAD.Drawing.Image again = GenerateThumbnail.GenerateThumbnailInForeground(photo, 60, 60);
				Assert.Equal(new Size(60, 30), again.Size);
				Assert.Equal(new Size(400, 200), GenerateThumbnail.SizeOriginal);

				// DeleteCache takes the folder, not the photo, and afterwards the photo counts as
				// not cached.
				GenerateThumbnail.DeleteCache(folder);
				Assert.False(GenerateThumbnail.IsFileCached(photo));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void AFileThatIsNoPictureGetsTheBadImageThumbnail()
		{
			string folder = NewTempFolder();
			try
			{
				string broken = Path.Combine(folder, "broken.jpg");
				File.WriteAllText(broken, "not a picture");

				// Text saved under a .jpg name still yields a non-null image, and
				// FileTypeIsSupported then reads false.
				LEAD.Drawing.Image thumbnail = GenerateThumbnail.GenerateThumbnailInForeground(broken, 50, 50);

				Assert.NotNull(thumbnail);
				Assert.False(GenerateThumbnail.FileTypeIsSupported);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
