// Stand-in for the event arguments and delegates of the DevExpress WinForms tree list: focus, expand/collapse, check, custom draw, cell style, drag and drop.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
        public bool CanFocus { get; set; } = true;
    }

    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
        public bool CanExpand { get; set; } = true;
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { }
        public bool CanCollapse { get; set; } = true;
    }

    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; }
        public CheckState PrevState { get; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; } = true;
    }

    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class GetSelectImageEventArgs : NodeEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, int imageIndex, bool focusedNode) : base(node) { NodeImageIndex = imageIndex; FocusedNode = focusedNode; }
        public int NodeImageIndex { get; set; }
        public bool FocusedNode { get; }
    }

    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class CalcNodeHeightEventArgs : NodeEventArgs
    {
        public CalcNodeHeightEventArgs(TreeListNode node, int nodeHeight) : base(node) { NodeHeight = nodeHeight; }
        public int NodeHeight { get; set; }
    }

    public delegate void CalcNodeHeightEventHandler(object sender, CalcNodeHeightEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node, TreeListNode[] nodes) : base(node) { Nodes = nodes; }
        public TreeListNode[] Nodes { get; }
        public bool CanDrag { get; set; } = true;
    }

    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    /// <summary>Base of the custom draw arguments: set Handled to skip the default drawing.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectInfoArgs objectArgs)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            ObjectArgs = objectArgs;
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public ObjectInfoArgs ObjectArgs { get; }
        public bool Handled { get; set; }
    }

    public class CustomDrawNodeEventArgs<T> : CustomDrawEventArgs where T : ObjectInfoArgs
    {
        public CustomDrawNodeEventArgs(GraphicsCache cache, TreeListNode node, Rectangle bounds, AppearanceObject appearance, T objectArgs)
            : base(cache, bounds, appearance, objectArgs) { Node = node; }

        public TreeListNode Node { get; }
    }

    public class CustomDrawNodeCellEventArgs : CustomDrawNodeEventArgs<StyleObjectInfoArgs>
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, TreeListNode node, TreeListColumn column, Rectangle bounds, AppearanceObject appearance)
            : base(cache, node, bounds, appearance, new StyleObjectInfoArgs(cache, bounds, appearance))
        {
            Column = column;
            CellValue = node?.GetValue(column);
            CellText = CellValue?.ToString() ?? string.Empty;
        }

        public TreeListColumn Column { get; }
        public object CellValue { get; }
        public string CellText { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeIndentEventArgs : CustomDrawNodeEventArgs<StyleObjectInfoArgs>
    {
        public CustomDrawNodeIndentEventArgs(GraphicsCache cache, TreeListNode node, Rectangle bounds, AppearanceObject appearance)
            : base(cache, node, bounds, appearance, new StyleObjectInfoArgs(cache, bounds, appearance)) { }
    }

    public delegate void CustomDrawNodeIndentEventHandler(object sender, CustomDrawNodeIndentEventArgs e);

    public class CustomDrawNodeImagesEventArgs : CustomDrawNodeEventArgs<StyleObjectInfoArgs>
    {
        public CustomDrawNodeImagesEventArgs(GraphicsCache cache, TreeListNode node, Rectangle bounds, AppearanceObject appearance, Rectangle selectImageBounds, int selectImageIndex)
            : base(cache, node, bounds, appearance, new StyleObjectInfoArgs(cache, bounds, appearance))
        {
            SelectRect = selectImageBounds;
            SelectImageIndex = selectImageIndex;
        }

        public Rectangle SelectRect { get; }
        public int SelectImageIndex { get; set; }
        public int StateImageIndex { get; set; } = -1;
        /// <summary>Whether the image area's background is filled before the image is drawn.</summary>
        public bool FillBackground { get; set; } = true;
    }

    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);

    public class CustomDrawNodeButtonEventArgs : CustomDrawNodeEventArgs<OpenCloseButtonInfoArgs>
    {
        public CustomDrawNodeButtonEventArgs(GraphicsCache cache, TreeListNode node, Rectangle bounds, AppearanceObject appearance, OpenCloseButtonInfoArgs info)
            : base(cache, node, bounds, appearance, info) { }

        public bool Expanded => ((OpenCloseButtonInfoArgs)ObjectArgs).Opened;
    }

    public delegate void CustomDrawNodeButtonEventHandler(object sender, CustomDrawNodeButtonEventArgs e);

    public class CustomDrawRowEventArgs : CustomDrawNodeEventArgs<StyleObjectInfoArgs>
    {
        public CustomDrawRowEventArgs(GraphicsCache cache, TreeListNode node, Rectangle bounds, AppearanceObject appearance)
            : base(cache, node, bounds, appearance, new StyleObjectInfoArgs(cache, bounds, appearance)) { }
    }

    public delegate void CustomDrawRowEventHandler(object sender, CustomDrawRowEventArgs e);

    public enum DragInsertPosition { None, AsChild, Before, After, AsChildNode = AsChild }

    /// <summary>Drag state over the tree: the dragged node, the node under the cursor and where a drop would insert.</summary>
    public class DXDragEventArgs : EventArgs
    {
        public DXDragEventArgs(DragEventArgs args, TreeListNode node, TreeListNode targetNode, DragInsertPosition position)
        {
            Args = args;
            Node = node;
            TargetNode = targetNode;
            DragInsertPosition = position;
        }

        public DragEventArgs Args { get; }
        public object Data => Args?.Data;
        public DragDropEffects Effect { get => Args?.Effect ?? DragDropEffects.None; set { if (Args != null) Args.Effect = value; } }
        public TreeListNode Node { get; }
        public TreeListNode TargetNode { get; }
        public DragInsertPosition DragInsertPosition { get; }
    }
}
