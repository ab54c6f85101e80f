/*
 * Audio asset type, created by AssetBase.CreateAsset for audio file extensions.
 */
namespace IXVEVO.CUE.Gallery.Asset
{
	public class AudioAsset : AssetBase
	{
		public AudioAsset()
		{
		}


	} // class AudioAsset
}
