// Stand-in for the image catalog engine's client-data COM object (IXVEVO.CUE.ImageManager.ClientData.Interop):
// the file data a caller attaches to an asset (ClientData) before handing an asset list to the engine.
using System;

namespace IXVEVO.CUE.ImageManager.ClientData.Interop
{
	public interface IClientData
	{
		/// <summary>Catalog ID of the asset, 0 when the engine is to match it by its source file.</summary>
		int ImageID { get; set; }
		int FileSize { get; set; }
		DateTime FileModificationDate { get; set; }
		DateTime PresentationDate { get; set; }
		/// <summary>0 undetermined (the engine finds the date), 1 manual, 2 EXIF date, 3 EXIF digitized, 4 file system.</summary>
		short PresentationDateSource { get; set; }
	}

	public class ClientDataClass : IClientData
	{
		public int ImageID { get; set; }
		public int FileSize { get; set; }
		public DateTime FileModificationDate { get; set; }
		public DateTime PresentationDate { get; set; }
		public short PresentationDateSource { get; set; }
	}
}
