/*
 * Downloads and launches the setup program for an offer the user picked. The check request from
 * getUpdateCheckInfoAll, tagged with the offer's release id, is sent to DownloadUpdate2Async. The
 * returned descriptor is verified against the offer, the file is downloaded to a temporary file
 * and verified, then copied into the temp folder and started through the shell with optional
 * stored arguments. Cancellation and InvalidDataException propagate to the caller. Other download
 * or start failures are logged, passed to EnsureLegacyFallbackAllowed and stored in the result,
 * and the offer's download page is opened instead. In UI test mode, the selection is only
 * recorded.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Program.ManualUpdating.Logic;

#pragma warning disable VSTHRD002
internal sealed class ManualSetupDownloadingProcessor(MainFormContext context, Func<Task<bool>> configureProxyAsync = null)
{
    #region starting

    public async Task<SetupDownloadingProcessorResult> StartProcessingAsync
    (
        ProgramUpdateOffer selectedOffer,
        CancellationToken ct,
        Func<string?, CancellationToken, Task> onProgress,
        bool automatic = false
    )
    {
        SetupDownloadingProcessorResult output = await Task.Run(() => StartProcessingInternal(selectedOffer, ct, onProgress, automatic), ct);
        return output;
    }

    private async Task<SetupDownloadingProcessorResult> StartProcessingInternal
    (
        ProgramUpdateOffer selectedOffer,
        CancellationToken ct,
        Func<string?, CancellationToken, Task> onProgress,
        bool automatic
    )
    {
        ct.ThrowIfCancellationRequested();

        SetupDownloadingProcessorResult result = new SetupDownloadingProcessorResult();
        // UI test mode comes from the command line; it records the selection and returns without
        // any network access or installer start.
        if (ProducerCommandLineInfo.Current.WantUiTestMode)
        {
            ProgramUpdateSmokeFixture.RecordSelection(selectedOffer, automatic);
            result.InstallerSuppressedForUiTest = true;
            return result;
        }
        bool error = false;
        string? localPath = null;

        // Reusing the check request sends the server the same environment and licensing data, plus
        // the release the user chose.
        UpdatePresentCheckInformation info = ManualProgramUpdateCheckingProcessor.getUpdateCheckInfoAll(automatic);
        info.SelectedReleaseId = selectedOffer.ReleaseId;
        
        ProgramUpdatesRestAccess restAccess = new ProgramUpdatesRestAccess();

        try
        {
            UpdatePresentDownloadResult2? res = await restAccess.DownloadUpdate2Async(
                context.MainForm,
                info,
                configureProxyAsync
            );
            ct.ThrowIfCancellationRequested();
            ProgramUpdateDownloadVerifier.VerifyResponse(selectedOffer, res);

            // The GUID string is directly followed by the server's file name with no separator, so
            // repeated downloads of the same file get distinct local names.
            localPath = ZspPathHelper.Combine(getTempPathIntelligent(), Guid.NewGuid() + res.FileName);
            // Verification runs on the temporary file before it is copied; the temporary file is
            // disposed when the using block ends.
            using (Zeta.VoyagerLibrary.Core.Common.IO.ZetaTemporaryFileCreator tempFile = await WebServiceManager.Current.DownloadTemporaryFile(res.DirectDownloadFromUrl, ct))
            {
                ProgramUpdateDownloadVerifier.VerifyFile(selectedOffer, res, tempFile.FilePath);
                ct.ThrowIfCancellationRequested();
                File.Copy(tempFile.FilePath, localPath, overwrite: true);
            }
        }
        catch (OperationCanceledException)
        {
            // Cancellation skips the browser fallback.
            throw;
        }
        catch (InvalidDataException)
        {
            // InvalidDataException also propagates without the browser fallback.
            throw;
        }
        catch (Exception exDownload)
        {
            LogAndTraceHelper.LogError(exDownload, "Error downloading setup of new version.");
            // The fallback policy is consulted before error is set; anything it throws leaves this
            // method from inside the catch.
            ProgramUpdateDownloadVerifier.EnsureLegacyFallbackAllowed(selectedOffer, exDownload);
            error = true;
            result.Exception = exDownload;
        }

        // The download website is preferred; the direct download URL is used only when the website
        // URL is null.
        string? url = selectedOffer.DownloadWebsiteUrl ?? selectedOffer.DirectDownloadUrl;

        if (error)
        {
            // Opens the fallback URL through the shell and returns with Exception set and
            // InstallerStarted false.
            redirectErrorToManualDownload(ref url, ref info);
            return result;
        }
        ProcessStartInfo viewFile = new ProcessStartInfo
        {
            FileName = localPath,
            Arguments = checkGetArguments(),
            UseShellExecute = true
        };

        try
        {
            ct.ThrowIfCancellationRequested();
            // With shell execute, Process.Start can return null when no new process is created;
            // InstallerStarted is then false and no fallback is opened.
            result.InstallerStarted = Process.Start(viewFile) is not null;
            return result;
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception exStart)
        {
            LogAndTraceHelper.LogWarn(exStart, "Error starting setup.");
            // A failed start gets the same fallback handling as a failed download.
            ProgramUpdateDownloadVerifier.EnsureLegacyFallbackAllowed(selectedOffer, exStart);
            error = true;
            result.Exception = exStart;
        }

        if (error)
        {
            redirectErrorToManualDownload(ref url, ref info);
            return result;
        }

        return result;
    }
    #endregion starting

    #region Helpers

    [CanBeNull]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
    private static string checkGetArguments()
    {
        // Returns the stored "SetupExeCommandLineArguments" value after macro expansion, or null
        // when the value is missing or empty, whether before or after expansion.
        string? rawArgs = PersistanceHelper.RestoreValue("SetupExeCommandLineArguments")?.ToString();
        if (string.IsNullOrEmpty(rawArgs))
        {
            return null;
        }

        rawArgs = LogCentral.ExpandFilePathMacros(rawArgs);
        if (!string.IsNullOrEmpty(rawArgs))
        {
            return rawArgs;
        }

        return null;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
    private static string getTempPathIntelligent()
    {
        // The configured temporaryFolderPath is used only if it is set and the directory exists;
        // otherwise the system temp path is used.
        string? path = ConfigurationManager.AppSettings["temporaryFolderPath"];
        if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
        {
            return Path.GetTempPath();
        }
        else
        {
            return path;
        }
    }

    /// <summary>
    /// Logs the target URL together with the client version, then hands the URL to the shell's
    /// default handler.
    /// </summary>
    private static void redirectErrorToManualDownload(ref string? url, ref UpdatePresentCheckInformation info)
    {
        LogAndTraceHelper.LogInfo(
            message:
            $"About to redirect to update-web page at „{url}“ for client with version „{info.EnvironmentInfo.VersionNo}“.");
        ProcessStartInfo viewFile = new ProcessStartInfo
        {
            FileName = url,
            UseShellExecute = true
        };
        Process.Start(viewFile);
    }

    #endregion Helpers
}
#pragma warning restore VSTHRD002

/// <summary>
/// Exception is set whenever the browser fallback was taken; the two flags tell a real start apart
/// from a UI test run.
/// </summary>
internal sealed class SetupDownloadingProcessorResult
{
    public Exception Exception { get; set; }

    public bool InstallerStarted { get; set; }

    public bool InstallerSuppressedForUiTest { get; set; }
}
