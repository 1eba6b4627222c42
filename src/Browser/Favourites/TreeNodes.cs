using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Linq;
using Calcium.ComponentModel;

namespace Lanrabex.Browser.Favourites
{
	/// <summary>
	/// A node of the bookmarks and history trees: what it shows (Content), its parent and its
	/// selection. A change of selection is raised as ChildSelected on the node and its parents.
	/// </summary>
	public abstract class TreeNodeBase : ObservableBase, ITreeNode
	{
		/// <summary>
		/// Gives each grouped list of nodes its own id.
		/// </summary>
		public static int ListIdCounter;

		bool selected, selectable;
		string visualState;

		public ITreeNode Parent { get; set; }

		public object Content { get; set; }

		public bool Selected
		{
			get => selected;
			set
			{
				if (Assign(ref selected, value, nameof(Selected)))
				{
					OnChildSelected(new TreeNodeSelectedChangedEventArgs(this));
				}
			}
		}

		/// <summary>Sets Selected without raising ChildSelected.</summary>
		public void SetSelectedWithoutRaisingEvent(bool value) => Assign(ref selected, value, nameof(Selected));

		public bool Selectable { get => selectable; set => Assign(ref selectable, value, nameof(Selectable)); }

		public string VisualState { get => visualState; set => Assign(ref visualState, value, nameof(VisualState)); }

		public event EventHandler<TreeNodeSelectedChangedEventArgs> ChildSelected;

		protected internal void OnChildSelected(TreeNodeSelectedChangedEventArgs e)
		{
			ChildSelected?.Invoke(this, e);
			(Parent as TreeNodeBase)?.OnChildSelected(e);
		}

		bool Assign<T>(ref T field, T value, string propertyName)
		{
			if (Equals(field, value))
			{
				return false;
			}
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		public virtual XElement ToXElement()
		{
			return new XElement(GetType().Name, (Content as Calcium.IO.IXmlConvertible)?.ToXElement());
		}

		public virtual void FromXElement(XElement element)
		{
		}
	}

	/// <summary>
	/// A node with children; adding a child makes this node its parent.
	/// </summary>
	public class TreeNode : TreeNodeBase
	{
		public TreeNode()
		{
			Children.CollectionChanged += (sender, e) =>
			{
				if (e.Action == NotifyCollectionChangedAction.Add)
				{
					foreach (ITreeNode child in e.NewItems)
					{
						child.Parent = this;
					}
				}
			};
		}

		public ObservableCollection<ITreeNode> Children { get; } = new ObservableCollection<ITreeNode>();
	}

	/// <summary>
	/// A node without children.
	/// </summary>
	public class LeafNode : TreeNodeBase
	{
	}

	/// <summary>
	/// A folder of bookmarks, or the heading of a group of history items.
	/// </summary>
	public class Folder
	{
		public string Title { get; set; }
	}
}
