/*
 * Works out when a license activation should next be attempted, and provides the callback used for
 * activation with no user interface. CalculateNextAttemptUtc and IsAttemptDue share no state. The
 * first adds a delay to an attempt time, and the second tests a stored next time against now. The
 * callback logs progress, returns the default proxy, hands backend URL rewriting to BackendHelper,
 * and reports the manager's key, hardware ID, build and environment details.
 */
using System.Net;
using NorvoFen.AutomationServer.Diagnostics;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.AutomationServer.Licensing;

public static class AutomationActivationRetryPolicy
{
    public const double DefaultRetryDelayHours = 24d;

    public static DateTime CalculateNextAttemptUtc(DateTime attemptedUtc, double retryDelayHours = DefaultRetryDelayHours)
    {
        // The delay has a floor of 0.1 hours. A setting of 0 or -5 becomes 6 minutes, so the next
        // attempt always lands after the attempt itself.
        var delayHours = Math.Max(0.1d, retryDelayHours);
        return attemptedUtc.AddHours(delayHours);
    }

    public static bool IsAttemptDue(DateTime? nextAttemptUtc, DateTime nowUtc)
    {
        // A missing stored time counts as due, so a first attempt runs at once. A time equal to
        // nowUtc also counts as due.
        return !nextAttemptUtc.HasValue || nextAttemptUtc.Value <= nowUtc;
    }
}

internal sealed class AutomationHeadlessLicensingCallback : ILicensingCallback
{
    private LicenseManager _manager;

    public AutomationHeadlessLicensingCallback(LicenseManager manager)
    {
        _manager = manager;
    }

    public void LicenseActivationProgress(LicenseManager sender, LicenseActivationProgressEventArgs args)
    {
        if (!string.IsNullOrWhiteSpace(args.Status))
        {
            AutomationServerLog.Info("License activation progress: " + args.Status);
        }
    }

    public IWebProxy GetProxy()
    {
        return WebRequest.DefaultWebProxy;
    }

    public string ReplaceDefaultBackendUrl(string url)
    {
        return BackendHelper.ReplaceDefaultBackendUrl(url);
    }

    public Dictionary<string, string> GetAdditionalValues()
    {
        // Keys are case-insensitive. Null manager values become empty strings. Build numbers and
        // the build date use the invariant culture, so their text does not depend on the machine's
        // locale; only the two culture entries report that locale.
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["PCID"] = _manager.CurrentHardwareID ?? string.Empty,
            ["LicenseKey"] = _manager.CurrentKey ?? string.Empty,
            ["VersionNo"] = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
            ["VersionDate"] = ProducerAssemblyInformation.ApplicationBuildDate.ToString(System.Globalization.CultureInfo.InvariantCulture),
            ["VersionName"] = _manager.CurrentVersion?.Name ?? string.Empty,
            ["UsedUILanguage2"] = "automation",
            ["CurrentCulture"] = System.Globalization.CultureInfo.CurrentCulture.Name,
            ["CurrentUICulture"] = System.Globalization.CultureInfo.CurrentUICulture.Name,
            ["OS"] = Environment.OSVersion.ToString(),
            ["DotNet"] = Environment.Version.ToString(),
            ["ProcessorCount"] = Environment.ProcessorCount.ToString(System.Globalization.CultureInfo.InvariantCulture)
        };
    }
}
