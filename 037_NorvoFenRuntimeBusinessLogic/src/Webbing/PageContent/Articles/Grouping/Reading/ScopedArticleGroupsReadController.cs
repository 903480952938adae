using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading;

/// <summary>
/// Finds the article groups in their scopes; precedence (first wins for the same folder name):
/// the project (<c>&lt;project&gt;/article-groups/*</c>), the user's global folder
/// (<c>FolderStorageManager.ArticleGroupsFolder/*</c>, where downloads go), the layout
/// (<c>&lt;layout&gt;/article-groups/*</c>). Folders whose name starts with "_" are shared parts,
/// read only when asked for.
/// </summary>
public class ScopedArticleGroupsReadController
{
    private readonly FolderScopeSearchContext _context;

    public ScopedArticleGroupsReadController(FolderScopeSearchContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>The scopes' root folders in their precedence.</summary>
    public IEnumerable<(FolderScope scope, DirectoryInfo folder)> GetRootFolders()
    {
        if (_context.Project is { IsLoaded: true, BaseFolderPath: { } project })
        {
            yield return (FolderScope.Project, new DirectoryInfo(Path.Combine(project.FullName, ArticleGroupExporter.ProjectArticleGroupsFolderName)));
        }

        if (_context.GlobalFolderEnvironment?.FolderStorageManager is { } storage) yield return (FolderScope.GlobalOnly, storage.ArticleGroupsFolder);
        if (_context.Layout is { } layout)
        {
            yield return (FolderScope.Layout, new DirectoryInfo(Path.Combine(layout.BaseFolderPath.FullName, ArticleGroupExporter.ProjectArticleGroupsFolderName)));
        }
    }

    /// <summary>
    /// Reads the groups of all scopes. <paramref name="includeFoldersWithoutJson"/> also reports a
    /// folder without articlegroup.json (an unfinished download) as an incomplete group named after
    /// the folder, so that an update check asks for it; <paramref name="throwOnError"/> lets a group
    /// that can't be read throw instead of being left out.
    /// </summary>
    public ReadArticleGroupInformation ReadAllArticleGroups(bool includeDuplicates, bool includeShared, bool includeFoldersWithoutJson, bool throwOnError)
    {
        var result = new ReadArticleGroupInformation();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var (scope, root) in GetRootFolders())
        {
            if (!root.Exists) continue;
            foreach (var folder in root.GetDirectories().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase))
            {
                if (!includeShared && folder.Name.StartsWith(@"_", StringComparison.Ordinal)) continue;
                ArticleGroup group;
                if (!ArticleGroup.IsArticleGroupFolder(folder))
                {
                    if (!includeFoldersWithoutJson) continue;
                    group = new ArticleGroup { Name = folder.Name, LoadedFromJsonFolderPath = folder.FullName };
                }
                else
                {
                    try
                    {
                        group = ArticleGroup.LoadFromJsonFolder(folder, _context.Project);
                    }
                    catch (Exception x) when (!throwOnError && x is IOException or Newtonsoft.Json.JsonException)
                    {
                        LogCentral.SafeLogWarn($"Die Artikelgruppe in „{folder.FullName}“ kann nicht gelesen werden: {x.Message}");
                        continue;
                    }
                }

                var read = new ReadArticleGroup(group, scope);
                result.AllArticleGroups.Add(read);
                if (seen.Add(folder.Name) || includeDuplicates) result.UniqueArticleGroups.Add(read);
            }
        }

        return result;
    }
}
