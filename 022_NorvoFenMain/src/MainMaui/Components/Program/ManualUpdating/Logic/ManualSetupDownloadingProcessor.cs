/*
 * Downloads the new setup program and starts it, falling back to opening a download web page. The
 * flow first sends the same check info as the update check to DownloadUpdate2, which yields a file
 * name and a direct download URL. The file at that URL is downloaded to a temporary file and
 * copied to a uniquely named path. That path is then launched through the shell with optional
 * persisted arguments. Download errors, except cancellation, are logged and stored in the result,
 * and the given website URL is opened instead. The same fallback applies when starting the setup
 * throws. The caller therefore inspects result.Exception rather than catching.
 */
using System.Diagnostics;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Tools.MessageBoxing;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;

internal sealed class ManualSetupDownloadingProcessor
{
    /// <summary>
    /// Only its MainForm is used, as the window for the proxy wrapper.
    /// </summary>
    MainFormContext fcx;

    public ManualSetupDownloadingProcessor(MainFormContext context)
    {
        fcx = context;
    }

    public async Task<SetupDownloadingProcessorResult> StartProcessingAsync(
        string downloadWebsiteUrl,
        CancellationToken ct,
        Func<string, CancellationToken, Task> onProgress)
    {
        // Run the heavy logic on a background thread.
        var result = await Task.Run(() => StartProcessingInternal(downloadWebsiteUrl, ct, onProgress), ct);
        return result;
    }

    private async Task<SetupDownloadingProcessorResult> StartProcessingInternal(
        string downloadWebsiteUrl,
        CancellationToken ct,
        Func<string, CancellationToken, Task> onProgress)
    {
        ct.ThrowIfCancellationRequested();

        SetupDownloadingProcessorResult result = new SetupDownloadingProcessorResult();

        var ws = WebServiceManager.Current.CheckUpdateWS;
        bool error = false;
        string localPath = null;

        // This is built before the try because downloadAndClose also logs its VersionNo.
        var info = ManualProgramUpdateCheckingProcessor.getUpdateCheckInfoAll();
        try
        {
            ServiceReferenceCheckUpdate.UpdatePresentDownloadResult2? res = null;
            ProxyProtect.DoProxyProtect(ws, fcx.MainForm,
                () => { res = ws.DownloadUpdate2(info); });

            // The local temporary name is made unique by a random prefix, while the file name given by the
            // server is preserved behind it.
            localPath = ZspPathHelper.Combine(getTempPathIntelligent(),
                Guid.NewGuid().ToString() + Path.GetFileName(res?.FileName));

            using ZetaTemporaryFileCreator tfc = await WebServiceManager.Current.DownloadTemporaryFile(
                res?.DirectDownloadFromUrl, ct);

            // The copy must happen inside the using scope, because the temporary file belongs to
            // tfc, which is disposed at the end of the try block. Overwriting is allowed, though
            // the GUID prefix makes a clash unlikely.
            File.Copy(tfc.FilePath, localPath, true);
        }
        catch (OperationCanceledException)
        {
            // Cancellation is rethrown so that it reaches the caller instead of triggering the
            // website fallback.
            throw;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, "Error downloading setup of new version.");
            // This flag selects the fallback below. localPath may still be null here, which is why
            // the launch branch is skipped.
            error = true;

            result.Exception = ex;
        }

        // The URL is captured by the local function and used in both fallback paths.
        string requested = downloadWebsiteUrl;

        if(error)
        {
            downloadAndClose();
        }
        else
        {
            // UseShellExecute lets the operating system open the downloaded file. Arguments is
            // null when no persisted arguments exist.
            var info1 = new ProcessStartInfo(localPath)
            {
                Arguments = checkGetArguments(),
                UseShellExecute = true
            };

            try
            {
                Process.Start(info1);
            }
            catch(Exception ex)
            {
                LogAndTraceHelper.LogWarn(ex, "Error starting setup, calling URL instead.");

                result.Exception = ex; // Exception is logged, the download website is opened instead.
                downloadAndClose();
            }
        }

        // Opens the download page with the system's default handler. Nothing catches exceptions
        // here, so a failure to open the URL propagates to the caller.
        void downloadAndClose()
        {
            LogAndTraceHelper.LogInfo(
                $"About to redirect to update-web page at „{requested}“ for client with version „{info.EnvironmentInfo.VersionNo}“.");

            var inf = new ProcessStartInfo(requested)
            {
                UseShellExecute = true
            };

            Process.Start(inf);
        }

        return result;
    }

    /// <summary>
    /// Reads the persisted command line and expands file-path macros in it. Both a missing or empty
    /// stored value and an empty expansion yield null.
    /// </summary>
    private static string? checkGetArguments()
    {
        var obj = PersistanceHelper.RestoreValue("SetupExeCommandLineArguments");
        string? res = obj?.ToString();
        if(string.IsNullOrEmpty(res))
            return null;

        res = LogCentral.ExpandFilePathMacros(res);
        if(!string.IsNullOrEmpty(res))
            return res;

        return null;
    }

    /// <summary>
    /// The configured folder is used only when temporaryFolderPath is set and the directory exists.
    /// Otherwise the system temp path is used.
    /// </summary>
    private static string getTempPathIntelligent()
    {
        string? result = System.Configuration.ConfigurationManager.AppSettings["temporaryFolderPath"];
        if(string.IsNullOrEmpty(result) || !Directory.Exists(result))
            result = Path.GetTempPath();

        return result;
    }
}
