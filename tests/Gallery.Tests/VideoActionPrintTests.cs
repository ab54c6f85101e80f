using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Interfaces;
using IXVEVO.CUE.Printing.ActivePreview;
using Xunit;
using FullPanelUserControl = IXVEVO.CUE.Printing.Apps.VideoActionPrint.FullPanelUserControl;
using Timer = System.Windows.Forms.Timer;

namespace Gallery.Tests
{
	public class VideoActionPrintTests
	{
		static string NewTempFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "vap-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// Writes the header of an AVI file (25 frames a second, 2 seconds, 160x120), which is what the video engine
		/// reads of it.
		/// </summary>
		static string WriteAvi(string folder, string name)
		{
			string path = Path.Combine(folder, name);
			using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
			{
				Action<string> tag = text => writer.Write(Encoding.ASCII.GetBytes(text));
				tag("RIFF"); writer.Write(0u); tag("AVI ");
				tag("LIST"); writer.Write((uint)(4 + 8 + 56 + 2 * (4 + 8 + 8 + 56))); tag("hdrl");
				tag("avih"); writer.Write(56u);
				writer.Write(40000u); writer.Write(0u); writer.Write(0u); writer.Write(0u);     // 40000 us a frame
				writer.Write(50u); writer.Write(0u); writer.Write(2u); writer.Write(0u);        // 50 frames, 2 streams
				writer.Write(160); writer.Write(120); writer.Write(new byte[16]);
				foreach (string type in new string[] { "vids", "auds" })
				{
					tag("LIST"); writer.Write((uint)(4 + 8 + 56)); tag("strl");
					tag("strh"); writer.Write(56u); tag(type); writer.Write(new byte[52]);
				}
				tag("JUNK"); writer.Write(4000u); writer.Write(new byte[4000]);
			}
			return path;
		}

		static T Find<T>(Control root, string name) where T : Control
		{
			return root.Controls.Find(name, true).OfType<T>().FirstOrDefault();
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

		/// <summary>Answers the message boxes the program shows while the test runs.</summary>
		sealed class MessageAnswerer : IDisposable
		{
			readonly Timer _Timer = new Timer();

			public MessageAnswerer(Form keep)
			{
				_Timer.Interval = 200;
				_Timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
					{
						if (form != keep && form.Modal)
							form.Close();
					}
				};
				_Timer.Start();
			}

			public void Dispose()
			{
				_Timer.Dispose();
			}
		}

		/// <summary>The PDF files the PDF printer stand-in has written since the given time.</summary>
		static string[] PdfsSince(DateTime start)
		{
			string[] folders = {
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"),
				"/var/spool/cups-pdf/ANONYMOUS" };
			return folders.Where(Directory.Exists)
				.SelectMany(folder => Directory.GetFiles(folder, "*.pdf"))
				.Where(file => File.GetLastWriteTime(file) >= start && new FileInfo(file).Length > 0)
				.ToArray();
		}

		/// <summary>The output of one of the PDF tools (poppler-utils).</summary>
		static string Run(string tool, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(tool, arguments);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process process = Process.Start(info))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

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

		// J9: with a photo and a video in the tray, the Videos sub tab opens Video Action Print, which extracts frames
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

		// J9: the frame cache keeps the frames extracted, so a grid of more frames extracts only the frames it lacks;
		// the page cache keeps the page of each grid, so going back to a grid lays out its frames again without
		// extracting; and once the tray's video is replaced, the pages of every grid show the new video.
		[Fact]
		public void FrameAndPageCachesServeTheGridsOfTheTrayVideos()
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
			}
			Directory.Delete(folder, true);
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
