/*
 * Carries one TreeListNode as event data; the node is set in the constructor and cannot be changed
 * afterwards, since its setter is private.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Reflection.Emit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended
{
    public class AfterRefreshExtendedTreeDynamicChildrenEventArgs : EventArgs
    {
        public AfterRefreshExtendedTreeDynamicChildrenEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }
}
