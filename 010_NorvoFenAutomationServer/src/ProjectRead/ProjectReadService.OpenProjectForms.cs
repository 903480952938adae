using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The shorter forms in which the tool methods open a project; all of them hand on to the full
/// OpenProject (ProjectReadService.ProjectOpeningAndExtraMenu.cs). Without fullLoad the project is quick-loaded, as the
/// callers that need the full load pass true.
/// </summary>
public sealed partial class ProjectReadService
{
    private static T OpenProject<T>(
        string projectPath,
        ReadOnlyMode readOnlyMode,
        Func<WebProject, string, T> action)
        => OpenProject(projectPath, readOnlyMode, false, null, action);

    private static T OpenProject<T>(
        string projectPath,
        ReadOnlyMode readOnlyMode,
        bool fullLoad,
        Func<WebProject, string, T> action)
        => OpenProject(projectPath, readOnlyMode, fullLoad, null, action);

    private static T OpenProject<T>(
        string projectPath,
        ReadOnlyMode readOnlyMode,
        string? packagingFolderPath,
        Func<WebProject, string, T> action)
        => OpenProject(projectPath, readOnlyMode, false, packagingFolderPath, action);

    /// <summary>Reads a project (read-only), e.g. its settings for a call to the shop backend.</summary>
    private static T OpenProject<T>(
        string projectPath,
        Func<WebProject, string, T> operation,
        string? packagingFolderPath = null)
        => OpenProject(projectPath, ReadOnlyMode.ReadOnly, false, packagingFolderPath, operation);
}
