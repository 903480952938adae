/*
 * Carries the dialog's outcome: the chosen protocol, whether it was stored despite a failed test,
 * and the capability result.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.Main.Publishing.Configuration;

public sealed class ConfigurePublishingComponentResult
{
    public WebPublishingProtocolType Protocol { get; init; }
    public bool StoredDespiteFailedTest { get; init; }
    public bool CapabilitiesSuccessful { get; init; }
}
