#nullable enable

using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;

/// <summary>
/// Keeps dirty flags in the project's dynamic settings, so they survive until a build clears them.
/// </summary>
internal static class FileChangedProjectStorage
{
    private static WebProject? webProject
    {
        get
        {
            var wpc = NorvoFen.Main.AppHost.MainHost.Instance.Project;
            // Only a loaded, non-empty project is used; without one, reads return false and writes
            // are dropped.
            if (wpc?.IsLoaded == true && wpc.IsEmpty == false)
            {
                return wpc;
            }
            return null;
        }
    }

    /// <summary>
    /// Gets or sets the value defining if the assets in Layout Ordner (in project folder) were changed.
    /// </summary>
    public static bool WereAssetsChanged
    {
        get => webProject?.SettingsDynamic[$"WereAssetsChanged"].ToBoolean() ?? false;
        set
        {
            var w = webProject; if (w != null) w.SettingsDynamic[$"WereAssetsChanged"] = value;
        }
    }

    /// <remarks>
    /// The only place where to change this state to <see langword="true"/> is in
    /// <see cref="FileChangeNotificationHandler.NotifyChanged"/>, where the Json
    /// files are picking up cause they are changed.
    /// </remarks>
    public static bool MustBuildCssFiles
    {
        get => webProject?.SettingsDynamic[$"MustBuildCssFiles"].ToBoolean() ?? false;
        set
        {
            var w = webProject; if (w != null) w.SettingsDynamic[$"MustBuildCssFiles"] = value;
        }
    }
}
