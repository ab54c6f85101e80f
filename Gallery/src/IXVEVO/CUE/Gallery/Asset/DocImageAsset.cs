/*
 * Document image asset, created by AssetBase.CreateDocAsset for matching extensions.
 */
namespace IXVEVO.CUE.Gallery.Asset
{
	public class DocImageAsset : AssetBase
	{
		public DocImageAsset()
		{
		}
	}
}
