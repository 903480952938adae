/*
 * Extends the custom grid view with a count of selected data rows.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

namespace NorvoFen.Main.Pages;

public static class XtraGridHelper
{
    public static int GetSelectedDataRowCount(this MyGridView gridView)
    {
        // Skips fetching selected handles when none are selected; otherwise counts only handles
        // that pass IsDataRow.
        return gridView.SelectedRowsCount <= 0
            ? 0
            : gridView.GetSelectedRows().Count(gridView.IsDataRow);
    }
}
