using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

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
