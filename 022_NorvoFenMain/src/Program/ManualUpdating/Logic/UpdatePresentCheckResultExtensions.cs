using System;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Program.ManualUpdating.Logic;

/// <summary>
/// Reading the update service's answer: the offers it makes and the licence deactivation it may ask for. An offer
/// the user chose to skip is remembered by its version number, per kind (maintenance update or major upgrade), and
/// is offered again only for a greater version.
/// </summary>
public static class UpdatePresentCheckResultExtensions
{
    private const string IgnoredMaintenanceKey = "updateNotifyIfGreaterThan";
    private const string IgnoredMajorKey = "updateNotifyIfGreaterThan.major";

    /// <summary>
    /// The server asks for the current licence to be deactivated through the key/value pair "deactivate-license".
    /// </summary>
    public static bool WantDeactivateLicense(this UpdatePresentCheckResult result)
    {
        var want = result?.CustomValues?.FirstOrDefault(cv => string.Equals(cv.Key, "deactivate-license", StringComparison.OrdinalIgnoreCase))?.Value;
        return ConvertHelper.ToBoolean(want);
    }

    public static (ProgramUpdateOffer maintenance, ProgramUpdateOffer major) GetOffers(this UpdatePresentCheckResult result, bool withoutIgnored = false)
    {
        if (result == null || result.CheckFailed)
        {
            return (null, null);
        }

        var maintenance = result.MaintenanceUpdate;
        var major = result.MajorUpgrade;
        if (withoutIgnored)
        {
            if (isIgnored(maintenance, IgnoredMaintenanceKey)) maintenance = null;
            if (isIgnored(major, IgnoredMajorKey)) major = null;
        }

        return (maintenance, major);
    }

    public static void SaveIgnoredOffer(this ProgramUpdateOffer offer, bool isMajor)
    {
        if (!string.IsNullOrEmpty(offer?.VersionNumber))
        {
            PersistanceHelper.SaveValue(isMajor ? IgnoredMajorKey : IgnoredMaintenanceKey, offer.VersionNumber);
        }
    }

    private static bool isIgnored(ProgramUpdateOffer offer, string key)
    {
        if (offer == null || !Version.TryParse(offer.VersionNumber, out var offered))
        {
            return false;
        }

        return Version.TryParse(PersistanceHelper.RestoreValue(key) as string, out var ignoredUpTo) && offered <= ignoredUpTo;
    }
}
