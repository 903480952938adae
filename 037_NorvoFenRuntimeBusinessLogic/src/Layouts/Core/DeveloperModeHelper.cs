using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>
/// Whether the layout developer mode is on for a website project (the program then watches the layout's
/// files and rebuilds the preview on each change). The state is kept with the project, in its dynamic
/// settings, so it follows the project; no loaded project means off.
/// </summary>
public static class DeveloperModeHelper
{
    public const string DeveloperModeActiveSettingName = @"developerModeActive";

    public static bool IsDeveloperModeActive(WebProject? webProject) =>
        webProject is { IsLoaded: true } &&
        string.Equals(webProject.SettingsDynamic[DeveloperModeActiveSettingName] as string, bool.TrueString, StringComparison.OrdinalIgnoreCase);

    public static void SetDeveloperModeActive(WebProject? webProject, bool active)
    {
        if (webProject is not { IsLoaded: true }) throw new InvalidOperationException("Der Entwicklermodus gilt für ein Webprojekt; es ist keins geladen.");

        webProject.SettingsDynamic[DeveloperModeActiveSettingName] = active ? bool.TrueString : null;
        webProject.SettingsDynamic.Flush(false);
    }
}
