/*
 * Decides whether an article change may be shown in the preview without a full reload, and builds
 * the message for it. Each notify method starts from a common dictionary of article fields, tags
 * it with a kind and queues posting its JSON to the preview's inner iframe on the idle queue.
 * Updates and inserts go through postProcessGeneratedRawData, which, unless neverRender is set,
 * switches the mode to rendered, adds rendered article and container markup, and gathers the style
 * assets with wildcards expanded. Those assets are rendered into the preview before the message is
 * posted. Deletes send only the raw data.
 */
using MoreLinq;
using MoreLinq.Extensions;
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleContainer;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Preview.UI.Operations.Article.FastUpdateInsertDelete;

internal static class PreviewFastUpdateOrInsertOrDeleteNotificationController
{
    /// <summary>
    /// An article without a style never qualifies, because the null style falls back to false.
    /// </summary>
    public static bool CanFastUpdate(WebArticle article) =>
        article.GetStyle()?.FastUpdates ?? false;

    public static bool CanFastInsert(params WebArticle[] articles)
    {
        // Only exactly one article qualifies; a null array or several articles return false.
        if (articles is not { Length: 1 })
        {
            return false;
        }

        var article = articles.First();
        // Section headlines and articles in the layout areas are excluded whatever their style
        // says.
        if (article.EditorType == ArticleEditorType.SectionHeadline ||
            IsLayoutArea(article.AreaName))
        {
            return false;
        }

        return article.GetStyle()?.FastInserts ?? false;
    }

    /// <summary>
    /// Matching ignores case, so "header" counts; a null area name matches none and returns false.
    /// </summary>
    public static bool IsLayoutArea(string areaName) =>
        string.Equals(areaName, "Header", StringComparison.OrdinalIgnoreCase) ||
        string.Equals(areaName, "Banner", StringComparison.OrdinalIgnoreCase) ||
        string.Equals(areaName, "Footer", StringComparison.OrdinalIgnoreCase);

    public static bool CanFastDelete(WebArticle article) =>
        article.GetStyle()?.FastDeletes ?? false;

    public static bool NotifyPreviewAboutFastUpdateArticleEdited(MainIndex owner, WebArticle article)
    {
        var rawData = generateCommonRawData(article);
        // The kind tells the preview script which operation happened; the "raw" mode set by the
        // common data is replaced with "rendered" later, since neverRender is left false.
        rawData["kind"] = "update";

        // With no containers, assets or group passed, only the article's own style contributes
        // assets.
        return postProcessGeneratedRawData(owner, null, article, null, null, null, rawData);
    }

    public static bool NotifyPreviewAboutFastInsertArticleEdited(
        MainIndex owner, ArticleAddInformation addInformation,
        WebContainer[] containers, WebArticle article,
        WebImageAsset[] images, WebFileAsset[] files)
    {
        var rawData = generateCommonRawData(article);
        rawData["kind"] = "insert";
        // Missing column, container or paragraph give null ids. The column id is written under
        // both columnId and columnID.
        rawData["addInformation"] = new
        {
            direction = addInformation.Direction,
            context = addInformation.Context,
            contextID = addInformation.ContextID,
            contextArticleID = addInformation.ContextArticleID,
            columnId = addInformation.Column?.ID,
            containerId = addInformation.Container?.ID,
            paragraphId = addInformation.Paragraph?.ID,
            columnID = addInformation.Column?.ID,
            articleGroupName = addInformation.ArticleGroupName
        };

        // Passing the group name lets the post-processing look up the article group through the
        // first container's project.
        return postProcessGeneratedRawData(owner, containers, article, images, files, addInformation.ArticleGroupName, rawData);
    }

    public static bool NotifyPreviewAboutFastUpdateArticleDeleted(MainIndex owner, WebArticle article)
    {
        var dataList = generateCommonRawData(article);
        dataList["kind"] = "article-delete";
        // Deletes are serialized at once without rendering and go out as pageContentChanged rather
        // than widgetContentChanged.
        var json = JsonConvert.SerializeObject(dataList, Formatting.Indented);
        // AddAsync is not awaited, so the method returns true before the message reaches the
        // iframe.
        MainHost.Instance.IdleQueueProcessor.AddAsync("pageContentChanged",
            async () =>
            {
                await owner.PostMessageToInnerIFrame("pageContentChanged", json);
            });

        return true;
    }

    private static IDictionary<string, object> generateCommonRawData(WebArticle article)
    {
        // A null article gives null for every field, an empty dictionary for values and null for
        // mustBeRendered. Value keys are lowercased for the preview script. mustBeRendered is true
        // when any string value holds dispatchable code; non-string values reach the helper as
        // null.
        var dataList = new Dictionary<string, object>
        {
            ["mode"] = "raw",
            ["articleId"] = article?.ID,
            ["areaName"] = article?.AreaName,
            ["orderPosition"] = article?.OrderPosition,
            ["pageId"] = article?.PageID,
            ["containerId"] = article?.ContainerID,
            ["paragraphId"] = article?.ParagraphID,
            ["columnId"] = article?.ParagraphColumnID,
            ["articleHeadline"] = article?.HeadlineInformation,
            ["cssClass"] = article?.CssClass,
            ["inlineCss"] = article?.InlineCss,
            ["values"] = article?.Values.Select(kvp => new KeyValuePair<string, object>(kvp.Key.ToLowerInvariant(), kvp.Value))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value) ?? [],
            ["mustBeRendered"] = article?.Values.Any(kvp => RenderingDispatcherHelper.DoesContainDispatchableCode(kvp.Value as string))
        };

        return dataList;
    }

    private static bool postProcessGeneratedRawData(
        MainIndex owner, WebContainer[] containers,
        WebArticle article, WebImageAsset[] images,
        WebFileAsset[] files, string articleGroupName,
        IDictionary<string, object> data, bool neverRender = false)
    {
        // Serializing here means that when neverRender is true the raw data is what gets sent;
        // otherwise the JSON is rebuilt after the dictionary has been extended.
        var json = JsonConvert.SerializeObject(data, Formatting.Indented);

        // the assets of all involved article styles are rendered into the preview before the message is posted.
        WebProject assetProject = null;
        IList<BundleSourceInfo> assetsToRender = null;
        if (!neverRender)
        {
            // A null dictionary is replaced so the rendered fields have somewhere to go.
            if (data == null)
            {
                data = new Dictionary<string, object>();
            }
            data["mode"] = "rendered";
            // If rendering yields nothing, the rendered text and head fields are null.
            var generatedWidget = SingleArticleRenderController.RenderSingleArticle(article);
            data["renderedArticle"] = generatedWidget?.Text;
            data["renderedArticleHead"] = generatedWidget?.HeadElements;

            var articleStyle = article?.GetStyle();
            var widgetStyles = new List<WebArticleStyle>();
            if (articleStyle != null)
            {
                widgetStyles.Add(articleStyle);
            }

            // The group is looked up through the first container's project, so without containers
            // no articleGroup entry is added.
            if (!string.IsNullOrEmpty(articleGroupName))
            {
                var articleGroup = containers?.FirstOrDefault()?.WebProject?.StyleManager.GetArticleGroupByName(articleGroupName);
                if (articleGroup != null)
                {
                    data["articleGroup"] = new { articleGroup.FastInserts, articleGroup.Name };
                }
            }

            if (articleStyle != null)
            {
                data["articleStyle"] = new { articleStyle.FastInserts, articleStyle.Name };
            }

            // Every container is rendered, and the first one is also sent under singular keys. The
            // styles of the containers' active articles are added so their assets reach the
            // preview too.
            if (containers is { Length: > 0 })
            {
                var generatedRenderAll = containers.Select(container =>
                {
                    var generatedContainer = SingleContainerRenderController.RenderSingleContainer(container);
                    return new { renderedContainer = generatedContainer.Text, renderedContainerHead = generatedContainer.HeadElements };
                }).ToArray();

                data["renderedContainers"] = generatedRenderAll;
                data["renderedContainer"] = generatedRenderAll[0].renderedContainer;
                data["renderedContainerHead"] = generatedRenderAll[0].renderedContainerHead;

                widgetStyles.AddRange(containers
                    .SelectMany(container => container.GetArticles(ArticleActiveMode.BothOnlyActive))
                    .Select(a => a?.GetStyle()).Where(a => a != null).Select(a => a));
            }

            // Styles are deduplicated by name: an article with style X among two container
            // articles also using X lists X's assets once.
            var widgetFiles = Enumerable.DistinctBy(widgetStyles, s => s.Name).SelectMany(s => s.Assets).Select(asset => asset);

            var resolvedWildcards = resolveWildcards(widgetFiles);
            data["widgetFiles"] = resolvedWildcards;
            // The article's project is preferred for rendering assets, with the first container's
            // project as fallback.
            assetProject = article?.WebProject ?? containers?.FirstOrDefault()?.WebProject;
            assetsToRender = resolvedWildcards;
            json = JsonConvert.SerializeObject(data, Formatting.Indented);
        }

        // Assets are rendered before posting, so the files exist in the preview by the time the
        // widget message refers to them.
        MainHost.Instance.IdleQueueProcessor.AddAsync(
            "Sende widgetContentChanged an inneres IFRAME.",
            async () =>
            {
                await checkRenderAssetsAsync(assetProject, assetsToRender);
                await owner.PostMessageToInnerIFrame("widgetContentChanged", json);
            });

        return true;
    }

    private static async Task checkRenderAssetsAsync(WebProject project, IList<BundleSourceInfo> assets)
    {
        // Covers the neverRender path, where both stay null, and styles without assets.
        if (project == null || assets == null || assets.Count <= 0)
        {
            return;
        }

        await new AssetsRenderingHelper(project).RenderAssetsToPreviewAsync(assets);
    }

    /// <summary>
    /// A source expanding to exactly one file is kept as is. Otherwise each matched file gets its
    /// own clone with a path relative to the base folder, so a wildcard matching a.css and b.css
    /// yields two entries. A source matching no files yields no entry.
    /// </summary>
    private static List<BundleSourceInfo> resolveWildcards(IEnumerable<BundleSourceInfo> bis)
    {
        var resolvedWildcardedBis = new List<BundleSourceInfo>();
        foreach (var bi in bis)
        {
            var expandedFiles = bi.GetExpandedSourceFilePaths().ToList();
            if (expandedFiles.Count == 1)
            {
                resolvedWildcardedBis.Add(bi);
            }
            else
            {
                // every file a wildcard expands to is referenced individually
                foreach (var efi in expandedFiles)
                {
                    var clone = bi.Clone();
                    clone.OriginalRelativeFilePath = ZspPathHelper.GetRelativePath(bi.BaseFolderPath, efi.FullName);
                    resolvedWildcardedBis.Add(clone);
                }
            }
        }

        return resolvedWildcardedBis;
    }
}
