// Stand-in for DevExpress WinForms' TreeListNodesIterator (TreeList.NodesIterator): runs an operation over all nodes of a tree list, depth first.
using System;
using System.Linq;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public class TreeListNodesIterator
    {
        private readonly TreeList _treeList;

        public TreeListNodesIterator(TreeList treeList)
        {
            _treeList = treeList;
        }

        /// <summary>All nodes, depth first.</summary>
        public System.Collections.Generic.IEnumerable<TreeListNode> All => _treeList.AllNodes();

        /// <summary>Calls the operation for every node (a node before its children).</summary>
        public void DoOperation(Action<TreeListNode> operation)
        {
            foreach (var node in _treeList.AllNodes().ToList()) operation(node);
        }
    }
}
