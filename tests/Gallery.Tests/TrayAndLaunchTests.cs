/*
 * Tests of the item tray and its navigation control, of print requests made from trays, of
 * scanning and of shell file operations. Images writes real PNG files and wraps them as assets,
 * because the code under test works on files on disk. A print request starts a separate print
 * program, which appends to a log in the user's local data folder. PrintRequestFor polls that log
 * until an entry lists the file, and the tests check the header line it returns. The launcher
 * plug-in test uses two small classes that implement the framework and tray interfaces the plug-in
 * calls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Utilities;
using IXVEVO.CUE.Printing.Apps.ExternalAppLauncherPlugin;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Utilities.PrintAppLaunchUtils;
using Xunit;
using static Gallery.Tests.TestHelpers;
using GalleryShell = IXVEVO.CUE.Gallery.Utilities.Shell.ShellFileOperations;
using GalleryPrintApplicationWrapper = IXVEVO.CUE.Gallery.Utilities.PrintApplicationWrapper;

namespace Gallery.Tests
{
	public class TrayAndLaunchTests
	{
		/// <summary>
		/// Each name becomes a blank 40 x 30 PNG in the folder, and CreateAsset builds the asset
		/// from that path.
		/// </summary>
		static AssetList Images(string folder, params string[] names)
		{
			AssetList list = new AssetList();
			foreach (string name in names)
			{
				string path = Path.Combine(folder, name);
				using (Bitmap bitmap = new Bitmap(40, 30))
				{
					bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
				}
				list.Add(AssetBase.CreateAsset(path));
			}
			return list;
		}

		/// <summary>
		/// Waits for the print program stand-in to record a request listing the file (as "\ttype file"), and gives
		/// the first line of that record: time, program, launch type and launch file.
		/// </summary>
		static string PrintRequestFor(string file)
		{
			string log = Path.Combine(new ContextManager().GetPath(MacroStrings.UserLocalAppDataDir), "PrintRequests.log");
			// 300 tries, 100 ms apart, give the print program about 30 seconds.
			for (int i = 0; i < 300; i++)
			{
				string header = null;
				// The whole log is read again on each try; until it exists, it counts as empty.
				foreach (string line in File.Exists(log) ? File.ReadAllLines(log) : new string[0])
				{
					// A line without a leading tab is a header, and each tab line belongs to the
					// last header above it. Matching " " + file at the line's end finds the
					// request that listed the file.
					if (!line.StartsWith("\t"))
						header = line;
					else if (line.EndsWith(" " + file))
						return header;
				}
				Thread.Sleep(100);
			}
			// After the time runs out the result is null, and the Assert on it then fails.
			return null;
		}

		// Files added to the tray are selected, paged through with the navigation control, removed and
		// cleared; the control follows the tray.
		[Fact]
		public void TrayAddsSelectsPagesRemovesAndClears()
		{
			string folder = NewTempFolder();
			using (Form form = new Form())
			{
				ItemTray tray = new ItemTray();
				FourButtonTrayNavigationControl navigation = new FourButtonTrayNavigationControl();
				form.Controls.Add(tray);
				form.Controls.Add(navigation);
				form.Show();
				// The tray is attached after Show, so the control picks up the tray's later
				// changes.
				navigation.Tray = tray;
				int removed = 0, cleared = 0;
				tray.ItemsRemoved += delegate { removed++; };
				tray.AllItemsRemoved += delegate { cleared++; };

				AssetList images = Images(folder, "a.png", "b.png", "c.png");
				tray.AddItem(images);
				// Adding images[1] again with selection on keeps the count at 3 and moves the
				// position to 1.
				tray.AddItem(images[1], true);
				Assert.Equal(3, tray.Count);
				Assert.Equal(1, tray.CurrentPosition);
				Assert.Equal(3, navigation.Total);

				navigation.Last();
				Assert.Equal(2, tray.CurrentPosition);
				Assert.Same(images[2], tray.CurrentItem());
				navigation.First();
				Assert.Equal(0, tray.CurrentPosition);
				// Position 5 is outside the three items, and the selection stays at 0.
				tray.SelectItem(5);
				Assert.Equal(0, tray.CurrentPosition);

				tray.RemoveItem(images[0]);
				Assert.Equal(1, removed);
				Assert.Equal(2, navigation.Total);
				// After the removal the remaining items move up, so images[1] is first.
				Assert.Same(images[1], tray.AllItems()[0]);

				tray.ClearTray();
				Assert.Equal(0, tray.Count);
				// An empty tray gives null here, not an empty list.
				Assert.Null(tray.AllItems());
				Assert.Equal(1, cleared);
				// Clearing raises only AllItemsRemoved, so removed stays 1.
				Assert.Equal(1, removed);
				Assert.Equal(0, navigation.Total);
			}
			Directory.Delete(folder, true);
		}

		// The tray shows the tip dialog the active tab gives it, and folds to its header and back.
		[Fact]
		public void TrayShowsTheTabsTipAndFoldsToItsHeader()
		{
			using (Form form = new Form())
			using (Form tip = new Form())
			{
				ItemTray tray = new ItemTray();
				form.Controls.Add(tray);
				form.Show();
				// Before TipDialog is set, ShowTip must not throw.
				tray.ShowTip();
				tray.TipDialog = delegate { return tip; };
				tray.ShowTip();
				Assert.True(tip.Visible);

				int height = tray.Height;
				// Folding leaves only the header, so the tray's height becomes the header's
				// height.
				tray.SetTrayState(false);
				Assert.Equal(tray.TrayHeaderPanel.Height, tray.Height);
				Assert.False(tray.TrayItemPanel.Visible);
				tray.SetTrayState(true);
				Assert.Equal(height, tray.Height);
				tray.SetTrayVisibility(false);
				Assert.False(tray.Visible);
			}
		}

		// A print request from the tray starts the quick print program with launch data naming the files.
		[Fact]
		public void PrintRequestFromTheTrayStartsThePrintProgramWithTheFiles()
		{
			string folder = NewTempFolder();
			using (ItemTray tray = new ItemTray())
			{
				AssetList images = Images(folder, "first.png", "second.png");
				tray.AddItem(images);

				GalleryPrintApplicationWrapper.InvokePrintRequest(null, IXVEVO.CUE.Gallery.Utilities.WellKnownPrintTypes.QuickPrint, tray, null);

				// Both files must fall under the same header, so one launch carried them both.
				string request = PrintRequestFor(images[0].PathName);
				Assert.Contains(" hpqqpa XML ", request);
				Assert.Equal(request, PrintRequestFor(images[1].PathName));
			}
			Directory.Delete(folder, true);
		}

		// The MPV route writes the files as an album and starts the print program with a launch file naming
		// it. No print type prefers this route, so its two steps are called directly.
		[Fact]
		public void MpvRouteStartsThePrintProgramWithTheAlbum()
		{
			string folder = NewTempFolder();
			AssetList images = Images(folder, "album.png");
			string mpv = Path.Combine(folder, "request.pvm");
			// Both steps are private and static. ExecutePrintRequest is picked by its parameter
			// types to get the four-argument overload.
			BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Static;
			typeof(GalleryPrintApplicationWrapper).GetMethod("CreateMPVFileFromAssetList", hidden).Invoke(null, new object[] { mpv, images });
			typeof(GalleryPrintApplicationWrapper).GetMethod("ExecutePrintRequest", hidden, null,
				new Type[] { typeof(string), typeof(string), typeof(string), typeof(PrintOptionCollection) }, null)
				.Invoke(null, new object[] { null, IXVEVO.CUE.Gallery.Utilities.WellKnownPrintTypes.PhotoPrint, mpv, null });

			string request = PrintRequestFor(images[0].PathName);
			Assert.Contains(" hpqpos MPV ", request);
			// The header ends with the launch file, which is the .pvm album written just before.
			Assert.EndsWith(" " + mpv, request);
			Directory.Delete(folder, true);
		}

		// The external print program plug-in prints the tray the print framework sent it, then closes.
		[Fact]
		public void ExternalProgramPlugInPrintsTheTrayItWasSent()
		{
			string folder = NewTempFolder();
			LauncherFramework framework = new LauncherFramework();
			LauncherTray tray = new LauncherTray();
			tray.Assets = Images(folder, "plugin.png");
			ExternalAppLauncherComponent plugIn = new ExternalAppLauncherComponent();
			// The plug-in is given the tray first, then its work area, and only then is it loaded
			// with the program name.
			plugIn.SendTray(tray);
			plugIn.ActivateWorkArea(framework, null);
			plugIn.Load("hpqindex.exe");

			// Closed is set only through PlugInClosing.
			Assert.True(framework.Closed);
			Assert.Contains(" hpqindex XML ", PrintRequestFor(tray.Assets[0].PathName));
			Directory.Delete(folder, true);
		}

		[Fact]
		public void PrintRequestRefusesAnAssetThatIsNoPicture()
		{
			AssetList list = new AssetList();
			DocImageAsset document = new DocImageAsset();
			// No file is written; only the asset's type and path are set.
			document.PathName = Path.Combine(Path.GetTempPath(), "letter.tif");
			list.Add(document);
			Assert.Throws<ArgumentException>(() => GalleryPrintApplicationWrapper.InvokePrintRequest(null, IXVEVO.CUE.Gallery.Utilities.WellKnownPrintTypes.PhotoPrint, list, null));
		}

		// A scan through the TWAIN source ends as a TIFF file of the scanned page.
		[Fact]
		public void ScanWritesTheAcquiredPageToATiffFile()
		{
			string folder = NewTempFolder();
			string page = Path.Combine(folder, "page.png");
			using (Bitmap bitmap = new Bitmap(64, 48))
			{
				bitmap.Save(page, System.Drawing.Imaging.ImageFormat.Png);
			}
			string scanFolder = Path.Combine(Path.GetTempPath(), "~DEST");
			// The TIFFs already in the folder are noted first, so that Except leaves only the new
			// scan. Single fails if the scan wrote no file or more than one.
			string[] before = Directory.Exists(scanFolder) ? Directory.GetFiles(scanFolder, "*.tif") : new string[0];
			Environment.SetEnvironmentVariable(LEAD.Drawing.Imaging.Twain.Twain.PageFileVariable, page);
			try
			{
				using (IXVEVO.CUE.Windows.Controls.LimitedL10N.Form form = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Form())
				{
					new AcquireScan().Scan(form);
				}
			}
			finally
			{
				// Clearing the variable in finally keeps later tests from picking up the page.
				Environment.SetEnvironmentVariable(LEAD.Drawing.Imaging.Twain.Twain.PageFileVariable, null);
			}

			string scanned = Directory.GetFiles(scanFolder, "*.tif").Except(before).Single();
			using (Image image = Image.FromFile(scanned))
			{
				Assert.Equal(new Size(64, 48), image.Size);
			}
			File.Delete(scanned);
			Directory.Delete(folder, true);
		}

		// shell file operations copy, move and recycle the files of an asset list.
		[Fact]
		public void ShellFileOperationsCopyMoveAndRecycleAnAssetList()
		{
			string folder = NewTempFolder();
			string copies = Path.Combine(folder, "copies");
			string moved = Path.Combine(folder, "moved");
			Directory.CreateDirectory(moved);
			AssetList images = Images(folder, "one.png", "two.png");

			// The copies folder is not created first; the test expects CopyFiles to make it.
			Assert.True(GalleryShell.CopyFiles(images, copies, false));
			Assert.True(File.Exists(Path.Combine(copies, "one.png")) && File.Exists(Path.Combine(copies, "two.png")));
			Assert.True(GalleryShell.MoveFiles(images, moved, false));
			Assert.False(File.Exists(images[0].PathName));
			Assert.True(File.Exists(Path.Combine(moved, "two.png")));

			// A new list is needed, because the old assets still point at the folder the files
			// were moved from.
			AssetList movedList = new AssetList();
			movedList.Add(AssetBase.CreateAsset(Path.Combine(moved, "one.png")));
			Assert.True(GalleryShell.DeleteFileToRecycleBin(movedList, false));
			Assert.False(File.Exists(Path.Combine(moved, "one.png")));

			Assert.False(GalleryShell.CopyFiles(new AssetList(), copies, false));
			// A null list counts as success for recycling, while an empty list makes CopyFiles
			// fail.
			Assert.True(GalleryShell.DeleteFileToRecycleBin(null, false));
			Directory.Delete(folder, true);
		}

		/// <summary>The print framework as the plug-in sees it: it only notes that the plug-in closed.</summary>
		class LauncherFramework : IPrintFramework
		{
			public bool Closed;
			public void SetTitleBar(string title) { }
			public void PlugInClosing() { Closed = true; }
			public void Printing(bool start) { }
			public IntPtr PrintFxParentHandle { get { return IntPtr.Zero; } }
			public event SetDoNotShowDialogsFlagEventHandler SetDoNotShowDialogsFlag { add { } remove { } }
		}

		/// <summary>The print framework's tray as the plug-in sees it: a list of assets.</summary>
		class LauncherTray : IPrintFxTray
		{
			public AssetList Assets;
			public void SelectItem(AssetBase asset) { }
			/// <summary>
			/// Returns the first asset and throws if the list is empty.
			/// </summary>
			public AssetBase GetCurrentItem() { return Assets[0]; }
			public AssetList GetAssets() { return Assets; }
			/// <summary>
			/// The empty accessors drop every handler, so the plug-in's subscriptions never fire.
			/// </summary>
			public event AssetRemovedEventHandler AssetRemoved { add { } remove { } }
			public event AssetAddedEventHandler AssetAdded { add { } remove { } }
			public event AssetSelectedEventHandler AssetSelected { add { } remove { } }
			public event AllAssetsRemovedEventHandler AllAssetsRemoved { add { } remove { } }
			public event ItemsChangedDatesEventHandler ItemsChangedDates { add { } remove { } }
			public event ItemsRenamedEventHandler ItemsRenamed { add { } remove { } }
			public event ItemsDeletedEventHandler ItemsDeleted { add { } remove { } }
		}
	}
}
