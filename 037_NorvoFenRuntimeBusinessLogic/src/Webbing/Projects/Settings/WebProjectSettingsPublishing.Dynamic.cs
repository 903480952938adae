using System.Globalization;
using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// What the publishing settings keep in the project's dynamic settings: the server as XML (which
/// the automation server writes there without the other settings) and the result of the last
/// check of the server's requirements.
/// </summary>
public sealed partial class WebProjectSettingsPublishing
{
    public const string PublishingSettingsKey = @"publishingSettings";
    public const string LastServerRequirementsCheckTimestampUtcKey = @"Publishing.LastServerRequirementsCheck.TimestampUtc";
    public const string LastServerRequirementsCheckOutcomeKey = @"Publishing.LastServerRequirementsCheck.Outcome";
    public const string LastServerRequirementsCheckOriginKey = @"Publishing.LastServerRequirementsCheck.Origin";
    public const string LastServerRequirementsCheckFingerprintKey = @"Publishing.LastServerRequirementsCheck.Fingerprint";

    public DateTime? LastServerRequirementsCheckUtc
    {
        get => DateTime.TryParse(WebProject.SettingsDynamic[LastServerRequirementsCheckTimestampUtcKey] as string, CultureInfo.InvariantCulture,
            DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var date) ? date : null;
        set => WebProject.SettingsDynamic[LastServerRequirementsCheckTimestampUtcKey] = value?.ToUniversalTime().ToString(@"o", CultureInfo.InvariantCulture);
    }

    public PublishingServerRequirementsCheckOutcome? LastServerRequirementsCheckOutcome
    {
        get => Enum.TryParse(WebProject.SettingsDynamic[LastServerRequirementsCheckOutcomeKey] as string, out PublishingServerRequirementsCheckOutcome v) ? v : null;
        set => WebProject.SettingsDynamic[LastServerRequirementsCheckOutcomeKey] = value?.ToString();
    }

    public PublishingServerRequirementsCheckOrigin? LastServerRequirementsCheckOrigin
    {
        get => Enum.TryParse(WebProject.SettingsDynamic[LastServerRequirementsCheckOriginKey] as string, out PublishingServerRequirementsCheckOrigin v) ? v : null;
        set => WebProject.SettingsDynamic[LastServerRequirementsCheckOriginKey] = value?.ToString();
    }

    /// <summary>A digest of the server settings and the web address the last check ran with.</summary>
    public string? LastServerRequirementsCheckFingerprint
    {
        get => WebProject.SettingsDynamic[LastServerRequirementsCheckFingerprintKey] as string;
        set => WebProject.SettingsDynamic[LastServerRequirementsCheckFingerprintKey] = string.IsNullOrEmpty(value) ? null : value;
    }

    /// <summary>The server kept as XML in the dynamic settings; null when none is kept there.</summary>
    private WebPublishingServer? readServerFromDynamicSettings()
    {
        if (WebProject.SettingsDynamic[PublishingSettingsKey] is not string xml || string.IsNullOrWhiteSpace(xml)) return null;

        var document = new XmlDocument();
        document.LoadXml(xml);
        return document.DocumentElement?.SelectSingleNode(@"server") is XmlElement server
            ? WebPublishingServer.Load(server, WebProject)
            : null;
    }

    private void writeServerToDynamicSettings(WebPublishingServer server)
    {
        var document = new XmlDocument();
        var settings = document.AppendChild(document.CreateElement(@"settings"))!;
        var serverElement = (XmlElement)settings.AppendChild(document.CreateElement(@"server"))!;
        server.Store(serverElement);
        WebProject.SettingsDynamic[PublishingSettingsKey] = document.OuterXml;
        WebProject.SettingsDynamic.Flush(false);
    }
}
