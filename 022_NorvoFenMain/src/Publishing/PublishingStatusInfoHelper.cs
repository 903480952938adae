/*
 * Builds the publishing status shown for a web project: a SHA-256 fingerprint over the
 * publishing-server settings and the normalized web address, a one-line target summary per
 * protocol, and a server-requirements status line with an icon class.
 * BuildRequirementsStatusPresentation recomputes the fingerprint and compares it with the one
 * stored alongside the last requirements check. If any setting listed in CreateFingerprint has
 * changed since then, the check is shown as stale. The results carry German UI text and are
 * returned through the record struct at the end.
 */
using System.Security.Cryptography;
using System.Text;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.Main.Publishing;

internal static class PublishingStatusInfoHelper
{
    /// <summary>
    /// Returns an empty string for a null server. Otherwise it writes one "key=value" line per
    /// setting and hashes the UTF-8 text, giving 64 uppercase hex characters. Missing TLS or SFTP
    /// settings are written as empty values through the null-conditional operator.
    /// </summary>
    public static string CreateFingerprint(WebPublishingServer? publishingServer, string? wwwAddress)
    {
        if (publishingServer == null) return string.Empty;
        
        var tlsSettings = publishingServer.TlsSettings;
        var sftpSshSettings = publishingServer.SftpSshSettings;
        var producerHostingSettings = publishingServer.ProducerHostingSettings;
        // The raw key content never enters the text, only its hash. Null content and zero-length
        // content both produce an empty value, so they yield the same fingerprint.
        var keyFileContentHash = sftpSshSettings?.KeyFileContent is { Length: > 0 } keyFileContent
            ? Convert.ToHexString(SHA256.HashData(keyFileContent))
            : string.Empty;
        // The keys, their order and the line breaks from AppendLine are all part of the hashed
        // input. Adding, renaming or reordering a line changes every fingerprint, so every stored
        // check then reads as stale.
        var fingerprintSource = new StringBuilder()
            .AppendLine($"protocol={publishingServer.WebPublishingProtocol}")
            .AppendLine($"serverName={publishingServer.ServerName}")
            .AppendLine($"serverFolder={publishingServer.ServerFolder}")
            .AppendLine($"userName={publishingServer.UserName}")
            .AppendLine($"password={publishingServer.Password}")
            .AppendLine($"port={publishingServer.Port}")
            .AppendLine($"passiveMode={publishingServer.PassiveMode}")
            .AppendLine($"useProxy={publishingServer.UseProxy}")
            .AppendLine($"proxyType={publishingServer.ProxyType}")
            .AppendLine($"proxyName={publishingServer.ProxyName}")
            .AppendLine($"proxyPort={publishingServer.ProxyPort}")
            .AppendLine($"proxyUserName={publishingServer.ProxyUserName}")
            .AppendLine($"proxyPassword={publishingServer.ProxyPassword}")
            .AppendLine($"maxTransferRate={publishingServer.MaxTransferRate}")
            .AppendLine($"useCompression={publishingServer.UseCompression}")
            .AppendLine($"enableImproperDataCloseWorkaround={publishingServer.EnableImproperDataCloseWorkaround}")
            .AppendLine($"ignorePassiveModeAddress={publishingServer.IgnorePassiveModeAddress}")
            .AppendLine($"extendedPassiveMode={publishingServer.ExtendedPassiveMode}")
            .AppendLine($"connectPassiveLater={publishingServer.ConnectPassiveLater}")
            .AppendLine($"forceExtendedDataChannelCommand={publishingServer.ForceExtendedDataChannelCommand}")
            .AppendLine($"pauseBeforeUploadClose={publishingServer.PauseBeforeUploadClose}")
            .AppendLine($"enableBrokenShutdownWorkaround={publishingServer.EnableBrokenShutdownWorkaround}")
            .AppendLine($"alternativeDirectoryDetection={publishingServer.AlternativeDirectoryDetection}")
            .AppendLine($"disableSftp4={publishingServer.DisableSftp4}")
            .AppendLine($"enableRedundantCreateTimeWorkaround={publishingServer.EnableRedundantCreateTimeWorkaround}")
            .AppendLine($"tls.securityType={tlsSettings?.SecurityType}")
            .AppendLine($"tls.allowedCipherSuite={tlsSettings?.AllowedCipherSuite}")
            .AppendLine($"tls.tlsVersion={tlsSettings?.TlsVersion}")
            .AppendLine($"tls.keyFilePath={tlsSettings?.KeyFilePath}")
            .AppendLine($"tls.keyFilePassphrase={tlsSettings?.KeyFilePassphrase}")
            .AppendLine($"tls.ignoreCertificateErrors={tlsSettings?.IgnoreCertificateErrors}")
            .AppendLine($"sftp.keyFilePath={sftpSshSettings?.KeyFilePath}")
            .AppendLine($"sftp.keyFileContentName={sftpSshSettings?.KeyFileContentName}")
            .AppendLine($"sftp.keyFilePassphrase={sftpSshSettings?.KeyFilePassphrase}")
            .AppendLine($"sftp.defaultHostKeyAlgorithm={sftpSshSettings?.DefaultHostKeyAlgorithm}")
            .AppendLine($"sftp.keyFileContentHash={keyFileContentHash}")
            .AppendLine($"producerHosting.userName={producerHostingSettings.UserName}")
            .AppendLine($"producerHosting.password={producerHostingSettings.Password}")
            .AppendLine($"producerHosting.expect100Continue={producerHostingSettings.Expect100Continue}")
            .AppendLine($"producerHosting.desiredSubdomain={producerHostingSettings.DesiredSubdomain}")
            .AppendLine($"wwwAddress={WwwHelper.MakeRealWwwAddress(wwwAddress?.Trim()) ?? string.Empty}")
            .ToString();

        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(fingerprintSource)));
    }

    /// <summary>
    /// Returns null for a null server or an unlisted protocol. For the five listed protocols the
    /// label is never blank, so the result is non-null. For example, Sftp with server name " web01
    /// " and a blank folder gives "Ziel: SFTP · web01".
    /// </summary>
    public static string? BuildTargetSummary(WebPublishingServer? publishingServer)
    {
        if (publishingServer == null) return null;

        return publishingServer.WebPublishingProtocol switch
        {
            WebPublishingProtocolType.Ftp => JoinParts("Ziel: FTP", publishingServer.ServerName, publishingServer.ServerFolder),
            WebPublishingProtocolType.Ftps => JoinParts("Ziel: FTPS", publishingServer.ServerName, publishingServer.ServerFolder),
            WebPublishingProtocolType.Sftp => JoinParts("Ziel: SFTP", publishingServer.ServerName, publishingServer.ServerFolder),
            WebPublishingProtocolType.File => JoinParts("Ziel: Dateikopie", publishingServer.ServerFolder),
            WebPublishingProtocolType.Producer => JoinParts("Ziel: norvofen.com",
                publishingServer.ProducerHostingSettings.DesiredSubdomain,
                publishingServer.ProducerHostingSettings.UserName),
            _ => null,
        };
    }

    /// <summary>
    /// The checks run in a fixed order. No server gives null text with an empty icon class. A
    /// server that cannot be checked gives an info line. An incomplete record of the last check
    /// gives "not yet checked". Only after these does it build the full outcome line.
    /// </summary>
    public static PublishingRequirementsStatusPresentation BuildRequirementsStatusPresentation(WebProject project)
    {
        var publishingServer = project.SettingsPublishing.PublishingServer;
        if (publishingServer == null)
        {
            return new PublishingRequirementsStatusPresentation(null, string.Empty);
        }

        if (!publishingServer.CanCheckServerRequirements())
        {
            return new PublishingRequirementsStatusPresentation(
                "Serveranforderungen: für dieses Ziel nicht verfügbar",
                "bi bi-info-circle text-muted");
        }

        var lastCheckUtc = project.SettingsPublishing.LastServerRequirementsCheckUtc;
        var lastOutcome = project.SettingsPublishing.LastServerRequirementsCheckOutcome;
        var lastOrigin = project.SettingsPublishing.LastServerRequirementsCheckOrigin;
        // The date, outcome and origin must all be present and the date must pass
        // DateTimeHelper.IsDateValid. Otherwise the project counts as never checked, which also
        // makes the later use of lastCheckUtc.Value safe.
        if (!DateTimeHelper.IsDateValid(lastCheckUtc) || lastOutcome == null || lastOrigin == null)
        {
            return new PublishingRequirementsStatusPresentation(
                "Serveranforderungen: noch nicht geprüft",
                "bi bi-clock-history text-muted");
        }

        // The fingerprint includes the general web address, so editing only that address marks the
        // last check as stale. The comparison is ordinal, matching the uppercase hex form.
        var currentFingerprint = CreateFingerprint(publishingServer, project.SettingsGeneral.WwwAddress);
        var isStale = !string.Equals(
            project.SettingsPublishing.LastServerRequirementsCheckFingerprint,
            currentFingerprint,
            StringComparison.Ordinal);
        // The stored UTC time is shown as a local short date through the "d" format in the current
        // culture. The time of day is not shown.
        var checkedAt = lastCheckUtc.Value.ToLocalTime();
        var outcomeText = lastOutcome switch
        {
            PublishingServerRequirementsCheckOutcome.Ok => "erfüllt",
            PublishingServerRequirementsCheckOutcome.Warning => "Probleme gefunden",
            PublishingServerRequirementsCheckOutcome.Failed => "Prüfung fehlgeschlagen",
            _ => "unbekannt",
        };
        // An unknown origin gives empty text, which leaves the line ending in a trailing " · "
        // before any stale suffix.
        var originText = lastOrigin switch
        {
            PublishingServerRequirementsCheckOrigin.ConnectionTest => "beim Verbindungstest",
            PublishingServerRequirementsCheckOrigin.Requirements => "separat geprüft",
            _ => string.Empty,
        };
        var staleSuffix = isStale ? " · veraltet" : string.Empty;
        var text = $"Serveranforderungen: {outcomeText} · {checkedAt:d} · {originText}{staleSuffix}";
        // A stale check keeps its outcome in the text but takes the same clock icon as "not yet
        // checked" instead of the outcome's color.
        var iconCssClass = isStale
            ? "bi bi-clock-history text-muted"
            : lastOutcome switch
            {
                PublishingServerRequirementsCheckOutcome.Ok => "bi bi-check-circle text-success",
                PublishingServerRequirementsCheckOutcome.Warning => "bi bi-exclamation-circle text-warning",
                PublishingServerRequirementsCheckOutcome.Failed => "bi bi-x-circle text-danger",
                _ => "bi bi-info-circle text-muted",
            };

        return new PublishingRequirementsStatusPresentation(text, iconCssClass);
    }

    /// <summary>
    /// Drops null and whitespace-only values, trims the rest and joins them with " · ". For
    /// example, ("Ziel: FTP", " host ", null) gives "Ziel: FTP · host". It returns null only when
    /// nothing is left.
    /// </summary>
    private static string? JoinParts(params string?[] values)
    {
        var parts = values
            .Where(value => !string.IsNullOrWhiteSpace(value))
            .Select(value => value!.Trim())
            .ToArray();

        return parts.Length == 0 ? null : string.Join(" · ", parts);
    }
}

/// <summary>
/// A null Text means there is nothing to show. IconCssClass holds Bootstrap Icons classes plus a
/// Bootstrap text colour class, and is empty only when no server is configured.
/// </summary>
internal readonly record struct PublishingRequirementsStatusPresentation(string? Text, string IconCssClass);
