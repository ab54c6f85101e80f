namespace IXVEVO.CUE.Utilities.UndoRedoUtilities
{
	/// <summary>
	/// All objects participating in Undo/Redo framework must implement this interface.
	/// </summary>
	public interface IUndoRedoTarget
	{
		/// <summary>
		/// Implementations receive the whole operation collection for the step being undone.
		/// </summary>
		void Undo( OperationCollection operations );
		/// <summary>
		/// This receives the collection for the step being redone.
		/// </summary>
		void Redo( OperationCollection operations );
	}
}
