/*
 * Defines a node list that can carry its owning tree, a view info class that only passes the tree
 * to its base, and event arguments that carry the node to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

public sealed class MyTreeListNodeList : List<TreeListNode>
{
    public MyTreeListNodeList(IEnumerable<TreeListNode> nodes)
    {
        // A null sequence gives an empty list instead of an exception.
        if (nodes != null)
        {
            AddRange(nodes);
        }
    }

    /// <summary>
    /// The sequence constructor never sets Tree, so it stays null there unless assigned later.
    /// </summary>
    public MyTreeListNodeList(TreeList tree = null)
    {
        Tree = tree;
    }

    public TreeList Tree { get; set; }

    public TreeListNode FirstNode
    {
        get
        {
            // Returns null when the list is empty.
            return this.FirstOrDefault();
        }
    }
}

public class MyTreeListViewInfo : TreeListViewInfo
{
    public MyTreeListViewInfo(TreeList treeList)
        : base(treeList)
    {
    }
}

/// <summary>
/// Carries the node whose dynamic children are to be refreshed.
/// </summary>
public class RefreshExtendedTreeDynamicChildrenEventArgs : EventArgs
{
    public RefreshExtendedTreeDynamicChildrenEventArgs(TreeListNode node)
    {
        this.Node = node;
    }

    public TreeListNode Node { get; private set; }
}
