// Stand-in for the parts of DevExpress.XtraTreeList that 022 (the main program) uses:
// a node scrolled into view, the node at a point, and option switches of the tree's behaviour,
// find panel, selection and columns.
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList
    {
        /// <summary>The node under a point of the tree's client area (null over no node).</summary>
        public TreeListNode GetNodeAt(Point point) => CalcHitInfo(point).Node;
        public TreeListNode GetNodeAt(int x, int y) => GetNodeAt(new Point(x, y));
    }

    public partial class TreeListOptionsBehavior
    {
        /// <summary>Whether each row is as high as its content needs.</summary>
        public bool AutoNodeHeight { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
    }

    public partial class TreeListOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
    }

    public partial class TreeListOptionsSelection
    {
        public bool SelectNodesOnRightClick { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListOptionsColumn
    {
        public bool AllowMoveToCustomizationForm { get; set; } = true;
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        /// <summary>Expands the node's parents and scrolls the tree so that the node shows.</summary>
        public void EnsureVisible() => TreeList?.MakeNodeVisible(this);
    }
}
