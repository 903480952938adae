namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>
/// The root folders that hold the folders of one kind in one scope (where <see cref="FolderScopeSearchHelper"/>
/// looks for them, and where a new one is created): e.g. for article styles in the project scope
/// <c>&lt;project&gt;/article-styles</c>. A root is given whether it exists yet or not.
/// </summary>
public sealed class FolderScopeController
{
    private static readonly string[] outputFolderNames = { @"output", @"preview" };

    private readonly FolderScopeSearchContext _context;

    public FolderScopeController(FolderScopeSearchContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>The roots of the kind in the scope (none where the scope holds no such folders); without output dirs, the project's built output folders are left out.</summary>
    public DirectoryInfo[] GetFolders(FolderScope scope, FolderKind kind, bool withoutOutputDirs)
    {
        var project = _context.Project is { IsLoaded: true } p ? p.BaseFolderPath : null;
        var storage = _context.GlobalFolderEnvironment?.FolderStorageManager;

        DirectoryInfo? root = (kind, scope) switch
        {
            (FolderKind.Layouts, FolderScope.Project) => combine(project, FolderScopeSearchHelper.ProjectLayoutsFolderName),
            (FolderKind.Layouts, FolderScope.GlobalOnly) => storage?.GlobalLayoutsFolder,
            (FolderKind.Layouts, FolderScope.Application) => FolderScopeSearchHelper.ApplicationLayoutsFolder,
            (FolderKind.LayoutVariants, FolderScope.Project) => combine(project, FolderScopeSearchHelper.ProjectLayoutsFolderName),
            (FolderKind.LayoutVariants, FolderScope.Layout) => _context.Layout?.VariantsFolderPath,
            (FolderKind.Article, FolderScope.Project) => combine(project, FolderScopeSearchHelper.ProjectArticleStylesFolderName),
            (FolderKind.Article, FolderScope.GlobalOnly) => storage?.WidgetsFolder,
            (FolderKind.Article, FolderScope.Layout) => _context.Layout?.ArticleStylesFolderPath,
            (FolderKind.ProjectTemplates, FolderScope.GlobalOnly) => storage?.GlobalProjectTemplatesFolder,
            _ => null,
        };

        if (root == null) return Array.Empty<DirectoryInfo>();
        if (withoutOutputDirs && project != null && outputFolderNames.Any(name =>
                root.FullName.StartsWith(Path.Combine(project.FullName, name), StringComparison.OrdinalIgnoreCase)))
            return Array.Empty<DirectoryInfo>();
        return new[] { root };
    }

    private static DirectoryInfo? combine(DirectoryInfo? folder, string name) =>
        folder == null ? null : new DirectoryInfo(Path.Combine(folder.FullName, name));
}
