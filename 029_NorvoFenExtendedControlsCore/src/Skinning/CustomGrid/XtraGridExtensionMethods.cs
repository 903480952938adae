/*
 * Extension helpers for a DevExpress GridView that work on row handles and use IsDataRow to tell
 * data rows from group rows.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public static class XtraGridExtensionMethods
{
    /// <summary>
    /// Focuses the row before selecting it.
    /// </summary>
    public static void SafeSelectSingleRow(this GridView gridView, int rowHandle)
    {
        gridView.FocusedRowHandle = rowHandle;
        gridView.SelectRow(rowHandle);
    }

    /// <summary>
    /// Walks visible indexes 0 to RowCount - 1 and keeps only data row handles. The result follows
    /// display order and leaves out group rows.
    /// </summary>
    public static int[] GetAllRows(this GridView gridView)
    {
        List<int> rowHandles = new List<int>();
        for (int i = 0; i < gridView.RowCount; i++)
        {
            int rowHandle = gridView.GetVisibleRowHandle(i);
            if (gridView.IsDataRow(rowHandle))
            {
                rowHandles.Add(rowHandle);
            }
        }
        return rowHandles.ToArray();
    }

    public static bool IsOneDataRowSelected(this GridView gridView)
    {
        // The index [0] is read only after the count check has confirmed there is exactly one
        // selected row.
        return gridView.SelectedRowsCount == 1 && gridView.IsDataRow(gridView.GetSelectedRows()[0]);
    }

    /// <summary>
    /// Switching RowAutoHeight off and back on inside a data update makes the view recompute row
    /// heights.
    /// </summary>
    public static void EnsureRowAutoHeightRefreshed(this GridView gridView)
    {
        gridView.BeginDataUpdate();
        gridView.OptionsView.RowAutoHeight = false;
        gridView.OptionsView.RowAutoHeight = true;
        gridView.EndDataUpdate();
    }

    /// <summary>
    /// True as soon as any selected handle is a data row. False with no selection, or when only
    /// group rows are selected.
    /// </summary>
    public static bool AreAnyDataRowsSelected(this GridView gridView)
    {
        if (gridView.SelectedRowsCount <= 0)
        {
            return false;
        }
        else
        {
            foreach (int rowHandle in gridView.GetSelectedRows())
            {
                if (gridView.IsDataRow(rowHandle))
                    return true;
            }
        }
        return false;
    }
}
