using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>
/// Finds the folders of layouts, variants, article styles and project templates in their scopes.
/// Precedence (first wins when two have the same folder name): the project, the global folders of
/// the user, the layout's own folder, the program's folder. The places:
/// <list type="bullet">
/// <item>layouts (folders holding layout.json): <c>&lt;project&gt;/layouts/*</c>, <c>GlobalLayoutsFolder/*</c>,
/// <c>&lt;program&gt;/Layouts/*</c>;</item>
/// <item>variants of the context's layout: <c>&lt;project&gt;/layouts/*</c> holding variants.json (automatic
/// variants of the user), <c>&lt;layout&gt;/variants/*</c>;</item>
/// <item>article styles: <c>&lt;project&gt;/article-styles/*</c>, <c>WidgetsFolder/*</c>,
/// <c>&lt;layout&gt;/article-styles/*</c>;</item>
/// <item>project templates: the extra folders, <c>GlobalProjectTemplatesFolder/*</c>, <c>&lt;program&gt;/ProjectTemplates/*</c>.</item>
/// </list>
/// </summary>
public sealed class FolderScopeSearchHelper
{
    public const string ProjectLayoutsFolderName = @"layouts";
    public const string ProjectArticleStylesFolderName = @"article-styles";
    public const string ApplicationLayoutsFolderName = @"Layouts";
    public const string ApplicationProjectTemplatesFolderName = @"ProjectTemplates";

    private readonly FolderScopeSearchContext _context;

    public FolderScopeSearchHelper(FolderScopeSearchContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>The folder beside the 037 assembly that holds the layouts shipped with the program.</summary>
    public static DirectoryInfo ApplicationLayoutsFolder =>
        new(Path.Combine(applicationFolder, ApplicationLayoutsFolderName));

    private static string applicationFolder =>
        string.IsNullOrEmpty(typeof(FolderScopeSearchHelper).Assembly.Location)
            ? AppContext.BaseDirectory
            : Path.GetDirectoryName(typeof(FolderScopeSearchHelper).Assembly.Location)!;

    public FolderScopeSearchFolders GetFolders(FolderKind kind, FolderSortOrder sortOrder = FolderSortOrder.OfDisplay, params string[]? extraFolders)
    {
        var roots = new List<(FolderScope scope, DirectoryInfo? folder, Func<DirectoryInfo, bool> accept)>();
        var project = _context.Project is { IsLoaded: true } p ? p.BaseFolderPath : null;
        var storage = _context.GlobalFolderEnvironment?.FolderStorageManager;

        static bool any(DirectoryInfo _) => true;

        switch (kind)
        {
            case FolderKind.Layouts:
                roots.Add((FolderScope.Project, combine(project, ProjectLayoutsFolderName), Layout.IsLayoutFolder));
                // Only folders with a layout.json: an incomplete download doesn't hide the shipped copy.
                roots.Add((FolderScope.GlobalOnly, storage?.GlobalLayoutsFolder, Layout.IsLayoutFolder));
                roots.Add((FolderScope.Application, ApplicationLayoutsFolder, Layout.IsLayoutFolder));
                break;
            case FolderKind.LayoutVariants:
                roots.Add((FolderScope.Project, combine(project, ProjectLayoutsFolderName),
                    f => LayoutVariant.IsVariantFolder(f) && LayoutVariant.BelongsTo(f, _context.Layout)));
                roots.Add((FolderScope.Layout, _context.Layout?.VariantsFolderPath, LayoutVariant.IsVariantFolder));
                break;
            case FolderKind.Article:
                roots.Add((FolderScope.Project, combine(project, ProjectArticleStylesFolderName), any));
                roots.Add((FolderScope.GlobalOnly, storage?.WidgetsFolder, any));
                roots.Add((FolderScope.Layout, _context.Layout?.ArticleStylesFolderPath, any));
                break;
            case FolderKind.ProjectTemplates:
                foreach (var extra in extraFolders ?? Array.Empty<string>())
                {
                    roots.Add((FolderScope.GlobalOnly, new DirectoryInfo(extra), any));
                }
                roots.Add((FolderScope.GlobalOnly, storage?.GlobalProjectTemplatesFolder, any));
                roots.Add((FolderScope.Application, new DirectoryInfo(Path.Combine(applicationFolder, ApplicationProjectTemplatesFolderName)), any));
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(kind), kind, null);
        }

        var result = new FolderScopeSearchFolders(kind);
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var (scope, root, accept) in roots)
        {
            if (root is not { Exists: true }) continue;

            IEnumerable<DirectoryInfo> children = root.GetDirectories();
            children = sortOrder switch
            {
                FolderSortOrder.LeafAlphabetical => children.OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase),
                FolderSortOrder.FullPath => children.OrderBy(d => d.FullName, StringComparer.OrdinalIgnoreCase),
                FolderSortOrder.ModificationDate => children.OrderByDescending(d => d.LastWriteTimeUtc),
                _ => children.OrderBy(d => d.Name, StringComparer.Ordinal),
            };

            foreach (var child in children)
            {
                // Folders starting with "_" (e.g. "_shared") hold parts for all layouts, no layout of their own.
                if (child.Name.StartsWith("_", StringComparison.Ordinal) || !accept(child)) continue;
                if (seen.Add(child.Name)) result.Add(new ScopedFolder(scope, child));
            }
        }

        return result;
    }

    private static DirectoryInfo? combine(DirectoryInfo? folder, string name) =>
        folder == null ? null : new DirectoryInfo(Path.Combine(folder.FullName, name));
}
