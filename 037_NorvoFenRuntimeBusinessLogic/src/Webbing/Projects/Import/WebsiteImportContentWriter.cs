using System.Text.RegularExpressions;
using NorvoFen.HtmlImporter.MainConsole.Shared;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>
/// Writes what the importer read from a website into a project: the start page into the project's
/// start page, the pages of the site's menu as pages in the menu's tree, the other pages hidden
/// from the menu; each page gets one article of the style "text" (title = the heading, text = the
/// content), whose links to pages of the site lead to the new pages and whose images and files
/// become assets of the project (in the root categories).
/// </summary>
internal sealed class WebsiteImportContentWriter
{
    public const string ArticleStyleName = @"text";
    public const string TitleFieldName = @"title";
    public const string TextFieldName = @"text";
    public const string ContentAreaName = @"content";

    private static readonly Regex _linkAttribute = new(@"(?<prefix>\b(?:href|src)\s*=\s*)(?<quote>[""'])(?<url>[^""']*)\k<quote>",
        RegexOptions.IgnoreCase);

    private static readonly Regex _firstHeading = new(@"^\s*<h[1-6][^>]*>(?<text>.*?)</h[1-6]>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    private static readonly HashSet<string> _imageExtensions = new(StringComparer.OrdinalIgnoreCase) { @".png", @".jpg", @".jpeg", @".gif", @".webp", @".bmp" };

    private readonly WebProject _project;
    private readonly ImportedModel _model;
    private readonly StoreInformation _storeInformation;
    private readonly Action<int, int> _progress;
    private readonly Dictionary<string, WebPage> _pages = new(StringComparer.Ordinal);
    private readonly Dictionary<string, string> _assetAddresses = new(StringComparer.Ordinal);

    public WebsiteImportContentWriter(WebProject project, ImportedModel model, StoreInformation storeInformation, Action<int, int> progress)
    {
        _project = project;
        _model = model;
        _storeInformation = storeInformation;
        _progress = progress;
    }

    public void Write()
    {
        var folder = _project.PageManager.RootProjectFolder ?? throw new InvalidOperationException("Das neue Projekt hat keinen Projektordner.");
        var startID = _model.RootPageUniqueImportIDs.FirstOrDefault() ?? _model.AllPages[0].UniqueImportID;
        var startPage = _project.PageManager.GetFirstGlobalPage(folder, PageActiveMode.All, PageVisibleMode.All);
        _pages[startID] = startPage ?? newPage(folder, startID, true);

        // The menu's tree, then the pages outside the menu (hidden from it).
        var menuItems = _model.AllMenuItems.ToDictionary(m => m.UniqueImportID, StringComparer.Ordinal);
        void addMenu(IEnumerable<string> ids, WebPage parent)
        {
            foreach (var item in ids.Where(menuItems.ContainsKey).Select(id => menuItems[id]))
            {
                // An item of a page that is already placed (the start page) takes its sub-items below that page.
                var target = menuTarget(item);
                var page = parent;
                if (target != null && !_pages.TryGetValue(target, out page))
                {
                    page = newPage(parent, target, true);
                    _pages[target] = page;
                }

                addMenu(item.ChildItemUniqueImportIDs, page);
            }
        }

        addMenu(_model.RootMenuItemUniqueImportIDs, folder);
        foreach (var page in _model.AllPages.Where(p => !_pages.ContainsKey(p.UniqueImportID)))
        {
            _pages[page.UniqueImportID] = newPage(folder, page.UniqueImportID, false);
        }

        var done = 0;
        for (var index = 0; index < _model.AllPages.Length; index++)
        {
            var id = _model.AllPages[index].UniqueImportID;
            var page = _pages[id];
            page.Name = index < _model.PageTitles.Length && !string.IsNullOrWhiteSpace(_model.PageTitles[index]) ? _model.PageTitles[index] : page.Name;
            page.Title = page.Name;
            page.Store(_storeInformation);
            var article = _model.AllArticles.FirstOrDefault(a => a.UniqueImportID.StartsWith(id + "#", StringComparison.Ordinal));
            if (article != null) writeArticle(page, id, article);
            _progress(++done, _model.AllPages.Length);
        }
    }

    private WebPage newPage(WebPage parent, string id, bool visible)
    {
        var page = WebPageManager.FactorNewPage(parent);
        page.Name = Path.GetFileNameWithoutExtension(id);
        page.FileName = SiteOutputMap.MakeFileNameBase(Path.GetFileNameWithoutExtension(id));
        page.IsVisible = visible;
        page.OrderPosition = _project.PageManager.GetMaxChildPosition(parent) + 1;
        page.Store(_storeInformation);
        return page;
    }

    private string? menuTarget(ImportedMenuModel item)
    {
        if (item.IsResourceUrl || string.IsNullOrWhiteSpace(item.OriginalUrl)) return null;
        if (!Uri.TryCreate(item.BaseUrlWithFolder, UriKind.Absolute, out var baseUrl)) return null;
        if (!Uri.TryCreate(baseUrl, item.OriginalUrl.Split('#', '?')[0], out var url) || !url.IsFile) return null;
        var path = Path.GetFullPath(url.LocalPath);
        return _model.AllPages.Any(p => p.UniqueImportID == path) ? path : null;
    }

    private void writeArticle(WebPage page, string pageID, ImportedArticleModel imported)
    {
        var container = new WebContainer(_project) { Page = page, AreaName = ContentAreaName };
        container.Store(_storeInformation);
        var paragraph = new WebParagraph(_project) { Container = container };
        paragraph.Store(_storeInformation);
        var column = new WebParagraphColumn(_project) { Paragraph = paragraph };
        column.Store(_storeInformation);
        var article = new WebArticle(_project) { ParagraphColumn = column, Name = imported.Heading, StyleName = ArticleStyleName };
        article.SetDefaultItemTemplate();
        article.Values[TitleFieldName] = imported.Heading;
        article.Values[TextFieldName] = rewriteLinks(pageID, page, withoutHeading(imported.HtmlContent, imported.Heading));
        article.Store(_storeInformation);
    }

    /// <summary>The heading that opens the content is the article's title and leaves the text.</summary>
    private static string withoutHeading(string? html, string? heading)
    {
        var match = _firstHeading.Match(html ?? string.Empty);
        return match.Success && string.Equals(Regex.Replace(match.Groups["text"].Value, @"<[^>]+>", string.Empty).Trim(), heading?.Trim(), StringComparison.Ordinal)
            ? html!.Substring(match.Length).TrimStart()
            : html ?? string.Empty;
    }

    /// <summary>Links to pages of the site lead to the new pages; images and files become assets and are linked where the build puts them.</summary>
    private string rewriteLinks(string pageID, WebPage page, string html) =>
        _linkAttribute.Replace(html ?? string.Empty, match =>
        {
            var target = resolve(pageID, match.Groups["url"].Value);
            if (target == null) return match.Value;
            string? address = null;
            if (_pages.TryGetValue(target, out var linked))
            {
                address = linked.FileName + @".html";
            }
            else if (File.Exists(target))
            {
                address = assetAddress(target);
            }

            return address == null ? match.Value : match.Groups["prefix"].Value + match.Groups["quote"].Value + address + match.Groups["quote"].Value;
        });

    private static string? resolve(string pageID, string raw)
    {
        raw = raw.Trim();
        if (raw.Length == 0 || raw.StartsWith("#", StringComparison.Ordinal) || raw.Contains(':') && !raw.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return null;
        if (Path.IsPathRooted(raw) && File.Exists(raw)) return Path.GetFullPath(raw);
        var fragment = raw.Split('#', '?')[0];
        if (fragment.Length == 0 || !Uri.TryCreate(new Uri(pageID), fragment, out var url) || !url.IsFile) return null;
        return Path.GetFullPath(url.LocalPath);
    }

    private string assetAddress(string filePath)
    {
        if (_assetAddresses.TryGetValue(filePath, out var known)) return known;
        string address;
        if (_imageExtensions.Contains(Path.GetExtension(filePath)))
        {
            var image = new WebImageAsset(_project) { CategoryID = _project.AssetManager.GetRootAssetCategories(AssetType.Image)[0].ID };
            WebImageAssetImportController.SafeImport(_storeInformation, image, filePath, Path.GetFileName(filePath), null);
            address = @"media/images/" + image.GetVisualOutputFileName();
        }
        else
        {
            var file = new WebFileAsset(_project);
            WebFileAssetImportController.PerformFileOperation_Import(file, filePath, _project.AssetManager.GetRootAssetCategories(AssetType.File)[0]);
            address = file.CalculateRelativeVirtualOutputFilePath().TrimStart('/');
        }

        return _assetAddresses[filePath] = address;
    }
}
