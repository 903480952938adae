/*
 * Holds the settings for a package upload client, with defaults from property initializers.
 * ApplyAppSettings overlays entries from the application's appSettings onto those values. A
 * missing or blank entry leaves the current value unchanged, while a malformed number, boolean or
 * endpoint URL throws ConfigurationErrorsException. FromAppSettings creates an instance and
 * applies the settings in one step. The credentials, proxy, Expect100Continue, ChunkDelay and
 * ProgressNotify are never read from configuration here.
 */
using System;
using System.Configuration;

namespace TordaLor.ClientRuntime;

public sealed class HostingClientConfiguration
{
    public string? ApiKey { get; set; }

    public string? ProducerUserEMailAddress { get; set; }

    public string? ProducerUserPassword { get; set; }

    public string? ClientLicenseKey { get; set; }

    public string ClientMachineName { get; set; } = Environment.MachineName;

    public System.Net.IWebProxy? Proxy { get; set; }

    public bool Expect100Continue { get; set; } = true;

    /// <summary>
    /// Default is 1 * 1024 * 1024 = 1,048,576 bytes per chunk.
    /// </summary>
    public int ChunkSizeBytes { get; set; } = 1 * 1024 * 1024;

    public bool EnablePackageUpload { get; set; } = true;

    public int MaxPackageFileCount { get; set; } = 50;

    /// <summary>
    /// The L suffixes keep the product 134,217,728 in long arithmetic.
    /// </summary>
    public long MaxPackagePayloadBytes { get; set; } = 128L * 1024L * 1024L;

    // Optional: kleine Pause zwischen Chunks (Demo/Progress)
    public TimeSpan ChunkDelay { get; set; } = TimeSpan.FromSeconds(1);

    public Uri? ServerWebServiceUri { get; set; }

    public IClientProgressNotify? ProgressNotify { get; set; }

    /// <summary>
    /// Wendet optionale Felder aus App.config relativ zu den definierten Default-Werten an.
    /// </summary>
    public void ApplyAppSettings()
    {
        var settings = ConfigurationManager.AppSettings;

        // Settings are applied in order, so an exception on a later key leaves the properties
        // already set by earlier keys changed.
        applyString(settings["NorvoFen.HostingUpload.ApiKey"], value => ApiKey = value);
        applyString(settings["NorvoFen.HostingUpload.LicenseKey"], value => ClientLicenseKey = value);
        applyString(settings["NorvoFen.HostingUpload.ClientMachineName"], value => ClientMachineName = value);

        applyInt("NorvoFen.HostingUpload.ChunkSizeBytes", settings["NorvoFen.HostingUpload.ChunkSizeBytes"], value => ChunkSizeBytes = value);
        applyBool(settings["NorvoFen.HostingUpload.EnablePackageUpload"], value => EnablePackageUpload = value);
        applyInt("NorvoFen.HostingUpload.MaxPackageFileCount", settings["NorvoFen.HostingUpload.MaxPackageFileCount"], value => MaxPackageFileCount = value);
        applyLong("NorvoFen.HostingUpload.MaxPackagePayloadBytes", settings["NorvoFen.HostingUpload.MaxPackagePayloadBytes"], value => MaxPackagePayloadBytes = value);

        var endpointUrl = settings["NorvoFen.HostingUpload.ApiEndpointUrl"];
        // A blank endpoint keeps ServerWebServiceUri at its previous value, and the settings above
        // it are already applied.
        if (string.IsNullOrWhiteSpace(endpointUrl))
            return;

        // UriKind.Absolute rejects relative values such as "/api", which then throw instead of
        // being ignored.
        if (!Uri.TryCreate(endpointUrl.Trim(), UriKind.Absolute, out var uri))
            throw new ConfigurationErrorsException("AppSetting 'NorvoFen.HostingUpload.ApiEndpointUrl' ist keine gültige absolute URL.");

        ServerWebServiceUri = uri;
    }

    public static HostingClientConfiguration FromAppSettings()
    {
        var config = new HostingClientConfiguration();
        config.ApplyAppSettings();
        return config;
    }

    /// <summary>
    /// Whitespace-only values count as absent, and a kept value is trimmed, so " key " is stored as
    /// "key".
    /// </summary>
    private static void applyString(string? value, Action<string> setter)
    {
        if (!string.IsNullOrWhiteSpace(value))
            setter(value.Trim());
    }

    private static void applyInt(string key, string? value, Action<int> setter)
    {
        if (string.IsNullOrWhiteSpace(value))
            return;

        // Zero, negative values and numbers beyond int.MaxValue all throw; for example " 2048 "
        // yields 2048.
        if (!int.TryParse(value.Trim(), out var parsed) || parsed <= 0)
            throw new ConfigurationErrorsException($"AppSetting '{key}' ist keine gültige positive Zahl.");

        setter(parsed);
    }

    private static void applyLong(string key, string? value, Action<long> setter)
    {
        if (string.IsNullOrWhiteSpace(value))
            return;

        if (!long.TryParse(value.Trim(), out var parsed) || parsed <= 0)
            throw new ConfigurationErrorsException($"AppSetting '{key}' ist keine gültige positive Zahl.");

        setter(parsed);
    }

    private static void applyBool(string? value, Action<bool> setter)
    {
        if (string.IsNullOrWhiteSpace(value))
            return;

        // bool.TryParse accepts only "true" or "false" in any casing, so "1" or "yes" throws.
        if (!bool.TryParse(value.Trim(), out var parsed))
            throw new ConfigurationErrorsException("AppSetting 'NorvoFen.HostingUpload.EnablePackageUpload' ist kein gültiger Boolean-Wert.");

        setter(parsed);
    }
}
