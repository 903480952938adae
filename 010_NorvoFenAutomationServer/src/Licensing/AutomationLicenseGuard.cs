/*
 * Checks at startup that a license key is supplied, valid and of a high enough tier, then connects
 * the license manager singleton to feature checks in the runtime. ValidateStartupLicense reads the
 * key and feeds it through an in-memory connector into the manager. It rejects invalid or
 * lower-tier keys with InvalidOperationException, installs two static license-check delegates, and
 * returns a masked summary together with the activation state. The connector keeps every value and
 * setting in dictionaries for the lifetime of the process.
 */
using Microsoft.Extensions.Configuration;
using NorvoFen.LicensingV17;

namespace NorvoFen.AutomationServer.Licensing;

public static class AutomationLicenseGuard
{
    public static AutomationLicenseInfo ValidateStartupLicense(IConfiguration configuration)
    {
        // The ?? chain takes the first setting that is not null, even when it is blank. A
        // whitespace-only license-key entry therefore hides LicenseKey, the nested key and the
        // environment variable, and the check below throws.
        var key =
            configuration["license-key"] ??
            configuration["LicenseKey"] ??
            configuration["AutomationServer:LicenseKey"] ??
            Environment.GetEnvironmentVariable("ZP_AUTOMATION_LICENSE_KEY");

        if (string.IsNullOrWhiteSpace(key))
        {
            throw new InvalidOperationException("Der AutomationServer benötigt eine Lizenznummer. Übergabe z. B. per --license-key <Lizenznummer> oder ZP_AUTOMATION_LICENSE_KEY.");
        }

        var licenseManager = LicenseManager.Instance;
        var connector = new InMemoryLicensingAppHostConnector(key.Trim());
        // The connector is passed to Initialize before SetLicenseKey, and it already holds the
        // same trimmed key under its value and setting names.
        licenseManager.Initialize(connector);
        licenseManager.SetLicenseKey(key.Trim());

        if (!licenseManager.IsLicenseKeyValid || licenseManager.CurrentVersion is null)
        {
            throw new InvalidOperationException("Die angegebene Lizenznummer ist ungültig.");
        }

        if (!IsBusinessOrHigher(licenseManager.CurrentVersion.VersionType))
        {
            throw new InvalidOperationException($"Der AutomationServer kann erst ab Business-Lizenz genutzt werden. Aktuelle Lizenz: {licenseManager.CurrentVersion.Name}.");
        }

        // The core asks the licence through these: the full online shop, article groups that need a licence.
        NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopSettingsController.FullOnlineShopLicenseChecker = () => licenseManager.HasFeature(FeatureTypes.OnlineShop);
        // Maps the required layout license to a feature, and any other value falls back to the
        // basic-layout feature. Both delegates are static and capture the singleton, so they
        // answer from its state at call time, and a later run of this method replaces them.
        NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroupHelper.LicenseChecker = required => licenseManager.HasFeature(required switch
        {
            NorvoFen.RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.RequiresProLicense => FeatureTypes.ProLayoutsPermitted,
            NorvoFen.RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.Start => FeatureTypes.ZetaWebStart,
            NorvoFen.RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.Shop => FeatureTypes.ZetaWebShop,
            _ => FeatureTypes.BasicLayoutsPermitted,
        });

        // Masking and the prefix use the manager's CurrentKey, not the raw input string.
        var masked = MaskLicenseKey(licenseManager.CurrentKey);
        var prefix = GetLicensePrefix(licenseManager.CurrentKey);
        var versionName = licenseManager.CurrentVersionName ?? licenseManager.CurrentVersion.VersionType.ToString();
        var activation = AutomationLicenseActivationService.Evaluate(licenseManager, connector, configuration);

        return new AutomationLicenseInfo(
            MaskedLicenseKey: masked,
            LicensePrefix: prefix,
            VersionName: versionName,
            VersionType: licenseManager.CurrentVersion.VersionType.ToString(),
            Activation: activation);
    }

    /// <summary>
    /// Compares the raw integer against six listed values. Any other value, including a combination
    /// such as 4|8 = 12, is rejected.
    /// </summary>
    public static bool IsBusinessOrHigher(VersionTypes versionType)
        => (int)versionType is 4 or 5 or 6 or 8 or 16 or 32;

    private static string GetLicensePrefix(string licenseKey)
    {
        if (string.IsNullOrWhiteSpace(licenseKey))
        {
            return string.Empty;
        }

        // Example: ABC-123 gives ABC. A key with no hyphen, or one whose first character is the
        // hyphen, comes back whole.
        var separator = licenseKey.IndexOf('-', StringComparison.Ordinal);
        return separator > 0 ? licenseKey[..separator] : licenseKey;
    }

    private static string MaskLicenseKey(string licenseKey)
    {
        if (string.IsNullOrWhiteSpace(licenseKey))
        {
            return string.Empty;
        }

        var prefix = GetLicensePrefix(licenseKey);
        // Keeps only the prefix followed by -***. Example: ABC-123 becomes ABC-***.
        return string.IsNullOrWhiteSpace(prefix) ? "***" : prefix + "-***";
    }
}

public sealed record AutomationLicenseInfo(
    string MaskedLicenseKey,
    string LicensePrefix,
    string VersionName,
    string VersionType,
    AutomationLicenseActivationState Activation);

/// <summary>
/// Keeps license values and settings in case-insensitive in-memory dictionaries.
/// GetCurrentFeatureValue answers 0 for every feature, and TerminateApplicationImmediately throws
/// instead of ending the process.
/// </summary>
internal sealed class InMemoryLicensingAppHostConnector : ILicensingAppHostConnector
{
    private readonly Dictionary<string, object?> _values;
    private readonly Dictionary<string, string?> _settings;

    public InMemoryLicensingAppHostConnector(string licenseKey)
    {
        _values = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["LicenseKey"] = licenseKey
        };
        _settings = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase)
        {
            ["licenseKey"] = licenseKey
        };
    }

    public void StoreLicenseValue(string name, object? value) => _values[name] = value;

    /// <summary>
    /// An unknown name returns null instead of throwing.
    /// </summary>
    public object? RestoreLicenseValue(string name) => _values.GetValueOrDefault(name);

    public int GetCurrentFeatureValue(FeatureTypes featureType) => 0;

    public void TerminateApplicationImmediately()
        => throw new InvalidOperationException("Der AutomationServer kann nicht über die Lizenzbibliothek beendet werden.");

    public string? GetSettingValue(string name) => _settings.GetValueOrDefault(name);

    public void SetSettingValue(string name, string value) => _settings[name] = value;
}
