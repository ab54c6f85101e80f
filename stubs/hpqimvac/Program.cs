// Stand-in for hpqimvac.exe, the image catalog's folder scanner that the gallery's ImageVacuum starts
// ("hpqimvac" or "hpqimvac /f "<folder>" [/n]"). It adds the image files of the folder (and, without /n,
// of its subfolders; without /f, of the user's pictures folder) to the image catalog through the catalog
// engine's store, updates the entries whose file changed, drops the entries whose file is gone, records
// the folders as managed and marks the initial vacuum done.
using System;
using System.Collections.Generic;
using System.IO;
using IXVEVO.CUE.ImageManager.Interop;

namespace IXVEVO.CUE.ImageManager.Vacuum
{
	static class Program
	{
		static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".tif", ".tiff", ".bmp", ".gif", ".png", ".fpx", ".pcx", ".dcx" };

		static int Main(string[] args)
		{
			string folder = null;
			bool recursive = true;
			for (int i = 0; i < args.Length; i++)
			{
				string arg = args[i].ToLowerInvariant();
				if ((arg == "/f" || arg == "-f") && i + 1 < args.Length)
					folder = args[++i];
				else if (arg == "/n" || arg == "-n")
					recursive = false;
				else
				{
					Console.Error.WriteLine("hpqimvac: unknown argument " + args[i] + ". Use: hpqimvac [/f \"folder\" [/n]]");
					return 2;
				}
			}
			if (folder == null)
				folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			folder = Path.GetFullPath(CatalogStore.TrimFolder(folder));
			if (!Directory.Exists(folder))
			{
				Console.Error.WriteLine("hpqimvac: folder not found: " + folder);
				return 1;
			}

			CatalogStore store;
			try
			{
				store = CatalogStore.Open(CatalogStore.DefaultDirectory);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("hpqimvac: cannot find the image catalog: " + e.Message);
				return 1;
			}
			string[] excluded = store.Read(delegate { return store.FolderList(CatalogStore.ExcludedFolder).ToArray(); });
			string[] unmanaged = store.Read(delegate { return store.FolderList(CatalogStore.UnManagedFolder).ToArray(); });

			List<string> folders = new List<string>();
			Collect(folder, recursive, excluded, unmanaged, folders, true);

			int added = 0, updated = 0, removed = 0;
			foreach (string f in folders)
			{
				List<FileInfo> files = new List<FileInfo>();
				try
				{
					foreach (FileInfo file in new DirectoryInfo(f).GetFiles())
						if (Array.IndexOf(ImageExtensions, file.Extension.ToLowerInvariant()) >= 0
							&& (file.Attributes & FileAttributes.Hidden) == 0)
							files.Add(file);
				}
				catch (IOException) { continue; }
				catch (UnauthorizedAccessException) { continue; }

				string current = f;
				store.Change(delegate
				{
					HashSet<string> onDisk = new HashSet<string>(StringComparer.Ordinal);
					foreach (FileInfo file in files)
					{
						onDisk.Add(file.FullName);
						CatalogImage image = store.FindByPath(file.FullName);
						if (image == null)
						{
							CatalogStore.Describe(store.AddImage(file.FullName), null, true);
							added++;
						}
						else if (image.FileSize != (int)file.Length || image.FileModTime.ToOADate() != file.LastWriteTime.ToOADate())
						{
							CatalogStore.Describe(image, null, false);
							updated++;
						}
					}
					foreach (CatalogImage image in new List<CatalogImage>(store.Images.Values))
						if (CatalogStore.SameFolder(CatalogStore.FolderOf(image.Path), current) && !onDisk.Contains(image.Path) && !File.Exists(image.Path))
						{
							store.RemoveImage(image.ID);
							removed++;
						}
					if (files.Count > 0)
						ImageMgrClass.ChangeFolderList(store, CatalogStore.ManagedFolder, 1, current);
				});
			}
			store.Change(delegate
			{
				if (recursive)
					ImageMgrClass.ChangeFolderList(store, CatalogStore.ManagedFolderTree, 1, folder);
				store.InitialVacuumDone = true;
			});
			Console.WriteLine("hpqimvac: " + folder + ": " + folders.Count + " folders, " + added + " images added, "
				+ updated + " updated, " + removed + " removed.");
			return 0;
		}

		/// <summary>The folder and (when recursive) its subfolders, leaving out hidden, excluded and unmanaged ones.</summary>
		static void Collect(string folder, bool recursive, string[] excluded, string[] unmanaged, List<string> folders, bool top)
		{
			DirectoryInfo dir = new DirectoryInfo(folder);
			if (!top && (dir.Attributes & FileAttributes.Hidden) != 0)
				return;
			foreach (string e in excluded)
				if (CatalogStore.SameFolder(e, folder) || CatalogStore.IsUnder(folder, e))
					return;
			foreach (string u in unmanaged)
				if (CatalogStore.SameFolder(u, folder))
					return;
			folders.Add(folder);
			if (!recursive)
				return;
			string[] subfolders;
			try { subfolders = Directory.GetDirectories(folder); }
			catch (IOException) { return; }
			catch (UnauthorizedAccessException) { return; }
			Array.Sort(subfolders, StringComparer.Ordinal);
			foreach (string sub in subfolders)
				Collect(sub, true, excluded, unmanaged, folders, false);
		}
	}
}
