/*
 * Lets handlers see the node about to be deleted and its neighbours, and veto the deletion through
 * a writable Cancel flag that starts false; the three nodes are read-only.
 */
using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for BeforeDeleteNodeEventArgs.
	/// </summary>
	public class BeforeDeleteNodeEventArgs : EventArgs
	{
		private TreeNode _DeletedNode = null;
		private TreeNode _PreviousNode = null;
		private TreeNode _NextNode = null;
		private bool _Cancel = false;

		/// <summary>
		/// The parameter order is deleted, next, previous, unlike AfterDeleteNodeEventArgs, which
		/// takes previous before next, so callers must match it.
		/// </summary>
		public BeforeDeleteNodeEventArgs(TreeNode deletedNode, TreeNode nextNode, TreeNode previousNode)
		{
			_DeletedNode = deletedNode;
			_PreviousNode = previousNode;
			_NextNode = nextNode;
		}

		public TreeNode DeletedNode
		{
			get 
			{
				return _DeletedNode;
			}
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

		/// <summary>
		/// Cancel is the only settable member.
		/// </summary>
		public bool Cancel
		{
			get { return _Cancel;}
			set { _Cancel = value;}

		}
	}
}
