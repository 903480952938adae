using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Visits the nodes of an <see cref="ExtendedTreeListControl"/>; sets
/// <see cref="ExtendedTreeTraverseInfo.TreeTraversalContinueType"/> to stop early.
/// </summary>
public interface IExtendedTreeTraverser
{
    void TraverseNode(ExtendedTreeTraverseInfo info);
}

/// <summary>
/// Tree list with a single selected node, cancellable selection (BeforeSelect), depth-first
/// traversal and children loaded on first expand: a node gets a dummy child so it shows the
/// expand button, and expanding it raises RefreshDynamicChildren to fill the real children.
/// </summary>
public partial class ExtendedTreeListControl : TreeList
{
    /// <summary>Tag of the dummy child that stands for children not loaded yet.</summary>
    private static readonly object DynamicChildDummyTag = new();

    public ExtendedTreeListControl()
    {
        BeforeFocusNode += (_, e) =>
        {
            if (e.Node == null || e.OldNode == e.Node) return;
            var args = new BeforeSelectEventArgs(e.Node);
            BeforeSelect?.Invoke(this, args);
            e.CanFocus = !args.Cancel;
        };
        BeforeExpand += (_, e) => refreshDynamicChildren(e.Node);
        initializeSelectionEvents();
    }

    /// <summary>
    /// Whether derived trees paint their own hover and selection look; off, they paint at most a
    /// flat background (see <see cref="WantNormalBackground"/>).
    /// </summary>
    [DefaultValue(true)]
    public bool WantExtendedMode { get; set; } = true;

    /// <summary>Outside extended mode: whether the skin's tree background is painted.</summary>
    [DefaultValue(false)]
    public bool WantNormalBackground { get; set; }

    private readonly Dictionary<TreeListNode, bool> _boldNodes = new();
    private readonly Dictionary<TreeListNode, System.Drawing.Color> _nodeForeColors = new();

    /// <summary>Draws the node's text bold (or normal again).</summary>
    public void SetNodeBold(TreeListNode node, bool bold)
    {
        if (node == null) return;
        if (bold) _boldNodes[node] = true; else _boldNodes.Remove(node);
        Invalidate();
    }

    /// <summary>Draws the node's text in the colour; <see cref="System.Drawing.Color.Empty"/> gives the normal colour.</summary>
    public void SetNodeForeColor(TreeListNode node, System.Drawing.Color color)
    {
        if (node == null) return;
        if (color.IsEmpty) _nodeForeColors.Remove(node); else _nodeForeColors[node] = color;
        Invalidate();
    }

    protected override DevExpress.Utils.AppearanceObject RaiseGetCustomNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
    {
        var appearance = base.RaiseGetCustomNodeCellStyle(e);
        if (_boldNodes.ContainsKey(e.Node))
            e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, e.Appearance.Font.Style | System.Drawing.FontStyle.Bold);
        if (_nodeForeColors.TryGetValue(e.Node, out var color))
        {
            e.Appearance.ForeColor = color;
            e.Appearance.Options.UseForeColor = true;
        }
        return appearance;
    }

    /// <summary>Raised before a node gets selected; Cancel keeps the current one.</summary>
    public event EventHandler<BeforeSelectEventArgs> BeforeSelect;

    /// <summary>Raised when a node with not yet loaded children is expanded: fill them now.</summary>
    public event EventHandler<RefreshExtendedTreeDynamicChildrenEventArgs> RefreshDynamicChildren;

    /// <summary>Raised after the children of such a node were filled.</summary>
    public event EventHandler<AfterRefreshExtendedTreeDynamicChildrenEventArgs> AfterRefreshDynamicChildren;

    /// <summary>
    /// The selected node: the focused node, which is also the only node in the selection.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TreeListNode SelectedNode
    {
        get => FocusedNode ?? (Selection.Count > 0 ? Selection[0] : null);
        set
        {
            FocusedNode = value;
            // Selection follows only when the focus change was not cancelled.
            if (FocusedNode == value)
            {
                Selection.Set(value);
            }
        }
    }

    /// <summary>The selected nodes, in the order they were selected.</summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MyTreeListNodeList SelectedNodes => new(Selection) { Tree = this };

    /// <summary>Whether node lies somewhere below parent.</summary>
    public static bool IsChildNodeOf(TreeListNode node, TreeListNode parent)
    {
        for (var current = node?.ParentNode; current != null; current = current.ParentNode)
        {
            if (current == parent) return true;
        }

        return false;
    }

    /// <summary>
    /// Gives the node a dummy child, so it shows an expand button; its real children are asked for
    /// (RefreshDynamicChildren) when it is expanded.
    /// </summary>
    public static TreeListNode AddDynamicChildDummyNode(TreeListNode parent)
    {
        var dummy = parent.Nodes.Add(new object[] { string.Empty });
        dummy.Tag = DynamicChildDummyTag;
        return dummy;
    }

    /// <summary>Visits all nodes depth first (a node before its children).</summary>
    public void Traverse(ExtendedTreeTraverser action)
    {
        traverse(Nodes, info => action(info), null);
    }

    /// <summary>Visits all nodes depth first with the traverser.</summary>
    public void Traverse(IExtendedTreeTraverser traverser, object tag = null)
    {
        Traverse(null, traverser, tag);
    }

    /// <summary>Visits node and all nodes below it depth first; a null node visits the whole tree.</summary>
    public void Traverse(TreeListNode node, IExtendedTreeTraverser traverser, object tag = null)
    {
        if (node == null)
        {
            traverse(Nodes, traverser.TraverseNode, tag);
            return;
        }

        var info = new ExtendedTreeTraverseInfo(node, tag);
        traverser.TraverseNode(info);
        if (info.TreeTraversalContinueType == ExtendedTreeTraversalContinueType.Continue)
        {
            traverse(node.Nodes, traverser.TraverseNode, tag);
        }
    }

    /// <summary>Returns false once a visit asked to abort.</summary>
    private static bool traverse(TreeListNodes nodes, Action<ExtendedTreeTraverseInfo> visit, object tag)
    {
        foreach (TreeListNode node in nodes.Cast<TreeListNode>().ToList())
        {
            if (node.Tag == DynamicChildDummyTag) continue;

            var info = new ExtendedTreeTraverseInfo(node, tag);
            visit(info);
            if (info.TreeTraversalContinueType == ExtendedTreeTraversalContinueType.Abort ||
                (info.TreeTraversalContinueType != ExtendedTreeTraversalContinueType.SkipChilds && !traverse(node.Nodes, visit, tag)))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>Loads the children of the node if they were not loaded yet; true when it did.</summary>
    private bool refreshDynamicChildren(TreeListNode node)
    {
        var dummies = node?.Nodes.Cast<TreeListNode>().Where(n => n.Tag == DynamicChildDummyTag).ToList();
        if (dummies == null || dummies.Count == 0) return false;

        foreach (var dummy in dummies)
        {
            node.Nodes.Remove(dummy);
        }

        OnRefreshDynamicChildren(new RefreshExtendedTreeDynamicChildrenEventArgs(node));
        var afterArgs = new AfterRefreshExtendedTreeDynamicChildrenEventArgs(node);
        AfterRefreshDynamicChildren?.Invoke(this, afterArgs);
        AfterRefreshExtendedDynamicChildren?.Invoke(this, afterArgs);
        return true;
    }

    /// <summary>Fills the children of an expanded node: raises <see cref="RefreshDynamicChildren"/>;
    /// a derived tree may fill them itself.</summary>
    protected virtual void OnRefreshDynamicChildren(RefreshExtendedTreeDynamicChildrenEventArgs args)
    {
        RefreshDynamicChildren?.Invoke(this, args);
    }

    /// <summary>Arguments of <see cref="BeforeSelect"/>.</summary>
    public class BeforeSelectEventArgs : CancelEventArgs
    {
        public BeforeSelectEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }
}
