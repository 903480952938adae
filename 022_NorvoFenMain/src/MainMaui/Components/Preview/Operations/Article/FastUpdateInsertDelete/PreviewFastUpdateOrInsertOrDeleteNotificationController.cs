/*
 * Decides whether an article's style allows fast preview updates, inserts or deletes, and sends
 * the preview's inner iframe a JSON message describing the change. Each notification starts from a
 * dictionary of the article's raw fields, built by generateCommonRawData and tagged with a "kind".
 * Deletes are posted as "pageContentChanged" straight away. Updates and inserts go through
 * postProcessGeneratedRawData, which renders the article and any given containers, collects the
 * style assets, expands wildcard asset paths, renders those assets to the preview and posts
 * "widgetContentChanged". Posting is queued on the host's idle queue, so the public notify methods
 * return true before any message is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using Newtonsoft.Json;
using ZetaShortPaths;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Container;
using NorvoFen.Main.Work.ZetaBrowser;
using NorvoFen.OperationsMaui.Article.Add;
using NorvoFen.RuntimeBusinessLogic.Layouts.Bundling.Rendering;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Assets;
using NorvoFen.RuntimeBusinessLogic.Rendering.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleContainer;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article.FastUpdateInsertDelete
{
    internal static class PreviewFastUpdateOrInsertOrDeleteNotificationController
    {
        public static bool CanFastUpdate(WebArticle article)
        {
            // An article whose style is null yields false.
            return article.GetStyle()?.FastUpdates ?? false;
        }

        public static bool CanFastInsert(params WebArticle[] articles)
        {
            // Only exactly one article qualifies. A null array, an empty array or two or more
            // articles give false, even if every style allows fast inserts.
            var firstArticle = articles?.Length == 1 ? articles.First() : null;
            return firstArticle?.GetStyle()?.FastInserts ?? false;
        }

        public static bool CanFastDelete(WebArticle article)
        {
            return article.GetStyle()?.FastDeletes ?? false;
        }

        public static bool NotifyPreviewAboutFastUpdateArticleEdited(MainIndex owner, WebArticle article)
        {
            var data = generateCommonRawData(article);
            data["kind"] = "update";

            // No containers, assets or group name are passed, so the rendered payload holds this
            // article, an empty renderedContainers list and only the assets of the article's own
            // style.
            return postProcessGeneratedRawData(owner, null, article, null, null, null, data);
        }

        public static bool NotifyPreviewAboutFastInsertArticleEdited(MainIndex owner, ArticleAddInformation addInformation,
            WebContainer[] containers, WebArticle article, WebImageAsset[] images, WebFileAsset[] files)
        {
            var data = generateCommonRawData(article);
            data["kind"] = "insert";
            data["addInformation"] = new
            {
                direction = addInformation.Direction,
                context = addInformation.Context,
                contextID = addInformation.ContextID,
                contextArticleID = addInformation.ContextArticleID,
                columnID = addInformation.Column?.ID,
                containerID = addInformation.Container?.ID,
                paragraphID = addInformation.Paragraph?.ID,
                pageID = addInformation.Column?.ID,
                articleGroupName = addInformation.ArticleGroupName,
            };

            // The group name is passed on so the article group can be looked up through the first
            // container's project.
            return postProcessGeneratedRawData(owner, containers, article, images, files, addInformation.ArticleGroupName, data);
        }

        public static bool NotifyPreviewAboutFastUpdateArticleDeleted(MainIndex owner, WebArticle article)
        {
            var data = generateCommonRawData(article);
            data["kind"] = "article-delete";
            // Deletes skip rendering entirely: the raw fields are serialized now and sent
            // unchanged under the "pageContentChanged" message.
            var jsonInfos = JsonConvert.SerializeObject(data, Formatting.Indented);

            // The callback runs later on the idle queue, so the true returned below does not mean
            // the message was delivered.
            MainHost.Instance.IdleQueueProcessor.AddAsync("pageContentChanged", async () =>
            {
                LogAndTraceHelper.LogInfo("PreviewFastUpdateOrInsertOrDeleteNotificationController: pageContentChanged: " + jsonInfos);
                await owner.PostMessageToInnerIFrame("pageContentChanged", jsonInfos);
            });

            return true;
        }

        private static IDictionary<string, object> generateCommonRawData(WebArticle article)
        {
            // Every lookup is null-conditional, so a null article produces entries with null
            // values instead of throwing. Value keys are lowercased, so "Title" is sent as
            // "title". mustBeRendered is true when any value is a string holding dispatchable
            // code; non-string values are checked as null.
            var result = new Dictionary<string, object>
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
                ["values"] = (article?.Values?.Select(kvp => new KeyValuePair<string, object>(kvp.Key.ToLowerInvariant(), kvp.Value)) ?? [])
                    .ToDictionary(),

                ["mustBeRendered"] = article?.Values?.Any(kvp => RenderingDispatcherHelper.DoesContainDispatchableCode(kvp.Value as string)),
            };

            return result;
        }

        private static bool postProcessGeneratedRawData(MainIndex owner, WebContainer[] containers, WebArticle article, WebImageAsset[] images, WebFileAsset[] files, string articleGroupName,
            IDictionary<string, object> data, bool neverRender = false)
        {
            // This raw serialization is sent as-is only when neverRender is true; otherwise it is
            // replaced after rendering.
            var jsonInfos = JsonConvert.SerializeObject(data, Formatting.Indented);

            if (!neverRender)
            {
                data ??= new Dictionary<string, object>();
                // Overwrites the "raw" mode set by generateCommonRawData, so the preview knows
                // rendered markup is included.
                data["mode"] = "rendered";

                var articleRenderResult = SingleArticleRenderController.RenderSingleArticle(article);
                data["renderedArticle"] = articleRenderResult?.Text;
                data["renderedArticleHead"] = articleRenderResult?.HeadElements;

                var articleStyle = article?.GetStyle();
                // Starts with the article's own style; styles of the containers' active articles
                // are appended below, so all their assets get collected.
                var styles = articleStyle != null ? [articleStyle] : new List<WebArticleStyle>();

                if (!string.IsNullOrEmpty(articleGroupName))
                {
                    // The group is looked up only through the first container's project, so
                    // without containers no articleGroup entry is written.
                    var articleGrousp = containers?.FirstOrDefault()?.WebProject?.StyleManager.GetArticleGroupByName(articleGroupName);
                    if (articleGrousp != null)
                    {
                        // For both the group and the style, "eager" carries the FastInserts flag.
                        data["articleGroup"] = new { eager = articleGrousp.FastInserts, name = articleGrousp.Name };
                    }
                }

                if (articleStyle != null)
                {
                    data["articleStyle"] = new { eager = articleStyle.FastInserts, name = articleStyle.Name };
                }

                var renderedContainers = new List<object>();

                if (containers != null)
                {
                    foreach (var container in containers)
                    {
                        var containerRenderResult = SingleContainerRenderController.RenderSingleContainer(container);
                        // Each container contributes its rendered text and head elements, keyed by
                        // its ID.
                        renderedContainers.Add(new { id = container.ID, rendered = containerRenderResult.Text, head = containerRenderResult.HeadElements });

                        // Articles without a style are dropped here so later steps see no null
                        // styles.
                        styles.AddRange(container.GetArticles(ArticleActiveMode.Active).Select(a => a?.GetStyle()).Where(s => s != null).Select(s => s));
                    }
                }

                data["renderedContainers"] = renderedContainers;

                // Styles are de-duplicated by name before their assets are taken, so three
                // articles sharing one style add that style's assets only once.
                var widgetFiles = resolveWildcards(styles.DistinctBy(s => s.Name)
                    .SelectMany(s => s.Assets)
                    .Select(asset => asset));

                data["widgetFiles"] = widgetFiles;
                // The resolved assets are rendered to the preview before the message is queued, so
                // the files exist by the time the iframe asks for them.
                checkRenderAssets(article?.WebProject, widgetFiles);

                // Serializing again puts the rendered fields into the message that is queued
                // below.
                jsonInfos = JsonConvert.SerializeObject(data, Formatting.Indented);
            }

            // Queued like the delete message, so the method returns true before posting happens.
            MainHost.Instance.IdleQueueProcessor.AddAsync("Sende widgetContentChanged an inneres IFRAME.", async () =>
            {
                LogAndTraceHelper.LogInfo("PreviewFastUpdateOrInsertOrDeleteNotificationController: widgetContentChanged: " + jsonInfos);
                await owner.PostMessageToInnerIFrame("widgetContentChanged", jsonInfos);
            });
            return true;
        }

        private static void checkRenderAssets(WebProject project, IList<BundleSourceInfo> assets)
        {
            new AssetsRenderingHelper(project).RenderAssetsToPreview(assets);
        }



        /// <summary>
        /// Turns each bundle source into one entry per concrete file, so wildcard patterns become
        /// individual files.
        /// </summary>
        private static List<BundleSourceInfo> resolveWildcards(IEnumerable<BundleSourceInfo> bis)
        {
            var result = new List<BundleSourceInfo>();

            foreach (var bi in bis)
            {
                var filePaths = bi.GetExpandedSourceFilePaths().ToList();
                // A single expanded path keeps the original entry unchanged. Zero paths add
                // nothing, and two or more each produce a clone.
                if (filePaths.Count == 1)
                {
                    result.Add(bi);
                }
                else
                {
                    foreach (var filePath in filePaths)
                    {
                        var n = (BundleSourceInfo)bi.Clone();
                        // Each clone gets a path relative to the base folder. A pattern matching
                        // a.css and b.css under it yields two entries, with the paths a.css and
                        // b.css.
                        n.OriginalRelativeFilePath = ZspPathHelper.GetRelativePath(bi.BaseFolderPath, filePath.FullName);

                        result.Add(n);
                    }
                }
            }
            return result;
        }
    }
}
