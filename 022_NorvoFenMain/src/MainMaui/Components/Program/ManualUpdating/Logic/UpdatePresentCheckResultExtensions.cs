/*
 * Interprets the server's check result. One method reads a license-deactivation flag from the
 * custom values. The other decides whether the update notice is shown, honouring a persisted debug
 * override and a persisted version threshold.
 */
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;

internal static class UpdatePresentCheckResultExtensions
{
    /// <summary>
    /// A null result, missing custom values or no matching key all leave want null, which is then
    /// handed to ToBoolean.
    /// </summary>
    public static bool WantDeactivateLicense(this ServiceReferenceCheckUpdate.UpdatePresentCheckResult result)
    {
        // The server signals via a special key/value pair in the check result, that the current license
        // is to be deactivated.

        string? want = result?.CustomValues?.FirstOrDefault(cv => cv.Key.EqualsNoCase("deactivate-license"))
            ?.Value;
        return ConvertHelper.ToBoolean(want);
    }


    public static bool IsUpdatePresent(this ServiceReferenceCheckUpdate.UpdatePresentCheckResult result)
    {
        // The debug override is checked before the null and IsPresent tests, so it forces true
        // even without a server answer.
        bool debugEnfore =
            ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("debugEnforceUpdatePresentDialog"));
        if(debugEnfore)
        {
            LogAndTraceHelper.LogInfo("Debug-enforcing the update present dialog to be shown.");
            return true;
        }

        if(result == null)
            return false;

        if(!result.IsPresent)
            return false;

        Version ui = ManualProgramUpdateCheckingProcessor.GetUpdateCheckVersion();

        // Example: with a stored "2.5", a new version "2.6" returns true, while "2.5" returns
        // false. An empty NewVersionNumber becomes 0.0 and so never exceeds a stored threshold. A
        // malformed string makes the Version constructor throw.
        string? nextValue = PersistanceHelper.RestoreValue("updateNotifyIfGreaterThan") as string;
        Version? next = string.IsNullOrEmpty(nextValue) ? null : new Version(nextValue);
        Version present = string.IsNullOrEmpty(result.NewVersionNumber)
            ? new Version()
            : new Version(result.NewVersionNumber);
        // Without a stored threshold, every present update is reported.
        if(next == null || present > next)
        {
            LogAndTraceHelper.LogInfo($"There IS an update available for client with version „{ui}“.");
            return true;
        }

        LogAndTraceHelper.LogInfo("Already checked for update, user did NOT want to download the available " +
                                  $"update for client with version „{ui}“. Not notifying for this version again.");
        return false;
    }
}
