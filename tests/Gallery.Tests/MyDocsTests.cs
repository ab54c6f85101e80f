using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.MyDocsTab;
using IXVEVO.CUE.Gallery.MyDocsTab.Preferences;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	public class MyDocsTests
	{
		// The tab's folder tree shows the user's documents folder, so the tests work in a folder below it.
		private static string NewDocsFolder()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MyDocsTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static string Picture(string path, int width, int height, Color color)
		{
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(color);
				}
				bitmap.SetResolution(100, 100);
				bitmap.Save(path, path.EndsWith(".tif") ? System.Drawing.Imaging.ImageFormat.Tiff : System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			return path;
		}

		private static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		// The main window with the My Documents tab, shown, started with the given command line.
		private static GalleryFramework Window(out MyDocsTabForm tab, params string[] args)
		{
			GalleryFramework window = new GalleryFramework(args);
			window.Show();
			if (!(window.ActiveTab is MyDocsTabForm))
				window.SwitchToTab(new string[] { "/activate", "hpqmydoc" }, null);
			Pump(500);
			tab = (MyDocsTabForm)window.ActiveTab;
			return window;
		}

		private static string[] Shown(ThumbView view)
		{
			return Field<string[]>(view, "_FolderName").Select(Path.GetFileName).OrderBy(n => n).ToArray();
		}

		// Choosing a folder in the tree shows its pictures and documents as thumbnails.
		[Fact]
		public void ChosenFolderShowsItsPicturesAndDocuments()
		{
			string folder = NewDocsFolder();
			try
			{
				Picture(Path.Combine(folder, "a.jpg"), 120, 80, Color.Red);
				File.WriteAllText(Path.Combine(folder, "b.txt"), "notes");
				File.WriteAllText(Path.Combine(folder, "c.png"), "not a document");
				MyDocsTabForm tab;
				using (GalleryFramework window = Window(out tab))
				{
					DirectoryTreeView tree = Field<DirectoryTreeView>(tab, "_directoryTree");
					Assert.NotNull(tree.ExpandPath(folder, true));
					Pump(1000);
					ThumbView view = Field<ThumbView>(tab, "thumbView1");
					Assert.Equal(new string[] { "a.jpg", "b.txt" }, Shown(view));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// Shows a folder through the tab's tree and waits until its thumbnails are made.
		private static void ShowFolder(MyDocsTabForm tab, string folder)
		{
			Field<DirectoryTreeView>(tab, "_directoryTree").ExpandPath(folder, true);
			Pump(300);
			Assert.True(WaitFor(() => !Field<bool>(Field<ThumbView>(tab, "thumbView1"), "_GenerateThumbnailRepeat"), 20));
		}

		// The My Documents tab in a window, with its thumbnail view and the view's tiles, for folders made
		// beforehand; the folders are deleted after.
		private static void WithMyDocsTab(Action<GalleryFramework, MyDocsTabForm, ThumbView, Panel> test, params string[] folders)
		{
			try
			{
				MyDocsTabForm tab;
				using (GalleryFramework window = Window(out tab))
				{
					ThumbView view = Field<ThumbView>(tab, "thumbView1");
					test(window, tab, view, Field<Panel>(view, "_thumbnailPanel"));
				}
			}
			finally
			{
				foreach (string folder in folders)
					Directory.Delete(folder, true);
			}
		}

		// A new folder of the given number of 60 x 120 pictures: 00.jpg, 01.jpg, …
		private static string FolderOfPictures(int count)
		{
			string folder = NewDocsFolder();
			for (int i = 0; i < count; i++)
				Picture(Path.Combine(folder, i.ToString("00") + ".jpg"), 60, 120, Color.Red);
			return folder;
		}

		// Scrolled down, every tile in view gets its picture, also at a width where 169-pixel columns would count 5 but 4 are laid out.
		[Fact]
		public void TilesScrolledIntoViewGetTheirPictures()
		{
			string folder = FolderOfPictures(40);
			WithMyDocsTab((window, tab, view, panel) =>
			{
				window.Width += 870 - view.Parent.Width;
				ShowFolder(tab, folder);
				panel.AutoScrollPosition = new Point(0, 1300);
				panel.Refresh();
				Assert.True(WaitFor(() => !Field<bool>(view, "_GenerateThumbnailRepeat"), 20));
				Assert.All(panel.Controls.Cast<Control>().Where(t => t.Bounds.IntersectsWith(panel.ClientRectangle)), t => Assert.NotEmpty(t.Controls));
			}, folder);
		}

		// A repaint (here a scroll) while a picture is made in the background leaves each picture on its own tile.
		[Fact]
		public void RepaintDuringAThumbnailJobKeepsEachPictureOnItsTile()
		{
			string folder = NewDocsFolder();
			try
			{
				for (int i = 0; i < 30; i++)
					Picture(Path.Combine(folder, i.ToString("00") + ".jpg"), i == 0 ? 120 : 60, i == 0 ? 60 : 120, Color.Red);
				MyDocsTabForm tab;
				using (GalleryFramework window = Window(out tab, "-activate", "hpqmydoc", "-param", "-scan", Path.Combine(folder, "00.jpg")))
				{
					ThumbView view = Field<ThumbView>(tab, "thumbView1");
					Panel panel = Field<Panel>(view, "_thumbnailPanel");
					Assert.True(WaitFor(() => !Field<bool>(view, "_GenerateThumbnailRepeat"), 20));
					view.RefreshThumbViewPanel(null);
					panel.AutoScrollPosition = new Point(0, 800);
					panel.Refresh();
					Assert.True(WaitFor(() => !Field<bool>(view, "_GenerateThumbnailRepeat"), 20));
					Assert.All(panel.Controls.Cast<Control>().Where(t => t.Controls.Count > 0),
						t => Assert.Equal(60, ((HPPictureBox)t.Controls[0].Controls[0])._pictureBox.LEADImage.Width));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A thumbnail made for a tile that already shows one, or for a tile out of view that shows none, is released.
		[Fact]
		public void ThumbnailsNotPutOnATileAreReleased()
		{
			string folder = FolderOfPictures(40);
			WithMyDocsTab((window, tab, view, panel) =>
			{
				ShowFolder(tab, folder);
				// the last file's tile is out of view and not built
				Assert.Empty(panel.Controls[39].Controls);
				Assert.Equal(0, IXVEVO.CUE.Gallery.Thumbnails.GenerateThumbnail.ThumbnailImage.FrameCount);
				panel.AutoScrollPosition = new Point(0, 10000);
				for (int pass = 0; pass < 2; pass++)
				{
					panel.Refresh();
					Assert.True(WaitFor(() => !Field<bool>(view, "_GenerateThumbnailRepeat"), 20));
				}
				// the second pass found the last tile showing its picture
				Assert.Equal(0, IXVEVO.CUE.Gallery.Thumbnails.GenerateThumbnail.ThumbnailImage.FrameCount);
				Assert.Equal(1, ((HPPictureBox)panel.Controls[39].Controls[0].Controls[0])._pictureBox.LEADImage.FrameCount);
			}, folder);
		}

		// Showing another folder disposes the tiles of the last one and their pictures.
		[Fact]
		public void ShowingAnotherFolderReleasesTheTilesOfTheLast()
		{
			string first = FolderOfPictures(3), second = NewDocsFolder();
			Picture(Path.Combine(second, "a.jpg"), 60, 120, Color.Green);
			WithMyDocsTab((window, tab, view, panel) =>
			{
				ShowFolder(tab, first);
				Control[] tiles = panel.Controls.Cast<Control>().ToArray();
				LEAD.Drawing.Image[] pictures = tiles.Select(t => ((HPPictureBox)t.Controls[0].Controls[0])._pictureBox.LEADImage).ToArray();
				ShowFolder(tab, second);
				Assert.Single(panel.Controls);
				Assert.All(tiles, t => Assert.True(t.IsDisposed));
				Assert.All(pictures, p => Assert.Equal(0, p.FrameCount));
			}, first, second);
		}

		// Shift-click in a folder with fewer files than the one where the last tile was clicked selects the clicked file.
		[Fact]
		public void ShiftClickAfterShowingASmallerFolderSelectsTheClickedFile()
		{
			string first = FolderOfPictures(3), second = NewDocsFolder();
			Picture(Path.Combine(second, "a.jpg"), 60, 120, Color.Green);
			// Shift held as the X11 keyboard of Mono's Windows Forms records it
			object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			byte[] keys = Field<byte[]>(keyboard, "key_state_table");
			WithMyDocsTab((window, tab, view, panel) =>
			{
				MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
				MethodInfo mouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
				ShowFolder(tab, first);
				mouseUp.Invoke(((HPPictureBox)panel.Controls[2].Controls[0].Controls[0])._pictureBox, new object[] { click });
				ShowFolder(tab, second);
				keys[0x10] = 0x80;
				try
				{
					mouseUp.Invoke(((HPPictureBox)panel.Controls[0].Controls[0].Controls[0])._pictureBox, new object[] { click });
				}
				finally
				{
					keys[0x10] = 0;
				}
				Assert.Equal(Path.Combine(second, "a.jpg"), view.SelectedAssetList.Cast<IXVEVO.CUE.Gallery.Asset.AssetBase>().Single().PathName);
			}, first, second);
		}

		// Renaming a thumbnail renames its file; a name without an extension keeps the old one.
		[Fact]
		public void RenamingAThumbnailRenamesItsFile()
		{
			string folder = NewDocsFolder();
			try
			{
				string picture = Picture(Path.Combine(folder, "a.jpg"), 120, 80, Color.Red);
				MyDocsTabForm tab;
				using (GalleryFramework window = Window(out tab, "-activate", "hpqmydoc", "-param", "-scan", picture))
				{
					Pump(1000);
					ThumbView view = Field<ThumbView>(tab, "thumbView1");
					Assert.True(view.RenameFile("letter", view.FindAsset(picture)));
					Assert.False(File.Exists(picture));
					Assert.True(File.Exists(Path.Combine(folder, "letter.jpg")));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// Deleting a thumbnail, once confirmed, takes its file away.
		[Fact]
		public void DeletingAThumbnailRemovesItsFile()
		{
			string folder = NewDocsFolder();
			try
			{
				string picture = Picture(Path.Combine(folder, "a.jpg"), 120, 80, Color.Red);
				Picture(Path.Combine(folder, "b.jpg"), 120, 80, Color.Green);
				MyDocsTabForm tab;
				using (GalleryFramework window = Window(out tab, "-activate", "hpqmydoc", "-param", "-scan", picture))
				{
					Pump(1000);
					ThumbView view = Field<ThumbView>(tab, "thumbView1");
					// the confirmation is the system message box (Mono's MessageBoxForm)
					using (Answer(Step("MessageBoxForm", f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick())))
					{
						view.DeleteMenuItemReturned(picture);
					}
					Assert.False(File.Exists(picture));
					Assert.Equal(new string[] { "b.jpg" }, Shown(view));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// Files dropped on a folder of the tree are moved there (copied with Ctrl held).
		[Fact]
		public void FilesDroppedOnAFolderAreMovedOrCopied()
		{
			string folder = NewDocsFolder();
			try
			{
				Directory.CreateDirectory(Path.Combine(folder, "target"));
				string moved = Picture(Path.Combine(folder, "moved.jpg"), 60, 40, Color.Red);
				string copied = Picture(Path.Combine(folder, "copied.jpg"), 60, 40, Color.Red);
				MyDocsTabForm tab;
				using (GalleryFramework window = Window(out tab))
				{
					DirectoryTreeView tree = Field<DirectoryTreeView>(tab, "_directoryTree");
					TreeNode target = tree.ExpandPath(Path.Combine(folder, "target"), true);
					Pump(300);
					Point at = tree.PointToScreen(new Point(target.Bounds.X + 5, target.Bounds.Y + target.Bounds.Height / 2));
					foreach (string file in new string[] { moved, copied })
					{
						int keys = file == copied ? 8 : 0;
						DataObject data = new DataObject(DataFormats.FileDrop, new string[] { file });
						tree.TreeViewOnDragOver(tree, new DragEventArgs(data, keys, at.X, at.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None));
						tree.TreeViewOnDragDrop(tree, new DragEventArgs(data, keys, at.X, at.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None));
					}
					Assert.False(File.Exists(moved));
					Assert.True(File.Exists(Path.Combine(folder, "target", "moved.jpg")));
					Assert.True(File.Exists(copied));
					Assert.True(File.Exists(Path.Combine(folder, "target", "copied.jpg")));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// Opens a two-page document from the tab (as a double click on its thumbnail does) and runs the test on
		// the tab, its page view and the page view's raster view.
		private static void WithOpenDocument(Action<MyDocsTabForm, OpenDocView, AxLTRASTERVIEWLib.AxLEADRasterView> test)
		{
			string folder = NewDocsFolder();
			try
			{
				string document = TwoPageTiff(Path.Combine(folder, "letter.tif"));
				MyDocsTabForm tab;
				using (GalleryFramework window = Window(out tab, "-activate", "hpqmydoc", "-param", "-scan", document))
				{
					tab.ThumbDblClickEventHandler(document);
					Pump(300);
					OpenDocView page = Field<OpenDocView>(tab, "openDocView1");
					test(tab, page, Field<AxLTRASTERVIEWLib.AxLEADRasterView>(page, "axLEADRasterView1"));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A double-clicked document opens in the page view, which pages through it and zooms.
		[Fact]
		public void OpenedDocumentPagesAndZooms()
		{
			WithOpenDocument((tab, page, raster) =>
			{
				Assert.True(page.Visible);
				Assert.Equal(2, page.PageCount);
				Assert.Equal(1, page.CurrentPage);

				tab.NextPageHandler();
				Assert.Equal(2, page.CurrentPage);
				tab.NextPageHandler();
				Assert.Equal(2, page.CurrentPage);
				tab.PrevPageHandler();
				Assert.Equal(1, page.CurrentPage);

				tab.ZoomOutHandler();
				Assert.Equal(80f, raster.PaintZoomFactor);
			});
		}

		// Rule: zooming in only works at 750 percent or less, zooming out only down to 15.
		[Fact]
		public void ZoomStepsStopAtTheirLimits()
		{
			WithOpenDocument((tab, page, raster) =>
			{
				page.ZoomIn();
				Assert.Equal(120f, raster.PaintZoomFactor);
				page.ZoomOut();
				page.ZoomOut();
				page.ZoomIn();
				Assert.Equal(92f, raster.PaintZoomFactor);
				for (int i = 0; i < 20; i++)
					page.ZoomIn();
				Assert.Equal(807f, raster.PaintZoomFactor);
				for (int i = 0; i < 20; i++)
					page.ZoomOut();
				Assert.Equal(13f, raster.PaintZoomFactor);
			});
		}

		// A rectangle drawn on page one is burned into that page of the saved document only.
		[Fact]
		public void DrawnAnnotationIsSavedIntoItsPage()
		{
			WithOpenDocument((tab, page, raster) =>
			{
				raster.PaintSizeUseDPI = false;
				tab.AnnotationHandler(LTANNLib.AnnToolConstants.ANNTOOL_RECT);
				// the 400 x 500 page at 100 percent, centred where the view is larger
				Point origin = new Point(Math.Max(0, (raster.ClientSize.Width - 400) / 2), Math.Max(0, (raster.ClientSize.Height - 500) / 2));
				foreach (string step in new string[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
				{
					int x = step == "OnMouseDown" ? 20 : 120, y = step == "OnMouseDown" ? 20 : 100;
					typeof(Control).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(raster,
						new object[] { new MouseEventArgs(MouseButtons.Left, 1, origin.X + x, origin.Y + y, 0) });
				}
				Assert.True(page.DocumentModified);
				// after drawing a shape the tool goes back to the pointer
				Assert.Equal(LTANNLib.AnnToolConstants.ANNTOOL_POINTER, page.AnnotateTool);

				string saved = page.SaveToTempFile();
				using (LEAD.Drawing.Image image = LEAD.Drawing.Image.FromFile(saved))
				{
					Assert.Equal(2, image.FrameCount);
					Color edge = image.GetPixel(20, 60);
					Assert.True(edge.R > 200 && edge.G < 80, "page one carries the red rectangle: " + edge);
					image.ActiveFrameIndex = 1;
					Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(20, 60).ToArgb());
				}
				File.Delete(saved);
			});
		}

		// Cancelling the save of a changed document keeps it marked as changed, so leaving it still asks.
		[Fact]
		public void CancelledSaveKeepsTheDocumentChanged()
		{
			WithOpenDocument((tab, page, raster) =>
			{
				page.DocumentModified = true;
				using (Answer(Step("DialogForm", f => f.Close())))
				{
					Assert.Null(page.SaveDoc());
				}
				Assert.True(page.DocumentModified);
			});
		}

		// Rule: converting a document to a one-page format writes one numbered file a page.
		[Fact]
		public void ConvertingToJpegWritesOneFileAPage()
		{
			string folder = NewDocsFolder();
			try
			{
				string document = TwoPageTiff(Path.Combine(folder, "letter.tif"));
				new LTFileSave().ConvertFile(document, Path.Combine(folder, "letter.jpg"), LEAD.Drawing.Imaging.ImageFormat.Jpeg);
				Assert.False(File.Exists(Path.Combine(folder, "letter.jpg")));
				using (Image one = Image.FromFile(Path.Combine(folder, "letter1.jpg")))
				using (Image two = Image.FromFile(Path.Combine(folder, "letter2.jpg")))
				{
					Assert.Equal(new Size(400, 500), one.Size);
					Assert.True(((Bitmap)two).GetPixel(10, 10).B > 200);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// The pages on which `pdfimages -list` finds an image.
		private static string[] PagesWithImages(string pdf)
		{
			string[] lines = Run("pdfimages", "-list \"" + pdf + "\"").Split('\n');
			return lines.Skip(2).Where(line => line.Trim().Length > 0).Select(line => line.Trim().Split(' ')[0]).Distinct().ToArray();
		}

		// The fax path prints each page of the documents on the chosen (fax) printer.
		[Fact]
		public void FaxPrintsTheDocumentOnThePrinter()
		{
			string folder = NewDocsFolder();
			string printer = new System.Drawing.Printing.PrinterSettings().PrinterName;
			string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
			try
			{
				string[] before = Directory.Exists(output) ? Directory.GetFiles(output) : new string[0];
				StringCollection files = new StringCollection();
				files.Add(TwoPageTiff(Path.Combine(folder, "fax.tif")));
				PrintHelper fax = new PrintHelper(files);
				fax.PrinterName = printer;
				fax.Print();
				string printed = null;
				for (int i = 0; i < 100 && printed == null; i++)
				{
					Pump(200);
					printed = Directory.Exists(output) ? Directory.GetFiles(output).Except(before).FirstOrDefault() : null;
				}
				Assert.NotNull(printed);
				Pump(1000);
				Assert.Equal(new[] { "1", "2" }, PagesWithImages(printed));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A print helper made for a bitmap prints that bitmap.
		[Fact]
		public void PrintHelperPrintsTheBitmapItIsGiven()
		{
			string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
			string[] before = Directory.Exists(output) ? Directory.GetFiles(output) : new string[0];
			using (Bitmap page = new Bitmap(400, 500))
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.Blue);
				new PrintHelper(new LEAD.Drawing.Bitmap(LEAD.Drawing.Image.FromImage(page))).Print();
			}
			string printed = null;
			for (int i = 0; i < 100 && printed == null; i++)
			{
				Pump(200);
				printed = Directory.Exists(output) ? Directory.GetFiles(output).Except(before).FirstOrDefault() : null;
			}
			Assert.NotNull(printed);
			Pump(1000);
			Assert.Equal(new[] { "1" }, PagesWithImages(printed));
		}

		private static string UserData(string name)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Gallery", name);
		}

		// "send to a program" lets the user pick among the destinations and hands the files to it.
		[Fact]
		public void SendToProgramsHandsTheFilesToTheChosenDestination()
		{
			string folder = NewDocsFolder();
			try
			{
				string name = "send-" + Guid.NewGuid().ToString("N") + ".jpg";
				StringCollection files = new StringCollection();
				files.Add(Picture(Path.Combine(folder, name), 300, 300, Color.Red));
				using (Answer(Step("SendToUI", f =>
				{
					ListBox list = (ListBox)f.Controls.Find("_DestinationListBox", true)[0];
					list.SelectedIndex = list.Items.IndexOf("Save to a folder");
					f.DialogResult = DialogResult.OK;
				})))
				{
					new SendTo().SendToPrograms(files);
				}
				string sent = Path.Combine(UserData("Saved"), name);
				Assert.True(File.Exists(sent));
				File.Delete(sent);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// Text recognition goes straight to the one text-recognition destination.
		[Fact]
		public void OcrSendsTheImagesToTextRecognition()
		{
			string folder = NewDocsFolder();
			try
			{
				string name = "ocr-" + Guid.NewGuid().ToString("N") + ".jpg";
				StringCollection files = new StringCollection();
				files.Add(Picture(Path.Combine(folder, name), 300, 300, Color.White));
				new SendTo().Ocr(files);
				string sent = Path.Combine(UserData("TextRecognition"), name);
				Assert.True(File.Exists(sent));
				File.Delete(sent);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A page the scanner left in its ~DEST folder is copied into My Documents\Scans\<month> under the next
		// free scnNNNN number, and that folder is shown.
		[Fact]
		public void ScannedPageIsFiledUnderTheNextScanNumber()
		{
			string scans = Path.Combine(Path.GetTempPath(), "~DEST");
			Directory.CreateDirectory(scans);
			string scanned = Picture(Path.Combine(scans, "scan-" + Guid.NewGuid().ToString("N") + ".tif"), 200, 100, Color.Gray);
			MyDocsTabForm tab;
			string filed = null;
			try
			{
				using (GalleryFramework window = Window(out tab, "-activate", "hpqmydoc", "-param", "-scan", scanned))
				{
					string month = Field<string>(tab, "_FullScanFolder");
					int last = Directory.GetFiles(month, "scn????.tif").Select(f => int.Parse(Path.GetFileNameWithoutExtension(f).Substring(3))).Max();
					filed = Path.Combine(month, "scn" + last.ToString("0000") + ".tif");
					using (Image image = Image.FromFile(filed))
					{
						Assert.Equal(new Size(200, 100), image.Size);
					}
					Assert.Contains(Path.GetFileName(filed), Shown(Field<ThumbView>(tab, "thumbView1")));
				}
			}
			finally
			{
				File.Delete(scanned);
				if (filed != null)
					File.Delete(filed);
			}
		}

		// The properties of a document give its name, size in bytes and dimensions.
		[Fact]
		public void DocumentPropertiesShowNameSizeAndDimensions()
		{
			string folder = NewDocsFolder();
			try
			{
				string picture = Picture(Path.Combine(folder, "photo.jpg"), 320, 240, Color.Green);
				using (DocProperties properties = new DocProperties())
				{
					properties.FillInFields(picture);
					Assert.Equal("photo.jpg", Field<Label>(properties, "_NameValue").Text);
					Assert.Equal(new FileInfo(picture).Length.ToString(), Field<Label>(properties, "_SizeValue").Text);
					Assert.Equal("320", Field<Label>(properties, "_WidthValue").Text);
					Assert.Equal("240", Field<Label>(properties, "_HeightValue").Text);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// "/scan @list" names an XML list of files; the tab opens on the folder of those files.
		[Fact]
		public void ScanParameterWithAListOpensTheFolderOfItsFiles()
		{
			string folder = NewDocsFolder();
			string list = Path.Combine(folder, "list.xml");
			try
			{
				string picture = Picture(Path.Combine(folder, "page.jpg"), 120, 80, Color.Red);
				File.WriteAllText(list, "<files><file>" + picture + "</file></files>");
				MyDocsTabForm tab;
				using (GalleryFramework window = Window(out tab, "/activate", "hpqmydoc", "/param", "/scan", "@" + list))
				{
					Assert.Same(tab, window.ActiveTab);
					Assert.Equal(folder, Field<string>(tab, "_FullScanFolder"));
					Assert.Equal(new string[] { "page.jpg" }, Shown(Field<ThumbView>(tab, "thumbView1")));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// The words of the menu's items that, drawn as the shown menu draws them, stay inside the width it measures
		// for them (the width Mono's menu gives an owner-drawn item). The menu is read once shown (in the loop it runs
		// while shown), then closed.
		private static List<string> WholeWords(Control window, OVContextMenu menu, Action show)
		{
			List<string> whole = new List<string>();
			window.BeginInvoke((MethodInvoker)delegate
			{
				try
				{
					foreach (MenuItem item in menu.MenuItems)
					{
						using (Bitmap page = new Bitmap(400, 40))
						using (Graphics g = Graphics.FromImage(page))
						{
							g.Clear(Color.White);
							MeasureItemEventArgs measured = new MeasureItemEventArgs(g, item.Index);
							typeof(MenuItem).GetMethod("OnMeasureItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { measured });
							typeof(MenuItem).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] {
								new DrawItemEventArgs(g, SystemInformation.MenuFont, new Rectangle(0, 0, measured.ItemWidth, measured.ItemHeight), item.Index, DrawItemState.None) });
							int right = -1;
							for (int x = 0; x < page.Width; x++)
								for (int y = 0; y < page.Height; y++)
									if (page.GetPixel(x, y).R < 200)
										right = x;
							if (right >= 0 && right < measured.ItemWidth)
								whole.Add(item.Text);
						}
					}
				}
				finally
				{
					typeof(ContextMenu).GetMethod("Hide", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
				}
			});
			show();
			return whole;
		}

		// W: the e-mail menu and a thumbnail's menu give every item's words room: none is cut at its right end.
		[Fact]
		public void MenusHoldTheWholeWordsOfTheirItems()
		{
			MyDocsTabForm tab;
			using (GalleryFramework window = Window(out tab))
			{
				Control email = Field<Control>(tab, "_MenuEmailButton");
				Assert.Equal(new string[] { "E-mail Original", "E-mail as PDF" }, WholeWords(window, Field<OVContextMenu>(tab, "_EmailContextMenu"),
					() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(email, new object[] { EventArgs.Empty })));
				OVContextMenu thumbnail = Field<OVContextMenu>(tab, "_TextContextMenu");
				Assert.Equal(new string[] { "View Page", "Delete", "Rename", "Show Labels", "Properties" },
					WholeWords(window, thumbnail, () => thumbnail.Show(Field<ThumbView>(tab, "thumbView1"), new Point(10, 10))));
			}
		}

		// With no OCR dictionaries installed the language list stays empty and the choice is stored as none (-1).
		[Fact]
		public void PreferencesStoreNoOcrLanguageWithoutDictionaries()
		{
			using (PreferencesForm preferences = new PreferencesForm())
			{
				Assert.Single(preferences.GetPreferences());
				preferences.GetPageData(0);
				preferences.UpdateData();
				Assert.Equal(-1, MyDocsPrefsDataFactory.MyDocsPrefsData.OCRLanguage);
			}
		}

		// The image vault's first start (no VaultPrefs.dat in the local data folder) moves its older copy out of the
		// isolated store that also holds My Documents' preferences: these stay there, and are written again.
		[Fact]
		public void TheVaultsFirstStartKeepsTheMyDocumentsPreferences()
		{
			MyDocsPrefsData preferences = MyDocsPrefsDataFactory.MyDocsPrefsData;
			bool warn = preferences.WarnWhenSave;
			string vaultFile = Path.Combine(new ContextManager().GetPath(MacroStrings.UserLocalAppDataDir), "VaultPrefs.dat");
			byte[] vaultPreferences = File.Exists(vaultFile) ? File.ReadAllBytes(vaultFile) : null;
			try
			{
				preferences.WarnWhenSave = !warn;
				preferences.WriteToFile();
				File.Delete(vaultFile);
				new IXVEVO.CUE.Gallery.ImageVault.VaultPrefsData().ReadFromFileorCreate();

				Assert.Equal(!warn, new MyDocsPrefsData().WarnWhenSave);
				preferences.WarnWhenSave = warn;
				preferences.WriteToFile();
				Assert.Equal(warn, new MyDocsPrefsData().WarnWhenSave);
			}
			finally
			{
				if (vaultPreferences != null)
					File.WriteAllBytes(vaultFile, vaultPreferences);
			}
		}

		// Saving a changed document as a PDF fails (a locked feature of the imaging toolkit): the error is shown and
		// the document stays marked as changed, so leaving it still asks.
		[Fact]
		public void FailedSaveKeepsTheDocumentChanged()
		{
			WithOpenDocument((tab, page, raster) =>
			{
				page.DocumentModified = true;
				string folder = Path.GetDirectoryName(Field<string>(page, "curDoc"));
				using (Answer(Step("DialogForm", f =>
					{
						ComboBox[] boxes = f.Controls.OfType<ComboBox>().ToArray();
						ComboBox types = boxes.First(b => b.Items.Count > 0);
						types.SelectedIndex = types.Items.IndexOf("PDF color");
						boxes.First(b => b != types).Text = Path.Combine(folder, "letter.pdf");
						f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
					}),
					Step("MessageBoxForm", f => f.Close())))
				{
					Assert.Null(page.SaveDoc());
				}
				Assert.True(page.DocumentModified);
			});
		}

		// The My Documents tab's folder tree over a new folder that holds the given folders.
		private static void WithTree(Action<DirectoryTreeView, string> test, params string[] folders)
		{
			string folder = NewDocsFolder();
			foreach (string name in folders)
				Directory.CreateDirectory(Path.Combine(folder, name));
			WithMyDocsTab((window, tab, view, panel) => test(Field<DirectoryTreeView>(tab, "_directoryTree"), folder), folder);
		}

		// Renames a folder through the tree's label edit, as a user types its new name.
		private static void Rename(DirectoryTreeView tree, TreeNode node, string name)
		{
			node.BeginEdit();
			tree.Controls.OfType<TextBox>().Single().Text = name;
			node.EndEdit(false);
		}

		// A folder renamed through the tree's label edit keeps its place, under its new name.
		[Fact]
		public void AFolderRenamedInTheTreeStaysInItsFolder()
		{
			WithTree((tree, folder) =>
			{
				Rename(tree, tree.ExpandPath(Path.Combine(folder, "old"), true), "new");
				Assert.Equal(new string[] { "new" }, Directory.GetDirectories(folder).Select(Path.GetFileName).ToArray());
			}, "old");
		}

		// A checked (managed) folder renamed through the tree's label edit stays managed under its new name.
		[Fact]
		public void AManagedFolderRenamedInTheTreeStaysManaged()
		{
			WithTree((tree, folder) =>
			{
				tree.CheckBoxes = true;
				TreeNode node = tree.ExpandPath(Path.Combine(folder, "old"), true);
				node.Checked = true;
				Rename(tree, node, "new");
				Assert.Equal(new object[] { Path.Combine(folder, "new").ToUpperInvariant() }, tree.GetManangedFolderTrees().ToArray());
			}, "old");
		}

		// In the checkbox tree, a checked folder whose name begins with a checked sibling's name is managed on
		// its own, and stays managed when that sibling is unchecked.
		[Fact]
		public void UncheckingAFolderKeepsASiblingWithALongerNameManaged()
		{
			WithTree((tree, folder) =>
			{
				tree.CheckBoxes = true;
				TreeNode ab = tree.ExpandPath(Path.Combine(folder, "AB"), true);
				TreeNode a = ab.Parent.Nodes.Cast<TreeNode>().Single(n => n.Text == "A");
				a.Checked = true;
				ab.Checked = true;
				Assert.Equal(2, tree.GetManangedFolderTrees().Count);
				a.Checked = false;
				Assert.Equal(new object[] { Path.Combine(folder, "AB").ToUpperInvariant() }, tree.GetManangedFolderTrees().ToArray());
			}, "A", "AB");
		}

		// Renaming a folder in the tree leaves the managed entry of a sibling whose name begins with the same text.
		[Fact]
		public void RenamingAFolderKeepsASiblingWithALongerNameManaged()
		{
			WithTree((tree, folder) =>
			{
				tree.CheckBoxes = true;
				TreeNode ab = tree.ExpandPath(Path.Combine(folder, "AB"), true);
				ab.Checked = true;
				Rename(tree, ab.Parent.Nodes.Cast<TreeNode>().Single(n => n.Text == "A"), "C");
				Assert.Equal(new object[] { Path.Combine(folder, "AB").ToUpperInvariant() }, tree.GetManangedFolderTrees().ToArray());
			}, "A", "AB");
		}
	}
}
