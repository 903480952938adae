using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Rss;

/// <summary>The pending removal of the RSS feed (dynamic setting "Rss.WantDelete"), set when RSS is switched off.</summary>
public static class RssHelper
{
    public const string WantDeleteKey = @"Rss.WantDelete";

    public static bool GetWantDeleteRss(WebProject webProject) =>
        webProject.SettingsDynamic.RetrieveValue(WantDeleteKey, null) is { } v &&
        (v is true || string.Equals(v.ToString(), "true", StringComparison.OrdinalIgnoreCase));

    public static void SetWantDeleteRss(WebProject webProject, bool value)
    {
        webProject.SettingsDynamic.PersistValue(WantDeleteKey, value ? "true" : null);
        webProject.SettingsDynamic.Flush();
    }
}
