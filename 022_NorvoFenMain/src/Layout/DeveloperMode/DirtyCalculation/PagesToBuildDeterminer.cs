namespace NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;

/// <summary>
/// Hilft Standardmässig herauizufinden welche Seiten alle zu berechnen sind,
/// wenn es keiner spezifische Liste gibt (Beispiel: wenn man die Datei für die
/// letzte Vorschau geändert hat).
/// </summary>
internal static class PagesToBuildDeterminer
{
    /// <summary>
    /// Ignores zero IDs, for example when no preview was shown yet or no main form exists.
    /// </summary>
    public static IEnumerable<int> GetPageIDs()
    {
        var coll = new List<int>
        {
            NorvoFen.Main.AppHost.MainHost.Instance.PreviewWebServer.LastPreviewPageID,
            NorvoFen.Main.AppHost.MainHost.Instance.ApplicationContext?.MainForm?.Context.PagesAndPreview.TreeCurrentPageId ?? 0
        };

        var res = coll
            .Where(id => id > 0);

        return res;
    }
}
