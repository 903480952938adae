using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

/// <summary>
/// Finds where assets are used in the page content: an article field value that is the asset's
/// object ID (alone or in a list separated by "," or ";"), or any text (field value, inline CSS of
/// a container, paragraph or column) that holds one of the asset's addresses in the output.
/// </summary>
internal static class AssetUsageScanner
{
    public static List<TUsage> Scan<TAsset, TUsage>(
        WebProject project,
        IReadOnlyList<TAsset> assets,
        Func<TAsset, string[]> addresses,
        Func<TAsset, TUsage> factor,
        Cancelable? cancelable,
        Action<TAsset>? progress)
        where TAsset : WebAsset
        where TUsage : AssetUsage
    {
        var result = new List<TUsage>();
        if (assets.Count == 0) return result;

        var articles = project.ArticleManager.GetAllArticles();
        var elements = new List<PageContentEntityBase>();
        elements.AddRange(PageContentQuery.Read(project, WebContainer.ContainerTableName, "[InlineCss] IS NOT NULL", () => new WebContainer(project)));
        elements.AddRange(PageContentQuery.Read(project, WebParagraph.ParagraphTableName, "[InlineCss] IS NOT NULL", () => new WebParagraph(project)));
        elements.AddRange(PageContentQuery.Read(project, WebParagraphColumn.ParagraphColumnTableName, "[InlineCss] IS NOT NULL", () => new WebParagraphColumn(project)));
        var pageNames = new Dictionary<int, string?>();
        string? pageName(int id)
        {
            if (!pageNames.TryGetValue(id, out var name)) pageNames[id] = name = project.PageManager.GetPageByID(id)?.TitleOrName;
            return name;
        }

        foreach (var asset in assets)
        {
            cancelable?.CheckThrowCancel(asset);
            progress?.Invoke(asset);
            var objectID = asset.ObjectID;
            // The asset's output addresses, and its internal address as the editors store it in a text.
            var paths = addresses(asset).Append(string.IsNullOrWhiteSpace(objectID) ? null : $"oid://{(asset.Type == AssetType.Image ? "image" : "file")}/{objectID}")
                .Where(a => !string.IsNullOrWhiteSpace(a)).Select(a => a!).ToArray();

            bool isUsedBy(string? text, bool mayBeObjectID)
            {
                if (string.IsNullOrWhiteSpace(text)) return false;
                if (mayBeObjectID && !string.IsNullOrWhiteSpace(objectID) &&
                    text!.Split(',', ';').Any(t => t.Trim().Equals(objectID, StringComparison.OrdinalIgnoreCase)))
                {
                    return true;
                }

                return paths.Any(p => text!.IndexOf(p, StringComparison.OrdinalIgnoreCase) >= 0);
            }

            foreach (var article in articles)
            {
                if (article.IsSymlink) continue;
                var field = article.RawFieldValues.FirstOrDefault(v => isUsedBy(v.Value, true)).Key
                            ?? (isUsedBy(article.InlineCss, false) ? nameof(article.InlineCss) : null);
                if (field == null) continue;
                var usage = factor(asset);
                usage.PageID = article.PageID;
                usage.PageName = pageName(article.PageID);
                usage.ArticleID = article.ID;
                usage.ArticleName = article.NameIntelligent;
                usage.ContainerID = article.ContainerID;
                usage.ParagraphID = article.ParagraphID;
                usage.ParagraphColumnID = article.ParagraphColumnID;
                usage.FieldName = field;
                result.Add(usage);
            }

            foreach (var element in elements.Where(e => isUsedBy(e.InlineCss, false)))
            {
                var usage = factor(asset);
                usage.PageID = element.PageID;
                usage.PageName = pageName(element.PageID);
                usage.FieldName = nameof(element.InlineCss);
                switch (element)
                {
                    case WebContainer c:
                        usage.ContainerID = c.ID;
                        break;
                    case WebParagraph p:
                        usage.ContainerID = p.ContainerID;
                        usage.ParagraphID = p.ID;
                        break;
                    case WebParagraphColumn col:
                        usage.ContainerID = col.ContainerID;
                        usage.ParagraphID = col.ParagraphID;
                        usage.ParagraphColumnID = col.ID;
                        break;
                }

                result.Add(usage);
            }
        }

        return result;
    }
}
