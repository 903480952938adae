// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo and .Drawing (DevExpress WinForms, paid): the grid view's layout (header and row cells with their appearances),
// hit testing, and the painter that draws headers, cells and the empty area with System.Drawing, raising the custom-draw events.
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, ColumnButton, ColumnPanel, EmptyRow, GroupPanel, ColumnEdge, Footer }

    /// <summary>What lies at a point: a header, a row cell, the empty area.</summary>
    public class GridHitInfo
    {
        public GridHitInfo(Point hitPoint, GridHitTest hitTest, int rowHandle, GridColumn column) { HitPoint = hitPoint; HitTest = hitTest; RowHandle = rowHandle; Column = column; }
        public Point HitPoint { get; }
        public GridHitTest HitTest { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public bool InRow => HitTest is GridHitTest.Row or GridHitTest.RowCell or GridHitTest.RowIndicator;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest is GridHitTest.Column or GridHitTest.ColumnPanel;
        public bool InDataRow => InRow && RowHandle >= 0;
        public bool IsValid => HitTest != GridHitTest.None;
    }

    /// <summary>A column header: the column, its caption and state.</summary>
    public class GridColumnInfoArgs : HeaderObjectInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column) { Column = column; Caption = column.GetCaption(); }
        public GridColumn Column { get; }
    }

    /// <summary>One cell of a row: bounds, column, value, text, state and the appearance it is drawn with.</summary>
    public class GridCellInfo
    {
        public GridCellInfo(GridRowInfo row, GridColumn column, Rectangle bounds) { RowInfo = row; Column = column; Bounds = bounds; }
        public GridRowInfo RowInfo { get; }
        public int RowHandle => RowInfo.RowHandle;
        public GridColumn Column { get; }
        public Rectangle Bounds { get; set; }
        public Rectangle CellValueRect { get; set; }
        public object CellValue { get; set; }
        public string DisplayText { get; set; }
        public GridRowCellState State { get; set; }
        public AppearanceObject Appearance { get; set; } = new();
    }

    public class GridRowInfo
    {
        public GridRowInfo(int rowHandle, int visibleIndex, Rectangle bounds) { RowHandle = rowHandle; VisibleIndex = visibleIndex; Bounds = bounds; }
        public int RowHandle { get; }
        public int VisibleIndex { get; }
        public Rectangle Bounds { get; }
        public Rectangle DataBounds => Bounds;
        public GridRowCellState RowState { get; set; }
        public AppearanceObject Appearance { get; set; } = new();
        public bool IsGroupRow => false;
        public List<GridCellInfo> Cells { get; } = new();
    }

    /// <summary>Layout of a grid view for the grid's client bounds: header cells, the rows from the top row down, and the empty area below.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView gridView) : base(gridView) { }

        public new GridView View => (GridView)base.View;
        public Rectangle HeaderBounds { get; private set; }
        public Rectangle RowsBounds { get; private set; }
        public Rectangle EmptyBounds { get; private set; }
        public int RowHeight { get; private set; }
        public int RowCapacity { get; private set; } = 1;
        public List<GridColumnInfoArgs> ColumnsInfo { get; } = new();
        public List<GridRowInfo> RowsInfo { get; } = new();

        public override void Calc(Graphics g, Rectangle bounds)
        {
            var view = View;
            Bounds = bounds;
            ColumnsInfo.Clear();
            RowsInfo.Clear();
            var padding = view.UserCellPadding;
            int textHeight = (int)Math.Ceiling(g.MeasureString("Wg", view.Appearance.Row.GetFont()).Height);
            RowHeight = view.RowHeight > 0 ? view.RowHeight : textHeight + padding.Vertical + 1;
            int headerHeight = view.OptionsView.ShowColumnHeaders ? (int)Math.Ceiling(g.MeasureString("Wg", view.Appearance.HeaderPanel.GetFont()).Height) + 8 : 0;
            HeaderBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, headerHeight);
            RowsBounds = new Rectangle(bounds.X, bounds.Y + headerHeight, bounds.Width, Math.Max(0, bounds.Height - headerHeight));
            RowCapacity = Math.Max(1, RowsBounds.Height / Math.Max(1, RowHeight));

            // Column widths: as set, or stretched in proportion to fill the width (ColumnAutoWidth).
            var columns = view.VisibleColumns;
            var widths = columns.Select(c => c.Width).ToArray();
            int total = widths.Sum();
            if (view.OptionsView.ColumnAutoWidth && total > 0 && columns.Length > 0)
            {
                int fixedWidth = columns.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
                int free = Math.Max(0, bounds.Width - fixedWidth);
                int flexible = total - fixedWidth;
                int used = 0, last = Array.FindLastIndex(columns, c => !c.OptionsColumn.FixedWidth);
                for (int i = 0; i < columns.Length; i++)
                {
                    if (columns[i].OptionsColumn.FixedWidth || flexible <= 0) continue;
                    widths[i] = i == last ? Math.Max(columns[i].MinWidth, free - used) : Math.Max(columns[i].MinWidth, (int)((long)columns[i].Width * free / flexible));
                    used += widths[i];
                }
            }

            int x = bounds.X;
            var columnBounds = new Rectangle[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                columnBounds[i] = new Rectangle(x, bounds.Y, widths[i], headerHeight);
                x += widths[i];
                var header = new GridColumnInfoArgs(columns[i]) { Bounds = columnBounds[i] };
                header.CaptionRect = Rectangle.Inflate(columnBounds[i], -4, -2);
                header.Appearance = new AppearanceObject();
                Overlay(header.Appearance, view.Appearance.HeaderPanel);
                Overlay(header.Appearance, columns[i].AppearanceHeader);
                if (!header.Appearance.Options.UseForeColor) header.Appearance.ForeColor = SystemColors.ControlText;
                if (!header.Appearance.Options.UseBackColor) header.Appearance.BackColor = SystemColors.Control;
                if (columns[i].SortOrder != ColumnSortOrder.None)
                    header.InnerElements.Add(new DrawElementInfo(new SortGlyphPainter(), new SortGlyphInfoArgs(columns[i].SortOrder) { Bounds = new Rectangle(columnBounds[i].Right - 14, columnBounds[i].Y + headerHeight / 2 - 3, 8, 6) }));
                ColumnsInfo.Add(header);
            }

            int y = RowsBounds.Y;
            for (int handle = view.TopRowIndex; handle < view.RowCount && y < RowsBounds.Bottom; handle++, y += RowHeight)
            {
                var state = CalcRowState(handle);
                var row = new GridRowInfo(handle, handle, new Rectangle(bounds.X, y, Math.Max(x, bounds.Right) - bounds.X, RowHeight)) { RowState = state };
                row.Appearance = CalcRowAppearance(handle, state, out bool highPriority);
                for (int i = 0; i < columns.Length; i++)
                {
                    var cellBounds = new Rectangle(columnBounds[i].X, y, columnBounds[i].Width, RowHeight);
                    var cell = new GridCellInfo(row, columns[i], cellBounds)
                    {
                        CellValue = view.GetRowCellValue(handle, columns[i]),
                        DisplayText = view.GetRowCellDisplayText(handle, columns[i]),
                        CellValueRect = new Rectangle(cellBounds.X + padding.Left, cellBounds.Y + padding.Top, Math.Max(0, cellBounds.Width - padding.Horizontal), Math.Max(0, cellBounds.Height - padding.Vertical)),
                        State = state | (ReferenceEquals(view.FocusedColumn, columns[i]) && state.HasFlag(GridRowCellState.Focused) ? GridRowCellState.FocusedCell : 0)
                    };
                    cell.Appearance = CalcCellAppearance(cell, row.Appearance, highPriority);
                    row.Cells.Add(cell);
                }
                RowsInfo.Add(row);
            }
            EmptyBounds = new Rectangle(bounds.X, y, bounds.Width, Math.Max(0, bounds.Bottom - y));
            IsReady = true;
        }

        private GridRowCellState CalcRowState(int handle)
        {
            var view = View;
            var state = handle % 2 == 0 ? GridRowCellState.Even : GridRowCellState.Odd;
            if (view.IsRowSelected(handle)) state |= GridRowCellState.Selected;
            if (handle == view.FocusedRowHandle) state |= GridRowCellState.Focused | GridRowCellState.FocusedRow;
            if (view.GridControl?.Focused == true) state |= GridRowCellState.GridFocused;
            return state;
        }

        private AppearanceObject CalcRowAppearance(int handle, GridRowCellState state, out bool highPriority)
        {
            var view = View;
            var a = new AppearanceObject { ForeColor = SystemColors.WindowText, BackColor = SystemColors.Window, Font = view.GridControl?.Font ?? AppearanceObject.DefaultFont };
            Overlay(a, view.Appearance.Row);
            if (view.OptionsView.EnableAppearanceEvenRow && state.HasFlag(GridRowCellState.Even)) Overlay(a, view.Appearance.EvenRow);
            if (view.OptionsView.EnableAppearanceOddRow && state.HasFlag(GridRowCellState.Odd)) Overlay(a, view.Appearance.OddRow);
            bool gridFocused = state.HasFlag(GridRowCellState.GridFocused);
            if (state.HasFlag(GridRowCellState.Selected) && view.OptionsSelection.MultiSelect)
            {
                if (gridFocused || view.OptionsSelection.EnableAppearanceHideSelection) Overlay(a, DefaultSelection(view.Appearance.SelectedRow, gridFocused));
            }
            if (state.HasFlag(GridRowCellState.Focused) && view.OptionsSelection.EnableAppearanceFocusedRow && (gridFocused || view.OptionsSelection.EnableAppearanceHideSelection))
                Overlay(a, DefaultSelection(view.Appearance.FocusedRow, gridFocused));
            highPriority = view.RaiseRowStyle(handle, state, a);
            return a;
        }

        private static AppearanceObject DefaultSelection(AppearanceObject appearance, bool gridFocused)
        {
            var a = new AppearanceObject { BackColor = gridFocused ? SystemColors.Highlight : SystemColors.ControlLight, ForeColor = gridFocused ? SystemColors.HighlightText : SystemColors.ControlText };
            Overlay(a, appearance);
            return a;
        }

        private AppearanceObject CalcCellAppearance(GridCellInfo cell, AppearanceObject rowAppearance, bool highPriority)
        {
            var view = View;
            var a = new AppearanceObject();
            if (highPriority) { Overlay(a, cell.Column.AppearanceCell); Overlay(a, rowAppearance); }
            else { Overlay(a, rowAppearance); if (!cell.State.HasFlag(GridRowCellState.Selected) && !cell.State.HasFlag(GridRowCellState.Focused)) Overlay(a, cell.Column.AppearanceCell); else OverlayText(a, cell.Column.AppearanceCell); }
            if (cell.State.HasFlag(GridRowCellState.FocusedCell) && view.OptionsSelection.EnableAppearanceFocusedCell) Overlay(a, view.Appearance.FocusedCell);
            foreach (var condition in view.FormatConditions)
            {
                if (condition.Column == null || !condition.ApplyToRow && condition.Column != cell.Column) continue;
                if (condition.CheckValue(view.GetRowCellValue(cell.RowHandle, condition.Column))) Overlay(a, condition.Appearance);
            }
            return view.RaiseGetRowCellStyle(cell.RowHandle, cell.Column, cell.State, a);
        }

        /// <summary>Copies the values the source uses over the target.</summary>
        internal static void Overlay(AppearanceObject target, AppearanceObject source)
        {
            if (source.Options.UseBackColor) { target.BackColor = source.BackColor; target.BackColor2 = source.BackColor2; }
            if (source.Options.UseForeColor) target.ForeColor = source.ForeColor;
            if (source.Options.UseBorderColor) target.BorderColor = source.BorderColor;
            if (source.Options.UseFont) target.Font = source.Font;
            OverlayText(target, source);
        }

        private static void OverlayText(AppearanceObject target, AppearanceObject source)
        {
            if (!source.Options.UseTextOptions) return;
            target.TextOptions.Assign(source.TextOptions);
            target.Options.UseTextOptions = true;
        }

        public GridRowInfo GetGridRowInfo(int rowHandle) => RowsInfo.FirstOrDefault(r => r.RowHandle == rowHandle);
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column) => GetGridRowInfo(rowHandle)?.Cells.FirstOrDefault(c => c.Column == column);
        public GridCellInfo GetGridCellInfo(GridHitInfo hit) => GetGridCellInfo(hit.RowHandle, hit.Column);

        public GridHitInfo CalcHitInfo(Point point)
        {
            if (!Bounds.Contains(point)) return new GridHitInfo(point, GridHitTest.None, GridControl.InvalidRowHandle, null);
            if (HeaderBounds.Contains(point))
            {
                var header = ColumnsInfo.FirstOrDefault(h => h.Bounds.Contains(point));
                return new GridHitInfo(point, header != null ? GridHitTest.Column : GridHitTest.ColumnPanel, GridControl.InvalidRowHandle, header?.Column);
            }
            var row = RowsInfo.FirstOrDefault(r => r.Bounds.Contains(point));
            if (row == null) return new GridHitInfo(point, GridHitTest.EmptyRow, GridControl.InvalidRowHandle, null);
            var cell = row.Cells.FirstOrDefault(c => c.Bounds.Contains(point));
            return new GridHitInfo(point, cell != null ? GridHitTest.RowCell : GridHitTest.Row, row.RowHandle, cell?.Column);
        }
    }

    public class SortGlyphInfoArgs : ObjectInfoArgs
    {
        public SortGlyphInfoArgs(ColumnSortOrder sortOrder) { SortOrder = sortOrder; }
        public ColumnSortOrder SortOrder { get; }
    }

    /// <summary>Draws a header's sort arrow.</summary>
    public class SortGlyphPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var b = e.Bounds;
            var points = ((SortGlyphInfoArgs)e).SortOrder == ColumnSortOrder.Ascending
                ? new[] { new Point(b.Left, b.Bottom), new Point(b.Right, b.Bottom), new Point(b.Left + b.Width / 2, b.Top) }
                : new[] { new Point(b.Left, b.Top), new Point(b.Right, b.Top), new Point(b.Left + b.Width / 2, b.Bottom) };
            e.Cache.FillPolygon(e.Cache.GetSolidBrush(SystemColors.ControlDarkDark), points);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridViewDrawArgs : ViewDrawArgs
    {
        public GridViewDrawArgs(GraphicsCache cache, GridViewInfo viewInfo, Rectangle bounds) : base(cache, viewInfo, bounds) { }
        public new GridViewInfo ViewInfo => (GridViewInfo)base.ViewInfo;
    }

    /// <summary>Draws a grid view: background, column headers, row cells, grid lines, focus rectangle and the empty area.</summary>
    public class GridPainter : BaseViewPainter
    {
        public GridPainter(GridView gridView) : base(gridView) { }

        public new GridView View => (GridView)base.View;

        public override void Draw(ViewDrawArgs e)
        {
            var args = new GridViewDrawArgs(e.Cache, (GridViewInfo)e.ViewInfo, e.Bounds);
            var info = args.ViewInfo;
            e.Cache.FillRectangle(View.GetBackColor(), e.Bounds);
            foreach (var header in info.ColumnsInfo) DrawColumnHeader(args, header);
            foreach (var row in info.RowsInfo)
            {
                foreach (var cell in row.Cells) DrawRowCell(args, cell);
                DrawLines(args, row);
                DrawFocus(args, row);
            }
            DrawEmptyArea(args);
            if (View.BorderStyle != DevExpress.XtraEditors.Controls.BorderStyles.NoBorder)
                e.Cache.DrawRectangle(e.Cache.GetPen(SystemColors.ControlDark), new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1));
        }

        protected virtual void DrawColumnHeader(GridViewDrawArgs e, GridColumnInfoArgs header)
        {
            var painter = new ObjectPainter();
            header.Cache = e.Cache;
            var args = new ColumnHeaderCustomDrawEventArgs(e.Cache, painter, header);
            View.RaiseCustomDrawColumnHeader(args);
            if (args.Handled) return;
            e.Cache.FillRectangle(header.Appearance.GetBackColor(), header.Bounds);
            var format = header.Appearance.GetStringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.FormatFlags |= StringFormatFlags.NoWrap;
            format.Trimming = StringTrimming.EllipsisCharacter;
            header.Appearance.DrawString(e.Cache, header.Caption, header.CaptionRect, format);
            foreach (var element in header.InnerElements) if (element.Visible) ObjectPainter.DrawObject(e.Cache, element.ElementPainter, element.ElementInfo);
            var border = e.Cache.GetPen(SystemColors.ControlDark);
            e.Cache.DrawLine(border, new Point(header.Bounds.Left, header.Bounds.Bottom - 1), new Point(header.Bounds.Right - 1, header.Bounds.Bottom - 1));
            e.Cache.DrawLine(border, new Point(header.Bounds.Right - 1, header.Bounds.Top), new Point(header.Bounds.Right - 1, header.Bounds.Bottom - 1));
        }

        /// <summary>Raises CustomDrawCell; unless a handler drew the cell, fills it and draws its text.</summary>
        protected virtual void DrawRowCell(GridViewDrawArgs e, GridCellInfo cell)
        {
            var args = new RowCellCustomDrawEventArgs(e.Cache, cell.Bounds, cell.Appearance, cell.RowHandle, cell.Column, cell.CellValue, cell.DisplayText);
            View.RaiseCustomDrawCell(args);
            if (args.Handled) return;
            cell.Appearance.FillRectangle(e.Cache, cell.Bounds);
            var format = cell.Appearance.GetStringFormat();
            format.LineAlignment = StringAlignment.Center;
            if (!View.OptionsView.RowAutoHeight) format.FormatFlags |= StringFormatFlags.NoWrap;
            format.Trimming = StringTrimming.EllipsisCharacter;
            cell.Appearance.DrawString(e.Cache, args.DisplayText, cell.CellValueRect, format);
        }

        protected virtual void DrawLines(GridViewDrawArgs e, GridRowInfo row)
        {
            var pen = e.Cache.GetPen(SystemColors.ControlLight);
            if (View.OptionsView.ShowHorizontalLines != DefaultBoolean.False)
                e.Cache.DrawLine(pen, new Point(row.Bounds.Left, row.Bounds.Bottom - 1), new Point(row.Bounds.Right - 1, row.Bounds.Bottom - 1));
            if (View.OptionsView.ShowVerticalLines != DefaultBoolean.False)
                foreach (var cell in row.Cells) e.Cache.DrawLine(pen, new Point(cell.Bounds.Right - 1, cell.Bounds.Top), new Point(cell.Bounds.Right - 1, cell.Bounds.Bottom - 1));
        }

        protected virtual void DrawFocus(GridViewDrawArgs e, GridRowInfo row)
        {
            if (View.FocusRectStyle == DrawFocusRectStyle.None || !row.RowState.HasFlag(GridRowCellState.Focused) || !row.RowState.HasFlag(GridRowCellState.GridFocused)) return;
            var rect = View.FocusRectStyle == DrawFocusRectStyle.CellFocus ? row.Cells.FirstOrDefault(c => c.State.HasFlag(GridRowCellState.FocusedCell))?.Bounds ?? row.Bounds : row.Bounds;
            System.Windows.Forms.ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1));
        }

        /// <summary>Raises CustomDrawEmptyForeground for the area below the rows.</summary>
        protected virtual void DrawEmptyArea(GridViewDrawArgs e)
        {
            var info = e.ViewInfo;
            var bounds = info.RowsInfo.Count == 0 ? info.RowsBounds : info.EmptyBounds;
            if (bounds.Height <= 0) return;
            var appearance = new AppearanceObject { ForeColor = SystemColors.GrayText, BackColor = View.GetBackColor() };
            GridViewInfo.Overlay(appearance, View.Appearance.Empty);
            View.RaiseCustomDrawEmptyForeground(new CustomDrawEventArgs(e.Cache, bounds, appearance));
        }
    }
}
