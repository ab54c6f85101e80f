// Stand-in for the image catalog engine's callback interface (IXVEVO.CUE.ImageManager.Interop.ICallback):
// what the engine reports to a registered view. (The gallery's own UpdateSearchCriteria takes the
// gallery's SearchCriteria enum, so it is raised by the gallery itself and is not part of this interface.)
namespace IXVEVO.CUE.ImageManager.Interop
{
	public interface ICallback
	{
		/// <summary>One entry of the display list changed: operation 1 added, 2 deleted, 3 modified.</summary>
		void ModifyDisplayView(short operation, int dispIndex, int imageID);

		/// <summary>The catalog changed (its images, groups or folder lists), here or in another instance or program.</summary>
		void UpdateCatalogView();

		/// <summary>The display list was rebuilt (collection, search, sort or an explicit update).</summary>
		void UpdateDisplayView();

		void UpdateTargetImage(int target, int viewBegin, int viewEnd);

		void UpdateSelectionHighlight(int selectImageID);

		void UpdateSelections();
	}
}
