/*
 * Returns the German empty-area text for a DevExpress list box: a loading notice while data loads,
 * otherwise a no-data notice.
 */
using DevExpress.Blazor;

namespace NorvoFen.Main.MainMaui.Components.Helper
{
    public static class DxListBoxHelper
    {
        public static string GetEmptyDataAreaMessage(ListBoxEmptyDataAreaTemplateContext context)
        {
            if (context.IsDataLoading)
                return "Daten werden geladen…";
            return "Keine Daten verfügbar.";
        }
    }
}
