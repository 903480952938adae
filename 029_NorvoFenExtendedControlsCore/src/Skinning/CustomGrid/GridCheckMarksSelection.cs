using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

/// <summary>
/// Multiple selection of a grid's rows by check marks: an added first column shows a check box per
/// row, which a click toggles. The selection holds the rows' data objects, so it stays with them
/// when the grid is sorted or filtered.
/// </summary>
public class GridCheckMarksSelection
{
    private const string CheckMarkFieldName = "CheckMarkSelection";

    private readonly List<object> _selection = new();
    private GridView _view;

    /// <summary>The check box column; null until <see cref="Attach"/>.</summary>
    public GridColumn CheckMarkColumn { get; private set; }

    /// <summary>Raised when a row was checked or unchecked.</summary>
    public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

    /// <summary>Adds the check box column to the view (and leaves a view attached before).</summary>
    public void Attach(GridView view)
    {
        detach();
        _view = view ?? throw new ArgumentNullException(nameof(view));
        CheckMarkColumn = view.Columns.AddField(CheckMarkFieldName);
        CheckMarkColumn.Caption = " ";
        CheckMarkColumn.UnboundType = UnboundColumnType.Boolean;
        CheckMarkColumn.OptionsColumn.AllowEdit = false;
        CheckMarkColumn.Visible = true;
        CheckMarkColumn.VisibleIndex = 0;
        CheckMarkColumn.Width = 30;
        view.CustomColumnDisplayText += view_CustomColumnDisplayText;
        view.RowCellClick += view_RowCellClick;
    }

    private void detach()
    {
        if (_view == null) return;
        _view.CustomColumnDisplayText -= view_CustomColumnDisplayText;
        _view.RowCellClick -= view_RowCellClick;
        if (CheckMarkColumn != null) _view.Columns.Remove(CheckMarkColumn);
        CheckMarkColumn = null;
        _view = null;
    }

    public bool IsRowSelected(int rowHandle, GridView view)
    {
        var row = view?.GetRow(rowHandle);
        return row != null && _selection.Contains(row);
    }

    /// <summary>Checks or unchecks the row; raises <see cref="SelectionChanged"/> when that changed it.</summary>
    public void SelectRow(int rowHandle, bool select, GridView view)
    {
        var row = view?.GetRow(rowHandle);
        if (row == null || _selection.Contains(row) == select) return;

        if (select) _selection.Add(row); else _selection.Remove(row);
        SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(rowHandle));
        view.LayoutChanged();
    }

    private void view_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        if (e.Column != CheckMarkColumn) return;
        var handle = _view.GetRowHandle(e.ListSourceRowIndex);
        e.DisplayText = IsRowSelected(handle, _view) ? "\u2611" : "\u2610";
    }

    private void view_RowCellClick(object sender, RowCellClickEventArgs e)
    {
        if (e.Column != CheckMarkColumn) return;
        SelectRow(e.RowHandle, !IsRowSelected(e.RowHandle, _view), _view);
        e.Handled = true;
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int originatedFromHandle)
        {
            OriginatedFromHandle = originatedFromHandle;
        }

        /// <summary>Handle of the row whose check changed; negative when all rows changed.</summary>
        public int OriginatedFromHandle { get; }
    }
}
