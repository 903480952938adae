using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using TordaLor.ClientRuntime;

namespace NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting;

/// <summary>
/// Asks the maker's hosting service (015's <see cref="HostingClientEngine"/>, its address from the app settings
/// "NorvoFen.HostingUpload.*") whether the sub-domain the user wants (<see cref="ProducerHostingSettingsExt.DesiredSubdomain"/>)
/// is free, and for alternatives when not.
/// </summary>
public static class ProducerHostingSubdomainValidationController
{
    public static Task<HostingSubdomainAvailabilityResult> ValidateAsync(WebPublishingServer publishingServer)
    {
        if (publishingServer == null) throw new ArgumentNullException(nameof(publishingServer));
        var settings = publishingServer.ProducerHostingSettings;
        return CreateEngine(settings).GetSubdomainAvailabilityAsync(new HostingSubdomainAvailabilityInformation
        {
            DesiredSubdomain = settings.DesiredSubdomain?.Trim(),
            UserName = settings.UserName,
        });
    }

    public static HostingSubdomainAvailabilityResult Validate(WebPublishingServer publishingServer) =>
        ValidateAsync(publishingServer).GetAwaiter().GetResult();

    /// <summary>The hosting client with the app settings and the login and proxy of <paramref name="settings"/>.</summary>
    internal static HostingClientEngine CreateEngine(ProducerHostingSettingsExt? settings)
    {
        var configuration = HostingClientConfiguration.FromAppSettings();
        configuration.ProducerUserEMailAddress = settings?.UserName;
        configuration.ProducerUserPassword = settings?.Password;
        configuration.Proxy = settings?.WebProxy;
        configuration.Expect100Continue = settings?.Expect100Continue ?? configuration.Expect100Continue;
        var engine = new HostingClientEngine();
        engine.Configure(configuration);
        return engine;
    }
}
