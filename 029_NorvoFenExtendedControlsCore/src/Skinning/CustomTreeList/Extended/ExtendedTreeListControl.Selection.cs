using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Selection events of the tree: AfterSelect right after the selected node changed, and
/// AfterSelectDelayed once the selection has rested for a moment (so that moving through the tree
/// with the keyboard does not load each node passed on the way).
/// </summary>
public partial class ExtendedTreeListControl
{
    /// <summary>How long the selection must rest before AfterSelectDelayed is raised.</summary>
    private const int AfterSelectDelayMilliseconds = 300;

    private System.Windows.Forms.Timer _afterSelectDelayTimer;

    /// <summary>Raised right after the selected node changed.</summary>
    public event EventHandler AfterSelect;

    /// <summary>Raised when the selected node did not change for a moment after a change.</summary>
    public event EventHandler AfterSelectDelayed;

    /// <summary>Raised after the children of a node that were not loaded yet were filled.</summary>
    public event AfterRefreshExtendedTreeDynamicChildsEventHandler AfterRefreshExtendedDynamicChildren;

    /// <summary>
    /// Whether the item of a node is its data record (<see cref="DevExpress.XtraTreeList.TreeList.GetDataRecordByNode"/>,
    /// for trees bound to a data source) rather than its tag.
    /// </summary>
    [DefaultValue(false)]
    public bool AllowGetDataRecordByNode { get; set; }

    /// <summary>The item a node stands for: its data record or its tag (see <see cref="AllowGetDataRecordByNode"/>).</summary>
    protected object GetNodeItem(TreeListNode node)
    {
        if (node == null) return null;
        return AllowGetDataRecordByNode ? GetDataRecordByNode(node) : node.Tag;
    }

    private void initializeSelectionEvents()
    {
        FocusedNodeChanged += (_, _) =>
        {
            OnAfterSelect(EventArgs.Empty);
            restartAfterSelectDelay();
        };
    }

    private void restartAfterSelectDelay()
    {
        if (_afterSelectDelayTimer == null)
        {
            _afterSelectDelayTimer = new System.Windows.Forms.Timer { Interval = AfterSelectDelayMilliseconds };
            _afterSelectDelayTimer.Tick += (_, _) =>
            {
                _afterSelectDelayTimer.Stop();
                if (!IsDisposed) OnAfterSelectDelayed(EventArgs.Empty);
            };
        }

        _afterSelectDelayTimer.Stop();
        _afterSelectDelayTimer.Start();
    }

    protected virtual void OnAfterSelect(EventArgs args)
    {
        AfterSelect?.Invoke(this, args);
    }

    protected virtual void OnAfterSelectDelayed(EventArgs args)
    {
        AfterSelectDelayed?.Invoke(this, args);
    }

    /// <summary>
    /// Loads the children of the node now if they were not loaded yet (it still has the dummy
    /// child); true when they were loaded by this call, false when they were there already.
    /// </summary>
    public bool CheckRefreshDynamicChildren(TreeListNode node)
    {
        return refreshDynamicChildren(node);
    }

    /// <summary>Focuses the node and makes it the only selected one.</summary>
    public void SelectNodeIntelligent(TreeListNode node)
    {
        SelectedNode = node;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _afterSelectDelayTimer?.Dispose();
            _afterSelectDelayTimer = null;
        }

        base.Dispose(disposing);
    }
}
