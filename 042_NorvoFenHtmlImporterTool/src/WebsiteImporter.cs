using System.Globalization;
using System.Text.RegularExpressions;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using NorvoFen.HtmlImporter.MainConsole.Shared;

namespace NorvoFen.HtmlImporter.MainConsole;

/// <summary>
/// Reads the HTML pages of a website folder (as the spider saves it) into an import result: one
/// page and one article per HTML file, the files the articles and the menu link to as resources,
/// and the menu of the start page. Pages and resources are identified by their full file path.
/// Images on other servers are downloaded through the client into a folder that the result names
/// for deletion.
/// </summary>
internal sealed class WebsiteImporter
{
    private static readonly string[] startPageNames = ["index.html", "index.htm", "default.html", "default.htm"];

    /// <summary>
    /// The elements and attributes of an article whose targets are linked pages or resources.
    /// </summary>
    private static readonly (string Selector, string Attribute)[] contentLinkAttributes =
        [("a[href]", "href"), ("area[href]", "href"), ("img[src]", "src"), ("source[src]", "src"), ("video[src]", "src"), ("audio[src]", "src")];

    private readonly ClientConnection _client;
    private readonly HtmlParser _parser = new();
    private readonly Dictionary<string, ImportedResourceModel> _resources = new(StringComparer.Ordinal);
    private readonly Dictionary<string, string?> _downloads = new(StringComparer.Ordinal);
    private readonly List<ImportedMenuModel> _menuItems = [];
    private HashSet<string> _pageFilePaths = [];
    private string _sourceFolder = string.Empty;
    private Uri _sourceFolderUrl;
    private string? _downloadFolderPath;

    public WebsiteImporter(ClientConnection client)
    {
        _client = client;
    }

    public ImportedModel Import(string sourceFolderPath)
    {
        try
        {
            return import(sourceFolderPath);
        }
        catch
        {
            // Without a result nobody deletes the downloads.
            if (_downloadFolderPath != null && Directory.Exists(_downloadFolderPath))
                Directory.Delete(_downloadFolderPath, true);
            throw;
        }
    }

    private ImportedModel import(string sourceFolderPath)
    {
        if (string.IsNullOrEmpty(sourceFolderPath) || !Directory.Exists(sourceFolderPath))
            throw new DirectoryNotFoundException($"The source folder '{sourceFolderPath}' does not exist");

        var sourceFolder = _sourceFolder = Path.GetFullPath(sourceFolderPath).TrimEnd(Path.DirectorySeparatorChar);
        _sourceFolderUrl = new Uri(sourceFolder + Path.DirectorySeparatorChar);

        var pageFilePaths = Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories)
            .Where(isHtmlFile)
            .OrderBy(p => p, StringComparer.Ordinal)
            .ToList();
        if (pageFilePaths.Count == 0)
            throw new Exception($"No HTML page found in '{sourceFolder}'");
        _pageFilePaths = new HashSet<string>(pageFilePaths, StringComparer.Ordinal);

        var topLevelPages = pageFilePaths.Where(p => Path.GetDirectoryName(p) == sourceFolder).ToList();
        var startPage = startPageNames
            .Select(n => topLevelPages.FirstOrDefault(p => string.Equals(Path.GetFileName(p), n, StringComparison.OrdinalIgnoreCase)))
            .FirstOrDefault(p => p != null) ?? topLevelPages.FirstOrDefault() ?? pageFilePaths[0];

        var model = new ImportedModel { RootPageUniqueImportIDs = [startPage] };
        var pages = new List<ImportedPageModel>();
        var titles = new List<string>();
        var articles = new List<ImportedArticleModel>();

        foreach (var pageFilePath in pageFilePaths)
        {
            var document = parse(pageFilePath);
            var title = document.Title?.Trim();
            if (string.IsNullOrEmpty(title))
                title = Path.GetFileNameWithoutExtension(pageFilePath);

            pages.Add(new ImportedPageModel { UniqueImportID = pageFilePath });
            titles.Add(title);
            articles.Add(readArticle(document, pageFilePath, title));

            if (pageFilePath == startPage)
            {
                model.SourceCmsType = detectCmsType(document);
                model.RootMenuItemUniqueImportIDs = readMenu(document, pageFilePath);
            }

            _client.Log($"Page {pageFilePath} imported.");
        }

        model.AllPages = pages.ToArray();
        model.PageTitles = titles.ToArray();
        model.AllArticles = articles.ToArray();
        model.AllMenuItems = _menuItems.ToArray();
        model.AllResources = _resources.Values.ToArray();
        model.FolderPathToDeleteAtTheEnd = _downloadFolderPath ?? string.Empty;

        _client.Log($"Finished: {pages.Count} pages, {_resources.Count} resources and {_menuItems.Count} menu items.");
        return model;
    }

    /// <summary>
    /// The article is the page's main content (main, article, role=main, #content, else the body)
    /// without navigation, header, footer and scripts.
    /// </summary>
    private ImportedArticleModel readArticle(IDocument document, string pageFilePath, string title)
    {
        var content = (IElement)(document.QuerySelector("main") ?? document.QuerySelector("article") ??
                                 document.QuerySelector("[role=main]") ?? document.QuerySelector("#content") ??
                                 document.Body ?? document.DocumentElement).Clone(true);
        foreach (var element in content.QuerySelectorAll("nav, header, footer, script, style, [role=navigation]").ToList())
            element.Remove();

        var resourceIds = new List<string>();
        var pageIds = new List<string>();
        foreach (var (selector, attribute) in contentLinkAttributes)
        {
            foreach (var element in content.QuerySelectorAll(selector))
            {
                var isLink = element.LocalName is "a" or "area";
                var target = resolve(pageFilePath, element.GetAttribute(attribute), downloadExternal: !isLink);
                if (target == null)
                    continue;

                if (_pageFilePaths.Contains(target))
                    addOnce(pageIds, target);
                else
                    addOnce(resourceIds, addResource(target));
            }
        }

        var heading = content.QuerySelector("h1, h2, h3, h4, h5, h6")?.TextContent;
        return new ImportedArticleModel
        {
            UniqueImportID = pageFilePath + "#article",
            Heading = string.IsNullOrWhiteSpace(heading) ? title : collapse(heading),
            HtmlContent = content.InnerHtml.Trim(),
            LinkedResourceUniqueImportIDs = resourceIds.ToArray(),
            LinkedPageUniqueImportIDs = pageIds.ToArray(),
        };
    }

    /// <summary>
    /// The menu is the list of links in the page's nav element; nested lists give child items.
    /// Returns the IDs of the top items.
    /// </summary>
    private string[] readMenu(IDocument document, string pageFilePath)
    {
        var nav = document.QuerySelector("nav") ?? document.QuerySelector("[role=navigation]");
        if (nav == null)
            return [];

        var list = nav.QuerySelector("ul, ol");
        if (list == null)
            return nav.QuerySelectorAll("a[href]").Select(a => addMenuItem(a, pageFilePath, null).UniqueImportID).ToArray();

        return readMenuList(list, pageFilePath, null);
    }

    private string[] readMenuList(IElement list, string pageFilePath, string? parentId)
    {
        var ids = new List<string>();
        foreach (var listItem in list.Children.Where(c => c.LocalName == "li"))
        {
            var link = listItem.Children.FirstOrDefault(c => c.LocalName == "a" && c.HasAttribute("href"));
            if (link == null)
                continue;

            var item = addMenuItem(link, pageFilePath, parentId);
            var subList = listItem.Children.FirstOrDefault(c => c.LocalName is "ul" or "ol");
            if (subList != null)
                item.ChildItemUniqueImportIDs = readMenuList(subList, pageFilePath, item.UniqueImportID);
            ids.Add(item.UniqueImportID);
        }
        return ids.ToArray();
    }

    private ImportedMenuModel addMenuItem(IElement link, string pageFilePath, string? parentId)
    {
        var href = link.GetAttribute("href") ?? string.Empty;
        var target = resolve(pageFilePath, href, downloadExternal: false);
        var isResource = target != null && !_pageFilePaths.Contains(target);
        if (isResource)
            addResource(target);

        var item = new ImportedMenuModel
        {
            UniqueImportID = "menu" + (_menuItems.Count + 1).ToString(CultureInfo.InvariantCulture),
            ParentItemUniqueImportID = parentId,
            LinkName = collapse(link.TextContent),
            LinkElement = link.OuterHtml,
            OriginalUrl = href,
            BaseUrl = _sourceFolderUrl.AbsoluteUri,
            BaseUrlWithFolder = new Uri(_sourceFolderUrl, relativeFolder(pageFilePath)).AbsoluteUri,
            IsResourceUrl = isResource,
            AbsoluteUrl = isResource ? new Uri(target).AbsoluteUri : null,
        };
        _menuItems.Add(item);
        return item;
    }

    /// <summary>
    /// The full path of the local file a link leads to, or null when there is none. A link to
    /// another server is downloaded through the client when asked for (images), else left out.
    /// </summary>
    private string? resolve(string pageFilePath, string? rawUrl, bool downloadExternal)
    {
        var raw = rawUrl?.Trim();
        if (string.IsNullOrEmpty(raw) || raw.StartsWith("#"))
            return null;
        if (raw.StartsWith("//"))
            raw = "http:" + raw;

        if (Uri.TryCreate(raw, UriKind.Absolute, out var absoluteUrl) && (absoluteUrl.Scheme == Uri.UriSchemeHttp || absoluteUrl.Scheme == Uri.UriSchemeHttps))
            return downloadExternal ? download(absoluteUrl.AbsoluteUri) : null;

        // A local file has no query or fragment; root-relative links lead into the source folder,
        // not to the root of the disk.
        raw = raw.Split('#', '?')[0];
        var baseUrl = raw.StartsWith("/") ? _sourceFolderUrl : new Uri(pageFilePath);
        if (raw.Length == 0 || !Uri.TryCreate(baseUrl, raw.TrimStart('/'), out var url) || !url.IsFile)
            return null;

        var filePath = Path.GetFullPath(url.LocalPath);
        return File.Exists(filePath) ? filePath : null;
    }

    /// <summary>
    /// Each URL gets a folder of its own under the download folder; the file the client put there
    /// is the resource.
    /// </summary>
    private string? download(string url)
    {
        if (_downloads.TryGetValue(url, out var known))
            return known;

        _downloadFolderPath ??= Path.Combine(Path.GetTempPath(), "zetahtmlimporter-" + Guid.NewGuid().ToString("N"));
        var folderPath = Path.Combine(_downloadFolderPath, (_downloads.Count + 1).ToString(CultureInfo.InvariantCulture));
        Directory.CreateDirectory(folderPath);

        _client.NeedDownload(url, folderPath);

        var filePath = Directory.GetFiles(folderPath).FirstOrDefault();
        if (filePath == null)
            _client.Log($"{url} was not downloaded and is left out.");

        _downloads[url] = filePath;
        return filePath;
    }

    private string addResource(string filePath)
    {
        if (!_resources.ContainsKey(filePath))
            _resources[filePath] = new ImportedResourceModel { UniqueImportID = filePath };
        return filePath;
    }

    private IDocument parse(string filePath)
    {
        using var stream = File.OpenRead(filePath);
        return _parser.ParseDocument(stream);
    }

    private static string detectCmsType(IDocument document)
    {
        var generator = document.QuerySelectorAll("meta[name][content]")
            .FirstOrDefault(m => string.Equals(m.GetAttribute("name"), "generator", StringComparison.OrdinalIgnoreCase))
            ?.GetAttribute("content");
        return generator?.Trim() ?? string.Empty;
    }

    private string relativeFolder(string filePath)
    {
        var folder = Path.GetDirectoryName(filePath)!;
        var relative = folder.Length > _sourceFolder.Length ? folder.Substring(_sourceFolder.Length + 1) : string.Empty;
        return relative.Length == 0
            ? string.Empty
            : string.Join("/", relative.Split(Path.DirectorySeparatorChar).Select(Uri.EscapeDataString)) + "/";
    }

    private static bool isHtmlFile(string filePath)
    {
        var extension = Path.GetExtension(filePath);
        return extension.Equals(".html", StringComparison.OrdinalIgnoreCase) || extension.Equals(".htm", StringComparison.OrdinalIgnoreCase);
    }

    private static void addOnce(List<string> ids, string id)
    {
        if (!ids.Contains(id))
            ids.Add(id);
    }

    private static string collapse(string text) => Regex.Replace(text, @"\s+", " ").Trim();
}
