using System;
using LTANNLib;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Carries the annotation tool the user selected
	/// </summary>
	public class AnnotationSelectionEventArgs : EventArgs
	{
		/// <summary>
		/// OpenDocControlPanel passes this tool to its registered annotation delegate.
		/// </summary>
		public AnnToolConstants _AnnotationTool; 
	}
}
