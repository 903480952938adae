using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>The login of the maker's hosting and the sub-domain the user wants there.</summary>
public class ProducerHostingSettingsExt
{
    public string? UserName { get; set; }

    public string? Password { get; set; }

    public string? DesiredSubdomain { get; set; }

    /// <summary>Whether the uploads ask the server with "Expect: 100-continue" first.</summary>
    public bool Expect100Continue { get; set; }

    /// <summary>The proxy through which the hosting is reached (set by the program, not stored).</summary>
    [JsonIgnore]
    public System.Net.IWebProxy? WebProxy { get; set; }

    /// <summary>Sets the proxy through which the hosting is reached; null for none.</summary>
    public void SetProxySettings(System.Net.IWebProxy? webProxy) => WebProxy = webProxy;
}
