using System;
using System.Xml.Linq;
using Calcium.ComponentModel;

namespace Lanrabex.Browser.Favourites
{
	/// <summary>
	/// A node of the bookmarks tree (or of a history list): its content, parent and selection.
	/// Selecting or deselecting a node raises ChildSelected.
	/// </summary>
	public abstract class TreeNodeBase : ObservableBase, ITreeNode
	{
		/// <summary>
		/// Gives lists and groups distinct ids.
		/// </summary>
		public static int ListIdCounter;

		bool selected, selectable;
		string visualState;

		public event EventHandler<TreeNodeSelectedChangedEventArgs> ChildSelected;

		public ITreeNode Parent { get; set; }

		public object Content { get; set; }

		public bool Selected
		{
			get => selected;
			set
			{
				if (Set(ref selected, value) == AssignmentResult.Success)
					ChildSelected?.Invoke(this, new TreeNodeSelectedChangedEventArgs(this));
			}
		}

		public bool Selectable
		{
			get => selectable;
			set => Set(ref selectable, value);
		}

		public string VisualState
		{
			get => visualState;
			set => Set(ref visualState, value);
		}

		public virtual XElement ToXElement() => (Content as Calcium.IO.IXmlConvertible)?.ToXElement();

		public virtual void FromXElement(XElement element) => (Content as Calcium.IO.IXmlConvertible)?.FromXElement(element);
	}

	/// <summary>
	/// A node with children, e.g. a bookmarks folder.
	/// </summary>
	public class TreeNode : TreeNodeBase
	{
		public System.Collections.Generic.IList<ITreeNode> Children { get; } = new System.Collections.ObjectModel.ObservableCollection<ITreeNode>();
	}

	/// <summary>
	/// A node without children, e.g. a bookmark.
	/// </summary>
	public class LeafNode : TreeNodeBase
	{
	}
}
