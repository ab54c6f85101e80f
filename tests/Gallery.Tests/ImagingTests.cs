/*
 * Tests the imaging layer on small JPEGs drawn by MakeJpeg. It covers asset creation by file type,
 * quarter-turn rotation, EXIF and smart-tag metadata written through the metadata manager and read
 * back from a saved copy, the image library's crop, scale and rotate chain, and the sharing
 * downsampler. Each test makes its own folder with NewTempFolder and deletes it, with its
 * contents, in a finally block. SizeOf opens a file only briefly, so it no longer holds it when
 * the folder is deleted.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Imaging;
using IXVEVO.InstantShare;
using Xunit;
using static Gallery.Tests.TestHelpers;
using LibraryBitmap = IXVEVO.CUE.ImageLibrary.Drawing.Bitmap;

namespace Gallery.Tests
{
	public class ImagingTests
	{
		/// <summary>A JPEG whose left half is blue and right half red.</summary>
		static string MakeJpeg(string folder, string name, int width, int height)
		{
			string path = Path.Combine(folder, name);
			// A 24-bit RGB bitmap has no alpha channel, which JPEG cannot store anyway.
			using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(picture))
				{
					g.Clear(Color.Red);
					// Red is drawn first, then blue over the left half: for width 64, blue fills x
					// 0 to 31 and red fills 32 to 63.
					g.FillRectangle(Brushes.Blue, 0, 0, width / 2, height);
				}
				picture.Save(path, ImageFormat.Jpeg);
			}
			return path;
		}

		static Size SizeOf(string path)
		{
			// Image.FromFile keeps the file open until the image is disposed, so the using block
			// frees it for later deletion.
			using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
			{
				return image.Size;
			}
		}

		// Assets are made by file type, and a JPEG still turns a quarter turn in its file.
		[Fact]
		public void AJpegAssetRotatesItsFileAQuarterTurn()
		{
			string folder = NewTempFolder();
			try
			{
				// Neither clip.mpg nor note.wav is ever written, so CreateAsset must pick these
				// asset types without reading the files.
				Assert.IsType<VideoAsset>(AssetBase.CreateAsset(Path.Combine(folder, "clip.mpg")));
				Assert.IsType<AudioAsset>(AssetBase.CreateAsset(Path.Combine(folder, "note.wav")));
				string photo = MakeJpeg(folder, "photo.jpg", 64, 48);
				StillImageAsset asset = Assert.IsType<StillImageAsset>(AssetBase.CreateAsset(photo));

				Assert.Equal(RotateError.Success, asset.RotateFlip(RotateFlipType.Rotate90FlipNone));

				// A 64 by 48 photo turned a quarter turn is 48 wide and 64 high.
				Assert.Equal(new Size(48, 64), SizeOf(photo));
				using (System.Drawing.Bitmap turned = new System.Drawing.Bitmap(photo))
				{
					// The blue left half is now the top half.
					Assert.True(turned.GetPixel(24, 8).B > 200 && turned.GetPixel(24, 8).R < 60);
					// The 200 and 60 thresholds leave room for JPEG's colour error near the middle
					// of each half.
					Assert.True(turned.GetPixel(24, 56).R > 200 && turned.GetPixel(24, 56).B < 60);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// A 6 by 6 JPEG is under the eight-pixel minimum, so RotateFlip reports LessThan8Error
		/// instead of turning it.
		/// </summary>
		[Fact]
		public void AJpegUnderEightPixelsIsNotRotated()
		{
			string folder = NewTempFolder();
			try
			{
				string photo = MakeJpeg(folder, "tiny.jpg", 6, 6);
				StillImageAsset asset = (StillImageAsset) AssetBase.CreateAsset(photo);

				Assert.Equal(RotateError.LessThan8Error, asset.RotateFlip(RotateFlipType.Rotate90FlipNone));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A camera maker set through the metadata manager is saved into the EXIF data, read
		// back, and shown in the long display list with the picture's dimensions.
		[Fact]
		public void AMakerWrittenIntoTheExifDataReadsBackAndIsListed()
		{
			string folder = NewTempFolder();
			try
			{
				string photo = MakeJpeg(folder, "photo.jpg", 64, 48);
				string saved = Path.Combine(folder, "saved.jpg");
				using (IMetadataManager manager = new MetadataManagerFactory().CreateInstance(photo))
				{
					IMetadata maker = new MetadataFactory().CreateInstance();
					maker.ID = LTStandardComment.szMake;
					maker.Data = "Acme";
					manager.SetMetadataObj(maker);
					manager.Save(saved);
				}

				using (IMetadataManager manager = new MetadataManagerFactory().CreateInstance(saved))
				{
					// The maker is read from the saved copy, so it shows the value survived
					// writing into the file.
					Assert.Equal("Acme", manager.GetMetadataObj(LTStandardComment.szMake).Data);
					// keys and values run in parallel: a label's index in keys is the index of its
					// value in values.
					StringCollection keys, values;
					Assert.True(manager.GetDisplayLongMetadataList(out keys, out values));
					Assert.Equal("64x48", values[keys.IndexOf("Dimensions")]);
					Assert.Equal("Acme", values[keys.IndexOf("Camera maker")]);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A GPS position whose seconds are unknown (0/0, as cameras write them) is still listed, with
		// the parts that are known.
		[Fact]
		public void AGpsPositionWithAnUnknownPartIsListed()
		{
			string folder = NewTempFolder();
			try
			{
				string photo = MakeJpeg(folder, "photo.jpg", 64, 48);
				string saved = Path.Combine(folder, "saved.jpg");
				using (IMetadataManager manager = new MetadataManagerFactory().CreateInstance(photo))
				{
					IMetadata latitude = new MetadataFactory().CreateInstance();
					latitude.ID = LTStandardComment.GpsLatitude;
					// Three rational pairs: 48/1 degrees, 51/1 minutes and 0/0 seconds.
					latitude.Data = new int[] { 48, 1, 51, 1, 0, 0 };
					manager.SetMetadataObj(latitude);
					manager.Save(saved);
				}

				using (IMetadataManager manager = new MetadataManagerFactory().CreateInstance(saved))
				{
					StringCollection keys, values;
					Assert.True(manager.GetDisplayLongMetadataList(out keys, out values));
					// Each known part is followed by a space and the unknown seconds are left out,
					// giving "48 51 ".
					Assert.Equal("48 51 ", values[keys.IndexOf("Latitude")]);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// A JPEG drawn here carries no comments, so the display comments come back empty.
		/// </summary>
		[Fact]
		public void APlainJpegHasNoDisplayComments()
		{
			string folder = NewTempFolder();
			try
			{
				string photo = MakeJpeg(folder, "plain.jpg", 32, 32);
				using (IMetadataManager manager = new MetadataManagerFactory().CreateInstance(photo))
				{
					Assert.Empty(manager.GetDisplayComments());
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// The image library loads a photo, crops, scales and rotates it, and saves the result.
		[Fact]
		public void TheImageLibraryCropsScalesRotatesAndSaves()
		{
			string folder = NewTempFolder();
			try
			{
				// 200 by 100: blue covers x 0 to 99 and red covers x 100 to 199.
				string photo = MakeJpeg(folder, "photo.jpg", 200, 100);
				string saved = Path.Combine(folder, "edited.jpg");
				using (LibraryBitmap bitmap = new LibraryBitmap(photo))
				{
					// The crop keeps the left 100 by 100 square, which is all blue.
					Assert.True(bitmap.Crop(new Rectangle(0, 0, 100, 100)));
					Assert.True(bitmap.Scale(new Size(50, 50)));
					// Turning a 50 by 50 square keeps it 50 by 50.
					Assert.True(bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone));
					// This crop covers the whole 50 by 50 image, and the library is expected to
					// report false for it.
					Assert.False(bitmap.Crop(new Rectangle(0, 0, 50, 50)));
					bitmap.Save(saved, 20);
				}

				Assert.Equal(new Size(50, 50), SizeOf(saved));
				using (System.Drawing.Bitmap result = new System.Drawing.Bitmap(saved))
				{
					// The cropped square was the blue half.
					Assert.True(result.GetPixel(25, 25).B > 200);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A photo is downsampled to each sharing size; a small one and "original" stay as they are.
		[Fact]
		public void APhotoIsDownsampledToEachSharingSize()
		{
			string folder = NewTempFolder();
			try
			{
				string photo = MakeJpeg(folder, "photo.jpg", 1000, 800);
				ISDownsampler downsampler = new ISDownsampler();

				string view = "Screen-Small";
				string small = downsampler.DownsampleFile(photo, ref view);
				// Screen-Small fits the 1000 by 800 photo to 640 wide, a factor of 0.64, so its
				// height is 512.
				Assert.Equal(new Size(640, 512), SizeOf(small));
				view = "Screen-Medium";
				string medium = downsampler.DownsampleFile(photo, ref view);
				// Screen-Medium uses a factor of 0.8: 800 by 640.
				Assert.Equal(new Size(800, 640), SizeOf(medium));
				File.Delete(small);
				File.Delete(medium);

				view = "Print-Maximum";
				// Print-Maximum returns the photo's own path and rewrites the ref argument to
				// "original".
				Assert.Equal(photo, downsampler.DownsampleFile(photo, ref view));
				Assert.Equal("original", view);
				view = "Original";
				// Original also hands back the input path without making a copy.
				Assert.Equal(photo, downsampler.DownsampleFile(photo, ref view));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// Crop marks (two numbers each) set as smart tags are saved into the photo and read back as they were.
		[Fact]
		public void CropMarksSetAsSmartTagsReadBackAsTheyWere()
		{
			string folder = NewTempFolder();
			try
			{
				string photo = MakeJpeg(folder, "photo.jpg", 64, 48);
				string saved = Path.Combine(folder, "saved.jpg");
				using (IMetadataManager manager = new MetadataManagerFactory().CreateInstance(photo))
				{
					MetadataCollection tags = new MetadataCollection();
					foreach (SmartTagID id in new SmartTagID[] { SmartTagID.HPDSD_TOP_LEFT_CROP_MARK, SmartTagID.HPDSD_BOTTOM_RIGHT_CROP_MARK })
					{
						IMetadata mark = new MetadataFactory().CreateInstance();
						mark.IsSmartTag = true;
						mark.ID = (int) id;
						// Each crop mark is a pair of ushort numbers: 100 and 200 for the top
						// left, 1000 and 4000 for the bottom right.
						mark.Data = id == SmartTagID.HPDSD_TOP_LEFT_CROP_MARK ? new ushort[] { 100, 200 } : new ushort[] { 1000, 4000 };
						tags.Add(mark);
					}
					manager.SetAllSmartTags(tags);
					manager.Save(saved);
				}

				using (IMetadataManager manager = new MetadataManagerFactory().CreateInstance(saved))
				{
					MetadataCollection tags = manager.GetAllSmartTags();
					// Both marks come back, in the order they were added, with the top-left mark
					// first.
					Assert.Equal(2, tags.Count);
					Assert.Equal(new ushort[] { 100, 200 }, tags[0].Data);
					Assert.Equal(new ushort[] { 1000, 4000 }, tags[1].Data);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
