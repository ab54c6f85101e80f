/*
 * Prints a two-page TIFF through the Document Print dialog and checks the PDF that the PDF queue
 * produces. A Windows Forms timer polls every 200 ms while the dialog runs. On the first tick
 * where the preview has pages, it records their count and calls Print. Later ticks look for a new,
 * non-empty PDF that pdfinfo reports as two pages, and close the form once that PDF appears or
 * after 90 seconds.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Apps.DocumentPrint;
using Xunit;
using static Gallery.Tests.TestHelpers;
using Timer = System.Windows.Forms.Timer;

namespace Gallery.Tests
{
	/// <summary>Document Print: a document's pages printed through the print subsystem to the CUPS PDF queue.</summary>
	public class DocumentPrintTests
	{
		static string PdfInfo(string pdf, string tool = "pdfinfo")
		{
			return Run(tool, (tool == "pdfimages" ? "-list " : "") + "\"" + pdf + "\"");
		}

		static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				// Depth-first: a direct child of the right type wins; otherwise its subtree is
				// searched before the next sibling.
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void BothPagesOfADocumentPrintToThePdfPrinter()
		{
			string folder = NewTempFolder();
			AssetList assets = new AssetList();
			assets.Add(AssetBase.CreateDocAsset(TwoPageTiff(Path.Combine(folder, "letter.tif"))));
			string[] before = Pdfs();
			int pagesShown = 0;
			string pdf = null;
			bool printed = false;
			DateTime end = DateTime.Now.AddSeconds(90);

			// once the dialog shows the pages, print them and wait for the PDF, then close the dialog
			using (Timer timer = new Timer())
			{
				timer.Interval = 200;
				timer.Tick += delegate
				{
					DocumentPrintForm form = Application.OpenForms.OfType<DocumentPrintForm>().FirstOrDefault(f => f.Visible);
					DocumentPrintUI ui = form == null ? null : Find<DocumentPrintUI>(form);
					ActivePreviewControl preview = ui == null ? null : Find<ActivePreviewControl>(ui);
					if (preview == null || preview.DesignSurfaces.Count == 0)
						return;
					if (!printed)
					{
						pagesShown = preview.DesignSurfaces.Count;
						printed = true;
						ui.Print();
						return;
					}
					// Except(before) keeps only PDFs created during this test; the length and
					// page-count checks skip a file still being written.
					pdf = Pdfs().Except(before).FirstOrDefault(f => new FileInfo(f).Length > 0 && PdfInfo(f).Contains("Pages:           2"));
					if (pdf != null || DateTime.Now > end)
					{
						timer.Stop();
						form.Close();
					}
				};
				timer.Start();

				// Timer ticks run only while a message loop runs on this thread, so the polling
				// depends on this call showing the dialog.
				new DocumentPrintMgr().LaunchDocumentPrint(assets, null);
			}

			Assert.Equal(2, pagesShown);
			Assert.NotNull(pdf);
			Assert.Contains("Pages:           2", PdfInfo(pdf));
			// each page carries its page of the document at the document's resolution
			string[] images = PdfInfo(pdf, "pdfimages").Split('\n').Skip(2).Where(line => line.Trim().Length > 0)
				.Select(line => { string[] columns = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); return columns[0] + " " + columns[12]; }).ToArray();
			Assert.Equal(new[] { "1 96", "2 96" }, images);
			Directory.Delete(folder, true);
		}
	}
}
