using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// The selected node as a path of node texts from the root (to store the selection between two
/// sessions and select the same node again), and reloading a node's children.
/// </summary>
public partial class ExtendedTreeListControl
{
    /// <summary>The texts of the selected node and its parents, root first; null without a selection.</summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string[] CurrentSelectedNodePath
    {
        get
        {
            var node = SelectedNode;
            if (node == null) return null;

            var path = new List<string>();
            for (var current = node; current != null; current = current.ParentNode)
            {
                path.Insert(0, current.GetDisplayText(0));
            }

            return path.ToArray();
        }
    }

    /// <summary>
    /// Selects the node the path of texts leads to, loading not yet loaded children on the way;
    /// where the path breaks off, the last node found is selected. False when not all of the path
    /// was found.
    /// </summary>
    public bool SelectNodePath(string[] path)
    {
        if (path == null || path.Length == 0) return false;

        TreeListNode found = null;
        var matched = 0;
        var nodes = Nodes;
        foreach (var text in path)
        {
            var next = nodes.Cast<TreeListNode>().FirstOrDefault(n => n.Tag != DynamicChildDummyTag && n.GetDisplayText(0) == text);
            if (next == null) break;
            found = next;
            matched++;
            refreshDynamicChildren(found);
            nodes = found.Nodes;
        }

        if (found == null) return false;
        for (var parent = found.ParentNode; parent != null; parent = parent.ParentNode) parent.Expanded = true;
        SelectedNode = found;
        found.EnsureVisible();
        return matched == path.Length;
    }

    /// <summary>
    /// Removes the node's children and has them filled again (<see cref="RefreshDynamicChildren"/>),
    /// e.g. after pages were added below it elsewhere.
    /// </summary>
    public void ReloadChildren(TreeListNode node)
    {
        if (node == null) return;

        BeginUpdate();
        try
        {
            node.Nodes.Clear();
            OnRefreshDynamicChildren(new RefreshExtendedTreeDynamicChildrenEventArgs(node));
        }
        finally
        {
            EndUpdate();
        }

        var afterArgs = new AfterRefreshExtendedTreeDynamicChildrenEventArgs(node);
        AfterRefreshDynamicChildren?.Invoke(this, afterArgs);
        AfterRefreshExtendedDynamicChildren?.Invoke(this, afterArgs);
    }
}
