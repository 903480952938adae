using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

public static partial class LayoutController
{
    /// <summary>The layout to edit when none is given: the project's, else the default layout (<see cref="WebProjectSettingsLayout.DefaultLayoutFolderName"/>), else the first found.</summary>
    public static Layout? GetDefaultLayout(WebProject project)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        if (project.GetLayout(false) is { } own) return own;
        var layouts = LayoutSelectionController.GetAllLayouts(
            new FolderScopeSearchHelper(project.Context.GetFolderScopeSearchContext(project)).GetFolders(FolderKind.Layouts)).ToList();
        return layouts.FirstOrDefault(l => l.FolderNameIntelligent.Equals(WebProjectSettingsLayout.DefaultLayoutFolderName, StringComparison.OrdinalIgnoreCase)) ??
               layouts.FirstOrDefault();
    }
}
