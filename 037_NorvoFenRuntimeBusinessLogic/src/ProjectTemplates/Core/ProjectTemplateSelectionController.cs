using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

/// <summary>The project templates in the folders of a <see cref="FolderKind.ProjectTemplates"/> search.</summary>
public static class ProjectTemplateSelectionController
{
    /// <summary>
    /// The templates (folders with infos/project.json), in the folders' order; templates that are not
    /// selectable (e.g. the boilerplate that imports start from) only when
    /// <paramref name="withInstalledTemplatesInBaseSiteFolder"/> is set.
    /// </summary>
    public static ProjectTemplate[] GetAllProjectTemplates(FolderScopeSearchFolders folders, bool withInstalledTemplatesInBaseSiteFolder) =>
        (folders ?? throw new ArgumentNullException(nameof(folders)))
            .Where(f => ProjectTemplate.IsProjectTemplateFolder(f.FolderPath))
            .Select(f => new ProjectTemplate(f.FolderPath, f.Scope))
            .Where(t => withInstalledTemplatesInBaseSiteFolder || t.Configuration.IsSelectable)
            .ToArray();

    /// <summary>
    /// The template that an imported website is laid over: the first one that is not selectable (the
    /// boilerplate), else the first one (with <see cref="FolderSortOrder.BoilerplateProjectTemplates"/> the
    /// folders handed in come first); null when there is none. (<paramref name="checkMigratedFolder"/>:
    /// the folder of templates migrated from an earlier version, which this version does not have.)
    /// </summary>
    public static ProjectTemplate? GetImportBoilerplateProjectTemplate(FolderScopeSearchFolders folders, bool checkMigratedFolder) =>
        GetAllProjectTemplates(folders, true)
            .OrderBy(t => t.Configuration.IsSelectable ? 1 : 0)
            .FirstOrDefault();
}
