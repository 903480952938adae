using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

public sealed partial class PageHtmlRenderer
{
    /// <summary>The editors' internal addresses: <c>oid://image/&lt;ObjectID&gt;</c>, <c>oid://file/…</c>, <c>oid://page/&lt;ObjectID or ID&gt;</c>, <c>oid://article/…</c>.</summary>
    private static readonly Regex ObjectIdUrlRegex = new(@"oid://(?<type>image|file|page|article)/(?<id>[^""'\s<>#?&]+)", RegexOptions.IgnoreCase);

    /// <summary>
    /// The internal addresses in a field's text as addresses of the output, relative to the page: an image's or file's
    /// copy in the output (collected in <see cref="FilesToCopy"/>), a page's file, an article's place on its page.
    /// An address of something that is gone (or not built) stays as it is.
    /// </summary>
    private string resolveObjectIdUrls(string value, string pagePath)
    {
        if (value.IndexOf(@"oid://", StringComparison.OrdinalIgnoreCase) < 0) return value;
        return ObjectIdUrlRegex.Replace(value, m =>
        {
            var id = Uri.UnescapeDataString(m.Groups[@"id"].Value);
            var target = m.Groups[@"type"].Value.ToLowerInvariant() switch
            {
                @"image" => imageTarget(id),
                @"file" => fileTarget(id),
                @"page" => pageTarget(id),
                _ => articleTarget(id),
            };
            return target == null ? m.Value : SiteOutputMap.MakeRelativeUrl(pagePath, target);
        });
    }

    /// <summary>For the page digest: the images a text names by their internal address, with their working copies' times.</summary>
    internal static void AppendObjectIdImagesDigest(Webbing.Projects.WebProject project, string? value, System.Text.StringBuilder sb)
    {
        if (string.IsNullOrEmpty(value) || value!.IndexOf(@"oid://image/", StringComparison.OrdinalIgnoreCase) < 0) return;
        foreach (Match m in ObjectIdUrlRegex.Matches(value))
        {
            if (!m.Groups[@"type"].Value.Equals(@"image", StringComparison.OrdinalIgnoreCase)) continue;
            var image = project.AssetManager.GetImageAssetByObjectID(Uri.UnescapeDataString(m.Groups[@"id"].Value));
            if (image?.GetFilePath(ImageFileVersion1.WorkingCopy) is { } path && File.Exists(path))
            {
                sb.Append(image.GetVisualOutputFileName()).Append(File.GetLastWriteTimeUtc(path).Ticks).Append('\n');
            }
        }
    }

    private string? imageTarget(string objectID)
    {
        var image = _webProject.AssetManager.GetImageAssetByObjectID(objectID);
        if (image?.GetFilePath(ImageFileVersion1.WorkingCopy) is not { } source || !File.Exists(source) ||
            image.GetVisualOutputFileName() is not { Length: > 0 } outputName) return null;
        var target = ImagesOutputFolder + "/" + outputName;
        FilesToCopy[source] = target;
        return target;
    }

    private string? fileTarget(string objectID)
    {
        var file = _webProject.AssetManager.GetFileAssetByObjectID(objectID);
        if (file?.SourceFilePath is not { Exists: true } source) return null;
        var target = file.CalculateRelativeVirtualOutputFilePath().Replace('\\', '/').TrimStart('/');
        FilesToCopy[source.FullName] = target;
        return target;
    }

    private string? pageTarget(string id)
    {
        var page = _map.Pages.FirstOrDefault(p => string.Equals(p.ObjectID, id, StringComparison.OrdinalIgnoreCase)) ??
                   (int.TryParse(id, out var pageID) ? _map.Pages.FirstOrDefault(p => p.ID == pageID) : null);
        return page == null ? null : _map.GetRelativeOutputFilePath(page);
    }

    private string? articleTarget(string objectID)
    {
        var article = _webProject.ArticleManager.GetArticleByObjectID(objectID);
        var page = article == null ? null : _map.Pages.FirstOrDefault(p => p.ID == article.PageID);
        var path = page == null ? null : _map.GetRelativeOutputFilePath(page);
        return path == null ? null : path + "#article-" + article!.ObjectID;
    }
}
