using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Thumbnails;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Apps.IndexPrint;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Xunit;
using static Gallery.Tests.TestHelpers;
using FullPanelUserControl = IXVEVO.CUE.Printing.Apps.IndexPrint.FullPanelUserControl;

namespace Gallery.Tests
{
	/// <summary>Index Print: a contact sheet of the tray's photos, on the paper chosen.</summary>
	public class IndexPrintTests
	{
		/// <summary>The PrintAppID of Index Print (Gallery/Data/PrintAppSpecs/IndexPrint.PrintAppPlugIn.xml).</summary>
		const string IndexPrintID = "{070C5134-0B41-4380-9122-49339FC25CD4}";

		static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Magenta, Color.Cyan };

		static ThumbnailCollection Thumbnails(string[] photos)
		{
			ThumbnailCollection thumbnails = new ThumbnailCollection();
			foreach (string photo in photos)
				thumbnails.Add(new Thumbnail(photo, false, false));
			return thumbnails;
		}

		static IndexPrintData PrintData(PaperTypes paper, string title)
		{
			IndexPrintData data = new IndexPrintData();
			data.PaperTypesObj = paper;
			data.FontObj = new Font("Arial", 12);
			data.Title = title;
			data.TitleFlag = title.Length > 0;
			return data;
		}

		/// <summary>The number of pixels of each colour on the PDF's page, drawn at 20 dots an inch.</summary>
		static int[] PixelsOf(string pdf, Color[] colors)
		{
			string prefix = Path.Combine(Path.GetTempPath(), "index-page-" + Guid.NewGuid().ToString("N"));
			Run("pdftoppm", "-r 20 -singlefile -png \"" + pdf + "\" \"" + prefix + "\"");
			int[] counts = new int[colors.Length];
			using (Bitmap page = new Bitmap(prefix + ".png"))
			{
				for (int y = 0; y < page.Height; y++)
					for (int x = 0; x < page.Width; x++)
						for (int i = 0; i < colors.Length; i++)
							if (Near(page.GetPixel(x, y), colors[i], 90))
								counts[i]++;
			}
			File.Delete(prefix + ".png");
			return counts;
		}

		/// <summary>Whether the PDF is a one-page contact sheet showing each photo colour as a thumbnail (an inch or so across).</summary>
		static bool IsContactSheetOf(string pdf, Color[] colors)
		{
			return Run("pdfinfo", "\"" + pdf + "\"").Contains("Pages:           1\n") && PixelsOf(pdf, colors).All(count => count > 200 && count < 1500);
		}

		// Started with photos on the Print tab, Index Print lays the tray's photos out as thumbnails on a page of the
		// preview, and Print sends the page to the default printer: the PDF printer stand-in writes a one-page PDF
		// holding every tray photo.
		[Fact]
		public void IndexPrintPrintsEveryTrayPhotoAsAThumbnail()
		{
			PrintsEveryTrayPhotoAsAThumbnail(photos => { });
		}

		// The print makes its thumbnails through the thumbnail generator, which makes none while its background thread
		// (My Documents' thumbnails) runs; that thread waits here for the window's thread, busy printing. The sheet still
		// holds every tray photo.
		[Fact]
		public void IndexPrintPrintsEveryTrayPhotoWhileThumbnailsAreMadeInTheBackground()
		{
			using (Panel thumbnails = new Panel())
			{
				thumbnails.CreateControl();
				PrintsEveryTrayPhotoAsAThumbnail(photos =>
				{
					GenerateThumbnail.GenerateThumbnailInBackground(photos[0], 160, 160, thumbnails, delegate { }, 0);
					Assert.True(GenerateThumbnail.Active);
				});
				Assert.True(WaitFor(() => !GenerateThumbnail.Active, 30));
			}
		}

		static void PrintsEveryTrayPhotoAsAThumbnail(Action<string[]> beforePrint)
		{
			string folder = NewTempFolder();
			string[] photos = Photos(folder, 4, Colors);
			Color[] colors = Colors.Take(4).ToArray();
			using (GalleryFramework window = new GalleryFramework(photos.Concat(new[] { "/activate", WellKnownTabNames.Print }).ToArray()))
			using (new MessageAnswerer(window))
			{
				window.Show();
				Control images = Find<Control>(window, "_ImagesSubTabPanel");
				((ControlAreaRadioButton)images.Controls[IndexPrintID]).PerformClick();

				FullPanelUserControl panel = null;
				Assert.True(WaitFor(() => (panel = Find<FullPanelUserControl>(window, "FullPanelUserControl")) != null, 20));
				ActivePreviewControl preview = panel.ActivePreviewUserCtrl.PreviewCntrl;
				Assert.True(WaitFor(() => preview.DesignSurfaces.Count == 1, 60));
				string[] shown = preview.DesignSurfaces[0].DrawingObjects.OfType<LinkedImageGraphic>().Select(photo => photo.ImagePath).ToArray();
				Assert.Equal(photos.OrderBy(p => p), shown.Where(photos.Contains).OrderBy(p => p));

				beforePrint(photos);
				DateTime start = DateTime.Now.AddSeconds(-1);
				Find<Button>(panel, "_PrintButton").PerformClick();
				Assert.True(WaitFor(() => PdfsSince(start).Any(pdf => IsContactSheetOf(pdf, colors)), 120));
			}
			Directory.Delete(folder, true);
		}

		// The page cache keeps one laid-out sheet for each paper type: the same settings take the cached sheet again, a
		// new title lays the sheet out anew with it, another paper gets its own entry, and clearing empties them all.
		[Fact]
		public void PageCacheKeepsASheetForEachPaperUntilItsTitleChanges()
		{
			string folder = NewTempFolder();
			IndexPrintController controller = new IndexPrintController(Thumbnails(Photos(folder, 19, Colors)));

			string letterLayout = controller.GetPageLayoutDocString(PrintData(PaperTypes.Letter, ""));
			IndexPageCacheData letter = controller.GetPageCacheDataObj(PrintData(PaperTypes.Letter, ""));
			string letterProject = letter.InputXmlDoc;

			Assert.Equal(letterLayout, controller.GetPageLayoutDocString(PrintData(PaperTypes.Letter, "")));
			Assert.Same(letterProject, controller.GetPageCacheDataObj(PrintData(PaperTypes.Letter, "")).InputXmlDoc);

			string titled = controller.GetPageLayoutDocString(PrintData(PaperTypes.Letter, "Summer 2026"));
			Assert.Same(letter, controller.GetPageCacheDataObj(PrintData(PaperTypes.Letter, "")));
			Assert.Equal("Summer 2026", letter.Title);
			Assert.Contains("Summer 2026", titled);
			Assert.DoesNotContain("Summer 2026", letterLayout);

			controller.GetPageLayoutDocString(PrintData(PaperTypes.Index, ""));
			Assert.NotSame(letter, controller.GetPageCacheDataObj(PrintData(PaperTypes.Index, "")));
			Assert.Same(letter, controller.GetPageCacheDataObj(PrintData(PaperTypes.Letter, "")));

			controller.ClearPageCache();
			Assert.Null(controller.GetPageCacheDataObj(PrintData(PaperTypes.Letter, "")));
			Assert.Null(controller.GetPageCacheDataObj(PrintData(PaperTypes.Index, "")));
			Assert.Throws<Exception>(() => controller.ModifyTitleAndCaptions(PrintData(PaperTypes.Letter, "")));
			Directory.Delete(folder, true);
		}

		// A font chosen for a paper whose sheet is already laid out (the font changed on another paper, then this paper
		// chosen again) is the font the sheet's title is laid out in.
		[Fact]
		public void PageCacheLaysTheSheetOutAgainInANewFont()
		{
			string folder = NewTempFolder();
			IndexPrintController controller = new IndexPrintController(Thumbnails(Photos(folder, 4, Colors)));
			IndexPrintData sans = PrintData(PaperTypes.Letter, "Summer 2026");
			sans.FontObj = new Font(FontFamily.GenericSansSerif, 12);
			IndexPrintData serif = PrintData(PaperTypes.Letter, "Summer 2026");
			serif.FontObj = new Font(FontFamily.GenericSerif, 12);

			string inSans = controller.GetPageLayoutDocString(sans);
			string inSerif = controller.GetPageLayoutDocString(serif);
			Assert.Contains(sans.FontObj.Name, inSans);
			Assert.DoesNotContain(serif.FontObj.Name, inSans);
			Assert.Contains(serif.FontObj.Name, inSerif);
			Assert.Same(serif.FontObj, controller.GetPageCacheDataObj(serif).UIFont);
			Directory.Delete(folder, true);
		}

		// Papers: the printer's list offers only the papers Index Print has sheets for (of the PDF queue's: A4 and
		// Letter), each paper lays out its own number of thumbnails a page, and only Letter and A4 sheets take a title
		// and page numbers (a paper of another size counts as Letter).
		[Fact]
		public void PaperDecidesTheSheetAndItsTitle()
		{
			string folder = NewTempFolder();
			using (Form form = new Form())
			using (FullPanelUserControl panel = new FullPanelUserControl())
			using (IndexPrintUserControl options = new IndexPrintUserControl())
			using (new MessageAnswerer(form))
			{
				panel.ResourceAssembly = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory.Resources;
				form.Controls.Add(panel);
				form.Show();
				Assert.True(WaitFor(() => panel.UI_ReadyFlag, 60));
				string[] offered = panel.PrinterSettingsUserCtrl.PaperSizes.Cast<object>().Select(paper => paper.ToString()).ToArray();
				Assert.NotEmpty(offered);
				Assert.All(offered, name => Assert.Contains(name, new[] { "A4", "ANSI A", "US Letter", "Letter" }));

				CheckBox title = Find<CheckBox>(options, "checkBoxAddPageTitle");
				CheckBox pageNumbers = Find<CheckBox>(options, "checkBoxPageNumber");
				foreach (PaperSize paper in new[] { new PaperSize("4x6", 400, 600), new PaperSize("10x15", 394, 598), new PaperSize("L", 350, 500), new PaperSize("2L", 500, 701) })
				{
					options.UpdatePageTitleControls(new PaperSize("Letter", 850, 1100));
					title.Checked = pageNumbers.Checked = true;
					options.UpdatePageTitleControls(paper);
					Assert.False(title.Enabled || title.Checked || pageNumbers.Enabled || pageNumbers.Checked, paper.PaperName);
				}
				foreach (PaperSize paper in new[] { new PaperSize("Letter", 850, 1100), new PaperSize("A4", 826, 1169), new PaperSize("Square", 500, 500) })
				{
					options.UpdatePageTitleControls(new PaperSize("4x6", 400, 600));
					options.UpdatePageTitleControls(paper);
					Assert.True(title.Enabled && pageNumbers.Enabled, paper.PaperName);
				}
			}

			IndexPrintController controller = new IndexPrintController(Thumbnails(Photos(folder, 19, Colors)));
			foreach (var sheet in new[] { Tuple.Create(PaperTypes.Letter, 1), Tuple.Create(PaperTypes.A4, 1), Tuple.Create(PaperTypes.Index, 2), Tuple.Create(PaperTypes._10x15cm, 2), Tuple.Create(PaperTypes.L, 2), Tuple.Create(PaperTypes.L2, 1) })
			{
				controller.GetPageLayoutDocString(PrintData(sheet.Item1, ""));
				Assert.Equal(sheet.Item2, controller.PrintServicesComponent.PrintJobDataObj.NumOfPages);
			}
			Directory.Delete(folder, true);
		}
	}
}
