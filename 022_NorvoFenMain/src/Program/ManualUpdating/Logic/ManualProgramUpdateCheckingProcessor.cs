/*
 * Asks the update server whether a newer program version exists and returns the answer wrapped in
 * a result object. The check runs on a thread-pool thread. After connectivity checks, the request
 * built by getUpdateCheckInfoAll is sent through ProgramUpdatesRestAccess inside
 * WebServiceManager.GuardWebServiceCallAsync. A failed call is turned into a result flagged
 * CheckFailed instead of surfacing its exception. getUpdateCheckInfoAll is public and static, so
 * the setup downloader sends the same environment and licensing data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Program.ManualUpdating.Logic;

#pragma warning disable VSTHRD002
/// <summary>
/// configureProxyAsync may be null and is forwarded unchanged to the REST access call.
/// </summary>
internal sealed class ManualProgramUpdateCheckingProcessor
(
    MainFormContext context,
    [CanBeNull] Func<Task<bool>> configureProxyAsync = null
)
{
    #region starting

    public async Task<ManualProgramUpdateCheckingProcessorResult> StartProcessingAsync
    (
        [NotNull] CancellationToken ct,
        [CanBeNull] Func<string?, CancellationToken, Task> onProgress
    )
    {
        ManualProgramUpdateCheckingProcessorResult output = await Task.Run(() => StartProcessingInternal(ct, onProgress), ct);
        return output;
    }

    private async Task<ManualProgramUpdateCheckingProcessorResult> StartProcessingInternal
    (
        [NotNull] CancellationToken ct,
        [CanBeNull] Func<string?, CancellationToken, Task> onProgress
    )
    {
        ct.ThrowIfCancellationRequested();
        ManualProgramUpdateCheckingProcessorResult result = new ManualProgramUpdateCheckingProcessorResult();
        if (ProgramUpdateSmokeFixture.Enabled)
        {
            // In smoke mode a canned result is returned before any connectivity check or server
            // call.
            result.CheckResult = ProgramUpdateSmokeFixture.CreateResult();
            return result;
        }

        InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
            "Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.",
            true,
            false
        );
        InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(
            "Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.",
            true,
            false
        );
        
        ProgramUpdatesRestAccess restAccess = new ProgramUpdatesRestAccess();

        // The failure handler drops the exception and stores a result with only CheckFailed set,
        // so callers must test CheckFailed rather than expect an exception from the server call.
        await WebServiceManager.GuardWebServiceCallAsync
        (
            action: async () =>
            {
                result.CheckResult = await restAccess.IsUpdatePresentAsync(
                    context.MainForm,
                    getUpdateCheckInfoAll(automatic: false),
                    configureProxyAsync
                );
            },
            onFailure: (exception) =>
            {
                result.CheckResult = new UpdatePresentCheckResult
                {
                    CheckFailed = true
                };
            },
            onSuccess: () =>
            {
                //do nothing
            }
        );

        // A check that finished while cancellation was requested is still discarded by throwing
        // here.
        ct.ThrowIfCancellationRequested();
        await Task.CompletedTask;
        return result;
    }

    #endregion starting

    #region Checking

    /// <summary>
    /// Builds the request body. For example, automatic=false gives CheckMode "manual" and
    /// quiet-check "False" (bool.ToString). CurrentVersionStringToCheckAgainst stays null when the
    /// assembly has no version.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
    public static UpdatePresentCheckInformation getUpdateCheckInfoAll(bool automatic = false)
    {
        Version? versionNew = GetUpdateCheckVersion();
        SafeApplicationEnvironmentInformation environmentInformation = GetUpdateCheckInfo();
        UpdatePresentCheckInformation updatePresentCheckInformation = new UpdatePresentCheckInformation
        {
            CheckMode = automatic ? "automatic" : "manual",
            ProtocolVersion = 2,
            CurrentVersionStringToCheckAgainst = versionNew?.ToString(),
            EnvironmentInfo = environmentInformation,
            CustomValues =
            [
                new InfoValue { Key = "quiet-check", Value = automatic.ToString() },
                new InfoValue { Key = "website-url", Value = LicensingValuesHelper.GetWebsiteUrl(MainHost.Instance.Project) }
            ]
        };
        // The array is copied to a list so the licensing values can be appended. The resulting
        // order is quiet-check, website-url, then the additional values, with no removal of
        // duplicate keys.
        var l = updatePresentCheckInformation.CustomValues.ToList();
        l.AddRange
        (
            LicensingValuesHelper.GetAdditionalValues(false, null).Select
            (
                key => new InfoValue()
                {
                    Key = key.Key,
                    Value = key.Value
                }
            )
        );
        updatePresentCheckInformation.CustomValues = l.ToArray();
        return updatePresentCheckInformation;
    }


    /// <summary>
    /// Reads the version from this assembly's metadata; the result can be null.
    /// </summary>
    public static Version? GetUpdateCheckVersion()
    {
        return typeof(ManualProgramUpdateCheckingProcessor).Assembly.GetName().Version;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
    private static SafeApplicationEnvironmentInformation GetUpdateCheckInfo()
    {
        // LicenseName and PCID are not assigned here and stay null in the request.
        SafeApplicationEnvironmentInformation environmentInformation = new()
        {
            LicenseKey = LicenseManager.Instance.CurrentKey,
            NetVersion = Environment.Version.ToString(),
            UsedUILanguage3 = MainHost.Instance.UsedUILanguage2,
            VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
            VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
            CurrentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID,
            CurrentUICultureLCID = System.Globalization.CultureInfo.CurrentUICulture.LCID,
            OS = Environment.OSVersion.VersionString,
            Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
            Is64BitProcess = Environment.Is64BitProcess
        };
        return environmentInformation;
    }
    #endregion Checking
}
#pragma warning restore VSTHRD002

internal sealed class ManualProgramUpdateCheckingProcessorResult
{
    public UpdatePresentCheckResult CheckResult { get; set; } = null!;
}
