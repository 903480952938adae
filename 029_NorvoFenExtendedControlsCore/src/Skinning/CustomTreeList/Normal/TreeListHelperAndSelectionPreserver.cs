/*
 * Applies a fixed read-only, lineless look to a TreeList, and saves and later restores a
 * MyTreeList's focused node, selected node and top visible row. The preserver records the state in
 * its constructor and puts it back when Dispose is called, so the code that rebuilds the tree
 * belongs between the two, for example in a using block. When the tree has a key field, nodes are
 * matched by that field's value. Otherwise they are matched by node Id. The last type is event
 * data holding a node and a Show flag that starts as true.
 */
using DevExpress.Utils.Menu;
using System;
using System.Resources;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal
{
    public static class TreeListHelper
    {
        /// <summary>
        /// Turns off editing and hides the column headers, indicator, grid lines and focus
        /// rectangle, while keeping root lines and expand buttons.
        /// </summary>
        public static void ConfigureTreeUI(TreeList treeView)
        {

            treeView.OptionsBehavior.ImmediateEditor = false;
            treeView.OptionsBehavior.Editable = false;
            treeView.OptionsView.AllowGlyphSkinning = true;
            treeView.OptionsView.ShowColumns = false;
            treeView.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            treeView.OptionsView.ShowIndentAsRowStyle = true;
            treeView.OptionsView.ShowIndicator = false;
            treeView.OptionsView.ShowHorzLines = false;
            treeView.OptionsView.ShowVertLines = false;
            treeView.OptionsView.ShowRoot = true;
            treeView.OptionsView.ShowButtons = true;
        }
    }

    public class TreeListSelectionPreserver : IDisposable
    {
        readonly MyTreeList _treeList;
        bool _disposed;
        int _focusedNodeId;
        int _selectedNodeId;
        int _topNodeIndex;
        string _keyFieldName;
        object _focusedKey;
        object _selectedKey;


        public TreeListSelectionPreserver(MyTreeList treeList)
        {
            _treeList = treeList;

            push();
        }

        void push()
        {
            // -1 marks that no node was focused; pop skips the restore for any negative id, so the
            // tree's focus is then left as it is.
            _focusedNodeId = _treeList.FocusedNode?.Id ?? -1; 
            _selectedNodeId = _treeList.SelectedNode?.Id ?? -1;
            _topNodeIndex = _treeList.TopVisibleNodeIndex;
            // A tree bound to data gets new nodes when it is filled again: there the nodes are
            // found again by their key field value.
            _keyFieldName = _treeList.KeyFieldName;
            if (!string.IsNullOrEmpty(_keyFieldName))
            {
                _focusedKey = _treeList.FocusedNode?[_keyFieldName];
                _selectedKey = _treeList.SelectedNode?[_keyFieldName];
            }
        }

        /// <summary>
        /// Without a key field only the Id is compared. With a key field, a stored null key never
        /// matches, so a node whose key was null is not found again.
        /// </summary>
        bool isNode(TreeListNode node, int id, object key) =>
            node != null && (string.IsNullOrEmpty(_keyFieldName) ? node.Id == id : key != null && Equals(node[_keyFieldName], key));


        void pop()
        {
            if (_focusedNodeId >= 0)
            { 
                _treeList.Traverse(traverseInfo =>
                {
                    if(isNode(traverseInfo.Node, _focusedNodeId, _focusedKey))
                    {
                        _treeList.FocusedNode = traverseInfo.Node;
                        _treeList.FocusedNode.EnsureVisible();
                        // Abort ends the walk at the first match, so if several nodes share a key,
                        // the first one visited wins.
                        traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Abort;
                    }
                });
            }

            if(_selectedNodeId >= 0)
            {
                _treeList.Traverse(traverseInfo =>
                {
                    if (isNode(traverseInfo.Node, _selectedNodeId, _selectedKey))
                    {
                        _treeList.SelectedNode = traverseInfo.Node;
                        _treeList.SelectedNode.EnsureVisible();
                        traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Abort;
                    }
                });
            }

            // Scroll position is restored last, because the EnsureVisible calls above may have
            // scrolled the tree.
            _treeList.TopVisibleNodeIndex = _topNodeIndex;
        }


        /// <summary>
        /// Guarded so the state is restored only once, and only by Dispose; the finalizer runs
        /// off the UI thread and leaves the tree alone.
        /// </summary>
        void doDispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                    pop();

                _disposed = true;
            }
        }

        ~TreeListSelectionPreserver() => doDispose(false);

        void IDisposable.Dispose()
        {
            doDispose(true);

            // The state has already been restored, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }
    }

    public class WantShowHoverMenuIconEventArgs : EventArgs
    {
        public WantShowHoverMenuIconEventArgs(TreeListNode node)
        {
            Node = node;
            // Show starts as true, so the value stays true unless a handler changes it.
            Show = true;
        }

        public TreeListNode Node { get; }
        public bool Show { get; set; }
    }
}
