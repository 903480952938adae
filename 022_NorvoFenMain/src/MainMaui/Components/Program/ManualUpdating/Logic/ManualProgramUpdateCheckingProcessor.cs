/*
 * Asks the update web service whether a newer program version exists. StartProcessingAsync moves
 * the work to the thread pool. The internal method verifies connectivity and then calls
 * IsUpdatePresent inside both the proxy wrapper and the service-call guard. A failure of the
 * service call is absorbed into a result with IsPresent false, so the caller sees "no update"
 * instead of an exception. getUpdateCheckInfoAll and GetUpdateCheckVersion are public static and
 * are reused elsewhere. The setup downloader sends the same client description, and the result
 * extensions log the same version.
 */
using System.Reflection;

using ServiceReferenceCheckUpdate;

using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.Tools.Miscellaneous;
using NorvoFen.Main.Updating.Program;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;

internal sealed class ManualProgramUpdateCheckingProcessor
{
    /// <summary>
    /// Only its MainForm is used, as the window handed to the proxy wrapper.
    /// </summary>
    MainFormContext fcw;

    public ManualProgramUpdateCheckingProcessor(MainFormContext context)
    {
        fcw = context;
    }

    public async Task<ManualProgramUpdateCheckingProcessorResult> StartProcessingAsync(
        CancellationToken ct,
        Func<string, CancellationToken, Task> onProgress)
    {
        // Run the heavy logic on a background thread.
        var result = await Task.Run(() => StartProcessingInternal(ct, onProgress), ct);
        return result;
    }

    private async Task<ManualProgramUpdateCheckingProcessorResult> StartProcessingInternal(
        CancellationToken ct,
        Func<string, CancellationToken, Task> onProgress)
    {
        ct.ThrowIfCancellationRequested();

        ManualProgramUpdateCheckingProcessorResult result = new ManualProgramUpdateCheckingProcessorResult();

        InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
            "Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
        InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(
            "Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true,
            false);

        // The client is fetched once and captured by the lambda below. The same instance is passed
        // to the proxy wrapper and used for the call.
        CheckUpdateClient? ws = WebServiceManager.Current.CheckUpdateWS;

        // The first delegate performs the guarded call and stores the server's answer. The second
        // replaces it with a not-present result on failure. The third is empty.
        WebServiceManager.GuardWebServiceCall(() =>
        {
            ProxyProtect.DoProxyProtect(ws, fcw.MainForm,
                () => { result.CheckResult = ws.IsUpdatePresent(getUpdateCheckInfoAll()); });
        }, ex =>
        {
            // The exception itself is not kept in the result, so callers cannot tell a failed
            // check from "no update".
            result.CheckResult = new UpdatePresentCheckResult { IsPresent = false };
        }, () =>
        {
        });

        // This is checked again after the service call, so a cancel that arrives during it
        // surfaces as an exception rather than as a result.
        ct.ThrowIfCancellationRequested();

        await Task.CompletedTask;
        return result;
    }

    /// <summary>
    /// Builds the request payload: the assembly version, an environment snapshot, and custom
    /// key/value pairs. The two fixed pairs come first and the licensing pairs are appended after
    /// them. For example, three licensing values give five entries in that order.
    /// </summary>
    public static UpdatePresentCheckInformation getUpdateCheckInfoAll()
    {
        var ui = GetUpdateCheckVersion();
        SafeApplicationEnvironmentInformation env = GetUpdateCheckInfo();

        UpdatePresentCheckInformation checkInfo = new UpdatePresentCheckInformation
        {
            CurrentVersionStringToCheckAgainst = ui?.ToString(),
            EnvironmentInfo = env,

            CustomValues =
            [
                new InfoValue
                {
                    // Boolean.ToString yields "True", so this flag travels as that string.
                    Key = "quiet-check",
                    Value = true.ToString()
                },
                new InfoValue
                {
                    Key = "website-url",
                    Value = LicensingValuesHelper.GetWebsiteUrl(null)
                }
            ]
        };

        // CustomValues is an array, so it is copied into a list to append to and converted back.
        var list = checkInfo.CustomValues.ToList();
        list.AddRange(LicensingValuesHelper.GetAdditionalValues(false, null, false)
            .Select(key => new InfoValue { Key = key.Key, Value = key.Value }));
        checkInfo.CustomValues = list.ToArray();

        return checkInfo;
    }

    /// <summary>
    /// The version is read from the assembly that contains ProgramUpdateChecker, not from the
    /// executing assembly. AssemblyName.Version can be null, which is why the caller uses
    /// ui?.ToString().
    /// </summary>
    public static Version GetUpdateCheckVersion()
    {
        return typeof(ProgramUpdateChecker).Assembly.GetName().Version;
    }

    /// <summary>
    /// Collects the license key, runtime version, UI language, build date and number, culture
    /// LCIDs, OS string and bitness. The server receives these as EnvironmentInfo.
    /// </summary>
    private static SafeApplicationEnvironmentInformation GetUpdateCheckInfo()
    {
        SafeApplicationEnvironmentInformation env = new SafeApplicationEnvironmentInformation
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
        return env;
    }
}
