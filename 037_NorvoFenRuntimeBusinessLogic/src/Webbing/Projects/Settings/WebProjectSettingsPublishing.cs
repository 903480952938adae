using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// The publishing settings of a website project (settings/publishing.xml): the publishing
/// server (kept as JSON in one value) and whether the publish dialog ever ended well.
/// </summary>
public sealed partial class WebProjectSettingsPublishing : WebProjectSettingsBase
{
    public WebProjectSettingsPublishing(WebProject webProject) : base(webProject, @"publishing.xml")
    {
    }

    public WebPublishingServer PublishingServer { get; set; } = new();

    public bool DidEverShowPublishDialogSuccessfully { get; set; }

    protected override void Read(IPersistentPairStorage storage)
    {
        var json = ReadString(storage, nameof(PublishingServer));
        PublishingServer = readServerFromDynamicSettings() ?? (string.IsNullOrWhiteSpace(json)
            ? new WebPublishingServer()
            : JsonConvert.DeserializeObject<WebPublishingServer>(json!) ?? new WebPublishingServer());
        DidEverShowPublishDialogSuccessfully = ReadBool(storage, nameof(DidEverShowPublishDialogSuccessfully), false);
    }

    protected override void Write(IPersistentPairStorage storage)
    {
        PublishingServer ??= new WebPublishingServer();
        if (PublishingServer.ID == 0) PublishingServer.ID = 1;
        storage.PersistValue(nameof(PublishingServer), JsonConvert.SerializeObject(PublishingServer));
        writeServerToDynamicSettings(PublishingServer);
        storage.PersistValue(nameof(DidEverShowPublishDialogSuccessfully), DidEverShowPublishDialogSuccessfully);
    }
}
