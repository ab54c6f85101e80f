/*
 * Bundles a node's id, display name and full path strings with the tree node itself, so handlers
 * get the text values directly; all four are read-only after construction.
 */
using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for NodeInfoEventArgs.
	/// </summary>
	public class NodeInfoEventArgs : EventArgs
	{
		/// <summary>
		/// The string fields start empty, but the constructor always overwrites them, so a null
		/// argument leaves the property null rather than empty.
		/// </summary>
		private string _NodeId = string.Empty;
		private string _NodeDisplayName = string.Empty;
		private string _NodeFullPath = string.Empty;
		private TreeNode _CurrentTreeNode = null;

		public NodeInfoEventArgs(string nodeId, string nodeDisplayName, string nodeFullPath, TreeNode currentNode)
		{
			_NodeId = nodeId;
			_NodeDisplayName = nodeDisplayName;
			_NodeFullPath = nodeFullPath;
			_CurrentTreeNode = currentNode;
		}
	
		public string NodeId
		{
			get 
			{
				return _NodeId;
			}
		}

		public string NodeDisplayName
		{
			get 
			{
				return _NodeDisplayName;
			}
		}

		public string NodeFullPath
		{
			get 
			{
				return _NodeFullPath;
			}
		}

		public TreeNode CurrentTreeNode
		{
			get 
			{
				return _CurrentTreeNode;
			}
		}
	}
}
