namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// The settings of a transfer through a script on the web server (the "satellite"): its two keys, whether the
/// uploads ask with "Expect: 100-continue", and whether the script's package was made for the server.
/// </summary>
public class SatelliteFileTransferSettingsExt
{
    public string? ApiKey1 { get; set; }

    public string? ApiKey2 { get; set; }

    public bool Expect100Continue { get; set; }

    public bool DidCreateServerPackage { get; set; }

    /// <summary>The proxy through which the script is reached (set by the program, not stored).</summary>
    [Newtonsoft.Json.JsonIgnore]
    public System.Net.IWebProxy? WebProxy { get; set; }

    /// <summary>Sets the proxy through which the script is reached; null for none.</summary>
    public void SetProxySettings(System.Net.IWebProxy? webProxy) => WebProxy = webProxy;
}
