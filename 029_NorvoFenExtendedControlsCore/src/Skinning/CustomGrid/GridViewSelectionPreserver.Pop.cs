namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public partial class GridViewSelectionPreserver
{
  /// <summary>
  /// Puts back what push captured: the selected rows, then the focused row, then the top row (so
  /// the view scrolls to where it was, not to the focused row).
  /// </summary>
  private void pop ()
  {
    _gridView.ClearSelection();
    foreach (var row in _selectedRows ?? Array.Empty<int>())
    {
      _gridView.SelectRow(row);
    }

    _gridView.FocusedRowHandle = _focusedRow;
    _gridView.TopRowIndex = _topRowIndex;
  }
}
