/*
 * Picks the German text for an empty DevExpress grid by checking in order: no data source, a load
 * still running, empty data, then an active filter or search text.
 */
using System.Collections.Generic;
using DevExpress.Blazor;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.MainMaui.Components.Helper
{
    public static class DxGridHelper
    {
        public static string GetEmptyDataAreaMessage<T>(IGrid grid)
        {
            var filterCriteria = grid.GetFilterCriteria();
            bool hasFilters = filterCriteria != null || !string.IsNullOrEmpty(grid.SearchText);

            // The wait task is only tested for completion and never awaited, so the method stays
            // synchronous and a running load reads as loading.
            var waitingTask = grid.WaitForDataLoadAsync();
            bool isLoading = !waitingTask.IsCompleted;


            // Konkrete Meldungen:
            if (grid.Data == null)
                return "Keine Daten verfügbar.";

            if (isLoading)
                return "Daten werden geladen…";

            if ((grid.Data as IEnumerable<T>).None())
                return "Keine Daten verfügbar.";

            if (hasFilters)
                return "Keine Ergebnisse für Ihre Suche.";

            return "Keine Daten verfügbar."; ;
        }
    }
}
