using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.HPODAlbumInfoHelper;
using IXVEVO.CUE.Util;
using Xunit;
using static Gallery.Tests.TestHelpers;

namespace Gallery.Tests
{
	public class AlbumTests
	{
		static string[] Strings(StringCollection collection)
		{
			return collection.Cast<string>().ToArray();
		}

		static AssetList Stills(params string[] paths)
		{
			AssetList list = new AssetList();
			foreach (string path in paths)
			{
				StillImageAsset still = new StillImageAsset();
				still.PathName = path;
				list.Add(still);
			}
			return list;
		}

		// A list of gallery files becomes an album in an MPV file; the album helper (HPODAlbumInfo) and the
		// manifest reader (MpvAssetData) both read back the files in order, each in its own group.
		[Fact]
		public void AnAlbumWrittenToAnMpvFileReadsBackThroughBothReaders()
		{
			string folder = NewTempFolder();
			string mpv = Path.Combine(folder, "holiday.mpv");
			string photo = Path.Combine(folder, "beach.jpg");
			string sound = Path.Combine(folder, "waves.wav");
			string movie = Path.Combine(folder, "surf.mpg");
			StringCollection files = new StringCollection();
			files.AddRange(new string[] { photo, Path.Combine(folder, "notes.txt"), sound, movie });
			try
			{
				new HPODAlbumInfo().WriteToMPVFile(files, mpv);

				Assert.Equal(new string[] { photo, sound, movie }, Strings(new HPODAlbumInfo().ReadFromMPVFile(mpv)));
				MpvAssetData data = MpvAssetData.LoadFromMpv(mpv);
				Assert.Equal(new string[] { photo }, Strings(data.GetStillAssetUrls()));
				Assert.Equal(new string[] { sound }, Strings(data.GetAudioAssetUrls()));
				Assert.Equal(new string[] { movie }, Strings(data.GetVideoAssetUrls()));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// A manifest is loaded, queried, edited and written under a new name; the new file holds the
		// edited lists only.
		[Fact]
		public void AnEditedManifestIsWrittenWithTheEditedAssets()
		{
			string folder = NewTempFolder();
			string first = Path.Combine(folder, "first.mpv");
			string second = Path.Combine(folder, "second.mpv");
			try
			{
				MpvAssetData album = new MpvAssetData();
				album.AddStillAssetUrl(new string[] { "/photos/a.jpg", "/photos/b.png" });
				album.AddVideoAssetUrl("/videos/c.avi");
				Assert.True(album.CreateMpvDocument(first));

				MpvAssetData loaded = MpvAssetData.LoadFromMpv(first);
				Assert.Equal(new string[] { "/photos/a.jpg", "/photos/b.png", "/videos/c.avi" }, Strings(loaded.GetAllAssetUrls()));
				loaded.ClearStillAssets();
				loaded.AddStillAssetUrl("/photos/d.jpg");
				Assert.True(loaded.CreateMpvDocument(second));

				MpvAssetData edited = MpvAssetData.LoadFromMpv(second);
				Assert.Equal(new string[] { "/photos/d.jpg", "/videos/c.avi" }, Strings(edited.GetAllAssetUrls()));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// The extension filter compares the text after the last dot without regard to case.
		[Fact]
		public void AssetUrlsAreFilteredByExtensionIgnoringCase()
		{
			MpvAssetData album = new MpvAssetData();
			album.AddStillAssetUrl(new string[] { "/photos/a.JPG", "/photos/b.png", "/photos/c.jpg" });
			StringCollection extensions = new StringCollection();
			extensions.Add("jpg");

			Assert.Equal(new string[] { "/photos/a.JPG", "/photos/c.jpg" }, Strings(album.GetStillAssetUrls(extensions)));
		}

		// Assets are inserted into an existing album at a 0-based position; a position past the end, or
		// a missing album file, inserts nothing.
		[Fact]
		public void AssetsAreInsertedIntoAnAlbumAtAPosition()
		{
			string folder = NewTempFolder();
			string mpv = Path.Combine(folder, "album.mpv");
			try
			{
				HPODAlbumInfo helper = new HPODAlbumInfo();
				Assert.Null(helper.Insert_cueAssetListToMPVFile(mpv, Stills("/p/x.jpg"), 0));
				Assert.NotNull(helper.Append_cueAssetListToMPVFile(mpv, Stills("/p/a.jpg", "/p/b.jpg")));

				Assert.Null(helper.Insert_cueAssetListToMPVFile(mpv, Stills("/p/x.jpg"), 3));
				Assert.NotNull(helper.Insert_cueAssetListToMPVFile(mpv, Stills("/p/x.jpg", "/p/y.jpg"), 1));

				Assert.Equal(new string[] { "/p/a.jpg", "/p/x.jpg", "/p/y.jpg", "/p/b.jpg" }, Strings(new HPODAlbumInfo().ReadFromMPVFile(mpv)));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// An album file that is not a manifest reads as no files and takes no appended assets, even on a
		// helper that read another album before; an album that cannot be written reports it.
		[Fact]
		public void AnUnreadableOrUnwritableAlbumReportsItInsteadOfAnotherAlbumsAssets()
		{
			string folder = NewTempFolder();
			string good = Path.Combine(folder, "good.mpv"), bad = Path.Combine(folder, "bad.mpv");
			try
			{
				HPODAlbumInfo helper = new HPODAlbumInfo();
				Assert.NotNull(helper.Write_cueAssetListToMPVFile(good, Stills("/p/a.jpg", "/p/b.jpg")));
				File.WriteAllText(bad, "not an album");

				Assert.Equal(new string[] { "/p/a.jpg", "/p/b.jpg" }, Strings(helper.ReadFromMPVFile(good)));
				Assert.Empty(helper.ReadFromMPVFile(bad));
				Assert.Null(helper.Append_cueAssetListToMPVFile(bad, Stills("/p/c.jpg")));
				Assert.Equal("not an album", File.ReadAllText(bad));

				Assert.Null(helper.Write_cueAssetListToMPVFile(Path.Combine(folder, "missing", "album.mpv"), Stills("/p/d.jpg")));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		// Reading a missing album gives no files, and an empty manifest name gives no data.
		[Fact]
		public void AMissingAlbumReadsAsEmpty()
		{
			string missing = Path.Combine(Path.GetTempPath(), "album-" + Guid.NewGuid().ToString("N") + ".mpv");

			Assert.Empty(new HPODAlbumInfo().ReadFromMPVFile(missing));
			Assert.Null(MpvAssetData.LoadFromMpv(string.Empty));
		}
	}
}
