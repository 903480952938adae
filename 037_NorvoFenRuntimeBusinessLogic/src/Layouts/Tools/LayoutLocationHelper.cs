using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

/// <summary>Where a project's layout lies.</summary>
public static class LayoutLocationHelper
{
    /// <summary>
    /// The layout lies in the user's own folders on this machine or in the project's folder (so it may be changed
    /// and opened), not among the layouts shipped with the program; false for no layout.
    /// </summary>
    public static bool IsLocalLayout(WebProject? project, Layout? layout) =>
        project != null && layout != null && (layout.Scope == FolderScope.Local || layout.Scope == FolderScope.Project);
}
