using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>
/// Finds the page templates in their scopes; precedence (first wins for the same folder name): the project
/// (<c>&lt;project&gt;/page-structures/*</c>), the layout (<c>&lt;layout&gt;/page-structures/*</c>). Folders whose name
/// starts with "_" are shared parts, no templates.
/// </summary>
public sealed class ScopedPageStructuresReadController
{
    public const string PageStructuresFolderName = @"page-structures";

    private readonly FolderScopeSearchContext _context;

    public ScopedPageStructuresReadController(FolderScopeSearchContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>The scopes' root folders in their precedence.</summary>
    public IEnumerable<(FolderScope scope, DirectoryInfo folder)> GetRootFolders()
    {
        if (_context.Project is { IsLoaded: true, BaseFolderPath: { } project })
        {
            yield return (FolderScope.Project, new DirectoryInfo(Path.Combine(project.FullName, PageStructuresFolderName)));
        }

        if (_context.Layout is { } layout)
        {
            yield return (FolderScope.Layout, new DirectoryInfo(Path.Combine(layout.BaseFolderPath.FullName, PageStructuresFolderName)));
        }
    }

    /// <summary>
    /// Reads the templates of all scopes, sorted by folder name; one that can't be read is logged and left out.
    /// <paramref name="logNonExistingArticlePageStructureCssClass"/> also logs a folder without pagestructure.json.
    /// </summary>
    public ReadPageStructureInformation ReadAllArticlePageStructures(bool logNonExistingArticlePageStructureCssClass)
    {
        var result = new List<PageStructureModel>();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var (_, root) in GetRootFolders())
        {
            if (!root.Exists) continue;
            foreach (var folder in root.GetDirectories().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase))
            {
                if (folder.Name.StartsWith(@"_", StringComparison.Ordinal) || seen.Contains(folder.Name)) continue;
                if (!PageStructureModel.IsPageStructureFolder(folder))
                {
                    if (logNonExistingArticlePageStructureCssClass)
                    {
                        LogCentral.SafeLogWarn($"Der Ordner „{folder.FullName}“ enthält keine Seitenvorlage.");
                    }
                    continue;
                }

                try
                {
                    result.Add(PageStructureModel.LoadFromJsonFolder(folder));
                    seen.Add(folder.Name);
                }
                catch (Exception x) when (x is IOException or Newtonsoft.Json.JsonException)
                {
                    LogCentral.SafeLogWarn($"Die Seitenvorlage in „{folder.FullName}“ kann nicht gelesen werden: {x.Message}");
                }
            }
        }

        return new ReadPageStructureInformation { PageStructures = result.ToArray() };
    }
}
