using NorvoFen.RuntimeBase.Http;

namespace NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApi;

/// <summary>Called with a web client that is only valid during the call.</summary>
public delegate void ServerBackendWebApiCalleeDelegate(WebClientEnhanced client);

/// <summary>
/// How a program lets the server backend's web API calls run: it makes the web client (proxy,
/// timeouts, error handling of the program) and hands it to the call.
/// </summary>
public interface IServerBackendWebApiCallingExecutor
{
    void DoCallServerBackendWebApi(ServerBackendWebApiCalleeDelegate del);
}
