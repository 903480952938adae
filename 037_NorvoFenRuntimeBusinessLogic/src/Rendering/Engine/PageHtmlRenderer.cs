using System.Text;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>
/// Renders one page into HTML: the layout's page template (templates/page.html) with its
/// placeholders filled (see CORE.md, "Placeholders the rendering fills"), the page's articles in the
/// place of their area (<c>{{area:&lt;name&gt;}}</c>; <c>{{content}}</c> is the area "content"), each
/// through the item template of its article style (<c>{{field:&lt;name&gt;}}</c>). Files the page needs
/// (the images its articles name, the logo) are collected in <see cref="FilesToCopy"/>.
/// </summary>
public sealed partial class PageHtmlRenderer
{
    /// <summary>Where the layout's files (css/, images/ ...) lie in the output.</summary>
    public const string LayoutOutputFolderName = @"layout";

    public const string ImagesOutputFolder = @"media/images";

    private const string FallbackPageTemplate =
        "<!DOCTYPE html>\n<html lang=\"{{page.language}}\">\n<head>\n<meta charset=\"utf-8\">\n<title>{{page.title}} - {{website.name}}</title>\n</head>\n<body>\n<nav>{{navigation}}</nav>\n<h1>{{page.title}}</h1>\n{{area:content}}\n</body>\n</html>\n";

    private static readonly Regex PlaceholderRegex = new(@"\{\{\s*([a-zA-Z0-9_.\-]+)(?::([^}]*))?\s*\}\}", RegexOptions.Compiled);

    private readonly WebProject _webProject;
    private readonly SiteOutputMap _map;
    private readonly Layout? _layout;
    private readonly LayoutVariant? _variant;
    private readonly FetchedVersionNotice? _freewareNotice;

    public PageHtmlRenderer(WebProject webProject, SiteOutputMap map, Layout? layout, LayoutVariant? variant, FetchedVersionNotice? freewareNotice)
    {
        _webProject = webProject;
        _map = map;
        _layout = layout;
        _variant = variant;
        _freewareNotice = freewareNotice;
    }

    /// <summary>Source file -> path relative to the output folder, for the files the rendered pages refer to.</summary>
    public Dictionary<string, string> FilesToCopy { get; } = new(StringComparer.OrdinalIgnoreCase);

    public string PageTemplateText =>
        _layout != null && _layout.PageTemplateFilePath.Exists ? File.ReadAllText(_layout.PageTemplateFilePath.FullName) : FallbackPageTemplate;

    private string pageTemplateText(WebPage page) =>
        _layout != null && Layouts.Templates.Files.PageTemplateFileManager.GetPageTemplateFilePath(_layout, page) is { Exists: true } file
            ? File.ReadAllText(file.FullName)
            : PageTemplateText;

    public string Render(WebPage page)
    {
        var pagePath = _map.GetRelativeOutputFilePath(page) ?? throw new InvalidOperationException($"Die Seite „{page.Name}“ wird nicht erstellt.");
        var articles = _webProject.PageManager.GetArticles(page, PageActiveMode.Active);

        var html = PlaceholderRegex.Replace(pageTemplateText(page), m =>
        {
            var name = m.Groups[1].Value;
            var argument = m.Groups[2].Success ? m.Groups[2].Value.Trim() : null;
            switch (name.ToLowerInvariant())
            {
                case "page.title": return encode(page.TitleOrName);
                case "page.description": return encode(page.Description);
                case "page.language": return encode(string.IsNullOrWhiteSpace(page.Language2) ? "de" : page.Language2);
                case "website.name": return encode(_webProject.SettingsGeneral.WebName);
                case "website.starturl":
                    return _map.StartPage != null ? SiteOutputMap.MakeRelativeUrl(pagePath, _map.GetRelativeOutputFilePath(_map.StartPage)!) : "./";
                case "layout.baseurl": return SiteOutputMap.MakeRelativeUrl(pagePath, LayoutOutputFolderName + "/");
                case "logo": return renderLogo(pagePath);
                case "navigation": return renderNavigation(page, pagePath);
                case "area": return renderArea(page, articles, argument, pagePath);
                case "content": return renderArea(page, articles, "content", pagePath);
                case "page.cssclass": return encode(page.CssClass?.Trim());
                case "page.inlinecss": return encode(page.InlineCss?.Trim());
                case "area.cssclass": return encode(page.GetAreaCssClass(argument)?.Trim());
                case "area.inlinecss": return encode(page.GetAreaInlineCss(argument)?.Trim());
                case "config": return encode(getConfigValue(argument));
                default: return m.Value;
            }
        });

        return addFreewareNotice(html, page);
    }

    private string? getConfigValue(string? uniqueID) =>
        _variant == null || _layout == null || string.IsNullOrWhiteSpace(uniqueID)
            ? _layout?.Configuration.GetItemByUniqueID(uniqueID)?.DefaultValue
            : _variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = uniqueID, Layout = _layout }).Value;

    /// <summary>
    /// An area as the page's content nests it: each container, its paragraphs and their columns as a &lt;div&gt; with its CSS
    /// class and inline CSS, the articles in their column; articles in no container of the area before them, as they are.
    /// </summary>
    private string renderArea(WebPage page, IEnumerable<WebArticle> articles, string? areaName, string pagePath)
    {
        var inArea = articles.Where(a => string.Equals(a.AreaName, areaName, StringComparison.OrdinalIgnoreCase)).ToList();
        var columnIDs = new HashSet<int>();
        var sb = new StringBuilder();
        foreach (var container in _webProject.ContainerManager.GetContainersForPageAndArea(page, areaName))
        {
            sb.Append(openElement("container", container));
            foreach (var paragraph in _webProject.ContainerManager.GetParagraphsForContainer(container))
            {
                sb.Append(openElement("paragraph", paragraph));
                foreach (var column in _webProject.ParagraphColumnManager.GetParagraphColumns(paragraph.ID))
                {
                    columnIDs.Add(column.ID);
                    sb.Append(openElement("column", column)).Append('\n').Append(renderArticles(inArea.Where(a => a.ParagraphColumnID == column.ID), pagePath)).Append("</div>");
                }

                sb.Append("</div>");
            }

            sb.Append("</div>\n");
        }

        return renderArticles(inArea.Where(a => !columnIDs.Contains(a.ParagraphColumnID)), pagePath) + sb;
    }

    private static string openElement(string kind, Webbing.PageContent.Paragraphs.Core.ICssProps element) =>
        $"<div class=\"{encode(string.IsNullOrWhiteSpace(element.CssClass) ? kind : kind + " " + element.CssClass!.Trim())}\"" +
        (string.IsNullOrWhiteSpace(element.InlineCss) ? ">" : $" style=\"{encode(element.InlineCss!.Trim())}\">");

    private string renderArticles(IEnumerable<WebArticle> articles, string pagePath)
    {
        var sb = new StringBuilder();
        foreach (var article in articles)
        {
            sb.Append(RenderArticle(article, pagePath)).Append('\n');
        }

        return sb.ToString();
    }

    /// <summary>One article through its style's item template; without a style its text fields one after the other.</summary>
    public string RenderArticle(WebArticle article, string pagePath)
    {
        var style = _webProject.StyleManager.GetArticleStyleByName(article.StyleName);
        var template = style?.GetItemTemplate(article.ItemTemplateName);
        var values = article.RawFieldValues;

        string inner;
        if (template != null && !string.IsNullOrEmpty(template.TextCode))
        {
            inner = PlaceholderRegex.Replace(template.TextCode, m =>
                string.Equals(m.Groups[1].Value, "field", StringComparison.OrdinalIgnoreCase) && m.Groups[2].Success
                    ? fieldValue(values, m.Groups[2].Value.Trim(), pagePath, style)
                    : m.Value);
        }
        else
        {
            inner = string.Concat(values.Select(v => $"<div class=\"field-{encode(v.Key)}\">{fieldValue(values, v.Key, pagePath, style)}</div>"));
        }

        var css = string.IsNullOrWhiteSpace(article.CssClass) ? "article" : "article " + article.CssClass!.Trim();
        var style2 = string.IsNullOrWhiteSpace(article.InlineCss) ? string.Empty : $" style=\"{encode(article.InlineCss)}\"";
        return $"<div class=\"{encode(css)}\" id=\"{encode(Supplemental.RenderingHelper.MakeAnchor(article))}\"{style2}>{inner}</div>";
    }

    /// <summary>A field's text; a field of the style that selects an image gives the image's address in the output.</summary>
    private string fieldValue(IDictionary<string, string> values, string name, string pagePath, WebArticleStyle? style)
    {
        if (!values.TryGetValue(name, out var value) || value == null) return string.Empty;

        var firstID = value.Split(',', ';').Select(s => s.Trim()).FirstOrDefault(s => s.Length > 0);
        var selectsImage = style?.GetFieldDefinitionsDeepFlat().Any(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase) &&
            f.FieldType is StyleFieldType.ImageSelect or StyleFieldType.ImageSelectExtended) == true;
        if (selectsImage && firstID != null && !value.Contains('<') && !value.Contains(' '))
        {
            var image = _webProject.AssetManager.GetImageAssetByObjectID(firstID);
            if (image?.GetFilePath(ImageFileVersion1.WorkingCopy) is { } source && File.Exists(source) &&
                image.GetVisualOutputFileName() is { Length: > 0 } outputName)
            {
                var target = ImagesOutputFolder + "/" + outputName;
                FilesToCopy[source] = target;
                return SiteOutputMap.MakeRelativeUrl(pagePath, target);
            }
        }

        return resolveObjectIdUrls(value, pagePath);
    }

    private string renderNavigation(WebPage current, string pagePath)
    {
        var sb = new StringBuilder();
        var level = -1;
        foreach (var (page, pageLevel) in _map.MenuEntries)
        {
            if (pageLevel > level)
            {
                for (var i = level; i < pageLevel; i++) sb.Append(i < 0 ? "<ul>" : "<ul class=\"sub\">");
            }
            else
            {
                sb.Append("</li>");
                for (var i = pageLevel; i < level; i++) sb.Append("</ul></li>");
            }

            level = pageLevel;
            var url = SiteOutputMap.MakeRelativeUrl(pagePath, _map.GetRelativeOutputFilePath(page)!);
            var active = page.ID == current.ID ? " class=\"active\"" : string.Empty;
            sb.Append($"<li{active}><a href=\"{encode(url)}\">{encode(page.Name)}</a>");
        }

        if (level < 0) return "<ul></ul>";
        sb.Append("</li>");
        for (var i = 0; i < level; i++) sb.Append("</ul></li>");
        sb.Append("</ul>");
        return sb.ToString();
    }

    private string renderLogo(string pagePath)
    {
        if (_layout == null || _variant == null) return string.Empty;
        var item = _layout.Configuration.Items.FirstOrDefault(i => string.Equals(i.EditorTypeName, "zeta.logoselection", StringComparison.OrdinalIgnoreCase));
        if (item == null) return string.Empty;

        var reader = new LayoutItemReadWriterHelperController(_layout, _variant);
        var visibleID = item.GetAdditionalPropertyByName("visibleUniqueID");
        if (visibleID != null && !string.Equals(reader.GetItemFromLayout(visibleID), "true", StringComparison.OrdinalIgnoreCase)) return string.Empty;

        var logo = LayoutLogoController.GetLogo(_layout, _variant, item.UniqueID);
        if (logo == null) return string.Empty;

        var target = LayoutOutputFolderName + "/logo/" + logo.FilePath.Name;
        FilesToCopy[logo.FilePath.FullName] = target;
        var size = (logo.Width > 0 ? $" width=\"{logo.Width}\"" : string.Empty) + (logo.Height > 0 ? $" height=\"{logo.Height}\"" : string.Empty);
        return $"<img class=\"logo\" src=\"{encode(SiteOutputMap.MakeRelativeUrl(pagePath, target))}\" alt=\"{encode(_webProject.SettingsGeneral.WebName)}\"{size}>";
    }

    /// <summary>The freeware version's notice (a link chosen by the page's ID among the weighted texts and addresses) before &lt;/body&gt;.</summary>
    private string addFreewareNotice(string html, WebPage page)
    {
        var texts = _freewareNotice?.AnchorTexts?.Where(t => !string.IsNullOrWhiteSpace(t.Text)).ToArray();
        var urls = _freewareNotice?.LinkDestinations?.Where(d => !string.IsNullOrWhiteSpace(d.Url)).ToArray();
        if (texts == null || texts.Length == 0 || urls == null || urls.Length == 0) return html;

        var text = pick(texts, t => t.Count, page.ID);
        var url = pick(urls, u => u.Count, page.ID).Url;
        if (!string.IsNullOrWhiteSpace(text.Url)) url = text.Url;
        var rel = text.NoFollow ? "nofollow" : string.Empty;
        var anchor = string.IsNullOrWhiteSpace(_freewareNotice!.AnchorTemplate)
            ? $"<a href=\"{encode(url)}\"{(rel.Length > 0 ? " rel=\"nofollow\"" : string.Empty)}>{encode(text.Text)}</a>"
            : string.Format(_freewareNotice.AnchorTemplate!, encode(url), encode(text.Text), rel);
        var notice = $"<div class=\"freeware-notice\">{anchor}</div>";

        var index = html.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
        return index < 0 ? html + notice : html.Insert(index, notice + "\n");
    }

    private static T pick<T>(T[] items, Func<T, int> weight, int seed)
    {
        var total = items.Sum(i => Math.Max(1, weight(i)));
        var n = Math.Abs(seed) % total;
        foreach (var item in items)
        {
            n -= Math.Max(1, weight(item));
            if (n < 0) return item;
        }

        return items[0];
    }

    /// <summary>Text into HTML: the markup characters encoded, all others (umlauts) kept, as the page is UTF-8.</summary>
    private static string encode(string? text) =>
        (text ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
}
