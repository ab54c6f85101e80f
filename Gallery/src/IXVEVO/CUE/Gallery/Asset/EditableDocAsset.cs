/*
 * Editable document asset, built by AssetBase.CreateDocAsset for editable-document extensions.
 */
namespace IXVEVO.CUE.Gallery.Asset
{
	public class EditableDocAsset : AssetBase
	{
		public EditableDocAsset()
		{
		}
	}
}
