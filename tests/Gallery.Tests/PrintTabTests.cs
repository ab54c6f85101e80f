using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.ActivePreview;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.Apps.ModalPrint;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Printing.Apps.QuickPrint;
using IXVEVO.CUE.Utilities.WorldPhoto;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Xunit;
using static Gallery.Tests.TestHelpers;
using PhotoSize = IXVEVO.CUE.Printing.Apps.ModalPrint.PhotoSize;
using PaperSize = IXVEVO.CUE.Printing.Apps.ModalPrint.PaperSize;
using Timer = System.Windows.Forms.Timer;

namespace Gallery.Tests
{
	public class PrintTabTests
	{
		/// <summary>The 5 x 7 in (13 x 18 cm) photo size of the list, larger than the 4 x 6 in (10 x 15 cm) one it starts with.</summary>
		static PhotoSizeWrapper FiveBySeven(ComboBox sizes)
		{
			return sizes.Items.OfType<PhotoSizeWrapper>().First(size =>
				size.WorldSize.PhotoEnumVal == PhotoSizeEnum.in5x7 || size.WorldSize.PhotoEnumVal == PhotoSizeEnum.cm13x18);
		}

		/// <summary>Whether every photo on the preview's pages has the photo size (either way round, within 5 %).</summary>
		static bool PhotosHaveTheSize(ActivePreviewControl preview, int count, SizeF size)
		{
			float longSide = Math.Max(size.Width, size.Height);
			LinkedImageGraphic[] photos = preview.DesignSurfaces.Cast<DesignSurface>()
				.SelectMany(page => page.DrawingObjects.Cast<object>()).OfType<LinkedImageGraphic>().ToArray();
			return photos.Length == count && photos.All(photo =>
				Math.Abs(Math.Max(photo.SizeInHundredthsInch.Width, photo.SizeInHundredthsInch.Height) - longSide) <= longSide * 0.05f);
		}

		// Started with photos, the main window opens the Print tab; its print apps are buttons under the Images and
		// Videos sub tabs, the default app for photos (Quick Print) is pressed and fills the work area, and choosing the
		// print program app switches to it, which hands the photos to the program and switches back.
		[Fact]
		public void PrintTabShowsTheAppsOpensTheDefaultAppAndSwitches()
		{
			string folder = NewTempFolder();
			string[] photos = Photos(folder, 2, Color.SkyBlue, Color.Orange);
			using (GalleryFramework window = new GalleryFramework(new string[] { photos[0], photos[1], "/activate", WellKnownTabNames.Print }))
			using (new MessageAnswerer(window))
			{
				window.Show();
				Assert.IsType<PrintTab>(window.ActiveTab);

				Control images = Find<Control>(window, "_ImagesSubTabPanel");
				Control videos = Find<Control>(window, "_VideosSubTabPanel");
				ControlAreaRadioButton quickPrint = (ControlAreaRadioButton)images.Controls[QuickPrintID];
				Assert.True(images.Visible);
				Assert.False(videos.Visible);
				Assert.True(quickPrint.Pressed);
				Assert.Null(videos.Controls[QuickPrintID]);
				Assert.NotNull(Find<IXVEVO.CUE.Printing.Apps.QuickPrint.FullPanelUserControl>(window, "FullPanelUserControl"));

				// The print program app is loaded in the background.
				WaitForPrintApps(window);
				ControlAreaRadioButton program = (ControlAreaRadioButton)images.Controls[ProgramID];
				program.PerformClick();

				Assert.True(WaitFor(() => quickPrint.Pressed && !program.Pressed, 20));
				Assert.NotNull(Find<IXVEVO.CUE.Printing.Apps.QuickPrint.FullPanelUserControl>(window, "FullPanelUserControl"));
			}
			Directory.Delete(folder, true);
		}

		// The print framework refuses to close while one of its apps objects, and says so.
		[Fact]
		public void PrintFrameworkRefusesToCloseWhileAnAppObjects()
		{
			string folder = NewTempFolder();
			using (Form form = new Form())
			{
				TestFrame frame = new TestFrame(form);
				frame.Tray.AddItem(AssetBase.CreateAsset(Photos(folder, 1, Color.SkyBlue)[0]), true);
				form.Show();

				PrintFrameworkManager manager = new PrintFrameworkManager();
				manager.SetPrintFxTray(frame.Tray);
				Assert.True(manager.Initialize(frame, Category.ImageApp));
				frame.ControlArea.Controls.Add(manager.ControlAreaPanel);
				WaitForPrintApps(form);
				PrintComponentWorkArea workArea = ((PrintComponentBase)manager.CurrentPlugin).WorkAreaObj;

				string title = ResourcesFactory.Resources.StringResourceManager.GetString(IXVEVO.CUE.Gallery.PrintTab.Resources.HPPrint);
				using (MessageAnswerer answerer = new MessageAnswerer(form))
				{
					workArea.DeactivationFlagWrite(false);
					Assert.False(manager.OkToDeactivate());
					Assert.False(manager.OkToCloseFramework());
					Assert.Equal(2, answerer.Titles.Count(text => text == title));

					workArea.DeactivationFlagWrite(true);
					Assert.True(manager.OkToDeactivate());
					Assert.True(manager.OkToCloseFramework());
					Assert.Equal(2, answerer.Titles.Count(text => text == title));
				}
				manager.CloseFramework();
			}
			Directory.Delete(folder, true);
		}

		// Quick Print lays the tray's photos out at the photo size chosen, and Print sends the pages, as many times as
		// the copies chosen, to the default printer: the PDF printer stand-in writes a PDF file.
		[Fact]
		public void QuickPrintPrintsTheTrayPhotosToThePdfPrinter()
		{
			string folder = NewTempFolder();
			string[] photos = Photos(folder, 2, Color.SkyBlue, Color.Orange);
			using (GalleryFramework window = new GalleryFramework(new string[] { photos[0], photos[1], "/activate", WellKnownTabNames.Print }))
			using (new MessageAnswerer(window))
			{
				window.Show();
				WaitForPrintApps(window);
				ActivePreviewControl preview = Find<ActivePreviewControl>(window, "_ActivePreviewControl");
				ComboBox sizes = Find<ComboBox>(window, "_ComboBoxPhotoSize");

				// The photos are laid out at the photo size picked.
				Assert.True(WaitFor(() => preview.DesignSurfaces.Count > 0, 60));
				PhotoSizeWrapper picked = FiveBySeven(sizes);
				sizes.SelectedItem = picked;
				Assert.True(WaitFor(() => PhotosHaveTheSize(preview, 2, QPUtils.ConvertToHundrethsInch(picked.WorldSize)), 20));
				Find<NumericUpDown>(window, "_NumericUpDownCopies").Value = 2;

				DateTime start = DateTime.Now.AddSeconds(-1);
				Find<Button>(window, "_PrintButton").PerformClick();
				Assert.True(WaitFor(() => PdfsSince(start).Length > 0, 120));
			}
			Directory.Delete(folder, true);
		}

		// Quick Print places each photo of a page on the paper, clear of the others: two 4 x 6 in photos on letter
		// paper stand one above the other.
		[Fact]
		public void QuickPrintLaysEveryPhotoWithinThePaper()
		{
			string folder = NewTempFolder();
			string[] photos = Photos(folder, 2, Color.SkyBlue, Color.Orange);
			QuickPrintData data = new QuickPrintData();
			for (int i = 0; i < photos.Length; i++)
			{
				WorldSize size = new WorldSize { PhotoEnumVal = PhotoSizeEnum.in4x6, UnitEnumVal = UnitEnum.Inches, Width = 4, Height = 6 };
				data.AddAsset(new QuickPrintAsset { OriginalImageURL = photos[i], PhotoSize = size, UniqueIDNumber = i });
			}
			ActivePreviewControl preview = new ActivePreviewControl();
			new LayoutManager().CreateLayout(data, new SizeF(850, 1100), new RectangleF(25, 25, 800, 1050), preview);

			DesignSurface page = Assert.Single(preview.DesignSurfaces.Cast<DesignSurface>());
			RectangleF paper = new RectangleF(PointF.Empty, page.PageSizeInHundredthsInch);
			RectangleF[] placed = page.DrawingObjects.Cast<object>().OfType<LinkedImageGraphic>()
				.Select(photo => new RectangleF(photo.LocationInHundredsInch, photo.SizeInHundredthsInch)).ToArray();
			Assert.Equal(2, placed.Length);
			Assert.All(placed, photo => Assert.True(paper.Contains(photo), photo + " lies outside " + paper));
			Assert.False(placed[0].IntersectsWith(placed[1]));
			preview.Dispose();
			Directory.Delete(folder, true);
		}

		// The modal quick-print dialog a program shows for its own photos prints them and reports that it printed.
		[Fact]
		public void ModalQuickPrintDialogPrintsAndReportsIt()
		{
			string folder = NewTempFolder();
			string photo = Photos(folder, 1, Color.SkyBlue)[0];
			ModalDialogPrint dialog = new ModalDialogPrint();
			dialog.InitialCropSetting = Crop.CropToFit;
			dialog.InitialPhotoSize = PhotoSize.DefaultSmallPhotoSize;
			dialog.InitialPaperSize = PaperSize.DefaultLargePaperSize;
			dialog.SetModalPrintAsset(photo);

			// The dialog is modal: once its preview shows the page, Print is pressed.
			DateTime start = DateTime.Now.AddSeconds(-1);
			using (Timer timer = new Timer())
			{
				timer.Interval = 200;
				timer.Tick += delegate
				{
					Form form = Application.OpenForms.OfType<PrintAppDialog>().FirstOrDefault();
					ActivePreviewControl preview = form == null ? null : Find<ActivePreviewControl>(form, "_ActivePreviewControl");
					if (preview != null && preview.DesignSurfaces.Count == 1)
					{
						timer.Stop();
						Find<Button>(form, "_PrintButton").PerformClick();
					}
					else if (form != null && DateTime.Now > start.AddSeconds(60))
					{
						// The page never came: closing the dialog ends the test instead of hanging it.
						form.Close();
					}
				};
				timer.Start();
				Assert.True(dialog.ShowUI());
			}
			Assert.True(WaitFor(() => PdfsSince(start).Length > 0, 120));
			Directory.Delete(folder, true);
		}

		[Fact]
		public void ModalQuickPrintDialogRefusesAMissingPhoto()
		{
			string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
			Assert.Throws<FileNotFoundException>(() => new ModalDialogPrint().SetModalPrintAsset(missing));
		}

		/// <summary>The frame of the print framework as a host program gives it: a control area, a work area and a tray.</summary>
		class TestFrame : IPrintFrameworkFrame2
		{
			readonly Panel _ControlArea = new Panel();
			readonly Panel _WorkArea = new Panel();
			public readonly ItemTray Tray = new ItemTray();

			public TestFrame(Form form)
			{
				form.Size = new Size(1000, 700);
				_ControlArea.Dock = DockStyle.Left;
				_WorkArea.Dock = DockStyle.Fill;
				Tray.Dock = DockStyle.Bottom;
				form.Controls.Add(_WorkArea);
				form.Controls.Add(_ControlArea);
				form.Controls.Add(Tray);
			}

			public AssetList AssetList { get { return Tray.AllItems(); } set { } }
			public Control ControlArea { get { return _ControlArea; } }
			public Panel TrayArea { get { return null; } }
			public Control WorkArea { get { return _WorkArea; } }
			public IntPtr ParentWindowHandle { get { return IntPtr.Zero; } }
			public void SetTitleBarText(string title) { }
			public bool IsTabAvailable(string wellKnownTabName) { return false; }
			public bool SwitchToTab(string[] commandLineArgs, string[] returnCommandLineArgs) { return false; }
		}
	}
}
