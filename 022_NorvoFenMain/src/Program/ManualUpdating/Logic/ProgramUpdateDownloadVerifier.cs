using System;
using System.IO;
using System.Security.Cryptography;

namespace NorvoFen.Main.Program.ManualUpdating.Logic;

/// <summary>
/// Checks a setup download against the offer the user chose before it is started: the server's
/// answer must name that release and a plain file name, and the downloaded file must have the
/// size and the SHA-256 hash that the answer (or else the offer) gives. Every failure is an
/// <see cref="InvalidDataException"/>.
/// </summary>
internal static class ProgramUpdateDownloadVerifier
{
    public static void VerifyResponse(ProgramUpdateOffer offer, UpdatePresentDownloadResult2? response)
    {
        if (offer == null) throw new ArgumentNullException(nameof(offer));

        if (response == null || !response.IsPresent)
            throw new InvalidDataException("Der Update-Server hat keine Setup-Datei angeboten.");
        if (!string.IsNullOrEmpty(offer.ReleaseId) && !string.Equals(offer.ReleaseId, response.ReleaseId, StringComparison.OrdinalIgnoreCase))
            throw new InvalidDataException($"Der Update-Server hat eine andere Version ({response.ReleaseId}) als die gewählte ({offer.ReleaseId}) angeboten.");
        if (string.IsNullOrWhiteSpace(response.FileName) || response.FileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || response.FileName.Contains(".."))
            throw new InvalidDataException($"Der Dateiname „{response.FileName}“ der Setup-Datei ist ungültig.");
        if (!Uri.TryCreate(response.DirectDownloadFromUrl, UriKind.Absolute, out var url) || (url.Scheme != Uri.UriSchemeHttps && url.Scheme != Uri.UriSchemeHttp))
            throw new InvalidDataException($"Die Download-Adresse „{response.DirectDownloadFromUrl}“ der Setup-Datei ist ungültig.");
    }

    public static void VerifyFile(ProgramUpdateOffer offer, UpdatePresentDownloadResult2 response, string filePath)
    {
        if (offer == null) throw new ArgumentNullException(nameof(offer));
        if (response == null) throw new ArgumentNullException(nameof(response));

        var file = new FileInfo(filePath);
        if (!file.Exists) throw new InvalidDataException("Die Setup-Datei wurde nicht heruntergeladen.");

        var expectedSize = response.FileSize > 0 ? response.FileSize : offer.FileSize;
        if (expectedSize > 0 && file.Length != expectedSize)
            throw new InvalidDataException($"Die Setup-Datei ist {file.Length} Bytes groß statt {expectedSize} Bytes.");

        var expectedHash = !string.IsNullOrWhiteSpace(response.Sha256) ? response.Sha256 : offer.Sha256;
        if (string.IsNullOrWhiteSpace(expectedHash))
            throw new InvalidDataException("Für die Setup-Datei ist keine Prüfsumme angegeben.");

        string actualHash;
        using (var stream = file.OpenRead())
        using (var sha256 = SHA256.Create())
        {
            actualHash = BitConverter.ToString(sha256.ComputeHash(stream)).Replace("-", string.Empty);
        }

        if (!string.Equals(actualHash, expectedHash.Trim(), StringComparison.OrdinalIgnoreCase))
            throw new InvalidDataException("Die Prüfsumme der Setup-Datei stimmt nicht; die Datei wird nicht gestartet.");
    }

    /// <summary>
    /// Whether a failed download or start may fall back to opening the offer's address in the
    /// browser: only when the offer has a download page; an offer with only its installer address
    /// would open an unchecked installer, so the error is thrown on.
    /// </summary>
    public static void EnsureLegacyFallbackAllowed(ProgramUpdateOffer offer, Exception error)
    {
        if (offer == null) throw new ArgumentNullException(nameof(offer));

        if (string.IsNullOrWhiteSpace(offer.DownloadWebsiteUrl))
            throw new InvalidOperationException("Die Setup-Datei konnte nicht geladen oder gestartet werden.", error);
    }
}
