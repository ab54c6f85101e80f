/*
 * Carries the tree node at a drop together with a string array passed alongside it; both are fixed
 * at construction.
 */
using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for DropEventArgs.
	/// </summary>
	public class DropEventArgs : EventArgs
	{
		private TreeNode _CurrentDropNode = null;
		private string[] _FileInfo = null;

		public DropEventArgs(TreeNode currentDropNode, string[] fileInfo)
		{
			_CurrentDropNode = currentDropNode;
			_FileInfo = fileInfo;
		}

		
	
		public TreeNode CurrentDropNode
		{
			get 
			{
				return _CurrentDropNode;
			}
		}

		/// <summary>
		/// Returns the same array that was passed in, so a handler that changes its elements
		/// changes them for every later reader.
		/// </summary>
		public string[] FileInfo
		{
			get 
			{
				return _FileInfo;
			}
		
		}

		
	}
}
