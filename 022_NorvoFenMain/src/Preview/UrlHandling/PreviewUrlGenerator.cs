/*
 * Builds the HTTP URL and local file path for previewing a web page. MakePagePreviewUrl expands
 * the project's preview templates for the page and tags the URL with its page ID and a random
 * part. CoreMakeFullUrl then can switch both the URL and the path to .php, lets the preview web
 * server settle the path, and appends another random part. MakeFullPreviewUrlHighLevel chains the
 * two for a page ID.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.InternalWebServer;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Preview;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBase.Sys;
using ZetaShortPaths;

namespace NorvoFen.Main.Preview.UrlHandling;

internal static class PreviewUrlGenerator
{
    /// <summary>
    /// 高位方法：让“预览 URL”对外统一长这样。
    /// 方式：优先走 MakePagePreviewUrl 的“官方路径”，再走 CoreMakeFullUrl 统一收口（随机参数、PHP、InternalWebServer.DecideFilePath）。
    /// </summary>
    public static string? MakeFullPreviewUrlHighLevel(int pageId)
    {
        WebPage? page = MainHost.Instance!.Project.PageManager.GetPageByID(pageId);

        // An unknown page ID gives null instead of a URL.
        if (page == null)
        {
            return null;
        }

        PreviewUrlMakeResult prePath = MakePagePreviewUrl(page);
        bool wantPhp = page.WantPhp();

        var result = CoreMakeFullUrl(prePath.PreviewFilePath, prePath.PreviewHttpUrl, anchorName: null, needPhp: wantPhp);
        return result.PreviewHttpUrl;
    }

    public static CoreMakeFullUrlResult CoreMakeFullUrl(string? previewFilePath, string previewHttpUrl, string? anchorName, bool needPhp)
    {
        // Keeps the Replace calls below from failing when a null URL is passed.
        previewHttpUrl ??= string.Empty;

        if (needPhp)
        {
            // A path already ending in .php leaves both the path and the URL unchanged.
            bool phpAlready = previewFilePath?.EndsWith(".php") == true;

            if (!phpAlready)
            {
                previewFilePath = ZspPathHelper.ChangeExtension(previewFilePath, ".php") ?? string.Empty;

                // Example: "/p/index.html?page-id=3" becomes "/p/index.php?page-id=3"; the last,
                // plain replace also catches .html at the end of the URL.
                previewHttpUrl = previewHttpUrl.Replace(".html?", ".php?");
                previewHttpUrl = previewHttpUrl.Replace(".html#", ".php#");

                previewHttpUrl = previewHttpUrl.Replace(".html", ".php");
            }
        }

        previewFilePath = PreviewWebServer.DecideFilePath(previewFilePath);

        previewHttpUrl = ProducerUrlHelper.AppendRandom(previewHttpUrl);

        // anchorName is stored in the result unchanged; no fragment is added to the URL here.
        var result = new CoreMakeFullUrlResult
        {
            PreviewHttpUrl = previewHttpUrl,
            PreviewFilePath = previewFilePath,
            AnchorName = anchorName
        };

        return result;
    }

    public static PreviewUrlMakeResult MakePagePreviewUrl(WebPage page)
    {
        var result = new PreviewUrlMakeResult
        {
            PreviewHttpUrl = ProducerUrlHelper.AppendRandom(appendPageID(page, MainHost.Instance!.Project.CompletePaths(GeneralPreviewHelper.DefaultLocalPreviewUrlUnexpanded, page, new StoreInformation(OutputFlavor.LocalPreview)))),
            PreviewFilePath = MainHost.Instance!.Project.CompletePaths(WebProjectSettingsOutput.LocalPreviewFilePath, page, new StoreInformation(OutputFlavor.LocalPreview))
        };

        return result;
    }

    private static string appendPageID(IWebPage page, string url)
    {
        // Adds the page-id query parameter; for example, page 7 gives "page-id=7".
        var previewUrl = new QueryString(url).SetParameter("page-id", page.ID);
        return previewUrl.AllUrl;
    }

    public static string AppendAnchor(string url, string anchorName)
    {
        appendAnchor(ref url, anchorName);
        return url;
    }

    private static void appendAnchor(ref string previewFileOrHttpUrl, string anchorName)
    {
        // With no anchor, only the random part is added. Otherwise, trailing '#' marks are cut
        // from the URL and leading ones from the anchor, so "a.html#" plus "#top" ends in a single
        // "#top".
        if (string.IsNullOrEmpty(anchorName))
        {
            previewFileOrHttpUrl = ProducerUrlHelper.AppendRandom(previewFileOrHttpUrl);
            return;
        }

        // 先规范为随机 URL，再追加锚点
        previewFileOrHttpUrl = ProducerUrlHelper.AppendRandom(previewFileOrHttpUrl.TrimEnd('#'))
                               + "#"
                               + anchorName.TrimStart('#');
    }
}
