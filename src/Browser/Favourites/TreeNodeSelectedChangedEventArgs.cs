using System;

namespace Lanrabex.Browser.Favourites
{
	/// <summary>
	/// Raised by a node when the selection of the node or one of its children changes.
	/// </summary>
	public class TreeNodeSelectedChangedEventArgs : EventArgs
	{
		public TreeNodeSelectedChangedEventArgs(ITreeNode treeNode)
		{
			TreeNode = treeNode;
		}

		public ITreeNode TreeNode { get; }
	}
}
