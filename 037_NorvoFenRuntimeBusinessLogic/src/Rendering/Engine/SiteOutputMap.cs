using System.Text;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>
/// The pages of a website as the build writes them: each active page of the project folders with
/// the path of its HTML file in the output (its folder and file name; without a file name the start
/// page is "index.html", every other page its name made into a file name, "-&lt;ID&gt;" added when
/// that name is taken), and the menu tree.
/// </summary>
public sealed class SiteOutputMap
{
    private readonly Dictionary<int, string> _paths = new();

    public SiteOutputMap(WebProject webProject)
    {
        var folders = webProject.PageManager.GetAllProjectFolders(PageActiveMode.Active);
        foreach (var folder in folders)
        {
            addPages(webProject, folder, 0);
        }

        StartPage = Pages.FirstOrDefault();
        var taken = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var page in Pages.Where(p => !string.IsNullOrWhiteSpace(p.FileName)))
        {
            var path = withExtension(page.UrlName.Replace('\\', '/').TrimStart('/'));
            _paths[page.ID] = path;
            taken.Add(path);
        }

        foreach (var page in Pages.Where(p => string.IsNullOrWhiteSpace(p.FileName)))
        {
            var folder = string.IsNullOrWhiteSpace(page.FolderName) ? string.Empty : page.FolderName!.Trim().Trim('/') + "/";
            var path = page == StartPage && folder.Length == 0 && !taken.Contains("index.html")
                ? "index.html"
                : folder + MakeFileNameBase(page.Name) + ".html";
            if (taken.Contains(path)) path = folder + MakeFileNameBase(page.Name) + "-" + page.ID + ".html";
            _paths[page.ID] = path;
            taken.Add(path);
        }
    }

    /// <summary>The pages to build, in menu order.</summary>
    public List<WebPage> Pages { get; } = new();

    /// <summary>The top-level menu entries with their sub-pages.</summary>
    public List<(WebPage Page, int Level)> MenuEntries { get; } = new();

    public WebPage? StartPage { get; }

    public string? GetRelativeOutputFilePath(WebPage page) => _paths.TryGetValue(page.ID, out var p) ? p : null;

    /// <summary>The address of <paramref name="to"/> as seen from the file <paramref name="fromFilePath"/> (both relative to the output folder).</summary>
    public static string MakeRelativeUrl(string fromFilePath, string toPath)
    {
        var from = fromFilePath.Split('/');
        var to = toPath.Split('/');
        var common = 0;
        while (common < from.Length - 1 && common < to.Length - 1 && string.Equals(from[common], to[common], StringComparison.OrdinalIgnoreCase)) common++;
        var sb = new StringBuilder();
        for (var i = common; i < from.Length - 1; i++) sb.Append("../");
        sb.Append(string.Join("/", to.Skip(common)));
        return sb.ToString();
    }

    /// <summary>"Über uns & mehr" -> "ueber-uns-mehr".</summary>
    public static string MakeFileNameBase(string? name)
    {
        var s = (name ?? string.Empty).Trim().ToLowerInvariant()
            .Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("ß", "ss");
        var sb = new StringBuilder();
        foreach (var c in s)
        {
            if (c is >= 'a' and <= 'z' or >= '0' and <= '9') sb.Append(c);
            else if (sb.Length > 0 && sb[sb.Length - 1] != '-') sb.Append('-');
        }

        var result = sb.ToString().Trim('-');
        return result.Length == 0 ? "page" : result;
    }

    private void addPages(WebProject webProject, WebPage parent, int level)
    {
        foreach (var page in webProject.PageManager.GetPageChildPages(parent, PageActiveMode.Active)
                     .OrderBy(p => p.OrderPosition).ThenBy(p => p.ID))
        {
            if (page.IsProjectFolder) continue;
            Pages.Add(page);
            if (page.IsVisible && !page.HideInTree) MenuEntries.Add((page, level));
            addPages(webProject, page, level + 1);
        }
    }

    private static string withExtension(string path) =>
        Path.HasExtension(path) ? path : path.TrimEnd('/') + ".html";
}
