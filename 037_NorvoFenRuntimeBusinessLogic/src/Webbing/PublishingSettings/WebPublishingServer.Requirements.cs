using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

public sealed partial class WebPublishingServer
{
    /// <summary>The settings of a transfer through a script on the web server.</summary>
    public SatelliteFileTransferSettingsExt SatelliteFileTransferSettings { get; set; } = new();

    /// <summary>The project the server belongs to (<see cref="Project"/>).</summary>
    [JsonIgnore]
    public WebProject? WebProject => Project;

    /// <summary>
    /// True when the server's requirements (PHP, rights) can be checked: the website goes to a web server
    /// (not into a folder) and the server is set.
    /// </summary>
    public bool CanCheckServerRequirements() =>
        WebPublishingProtocol != WebPublishingProtocolType.FileCopy &&
        (WebPublishingProtocol == WebPublishingProtocolType.ProducerHosting || !string.IsNullOrWhiteSpace(ServerName));

    /// <summary>Takes all values of <paramref name="other"/> (the project too).</summary>
    public void CopyFrom(WebPublishingServer other)
    {
        if (other == null) throw new ArgumentNullException(nameof(other));
        JsonConvert.PopulateObject(JsonConvert.SerializeObject(other), this, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
        Project = other.Project;
    }

    /// <summary>Gives the server a new ID (a copy that is kept beside the original).</summary>
    public void AutoGenerateID() => ID = Math.Abs(Guid.NewGuid().GetHashCode() % int.MaxValue) + 1;
}
