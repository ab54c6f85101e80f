// Stand-in for the image catalog engine's database converter (IXVEVO.CUE.ImageManager.CBConversion.Interop):
// finds an old-format catalog (imagecatalog.mdb) in the database folder and moves the catalog over to
// the engine's current store, reporting its progress through ICallback.
using System;
using System.IO;
using IXVEVO.CUE.ImageManager.Interop;

namespace IXVEVO.CUE.ImageManager.CBConversion.Interop
{
	public interface ICallback
	{
		/// <summary>Progress as a fraction from 0 to 1.</summary>
		void UpdateProgress(ref double percentComplete);
	}

	public class ConvertJ2CBClass
	{
		const string OldDatabase = "imagecatalog.mdb";
		const string CurrentFormatMarker = "administrativeInfo.dbf";

		ICallback _Callback;
		string _Directory;

		public void SetCallBack(ICallback callback)
		{
			_Callback = callback;
		}

		/// <summary>
		/// 1 when the folder holds an old catalog and no current one (neither the engine's store nor
		/// the current format's administrative table), else 0.
		/// </summary>
		public int ConversionNeeded(string directory)
		{
			_Directory = directory;
			if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
				return 0;
			if (!File.Exists(Path.Combine(directory, OldDatabase)))
				return 0;
			if (File.Exists(Path.Combine(directory, CurrentFormatMarker)) || CatalogStore.Exists(directory))
				return 0;
			return 1;
		}

		/// <summary>
		/// Converts the old catalog of the folder last asked about. The old file is checked to be a
		/// Jet database; its tables are not read here (the stand-in has no Jet reader), so the new
		/// catalog starts empty and records what it was converted from; the next vacuum fills it.
		/// The old file stays where it is.
		/// </summary>
		public void Convert()
		{
			if (ConversionNeeded(_Directory) == 0)
				throw new InvalidOperationException("No catalog to convert in " + _Directory + ".");
			Report(0.0);

			string oldFile = Path.Combine(_Directory, OldDatabase);
			byte[] header = new byte[19];
			using (FileStream fs = new FileStream(oldFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				if (fs.Read(header, 0, header.Length) != header.Length
					|| System.Text.Encoding.ASCII.GetString(header, 4, 15) != "Standard Jet DB")
					throw new InvalidDataException(oldFile + " is not a catalog database.");
			}
			Report(0.5);

			CatalogStore store = CatalogStore.Open(_Directory);
			store.Change(delegate { store.ConvertedFrom = oldFile; });
			Report(1.0);
		}

		void Report(double fraction)
		{
			if (_Callback != null)
				_Callback.UpdateProgress(ref fraction);
		}
	}
}
