using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Protocols.Base;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>The publishing settings of a website project (settings/publishing.xml): where it is published to.</summary>
public sealed class WebProjectSettingsPublishing : WebProjectSettingsBase
{
    private const string Prefix = @"PublishingServer.";

    public WebProjectSettingsPublishing(WebProject webProject) : base(webProject, @"publishing.xml")
    {
        PublishingServer = new WebPublishingServer(webProject);
    }

    public WebPublishingServer PublishingServer { get; set; }

    public bool DidEverShowPublishDialogSuccessfully { get; set; }

    protected override void Read(IPersistentPairStorage storage)
    {
        var s = new WebPublishingServer(WebProject)
        {
            ID = ReadInt(storage, Prefix + nameof(WebPublishingServer.ID), 0),
            WebPublishingProtocol = Enum.TryParse<WebPublishingProtocolType>(ReadString(storage, Prefix + nameof(WebPublishingServer.WebPublishingProtocol)), true, out var p) ? p : WebPublishingProtocolType.Ftp,
            ServerName = ReadString(storage, Prefix + nameof(WebPublishingServer.ServerName)),
            ServerFolder = ReadString(storage, Prefix + nameof(WebPublishingServer.ServerFolder)),
            UserName = ReadString(storage, Prefix + nameof(WebPublishingServer.UserName)),
            Password = ReadString(storage, Prefix + nameof(WebPublishingServer.Password)),
            Domain = ReadString(storage, Prefix + nameof(WebPublishingServer.Domain)),
            Port = ReadInt(storage, Prefix + nameof(WebPublishingServer.Port), 0),
            PassiveMode = Enum.TryParse<PassiveMode>(ReadString(storage, Prefix + nameof(WebPublishingServer.PassiveMode)), true, out var m) ? m : PassiveMode.Passive,
            UseCompression = ReadBool(storage, Prefix + nameof(WebPublishingServer.UseCompression), false),
            MaxTransferRate = ReadInt(storage, Prefix + nameof(WebPublishingServer.MaxTransferRate), 0),
        };
        PublishingServer = s;
        DidEverShowPublishDialogSuccessfully = ReadBool(storage, nameof(DidEverShowPublishDialogSuccessfully), false);
    }

    protected override void Write(IPersistentPairStorage storage)
    {
        var s = PublishingServer;
        storage.PersistValue(Prefix + nameof(WebPublishingServer.ID), s.ID.ToString(System.Globalization.CultureInfo.InvariantCulture));
        storage.PersistValue(Prefix + nameof(WebPublishingServer.WebPublishingProtocol), s.WebPublishingProtocol.ToString());
        storage.PersistValue(Prefix + nameof(WebPublishingServer.ServerName), s.ServerName);
        storage.PersistValue(Prefix + nameof(WebPublishingServer.ServerFolder), s.ServerFolder);
        storage.PersistValue(Prefix + nameof(WebPublishingServer.UserName), s.UserName);
        storage.PersistValue(Prefix + nameof(WebPublishingServer.Password), s.Password);
        storage.PersistValue(Prefix + nameof(WebPublishingServer.Domain), s.Domain);
        storage.PersistValue(Prefix + nameof(WebPublishingServer.Port), s.Port.ToString(System.Globalization.CultureInfo.InvariantCulture));
        storage.PersistValue(Prefix + nameof(WebPublishingServer.PassiveMode), s.PassiveMode.ToString());
        storage.PersistValue(Prefix + nameof(WebPublishingServer.UseCompression), s.UseCompression.ToString());
        storage.PersistValue(Prefix + nameof(WebPublishingServer.MaxTransferRate), s.MaxTransferRate.ToString(System.Globalization.CultureInfo.InvariantCulture));
        storage.PersistValue(nameof(DidEverShowPublishDialogSuccessfully), DidEverShowPublishDialogSuccessfully.ToString());
    }
}
