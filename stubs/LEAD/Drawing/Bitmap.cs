// Stand-in for the LEAD imaging toolkit's bitmap class (LEAD.Drawing.Bitmap), built on
// System.Drawing; see Image.cs.
using System.Windows.Forms;

namespace LEAD.Drawing
{
	public class Bitmap : Image
	{
		/// <summary>How Copy puts the image on the clipboard.</summary>
		public enum CopyConstants
		{
			CopyCompatible = 0,
			CopyEmpty = 1
		}

		/// <summary>An empty bitmap, to be filled by Codecs.Load.</summary>
		public Bitmap()
		{
		}

		/// <summary>A copy of every page of another image.</summary>
		public Bitmap(Image image)
		{
			foreach (System.Drawing.Bitmap frame in image.Frames)
				Frames.Add(CopyOf(frame));
			ViewPerspective = image.ViewPerspective;
		}

		/// <summary>Puts the current page on the clipboard (CopyEmpty clears it).</summary>
		public void Copy(CopyConstants flags)
		{
			if (flags == CopyConstants.CopyEmpty)
			{
				Clipboard.Clear();
				return;
			}
			using (System.Drawing.Image copy = ToImage())
			{
				Clipboard.SetImage(copy);
			}
		}
	}
}
