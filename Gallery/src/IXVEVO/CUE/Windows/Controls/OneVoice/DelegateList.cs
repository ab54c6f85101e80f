using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{


	#region	- ToolTip Delegate(s) and Supporting Definitions 
	
	/// <summary>
	/// Inserts an image at the given item index in an image list.
	/// </summary>
	public delegate void DelegateInsertImage( Int32 itemIndex, Image img );
	/// <summary>
	/// Removes images for the given item index.
	/// </summary>
	public delegate void DelegateRemoveImagesFromImageList( Int32 itemIndex );

	#endregion

	// ============================

	#region TabButton Delegate and supporting Args

	public delegate void TabChangedEventHandler(object sender, TabChangedEventArgs args); 
	/// <summary>
	/// Raised before a tab change, where TabChangedEventHandler is raised after it.
	/// </summary>
	public delegate void TabChangingEventHandler(object sender, TabChangingEventArgs args);
	#endregion

	// ============================

	#region  Tab State (unknown, selected, unselected, selecting, unselecting)

	public delegate void TabStateToggledEventHandler(object sender, TabStateToggledEventArgs e);

	#endregion

	// ============================

	#region - SortOrderChangeRequest(s) and Supporting Definitions 

	public delegate void SortOrderChangeEventHandler(object sender, SortOrderChangeEventArgs e); 

	#endregion

	// ============================

	#region Picture and Thumbnails

	#region enum file extension rules
	
	public enum FileExtensionRules
	{	
		/// <summary>
		/// Default rule: the file keeps its original format whatever extension the target name has.
		/// </summary>
		CurrentFileType,		// File type stays the original type - that is the original file format type will be used regardless of extension.  This is the default case.
								//  For example if drop code or "SelectedFile()" specifies "Picture.ext" then "Picture.ext" will be converted to original file type such as Picture.jpg.
		ExtensionForcesTypeChange	// .ext forces the file type.  For example if drop code or "SelectedFile()" specifies "Picture.gif" then "Picture.gif" will be used regardless of the original type.
	};
	#endregion

	// -------------------

	#region PictureSelected	

	public delegate void PictureSelectedEventHandler(object sender, PictureSelectedEventArgs e);
	#endregion

	// -------------------

	#region ThumbnailRequired

	public delegate void ThumbnailRequiredEventHandler(object sender, ThumbnailRequiredEventArgs args);
	#endregion

	// -------------------
	#endregion

	// ============================

	#region TreeView Events

	public delegate void BeforeDeleteNodeEventHandler(object sender, BeforeDeleteNodeEventArgs e);

	/// <summary>
	/// Paired with BeforeDeleteNodeEventHandler, which is raised first for the same node.
	/// </summary>
	public delegate void AfterDeleteNodeEventHandler(object sender, AfterDeleteNodeEventArgs e); 
	#endregion

	// ============================

	#region KnobAndTrack Events

	public delegate void RightLocationChangedEventHandler(object sender, RightLocationChangedEventArgs e); 

	#endregion

	// ============================

	#region - DragDrop

	public delegate void DropEventHandler(object sender, DropEventArgs e); 

	#endregion

	// ============================

	#region - NodeState(s) and Supporting Definitions 

	public delegate void NodeInfoEventHandler(object sender, NodeInfoEventArgs e); 

	/// <summary>
	/// Reuses the standard Windows Forms TreeViewEventArgs rather than its own argument type.
	/// </summary>
	public delegate void NodeChangedStateEventHandler(object sender, TreeViewEventArgs e);

	#endregion

	// ============================

	#region - Mouse Selection(s) and Supporting Definitions ( for Right-Clicking  )

	public delegate void MouseRightClickEventHandler(object sender, MouseRightClickEventArgs e);

	#endregion

	// ============================
}
