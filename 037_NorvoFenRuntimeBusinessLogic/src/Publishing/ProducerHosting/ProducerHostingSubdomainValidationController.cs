using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting;

/// <summary>
/// Checks the sub-domain the user wants at the maker's hosting (<see cref="ProducerHostingSettingsExt.DesiredSubdomain"/>)
/// by the rules of a host name label: 3 to 63 of a-z, 0-9 and "-", not at the start or end. Whether the hosting still has
/// it free only the maker's hosting service knows, which is not part of this build.
/// </summary>
public static class ProducerHostingSubdomainValidationController
{
    private static readonly Regex ValidSubdomainRegex = new(@"^[a-z0-9](?:[a-z0-9\-]{1,61})[a-z0-9]$", RegexOptions.Compiled);

    public static Task<HostingSubdomainAvailabilityResult> ValidateAsync(WebPublishingServer publishingServer) =>
        Task.FromResult(Validate(publishingServer));

    public static HostingSubdomainAvailabilityResult Validate(WebPublishingServer publishingServer)
    {
        if (publishingServer == null) throw new ArgumentNullException(nameof(publishingServer));
        var desired = publishingServer.ProducerHostingSettings.DesiredSubdomain?.Trim().ToLowerInvariant() ?? string.Empty;
        if (ValidSubdomainRegex.IsMatch(desired))
        {
            return new HostingSubdomainAvailabilityResult { IsSuccess = true, DesiredSubdomain = desired };
        }

        var alternative = Regex.Replace(Regex.Replace(desired, @"[^a-z0-9]+", @"-"), @"^-+|-+$", string.Empty);
        if (alternative.Length > 63) alternative = alternative.Substring(0, 63).TrimEnd('-');
        return new HostingSubdomainAvailabilityResult
        {
            IsSuccess = false,
            DesiredSubdomain = desired,
            AlternativeSubdomains = ValidSubdomainRegex.IsMatch(alternative) ? new[] { alternative } : Array.Empty<string>(),
            Message = $"Die Subdomain „{desired}“ ist nicht gültig: erlaubt sind 3 bis 63 Kleinbuchstaben, Ziffern und Bindestriche, nicht am Anfang oder Ende.",
        };
    }
}
