using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>Reads the articles of a project's pages.</summary>
public partial class WebArticleManager
{
    public WebArticleManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    private WebArticle factor() => new(WebProject);

    private List<WebArticle> read(string? where, params (string, object)[] parameters) =>
        PageContentQuery.Read(WebProject, WebArticle.ArticleTableName, where, factor, parameters);

    /// <summary>True when the article shows now (switched on and inside its active period).</summary>
    public static bool IsItemActive(WebArticle? article) => article != null && article.IsActiveNow;

    /// <summary>Sets the given values on a new article (a null value removes the field).</summary>
    public static void FillInitialValues(WebArticle article, IEnumerable<KeyValuePair<string, string>>? values)
    {
        if (article == null) throw new ArgumentNullException(nameof(article));
        if (values == null) return;
        foreach (var pair in values) article.Values[pair.Key] = pair.Value;
    }

    /// <summary>
    /// Gives the article every field that its item template of <paramref name="style"/> shows
    /// (<c>{{field:&lt;name&gt;}}</c>) and that it has no value for yet, as an empty value.
    /// </summary>
    public static void FillDefaultValuesFromStyle(WebArticle article, WebArticleStyle? style)
    {
        if (article == null) throw new ArgumentNullException(nameof(article));
        var template = style?.GetItemTemplate(article.ItemTemplateName);
        if (template == null) return;
        foreach (Match match in FieldPlaceholder.Matches(template.TextCode ?? string.Empty))
        {
            var name = match.Groups[1].Value.Trim();
            if (!article.RawFieldValues.ContainsKey(name)) article.RawFieldValues[name] = string.Empty;
        }
    }

    /// <summary>A field of the article in an item template: {{field:name}}.</summary>
    public static readonly Regex FieldPlaceholder = new(@"\{\{\s*field:([^}]+?)\s*\}\}", RegexOptions.IgnoreCase | RegexOptions.Compiled);

    public WebArticle? GetArticleByID(int articleID) =>
        PageContentQuery.ReadByID(WebProject, WebArticle.ArticleTableName, articleID, factor);

    /// <summary>The article with this ID given as text; null for text that is no ID.</summary>
    public WebArticle? GetArticleByIDLazy(string? articleID) =>
        int.TryParse(articleID?.Trim(), out var id) ? GetArticleByID(id) : GetArticleByObjectIDLazy(articleID);

    public WebArticle? GetArticleByObjectID(string? objectID) =>
        string.IsNullOrWhiteSpace(objectID) ? null : read("[ObjectID] = @ObjectID", ("@ObjectID", objectID!.Trim())).FirstOrDefault();

    public WebArticle? GetArticleByObjectIDLazy(string? objectID) => GetArticleByObjectID(Misc.WebHelper.GetPlainObjectID(objectID));

    /// <summary>True when another article than <paramref name="exceptArticleID"/> has this object ID.</summary>
    public bool IsArticleObjectIDInUse(string objectID, int exceptArticleID) =>
        PageContentQuery.Count(WebProject, WebArticle.ArticleTableName, "[ObjectID] = @ObjectID AND [ID] <> @ID",
            ("@ObjectID", objectID), ("@ID", exceptArticleID)) > 0;

    public WebArticleCollection GetArticlesByIDs(IEnumerable<int> articleIDs) =>
        new(articleIDs.Select(GetArticleByID).Where(a => a != null).Select(a => a!));

    public WebArticleCollection GetArticlesByArticleStyleName(string styleName) =>
        new(read("[StyleName] = @StyleName", ("@StyleName", styleName)));

    /// <summary>All articles of a page, ordered by area, container, paragraph, column and position.</summary>
    public WebArticleCollection GetArticles(WebPage page, bool onlyActive)
    {
        if (page == null) throw new ArgumentNullException(nameof(page));
        var articles = read("[PageID] = @PageID", ("@PageID", page.ID)).Where(a => !onlyActive || a.IsActiveNow);
        return new WebArticleCollection(orderedOnPage(articles));
    }

    /// <summary>All articles of the project.</summary>
    public WebArticleCollection GetAllArticles() => new(read(null));

    public WebArticleCollection GetArticlesForParagraphColumn(int paragraphColumnID, ArticleActiveMode activeMode) =>
        new(read("[ParagraphColumnID] = @ParagraphColumnID", ("@ParagraphColumnID", paragraphColumnID))
            .Where(a => activeMode == ArticleActiveMode.All || a.IsActiveNow));

    /// <summary>The highest order position of the articles in one area of a page; -1 when there is none.</summary>
    public int GetHighestArticlePosition(WebPage page, string? areaName) =>
        GetArticles(page, false)
            .Where(a => string.Equals(a.AreaName ?? string.Empty, areaName ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            .Select(a => a.OrderPosition).DefaultIfEmpty(-1).Max();

    private IEnumerable<WebArticle> orderedOnPage(IEnumerable<WebArticle> articles)
    {
        var list = articles.ToList();
        if (list.Count == 0) return list;
        var pageID = list[0].PageID;
        var containers = WebProject.ContainerManager.GetContainersForPage(pageID).ToDictionary(c => c.ID, c => c.OrderPosition);
        var paragraphs = WebProject.ParagraphManager.GetParagraphsForPage(pageID).ToDictionary(p => p.ID, p => p.OrderPosition);
        var columns = PageContentQuery.Read(WebProject, ParagraphColumns.Core.WebParagraphColumn.ParagraphColumnTableName, "[PageID] = @PageID",
            () => new ParagraphColumns.Core.WebParagraphColumn(WebProject), ("@PageID", pageID)).ToDictionary(c => c.ID, c => c.OrderPosition);
        int pos(Dictionary<int, int> map, int id) => map.TryGetValue(id, out var p) ? p : int.MaxValue;
        return list
            .OrderBy(a => a.AreaName ?? string.Empty, StringComparer.OrdinalIgnoreCase)
            .ThenBy(a => pos(containers, a.ContainerID)).ThenBy(a => a.ContainerID)
            .ThenBy(a => pos(paragraphs, a.ParagraphID)).ThenBy(a => a.ParagraphID)
            .ThenBy(a => pos(columns, a.ParagraphColumnID)).ThenBy(a => a.ParagraphColumnID)
            .ThenBy(a => a.OrderPosition).ThenBy(a => a.ID);
    }
}
