/*
 * Declares a URL rewrite callback and a URL handler interface.
 */
using HttpServer;

namespace NorvoFen.Scheduler.PreviewingWebServer;

/// <summary>
/// The URL is passed by ref, so rewrites reach the caller.
/// </summary>
public delegate void UrlRewrite(ref string urlAbsolute);

public interface IPreviewWebServerUrlHandler
{
	bool CheckWantProcess(string urlAbsolute, IHttpRequest request, IHttpResponse response);
}
