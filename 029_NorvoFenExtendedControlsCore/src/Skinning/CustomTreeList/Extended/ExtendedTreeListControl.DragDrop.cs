using DevExpress.XtraTreeList.Nodes;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Carrying out a drop: the dragged node is moved in the tree, and when it got another parent, its
/// item (tag or data record) takes and stores the new parent's item.
/// </summary>
public partial class ExtendedTreeListControl
{
    /// <summary>
    /// Moves sourceNode relative to targetNode (as last child, or in front of or behind it). The
    /// store information is handed on unchanged to the caller's items; this tree keeps none.
    /// With selectDroppedNode the moved node gets selected.
    /// </summary>
    public void DoDropElement(TreeListNode sourceNode, TreeListNode targetNode, ExtendedTreeDropOperationType op,
        object storeInformation, bool selectDroppedNode)
    {
        if (sourceNode == null || targetNode == null || sourceNode == targetNode) return;

        var oldParent = sourceNode.ParentNode;
        TreeListNode newParent;

        BeginUpdate();
        try
        {
            switch (op)
            {
                case ExtendedTreeDropOperationType.AsChild:
                    // Children that were not loaded yet are loaded first, so the node lands among them.
                    refreshDynamicChildren(targetNode);
                    newParent = targetNode;
                    if (!MoveNode(sourceNode, targetNode)) return;
                    break;

                case ExtendedTreeDropOperationType.Before:
                case ExtendedTreeDropOperationType.After:
                    newParent = targetNode.ParentNode;
                    if (newParent != oldParent && !MoveNode(sourceNode, newParent)) return;
                    var targetIndex = GetNodeIndex(targetNode);
                    var sourceIndex = GetNodeIndex(sourceNode);
                    // Taking the node out first shifts the target one up when it stood behind it.
                    if (sourceIndex >= 0 && sourceIndex < targetIndex) targetIndex--;
                    SetNodeIndex(sourceNode, op == ExtendedTreeDropOperationType.Before ? targetIndex : targetIndex + 1);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(op), op, null);
            }
        }
        finally
        {
            EndUpdate();
        }

        if (newParent != oldParent && GetNodeItem(sourceNode) is IExtendedTreeHierarchy item)
        {
            item.SetAndStoreNewParent(GetParentHierarchyItem(newParent));
        }

        OnMovedElementWithDragAndDrop(sourceNode);

        if (selectDroppedNode)
        {
            SelectedNode = sourceNode;
        }
    }

    /// <summary>
    /// The item that a node dropped below newParentNode gets as its parent: the parent node's item;
    /// null (the root level) when there is no parent node.
    /// </summary>
    protected virtual IExtendedTreeHierarchy GetParentHierarchyItem(TreeListNode newParentNode)
    {
        return GetNodeItem(newParentNode) as IExtendedTreeHierarchy;
    }
}
