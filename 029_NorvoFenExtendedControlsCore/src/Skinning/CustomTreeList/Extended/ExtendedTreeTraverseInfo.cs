/*
 * Holds one tree node during a traversal, with an optional tag and a flag that the caller can
 * change to decide whether the traversal continues.
 */
using DevExpress.XtraTreeList.Nodes;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

public class ExtendedTreeTraverseInfo
{
    public ExtendedTreeTraverseInfo(TreeListNode node)
    {
        // Every new instance starts as Continue. This constructor leaves Tag null.
        this.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Continue;
        this.Node = node;
    }

    public ExtendedTreeTraverseInfo(TreeListNode node, object tag)
    {
        this.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Continue;
        this.Node = node;
        this.Tag = tag;
    }

    public TreeListNode Node { get; private set; }

    /// <summary>
    /// Only this property has a public setter, so it is the one value that can change after
    /// construction.
    /// </summary>
    public ExtendedTreeTraversalContinueType TreeTraversalContinueType { get; set; }

    public object Tag { get; private set; }
}
