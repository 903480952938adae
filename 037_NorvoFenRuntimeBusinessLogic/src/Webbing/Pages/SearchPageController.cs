using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// The search field of a website (global attribute "search_field_visible") needs a page that shows the
/// search results: an article whose style has the editor type <see cref="ArticleEditorType.CmsSearchResult"/>.
/// </summary>
public class SearchPageController
{
    public const string SearchFieldVisibleAttributeName = @"search_field_visible";
    public const string SearchPageName = @"Suchergebnisse";

    public SearchPageController(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    public bool IsSearchFieldVisible =>
        string.Equals(WebProject.AttributeManager.GetGlobalAttribute(SearchFieldVisibleAttributeName, null), "true", StringComparison.OrdinalIgnoreCase);

    public bool IsSearchPagePresent =>
        WebProject.ArticleManager.GetAllArticles().Any(a => a.EditorType == ArticleEditorType.CmsSearchResult);

    /// <summary>
    /// With the search field switched on and no search results page, the page is added below the
    /// first project folder with an article of the layout's search results style. Returns whether it was added
    /// (not when the layout has no such style).
    /// </summary>
    public bool CheckEnsureSearchPagePresent()
    {
        if (!IsSearchFieldVisible || IsSearchPagePresent) return false;
        var style = WebProject.StyleManager.GetAllArticleStyles().FirstOrDefault(s => s.EditorType == ArticleEditorType.CmsSearchResult);
        var folder = WebProject.PageManager.RootProjectFolder;
        if (style == null || folder == null) return false;

        var si = StoreInformation.All;
        var page = WebPageManager.FactorNewPage(folder);
        page.Name = SearchPageName;
        page.Store(si);
        var container = new WebContainer(WebProject) { Page = page, AreaName = style.AllowedAreaNames.FirstOrDefault() ?? @"content" };
        container.Store(si);
        var paragraph = new WebParagraph(WebProject) { Container = container };
        paragraph.Store(si);
        var column = new WebParagraphColumn(WebProject) { Paragraph = paragraph };
        column.Store(si);

        var article = new WebArticle(WebProject) { ParagraphColumn = column, Name = SearchPageName, EditorType = style.EditorType };
        article.SetDefaultItemTemplate();
        article.FillThingsFromStyle(style);
        WebArticleManager.FillDefaultValuesFromStyle(article, style);
        article.Store(si);
        return true;
    }
}
