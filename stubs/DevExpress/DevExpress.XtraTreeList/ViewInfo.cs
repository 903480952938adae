// Stand-in for the tree list layout of DevExpress WinForms (TreeListViewInfo, rows and cells, hit tests, scroll info): where each visible node, its indent, button, image and cells lie.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    /// <summary>What a point of the tree hits (IndentButton, Image and CheckBox are the other names the callers give Button,
    /// SelectImage and NodeCheckBox).</summary>
    public enum HitInfoType { None, Empty, Cell, Button, NodeCheckBox, SelectImage, StateImage, RowIndent, Row, Column, HScrollBar, VScrollBar, PreviewButton, RadioButton, RowFooter, RowPreview, IndentButton = Button, Image = SelectImage, CheckBox = NodeCheckBox }

    /// <summary>What lies at a point of the tree.</summary>
    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; } = HitInfoType.None;
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public Point MousePoint { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public bool InRow => Node != null;
        public bool InRowCell => HitInfoType == HitInfoType.Cell;
    }

    /// <summary>The hit test the view info gives for a point (same fields as <see cref="TreeListHitInfo"/>).</summary>
    public class TreeListHitTest : TreeListHitInfo { }
}

namespace DevExpress.XtraTreeList.Scrolling
{
    /// <summary>Scroll bar state of a tree list.</summary>
    public class ScrollInfo
    {
        public bool VScrollVisible { get; internal set; }
        public bool HScrollVisible { get; internal set; }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class CellInfo
    {
        public CellInfo(TreeListColumn column, Rectangle bounds) { Column = column; Bounds = bounds; }
        public TreeListColumn Column { get; }
        public Rectangle Bounds { get; }
    }

    public class RowInfo
    {
        public TreeListNode Node { get; internal set; }
        public int VisibleIndex { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Rectangle IndentBounds { get; internal set; }
        public Rectangle ButtonBounds { get; internal set; }
        public Rectangle SelectImageBounds { get; internal set; }
        public Rectangle CheckBounds { get; internal set; }
        public Rectangle DataBounds { get; internal set; }
        public List<CellInfo> Cells { get; } = new();
    }

    /// <summary>The rows on screen; indexing by a node that is not on screen gives null.</summary>
    public class RowsInfo : IEnumerable<RowInfo>
    {
        private readonly List<RowInfo> _rows = new();
        public RowInfo this[TreeListNode node] => node == null ? null : _rows.FirstOrDefault(r => r.Node == node);
        public RowInfo this[int index] => _rows[index];
        public int Count => _rows.Count;
        internal void Clear() => _rows.Clear();
        internal void Add(RowInfo row) => _rows.Add(row);
        public IEnumerator<RowInfo> GetEnumerator() => _rows.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Lays out the visible nodes of a tree list from its top visible index, row height, level width and columns.</summary>
    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList treeList)
        {
            TreeList = treeList;
            PaintAppearance = new TreeListAppearanceCollection(treeList);
        }

        public TreeList TreeList { get; }
        public TreeListAppearanceCollection PaintAppearance { get; }
        public RowsInfo RowsInfo { get; } = new();
        public Rectangle ViewRects { get; private set; }
        public Rectangle ColumnPanelBounds { get; private set; }
        public List<CellInfo> ColumnsInfo { get; } = new();
        public int ImageWidth => TreeList.ImageSize.Width;

        /// <summary>Lays out the rows that fit into the client area.</summary>
        public virtual void CalcViewInfo(Rectangle client)
        {
            PaintAppearance.Combine(TreeList.Appearance);
            RowsInfo.Clear();
            ColumnsInfo.Clear();
            var tree = TreeList;
            int rowHeight = tree.RowHeightCalculated;
            var columns = tree.Columns.VisibleColumns;
            int top = client.Top;
            if (tree.OptionsView.ShowColumns)
            {
                ColumnPanelBounds = new Rectangle(client.Left, top, client.Width, rowHeight);
                top += rowHeight;
            }
            else ColumnPanelBounds = Rectangle.Empty;
            ViewRects = client;

            int[] widths = CalcColumnWidths(columns, client.Width);
            int x = client.Left;
            for (int i = 0; i < columns.Count; i++)
            {
                ColumnsInfo.Add(new CellInfo(columns[i], new Rectangle(x, ColumnPanelBounds.Top, widths[i], ColumnPanelBounds.Height)));
                x += widths[i];
            }

            var visible = tree.GetVisibleNodes();
            int y = top;
            for (int i = tree.TopVisibleNodeIndex; i < visible.Count && y < client.Bottom; i++)
            {
                var node = visible[i];
                int height = tree.RaiseCalcNodeHeight(node, rowHeight);
                var row = new RowInfo { Node = node, VisibleIndex = i, Bounds = new Rectangle(client.Left, y, client.Width, height) };
                int levelX = client.Left + (node.Level + (tree.OptionsView.ShowRoot ? 1 : 0)) * tree.TreeLevelWidth;
                row.IndentBounds = new Rectangle(client.Left, y, levelX - client.Left, height);
                if (tree.OptionsView.ShowButtons && node.HasChildren && levelX - tree.TreeLevelWidth >= client.Left)
                    row.ButtonBounds = new Rectangle(levelX - tree.TreeLevelWidth, y, tree.TreeLevelWidth, height);
                int dataLeft = levelX;
                if (tree.OptionsView.CheckBoxesShown)
                {
                    row.CheckBounds = new Rectangle(levelX, y, 18, height);
                    dataLeft += row.CheckBounds.Width;
                }
                if (tree.SelectImageList != null)
                {
                    row.SelectImageBounds = new Rectangle(dataLeft, y, ImageWidth + 2, height);
                    dataLeft += row.SelectImageBounds.Width;
                }
                row.DataBounds = new Rectangle(dataLeft, y, System.Math.Max(0, client.Right - dataLeft), height);
                for (int c = 0; c < ColumnsInfo.Count; c++)
                {
                    var col = ColumnsInfo[c].Bounds;
                    int left = c == 0 ? System.Math.Max(col.Left, dataLeft) : col.Left;
                    row.Cells.Add(new CellInfo(columns[c], new Rectangle(left, y, System.Math.Max(0, col.Right - left), height)));
                }
                RowsInfo.Add(row);
                y += height;
            }
        }

        /// <summary>Columns keep their widths; the last one takes up the rest of the row.</summary>
        private static int[] CalcColumnWidths(List<TreeListColumn> columns, int total)
        {
            var widths = columns.Select(c => System.Math.Max(c.MinWidth, c.Width)).ToArray();
            if (widths.Length > 0)
            {
                int used = widths.Take(widths.Length - 1).Sum();
                widths[widths.Length - 1] = System.Math.Max(widths[widths.Length - 1] > total ? 0 : columns[widths.Length - 1].MinWidth, total - used);
            }
            return widths;
        }

        public virtual TreeListHitTest GetHitTest(Point point)
        {
            var hit = new TreeListHitTest { MousePoint = point };
            if (!ViewRects.Contains(point)) return hit;
            hit.HitInfoType = HitInfoType.Empty;
            if (ColumnPanelBounds.Contains(point))
            {
                hit.HitInfoType = HitInfoType.Column;
                hit.Column = ColumnsInfo.FirstOrDefault(c => c.Bounds.Contains(point))?.Column;
                return hit;
            }
            var row = RowsInfo.FirstOrDefault(r => r.Bounds.Contains(point));
            if (row == null) return hit;
            hit.Node = row.Node;
            hit.Bounds = row.Bounds;
            var cell = row.Cells.FirstOrDefault(c => c.Bounds.Contains(point));
            if (!row.ButtonBounds.IsEmpty && row.ButtonBounds.Contains(point)) hit.HitInfoType = HitInfoType.Button;
            else if (!row.CheckBounds.IsEmpty && row.CheckBounds.Contains(point)) hit.HitInfoType = HitInfoType.NodeCheckBox;
            else if (cell != null) { hit.HitInfoType = HitInfoType.Cell; hit.Column = cell.Column; hit.Bounds = cell.Bounds; }
            else if (!row.SelectImageBounds.IsEmpty && row.SelectImageBounds.Contains(point)) hit.HitInfoType = HitInfoType.SelectImage;
            else if (row.IndentBounds.Contains(point)) hit.HitInfoType = HitInfoType.RowIndent;
            else hit.HitInfoType = HitInfoType.Row;
            return hit;
        }
    }
}
