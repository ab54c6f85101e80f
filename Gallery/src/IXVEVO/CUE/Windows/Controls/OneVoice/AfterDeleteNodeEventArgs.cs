/*
 * Carries the tree nodes on either side of a removed node to handlers once the deletion is done;
 * both are set once in the constructor and exposed read-only.
 */
using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for AfterDeleteNodeEventArgs.
	/// </summary>
	public class AfterDeleteNodeEventArgs : EventArgs
	{
		private TreeNode _PreviousNode = null;
		private TreeNode _NextNode = null;

		/// <summary>
		/// Neither argument is checked, so a null node reaches handlers unchanged.
		/// </summary>
		public AfterDeleteNodeEventArgs(TreeNode previousNode, TreeNode nextNode)
		{
			_PreviousNode = previousNode;
			_NextNode = nextNode;
		}
	
		public TreeNode PreviousNode
		{
			get 
			{
				return _PreviousNode;
			}
		}
	
		public TreeNode NextNode
		{
			get 
			{
				return _NextNode;
			}
		}
	}
}
