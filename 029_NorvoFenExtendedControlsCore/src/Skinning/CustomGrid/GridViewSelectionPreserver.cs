/*
 * Captures the grid view's focused row handle, selected row handles and top visible row index at
 * construction, then calls pop once when the object is disposed or finalized.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public partial class GridViewSelectionPreserver : IDisposable

{
  private readonly GridView _gridView;

  private bool _disposed;

  private int _focusedRow;

  private int[]? _selectedRows;

  private int _topRowIndex;

  public GridViewSelectionPreserver (GridView gridView)
  {
    _gridView = gridView;
    push();
  }

  private void push ()
  {
    _focusedRow = _gridView.FocusedRowHandle;
    _selectedRows = _gridView.GetSelectedRows();
    _topRowIndex = _gridView.TopRowIndex;
  }

  private void doDispose ()
  {
    // This flag keeps pop to a single call even if both Dispose and the finalizer run.
    if (!_disposed)
    {
      pop();
      _disposed = true;
    }
  }

  ~GridViewSelectionPreserver ()
  {
    doDispose();
  }

  void IDisposable.Dispose ()
  {
    doDispose();
    GC.SuppressFinalize(this);
  }
}
