namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Recovers a single original; PostRecover tells where it went, so that the caller can link the
	/// recovered file with the image.
	/// </summary>
	public class RecoverOriginalOneImageOnly : RecoverOriginal
	{
		public RecoverOriginalOneImageOnly( string originalPath, string vaultFileName )
			: base( originalPath, vaultFileName, new string[] { originalPath } )
		{
		}
	}
}
