using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	public partial class PicturePickerControl
	{
		/// <summary>
		/// Scales an image by the largest percentage that still fits both sides of the image list's
		/// size, and centres it on a transparent bitmap of that size.
		/// </summary>
		/// <param name="img">The image to scale; it is not disposed here.</param>
		/// <param name="thumbnailSize">The size the picture takes on the returned bitmap.</param>
		/// <returns>A bitmap of the image list's size.</returns>
		private Image GetThumbnailImage(Image img, out Size thumbnailSize)
		{
			Size listSize = LargeImageList.ImageSize;
			double scale = Math.Min((double)listSize.Width / img.Width, (double)listSize.Height / img.Height);
			thumbnailSize = new Size(Math.Max(1, (int)(img.Width * scale)), Math.Max(1, (int)(img.Height * scale)));

			Bitmap thumb = new Bitmap(listSize.Width, listSize.Height);
			using (Graphics g = Graphics.FromImage(thumb))
			{
				g.Clear(Color.Transparent);
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(img, (listSize.Width - thumbnailSize.Width) / 2, (listSize.Height - thumbnailSize.Height) / 2,
					thumbnailSize.Width, thumbnailSize.Height);
			}
			return thumb;
		}
	}
}
