using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.ImageManager;
using IXVEVO.CUE.Gallery.ImageManager.CBConversion;
using IXVEVO.CUE.Gallery.ImageManager.KeywordSearch;
using Xunit;
using IM = IXVEVO.CUE.Gallery.ImageManager.ImageManager;

namespace Gallery.Tests
{
	// The image catalog: one store under the user's data folder, shared by the gallery's threads and by
	// the folder scanner program (hpqimvac.exe, started from the program's folder).
	public class CatalogTests : IDisposable
	{
		readonly System.Collections.Generic.List<string> _Folders = new System.Collections.Generic.List<string>();

		string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "catalog-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			_Folders.Add(folder);
			_Folders.Add(folder + "-moved");
			return folder;
		}

		public void Dispose()
		{
			foreach (string folder in _Folders)
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
		}

		// A small real JPEG; with exif, it carries an EXIF block (APP1) with no tags yet, as camera files do.
		static string Jpeg(string folder, string name, bool exif = false)
		{
			string path = Path.Combine(folder, name);
			using (Bitmap bitmap = new Bitmap(16, 12))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(Color.SkyBlue);
				bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			if (exif)
			{
				byte[] jpeg = File.ReadAllBytes(path);
				byte[] app1 = { 0xFF, 0xE1, 0, 22, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
				File.WriteAllBytes(path, jpeg.Take(2).Concat(app1).Concat(jpeg.Skip(2)).ToArray());
			}
			return path;
		}

		static int[] AlbumImages(short albumID)
		{
			return (int[])IM.GetListFromGroup(IM.ImageTagRead.ImageID, IM.GroupTag.Album, albumID);
		}

		// The scanner program catalogues a folder in its own process; the gallery reads the result from
		// the catalog on disk, and the change reaches ChangeManager's views.
		[Fact]
		public void TheScannerProgramCataloguesAFolderForTheGallery()
		{
			string folder = NewFolder();
			string photo = Jpeg(folder, "beach.jpg");
			ManualResetEvent exited = new ManualResetEvent(false), changed = new ManualResetEvent(false);
			EventHandler onExit = delegate { exited.Set(); };
			ChangeManager.ChangeManagerCallbacks.UpdateCatalogViewHandler onChange = delegate { changed.Set(); };
			ChangeManager.Register();
			ImageVacuum.VacuumExited += onExit;
			try
			{
				ImageVacuum.RefreshVacuum(ImageVacuum.VacuumMode.Foreground, true, folder, false);
				Assert.True(exited.WaitOne(60000));

				ChangeManager.ChangeManagerCallbacks._UpdateCatalogView += onChange;
				Assert.NotEqual(0, IM.GetImageID(photo));
				Assert.Contains(folder, IM.GetManagedFolders());
				Assert.True(changed.WaitOne(10000));
			}
			finally
			{
				ImageVacuum.VacuumExited -= onExit;
				ChangeManager.ChangeManagerCallbacks._UpdateCatalogView -= onChange;
				IM.RemoveManagedFolder(folder);
				IM.DeleteImage(photo);
			}
		}

		// An image keeps its catalog ID through a rename and a folder move, and leaves the catalog when deleted.
		[Fact]
		public void AnImageKeepsItsIDThroughRenameAndMoveUntilDeleted()
		{
			string folder = NewFolder(), moved = folder + "-moved";
			string photo = Jpeg(folder, "a.jpg"), renamed = Path.Combine(folder, "b.jpg");
			int id = IM.AddOrUpdateFileToCatalog(photo);
			Assert.NotEqual(0, id);

			File.Move(photo, renamed);
			Assert.Equal(id, IM.RenameFileInCatalog(renamed, photo));
			Directory.Move(folder, moved);
			IM.MoveFolder(folder, moved);
			string now = Path.Combine(moved, "b.jpg");
			Assert.Equal(id, IM.GetImageID(now));
			Assert.Equal(0, IM.GetImageID(photo));

			IM.DeleteImage(now);
			Assert.Equal(0, IM.GetImageID(now));
		}

		// A vacuum of the managed folders leaves out the folders the catalog lists as excluded.
		[Fact]
		public void UpdateVacuumSkipsExcludedFolders()
		{
			string managed = NewFolder(), excluded = NewFolder();
			string kept = Jpeg(managed, "a.jpg"), skipped = Jpeg(excluded, "b.jpg");
			IM.AddExcludedFolder(excluded);
			try
			{
				ImageVacuum.UpdateVacuum(new string[] { managed, excluded }, null, IM.GetExcludedFolders(), null);
				Assert.NotEqual(0, IM.GetImageID(kept));
				Assert.Equal(0, IM.GetImageID(skipped));
			}
			finally
			{
				IM.RemoveExcludedFolder(excluded);
				IM.DeleteImage(kept);
			}
		}

		// A recently printed list keeps only the newest images, as many as it is limited to.
		[Fact]
		public void TheRecentlyPrintedListKeepsTheNewestImagesUpToItsLimit()
		{
			string folder = NewFolder();
			int first = IM.AddOrUpdateFileToCatalog(Jpeg(folder, "a.jpg"));
			int second = IM.AddOrUpdateFileToCatalog(Jpeg(folder, "b.jpg"));
			int length = IM.LengthOfRecentlyUsed;
			IM.LimitRecentlyUsed(IM.LimitRecentlyUsedTypes.UsedLists, 1);
			try
			{
				IM.UpdateRecentlyUsed(IM.RecentlyListOperation.Add, IM.RecentlyUsedTypes.Printed, new int[] { first, second });
				Assert.Equal(new int[] { second }, AlbumImages(IM.RecentlyUsedAlbumID(IM.RecentlyUsedTypes.Printed)));
			}
			finally
			{
				IM.LimitRecentlyUsed(IM.LimitRecentlyUsedTypes.UsedLists, length);
				IM.DeleteImages(new int[] { first, second });
			}
		}

		// An album made from an MPV file catalogues its photos in file order; one can be taken out;
		// a temporary album shows files without cataloguing them.
		[Fact]
		public void AnAlbumFromAnMpvFileHoldsItsPhotosAndATemporaryAlbumLeavesTheCatalogAlone()
		{
			string folder = NewFolder(), mpv = Path.Combine(folder, "holiday.mpv"), temp = Path.Combine(folder, "temp.mpv");
			string first = Jpeg(folder, "a.jpg"), second = Jpeg(folder, "b.jpg"), loose = Jpeg(folder, "c.jpg");
			new IXVEVO.CUE.Gallery.HPODAlbumInfoHelper.HPODAlbumInfo().WriteToMPVFile(new System.Collections.Specialized.StringCollection { first, second }, mpv);
			new IXVEVO.CUE.Gallery.HPODAlbumInfoHelper.HPODAlbumInfo().WriteToMPVFile(new System.Collections.Specialized.StringCollection { loose }, temp);

			short album = (short)IXVEVO.CUE.Gallery.ImageManager.Album.PopulateAlbum(mpv, "Holiday", "By the sea");
			int[] ids = { IM.GetImageID(first), IM.GetImageID(second) };
			try
			{
				Assert.Equal(ids, AlbumImages(album));
				Assert.Contains(album, IXVEVO.CUE.Gallery.ImageManager.Album.GetAlbumIDList(IM.AlbumTypes.User));
				Assert.True(IXVEVO.CUE.Gallery.ImageManager.Album.IsAlbumAssociated(second));
				IXVEVO.CUE.Gallery.ImageManager.Album.RemoveImages(new int[] { ids[0] }, album);
				Assert.Equal(new int[] { ids[1] }, AlbumImages(album));

				IXVEVO.CUE.Gallery.ImageManager.Album.PopulateTemporaryAlbum(temp);
				int[] shown = (int[])IM.GetCollection(IM.ImageTagRead.ImageID);
				Assert.Equal(loose, IM.GetImageData(IM.ImageTagRead.Pathname, shown.Single()));
				IM.SetCatalogActive();
				Assert.Equal(0, IM.GetImageID(loose));
			}
			finally
			{
				IM.SetCatalogActive();
				IM.DeleteGroup(IM.GroupTag.Album, album);
				IM.DeleteImages(ids);
			}
		}

		// A keyword is created, assigned, renamed and searched for, then taken off and deleted; its changes
		// reach ChangeManager's keyword events.
		[Fact]
		public void AKeywordIsAssignedRenamedSearchedAndDeleted()
		{
			string folder = NewFolder(), keyword = "sun" + Guid.NewGuid().ToString("N"), renamed = "sea" + Guid.NewGuid().ToString("N");
			int tagged = IM.AddOrUpdateFileToCatalog(Jpeg(folder, "a.jpg")), other = IM.AddOrUpdateFileToCatalog(Jpeg(folder, "b.jpg"));
			int events = 0;
			ChangeManager.ChangeManagerCallbacks.KeywordListModifiedHandler onKeyword = delegate { events++; };
			ChangeManager.ChangeManagerCallbacks._KeywordListModified += onKeyword;
			try
			{
				Keywords.AssignKeyword(tagged, keyword);
				short id = Keywords.GetKeywordID(keyword);
				Assert.Equal(new string[] { keyword }, Keywords.GetKeywordStringsForImage(tagged));
				Keywords.RenameKeyword(keyword, renamed);
				Assert.False(Keywords.KeywordExists(keyword));
				Assert.Equal(renamed, Keywords.GetKeywordTitleAtDB(id));

				Assert.True(SearchCriteria.AddKeywordToSearch(renamed));
				int[] found = (int[])IM.GetList(IM.ImageTagRead.ImageID, IM.ImageTagExtended.None);
				SearchCriteria.ClearKeywordSearch();
				Assert.Equal(new int[] { tagged }, found);

				Keywords.RemoveKeyword(tagged, id);
				Assert.False(Keywords.IsKeywordIDAssigned(tagged, id));
				Assert.True(Keywords.DeleteKeyword(renamed));
				Assert.False(Keywords.KeywordExists(renamed));
				Assert.Equal(3, events);
			}
			finally
			{
				ChangeManager.ChangeManagerCallbacks._KeywordListModified -= onKeyword;
				IM.DeleteImages(new int[] { tagged, other });
			}
		}

		// The favourites keyword is made once; a second name does not replace it.
		[Fact]
		public void TheFavouritesKeywordIsMadeOnce()
		{
			string favourites = "Favourites" + Guid.NewGuid().ToString("N");
			Keywords.CreateKeywordFavorites(favourites);
			Keywords.CreateKeywordFavorites("Other" + favourites);
			Assert.True(Keywords.SameAsKeywordFavoritesString(favourites));
			Assert.True(Keywords.KeywordExists(favourites));
			Keywords.DeleteKeyword(favourites);
		}

		// The caption and keywords of a photo are written into its JPEG's EXIF comment and read back; an
		// EXIF date and GPS position are saved to the catalog.
		[Fact]
		public void CaptionAndKeywordsGoIntoTheJpegAndExifDateAndGpsIntoTheCatalog()
		{
			string photo = Jpeg(NewFolder(), "beach.jpg", exif: true), keyword = "sun" + Guid.NewGuid().ToString("N");
			int id = IM.AddOrUpdateFileToCatalog(photo);
			try
			{
				IM.SetImageData(IM.ImageTagModify.Caption, id, "Beach");
				Keywords.AssignKeyword(id, keyword);
				string caption;
				string[] keywords;
				EXIF.ReadIZCaptionKeywords(photo, out caption, out keywords);
				Assert.Equal("Beach", caption);
				Assert.Equal(new string[] { keyword }, keywords);

				Assert.True(EXIF.SaveEXIFDateTimeToDB(id, "2004:05:06 07:08:09", photo, true));
				Assert.Equal(new DateTime(2004, 5, 6, 7, 8, 9), IM.GetImageData(IM.ImageTagRead.DateTime, id));
				// 2°20' E, 48°51' N: milliseconds of arc, latitude in the high word
				Assert.True(EXIF.SaveGPSToDB(id, new int[] { 2, 1, 20, 1, 0, 1 }, "E", new int[] { 48, 1, 51, 1, 0, 1 }, "N", photo, true));
				Assert.Equal((175860000UL << 32) | 8400000UL, IM.GetImageData(IM.ImageTagRead.GPS, id));
			}
			finally
			{
				Keywords.DeleteKeyword(keyword);
				IM.DeleteImage(id);
			}
		}

		// A photo whose caption comment was cut short before the caption's end reads as having no
		// caption and no keywords.
		[Fact]
		public void ACaptionCommentCutShortReadsAsEmpty()
		{
			string photo = Jpeg(NewFolder(), "cut.jpg", exif: true);
			byte[] comment = EXIF.ConstructUserComment("Beach", new string[] { "sun" });
			// "IZC<Beach>;sun;" in UTF-16, cut after "Beach"
			EXIF.WriteComment(photo, comment.Take(comment.Length - 2 * ">;sun;".Length).ToArray());

			string caption;
			string[] keywords;
			EXIF.ReadIZCaptionKeywords(photo, out caption, out keywords);
			Assert.Equal(string.Empty, caption);
			Assert.Empty(keywords);
		}

		// An EXIF date before 1900 is refused and the catalog keeps its date.
		[Fact]
		public void AnExifDateBefore1900IsNotSaved()
		{
			int id = IM.AddOrUpdateFileToCatalog(Jpeg(NewFolder(), "old.jpg"));
			object before = IM.GetImageData(IM.ImageTagRead.DateTime, id);
			Assert.False(EXIF.SaveEXIFDateTimeToDB(id, "1899:12:31 00:00:00", "old.jpg", false));
			Assert.Equal(before, IM.GetImageData(IM.ImageTagRead.DateTime, id));
			IM.DeleteImage(id);
		}

		// At its first start on a user folder holding an old catalog, the gallery converts it through the
		// conversion form. A fresh program domain whose user data folder is a new one plays that start.
		[Fact]
		public void AnOldCatalogIsConvertedAtTheFirstStart()
		{
			string root = NewFolder(), db = Path.Combine(root, "local", "db");
			Directory.CreateDirectory(Path.Combine(root, "Data"));
			Directory.CreateDirectory(db);
			foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
				File.Copy(file, Path.Combine(root, Path.GetFileName(file)));
			File.WriteAllText(Path.Combine(root, "Data", "ContextManager.xml"),
				"<contextManager><macro name=\"UserLocalAppDataDir\" value=\"" + Path.Combine(root, "local") + "\" /></contextManager>");
			byte[] jet = new byte[64];
			System.Text.Encoding.ASCII.GetBytes("Standard Jet DB").CopyTo(jet, 4);
			File.WriteAllBytes(Path.Combine(db, "imagecatalog.mdb"), jet);

			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = root;
			AppDomain program = AppDomain.CreateDomain("first start", null, setup);
			// Xlib keeps one error handler a process. The program domain's Windows Forms sets its own, which the unloaded
			// domain would leave pointing at freed code (the test host's next X error then crashed it): the test host's
			// own handler is put back before the domain goes.
			IntPtr testHostHandler = XSetErrorHandler(IntPtr.Zero);
			XSetErrorHandler(testHostHandler);
			try
			{
				program.DoCallBack(IM.Init);
			}
			finally
			{
				XSetErrorHandler(testHostHandler);
				AppDomain.Unload(program);
			}
			// the new catalog records the old one it was converted from
			Assert.Contains("imagecatalog.mdb", File.ReadAllText(Path.Combine(db, "imagecatalog.xml")));
		}

		[DllImport("libX11")]
		static extern IntPtr XSetErrorHandler(IntPtr handler);

		// The conversion's progress moves the form's bar forward only, in whole percent.
		[Fact]
		public void ConversionProgressOnlyMovesTheBarForward()
		{
			using (ProgressBar bar = new ProgressBar())
			{
				Progress progress = new Progress(bar);
				double fraction = 0.257;
				progress.UpdateProgress(ref fraction);
				Assert.Equal(25, bar.Value);
				fraction = 0.1;
				progress.UpdateProgress(ref fraction);
				Assert.Equal(25, bar.Value);
				fraction = 0.5;
				progress.UpdateProgress(ref fraction);
				Assert.Equal(65, bar.Value);
			}
		}
	}
}
