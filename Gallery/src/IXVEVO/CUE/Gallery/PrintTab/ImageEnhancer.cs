using System;
using System.Collections;
using System.Globalization;
using System.IO;
using IXVEVO.CUE.IO.PathUtilities;

namespace IXVEVO.CUE.Gallery.PrintTab
{
	/// <summary>
	/// Makes auto-enhanced copies of photos for printing. Each photo is enhanced once: the copy is
	/// kept in a temporary file and handed out again until ClearCache forgets and deletes the
	/// copies.
	/// </summary>
	public class ImageEnhancer
	{
		private const string TEMP_FILE_PREFIX = "AutoEnhanced";

		/// <summary>
		/// Original path (lower case) to the path of its enhanced copy.
		/// </summary>
		private Hashtable _EnhancedVersions = new Hashtable();

		public ImageEnhancer()
		{
		}

		/// <summary>
		/// Returns the path of an auto-enhanced copy of the image. When the image cannot be
		/// enhanced the original path is returned, so the original is printed.
		/// </summary>
		public string GetAutoEnhancedVersion(string originalImageURL)
		{
			string key = originalImageURL.ToLower(CultureInfo.InvariantCulture);

			lock (_EnhancedVersions.SyncRoot)
			{
				string enhanced = (string)_EnhancedVersions[key];
				if (enhanced != null && File.Exists(enhanced))
				{
					return enhanced;
				}
			}

			string tempFile = null;
			try
			{
				tempFile = TempFileUtil.GetTempFile(TEMP_FILE_PREFIX, Path.GetExtension(originalImageURL));

				using (IXVEVO.CUE.ImageLibrary.Drawing.Bitmap bitmap = new IXVEVO.CUE.ImageLibrary.Drawing.Bitmap(originalImageURL))
				{
					bitmap.AutoEnhanceAndAutoRedEyeCorrect();
					bitmap.Save(tempFile);
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("ImageEnhancer: unable to enhance " + originalImageURL + ": " + e.Message);
				if (tempFile != null && File.Exists(tempFile))
				{
					File.Delete(tempFile);
				}
				return originalImageURL;
			}

			lock (_EnhancedVersions.SyncRoot)
			{
				_EnhancedVersions[key] = tempFile;
			}
			return tempFile;
		}

		/// <summary>
		/// Forgets the enhanced copies and deletes their files, so the next request enhances again.
		/// </summary>
		public void ClearCache()
		{
			lock (_EnhancedVersions.SyncRoot)
			{
				foreach (string enhanced in _EnhancedVersions.Values)
				{
					try
					{
						if (File.Exists(enhanced))
						{
							File.Delete(enhanced);
						}
					}
					catch (IOException)
					{
						// A copy still in use stays in the temporary folder.
					}
				}
				_EnhancedVersions.Clear();
			}
		}
	}
}
