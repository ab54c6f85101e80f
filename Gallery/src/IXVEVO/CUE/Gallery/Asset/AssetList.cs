/*
 * Stores assets in a list and casts each back to AssetBase when read.
 */
namespace IXVEVO.CUE.Gallery.Asset
{
	public class AssetList : System.Collections.CollectionBase
	{
		// list of assets

		public void Add(AssetBase asset)
		{
			base.List.Add(asset);
		}

		public AssetBase this[int index]
		{
			get
			{
				return (AssetBase)base.List[index];
			}
		}
		


	} // class AssetList
}
