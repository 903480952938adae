/*
 * Reads and writes the developer-mode switch through DeveloperModeHelper, passing whichever
 * project MainHost holds at that moment, so each access uses the current project.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;

namespace NorvoFen.Main.Layout.DeveloperMode.Helper;

/// <summary>
/// Hilft den aktuellen Zustand auf dem Desktop umzuschalten.
/// </summary>
internal static class DeveloperModeSwitchController
{
    public static bool IsDeveloperModeActive
    {
        get
        {
            var webProject = NorvoFen.Main.AppHost.MainHost.Instance.Project;
            return DeveloperModeHelper.IsDeveloperModeActive(webProject);
        }

        set
        {
            var webProject = NorvoFen.Main.AppHost.MainHost.Instance.Project;
            DeveloperModeHelper.SetDeveloperModeActive(webProject, value);
        }
    }
}
