namespace NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;

/// <summary>What the web server of a publishing target offers, as the probe script reported it (see <see cref="WebServerRequirementsTestController"/>).</summary>
public sealed class WebServerAvailableCapabilities
{
    /// <summary>Why the server could not be tested (no address, upload or request failed); null when it was.</summary>
    public Exception? Error { get; set; }

    /// <summary>The probe ran as PHP.</summary>
    public bool HasPhp { get; set; }

    public string? PhpVersion { get; set; }

    /// <summary>The PHP extensions asked for (<see cref="WebServerRequirementsTestController.RequiredPhpExtensions"/>) and whether each is loaded.</summary>
    public IDictionary<string, bool> PhpExtensions { get; } = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

    /// <summary>PHP may write into the website's folder.</summary>
    public bool CanWriteFiles { get; set; }

    /// <summary>Apache's mod_rewrite is loaded; null when the server doesn't tell.</summary>
    public bool? HasModRewrite { get; set; }
}
