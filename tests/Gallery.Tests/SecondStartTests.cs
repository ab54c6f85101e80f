using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using IXVEVO.CUE.Gallery.Framework;
using IXVEVO.CUE.Gallery.MyDocsTab;
using IXVEVO.CUE.Gallery.Thumbnails;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	public class SecondStartTests
	{
		// While the program's window is up, a later start with "-activate hpqmydoc -param "-scan <page>""
		// (as AcquireScan starts it after a scan) hands its command line to that window: My Documents comes
		// forward and shows the page, filed under Scans.
		[Fact]
		public void LaterStartHandsItsCommandLineToTheRunningWindow()
		{
			string dest = Path.Combine(Path.GetTempPath(), "~DEST");
			Directory.CreateDirectory(dest);
			string scanned = Path.Combine(dest, "later-" + Guid.NewGuid().ToString("N") + ".tif");
			using (Bitmap page = new Bitmap(200, 100))
				page.Save(scanned, ImageFormat.Tiff);
			string filed = null;
			// The running program holds the lock in the temp folder, so the start below is a later one (as it is
			// when another program of this user's holds the lock already).
			using (FileStream running = new FileStream(Path.Combine(Path.GetTempPath(), Program.UniqueName + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
			using (GalleryFramework window = new GalleryFramework(new string[0]))
			{
				try { running.Lock(0, 1); } catch (IOException) { }
				try
				{
					window.Show();
					Assert.False(window.ActiveTab is MyDocsTabForm);
					string program = typeof(Program).Assembly.Location;
					ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\" -activate hpqmydoc -param \"-scan " + scanned + "\"");
					start.UseShellExecute = false;
					start.WorkingDirectory = Path.GetDirectoryName(program);
					using (Process later = Process.Start(start))
					{
						bool exited = later.WaitForExit(60000);
						if (!exited)
							later.Kill();
						Assert.True(exited, "the later start ran as the first one");
					}
					Assert.True(WaitFor(() => window.ActiveTab is MyDocsTabForm, 30));
					MyDocsTabForm tab = (MyDocsTabForm)window.ActiveTab;
					string month = Field<string>(tab, "_FullScanFolder");
					filed = Directory.GetFiles(month, "scn????.tif").OrderBy(f => f).Last();
					using (Image image = Image.FromFile(filed))
						Assert.Equal(new Size(200, 100), image.Size);
					Assert.Contains(Path.GetFileName(filed), Field<string[]>(Field<ThumbView>(tab, "thumbView1"), "_FolderName").Select(Path.GetFileName));
				}
				finally
				{
					// The tab makes its thumbnails on a background thread, which later tests need idle.
					WaitFor(() => !GenerateThumbnail.Active, 30);
					File.Delete(scanned);
					if (filed != null)
						File.Delete(filed);
				}
			}
		}
	}
}
