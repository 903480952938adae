namespace NorvoFen.TaskBarBuddy.PreviewingWebServer
{
  using global::HttpServer;

  /// <summary>
  /// Represents URL Rewriting
  /// </summary>
  /// <param name="urlAbsolute">
  /// Absolute URL 
  /// </param>
  public delegate void UrlRewrite(ref string urlAbsolute);

  /// <summary>
  /// Represents a URL Handler for the preview web server
  /// </summary>
  public interface IPreviewWebServerUrlHandler
  {
    /// <summary>
    /// Returns true when this handler takes the request and writes the response itself; otherwise
    /// other handlers get it.
    /// </summary>
    bool CheckWantProcess(string urlAbsolute, IHttpRequest request, IHttpResponse response);
  }
}
