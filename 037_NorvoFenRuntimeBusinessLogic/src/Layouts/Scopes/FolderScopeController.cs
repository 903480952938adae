using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>
/// The parent folders that hold the elements of a kind in one scope (where <see cref="FolderScopeSearchHelper"/>
/// looks for them, and where a new element of that scope goes): layouts (<c>&lt;project&gt;/layouts</c>, the global
/// layouts folder, the program's <c>Layouts</c>), variants (<c>&lt;project&gt;/layouts</c>, <c>&lt;layout&gt;/variants</c>),
/// article styles (<c>&lt;project&gt;/article-styles</c>, the widgets folder, <c>&lt;layout&gt;/article-styles</c>), project
/// templates (the global and the program's folder); images and fonts: the <c>images</c>/<c>fonts</c> folders of the
/// context's variant and layout (<see cref="FolderScope.Layout"/>), of the layout when it lies in the global layouts
/// folder (<see cref="FolderScope.GlobalOnly"/>) or in the project (<see cref="FolderScope.Project"/>,
/// <see cref="FolderScope.WorkingDirectory"/>).
/// </summary>
public sealed class FolderScopeController
{
    public const string FontsFolderName = @"fonts";

    private readonly FolderScopeSearchContext _context;

    public FolderScopeController(FolderScopeSearchContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <param name="withoutOutputDirs">Leaves out folders inside the project's output and preview folders.</param>
    /// <returns>The existing folders, in precedence order; empty when the scope has none of that kind.</returns>
    public DirectoryInfo[] GetFolders(FolderScope scope, FolderKind kind, bool withoutOutputDirs)
    {
        var project = _context.Project is { IsLoaded: true } p ? p : null;
        var projectFolder = project?.BaseFolderPath;
        var storage = _context.GlobalFolderEnvironment?.FolderStorageManager;
        var layout = _context.Layout;
        var variant = _context.Variant;
        var folders = new List<DirectoryInfo?>();

        switch (kind)
        {
            case FolderKind.Layouts:
                if (scope == FolderScope.Project) folders.Add(combine(projectFolder, FolderScopeSearchHelper.ProjectLayoutsFolderName));
                if (scope == FolderScope.GlobalOnly) folders.Add(storage?.GlobalLayoutsFolder);
                if (scope == FolderScope.Application) folders.Add(FolderScopeSearchHelper.ApplicationLayoutsFolder);
                break;
            case FolderKind.LayoutVariants:
                if (scope == FolderScope.Project) folders.Add(combine(projectFolder, FolderScopeSearchHelper.ProjectLayoutsFolderName));
                if (scope == FolderScope.Layout) folders.Add(layout?.VariantsFolderPath);
                break;
            case FolderKind.Article:
                if (scope == FolderScope.Project) folders.Add(combine(projectFolder, FolderScopeSearchHelper.ProjectArticleStylesFolderName));
                if (scope == FolderScope.GlobalOnly) folders.Add(storage?.WidgetsFolder);
                if (scope == FolderScope.Layout) folders.Add(layout?.ArticleStylesFolderPath);
                break;
            case FolderKind.ProjectTemplates:
                if (scope == FolderScope.GlobalOnly) folders.Add(storage?.GlobalProjectTemplatesFolder);
                if (scope == FolderScope.Application)
                    folders.Add(combine(FolderScopeSearchHelper.ApplicationLayoutsFolder.Parent, FolderScopeSearchHelper.ApplicationProjectTemplatesFolderName));
                break;
            case FolderKind.Images:
            case FolderKind.Fonts:
                var name = kind == FolderKind.Images ? LayoutLogoController.ImagesFolderName : FontsFolderName;
                if (scope == FolderScope.Layout)
                {
                    folders.Add(combine(variant?.BaseFolderPath, name));
                    folders.Add(combine(layout?.BaseFolderPath, name));
                }
                else if (layout != null && (scope == FolderScope.GlobalOnly && isInside(layout.BaseFolderPath, storage?.GlobalLayoutsFolder) ||
                                            (scope == FolderScope.Project || scope == FolderScope.WorkingDirectory) && isInside(layout.BaseFolderPath, projectFolder)))
                {
                    folders.Add(combine(layout.BaseFolderPath, name));
                }
                break;
        }

        var output = withoutOutputDirs && project != null
            ? new[] { project.SettingsOutput.GetOutputBaseFolder(), project.SettingsOutput.GetPreviewBaseFolder() }
            : Array.Empty<DirectoryInfo>();

        return folders
            .OfType<DirectoryInfo>()
            .Where(f => f.Exists && !output.Any(o => isInside(f, o)))
            .GroupBy(f => f.FullName, StringComparer.OrdinalIgnoreCase)
            .Select(g => g.First())
            .ToArray();
    }

    private static DirectoryInfo? combine(DirectoryInfo? folder, string name) =>
        folder == null ? null : new DirectoryInfo(Path.Combine(folder.FullName, name));

    private static bool isInside(DirectoryInfo folder, DirectoryInfo? parent)
    {
        if (parent == null) return false;
        var p = parent.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        var f = folder.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return f.StartsWith(p, StringComparison.OrdinalIgnoreCase);
    }
}
