// Stand-in for the tree list nodes of DevExpress WinForms (TreeListNode, TreeListNodes): a node holds one value per column, its child nodes, tag, images and expand/check state.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>One node of a tree list: cell values by column index, children, tag, images, expanded/checked/visible state.</summary>
    public partial class TreeListNode
    {
        private readonly List<object> _values = new();
        private bool _expanded;
        private bool _visible = true;
        private CheckState _checkState;

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            Nodes = new TreeListNodes(owner?.TreeList, this);
        }

        public int Id { get; }
        internal object DataRecord { get; set; }
        internal IVirtualTreeListData VirtualHandler { get; set; }
        public TreeListNodes Owner { get; internal set; }
        public TreeList TreeList => Owner?.TreeList;
        public TreeListNode ParentNode => Owner?.ParentNode;
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;
        public bool HasChildren => Nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public int Index => Owner?.IndexOf(this) ?? -1;

        public TreeListNode NextNode => Owner != null && Index + 1 < Owner.Count ? Owner[Index + 1] : null;
        public TreeListNode PrevNode => Owner != null && Index > 0 ? Owner[Index - 1] : null;
        public TreeListNode FirstNode => Nodes.FirstNode;
        public TreeListNode LastNode => Nodes.LastNode;

        /// <summary>Expanding asks the tree (BeforeExpand/BeforeCollapse may refuse) and raises AfterExpand/AfterCollapse.</summary>
        public bool Expanded
        {
            get => _expanded;
            set
            {
                if (_expanded == value) return;
                if (TreeList == null) { _expanded = value; return; }
                TreeList.SetNodeExpanded(this, value);
            }
        }

        internal void SetExpandedCore(bool value) => _expanded = value;

        public bool Visible
        {
            get => _visible;
            set { if (_visible == value) return; _visible = value; TreeList?.LayoutChanged(); }
        }

        public bool Selected
        {
            get => TreeList != null && TreeList.Selection.Contains(this);
            set
            {
                if (TreeList == null || Selected == value) return;
                if (value) TreeList.Selection.Add(this); else TreeList.Selection.Remove(this);
            }
        }

        public bool Focused => TreeList != null && TreeList.FocusedNode == this;

        public CheckState CheckState
        {
            get => _checkState;
            set
            {
                if (_checkState == value) return;
                _checkState = value;
                // In virtual mode the new state goes back to the data source.
                VirtualHandler?.VirtualTreeSetCellValue(new VirtualTreeSetCellValueInfo(DataRecord, null, true, null, value == CheckState.Checked));
                TreeList?.InvalidateNode(this);
            }
        }

        internal void SetCheckStateCore(CheckState value) => _checkState = value;

        public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }

        public object this[int columnIndex] { get => GetValue(columnIndex); set => SetValue(columnIndex, value); }
        public object this[TreeListColumn column] { get => GetValue(column); set => SetValue(column, value); }
        public object this[string fieldName] { get => GetValue(TreeList?.Columns[fieldName]); set => SetValue(TreeList?.Columns[fieldName], value); }

        public object GetValue(int columnIndex) => columnIndex >= 0 && columnIndex < _values.Count ? _values[columnIndex] : null;
        public object GetValue(TreeListColumn column) => column == null ? null : GetValue(column.AbsoluteIndex);

        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex < 0) return;
            while (_values.Count <= columnIndex) _values.Add(null);
            _values[columnIndex] = value;
            TreeList?.InvalidateNode(this);
        }

        public void SetValue(TreeListColumn column, object value) { if (column != null) SetValue(column.AbsoluteIndex, value); }
        public void SetValue(object columnId, object value)
        {
            switch (columnId)
            {
                case int i: SetValue(i, value); break;
                case TreeListColumn c: SetValue(c, value); break;
                case string s: SetValue(TreeList?.Columns[s], value); break;
            }
        }

        public string GetDisplayText(int columnIndex) => GetValue(columnIndex)?.ToString() ?? string.Empty;
        public string GetDisplayText(TreeListColumn column) => GetValue(column)?.ToString() ?? string.Empty;
        public string GetDisplayText(string fieldName) => GetDisplayText(TreeList?.Columns[fieldName]);

        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode child in Nodes) child.ExpandAll();
        }

        public void CollapseAll()
        {
            foreach (TreeListNode child in Nodes) child.CollapseAll();
            Expanded = false;
        }

        public bool HasAsParent(TreeListNode node)
        {
            for (var p = ParentNode; p != null; p = p.ParentNode)
                if (p == node) return true;
            return false;
        }

        public void Remove() => Owner?.Remove(this);
    }

    /// <summary>The children of a node (or the root nodes of a tree), in order.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> _items = new();

        public TreeListNodes(TreeList treeList) : this(treeList, null) { }
        public TreeListNodes(TreeList treeList, TreeListNode parentNode) { TreeList = treeList; ParentNode = parentNode; }

        public TreeList TreeList { get; internal set; }
        public TreeListNode ParentNode { get; }
        public int Count => _items.Count;
        public TreeListNode this[int index] => _items[index];
        public TreeListNode FirstNode => _items.Count > 0 ? _items[0] : null;
        public TreeListNode LastNode => _items.Count > 0 ? _items[_items.Count - 1] : null;

        public int IndexOf(TreeListNode node) => _items.IndexOf(node);
        public bool Contains(TreeListNode node) => _items.Contains(node);

        /// <summary>Appends a new node with the given cell values.</summary>
        public TreeListNode Add(object nodeData) => TreeList.AppendNode(nodeData, ParentNode);
        public TreeListNode Add(params object[] nodeData) => TreeList.AppendNode(nodeData, ParentNode);

        internal void AddCore(TreeListNode node) => InsertCore(_items.Count, node);

        internal void InsertCore(int index, TreeListNode node)
        {
            node.Owner = this;
            SetTree(node, TreeList);
            _items.Insert(System.Math.Max(0, System.Math.Min(index, _items.Count)), node);
            TreeList?.LayoutChanged();
        }

        private static void SetTree(TreeListNode node, TreeList tree)
        {
            node.Nodes.TreeList = tree;
            foreach (var child in node.Nodes) SetTree(child, tree);
        }

        public void Remove(TreeListNode node)
        {
            if (!_items.Remove(node)) return;
            TreeList?.OnNodeRemoved(node);
            node.Owner = null;
            TreeList?.LayoutChanged();
        }

        /// <summary>Takes a node out without touching focus or selection (a move).</summary>
        internal void RemoveInternal(TreeListNode node)
        {
            if (_items.Remove(node)) node.Owner = null;
        }

        public void RemoveAt(int index) => Remove(_items[index]);

        public void Clear()
        {
            foreach (var node in _items.ToArray()) Remove(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
