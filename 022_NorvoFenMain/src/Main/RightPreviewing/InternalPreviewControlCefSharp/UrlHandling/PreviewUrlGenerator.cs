/*
 * Builds preview URLs and file paths for pages. MakePagePreviewUrl expands the project's preview
 * URL and file path templates for a page, adds a page-id query parameter and a random part.
 * CoreMakeFullUrl can switch both results to .php, resolves the file path through the preview web
 * server and appends a random part to the URL. MakeFullPreviewUrlHighLevel chains these two for a
 * page id and returns only the URL. AppendAnchor adds a random part and an optional anchor to any
 * URL.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.RightPreviewing.InternalAndExternalPreviewWebServer;
using NorvoFen.Main.Preview.InternalWebServer;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Preview;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.UrlHandling;

internal static class PreviewUrlGenerator
{
    public static string MakeFullPreviewUrlHighLevel(int pageId)
    {
        var page = MainHost.Instance.Project.PageManager.GetPageByID(pageId);
        if (page is null)
        {
            // An unknown page id yields null instead of throwing.
            return null;
        }

        var makeResult = MakePagePreviewUrl(page);
        var wantPhp = page.WantPhp();

        var result = CoreMakeFullUrl(makeResult.PreviewFilePath, makeResult.PreviewHttpUrl, null, wantPhp);

        return result.PreviewHttpUrl;
    }

    public static CoreMakeFullUrlResult CoreMakeFullUrl(string previewFilePath, string previewHttpUrl, string anchorName,
        bool needPhp)
    {
        if (needPhp)
        {
            // Conversion only happens when the path does not already end in .php. A null path also
            // enters this branch, and a null result from ChangeExtension becomes an empty string.
            if (previewFilePath?.EndsWith(".php") != true)
            {
                previewFilePath = ZetaShortPaths.ZspPathHelper.ChangeExtension(previewFilePath, ".php") ??
                                  string.Empty;
                // Example: "page.html?page-id=5" becomes "page.php?page-id=5" and "page.html#top"
                // becomes "page.php#top". The last replacement also changes every other ".html"
                // occurrence in the URL.
                previewHttpUrl = previewHttpUrl.Replace(".html?", ".php?");
                previewHttpUrl = previewHttpUrl.Replace(".html#", ".php#");
                previewHttpUrl = previewHttpUrl.Replace(".html", ".php");
            }
        }


        previewFilePath = PreviewWebServer.DecideFilePath(previewFilePath);
        previewHttpUrl = ProducerUrlHelper.AppendRandom(previewHttpUrl);

        var result = new CoreMakeFullUrlResult { PreviewHttpUrl = previewHttpUrl, PreviewFilePath = previewFilePath, AnchorName = anchorName };

        return result;
    }

    public static PreviewUrlMakeResult MakePagePreviewUrl(WebPage page)
    {
        var previewHttpUrlJsonOrSerialize =
            MainHost.Instance.Project.CompletePaths(GeneralPreviewHelper.DefaultLocalPreviewUrlUnexpanded, page,
                new StoreInformation(OutputFlavor.Preview));
        var previewFilePath =
            MainHost.Instance.Project.CompletePaths(WebProjectSettingsOutput.LocalPreviewFilePath, page,
                new StoreInformation(OutputFlavor.Preview));

        var result = new PreviewUrlMakeResult
        {
            PreviewHttpUrl = ProducerUrlHelper.AppendRandom(appendPageID(page, previewHttpUrlJsonOrSerialize)),
            PreviewFilePath = previewFilePath
        };

        return result;
    }

    private static string appendPageID(IWebPage page, string url)
    {
        // Sets the page-id parameter on the expanded URL. The caller then adds the random part to
        // the result.
        return new QueryString(url).SetParameter("page-id", page.ID).AllUrl;
    }


    public static string AppendAnchor(string url, string anchorName)
    {
        appendAnchor(ref url, anchorName);

        return url;
    }

    private static void appendAnchor(ref string previewFileOrHttpUrl, string anchorName)
    {
        // Without an anchor, only the random part is appended. With one, a trailing # is trimmed
        // before the random part is added, and the anchor's leading # is trimmed. An anchor of
        // "#top" therefore yields a URL ending in a single "#top".
        previewFileOrHttpUrl = string.IsNullOrEmpty(anchorName)
            ? ProducerUrlHelper.AppendRandom(previewFileOrHttpUrl)
            : ProducerUrlHelper.AppendRandom(previewFileOrHttpUrl.TrimEnd('#')) + '#' + anchorName.TrimStart('#');
    }
}
