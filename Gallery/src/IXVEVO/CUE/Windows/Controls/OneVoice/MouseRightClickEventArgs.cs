/*
 * Reports a right click with the node now selected and the one selected before it, both supplied
 * once through the constructor.
 */
using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for MouseRightClickEventArgs.
	/// </summary>
	public class MouseRightClickEventArgs : EventArgs
	{
		private TreeNode _CurrentSelectedNode = null;
		private TreeNode _PreviousSelectedNode = null;

		/// <summary>
		/// The order is current, then previous; neither is checked, so either may reach handlers as
		/// null.
		/// </summary>
		public MouseRightClickEventArgs(TreeNode currentSelectedNode, TreeNode previousSelectedNode)
		{
			_CurrentSelectedNode = currentSelectedNode;
			_PreviousSelectedNode = previousSelectedNode;
		}
	
		public TreeNode CurrentSelectedNode
		{
			get 
			{
				return _CurrentSelectedNode;
			}
		}
	
		public TreeNode PreviousSelectedNode
		{
			get 
			{
				return _PreviousSelectedNode;
			}
		}
	}
}
