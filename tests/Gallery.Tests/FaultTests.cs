using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	/// <summary>Faults seen using the main window, its tabs and the print settings under Mono.</summary>
	public class FaultTests
	{
		const string MyDocuments = "hpqmydoc";

		static Tab SubTab(Control window, string name)
		{
			return (Tab)window.Controls.Find(name, true)[0];
		}

		// The Print tab shows the item tray with the photos named at start; My Documents hides it.
		[Fact]
		public void ThePrintTabShowsTheTrayAndMyDocumentsHidesIt()
		{
			string folder = NewTempFolder();
			string photo = Photos(folder, 1, Color.SkyBlue)[0];
			using (GalleryFramework window = new GalleryFramework(new string[] { photo, "/activate", WellKnownTabNames.Print }))
			using (new MessageAnswerer(window))
			{
				window.Show();
				WaitForPrintApps(window);
				Assert.Equal(1, window.Tray.AllItems().Count);
				Assert.True(window.Tray.Visible);

				Assert.True(window.SwitchToTab(new string[] { "/activate", MyDocuments }, null));
				Assert.False(window.Tray.Visible);

				Assert.True(window.SwitchToTab(new string[] { "/activate", WellKnownTabNames.Print }, null));
				Assert.True(window.Tray.Visible);
			}
			Directory.Delete(folder, true);
		}

		// After a modal dialog (the About box) the tabs switch again, and each strip shows its tab selected.
		[Fact]
		public void TabsSwitchAfterADialogCloses()
		{
			using (GalleryFramework window = new GalleryFramework(new string[] { "/activate", WellKnownTabNames.Print }))
			using (new MessageAnswerer(window))
			{
				window.Show();
				WaitForPrintApps(window);
				window.LaunchAboutBox();

				Assert.Equal(TabStateEnum.Selected, SubTab(window, "_ImagesSubTab").TabState);
				Assert.True(window.SwitchToTab(new string[] { "/activate", MyDocuments }, null));
				Assert.IsType<IXVEVO.CUE.Gallery.MyDocsTab.MyDocsTabForm>(window.ActiveTab);
			}
		}

		// The print apps start on the printer's own default paper, not the first paper of its list.
		[Fact]
		public void PrintSettingsStartOnThePrintersDefaultPaper()
		{
			string paper = new PrinterSettings().DefaultPageSettings.PaperSize.PaperName;
			PrintSettingData settings = new PrintSettingData(false);
			Assert.Equal(paper, settings.SelectedPaperSize.PaperName);
		}
	}
}
