// Stand-in for the DevExpress WinForms TreeList control: a System.Windows.Forms control that shows nodes in rows with columns, focuses and selects them by mouse and keys,
// expands and collapses them, scrolls, starts drag and drop of nodes and paints through a painter that raises the custom draw events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraTreeList.Scrolling;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum DragNodesMode { None, Single, Multiple, Standard }
    public enum DropNodesMode { Default, Standard, Advanced }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum TreeListState { Regular, Editing, NodeDragging, ColumnDragging, ColumnSizing, Design }
    public enum TreeListEditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused, DoubleClick }
    public enum DefaultNodeCheckBoxStyle { Default, Check, Radio }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum FilterMode { Default, Standard, Extended, Smart, ParentBranch, EntireBranch, Matches }

    public partial class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ImmediateEditor { get; set; } = true;
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool ReadOnly { get; set; }
        public bool EnableFiltering { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool AllowBoundCheckBoxesInVirtualMode { get; set; }
        public DefaultBoolean AllowPixelScrolling { get; set; }
        public TreeListEditorShowMode EditorShowMode { get; set; }
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool AllowChangeBandParent { get; set; }
        public bool AllowChangeColumnParent { get; set; }
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class TreeListOptionsFilter
    {
        /// <summary>Whether the parents of nodes that pass the filter are expanded.</summary>
        public bool ExpandNodesOnFiltering { get; set; }
        public FilterMode FilterMode { get; set; } = FilterMode.Default;
        public bool ShowAllValuesInCheckedFilterPopup { get; set; } = true;
    }

    public partial class TreeListOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool ShowClearButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableNodeMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    /// <summary>The filter criteria set on a tree; nodes are filtered through CustomRowFilter.</summary>
    public class TreeListFilterInfo
    {
        public string FilterString { get; set; } = string.Empty;
        public void Clear() => FilterString = string.Empty;
    }

    public class CustomRowFilterEventArgs : NodeEventArgs
    {
        public CustomRowFilterEventArgs(TreeListNode node, bool visible) : base(node) { Visible = visible; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomRowFilterEventHandler(object sender, CustomRowFilterEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point, TreeListHitInfo hitInfo) { Point = point; HitInfo = hitInfo; }
        public Point Point { get; }
        public TreeListHitInfo HitInfo { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>Data source of a tree in virtual mode: the tree asks it for the children and cell values of each record.</summary>
    public interface IVirtualTreeListData
    {
        void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
        void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
        void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
    }

    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }
        public object Node { get; }
        public IEnumerable Children { get; set; }
    }

    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column, bool isCheckState) { Node = node; Column = column; IsCheckState = isCheckState; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public bool IsCheckState { get; }
        public object CellData { get; set; }
    }

    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object node, TreeListColumn column, bool isCheckState, object oldCellData, object newCellData)
        { Node = node; Column = column; IsCheckState = isCheckState; OldCellData = oldCellData; NewCellData = newCellData; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public bool IsCheckState { get; }
        public object OldCellData { get; }
        public object NewCellData { get; }
        public bool Cancel { get; set; }
    }

    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public bool ShowCheckBoxes { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowTreeLines { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool ShowHorzScrollBar { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
        public DefaultBoolean ShowBandsMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        internal bool CheckBoxesShown => ShowCheckBoxes || CheckBoxStyle != DefaultNodeCheckBoxStyle.Default;
    }

    public partial class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; } = DragNodesMode.None;
        public DropNodesMode DropNodesMode { get; set; } = DropNodesMode.Default;
        public bool AcceptOuterNodes { get; set; }
        public bool ExpandNodeOnDrag { get; set; } = true;
    }

    /// <summary>The appearances of a tree list's parts; the paint appearances combine them with the row defaults.</summary>
    public class TreeListAppearanceCollection
    {
        public TreeListAppearanceCollection(TreeList treeList) { }

        public AppearanceObject Row { get; } = new();
        public AppearanceObject OddRow { get; } = new();
        public AppearanceObject EvenRow { get; } = new();
        public AppearanceObject FocusedRow { get; } = new();
        public AppearanceObject FocusedCell { get; } = new();
        public AppearanceObject SelectedRow { get; } = new();
        public AppearanceObject HideSelectionRow { get; } = new();
        public AppearanceObject Empty { get; } = new();
        public AppearanceObject HeaderPanel { get; } = new();
        public AppearanceObject TreeLine { get; } = new();
        public AppearanceObject HorzLine { get; } = new();
        public AppearanceObject VertLine { get; } = new();

        private IEnumerable<AppearanceObject> All => new[] { Row, OddRow, EvenRow, FocusedRow, FocusedCell, SelectedRow, HideSelectionRow, Empty, HeaderPanel, TreeLine, HorzLine, VertLine };

        /// <summary>Takes over the values set in the given collection, over the defaults of each part.</summary>
        internal void Combine(TreeListAppearanceCollection source)
        {
            var defaults = new (Color Fore, Color Back)[]
            {
                (SystemColors.WindowText, SystemColors.Window), (SystemColors.WindowText, SystemColors.Window), (SystemColors.WindowText, SystemColors.Window),
                (SystemColors.HighlightText, SystemColors.Highlight), (SystemColors.HighlightText, SystemColors.Highlight), (SystemColors.HighlightText, SystemColors.Highlight),
                (SystemColors.WindowText, SystemColors.Control), (SystemColors.WindowText, SystemColors.Window), (SystemColors.ControlText, SystemColors.Control),
                (SystemColors.GrayText, Color.Empty), (SystemColors.ControlLight, Color.Empty), (SystemColors.ControlLight, Color.Empty),
            };
            var mine = All.ToArray();
            var theirs = source.All.ToArray();
            for (int i = 0; i < mine.Length; i++)
            {
                var font = mine[i].Options.UseFont ? mine[i].Font : null;
                mine[i].Reset();
                mine[i].ForeColor = theirs[i].Options.UseForeColor ? theirs[i].ForeColor : defaults[i].Fore;
                mine[i].BackColor = theirs[i].Options.UseBackColor ? theirs[i].BackColor : defaults[i].Back;
                if (theirs[i].Options.UseFont) mine[i].Font = theirs[i].Font;
                else if (font != null) mine[i].Font = font;
            }
        }
    }

    /// <summary>The selected nodes, in selection order.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList _tree;
        private readonly List<TreeListNode> _nodes = new();

        public TreeListMultiSelection(TreeList tree) { _tree = tree; }

        public int Count => _nodes.Count;
        public TreeListNode this[int index] => _nodes[index];
        public bool Contains(TreeListNode node) => _nodes.Contains(node);

        public void Add(TreeListNode node) { if (node != null && !_nodes.Contains(node)) { _nodes.Add(node); Changed(); } }
        public void Add(IEnumerable nodes) { foreach (TreeListNode node in nodes) if (!_nodes.Contains(node)) _nodes.Add(node); Changed(); }
        public void Remove(TreeListNode node) { if (_nodes.Remove(node)) Changed(); }

        /// <summary>Adds an unselected node or removes a selected one.</summary>
        public void AddRemove(TreeListNode node) { if (node == null) return; if (!_nodes.Remove(node)) _nodes.Add(node); Changed(); }

        public void Clear() { if (_nodes.Count == 0) return; _nodes.Clear(); Changed(); }
        public void Set(TreeListNode node) { _nodes.Clear(); if (node != null) _nodes.Add(node); Changed(); }
        public void Set(IEnumerable<TreeListNode> nodes) { _nodes.Clear(); _nodes.AddRange(nodes); Changed(); }
        public void SelectAll() => Set(_tree.GetVisibleNodes());

        internal void RemoveSilently(TreeListNode node) => _nodes.Remove(node);
        private void Changed() => _tree.OnSelectionChanged();

        public IEnumerator<TreeListNode> GetEnumerator() => _nodes.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    [ToolboxItem(true)]
    public partial class TreeList : BaseControl, ISupportInitialize
    {
        private readonly ScrollInfo scrollInfo = new();
        private readonly VScrollBar _vScroll = new() { Visible = false, TabStop = false };
        private TreeListNode _focusedNode;
        private TreeListViewInfo _viewInfo;
        private TreeListPainter _painter;
        private BorderStyles _borderStyle = BorderStyles.Default;
        private int _nextNodeId;
        private int _lockUpdate;
        private int _topVisibleNodeIndex;
        private int _rowHeight = -1;
        private int _treeLevelWidth = 18;
        private Point _dragStart = Point.Empty;
        private TreeListNode _dragNode;

        public TreeList()
        {
            Nodes = new TreeListNodes(this);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            Appearance = new TreeListAppearanceCollection(this);
            _vScroll.Scroll += (s, e) => TopVisibleNodeIndex = _vScroll.Value;
            Controls.Add(_vScroll);
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeListNodes Nodes { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeListColumnCollection Columns { get; }
        [Browsable(false)]
        public TreeListMultiSelection Selection { get; }
        public TreeListAppearanceCollection Appearance { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new();
        public TreeListOptionsView OptionsView { get; } = new();
        public TreeListOptionsSelection OptionsSelection { get; } = new();
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new();
        public TreeListOptionsFilter OptionsFilter { get; } = new();
        public TreeListOptionsFind OptionsFind { get; } = new();
        public TreeListOptionsMenu OptionsMenu { get; } = new();
        [Browsable(false)]
        public TreeListFilterInfo ActiveFilter { get; } = new();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        /// <summary>The smallest width a column can get.</summary>
        public int MinWidth { get; set; } = 20;

        [Browsable(false)]
        public TreeListViewInfo ViewInfo => _viewInfo ??= CreateViewInfo();
        protected internal TreeListPainter Painter => _painter ??= CreatePainter();
        protected virtual TreeListViewInfo CreateViewInfo() => new TreeListViewInfo(this);
        protected virtual TreeListPainter CreatePainter() => new TreeListPainter();
        /// <summary>The look and feel the tree's elements are painted with.</summary>
        protected internal UserLookAndFeel ElementsLookAndFeel => LookAndFeel;

        public virtual BorderStyles BorderStyle { get => _borderStyle; set { _borderStyle = value; LayoutChanged(); } }
        public object ImageList { get; set; }
        public object SelectImageList { get; set; }
        public object StateImageList { get; set; }
        public Size ImageSize => Painter.PaintHelper is TreeListPaintHelper ? TreeListPaintHelper.ImageSizeOf(SelectImageList) : new Size(16, 16);
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        private object _dataSource;

        /// <summary>In virtual mode, a list of root records that implements <see cref="IVirtualTreeListData"/>; the nodes are built from it.</summary>
        public object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; RefreshDataSource(); }
        }
        [Browsable(false)]
        public TreeListState State => _dragNode != null ? TreeListState.NodeDragging : TreeListState.Regular;
        [Browsable(false)]
        public Control ActiveEditor => null;
        public int RowHeight { get => _rowHeight; set { _rowHeight = value; LayoutChanged(); } }
        internal int RowHeightCalculated => _rowHeight > 0 ? _rowHeight : Font.Height + 6;
        public int TreeLevelWidth { get => _treeLevelWidth; set { _treeLevelWidth = value; LayoutChanged(); } }
        protected override Size DefaultSize => new Size(200, 200);

        #region events

        private static readonly object focusedNodeChanged = new(), beforeFocusNode = new(), selectionChanged = new(), beforeExpand = new(), afterExpand = new(),
            beforeCollapse = new(), afterCollapse = new(), beforeCheckNode = new(), afterCheckNode = new(), customDrawNodeCell = new(), customDrawNodeImages = new(),
            customDrawNodeIndent = new(), customDrawNodeButton = new(), customDrawRow = new(), nodeCellStyle = new(), getSelectImage = new(), calcNodeHeight = new(),
            beforeDragNode = new(), nodeChanged = new();

        public event FocusedNodeChangedEventHandler FocusedNodeChanged { add => Events.AddHandler(focusedNodeChanged, value); remove => Events.RemoveHandler(focusedNodeChanged, value); }
        public event BeforeFocusNodeEventHandler BeforeFocusNode { add => Events.AddHandler(beforeFocusNode, value); remove => Events.RemoveHandler(beforeFocusNode, value); }
        public event EventHandler SelectionChanged { add => Events.AddHandler(selectionChanged, value); remove => Events.RemoveHandler(selectionChanged, value); }
        public event BeforeExpandEventHandler BeforeExpand { add => Events.AddHandler(beforeExpand, value); remove => Events.RemoveHandler(beforeExpand, value); }
        public event NodeEventHandler AfterExpand { add => Events.AddHandler(afterExpand, value); remove => Events.RemoveHandler(afterExpand, value); }
        public event BeforeCollapseEventHandler BeforeCollapse { add => Events.AddHandler(beforeCollapse, value); remove => Events.RemoveHandler(beforeCollapse, value); }
        public event NodeEventHandler AfterCollapse { add => Events.AddHandler(afterCollapse, value); remove => Events.RemoveHandler(afterCollapse, value); }
        public event CheckNodeEventHandler BeforeCheckNode { add => Events.AddHandler(beforeCheckNode, value); remove => Events.RemoveHandler(beforeCheckNode, value); }
        public event NodeEventHandler AfterCheckNode { add => Events.AddHandler(afterCheckNode, value); remove => Events.RemoveHandler(afterCheckNode, value); }
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell { add => Events.AddHandler(customDrawNodeCell, value); remove => Events.RemoveHandler(customDrawNodeCell, value); }
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages { add => Events.AddHandler(customDrawNodeImages, value); remove => Events.RemoveHandler(customDrawNodeImages, value); }
        public event CustomDrawNodeIndentEventHandler CustomDrawNodeIndent { add => Events.AddHandler(customDrawNodeIndent, value); remove => Events.RemoveHandler(customDrawNodeIndent, value); }
        public event CustomDrawNodeButtonEventHandler CustomDrawNodeButton { add => Events.AddHandler(customDrawNodeButton, value); remove => Events.RemoveHandler(customDrawNodeButton, value); }
        public event CustomDrawRowEventHandler CustomDrawRow { add => Events.AddHandler(customDrawRow, value); remove => Events.RemoveHandler(customDrawRow, value); }
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle { add => Events.AddHandler(nodeCellStyle, value); remove => Events.RemoveHandler(nodeCellStyle, value); }
        public event GetSelectImageEventHandler GetSelectImage { add => Events.AddHandler(getSelectImage, value); remove => Events.RemoveHandler(getSelectImage, value); }
        public event CalcNodeHeightEventHandler CalcNodeHeight { add => Events.AddHandler(calcNodeHeight, value); remove => Events.RemoveHandler(calcNodeHeight, value); }
        public event BeforeDragNodeEventHandler BeforeDragNode { add => Events.AddHandler(beforeDragNode, value); remove => Events.RemoveHandler(beforeDragNode, value); }

        protected virtual void RaiseFocusedNodeChanged(TreeListNode oldNode, TreeListNode node) => (Events[focusedNodeChanged] as FocusedNodeChangedEventHandler)?.Invoke(this, new FocusedNodeChangedEventArgs(oldNode, node));
        /// <summary>Raises BeforeDragNode before a drag starts; derived trees may veto it there.</summary>
        protected internal virtual void RaiseBeforeDragNode(BeforeDragNodeEventArgs e) => (Events[beforeDragNode] as BeforeDragNodeEventHandler)?.Invoke(this, e);

        /// <summary>Runs operations over all nodes.</summary>
        public DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator NodesIterator => new(this);

        protected virtual void RaiseSelectionChanged() => (Events[selectionChanged] as EventHandler)?.Invoke(this, EventArgs.Empty);
        protected internal virtual void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e) => (Events[customDrawNodeCell] as CustomDrawNodeCellEventHandler)?.Invoke(this, e);
        protected internal virtual void RaiseCustomDrawNodeImages(CustomDrawNodeImagesEventArgs e) => (Events[customDrawNodeImages] as CustomDrawNodeImagesEventHandler)?.Invoke(this, e);
        protected internal virtual void RaiseCustomDrawNodeIndent(CustomDrawNodeIndentEventArgs e) => (Events[customDrawNodeIndent] as CustomDrawNodeIndentEventHandler)?.Invoke(this, e);
        protected internal virtual void RaiseCustomDrawNodeButton(CustomDrawNodeButtonEventArgs e) => (Events[customDrawNodeButton] as CustomDrawNodeButtonEventHandler)?.Invoke(this, e);
        protected internal virtual void RaiseCustomDrawRow(CustomDrawRowEventArgs e) => (Events[customDrawRow] as CustomDrawRowEventHandler)?.Invoke(this, e);

        /// <summary>Raises NodeCellStyle; handlers change the appearance the cell is drawn with.</summary>
        protected internal virtual AppearanceObject RaiseGetCustomNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
        {
            (Events[nodeCellStyle] as GetCustomNodeCellStyleEventHandler)?.Invoke(this, e);
            return e.Appearance;
        }

        internal int RaiseGetSelectImage(TreeListNode node)
        {
            var e = new GetSelectImageEventArgs(node, node.Focused && node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex, node.Focused);
            (Events[getSelectImage] as GetSelectImageEventHandler)?.Invoke(this, e);
            return e.NodeImageIndex;
        }

        internal int RaiseCalcNodeHeight(TreeListNode node, int height)
        {
            if (Events[calcNodeHeight] is not CalcNodeHeightEventHandler handler) return height;
            var e = new CalcNodeHeightEventArgs(node, height);
            handler(this, e);
            return Math.Max(1, e.NodeHeight);
        }

        #endregion

        #region nodes

        /// <summary>Appends a node under parentNode (null: a root node) with the given cell values (an object array, or one value).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var owner = parentNode?.Nodes ?? Nodes;
            var node = new TreeListNode(_nextNodeId++, owner) { Tag = tag };
            if (nodeData is object[] values)
                for (int i = 0; i < values.Length; i++) node.SetValue(i, values[i]);
            else if (nodeData != null && nodeData is not DBNull) node.SetValue(0, nodeData);
            owner.AddCore(node);
            // The first node of an empty tree takes the focus.
            if (_focusedNode == null && parentNode == null && Nodes.Count == 1) FocusedNode = node;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);
        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId), null);
        public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag) => AppendNode(nodeData, FindNodeByID(parentNodeId), tag);

        public void ClearNodes()
        {
            Nodes.Clear();
            _topVisibleNodeIndex = 0;
        }

        /// <summary>Moves a node (with its children) under a new parent (null: to the root level), as last child.</summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode) => MoveNode(sourceNode, destinationNode, false);

        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource)
        {
            if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode))) return false;
            sourceNode.Owner?.RemoveInternal(sourceNode);
            (destinationNode?.Nodes ?? Nodes).AddCore(sourceNode);
            return true;
        }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            var owner = node?.Owner;
            if (owner == null) return;
            owner.RemoveInternal(node);
            owner.InsertCore(index, node);
        }

        public int GetNodeIndex(TreeListNode node) => node?.Owner?.IndexOf(node) ?? -1;

        public TreeListNode FindNodeByID(int nodeId) => AllNodes().FirstOrDefault(n => n.Id == nodeId);
        public TreeListNode FindNodeByFieldValue(string fieldName, object value) => AllNodes().FirstOrDefault(n => Equals(n[fieldName], value));

        /// <summary>Every node, depth first.</summary>
        public IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                for (int i = node.Nodes.Count - 1; i >= 0; i--) stack.Push(node.Nodes[i]);
            }
        }

        /// <summary>The nodes shown as rows, top to bottom: visible nodes whose parents are all expanded.</summary>
        public List<TreeListNode> GetVisibleNodes()
        {
            var result = new List<TreeListNode>();
            void add(TreeListNodes nodes)
            {
                foreach (var node in nodes)
                {
                    if (!node.Visible) continue;
                    result.Add(node);
                    if (node.Expanded) add(node.Nodes);
                }
            }
            add(Nodes);
            return result;
        }

        public int GetVisibleIndexByNode(TreeListNode node) => GetVisibleNodes().IndexOf(node);
        public TreeListNode GetNodeByVisibleIndex(int index) { var nodes = GetVisibleNodes(); return index >= 0 && index < nodes.Count ? nodes[index] : null; }

        internal void OnNodeRemoved(TreeListNode node)
        {
            foreach (var n in new[] { node }.Concat(DescendantsOf(node)))
                Selection.RemoveSilently(n);
            if (_focusedNode != null && (_focusedNode == node || _focusedNode.HasAsParent(node)))
                FocusedNode = null;
        }

        private static IEnumerable<TreeListNode> DescendantsOf(TreeListNode node) => node.Nodes.SelectMany(c => new[] { c }.Concat(DescendantsOf(c)));

        #endregion

        #region focus, selection, expand

        /// <summary>The focused node; setting it selects it alone (unless multi-select keeps the selection), makes it visible and raises FocusedNodeChanged.</summary>
        [Browsable(false)]
        public TreeListNode FocusedNode
        {
            get => _focusedNode;
            set
            {
                if (_focusedNode == value) return;
                var old = _focusedNode;
                if (Events[beforeFocusNode] is BeforeFocusNodeEventHandler before)
                {
                    var e = new BeforeFocusNodeEventArgs(old, value);
                    before(this, e);
                    if (!e.CanFocus) return;
                }
                _focusedNode = value;
                if (!OptionsSelection.MultiSelect) Selection.Set(value);
                if (value != null) MakeNodeVisible(value);
                Invalidate();
                RaiseFocusedNodeChanged(old, value);
            }
        }

        internal void OnSelectionChanged()
        {
            Invalidate();
            RaiseSelectionChanged();
        }

        internal void SetNodeExpanded(TreeListNode node, bool expand)
        {
            if (expand)
            {
                if (Events[beforeExpand] is BeforeExpandEventHandler before)
                {
                    var e = new BeforeExpandEventArgs(node);
                    before(this, e);
                    if (!e.CanExpand) return;
                }
                node.SetExpandedCore(true);
                LayoutChanged();
                (Events[afterExpand] as NodeEventHandler)?.Invoke(this, new NodeEventArgs(node));
            }
            else
            {
                if (Events[beforeCollapse] is BeforeCollapseEventHandler before)
                {
                    var e = new BeforeCollapseEventArgs(node);
                    before(this, e);
                    if (!e.CanCollapse) return;
                }
                node.SetExpandedCore(false);
                if (_focusedNode != null && _focusedNode.HasAsParent(node)) FocusedNode = node;
                LayoutChanged();
                (Events[afterCollapse] as NodeEventHandler)?.Invoke(this, new NodeEventArgs(node));
            }
        }

        public void ExpandAll() { BeginUpdate(); try { foreach (var node in Nodes) node.ExpandAll(); } finally { EndUpdate(); } }
        public void CollapseAll() { BeginUpdate(); try { foreach (var node in Nodes) node.CollapseAll(); } finally { EndUpdate(); } }

        /// <summary>Toggles the check state of a node, asking BeforeCheckNode first and raising AfterCheckNode.</summary>
        public void SetNodeCheckState(TreeListNode node, CheckState state)
        {
            if (Events[beforeCheckNode] is CheckNodeEventHandler before)
            {
                var e = new CheckNodeEventArgs(node, node.CheckState, state);
                before(this, e);
                if (!e.CanCheck) return;
                state = e.State;
            }
            node.CheckState = state;
            (Events[afterCheckNode] as NodeEventHandler)?.Invoke(this, new NodeEventArgs(node));
        }

        public List<TreeListNode> GetAllCheckedNodes() => AllNodes().Where(n => n.Checked).ToList();

        #endregion

        #region layout, scrolling, painting

        [Browsable(false)]
        public int TopVisibleNodeIndex
        {
            get => _topVisibleNodeIndex;
            set
            {
                int max = Math.Max(0, GetVisibleNodes().Count - VisibleRowCount);
                value = Math.Max(0, Math.Min(value, max));
                if (_topVisibleNodeIndex == value) return;
                _topVisibleNodeIndex = value;
                LayoutChanged();
            }
        }

        /// <summary>The vertical scroll position in pixels (rows scroll whole, so it is a multiple of the row height).</summary>
        public int TopVisibleNodePixel
        {
            get => TopVisibleNodeIndex * RowHeightCalculated;
            set => TopVisibleNodeIndex = Math.Max(0, value) / Math.Max(1, RowHeightCalculated);
        }

        private int VisibleRowCount => Math.Max(1, (ClientSize.Height - (OptionsView.ShowColumns ? RowHeightCalculated : 0)) / Math.Max(1, RowHeightCalculated));

        /// <summary>Expands the node's parents and scrolls it into view.</summary>
        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null) return;
            for (var p = node.ParentNode; p != null; p = p.ParentNode)
                if (!p.Expanded) p.Expanded = true;
            int index = GetVisibleIndexByNode(node);
            if (index < 0) return;
            if (index < _topVisibleNodeIndex) TopVisibleNodeIndex = index;
            else if (index >= _topVisibleNodeIndex + VisibleRowCount) TopVisibleNodeIndex = index - VisibleRowCount + 1;
        }

        public void BeginUpdate() => _lockUpdate++;
        public void EndUpdate() { if (_lockUpdate > 0) _lockUpdate--; if (_lockUpdate == 0) LayoutChanged(); }
        public void CancelUpdate() { if (_lockUpdate > 0) _lockUpdate--; }
        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() => EndUpdate();
        public void BeginSort() => BeginUpdate();
        public void EndSort() => EndUpdate();
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
        public void PostEditor() { }
        public void CloseEditor() { }
        /// <summary>Rebuilds the nodes from a virtual data source: the list holding a record answers for its children and cell values.</summary>
        public void RefreshDataSource()
        {
            if (_dataSource is not IList roots || _dataSource is not IVirtualTreeListData) { LayoutChanged(); return; }
            BeginUpdate();
            try
            {
                ClearNodes();
                void load(IEnumerable records, IVirtualTreeListData handler, TreeListNode parent)
                {
                    foreach (var record in records)
                    {
                        var values = Columns.Select(c => { var i = new VirtualTreeGetCellValueInfo(record, c, false); handler.VirtualTreeGetCellValue(i); return i.CellData; }).ToArray();
                        var node = AppendNode(values, parent);
                        node.DataRecord = record;
                        node.VirtualHandler = handler;
                        if (OptionsView.CheckBoxesShown || OptionsBehavior.AllowBoundCheckBoxesInVirtualMode)
                        {
                            var check = new VirtualTreeGetCellValueInfo(record, null, true);
                            handler.VirtualTreeGetCellValue(check);
                            if (check.CellData is bool isChecked) node.SetCheckStateCore(isChecked ? CheckState.Checked : CheckState.Unchecked);
                        }
                        var children = new VirtualTreeGetChildNodesInfo(record);
                        handler.VirtualTreeGetChildNodes(children);
                        if (children.Children != null) load(children.Children, children.Children as IVirtualTreeListData ?? handler, node);
                    }
                }
                load(roots, (IVirtualTreeListData)_dataSource, null);
            }
            finally { EndUpdate(); }
        }

        /// <summary>The data source record a node was built from (virtual mode), else null.</summary>
        public object GetDataRecordByNode(TreeListNode node) => node?.DataRecord;

        private static readonly object customRowFilter = new(), popupMenuShowing = new();
        public event CustomRowFilterEventHandler CustomRowFilter { add => Events.AddHandler(customRowFilter, value); remove => Events.RemoveHandler(customRowFilter, value); }
        public event PopupMenuShowingEventHandler PopupMenuShowing { add => Events.AddHandler(popupMenuShowing, value); remove => Events.RemoveHandler(popupMenuShowing, value); }

        /// <summary>Filters the nodes: CustomRowFilter decides per node (a node its handler leaves alone stays shown); a node that is hidden
        /// still shows when one of its descendants passes, and with ExpandNodesOnFiltering the parents of passing nodes are expanded.
        /// Without EnableFiltering every node is shown.</summary>
        public void FilterNodes()
        {
            BeginUpdate();
            try
            {
                bool filter(TreeListNode node)
                {
                    bool anyChild = false;
                    foreach (var child in node.Nodes) anyChild |= filter(child);
                    bool visible = true;
                    if (OptionsBehavior.EnableFiltering && Events[customRowFilter] is CustomRowFilterEventHandler handler)
                    {
                        var e = new CustomRowFilterEventArgs(node, true);
                        handler(this, e);
                        if (e.Handled) visible = e.Visible;
                    }
                    if (OptionsBehavior.EnableFiltering && anyChild && OptionsFilter.ExpandNodesOnFiltering) node.SetExpandedCore(true);
                    node.Visible = visible || anyChild;
                    return node.Visible;
                }
                foreach (var node in Nodes) filter(node);
            }
            finally { EndUpdate(); }
        }

        public void RefreshNode(TreeListNode node) => InvalidateNode(node);

        public void InvalidateNode(TreeListNode node)
        {
            if (node == null || !IsHandleCreated) return;
            var row = ViewInfo.RowsInfo[node];
            if (row != null) Invalidate(row.Bounds);
        }

        public override void LayoutChanged()
        {
            if (_lockUpdate > 0) return;
            UpdateScrollBar();
            base.LayoutChanged();
        }

        private void UpdateScrollBar()
        {
            int count = GetVisibleNodes().Count;
            bool visible = count > VisibleRowCount;
            if (_topVisibleNodeIndex > 0 && !visible) _topVisibleNodeIndex = 0;
            scrollInfo.VScrollVisible = visible;
            _vScroll.Visible = visible;
            if (!visible) return;
            _vScroll.SetBounds(ClientSize.Width - SystemInformation.VerticalScrollBarWidth, 0, SystemInformation.VerticalScrollBarWidth, ClientSize.Height);
            _vScroll.Minimum = 0;
            _vScroll.Maximum = count - 1;
            _vScroll.LargeChange = VisibleRowCount;
            _vScroll.Value = Math.Min(_topVisibleNodeIndex, count - 1);
        }

        private Rectangle ContentBounds
        {
            get
            {
                var r = ClientRectangle;
                if (BorderStyle != BorderStyles.NoBorder) r.Inflate(-1, -1);
                if (scrollInfo.VScrollVisible) r.Width -= SystemInformation.VerticalScrollBarWidth;
                return r;
            }
        }

        /// <summary>The appearance a row part is drawn with: row, then selected/focused colours, then NodeCellStyle handlers.</summary>
        internal AppearanceObject GetRowAppearance(TreeListNode node, TreeListColumn column)
        {
            var app = ViewInfo.PaintAppearance;
            var result = (AppearanceObject)app.Row.Clone();
            if (node.Selected || node.Focused)
            {
                var state = !Focused ? app.HideSelectionRow : node.Focused ? app.FocusedRow : app.SelectedRow;
                result.ForeColor = state.ForeColor;
                result.BackColor = state.BackColor;
                if (Focused && node.Focused && column != null && OptionsSelection.EnableAppearanceFocusedCell && OptionsView.FocusRectStyle == DrawFocusRectStyle.CellFocus && OptionsBehavior.Editable)
                {
                    result.ForeColor = app.FocusedCell.ForeColor;
                    result.BackColor = app.FocusedCell.BackColor;
                }
            }
            return column == null ? result : RaiseGetCustomNodeCellStyle(new GetCustomNodeCellStyleEventArgs(node, column, result));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            if (!Appearance.Row.Options.UseFont) ViewInfo.PaintAppearance.Row.Font = Font;
            ViewInfo.CalcViewInfo(ContentBounds);
            Painter.Draw(this, cache, ViewInfo);
            if (BorderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutChanged(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); LayoutChanged(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        /// <summary>What lies at a point in client coordinates (the layout is brought up to date first).</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            ViewInfo.CalcViewInfo(ContentBounds);
            return ViewInfo.GetHitTest(point);
        }

        #endregion

        #region mouse, keys, drag and drop

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused && CanFocus) Focus();
            var hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Button)
                hit.Node.Expanded = !hit.Node.Expanded;
            else if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.NodeCheckBox)
                SetNodeCheckState(hit.Node, hit.Node.Checked ? CheckState.Unchecked : CheckState.Checked);
            else if (hit.Node != null && (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right))
            {
                if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0) Selection.AddRemove(hit.Node);
                else if (OptionsSelection.MultiSelect) Selection.Set(hit.Node);
                FocusedNode = hit.Node;
                if (e.Button == MouseButtons.Left) { _dragStart = e.Location; _dragNode = null; }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || _dragStart == Point.Empty || OptionsDragAndDrop.DragNodesMode == DragNodesMode.None) return;
            var drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - _dragStart.X) < drag.Width && Math.Abs(e.Y - _dragStart.Y) < drag.Height) return;
            var node = CalcHitInfo(_dragStart).Node;
            _dragStart = Point.Empty;
            if (node == null) return;
            var nodes = OptionsDragAndDrop.DragNodesMode == DragNodesMode.Multiple ? Selection.ToArray() : new[] { node };
            var before = new BeforeDragNodeEventArgs(node, nodes);
            RaiseBeforeDragNode(before);
            if (!before.CanDrag) return;
            _dragNode = node;
            try { DoDragDrop(new DataObject(node), DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll); }
            finally { _dragNode = null; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragStart = Point.Empty;
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && Events[popupMenuShowing] is PopupMenuShowingEventHandler handler)
                handler(this, new PopupMenuShowingEventArgs(e.Location, CalcHitInfo(e.Location)));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && OptionsBehavior.AllowExpandOnDblClick && hit.HitInfoType == HitInfoType.Cell && hit.Node.HasChildren)
                hit.Node.Expanded = !hit.Node.Expanded;
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            TopVisibleNodeIndex -= Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines;
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData) =>
            (keyData & Keys.KeyCode) is Keys.Up or Keys.Down or Keys.Left or Keys.Right or Keys.Home or Keys.End or Keys.PageUp or Keys.PageDown || base.IsInputKey(keyData);

        /// <summary>Arrows move the focus; Left/Right (and -/+) collapse/expand or go to the parent/first child.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            var visible = GetVisibleNodes();
            if (visible.Count == 0) return;
            var node = _focusedNode;
            int index = node == null ? -1 : visible.IndexOf(node);
            switch (e.KeyCode)
            {
                case Keys.Down: FocusedNode = visible[Math.Min(visible.Count - 1, index + 1)]; break;
                case Keys.Up: FocusedNode = visible[Math.Max(0, index - 1)]; break;
                case Keys.Home: FocusedNode = visible[0]; break;
                case Keys.End: FocusedNode = visible[visible.Count - 1]; break;
                case Keys.PageDown: FocusedNode = visible[Math.Min(visible.Count - 1, index + VisibleRowCount)]; break;
                case Keys.PageUp: FocusedNode = visible[Math.Max(0, index - VisibleRowCount)]; break;
                case Keys.Right:
                case Keys.Add:
                    if (node == null) break;
                    if (node.HasChildren && !node.Expanded) node.Expanded = true;
                    else if (e.KeyCode == Keys.Right && node.HasChildren) FocusedNode = node.Nodes.FirstOrDefault(n => n.Visible);
                    break;
                case Keys.Left:
                case Keys.Subtract:
                    if (node == null) break;
                    if (node.HasChildren && node.Expanded) node.Expanded = false;
                    else if (e.KeyCode == Keys.Left && node.ParentNode != null) FocusedNode = node.ParentNode;
                    break;
                default: return;
            }
            e.Handled = true;
        }

        /// <summary>The dragged node, the node under the cursor and where a drop would insert it (upper quarter: before, lower quarter: after, else as child).</summary>
        public DXDragEventArgs GetDXDragEventArgs(DragEventArgs e)
        {
            var node = e?.Data?.GetData(typeof(TreeListNode)) as TreeListNode;
            var point = PointToClient(new Point(e?.X ?? 0, e?.Y ?? 0));
            var hit = CalcHitInfo(point);
            var position = DragInsertPosition.None;
            if (hit.Node != null)
            {
                var row = ViewInfo.RowsInfo[hit.Node].Bounds;
                int quarter = Math.Max(1, row.Height / 4);
                position = point.Y < row.Top + quarter ? DragInsertPosition.Before : point.Y >= row.Bottom - quarter ? DragInsertPosition.After : DragInsertPosition.AsChild;
            }
            return new DXDragEventArgs(e, node, hit.Node, position);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (OptionsDragAndDrop.DragNodesMode != DragNodesMode.None && e.Data.GetDataPresent(typeof(TreeListNode)))
                e.Effect = DragDropEffects.Move;
            base.OnDragOver(e);
        }

        #endregion

        public override string ToString() => Name;
    }
}
