using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

// Two WinForms UI threads at once crash or hang Mono's WinForms: the test classes of this assembly run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorvoFen.ExtendedControls.Core.Tests;

public class TreeCheckTests
{
    [Fact]
    public void Checking_a_node_checks_its_children_and_marks_a_partly_checked_parent()
    {
        using var tree = new MyTreeList();
        var root = tree.AppendNode(new object[] { "root" }, null);
        var first = tree.AppendNode(new object[] { "first" }, root);
        var second = tree.AppendNode(new object[] { "second" }, root);
        var grandChild = tree.AppendNode(new object[] { "grand child" }, first);

        tree.SetNodeCheckState(first, CheckState.Checked);
        Assert.Equal(CheckState.Checked, grandChild.CheckState);
        Assert.Equal(CheckState.Indeterminate, root.CheckState);

        tree.SetNodeCheckState(second, CheckState.Checked);
        Assert.Equal(CheckState.Checked, root.CheckState);

        tree.AutoCheckChilds = false;
        tree.AutoCheckParents = false;
        tree.SetNodeCheckState(first, CheckState.Unchecked);
        Assert.Equal(CheckState.Checked, grandChild.CheckState);
        Assert.Equal(CheckState.Checked, root.CheckState);
    }
}

public class TreeSelectionPreserverTests
{
    [Fact]
    public void A_refilled_tree_selects_the_nodes_with_the_same_keys_again()
    {
        using var tree = new MyTreeList { KeyFieldName = "ID" };
        tree.Columns.AddField("ID");
        void fill()
        {
            tree.Nodes.Clear();
            foreach (var id in new[] { 1, 2, 3 }) tree.AppendNode(new object[] { id }, null);
        }
        fill();
        tree.SelectedNode = tree.Nodes[1];

        using (new NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal.TreeListSelectionPreserver(tree))
        {
            fill();
        }

        Assert.Equal(2, tree.FocusedNode["ID"]);
        Assert.Equal(1, tree.SelectionCount);
        Assert.Same(tree.FocusedNode, tree.Selection[0]);
    }
}

public class TreeTraversalTests
{
    [Fact]
    public void Skipping_a_node_leaves_out_its_children_and_stopping_ends_the_walk()
    {
        using var tree = new NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended.ExtendedTreeListControl();
        var first = tree.AppendNode(new object[] { "first" }, null);
        tree.AppendNode(new object[] { "first child" }, first);
        var second = tree.AppendNode(new object[] { "second" }, null);
        tree.AppendNode(new object[] { "second child" }, second);
        tree.AppendNode(new object[] { "third" }, null);

        var visited = new List<string>();
        tree.Traverse(info =>
        {
            visited.Add((string)info.Node[0]);
            info.TreeTraversalContinueType = info.Node == first
                ? NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended.ExtendedTreeTraversalContinueType.SkipChilds
                : (string)info.Node[0] == "second child"
                    ? NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended.ExtendedTreeTraversalContinueType.Stop
                    : NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended.ExtendedTreeTraversalContinueType.WalkChilds;
        });

        Assert.Equal(new[] { "first", "second", "second child" }, visited);
    }
}

public class TreeMovingTests
{
    [Fact]
    public void Moving_by_one_stays_among_the_siblings_and_a_drop_reports_the_moved_node()
    {
        using var tree = new NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended.ExtendedTreeListControl();
        var first = tree.AppendNode(new object[] { "first" }, null);
        var second = tree.AppendNode(new object[] { "second" }, null);
        var third = tree.AppendNode(new object[] { "third" }, null);
        string[] order() => tree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => (string)n[0]).ToArray();

        tree.MoveItemUpByOne(first);
        tree.MoveItemDownByOne(third);
        Assert.Equal(new[] { "first", "second", "third" }, order());

        tree.MoveItemUpByOne(third);
        tree.MoveItemDownByOne(first);
        Assert.Equal(new[] { "third", "first", "second" }, order());

        DevExpress.XtraTreeList.Nodes.TreeListNode moved = null;
        tree.MovedElementWithDragAndDrop += (_, e) => moved = e.Node;
        tree.DoDropElement(first, third, NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended.ExtendedTreeDropOperationType.Before, null, false);
        Assert.Equal(new[] { "first", "third", "second" }, order());
        Assert.Same(first, moved);
    }
}
