using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>Whether a layout has to be downloaded (again) before it can be used.</summary>
public static class IncompleteLayoutHelper
{
    public static bool IsLayoutIncomplete(Layout? layout) => layout != null && layout.IsLayoutIncomplete();

    /// <summary>A project whose selected layout is not found complete in any scope.</summary>
    public static bool IsLayoutIncomplete(WebProject? project)
    {
        if (project is not { IsLoaded: true } || string.IsNullOrWhiteSpace(project.SettingsLayout.LayoutFolderName)) return false;
        var layout = project.GetLayout(false);
        return layout == null || layout.IsLayoutIncomplete();
    }
}
