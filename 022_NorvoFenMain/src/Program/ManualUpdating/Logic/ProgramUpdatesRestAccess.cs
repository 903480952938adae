using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.Main.WebAccess;
using Diag = System.Diagnostics.Trace;

namespace NorvoFen.Main.Program.ManualUpdating.Logic;

/// <summary>
/// Sends the program's update check and its download request to the backend's update catalogue
/// (at the backend address of the settings). A proxy that asks for authentication is configured
/// through <c>configureProxyAsync</c> when given, else through the proxy dialog over the form, and
/// the call is made again.
/// </summary>
internal sealed class ProgramUpdatesRestAccess
{
    public async Task<UpdatePresentCheckResult> IsUpdatePresentAsync(Control? form, UpdatePresentCheckInformation information, Func<Task<bool>>? configureProxyAsync)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));

        UpdatePresentCheckResult? result = null;
        await protect(form, configureProxyAsync, async () =>
        {
            // A new manager for each attempt, so a proxy entered in between is used.
            result = await createManager().IsUpdatePresentAsync<UpdatePresentCheckResult>(information, CancellationToken.None);
        });
        return result!;
    }

    public async Task<UpdatePresentDownloadResult2> DownloadUpdate2Async(Control? form, UpdatePresentCheckInformation information, Func<Task<bool>>? configureProxyAsync)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));

        UpdatePresentDownloadResult2? result = null;
        await protect(form, configureProxyAsync, async () =>
        {
            result = await createManager().DownloadUpdate2Async<UpdatePresentDownloadResult2>(information, CancellationToken.None);
        });
        return result!;
    }

    private static Task protect(Control? form, Func<Task<bool>>? configureProxyAsync, ProxyProtect.ProxyMethodToProtectDelegateAsync call) =>
        configureProxyAsync != null
            ? ProxyProtect.DoProxyProtectAsync(call, configureProxyAsync)
            : ProxyProtect.DoProxyProtectAsync(form, call);

    private static ProgramUpdatesRestApiManager createManager()
    {
        return new ProgramUpdatesRestApiManager(new ServerInformation
        {
            Proxy = WebServiceManager.Current.WebProxy,
            LoggingSink = new LoggingSink(),
        });
    }

    /// <summary>
    /// Sends REST client log levels to the matching Trace levels.
    /// </summary>
    private sealed class LoggingSink : ISimpleLoggingSink
    {
        public void LogInfo(string message) => Diag.TraceInformation(message);

        public void LogWarn(string message) => Diag.TraceWarning(message);

        public void LogError(string message) => Diag.TraceError(message);
    }
}
