using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Utilities.UndoRedoUtilities
{
	/// <summary>
	/// Objects implementing this interface participate as UI clients in Undo/Redo framework.
	/// </summary>
	public interface IUndoRedoUI
	{
		/// <summary>
		/// true if the ui should be visible, false otherwise
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		/// The UI keeps the enabled state and the description of the next undo step.
		/// </summary>
		bool UndoEnabled { get; set; }

		string UndoDescription { get; set; }

		/// <summary>
		/// This is raised by the UI. The framework, not the UI, carries out the undo.
		/// </summary>
		event System.EventHandler UndoRequested;

		/// <summary>
		/// The redo members mirror the undo members.
		/// </summary>
		bool RedoEnabled { get; set; }
		string RedoDescription { get; set; }
		event System.EventHandler RedoRequested;
	}

}
