namespace NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApiModels;

/// <summary>The server backend's answer to the program's sign-in: the addresses to open, already signed in.</summary>
public sealed class ServerBackendRemoteWebApiAuthenticationResultModel
{
    /// <summary>The dashboard of the server backend.</summary>
    public string? Url { get; set; }

    /// <summary>The page that hands out the backend's access data.</summary>
    public string? DownloadCredentialsUrl { get; set; }
}
