/*
 * Exercises the print subsystem against the CUPS queue named PDF. Modal dialogs are driven by a
 * Windows Forms timer that clicks their buttons from inside their own message loop. Layout XML
 * goes through PrintServices.PrepareImagesDocument and is read back from
 * PrintJobDataObj.XmlPageLayout with PrintLayout.DeSerialize, so each plug-in's output can be
 * checked. Real print jobs are checked through the PDF text that pdftotext and pdfinfo report, and
 * a held lp job checks cancel. Layouts are measured in hundredths of an inch, with letter pages of
 * 850 by 1100. Markers built from ticks or GUIDs let a test find its own PDF or job among those
 * left by earlier runs.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Utilities.WorldPhoto;
using Xunit;
using static Gallery.Tests.TestHelpers;
using Timer = System.Windows.Forms.Timer;
using LayoutImage = IXVEVO.CUE.Printing.PageLayoutModel.Image;
using LayoutRectangle = IXVEVO.CUE.Printing.PageLayoutModel.Rectangle;
using FontInfo = IXVEVO.CUE.Printing.PageLayoutModel.FontInfo;
using Rectangle = System.Drawing.Rectangle;
using LayoutPhotoSize = IXVEVO.CUE.Printing.Subsystem.PhotoSize;

namespace Gallery.Tests
{
	/// <summary>
	/// The print subsystem: the print dialogs, the layout plug-ins, printing, preview and
	/// cancel on the PDF printer of CUPS, and the active preview editor.
	/// </summary>
	public class PrintSubsystemTests
	{
		/// <summary>
		/// Queue name used everywhere a printer is named: in PrintDocument settings, in the print
		/// dialogs, in lp -d and lpstat -o, and as the PrinterName a completed job must report.
		/// </summary>
		const string PdfPrinter = "PDF";

		/// <summary>
		/// Writes a PNG named by a fresh GUID in "N" form (32 hex digits), so several photos in one
		/// folder get distinct names. The picture is a steel-blue field with a gold ellipse over
		/// the middle half; for 600 by 400, the ellipse box is at (150, 100) and is 300 by 200,
		/// using integer division.
		/// </summary>
		static string NewPhoto(string folder, int width, int height)
		{
			string path = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".png");
			using (Bitmap bitmap = new Bitmap(width, height))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.SteelBlue);
				g.FillEllipse(Brushes.Gold, width / 4, height / 4, width / 2, height / 2);
				bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			// The full path is returned because the tests compare it with the ImageURL the
			// plug-ins produce.
			return path;
		}

		/// <summary>A page layout of the given pages, each with a photo, a text (the marker and the page number), a line and a rectangle.</summary>
		static PrintLayout TwoPartLayout(int pages, string photo, string marker)
		{
			PrintLayout layout = new PrintLayout();
			// The pass-through plug-in returns the layout as given; PassThruPlugInHandsTheLayoutOn
			// checks this by page and object count.
			layout.HpLayoutPlugInName = "PassThru.1";
			for (int i = 1; i <= pages; i++)
			{
				Page page = new Page();
				// 850 by 1100 hundredths of an inch is an 8.5 by 11 inch letter page.
				page.MediaSizeWidth = 850;
				page.MediaSizeHeight = 1100;
				page.Orientation = PageOrientation.Portrait;
				// Photo frame 1 inch in from the top-left corner, 4 inches wide and 3 inches high.
				page.AddDrawingObject(new LayoutImage(photo, new System.Drawing.Rectangle(100, 100, 400, 300), Rotation.CCW0, true, 1));
				// The text reads marker, " page ", then the 1-based page number; for example,
				// "preview" on the first page gives "preview page 1", which the undo check looks
				// for and pdftotext must find in printed output.
				page.AddDrawingObject(new Text(marker + " page " + i, new FontInfo(FontFamily.GenericSansSerif, 20, FontStyle.Bold, Color.Black),
					new System.Drawing.Rectangle(100, 450, 600, 60), Color.Transparent, StringAlignment.Near, 2, Rotation.CCW0));
				page.AddDrawingObject(new Line(500, 4, LineStyle.SingleLine, Color.Red, new Point(100, 550), 3, Rotation.CCW0));
				page.AddDrawingObject(new LayoutRectangle(new System.Drawing.Rectangle(100, 600, 300, 200), Color.Green, 4,
					new FillPattern(Color.LightGray), 4, Rotation.CCW0));
				// Each page ends up with four objects: the photo, the text, the line and the
				// rectangle. PassThruPlugInHandsTheLayoutOn counts these four.
				layout.AddPage(page);
			}
			return layout;
		}

		/// <summary>
		/// A new document is made on each call so that no test sees page settings changed by
		/// another; the landscape test changes its own copy.
		/// </summary>
		static PrintDocument PdfDocument()
		{
			PrintDocument document = new PrintDocument();
			document.PrinterSettings.PrinterName = PdfPrinter;
			return document;
		}

		/// <summary>Once a form of the type is open, hands it to the action (from the message loop of the modal dialog).</summary>
		static Timer WhenShown<T>(Action<T> action) where T : Form
		{
			// A Windows Forms timer ticks on the UI thread's message loop, so it keeps firing
			// while ShowDialog blocks the caller. That lets the action reach the dialog the test
			// is waiting on.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// Only a visible form counts, so the action never runs against a dialog that is
				// listed but not yet shown.
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form != null)
				{
					// The timer is stopped before the action, so a tick during the action's own
					// message pumping (for example, while a click closes the dialog) cannot run it
					// a second time.
					timer.Stop();
					action(form);
				}
			};
			timer.Start();
			// The timer is returned so the caller can dispose it in a using block once the dialog
			// call returns; disposing stops it even if no form ever appeared.
			return timer;
		}

		/// <summary>The PDF the CUPS PDF printer wrote whose text holds the marker, or null.</summary>
		static string PdfWithText(string marker)
		{
			// Empty files are skipped before pdftotext runs. The path is quoted so spaces survive
			// the shell, and "-" sends the extracted text to standard output for the Contains
			// check.
			return Pdfs().FirstOrDefault(pdf => new FileInfo(pdf).Length > 0 && Run("pdftotext", "\"" + pdf + "\" -").Contains(marker));
		}

		// ---- Print dialog, printer settings form, more-options form

		[Fact]
		public void PrintDialogReturnsTheSettingsChosen()
		{
			IPrintUI2 ui = new PrintUI();
			ui.Initialize(new PrintSettingData(), false);
			// Picks the letter size from the printer's list. First throws if the PDF queue offers
			// no letter paper.
			PaperSize letter = ui.PaperSizes.Cast<PaperSizeWrapper>().Select(w => w.PaperSize).First(p => p.Kind == PaperKind.Letter);
			ui.SelectedPaperSize = letter;
			// Paper, orientation and media are set before the dialog opens, so the assertions show
			// that accepting keeps what was set.
			ui.Orientation = Win32GDI.dmOrient.Landscape;
			ui.MediaType = Win32GDI.DMMEDIA.GLOSSY;

			using (WhenShown<IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialog>(dialog => ((Button)dialog.AcceptButton).PerformClick()))
			{
				Assert.True(ui.ShowPrintDialog(PdfPrinter, false));
			}

			// The chosen document is read through the IPrintUI view of the same object.
			PrintDocument chosen = ((IPrintUI)ui).PrintDocument;
			Assert.Equal(PdfPrinter, chosen.PrinterSettings.PrinterName);
			Assert.Equal(PaperKind.Letter, chosen.DefaultPageSettings.PaperSize.Kind);
			Assert.True(chosen.DefaultPageSettings.Landscape);
			Assert.Equal(Win32GDI.DMMEDIA.GLOSSY, ui.MediaType);
		}

		[Fact]
		public void PrintDialogCanceledGivesNoDocument()
		{
			PrintUI dialog = new PrintUI();
			((IPrintUI2)dialog).Initialize(new PrintSettingData(), false);
			IPrintUI ui = dialog;
			// Kept so that Assert.Same can show that cancelling leaves the existing document
			// instance in place.
			PrintDocument before = ui.PrintDocument;
			using (WhenShown<IXVEVO.CUE.Printing.Subsystem.Dialogs.PrintDialog>(dialog => ((Button)dialog.CancelButton).PerformClick()))
			{
				Assert.False(ui.ShowPrintDialog(PdfPrinter));
			}
			Assert.Same(before, ui.PrintDocument);
		}

		[Fact]
		public void PrinterSettingsFormKeepsTheSettingsOnOk()
		{
			using (PrinterSettingsForm form = new PrinterSettingsForm())
			{
				form.Initialize(new PrintSettingData());
				form.SetSelectedPrinter(PdfPrinter);
				DialogReturnVal result;
				// Controls.Find with true searches nested controls; indexing [0] throws if no
				// control has that name.
				using (WhenShown<PrinterSettingsForm>(shown => ((Button)shown.Controls.Find("_OKButton", true)[0]).PerformClick()))
				{
					// DisplayDialog blocks until the timer's click closes the form.
					result = form.DisplayDialog(null);
				}
				Assert.Equal(DialogReturnVal.OK, result);
				Assert.Equal(PdfPrinter, form.PrintDocument.PrinterSettings.PrinterName);
				// The paper size chosen must be one the form itself lists, matched by paper name.
				Assert.Contains(form.PaperSizes.Cast<PaperSizeWrapper>(), w => w.PaperSize.PaperName == form.PrintDocument.DefaultPageSettings.PaperSize.PaperName);
			}
		}

		[Fact]
		public void MoreOptionsFormReturnsTheCropChosen()
		{
			using (MoreOptionsForm form = new MoreOptionsForm())
			{
				MoreOptionsData settings = new MoreOptionsData();
				settings.CropSetting = CropEnum.CropToFit;
				MoreOptionsData chosen;
				using (WhenShown<MoreOptionsForm>(shown =>
				{
					((RadioButton)shown.Controls.Find("_ShrinkToFit", true)[0]).Checked = true;
					((CheckBox)shown.Controls.Find("_PrintImgDate", true)[0]).Checked = true;
					((Button)shown.Controls.Find("_OK", true)[0]).PerformClick();
				}))
				{
					chosen = form.ShowUI(settings);
				}
				Assert.Equal(CropEnum.ShrinkToFit, chosen.CropSetting);
				Assert.True(chosen.PrintDate);
				// The settings object passed in keeps CropToFit, so ShowUI reports the user's
				// choice in the object it returns.
				Assert.Equal(CropEnum.CropToFit, settings.CropSetting);
			}
		}

		// ---- Layout plug-ins

		[Fact]
		public void PassThruPlugInHandsTheLayoutOn()
		{
			PrintServices services = new PrintServices();
			// The photo path is only carried in the XML; no file is read for it here.
			string xml = PrintLayout.Serialize(TwoPartLayout(2, "/photos/none.png", "passthru"));

			Assert.Equal(2, services.PrepareImagesDocument(xml, PdfDocument()));
			// XmlPageLayout holds the layout as the plug-in left it.
			PrintLayout prepared = PrintLayout.DeSerialize(services.PrintJobDataObj.XmlPageLayout);
			Assert.Equal(2, prepared.Pages.Count);
			Assert.Equal(4, prepared.Pages[1].DrawingObjects.Count);
		}

		/// <summary>A project page file (as the page templates are written) with one photo of the given file.</summary>
		static string ProjectPage(string folder, string name, string photo)
		{
			// Writes an HTML page whose DIVs are tagged with HPTYPE page, sub-page and
			// photo-insertable, in an 8 by 10 inch portrait page. The IMG names only the photo's
			// file name, so the photo must sit beside the page file; the test expects the plug-in
			// to report the full path.
			string page = Path.Combine(folder, name);
			File.WriteAllText(page,
				"<HTML><HEAD><TITLE>Card</TITLE></HEAD><BODY>" +
				"<DIV id=\"p1\" HPTYPE=\"page\" HPPAGEORIENTATION=\"portrait\" style=\"position:absolute;left:0in;top:0in;width:8in;height:10in\">" +
				"<DIV id=\"l1\" HPTYPE=\"sub-page\" HPORIENTATION=\"0\" style=\"position:absolute;left:0in;top:0in;width:8in;height:10in\">" +
				"<DIV id=\"photo1\" HPTYPE=\"photo-insertable\" style=\"position:absolute;left:1in;top:1in;width:4in;height:3in;z-index:1\">" +
				"<IMG src=\"" + Path.GetFileName(photo) + "\" /></DIV></DIV></DIV></BODY></HTML>");
			return page;
		}

		[Fact]
		public void ProjectPlugInTurnsTheProjectPagesIntoALayout()
		{
			string folder = NewTempFolder();
			string photo = NewPhoto(folder, 600, 400);
			string page = ProjectPage(folder, "page1.xml", photo);
			// The project XML names the Project.1 plug-in and lists each page file's full path.
			string input = "<Project><HpLayoutPlugInName>Project.1</HpLayoutPlugInName><FileNames><Name>" + page + "</Name></FileNames></Project>";
			PrintServices services = new PrintServices();

			Assert.Equal(1, services.PrepareImagesDocument(input, PdfDocument()));
			LayoutImage image = PrintLayout.DeSerialize(services.PrintJobDataObj.XmlPageLayout).Pages[0].DrawingObjects.OfType<LayoutImage>().Single();
			Assert.Equal(photo, image.ImageURL);
			// Inch positions convert to hundredths: left 1in and top 1in give 100, 100, and width
			// 4in and height 3in give 400 by 300.
			Assert.Equal(new Rectangle(100, 100, 400, 300), image.SizeAndLocation);
			// The layout object's id is taken from the DIV's id attribute.
			Assert.Equal("photo1", image.ObjectId);
			Directory.Delete(folder, true);
		}

		// A photo placed in pixels is measured at 96 to the inch.
		[Fact]
		public void ProjectPlugInPlacesAPhotoMeasuredInPixels()
		{
			string folder = NewTempFolder();
			string photo = NewPhoto(folder, 600, 400);
			string page = ProjectPage(folder, "page1.xml", photo);
			// Pixels are 96 to the inch: 96px gives 1 in, 384px gives 4 in and 288px gives 3 in,
			// so the expected rectangle is the same as the inch version.
			File.WriteAllText(page, File.ReadAllText(page).Replace("left:1in;top:1in;width:4in;height:3in", "left:96px;top:96px;width:384px;height:288px"));
			string input = "<Project><HpLayoutPlugInName>Project.1</HpLayoutPlugInName><FileNames><Name>" + page + "</Name></FileNames></Project>";
			PrintServices services = new PrintServices();

			Assert.Equal(1, services.PrepareImagesDocument(input, PdfDocument()));
			LayoutImage image = PrintLayout.DeSerialize(services.PrintJobDataObj.XmlPageLayout).Pages[0].DrawingObjects.OfType<LayoutImage>().Single();
			Assert.Equal(new Rectangle(100, 100, 400, 300), image.SizeAndLocation);
			Directory.Delete(folder, true);
		}

		// A project written without whitespace between its elements: every page file of it becomes a page.
		[Fact]
		public void ProjectPlugInPrintsEveryPageOfACompactProject()
		{
			string folder = NewTempFolder();
			string[] photos = { NewPhoto(folder, 600, 400), NewPhoto(folder, 600, 400), NewPhoto(folder, 600, 400) };
			string[] pages = photos.Select((photo, i) => ProjectPage(folder, "page" + (i + 1) + ".xml", photo)).ToArray();
			// The Name elements are joined with no whitespace between them.
			string input = "<Project><HpLayoutPlugInName>Project.1</HpLayoutPlugInName><FileNames>" +
				string.Concat(pages.Select(page => "<Name>" + page + "</Name>")) + "</FileNames></Project>";
			PrintServices services = new PrintServices();

			Assert.Equal(3, services.PrepareImagesDocument(input, PdfDocument()));
			PrintLayout layout = PrintLayout.DeSerialize(services.PrintJobDataObj.XmlPageLayout);
			// The images must come back in the same order as the page files were listed.
			Assert.Equal(photos, layout.Pages.Cast<Page>().Select(page => page.DrawingObjects.OfType<LayoutImage>().Single().ImageURL));
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Each params array describes one photo, and each size in it asks for one print. The
		/// printable area of 800 by 1050 at offset (25, 25) leaves a quarter inch on every side of
		/// the 850 by 1100 paper, for example 25 + 800 + 25 = 850. The photo paths are random and
		/// no file is created for them.
		/// </summary>
		static BinPackData PackRequest(params PhotoSizeEnum[][] sizesOfPhotos)
		{
			BinPackData request = new BinPackData();
			request.UseEmbeddedPrintData = true;
			request.PaperWidth = 850;
			request.PaperHeight = 1100;
			request.PagePrintableArea = new System.Drawing.Rectangle(0, 0, 800, 1050);
			request.PagePhysicalOffsets = new Point(25, 25);
			foreach (PhotoSizeEnum[] sizes in sizesOfPhotos)
			{
				Photo photo = new Photo();
				photo.Path = "/photos/" + Guid.NewGuid().ToString("N") + ".jpg";
				foreach (PhotoSizeEnum size in sizes)
				{
					LayoutPhotoSize photoSize = new LayoutPhotoSize();
					photoSize.StandardSize = size;
					photoSize.Quantity = 1;
					photo.PhotoSizeList.Add(photoSize);
				}
				request.PhotoList.Add(photo);
			}
			return request;
		}

		static string Xml(BinPackData request)
		{
			using (StringWriter writer = new StringWriter())
			{
				// The serializer writes the request as the plug-in input XML.
				new BinPackDataXMLSerializer().Serialize(writer, request);
				return writer.ToString();
			}
		}

		[Fact]
		public void BinPackingPlugInPacksSeveralPhotoSizesOntoPages()
		{
			// 2 + 3 + 1 = 6 prints in all; the second photo accounts for 3 of them (one 4x6 and
			// two wallets), which is what the counts below check.
			BinPackData request = PackRequest(
				new[] { PhotoSizeEnum.in4x6, PhotoSizeEnum.in5x7 },
				new[] { PhotoSizeEnum.in4x6, PhotoSizeEnum.Wallet, PhotoSizeEnum.Wallet },
				new[] { PhotoSizeEnum.in8x10 });
			PrintServices services = new PrintServices();

			int pages = services.PrepareImagesDocument(Xml(request), PdfDocument());

			PrintLayout layout = PrintLayout.DeSerialize(services.PrintJobDataObj.XmlPageLayout);
			Assert.Equal(pages, layout.Pages.Count);
			// The exact packing is not fixed, so only a range is checked: six pages if every print
			// took its own page, and at least two because an 8x10 leaves too little of the 800 by
			// 1050 area for anything else.
			Assert.InRange(pages, 2, 6);
			LayoutImage[] images = layout.Pages.Cast<Page>().SelectMany(p => p.DrawingObjects.OfType<LayoutImage>()).ToArray();
			Assert.Equal(6, images.Length);
			Assert.Equal(3, images.Count(i => i.ImageURL == request.PhotoList[1].Path));
			// each print lies inside the printable area of its page
			Assert.All(images, i => Assert.True(i.SizeAndLocation.Right <= 850 && i.SizeAndLocation.Bottom <= 1100));
		}

		[Fact]
		public void BinPackingRefusesAPhotoLargerThanThePaper()
		{
			BinPackData request = PackRequest(new[] { PhotoSizeEnum.in4x6 });
			request.PhotoList[0].PhotoSizeList[0].StandardSize = PhotoSizeEnum.Custom;
			// 20 by 30 inches cannot fit on 8.5 by 11 inch paper, so validation must refuse the
			// request.
			request.PhotoList[0].PhotoSizeList[0].CustomSize = new TwoDimUnits(20, 30, UnitEnum.Inches);

			Assert.False(new BinPackingLayoutServices().ValidateDocument(Xml(request), PdfDocument()));
		}

		[Fact]
		public void FaxDocPlugInPutsEachDocumentPageOnAPage()
		{
			string folder = NewTempFolder();
			FaxDocData fax = new FaxDocData();
			fax.Version = "1.0";
			// Each document image is 850 by 1100 pixels, and each becomes one page, in the order
			// added.
			fax.DocImageUrls.Add(NewPhoto(folder, 850, 1100));
			fax.DocImageUrls.Add(NewPhoto(folder, 850, 1100));
			PrintServices services = new PrintServices();

			Assert.Equal(2, services.PrepareImagesDocument(fax.CreateInputXml(), PdfDocument()));
			PrintLayout layout = PrintLayout.DeSerialize(services.PrintJobDataObj.XmlPageLayout);
			Assert.Equal(fax.DocImageUrls[1], layout.Pages[1].DrawingObjects.OfType<LayoutImage>().Single().ImageURL);
			Directory.Delete(folder, true);
		}

		// ---- Print, preview and cancel on the CUPS PDF printer

		[Fact]
		public void PrintsATwoPageLayoutToThePdfPrinter()
		{
			string folder = NewTempFolder();
			// Ticks differ between runs, so PdfWithText finds this run's PDF and not one left by
			// an earlier run.
			string marker = "print-" + DateTime.Now.Ticks; // digits: a random "ff" comes out as a ligature pdftotext cannot read
			PrintServices services = new PrintServices();
			services.PrepareImagesDocument(PrintLayout.Serialize(TwoPartLayout(2, NewPhoto(folder, 300, 200), marker)), PdfDocument());
			CancelPrintJobMgr jobs = new CancelPrintJobMgr();
			PrintJobArg completed = null;
			// The last completed job is kept so its printer name can be checked.
			jobs.OnPrintJobCompleted += (sender, job) => completed = job;

			// LayoutDraw.1 names the plug-in that draws the prepared layout. The job manager is
			// passed by ref.
			services.PrintImagesDocument("LayoutDraw.1", false, ref jobs);

			// The test needs both the completion event and a readable PDF holding the marker.
			Assert.True(WaitFor(() => completed != null && PdfWithText(marker) != null, 60));
			Assert.Equal(PdfPrinter, completed.PrinterName);
			string pdf = PdfWithText(marker);
			// The expected text matches pdfinfo's space-padded Pages line exactly.
			Assert.Contains("Pages:           2", Run("pdfinfo", "\"" + pdf + "\""));
			string text = Run("pdftotext", "\"" + pdf + "\" -");
			Assert.Contains(marker + " page 1", text);
			Assert.Contains(marker + " page 2", text);
			Directory.Delete(folder, true);
		}

		// A landscape job's pages after the first came out turned (or cut at the portrait width): each page
		// carries, upright on one line, its text at the left and a text beyond the portrait width.
		[Fact]
		public void PrintsEveryPageOfALandscapeLayoutUpright()
		{
			string folder = NewTempFolder();
			string marker = "L-" + DateTime.Now.Ticks; // digits: a random "ff" comes out as a ligature pdftotext cannot read
			PrintLayout layout = TwoPartLayout(2, NewPhoto(folder, 300, 200), marker);
			for (int i = 0; i < layout.Pages.Count; i++)
			{
				Page page = layout.Pages[i];
				// Width and height are swapped to 1100 by 850. The edge text below starts at 900,
				// past the portrait width of 850, and ends at 1080, inside the landscape width.
				page.MediaSizeWidth = 1100;
				page.MediaSizeHeight = 850;
				page.Orientation = PageOrientation.Landscape;
				page.AddDrawingObject(new Text("edge " + (i + 1), new FontInfo(FontFamily.GenericSansSerif, 20, FontStyle.Bold, Color.Black),
					new System.Drawing.Rectangle(900, 450, 180, 60), Color.Transparent, StringAlignment.Near, 2, Rotation.CCW0));
			}
			PrintDocument document = PdfDocument();
			document.DefaultPageSettings.Landscape = true;
			PrintServices services = new PrintServices();
			services.PrepareImagesDocument(PrintLayout.Serialize(layout), document);
			CancelPrintJobMgr jobs = new CancelPrintJobMgr();

			services.PrintImagesDocument("LayoutDraw.1", false, ref jobs);

			Assert.True(WaitFor(() => PdfWithText(marker) != null, 60));
			string pdf = PdfWithText(marker);
			// With -f 2 -l 2, pdfinfo reports page 2's rotation; "rot:   0" means that page is not
			// turned.
			Assert.Contains("Page    2 rot:   0", Run("pdfinfo", "-f 2 -l 2 \"" + pdf + "\""));
			// -layout keeps horizontal positions, so both texts land on one line with spaces
			// between them, matched by " +". The marker holds only letters, a hyphen and digits,
			// so it matches itself as a regex.
			Assert.Matches(marker + " page 2 +edge 2", Run("pdftotext", "-layout -f 2 -l 2 \"" + pdf + "\" -"));
			// Printing must leave the caller's document set to landscape.
			Assert.True(document.DefaultPageSettings.Landscape);
			Directory.Delete(folder, true);
		}

		[Fact]
		public void PreviewDrawsEveryPageOfTheLayout()
		{
			PrintServices services = new PrintServices();
			services.PrepareImagesDocument(PrintLayout.Serialize(TwoPartLayout(2, "/photos/none.png", "preview")), PdfDocument());
			int pagesDrawn = 0;
			// Counts PagePrinted events raised while the preview draws.
			services.PagePrinted += (sender, e) => pagesDrawn++;

			// the preview window is closed once it has drawn the pages
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					PrintPreviewDialog shown = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault();
					// PreviewImagesDocument blocks in the modal preview, and the dialog is closed
					// only after both pages have been drawn.
					if (shown != null && pagesDrawn == 2)
					{
						timer.Stop();
						shown.Close();
					}
				};
				timer.Start();
				services.PreviewImagesDocument("LayoutDraw.1");
			}
			Assert.Equal(2, pagesDrawn);
		}

		[Fact]
		public void CancelsTheJobWaitingInTheQueue()
		{
			// Eight hex digits of a GUID give a job title unique enough to find among queued jobs.
			string title = "cancel-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// a job held in the queue, as a printer that has not yet taken it
			string submitted = Run("sh", "-c \"echo cancel test | lp -d " + PdfPrinter + " -H hold -t " + title + "\"");
			string jobId = submitted.Split(' ').First(word => word.StartsWith(PdfPrinter + "-"));
			CancelPrintJobMgr jobs = new CancelPrintJobMgr();
			PrintJobArg canceled = null;
			PrintJobArg completed = null;
			jobs.OnPrintJobCanceled += (sender, job) => canceled = job;
			jobs.OnPrintJobCompleted += (sender, job) => completed = job;

			// Monitoring finds the job by title and printer. A held job never finishes, so
			// completed must still be null after the wait.
			jobs.MonitorPrintJobSpooler(title, PdfPrinter);
			Thread.Sleep(1000);
			Assert.Null(completed);
			jobs.CancelPrintJob();

			// Checked right after the call, so the canceled event has already been raised by the
			// time CancelPrintJob returns, carrying the job's title.
			Assert.NotNull(canceled);
			Assert.Equal(title, canceled.PrintJobName);
			// lpstat -o lists queued jobs. The trailing space keeps an id such as PDF-12 from
			// matching inside PDF-123.
			Assert.True(WaitFor(() => !Run("lpstat", "-o " + PdfPrinter).Contains(jobId + " "), 10));
			// Waits again to show that cancelling does not also report the job as completed.
			Thread.Sleep(1000);
			Assert.Null(completed);
		}

		// ---- Active preview

		[Fact]
		public void ActivePreviewEditsComeBackInTheLayout()
		{
			string folder = NewTempFolder();
			string photo = NewPhoto(folder, 600, 400);
			PrintLayout layout = TwoPartLayout(2, photo, "preview");
			// Converts the layout into the editor, with one design surface per page.
			ActivePreviewControl preview = new PageLayoutToActivePreview().CreateAndPopulateActivePreview(PrintLayout.Serialize(layout));
			Assert.Equal(2, preview.DesignSurfaces.Count);

			using (Form host = new Form())
			{
				host.Size = new Size(800, 800);
				preview.Dock = DockStyle.Fill;
				host.Controls.Add(preview);
				host.Show();
				// Pumps messages so the control is created and laid out before any editing.
				Application.DoEvents();

				DesignSurface surface = preview.DesignSurfaces[0];
				LinkedImageGraphic image = surface.DrawingObjects.OfType<LinkedImageGraphic>().Single();
				// Waits for the photo to load so that the rotate and zoom act on a loaded image.
				image.WaitForBackgroundLoadingToFinish();
				TextGraphics text = surface.DrawingObjects.OfType<TextGraphics>().Single();
				surface.SelectedObject = image;
				surface.Refresh();
				Application.DoEvents();

				// rotate the photo a quarter turn, zoom in, move the photo in its frame, edit the text
				ImageRotateOperation rotate = new ImageRotateOperation(image, image.ImageRotation, RotateType.Rotate90, image.IsDirty);
				rotate.Execute(false);
				// Only the rotate and the text edit go to the undo manager, so the Undo below
				// reverses the text edit, the last operation added.
				surface.UndoRedoManager.AddOperation(rotate);
				surface.Refresh();
				Application.DoEvents();
				new ImageZoomOperation(image, 1.0f, 0.5f, false).Execute(false);
				surface.Refresh();
				Application.DoEvents();
				// Pans the photo left by 40 inside its frame; the rectangle captured next is what
				// CropRect must equal.
				image.ImageLeftDelta -= 40;
				Rectangle panned = image.UnrotatedImageOffsetRectangle;
				TextEditOperation edit = new TextEditOperation(text, text.Text, "edited caption", false);
				edit.Execute(false);
				surface.UndoRedoManager.AddOperation(edit);

				// Builds a layout from the editor's current state, including every edit made
				// above.
				PrintLayout edited = new ActivePreviewToPageLayout().CreatePrintLayout(preview);
				LayoutImage editedImage = edited.Pages[0].DrawingObjects.OfType<LayoutImage>().Single();
				// A Rotate90 in the editor comes back as CCW270 in the layout.
				Assert.Equal(Rotation.CCW270, editedImage.Rotation);
				Assert.Equal(panned, editedImage.CropRect);
				// The crop must be below 400 by 600, the 600 by 400 photo's size after the quarter
				// turn, so the zoom-in shows up as a smaller crop.
				Assert.True(editedImage.CropRect.Width < 400 && editedImage.CropRect.Height < 600);
				Assert.Contains(edited.Pages[0].DrawingObjects.OfType<Text>(), t => t.TextString == "edited caption");

				// undo takes the text back, redo does it again
				surface.UndoRedoManager.Undo();
				// After Undo, the text is back to "preview page 1": marker "preview", page 1.
				Assert.Contains(new ActivePreviewToPageLayout().CreatePrintLayout(preview).Pages[0].DrawingObjects.OfType<Text>(), t => t.TextString == "preview page 1");
				surface.UndoRedoManager.Redo();
				// Redo puts the edited text back on the graphic itself.
				Assert.Equal("edited caption", text.Text);
				host.Close();
			}
			Directory.Delete(folder, true);
		}

		[Fact]
		public void PreviewOfSomePagesPutsTheEditedPagesBackInPlace()
		{
			PrintLayout layout = TwoPartLayout(3, "/photos/none.png", "pages");
			string xml = PrintLayout.Serialize(layout);
			ActivePreviewUI dialog = new ActivePreviewUI();
			using (WhenShown<Form>(shown =>
			{
				ActivePreviewControl preview = shown.Controls.OfType<ActivePreviewControl>().Single();
				// Only the requested page is shown, so the dialog holds a single surface.
				Assert.Equal(1, preview.DesignSurfaces.Count);
				TextGraphics text = preview.DesignSurfaces[0].DrawingObjects.OfType<TextGraphics>().Single();
				new TextEditOperation(text, text.Text, "second page edited", false).Execute(false);
				((Button)shown.AcceptButton).PerformClick();
			}))
			{
				// Page numbers are 1-based: asking for {2} edits the layout's Pages[1]. The xml is
				// replaced by reference with the whole layout.
				Assert.True(dialog.ShowActivePreviewDialog(ref xml, new[] { 2 }));
			}
			PrintLayout back = PrintLayout.DeSerialize(xml);
			// All three pages come back, and only the previewed page carries the edit.
			Assert.Equal(3, back.Pages.Count);
			Assert.Equal("pages page 1", back.Pages[0].DrawingObjects.OfType<Text>().Single().TextString);
			Assert.Equal("second page edited", back.Pages[1].DrawingObjects.OfType<Text>().Single().TextString);
			Assert.Equal("pages page 3", back.Pages[2].DrawingObjects.OfType<Text>().Single().TextString);
		}
	}
}
