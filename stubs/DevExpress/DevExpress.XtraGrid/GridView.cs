// Stand-in for DevExpress.XtraGrid.Views.Grid (DevExpress WinForms, paid): the grid view, a table of column headers and rows that takes clicks and keys, with its options,
// appearances and events (row/cell styles, custom drawing, row clicks, popup menus).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GroupDrawMode { Default, Standard, Office, Office2003 }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GridMenuType { User, Column, Group, Summary, Row, AutoFilter }

    [Flags]
    public enum GridRowCellState { Default = 0, Dirty = 1, Focused = 2, Selected = 4, GridFocused = 8, Even = 16, Odd = 32, FocusedCell = 64, FocusedRow = 128, Hot = 256 }

    public class GridOptionsBehavior : ColumnViewOptionsBehavior
    {
        public DefaultBoolean AllowFixedGroups { get; set; } = DefaultBoolean.Default;
        public bool AutoExpandAllGroups { get; set; }
    }

    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; } = DefaultBoolean.Default;
        public bool InvertSelection { get; set; }
    }

    public class GridOptionsView : ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public bool AllowHtmlDrawGroups { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool AllowCellMerge { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowGroup { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }
    public class GridOptionsEditForm { public int PopupEditFormWidth { get; set; } = 500; }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableGroupPanelMenu { get; set; } = true; }
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } }

    /// <summary>The appearances of a grid view's parts.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new();
        public AppearanceObject Empty { get; } = new();
        public AppearanceObject EvenRow { get; } = new();
        public AppearanceObject OddRow { get; } = new();
        public AppearanceObject FocusedRow { get; } = new();
        public AppearanceObject FocusedCell { get; } = new();
        public AppearanceObject SelectedRow { get; } = new();
        public AppearanceObject HideSelectionRow { get; } = new();
        public AppearanceObject HeaderPanel { get; } = new();
        public AppearanceObject GroupPanel { get; } = new();
        public AppearanceObject GroupRow { get; } = new();
        public AppearanceObject HorzLine { get; } = new();
        public AppearanceObject VertLine { get; } = new();
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, GridRowCellState state, AppearanceObject appearance) { RowHandle = rowHandle; State = state; Appearance = appearance; }
        public int RowHandle { get; }
        public GridRowCellState State { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, GridRowCellState state, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; State = state; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public GridRowCellState State { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
    public class ColumnHeaderCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, ObjectPainter painter, GridColumnInfoArgs info) : base(cache, painter, info, info.Appearance) { }
        public new GridColumnInfoArgs Info => (GridColumnInfoArgs)base.Info;
        public GridColumn Column => Info.Column;
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Handled { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, Point point, GridHitInfo hitInfo) { MenuType = menuType; Point = point; HitInfo = hitInfo; }
        public GridMenuType MenuType { get; }
        public Point Point { get; }
        public GridHitInfo HitInfo { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Allow { get; set; } = true;
    }

    /// <summary>The table view: column headers over rows of cells. A click focuses (and selects) a row and raises RowCellClick/RowClick;
    /// arrow, page and home/end keys move the focus; the wheel scrolls.</summary>
    public partial class GridView : ColumnView
    {
        private int _anchorRow = GridControl.InvalidRowHandle;
        private GridHitInfo _downHitInfo;

        public GridView() { }
        public GridView(GridControl grid) : base(grid) { }

        protected override string ViewName => "GridView";
        protected override ColumnViewOptionsBehavior CreateOptionsBehavior() => new GridOptionsBehavior();
        protected override ColumnViewOptionsSelection CreateOptionsSelection() => new GridOptionsSelection();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new GridOptionsBehavior OptionsBehavior => (GridOptionsBehavior)base.OptionsBehavior;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new GridOptionsSelection OptionsSelection => (GridOptionsSelection)base.OptionsSelection;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridOptionsView OptionsView { get; } = new();
        public GridOptionsCustomization OptionsCustomization { get; } = new();
        public GridOptionsDetail OptionsDetail { get; } = new();
        public GridOptionsEditForm OptionsEditForm { get; } = new();
        public GridOptionsMenu OptionsMenu { get; } = new();
        public GridOptionsNavigation OptionsNavigation { get; } = new();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewAppearances Appearance { get; } = new();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";
        public int DetailHeight { get; set; } = 350;
        public Padding UserCellPadding { get; set; } = new Padding(2, 1, 2, 1);
        public int RowHeight { get; set; } = -1;
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; } = DevExpress.XtraEditors.Controls.BorderStyles.Default;

        /// <summary>Background of the area without rows.</summary>
        protected virtual Color BackColor => Appearance.Empty.Options.UseBackColor ? Appearance.Empty.BackColor : SystemColors.Window;
        internal Color GetBackColor() => BackColor;

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event InitNewRowEventHandler InitNewRow;
        public event RowAllowEventHandler GroupRowCollapsing;

        public new GridViewInfo GetViewInfo() => (GridViewInfo)base.GetViewInfo();
        protected override BaseViewInfo CreateDefaultViewInfo() => new GridViewInfo(this);
        protected override BaseViewPainter CreateDefaultPainter() => new GridPainter(this);

        public GridColumn[] VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.RequestedVisibleIndex).ThenBy(c => Columns.IndexOf(c)).ToArray();
        internal override int GetColumnVisibleIndex(GridColumn column) => Array.IndexOf(VisibleColumns, column);

        /// <summary>What is at a point of the grid's client area.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = GetViewInfo();
            if (GridControl != null && !info.IsReady) using (var g = GridControl.CreateGraphics()) info.Calc(g, GridControl.ClientRectangle);
            return info.CalcHitInfo(point);
        }

        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        protected override int GetVisibleRowCapacity()
        {
            var info = GetViewInfo();
            return info.IsReady ? info.RowCapacity : int.MaxValue;
        }

        public void BestFitColumns() { foreach (var column in VisibleColumns) BestFitColumn(column); }
        public void BestFitColumns(bool useOnlyVisibleRows) => BestFitColumns();

        /// <summary>Widens or narrows a column to its widest caption or cell text.</summary>
        internal override void BestFitColumn(GridColumn column)
        {
            using var bmp = new Bitmap(1, 1);
            using var g = Graphics.FromImage(bmp);
            float width = g.MeasureString(column.GetCaption(), Appearance.HeaderPanel.GetFont()).Width;
            for (int i = 0; i < RowCount; i++) width = Math.Max(width, g.MeasureString(GetRowCellDisplayText(i, column), Appearance.Row.GetFont()).Width);
            column.Width = (int)Math.Ceiling(width) + UserCellPadding.Horizontal + 8;
        }

        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void ShowEditor() { }
        public void HideEditor() { }
        public void CloseEditor() { }
        public void UpdateCurrentRow() { }

        protected override void RaiseInitNewRow(int rowHandle) => InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle));

        /// <summary>Raises RowStyle for a row; returns whether the row appearance wins over cell appearances.</summary>
        protected internal virtual bool RaiseRowStyle(int rowHandle, GridRowCellState state, AppearanceObject appearance)
        {
            if (RowStyle == null) return false;
            var args = new RowStyleEventArgs(rowHandle, state, appearance);
            RowStyle(this, args);
            return args.HighPriority;
        }

        protected internal virtual AppearanceObject RaiseGetRowCellStyle(int rowHandle, GridColumn column, GridRowCellState state, AppearanceObject appearance)
        {
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, state, appearance));
            return appearance;
        }

        protected internal virtual void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) => CustomDrawCell?.Invoke(this, e);
        protected internal virtual void RaiseCustomDrawColumnHeader(EventArgs e) => CustomDrawColumnHeader?.Invoke(this, (ColumnHeaderCustomDrawEventArgs)e);
        protected internal virtual void RaiseCustomDrawEmptyForeground(CustomDrawEventArgs e) => CustomDrawEmptyForeground?.Invoke(this, e);
        protected internal virtual void RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e) => CustomDrawGroupRow?.Invoke(this, e);
        protected internal virtual void RaiseRowCellClick(RowCellClickEventArgs e) => RowCellClick?.Invoke(this, e);
        protected internal virtual void RaiseRowClick(RowClickEventArgs e) => RowClick?.Invoke(this, e);
        protected internal virtual void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) => PopupMenuShowing?.Invoke(this, e);

        /// <summary>Focuses the clicked row and column; with multi-selection, Ctrl toggles and Shift extends the selection.</summary>
        protected internal override void OnMouseDown(MouseEventArgs e)
        {
            _downHitInfo = CalcHitInfo(e.Location);
            if (_downHitInfo.InRow && (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right && !IsRowSelected(_downHitInfo.RowHandle)))
            {
                int row = _downHitInfo.RowHandle;
                if (_downHitInfo.Column != null) FocusedColumn = _downHitInfo.Column;
                if (OptionsSelection.MultiSelect)
                {
                    var keys = Control.ModifierKeys;
                    if ((keys & Keys.Shift) != 0 && IsDataRow(_anchorRow)) { ClearSelectionSilently(); SelectRange(_anchorRow, row); }
                    else if ((keys & Keys.Control) != 0) { if (IsRowSelected(row)) UnselectRow(row); else SelectRow(row); _anchorRow = row; }
                    else { ClearSelectionSilently(); SelectRow(row); _anchorRow = row; }
                }
                FocusedRowHandle = row;
            }
            else if (_downHitInfo.HitTest == GridHitTest.Column && e.Button == MouseButtons.Left && OptionsCustomization.AllowSort && _downHitInfo.Column.OptionsColumn.AllowSort != DefaultBoolean.False)
            {
                var column = _downHitInfo.Column;
                var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                if ((Control.ModifierKeys & Keys.Shift) == 0) SortInfo.Clear();
                SortInfo.Add(new GridColumnSortInfo(column, order));
            }
            base.OnMouseDown(e);
        }

        private void ClearSelectionSilently() { foreach (var h in GetSelectedRows()) UnselectRow(h); }

        /// <summary>A release over the row the press was on raises RowCellClick and RowClick; a right release raises PopupMenuShowing.</summary>
        protected internal override void OnMouseUp(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            if (_downHitInfo != null && hit.InRow && hit.RowHandle == _downHitInfo.RowHandle)
            {
                if (hit.InRowCell) RaiseRowCellClick(new RowCellClickEventArgs(e, hit.RowHandle, hit.Column) { CellValue = GetRowCellValue(hit.RowHandle, hit.Column) });
                RaiseRowClick(new RowClickEventArgs(e, hit.RowHandle));
            }
            if (e.Button == MouseButtons.Right)
            {
                var menuType = hit.HitTest == GridHitTest.Column ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : GridMenuType.User;
                RaisePopupMenuShowing(new PopupMenuShowingEventArgs(menuType, e.Location, hit));
            }
            _downHitInfo = null;
            base.OnMouseUp(e);
        }

        protected internal override void OnMouseWheel(MouseEventArgs e)
        {
            TopRowIndex = Math.Max(0, Math.Min(TopRowIndex - Math.Sign(e.Delta) * 3, RowCount - GetViewInfo().RowCapacity));
            base.OnMouseWheel(e);
        }

        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || RowCount == 0) return;
            int page = Math.Max(1, GetViewInfo().RowCapacity - 1);
            int current = IsDataRow(FocusedRowHandle) ? FocusedRowHandle : -1;
            int target = e.KeyCode switch
            {
                Keys.Down => current + 1,
                Keys.Up => current - 1,
                Keys.PageDown => current + page,
                Keys.PageUp => current - page,
                Keys.Home when e.Control => 0,
                Keys.End when e.Control => RowCount - 1,
                _ => int.MinValue
            };
            if (e.KeyCode == Keys.A && e.Control) { SelectAll(); e.Handled = true; return; }
            if (target == int.MinValue) return;
            target = Math.Max(0, Math.Min(target, RowCount - 1));
            if (OptionsSelection.MultiSelect)
            {
                if (e.Shift && IsDataRow(_anchorRow)) { ClearSelectionSilently(); SelectRange(_anchorRow, target); }
                else { ClearSelectionSilently(); SelectRow(target); _anchorRow = target; }
            }
            FocusedRowHandle = target;
            e.Handled = true;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);
}
