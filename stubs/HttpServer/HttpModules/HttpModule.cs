// Stand-in for the HttpServer library's module base class (HttpServer.HttpModules.HttpModule).

using HttpServer.Sessions;

namespace HttpServer.HttpModules;

public abstract class HttpModule
{
    /// <summary>
    /// Returns true when the module answered the request; the next module is asked otherwise.
    /// </summary>
    public abstract bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session);
}
