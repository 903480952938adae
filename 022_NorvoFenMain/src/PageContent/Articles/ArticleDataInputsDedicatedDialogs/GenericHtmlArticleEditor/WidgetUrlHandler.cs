using System;
using System.IO;
using HttpServer;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.RightPreviewing.InternalAndExternalPreviewWebServer;
using NorvoFen.Main.Preview.InternalWebServer;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericHtmlArticleEditor;

/// <summary>
/// Serves the files of a widget's folder (its own editor page <c>editor.html</c> and what that page loads) through
/// the preview web server, under <see cref="BaseUrl"/>.
/// </summary>
public sealed class WidgetUrlHandler : IPreviewWebServerUrlHandler
{
    private const string UrlPath = "/widget-editor/";

    private readonly DirectoryInfo _widgetFolder;

    public WidgetUrlHandler(DirectoryInfo widgetFolder)
    {
        _widgetFolder = widgetFolder ?? throw new ArgumentNullException(nameof(widgetFolder));
    }

    /// <summary>The address of the widget folder on the preview web server.</summary>
    public static string BaseUrl => (MainHost.Instance.PreviewWebServer.CoreBaseFullAbsoluteUrl ?? string.Empty).TrimEnd('/') + UrlPath;

    public bool CheckWantProcess(string urlAbsolute, IHttpRequest request, IHttpResponse response)
    {
        if (!urlAbsolute.StartsWith(UrlPath, StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(_widgetFolder.FullName)) return false;

        var relative = urlAbsolute.Substring(UrlPath.Length);
        var query = relative.IndexOfAny(new[] { '?', '#' });
        if (query >= 0) relative = relative.Substring(0, query);
        relative = Uri.UnescapeDataString(relative).Replace('/', Path.DirectorySeparatorChar);

        // Only files inside the widget's folder are served.
        var root = Path.GetFullPath(_widgetFolder.FullName).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        var filePath = Path.GetFullPath(Path.Combine(root, relative));
        if (!filePath.StartsWith(root, StringComparison.OrdinalIgnoreCase) || !File.Exists(filePath)) return false;

        PreviewWebServer.CheckSendFilePath(MainHost.Instance.PreviewWebServer.InstanceName, request, response, filePath);
        return true;
    }
}
