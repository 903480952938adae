using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Moving a node one place among its siblings (the owner stores the new order), and the notice
/// that a drop has moved a node.
/// </summary>
public partial class ExtendedTreeListControl
{
    /// <summary>Raised after DoDropElement has moved a node; the event's node is the moved one.</summary>
    public event EventHandler<NodeEventArgs> MovedElementWithDragAndDrop;

    /// <summary>Moves the node one place up among its siblings; the first one stays.</summary>
    public void MoveItemUpByOne(TreeListNode node)
    {
        var index = GetNodeIndex(node);
        if (index > 0) SetNodeIndex(node, index - 1);
    }

    /// <summary>Moves the node one place down among its siblings; the last one stays.</summary>
    public void MoveItemDownByOne(TreeListNode node)
    {
        var index = GetNodeIndex(node);
        var count = node?.Owner?.Count ?? 0;
        if (index >= 0 && index < count - 1) SetNodeIndex(node, index + 1);
    }

    protected virtual void OnMovedElementWithDragAndDrop(TreeListNode node)
    {
        MovedElementWithDragAndDrop?.Invoke(this, new NodeEventArgs(node));
    }
}
