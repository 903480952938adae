using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

public static class TreeListNodeExtensionMethods
{
    /// <summary>
    /// Make the node visible
    /// </summary>
    public static void EnsureVisible(this TreeListNode node)
    {
        if (node != null)
        {
            node.Visible = true;
            // Without a tree only the Visible flag is set.
            node.TreeList?.MakeNodeVisible(node);
        }
    }

    /// <summary>
    /// Get the node text
    /// </summary>
    public static string GetNodeText(this TreeListNode node)
    {
        // Null when the first column's value is not a string.
        return node[0] as string;
    }

    /// <summary>
    /// Select one node in a tree
    /// </summary>
    public static void SelectNode(this TreeListNode node)
    {
        TreeList treeList = node?.TreeList;

        if (treeList != null)
        {
            // Clearing first leaves this node as the only selected one; a null node or a node
            // without a tree changes nothing.
            treeList.Selection.Clear();
            treeList.Selection.AddRemove(node);
            treeList.FocusedNode = node;
        }
    }

    public static void RemoveNode(this TreeListNode node)
    {
        if (node != null)
        {
            // Root nodes sit in the tree's own collection, so a root with no tree is left where it
            // is.
            if (node.ParentNode == null)
            {
                node.TreeList?.Nodes.Remove(node);
            }
            else
            {
                node.ParentNode.Nodes.Remove(node);
            }
        }
    }

    public static void AddNodeRange(this MyTreeListNodeList nodes, IEnumerable<TreeListNode> nodesToAdd)
    {
        nodes.AddRange(nodesToAdd);
    }

    public static int GetIndex(this TreeListNode node)
    {
        // The node must not be null. The result is the zero-based position among siblings, or -1
        // when there is no collection or the node is not found in it.
        TreeListNodes nodes = node.ParentNode == null ? node.TreeList?.Nodes : node.ParentNode.Nodes;

        if (nodes != null)
        {
            int index = 0;

            foreach (TreeListNode nd in nodes)
            {
                if (nd == node)
                {
                    return index;
                }

                index++;
            }
        }

        return -1;
    }

    /// <summary>
    /// Move a node in a tree list to a new parent node
    /// </summary>
    public static void MoveNodeToNewParent(this TreeListNode nodeToMove, TreeListNode newParentNode)
    {
        if (nodeToMove == null)
        {
            throw new ArgumentNullException(nameof(nodeToMove));
        }

        // The node must belong to a tree, or this throws.
        nodeToMove.TreeList.MoveNode(nodeToMove, newParentNode);
    }

    /// <summary>
    /// Simple method to create a new node in a tree list
    /// </summary>
    public static TreeListNode CreateNewNode(this TreeList treeList, TreeListNode parentNode, string name, object tag)
    {
        // -1 is the image index used when none is given.
        return CreateNewNode(treeList, parentNode, name, -1, tag);
    }

    /// <summary>
    /// Simple method to create a new node in a tree list
    /// </summary>
    public static TreeListNode CreateNewNode(this TreeList treeList, TreeListNode parentNode, object[] columns, object tag)
    {
        return CreateNewNode(treeList, parentNode, columns, -1, tag);
    }

    /// <summary>
    /// Create a new node on a tree list by the params specified
    /// </summary>
    public static TreeListNode CreateNewNode(this TreeList treeList, TreeListNode parentNode, string name, int imageIndex, object tag)
    {
        // A null name becomes an empty first column value.
        return CreateNewNode(treeList, parentNode, new object[] { name ?? string.Empty }, imageIndex, tag);
    }

    /// <summary>
    /// Create a new node on a tree list by the params specified
    /// </summary>
    public static TreeListNode CreateNewNode(this TreeList treeList, TreeListNode parentNode, object[] columns, int imageIndex, object tag)
    {
        TreeListNode node = treeList.AppendNode(columns, parentNode, tag);

        // One index serves both states, so the image does not change when the node is selected.
        node.ImageIndex = node.SelectImageIndex = imageIndex;

        return node;
    }

    /// <summary>
    /// Copy a node and all childs to a node in another tree list
    /// </summary>
    public static TreeListNode CloneInsertNode(TreeList sourceTreeList
        , TreeListNode sourceNode, TreeList destinationTreeList, TreeListNode destinationParentNode)
    {
        // Values are copied by column position, so the destination columns are matched by order,
        // not by name.
        System.Collections.ArrayList lstParams = new System.Collections.ArrayList();

        foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in sourceTreeList.Columns)
        {
            lstParams.Add(sourceNode[col]);
        }

        TreeListNode destinationNode = destinationTreeList.AppendNode(lstParams.ToArray(), destinationParentNode
            , sourceNode.Tag);

        // The same Tag object is given to both nodes.
        destinationNode.ImageIndex = destinationNode.SelectImageIndex = sourceNode.ImageIndex;

        if (sourceNode.HasChildren)
        {
            // Each child is appended under the new copy in source order, so the whole subtree is
            // copied depth first.
            foreach (TreeListNode childNode in sourceNode.Nodes)
            {
                CloneInsertNode(sourceTreeList, childNode, destinationTreeList, destinationNode);
            }
        }

        return destinationNode;
    }
}
