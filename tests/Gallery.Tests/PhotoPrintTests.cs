using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Apps.PhotoPrint;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Utilities.WorldPhoto;
using Xunit;
using static Gallery.Tests.TestHelpers;
using LayoutImage = IXVEVO.CUE.Printing.PageLayoutModel.Image;

namespace Gallery.Tests
{
	public class PhotoPrintTests
	{
		/// <summary>The PrintAppID of Photo Print (Data/PrintAppSpecs/PhotoPrint.PrintAppPlugIn.xml).</summary>
		const string PhotoPrintID = "{3225F4E1-781D-42C3-90BE-B389C8B2236B}";

		/// <summary>A photo of the given pixel size, at 96 dpi as a camera file states it.</summary>
		static string Photo(string folder, string name, int width, int height, Color color)
		{
			string path = Path.Combine(folder, name);
			using (Bitmap bitmap = new Bitmap(width, height))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(color);
				bitmap.SetResolution(96, 96);
				bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			return path;
		}

		/// <summary>The pixel sizes of the images on each page of the PDF (poppler's pdfimages).</summary>
		static List<Size>[] ImagesOnPages(string pdf)
		{
			string[] lines = Run("pdfimages", "-list \"" + pdf + "\"").Split('\n');
			List<List<Size>> pages = new List<List<Size>>();
			foreach (string line in lines.Skip(2).Where(l => l.Trim().Length > 0))
			{
				string[] columns = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				int page = int.Parse(columns[0], CultureInfo.InvariantCulture);
				while (pages.Count < page)
					pages.Add(new List<Size>());
				pages[page - 1].Add(new Size(int.Parse(columns[3], CultureInfo.InvariantCulture), int.Parse(columns[4], CultureInfo.InvariantCulture)));
			}
			return pages.ToArray();
		}

		/// <summary>
		/// The boxes the photos are printed in on each page, in hundredths of an inch: the clip rectangle drawn before each
		/// image of the PDF's page contents (cairo's output: a scale to device units, then per image a clip path and the image).
		/// </summary>
		static List<SizeF>[] PrintBoxesOnPages(string pdf)
		{
			byte[] data = File.ReadAllBytes(pdf);
			string text = Encoding.GetEncoding(28591).GetString(data);
			List<List<SizeF>> pages = new List<List<SizeF>>();
			foreach (Match stream in Regex.Matches(text, "(?<!end)stream\r?\n"))
			{
				// Only the page contents: Flate data (with its two-byte zlib header) that is not an image.
				string dictionary = text.Substring(0, stream.Index);
				dictionary = dictionary.Substring(dictionary.LastIndexOf("<<", StringComparison.Ordinal));
				if (!dictionary.Contains("/FlateDecode") || dictionary.Contains("/Image"))
					continue;
				int start = stream.Index + stream.Length;
				int end = text.IndexOf("endstream", start, StringComparison.Ordinal);
				string contents;
				using (DeflateStream inflater = new DeflateStream(new MemoryStream(data, start + 2, end - start - 2), CompressionMode.Decompress))
				using (StreamReader reader = new StreamReader(inflater, Encoding.GetEncoding(28591)))
				{
					contents = reader.ReadToEnd();
				}
				if (!contents.Contains(" Do"))
					continue;
				Match scale = Regex.Match(contents, @"^q ([\d.]+) 0 0 ([\d.]+) 0 0 cm");
				float unit = float.Parse(scale.Groups[1].Value, CultureInfo.InvariantCulture) / 72f * 100f;
				List<SizeF> boxes = new List<SizeF>();
				// The clip is a rectangle ("x y w h re") or a path of its corners ("x y m x y l ... h").
				foreach (Match clip in Regex.Matches(contents, @"(?:((?:[-\d.]+ [-\d.]+ [ml]\s+)+)h|[-\d.]+ [-\d.]+ ([-\d.]+) ([-\d.]+) re)\s+W n\s+q [^\n]* cm\s+/\w+ Do"))
				{
					if (clip.Groups[1].Success)
					{
						float[] numbers = Regex.Matches(clip.Groups[1].Value, @"[-\d.]+").Cast<Match>()
							.Select(n => float.Parse(n.Value, CultureInfo.InvariantCulture)).ToArray();
						float[] xs = numbers.Where((n, i) => i % 2 == 0).ToArray();
						float[] ys = numbers.Where((n, i) => i % 2 == 1).ToArray();
						boxes.Add(new SizeF((xs.Max() - xs.Min()) * unit, (ys.Max() - ys.Min()) * unit));
					}
					else
					{
						boxes.Add(new SizeF(Math.Abs(float.Parse(clip.Groups[2].Value, CultureInfo.InvariantCulture)) * unit,
							Math.Abs(float.Parse(clip.Groups[3].Value, CultureInfo.InvariantCulture)) * unit));
					}
				}
				pages.Add(boxes);
			}
			return pages.ToArray();
		}

		/// <summary>The photo sizes of package 3 of the region's templates (Data/ProjectsTemplates/PP*Tpl3.htm), in hundredths of an inch.</summary>
		static SizeF[] PackageThree(TemplateRegion region)
		{
			Func<float, float, SizeF> cm = (w, h) => new SizeF(w / 2.54f * 100, h / 2.54f * 100);
			switch (region)
			{
				case TemplateRegion.Euro:
					return new[] { cm(18, 13), cm(9, 13), cm(9, 13) };
				case TemplateRegion.Japan:
					return new[] { cm(8.9f, 12.7f), cm(8.9f, 12.7f), cm(8.9f, 12.7f), cm(8.9f, 12.7f) };
				default:
					return new[] { new SizeF(700, 500), new SizeF(350, 500), new SizeF(350, 500) };
			}
		}

		/// <summary>Whether the boxes have the sizes, in any order and either way round, within 2 %.</summary>
		static bool SameSizes(IEnumerable<SizeF> boxes, SizeF[] sizes)
		{
			Func<SizeF, string> key = s => string.Format(CultureInfo.InvariantCulture, "{0:F0}x{1:F0}",
				Math.Round(Math.Max(s.Width, s.Height) / 10) * 10, Math.Round(Math.Min(s.Width, s.Height) / 10) * 10);
			return boxes.Select(key).OrderBy(k => k).SequenceEqual(sizes.Select(key).OrderBy(k => k));
		}

		// With photos in the tray, Photo Print shows a page of the chosen package for each photo, and Print sends the
		// pages to the default printer: the PDF holds a page for each photo, carrying it in the package's sizes.
		[Fact]
		public void PhotoPrintPrintsEachTrayPhotoInThePackageSizes()
		{
			string folder = NewTempFolder();
			string[] photos = { Photo(folder, "wide.jpg", 612, 408, Color.SkyBlue), Photo(folder, "tall.jpg", 408, 612, Color.Orange) };
			using (GalleryFramework window = new GalleryFramework(new string[] { photos[0], photos[1], "/activate", WellKnownTabNames.Print }))
			using (new MessageAnswerer(window))
			{
				window.Show();
				Control images = Find<Control>(window, "_ImagesSubTabPanel");
				Assert.True(WaitFor(() => images.Controls[PhotoPrintID] != null && images.Controls[ProgramID] != null, 30));
				((Button)images.Controls[PhotoPrintID]).PerformClick();

				FullPanelUserControl panel = null;
				Assert.True(WaitFor(() => (panel = window.Controls.Find("FullPanelUserControl", true).OfType<FullPanelUserControl>().FirstOrDefault()) != null, 30));
				ActivePreviewControl preview = Find<ActivePreviewControl>(panel, "_ActivePreviewControl");
				Assert.True(WaitFor(() => panel.UI_ReadyFlag && preview.DesignSurfaces.Count == 2, 60));

				// Package 3: a page for each photo, with the photo in the package's sizes.
				SizeF[] package = PackageThree(panel.PhotoPrint.PhotoPrintData.TemplateRegion);
				Find<RadioButton>(panel, "_RadioButtonIcon3").Checked = true;
				Func<DesignSurface, IEnumerable<LinkedImageGraphic>> photosOn = page => page.DrawingObjects.Cast<object>().OfType<LinkedImageGraphic>();
				Assert.True(WaitFor(() => preview.DesignSurfaces.Count == 2 && preview.DesignSurfaces.Cast<DesignSurface>().All(page =>
					SameSizes(photosOn(page).Select(photo => photo.SizeInHundredthsInch), package)), 60));
				Assert.Equal(photos, preview.DesignSurfaces.Cast<DesignSurface>().Select(page => photosOn(page).Select(photo => photo.ImagePath).Distinct().Single()));

				DateTime start = DateTime.Now.AddSeconds(-1);
				Find<Button>(panel, "_PrintButton").PerformClick();
				string pdf = null;
				Assert.True(WaitFor(() => (pdf = PdfsSince(start).FirstOrDefault(file => ImagesOnPages(file).Length == 2 &&
					ImagesOnPages(file)[0].Contains(new Size(612, 408)))) != null, 120));

				List<Size>[] printed = ImagesOnPages(pdf);
				Assert.All(printed[0], image => Assert.Equal(new Size(612, 408), image));
				Assert.All(printed[1], image => Assert.Equal(new Size(408, 612), image));
				List<SizeF>[] boxes = PrintBoxesOnPages(pdf);
				Assert.Equal(2, boxes.Length);
				Assert.All(boxes, page => Assert.True(SameSizes(page, package), string.Join(", ", page)));
			}
			Directory.Delete(folder, true);
		}

		// More options on a package: photos cropped to fill their boxes get the date stamped as well.
		[Fact]
		public void PackageStampsTheDateOnPhotosCroppedToFill()
		{
			string folder = NewTempFolder();
			VirtualImageCollection images = new VirtualImageCollection();
			images.Add(new VirtualImage());
			images[0].ImageName = Photos(folder, 1, Color.Red)[0];
			PhotoPrintData printData = A4OnThePdfPrinter();
			printData.PackageSelectionOption = PackageSelectionOption.PACKAGE_1;
			MoreOptionsData options = new MoreOptionsData();
			options.CropSetting = CropEnum.CropImagesToFitPage;
			options.PrintDate = true;

			LayoutImage[] photos = ImagesOf(new PhotoPrintController(images).GetPageLayoutDocString(printData, options, null));
			Assert.NotEmpty(photos);
			Assert.All(photos, photo => Assert.Single(photo.DrawingObjects.OfType<Text>()));
			Directory.Delete(folder, true);
		}

		// A photo removed from a package laid out with the date stamp: the package's other photos keep the stamp.
		[Fact]
		public void PackageKeepsTheDateStampWhenAPhotoIsRemoved()
		{
			string folder = NewTempFolder();
			string[] paths = Photos(folder, 2, Color.Red, Color.Blue);
			VirtualImageCollection images = new VirtualImageCollection();
			foreach (string path in paths)
			{
				VirtualImage image = new VirtualImage();
				image.ImageName = path;
				images.Add(image);
			}
			PhotoPrintData printData = A4OnThePdfPrinter();
			printData.PackageSelectionOption = PackageSelectionOption.PACKAGE_1;
			MoreOptionsData options = new MoreOptionsData();
			options.PrintDate = true;
			PhotoPrintController controller = new PhotoPrintController(images);
			Assert.Equal(2, ImagesOf(controller.GetPageLayoutDocString(printData, options, null)).Length);

			controller.RemoveAssetPhysicalPages(IXVEVO.CUE.Gallery.Asset.AssetBase.CreateAsset(paths[1]), 1);
			images.Remove(1);

			LayoutImage[] photos = ImagesOf(controller.GetPageLayoutDocString(printData, options, null));
			Assert.Equal(new[] { paths[0] }, photos.Select(photo => photo.ImageURL));
			Assert.All(photos, photo => Assert.Single(photo.DrawingObjects.OfType<Text>()));
			Directory.Delete(folder, true);
		}

		// A layout printed as soon as the controller is made is printed: Print waits for the controller's print services.
		[Fact]
		public void PhotoPrintControllerPrintsAsSoonAsItIsMade()
		{
			string folder = NewTempFolder();
			PhotoPrintData printData = A4OnThePdfPrinter();
			Photo photo = new Photo();
			photo.Path = Photos(folder, 1, Color.Red)[0];
			PrintLayout layout = PrintLayout.DeSerialize(Packer(printData, photo, PrintSize(PhotoSizeEnum.cm10x15, 1)).GetPageLayout(printData));
			DateTime start = DateTime.Now.AddSeconds(-1);

			new PhotoPrintController(new VirtualImageCollection()).Print(layout, printData);
			Assert.True(WaitFor(() => PdfsSince(start).Length > 0, 120));
			Directory.Delete(folder, true);
		}

		static PhotoPrintData A4OnThePdfPrinter()
		{
			PhotoPrintData printData = new PhotoPrintData();
			printData.PrintDocument = new PrintDocument();
			printData.PrintDocument.PrinterSettings.PrinterName = "PDF";
			printData.PrintDocument.DefaultPageSettings.PaperSize = printData.PrintDocument.PrinterSettings.PaperSizes
				.Cast<System.Drawing.Printing.PaperSize>().First(paper => paper.PaperName == "A4");
			return printData;
		}

		static IXVEVO.CUE.Printing.Subsystem.PhotoSize PrintSize(PhotoSizeEnum size, int quantity)
		{
			IXVEVO.CUE.Printing.Subsystem.PhotoSize photoSize = new IXVEVO.CUE.Printing.Subsystem.PhotoSize();
			photoSize.StandardSize = size;
			photoSize.Quantity = quantity;
			return photoSize;
		}

		/// <summary>A bin-pack manager for the A4 paper of the PDF printer, with one photo to print in the sizes given.</summary>
		static BinPackMgr Packer(PhotoPrintData printData, Photo photo, params IXVEVO.CUE.Printing.Subsystem.PhotoSize[] sizes)
		{
			BinPackMgr packer = new BinPackMgr();
			packer.GetPageMetrics(printData);
			foreach (IXVEVO.CUE.Printing.Subsystem.PhotoSize size in sizes)
				photo.PhotoSizeList.Add(size);
			packer.MainBinPackData.PhotoList.Add(photo);
			packer.PackItUp();
			return packer;
		}

		/// <summary>The sizes the customize form's boxes are labelled with, in the order of the boxes.</summary>
		static PhotoSizeEnum[] SizesShown(CustomizeForm form)
		{
			return Field<SizeCollection>(form, "_LocalPhotoSizes").Cast<WorldSize>().Select(size => size.PhotoEnumVal).ToArray();
		}

		// Custom package: each photo's list of sizes is the list of sizes the customize boxes are labelled with, so a
		// quantity typed into a box is the quantity of the size its label names: on a paper too small for some of the
		// region's sizes, for photos there at the start and photos added later, and after a change to a larger paper.
		[Fact]
		public void CustomPackageListsTheSizesItsBoxesShow()
		{
			string folder = NewTempFolder();
			string[] paths = Photos(folder, 2, Color.Red, Color.Blue);
			PhotoPrintData printData = A4OnThePdfPrinter();
			System.Drawing.Printing.PaperSize a4 = printData.PrintDocument.DefaultPageSettings.PaperSize;
			printData.PrintDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("4x6", 400, 600);
			using (CustomizeForm form = new CustomizeForm())
			{
				CustomizeData data = new CustomizeData();
				data.BinPackData = new BinPackData();
				data.TemplateRegion = TemplateRegion.US;
				form.CustomizeData = data;
				Photo first = new Photo();
				first.Path = paths[0];
				data.BinPackData.PhotoList.Add(first);
				form.InitializeBinPacking(data, printData);
				Photo second = new Photo();
				second.Path = paths[1];
				data.BinPackData.PhotoList.Add(second);
				form.InitializeNewAsset(IXVEVO.CUE.Gallery.Asset.AssetBase.CreateAsset(paths[1]), data, printData);
				Func<Photo, PhotoSizeEnum[]> listed = photo => photo.PhotoSizeList.Cast<IXVEVO.CUE.Printing.Subsystem.PhotoSize>().Select(size => size.StandardSize).ToArray();

				PhotoSizeEnum[] onSmallPaper = SizesShown(form);
				Assert.Equal(onSmallPaper, listed(first));
				Assert.Equal(onSmallPaper, listed(second));

				printData.PrintDocument.DefaultPageSettings.PaperSize = a4;
				form.UpdatePhotoSizeList(printData);
				Assert.True(SizesShown(form).Length > onSmallPaper.Length);
				Assert.Equal(SizesShown(form), listed(first));
				Assert.Equal(SizesShown(form), listed(second));
			}
			Directory.Delete(folder, true);
		}

		static LayoutImage[] ImagesOf(string layout)
		{
			return PrintLayout.DeSerialize(layout).Pages.Cast<Page>().SelectMany(page => page.DrawingObjects.OfType<LayoutImage>()).ToArray();
		}

		// Custom package: each size of a photo is printed as many times as asked, at its size, on as few pages as the
		// paper holds, inside the paper.
		[Fact]
		public void BinPackMgrPacksEverySizeAndQuantityOntoThePaper()
		{
			PhotoPrintData printData = A4OnThePdfPrinter();
			Photo photo = new Photo();
			photo.Path = "/photos/one.jpg";
			BinPackMgr packer = Packer(printData, photo, PrintSize(PhotoSizeEnum.cm13x18, 2), PrintSize(PhotoSizeEnum.cm10x15, 3));

			string layout = packer.GetPageLayout(printData);

			PrintLayout pages = PrintLayout.DeSerialize(layout);
			Assert.Equal(pages.Pages.Count, packer.NumPages);
			Assert.InRange(packer.NumPages, 2, 3);
			LayoutImage[] images = ImagesOf(layout);
			Assert.Equal(2, images.Count(image => SameSizes(new[] { (SizeF)image.SizeAndLocation.Size }, new[] { new SizeF(709, 512) })));
			Assert.Equal(3, images.Count(image => SameSizes(new[] { (SizeF)image.SizeAndLocation.Size }, new[] { new SizeF(394, 591) })));
			System.Drawing.Printing.PaperSize paper = printData.PrintDocument.DefaultPageSettings.PaperSize;
			Assert.All(images, image => Assert.True(image.SizeAndLocation.Left >= 0 && image.SizeAndLocation.Top >= 0 &&
				image.SizeAndLocation.Right <= paper.Width + 1 && image.SizeAndLocation.Bottom <= paper.Height + 1, image.SizeAndLocation.ToString()));
			Assert.All(images, image => Assert.Equal(photo.Path, image.ImageURL));
		}

		// The custom package's layout is kept: a request the paper cannot hold leaves the last layout and its page count, the
		// more-options pass works on the kept layout until the cache is cleared, and then lays the photos out anew.
		[Fact]
		public void BinPackMgrKeepsItsLayoutUntilTheCacheIsCleared()
		{
			PhotoPrintData printData = A4OnThePdfPrinter();
			Photo photo = new Photo();
			photo.Path = "/photos/one.jpg";
			BinPackMgr packer = Packer(printData, photo, PrintSize(PhotoSizeEnum.cm13x18, 2), PrintSize(PhotoSizeEnum.cm10x15, 2));
			string layout = packer.GetPageLayout(printData);
			int pages = packer.NumPages;

			// 20 x 30 in does not fit on A4.
			IXVEVO.CUE.Printing.Subsystem.PhotoSize poster = PrintSize(PhotoSizeEnum.Custom, 1);
			poster.CustomSize = new TwoDimUnits(20, 30, UnitEnum.Inches);
			photo.PhotoSizeList.Add(poster);
			packer.PackItUp();
			Assert.Equal(layout, packer.GetPageLayout(printData));
			Assert.Equal(pages, packer.NumPages);

			// Only the two 10 x 15 cm prints are left; the kept layout still has all four.
			photo.PhotoSizeList.Clear();
			photo.PhotoSizeList.Add(PrintSize(PhotoSizeEnum.cm10x15, 2));
			packer.PackItUp();
			MoreOptionsData options = new MoreOptionsData();
			options.CropSetting = CropEnum.ShrinkToFit;
			Assert.Equal(4, ImagesOf(packer.ApplyMoreOptionsData(printData, options, null)).Length);

			packer.ClearBinPackCacheData();
			Assert.Equal(0, packer.NumPages);
			Assert.Equal(2, ImagesOf(packer.ApplyMoreOptionsData(printData, options, null)).Length);
			Assert.Equal(1, packer.NumPages);
		}

		// More options on the custom package: the date is stamped on every photo, cropped to fill the photo boxes or not.
		[Fact]
		public void BinPackMgrStampsTheDateWhetherCroppingToFillOrNot()
		{
			PhotoPrintData printData = A4OnThePdfPrinter();
			Photo photo = new Photo();
			photo.Path = "/photos/one.jpg";
			BinPackMgr packer = Packer(printData, photo, PrintSize(PhotoSizeEnum.cm10x15, 2));
			MoreOptionsData options = new MoreOptionsData();
			options.PrintDate = true;

			options.CropSetting = CropEnum.ShortestPossible;
			LayoutImage[] cropped = ImagesOf(packer.ApplyMoreOptionsData(printData, options, null));
			options.CropSetting = CropEnum.ShrinkToFit;
			LayoutImage[] stamped = ImagesOf(packer.ApplyMoreOptionsData(printData, options, null));

			Assert.Equal(2, cropped.Length);
			Assert.All(cropped, image => Assert.Single(image.DrawingObjects.OfType<Text>()));
			Assert.Equal(2, stamped.Length);
			Assert.All(stamped, image => Assert.Single(image.DrawingObjects.OfType<Text>()));
		}

		// More options on a custom layout that holds a shape besides the photos: the date is still stamped on every photo.
		[Fact]
		public void BinPackMgrStampsTheDateBesideAShape()
		{
			PhotoPrintData printData = A4OnThePdfPrinter();
			Photo photo = new Photo();
			photo.Path = "/photos/one.jpg";
			BinPackMgr packer = Packer(printData, photo, PrintSize(PhotoSizeEnum.cm10x15, 2));
			PrintLayout layout = PrintLayout.DeSerialize(packer.GetPageLayout(printData));
			((Page)layout.Pages[0]).AddDrawingObject(new Line(100, 2, LineStyle.SingleLine, Color.Black, new Point(10, 10), 1, Rotation.CCW0));
			packer.UpdateInputXmlDocString(layout);
			MoreOptionsData options = new MoreOptionsData();
			options.PrintDate = true;

			LayoutImage[] stamped = ImagesOf(packer.ApplyMoreOptionsData(printData, options, null));
			Assert.Equal(2, stamped.Length);
			Assert.All(stamped, image => Assert.Single(image.DrawingObjects.OfType<Text>()));
		}
	}
}
