using IXVEVO.CUE.Utilities.UndoRedoUtilities;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// IActivePreviewControl allows parts of external applications that would like to know about 
	/// Undo/Redo with regard to ActivePreview editing to get the editing control from a positive 
	/// hit test, without having to own the UndoRedoManager themselves..
	/// </summary>
	interface IActivePreviewControl
	{
		/// <summary>
		/// Lets code holding only a hit-tested control reach its undo manager without owning one.
		/// </summary>
		Manager UndoRedoManager{get;set;}
	}
}
