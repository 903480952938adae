/*
 * Reads a project's pages, articles and layout elements without changing them, and turns them into
 * tool results that carry discovery metadata. Each public method opens the project through
 * OpenProject in ReadOnlyMode.ReadOnly, looks up the page or article, maps the domain objects into
 * info records and wraps them with CreateMetadata, which names the tool and the tools to call
 * next. The page structure is built as a tree of containers, paragraphs, paragraph columns and
 * articles, with article counts summed upward at each level. Private helpers compute next order
 * positions as the highest existing position plus one, resolve or create a target column for a new
 * article, and check field names against a style's known fields.
 */
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Adds the warning only when no entry with the same text is already present, so repeated calls
    /// with one message leave a single entry. The comparison is ordinal and case-sensitive, so
    /// "Warnung" and "warnung" would both be kept.
    /// </summary>
    private static void AddWarningIfMissing(ICollection<string> warnings, string warning)
    {
        if (!warnings.Contains(warning, StringComparer.Ordinal))
        {
            warnings.Add(warning);
        }
    }

    /// <summary>
    /// Checks only for an h1 opening tag in the raw text; see ContainsHtmlElement for how the match
    /// is made.
    /// </summary>
    private static bool ContainsHtmlH1Element(string value)
    {
        return ContainsHtmlElement(value, "h1");
    }

    /// <summary>
    /// Checks only for an img opening tag in the raw text; see ContainsHtmlElement for how the
    /// match is made.
    /// </summary>
    private static bool ContainsHtmlImageElement(string value)
    {
        return ContainsHtmlElement(value, "img");
    }

    /// <summary>
    /// Makes a case-insensitive substring search rather than parsing the HTML. A null, empty or
    /// whitespace-only value returns false before any search is made.
    /// </summary>
    private static bool ContainsHtmlElement(string value, string elementName)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return false;
        }

        // The tag is left open without ">" so that tags with attributes still match: "<H1
        // class=\"x\">" and "<img src=…>" are both found.
        var openingTag = "<" + elementName;
        if (value.IndexOf(openingTag, StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return true;
        }

        // A second search allows one space after "<", so "< IMG src" also counts as an image
        // element.
        return value.IndexOf("< " + elementName, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// Lists every article of one page. The page is found by ID, and the result includes project,
    /// page and article info together with the article count.
    /// </summary>
    public PageArticlesListResult ListPageArticles(string projectPath, int pageId)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var page = project.PageManager.GetPageByID(pageId);
            // A missing page and a page whose IsEmpty is set are both treated as not found, and
            // both throw.
            if (page == null || page.IsEmpty)
            {
                throw new InvalidOperationException($"Die Seite mit ID {pageId} wurde nicht gefunden.");
            }

            // PageActiveMode.All includes inactive articles. The list keeps the order returned by
            // GetArticles and is not sorted again here.
            var articles = project.PageManager
                .GetArticles(page, PageActiveMode.All)
                .Select(ToArticleInfo)
                .ToList();

            return new PageArticlesListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_page_articles_list",
                    "Use this result to understand the article layout of one page after resolving the pageId through zp_pages_list.",
                    new[]
                    {
                        "Inspect areaName, position, styleName, and isActive to decide whether deeper content tooling is needed.",
                        "Call zp_pages_list again if you need a different page ID.",
                    },
                    new[]
                    {
                        "zp_pages_list",
                        "zp_page_update",
                        "zp_page_delete",
                        "zp_project_info",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "This tool returns article metadata only. Use zp_article_values_get for raw article field values.",
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                articles.Count,
                articles);
        });
    }

    /// <summary>
    /// Returns an article's stored field definitions and raw field values. The owning page is found
    /// from the article rather than passed in by the caller.
    /// </summary>
    public ArticleValuesResult GetArticleValues(string projectPath, int articleId)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var article = GetArticle(project, articleId, nameof(articleId));
            // The page lookup uses the article's PageID but reports the articleId parameter name,
            // because the caller supplied only an article ID.
            var page = GetNormalPage(project, article.PageID, nameof(articleId));
            var fieldDefinitions = GetArticleFieldDefinitions(article);
            var fieldValues = GetArticleFieldValues(article);

            return new ArticleValuesResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_article_values_get",
                    "Use this result to inspect the raw field-value payload of one article. Field values are returned as strings exactly as stored in the article FieldValues XML.",
                    new[]
                    {
                        "Use field_definitions to discover known field names when the style is available.",
                        "Call zp_article_values_update with the returned field names to change text-like values.",
                    },
                    new[]
                    {
                        "zp_page_articles_list",
                        "zp_article_values_update",
                        "zp_article_update",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "Complex widgets can store compound string formats. This tool does not interpret specialized widget models; it exposes the raw field-value keys and values.",
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToArticleInfo(article),
                fieldDefinitions.Count,
                fieldDefinitions,
                fieldValues.Count,
                fieldValues);
        });
    }

    /// <summary>
    /// Reads only the CSS class and inline CSS of one article, after the same article and page
    /// lookups that GetArticleValues uses.
    /// </summary>
    public ArticleLayoutSettingsResult GetArticleLayoutSettings(string projectPath, int articleId)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var article = GetArticle(project, articleId, nameof(articleId));
            var page = GetNormalPage(project, article.PageID, nameof(articleId));

            return new ArticleLayoutSettingsResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_article_layout_settings_get",
                    "Use this result to inspect article-level CSS settings before changing styling metadata.",
                    new[]
                    {
                        "Call zp_article_layout_settings_update to change the article CSS class or inline CSS.",
                        "Call zp_page_articles_list when article metadata also needs to be refreshed.",
                    },
                    new[]
                    {
                        "zp_article_layout_settings_update",
                        "zp_page_articles_list",
                        "zp_article_update",
                        "zp_build_website",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "This tool reads stored article DynamicSettings keys for known CSS values. It does not validate CSS syntax and does not render output.",
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToArticleInfo(article),
                GetArticleCssInfo(article));
        });
    }

    /// <summary>
    /// Chooses the paragraph column that receives a new article. An explicit column ID is checked
    /// but nothing is created for it. Without an ID, the last container of the page area is reused,
    /// or a new one is created, and then a new paragraph and a new column are always created inside
    /// it. Each created element is stored at once, and each creation adds a warning through a plain
    /// Add call, so a warning is not checked for duplicates here.
    /// </summary>
    private static WebParagraphColumn ResolveArticleTargetColumn(
        WebProject project,
        WebPage page,
        string areaName,
        int? paragraphColumnId,
        StoreInformation storeInformation,
        ICollection<string> warnings)
    {
        if (paragraphColumnId is int explicitParagraphColumnId)
        {
            var explicitParagraphColumn = GetParagraphColumn(project, explicitParagraphColumnId, nameof(paragraphColumnId));
            // The explicit column must belong to the target page; a column from another page
            // throws instead of moving the article there.
            if (explicitParagraphColumn.PageID != page.ID)
            {
                throw new InvalidOperationException(
                    $"Die Absatzspalte {explicitParagraphColumn.ID} gehört zu Seite {explicitParagraphColumn.PageID}, nicht zu Seite {page.ID}.");
            }

            // The area names are compared ignoring case, so a column in area "Main" is accepted
            // for the requested area "main".
            if (!string.Equals(explicitParagraphColumn.AreaName, areaName, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(
                    $"Die Absatzspalte {explicitParagraphColumn.ID} gehört zum Bereich „{explicitParagraphColumn.AreaName}“, nicht zum Bereich „{areaName}“.");
            }

            return explicitParagraphColumn;
        }

        var existingContainers = project.ContainerManager.GetContainersForPageAndArea(page.ID, areaName).ToList();
        // LastOrDefault takes the last container in the order the manager returns them, not the
        // one with the highest OrderPosition.
        var container = existingContainers.LastOrDefault();

        if (container == null)
        {
            container = new WebContainer(project)
            {
                AreaName = areaName,
                OrderPosition = 0,
                Page = page,
            };
            // The new container is stored before GetParagraphsForContainer is called with its ID
            // below.
            container.Store(storeInformation);
            warnings.Add("Für den neuen Artikel wurde ein neuer Container angelegt, weil im Zielbereich noch keiner vorhanden war.");
        }

        var existingParagraphs = project.ContainerManager.GetParagraphsForContainer(container.ID).ToList();
        var paragraph = new WebParagraph(project)
        {
            AreaName = areaName,
            OrderPosition = existingParagraphs.Count == 0 ? 0 : existingParagraphs.Max(existing => existing.OrderPosition) + 1,
            Page = page,
            Container = container,
        };
        // The paragraph is stored before the column that refers to it is created and stored.
        paragraph.Store(storeInformation);

        var paragraphColumn = new WebParagraphColumn(project)
        {
            AreaName = areaName,
            OrderPosition = 0,
            Page = page,
            Container = container,
            Paragraph = paragraph,
        };
        // The new column is the only column of a fresh paragraph, so position 0 cannot collide
        // with another column.
        paragraphColumn.Store(storeInformation);

        warnings.Add("Für den neuen Artikel wurde ein neuer Absatz mit einer Absatzspalte angelegt, weil keine paragraphColumnId angegeben wurde.");

        return paragraphColumn;
    }

    /// <summary>
    /// DefaultIfEmpty(-1) makes an empty column yield position 0. Positions 0, 1 and 3 yield 4.
    /// Inactive articles count too, because ArticleActiveMode.All is used.
    /// </summary>
    private static int GetNextArticlePosition(WebParagraphColumn column)
    {
        return column
            .GetArticles(ArticleActiveMode.All)
            .Select(article => article.OrderPosition)
            .DefaultIfEmpty(-1)
            .Max() + 1;
    }

    /// <summary>The column's articles at or after the placed one's position move down, so every position is its own.</summary>
    private static void KeepArticleOrder(WebParagraphColumn column, WebArticle placed, StoreInformation storeInformation) =>
        NorvoFen.RuntimeBase.Model.OrderPositionHelper.EnsureOrderPositionsSet(
            column.GetArticles(ArticleActiveMode.All).OrderBy(article => article.OrderPosition).ThenBy(article => article.ID == placed.ID ? 0 : 1),
            new ZetaAsync.OrderPositionStoreInformation { StoreInformation = storeInformation });

    /// <summary>
    /// Flattens an article into its IDs, placement, style and flags. EditorType is converted to
    /// text with ToString.
    /// </summary>
    private static ArticleInfo ToArticleInfo(WebArticle article)
    {
        return new ArticleInfo(
            article.ID,
            article.PageID,
            article.ContainerID,
            article.ParagraphID,
            article.ParagraphColumnID,
            article.AreaName,
            article.OrderPosition,
            article.ObjectID,
            article.Name,
            article.StyleName,
            article.EditorType.ToString(),
            article.ItemTemplateName,
            article.IsActive,
            article.AlwaysBuild);
    }

    /// <summary>
    /// Passes the article's CssClass and InlineCss through as stored, without validating them.
    /// </summary>
    private static ArticleCssInfo GetArticleCssInfo(WebArticle article)
    {
        return new ArticleCssInfo(article.CssClass, article.InlineCss);
    }

    /// <summary>
    /// Cast&lt;string&gt; treats every key as a string. Null and empty keys are dropped, and the
    /// rest are sorted ignoring case, so "Title" sorts after "body". A null value stays null
    /// instead of becoming text.
    /// </summary>
    private static IReadOnlyList<ArticleFieldValueInfo> GetArticleFieldValues(WebArticle article)
    {
        return article.Values.Keys
            .Cast<string>()
            .Where(key => !string.IsNullOrEmpty(key))
            .OrderBy(key => key, StringComparer.OrdinalIgnoreCase)
            .Select(key => new ArticleFieldValueInfo(key, article.Values[key]?.ToString()))
            .ToList();
    }

    /// <summary>
    /// Throws only when unknown fields are not allowed, the known set is not empty and the name is
    /// missing from it. An empty known set accepts any name, and membership uses the set's own
    /// comparer.
    /// </summary>
    private static void EnsureArticleFieldAllowed(
        string fieldName,
        IReadOnlySet<string> knownFieldNames,
        bool allowUnknownFields)
    {
        if (!allowUnknownFields && knownFieldNames.Count > 0 && !knownFieldNames.Contains(fieldName))
        {
            throw new InvalidOperationException(
                "Das Feld „" + fieldName + "“ ist im aktuellen Artikelstil nicht als Felddefinition bekannt. " +
                "Setzen Sie allowUnknownFields=true, wenn der Rohwert trotzdem geschrieben werden soll.");
        }
    }

    /// <summary>
    /// Builds the full layout tree of one page and reports the totals of containers, paragraphs,
    /// columns and articles. When includeArticles is false the tree leaves out article nodes but
    /// still keeps counts.
    /// </summary>
    public PageContentStructureResult GetPageContentStructure(string projectPath, int pageId, bool includeArticles = true)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var page = GetNormalPage(project, pageId, nameof(pageId));
            var containers = BuildPageContentStructure(project, page, includeArticles);
            // Flattens the tree once so that each total below is a plain count or sum over the
            // lists.
            var allParagraphs = containers.SelectMany(container => container.Paragraphs).ToList();
            var allColumns = allParagraphs.SelectMany(paragraph => paragraph.Columns).ToList();
            // When articles are included, the listed nodes are counted. Otherwise the per-column
            // counts that BuildPageContentStructure got from the stored layout are summed. Both
            // paths therefore give the same total for an unchanged project.
            var articleCount = includeArticles
                ? allColumns.Sum(column => column.Articles.Count)
                : allColumns.Sum(column => column.Column.ArticleCount);

            return new PageContentStructureResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_page_content_structure_get",
                    "Use this result to inspect the concrete container, paragraph, paragraph-column, and article layout structure of one page.",
                    new[]
                    {
                        "Use container.id, paragraph.id, or column.id as elementId for zp_content_layout_settings_get or zp_content_layout_settings_update.",
                        "Use article.id for article-specific tools.",
                        "Call zp_page_articles_list when a flat article list is enough.",
                    },
                    new[]
                    {
                        "zp_content_layout_settings_get",
                        "zp_content_layout_settings_update",
                        "zp_page_articles_list",
                        "zp_article_values_get",
                        "zp_article_layout_settings_get",
                        "zp_build_website",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "This tool is read-only and does not render output.",
                        "When includeArticles=false, article nodes are omitted but article counts are still reported from the stored layout structure.",
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                containers.Count,
                allParagraphs.Count,
                allColumns.Count,
                articleCount,
                containers);
        });
    }

    /// <summary>
    /// Returns the CSS settings of a container, paragraph or paragraph column chosen by elementType
    /// and elementId.
    /// </summary>
    public ContentLayoutSettingsResult GetContentLayoutSettings(
        string projectPath,
        string elementType,
        int elementId)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            // GetContentLayoutCssInfo also returns the element's page through the out parameter,
            // and that page fills the page info of the result.
            var info = GetContentLayoutCssInfo(project, elementType, elementId, out var page);
            return new ContentLayoutSettingsResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_content_layout_settings_get",
                    "Use this result to inspect CSS class and inline CSS stored on a content layout element.",
                    new[]
                    {
                        "Call zp_page_content_structure_get first when you need valid element IDs.",
                        "Call zp_content_layout_settings_update to change CSS metadata on this element.",
                    },
                    new[]
                    {
                        "zp_page_content_structure_get",
                        "zp_content_layout_settings_update",
                        "zp_build_website",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "Supported elementType values are container, paragraph, and paragraph_column.",
                        "This tool does not validate CSS syntax and does not render output.",
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                info);
        });
    }

    /// <summary>
    /// Walks containers, then their paragraphs, then their columns, in the order the managers
    /// return them. Each column's count comes from its listed articles or from the manager's count.
    /// A paragraph sums its columns and a container sums its paragraphs: columns with 2 and 1
    /// articles plus a paragraph with 3 give a container count of 6.
    /// </summary>
    private static IReadOnlyList<PageContentContainerNode> BuildPageContentStructure(
        WebProject project,
        WebPage page,
        bool includeArticles)
    {
        var containers = new List<PageContentContainerNode>();
        var containerCollection = project.ContainerManager.GetContainersForPage(page.ID);
        foreach (var container in containerCollection)
        {
            var paragraphs = new List<PageContentParagraphNode>();
            var paragraphCollection = project.ContainerManager.GetParagraphsForContainer(container.ID);
            foreach (var paragraph in paragraphCollection)
            {
                var columns = new List<PageContentParagraphColumnNode>();
                var columnCollection = project.ParagraphColumnManager.GetParagraphColumns(paragraph.ID);
                foreach (var column in columnCollection)
                {
                    // Without articles an empty list is kept, so each column node still has a
                    // non-null article collection.
                    var articles = includeArticles
                        ? column.GetArticles(ArticleActiveMode.All).Select(ToArticleInfo).ToList()
                        : new List<ArticleInfo>();
                    // Counting with ArticleActiveMode.All keeps this count consistent with the
                    // included case, which also lists inactive articles.
                    var articleCount = includeArticles ? articles.Count : project.ParagraphColumnManager.CountArticlesForParagraphColumn(column.ID, ArticleActiveMode.All);

                    columns.Add(new PageContentParagraphColumnNode(
                        ToContentParagraphColumnInfo(column, articleCount),
                        articles));
                }

                // The paragraph total is read back from the column infos already built, so it uses
                // whichever counting path was taken above.
                var paragraphArticleCount = columns.Sum(column => column.Column.ArticleCount);

                paragraphs.Add(new PageContentParagraphNode(
                    ToContentParagraphInfo(paragraph, columns.Count, paragraphArticleCount),
                    columns));
            }

            // The container total is likewise summed from the paragraph infos built in this loop.
            var containerArticleCount = paragraphs.Sum(paragraph => paragraph.Paragraph.ArticleCount);
            containers.Add(new PageContentContainerNode(
                ToContentContainerInfo(container, paragraphs.Count, containerArticleCount),
                paragraphs));
        }

        return containers;
    }

    /// <summary>
    /// Copies container identity, placement and CSS, together with the paragraph and article counts
    /// computed by the caller.
    /// </summary>
    private static ContentContainerInfo ToContentContainerInfo(WebContainer container, int paragraphCount, int articleCount)
    {
        return new ContentContainerInfo(
            container.ID,
            container.PageID,
            container.AreaName,
            container.OrderPosition,
            container.UniqueStoreID,
            container.CssClass,
            container.InlineCss,
            paragraphCount,
            articleCount);
    }

    /// <summary>
    /// Copies paragraph identity, placement and CSS, together with the column and article counts
    /// computed by the caller.
    /// </summary>
    private static ContentParagraphInfo ToContentParagraphInfo(
        WebParagraph paragraph,
        int paragraphColumnCount,
        int articleCount)
    {
        return new ContentParagraphInfo(
            paragraph.ID,
            paragraph.PageID,
            paragraph.ContainerID,
            paragraph.AreaName,
            paragraph.OrderPosition,
            paragraph.UniqueStoreID,
            paragraph.CssClass,
            paragraph.InlineCss,
            paragraphColumnCount,
            articleCount);
    }

    /// <summary>
    /// Copies column identity, placement and CSS, together with the article count computed by the
    /// caller.
    /// </summary>
    private static ContentParagraphColumnInfo ToContentParagraphColumnInfo(
        WebParagraphColumn column,
        int articleCount)
    {
        return new ContentParagraphColumnInfo(
            column.ID,
            column.PageID,
            column.ContainerID,
            column.ParagraphID,
            column.AreaName,
            column.OrderPosition,
            column.UniqueStoreID,
            column.CssClass,
            column.InlineCss,
            articleCount);
    }

    /// <summary>
    /// Gives the next container position in a page area: the highest existing position plus one, or
    /// 0 for an empty area.
    /// </summary>
    private static int GetNextContainerPosition(WebProject project, int pageId, string areaName)
    {
        return project.ContainerManager.GetContainersForPageAndArea(pageId, areaName)
            .Select(container => container.OrderPosition)
            .DefaultIfEmpty(-1)
            .Max() + 1;
    }

    /// <summary>
    /// Gives the next paragraph position in a container on the same pattern; positions 1 and 4
    /// yield 5.
    /// </summary>
    private static int GetNextParagraphPosition(WebProject project, int containerId)
    {
        return project.ContainerManager.GetParagraphsForContainer(containerId)
            .Select(paragraph => paragraph.OrderPosition)
            .DefaultIfEmpty(-1)
            .Max() + 1;
    }

    /// <summary>
    /// Gives the next column position in a paragraph on the same pattern, with 0 when the paragraph
    /// has no columns.
    /// </summary>
    private static int GetNextParagraphColumnPosition(WebProject project, int paragraphId)
    {
        return project.ParagraphColumnManager.GetParagraphColumns(paragraphId)
            .Select(column => column.OrderPosition)
            .DefaultIfEmpty(-1)
            .Max() + 1;
    }

    /// <summary>
    /// Counts the articles that GetContentLayoutArticles returns for the element. The type must
    /// already be normalized by the caller.
    /// </summary>
    private static int CountContentLayoutArticles(
        WebProject project,
        string normalizedElementType,
        int elementId)
    {
        return GetContentLayoutArticles(project, normalizedElementType, elementId).Count;
    }
}
