using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.ActivePreview;
using Xunit;
using static Gallery.Tests.TestHelpers;
using FullPanelUserControl = IXVEVO.CUE.Printing.Apps.VideoActionPrint.FullPanelUserControl;

namespace Gallery.Tests
{
	public class VideoActionPrintTests
	{
		/// <summary>The frame pictures on the pages of the panel's preview.</summary>
		static string[] Frames(FullPanelUserControl panel)
		{
			return panel.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Cast<DesignSurface>()
				.SelectMany(page => page.DrawingObjects.Cast<object>()).OfType<LinkedImageGraphic>()
				.Select(frame => frame.ImagePath).ToArray();
		}

		static string Caption(FullPanelUserControl panel, string tag)
		{
			return panel.ActivePreviewUserCtrl.PreviewCntrl.DesignSurfaces.Cast<DesignSurface>()
				.SelectMany(page => page.DrawingObjects.Cast<object>()).OfType<LabelTextGraphic>()
				.Where(label => (string)label.Tag == tag).Select(label => label.Text).FirstOrDefault();
		}

		static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		// With a photo and a video in the tray, the Videos sub tab opens Video Action Print, which extracts frames
		// of the video and lays them out on a page; with frame numbers, times and a title asked for, Print sends the
		// page to the PDF printer: one landscape page carrying the four frames and their captions. Closing the
		// program empties the folder of the extracted frames.
		[Fact]
		public void VideoActionPrintPrintsTheFramesOfTheTrayVideo()
		{
			string folder = NewTempFolder();
			string video = WriteAvi(folder, "party.avi");
			string photo = Path.Combine(folder, "photo.jpg");
			using (Bitmap bitmap = new Bitmap(300, 200))
			{
				bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			string frameFolder;
			using (GalleryFramework window = new GalleryFramework(new string[] { photo, video, "/activate", WellKnownTabNames.Print }))
			using (new MessageAnswerer(window))
			{
				window.Show();
				Click(Find<Control>(window, "_VideosSubTab"));
				FullPanelUserControl panel = null;
				Assert.True(WaitFor(() => (panel = Find<FullPanelUserControl>(window, "FullPanelUserControl")) != null && Frames(panel).Length == 4, 60));
				frameFolder = panel.ImageFolder;
				Assert.All(Frames(panel), frame => Assert.True(File.Exists(frame) && frame.StartsWith(frameFolder)));

				((CheckBox)Find<Control>(panel, "checkBoxFrameNumber")).Checked = true;
				((CheckBox)Find<Control>(panel, "checkBoxFrameTime")).Checked = true;
				((CheckBox)Find<Control>(panel, "checkBoxAddPageTitle")).Checked = true;
				Find<Control>(panel, "textBoxPageTitle").Text = "Party clip";
				Assert.True(WaitFor(() => Caption(panel, "textTitle") == "Party clip" && Caption(panel, "textFrameNum1") == "Frame 1", 20));

				DateTime start = DateTime.Now.AddSeconds(-1);
				Find<Button>(panel, "_PrintButton").PerformClick();
				string pdf = null;
				Assert.True(WaitFor(() => (pdf = PdfsSince(start).FirstOrDefault(file => Run("pdftotext", "\"" + file + "\" -").Contains("Party clip"))) != null, 120));

				string info = Run("pdfinfo", "\"" + pdf + "\"");
				Assert.Contains("Pages:           1", info);
				string[] size = info.Split('\n').First(line => line.StartsWith("Page size:")).Split(' ').Where(word => word.Length > 0).ToArray();
				Assert.True(double.Parse(size[2]) > double.Parse(size[4]));
				string text = Run("pdftotext", "\"" + pdf + "\" -");
				Assert.Contains("Frame 1", text);
				Assert.Contains("seconds 0.00", text);
				Assert.Equal(4, Run("pdfimages", "-list \"" + pdf + "\"").Split('\n').Count(line => line.Trim().StartsWith("1 ") && line.Contains(" image ")));
				window.Close();
			}
			Assert.False(Directory.Exists(frameFolder));
			Directory.Delete(folder, true);
		}

		// Video Action Print on the Print tab, with the first of two new videos in the tray and its page of four
		// frames shown; the test gets the window, the panel, its frames-a-page box and the two videos.
		static void WithTwoVideos(Action<GalleryFramework, FullPanelUserControl, ComboBox, string, string> test)
		{
			string folder = NewTempFolder();
			string first = WriteAvi(folder, "first.avi");
			string second = WriteAvi(folder, "second.avi");
			using (GalleryFramework window = new GalleryFramework(new string[] { first, "/activate", WellKnownTabNames.Print }))
			using (new MessageAnswerer(window))
			{
				window.Show();
				FullPanelUserControl panel = null;
				Assert.True(WaitFor(() => (panel = Find<FullPanelUserControl>(window, "FullPanelUserControl")) != null && Frames(panel).Length == 4, 60));
				ComboBox grids = (ComboBox)Find<Control>(panel, "comboBoxNumberOfFrames");
				test(window, panel, grids, first, second);
			}
			Directory.Delete(folder, true);
		}

		// The frame cache keeps the frames extracted, so a grid of more frames extracts only the frames it lacks;
		// the page cache keeps the page of each grid, so going back to a grid lays out its frames again without
		// extracting; and once the tray's video is replaced, the pages of every grid show the new video.
		[Fact]
		public void FrameAndPageCachesServeTheGridsOfTheTrayVideos()
		{
			WithTwoVideos((window, panel, grids, first, second) =>
			{
				string[] fourFrames = Frames(panel);
				DateTime[] written = fourFrames.Select(File.GetLastWriteTimeUtc).ToArray();

				// Nine frames a page: the frames the four-frame page already has are not extracted again.
				grids.SelectedIndex = 1;
				Assert.True(WaitFor(() => Frames(panel).Length == 9, 60));
				string[] nineFrames = Frames(panel);
				Assert.NotEmpty(nineFrames.Intersect(fourFrames));
				Assert.Equal(fourFrames.Union(nineFrames).Count(), Directory.GetFiles(panel.ImageFolder, "~_*.jpg").Length);
				Assert.Equal(written, fourFrames.Select(File.GetLastWriteTimeUtc).ToArray());

				// Back to four frames a page: the cached page, with the same frames.
				grids.SelectedIndex = 0;
				Assert.True(WaitFor(() => Frames(panel).Length == 4, 60));
				Assert.Equal(fourFrames, Frames(panel));
				Assert.Equal(written, fourFrames.Select(File.GetLastWriteTimeUtc).ToArray());

				// The tray's video replaced: both grids show the frames of the new video.
				ItemTray tray = AllControls(window).OfType<ItemTray>().First();
				tray.AddItem(AssetBase.CreateAsset(second), true);
				tray.RemoveItem(tray.IsInTray(first));
				Assert.True(WaitFor(() => Frames(panel).Length == 4 && Frames(panel).All(frame => Path.GetFileName(frame).StartsWith("~_second_avi_")), 60));
				grids.SelectedIndex = 1;
				Assert.True(WaitFor(() => Frames(panel).Length == 9, 60));
				Assert.All(Frames(panel), frame => Assert.StartsWith("~_second_avi_", Path.GetFileName(frame)));
			});
		}

		// A video added to Video Action Print while the pages of two grids are cached comes back laid out for the
		// grid shown, not for the last grid cached.
		[Fact]
		public void AnAddedVideoIsLaidOutForTheGridShown()
		{
			WithTwoVideos((window, panel, grids, first, second) =>
			{
				grids.SelectedIndex = 1;
				Assert.True(WaitFor(() => Frames(panel).Length == 9, 60));
				grids.SelectedIndex = 0;
				Assert.True(WaitFor(() => Frames(panel).Length == 4, 60));

				DesignSurface page = panel.VideoActionPrintObj.ModifyAddAsset(second, panel.RetrieveVideoActionPrintData());
				Assert.Equal(4, page.DrawingObjects.Cast<object>().OfType<LinkedImageGraphic>().Count());
			});
		}

		static System.Collections.Generic.IEnumerable<Control> AllControls(Control root)
		{
			yield return root;
			foreach (Control child in root.Controls)
				foreach (Control control in AllControls(child))
					yield return control;
		}
	}
}
