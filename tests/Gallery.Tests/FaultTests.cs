using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Gallery.Tests
{
	/// <summary>Faults seen using the main window, its tabs and the print settings under Mono.</summary>
	public class FaultTests
	{
		const string MyDocuments = "hpqmydoc";

		static string Photo()
		{
			string photo = Path.Combine(Path.GetTempPath(), "fault-" + Guid.NewGuid().ToString("N") + ".jpg");
			using (Bitmap bitmap = new Bitmap(600, 400))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.SkyBlue);
				bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			return photo;
		}

		/// <summary>Runs the message loop until the condition holds or the seconds are over.</summary>
		static bool WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return true;
		}

		/// <summary>Closes the modal dialogs the program shows while the test runs.</summary>
		static Timer CloseDialogs(Form keep)
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
					if (form != keep && form.Modal)
						form.Close();
			};
			timer.Start();
			return timer;
		}

		/// <summary>Waits for the print apps the print tab loads in the background, so no loading is left running.</summary>
		static void WaitForPrintApps(Control window)
		{
			Control images = window.Controls.Find("_ImagesSubTabPanel", true)[0];
			Assert.True(WaitFor(() => images.Controls.Count > 1, 30));
		}

		static Tab SubTab(Control window, string name)
		{
			return (Tab)window.Controls.Find(name, true)[0];
		}

		// J1/J4: the Print tab shows the item tray with the photos named at start; My Documents hides it.
		[Fact]
		public void ThePrintTabShowsTheTrayAndMyDocumentsHidesIt()
		{
			string photo = Photo();
			using (GalleryFramework window = new GalleryFramework(new string[] { photo, "/activate", WellKnownTabNames.Print }))
			using (CloseDialogs(window))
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
			File.Delete(photo);
		}

		// J2: after a modal dialog (the About box) the tabs switch again, and each strip shows its tab selected.
		[Fact]
		public void TabsSwitchAfterADialogCloses()
		{
			using (GalleryFramework window = new GalleryFramework(new string[] { "/activate", WellKnownTabNames.Print }))
			using (CloseDialogs(window))
			{
				window.Show();
				WaitForPrintApps(window);
				window.LaunchAboutBox();

				Assert.Equal(TabStateEnum.Selected, SubTab(window, "_ImagesSubTab").TabState);
				Assert.True(window.SwitchToTab(new string[] { "/activate", MyDocuments }, null));
				Assert.IsType<IXVEVO.CUE.Gallery.MyDocsTab.MyDocsTabForm>(window.ActiveTab);
			}
		}

		// J7/J13: the print apps start on the printer's own default paper, not the first paper of its list.
		[Fact]
		public void PrintSettingsStartOnThePrintersDefaultPaper()
		{
			string paper = new PrinterSettings().DefaultPageSettings.PaperSize.PaperName;
			PrintSettingData settings = new PrintSettingData(false);
			Assert.Equal(paper, settings.SelectedPaperSize.PaperName);
		}
	}
}
