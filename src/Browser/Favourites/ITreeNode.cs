/*
 * A node in a favourites tree that links to its parent and tracks whether it is selected and
 * selectable. It reports child selection through the ChildSelected event and is XML-convertible.
 */
using System;

namespace Lanrabex.Browser.Favourites
{
    public interface ITreeNode : Calcium.IO.IXmlConvertible
    {
        ITreeNode Parent { get; set; }
        bool Selected { get; set; }
        bool Selectable { get; set; }
        string VisualState { get; set; }
        object Content { get; }
        event EventHandler<TreeNodeSelectedChangedEventArgs> ChildSelected;
    }
}
