/*
 * Runs the cumulated update check and download. The caller must be on a background thread. The
 * work happens only when a check is due or forced, the machine is online, and the web project path
 * exists. It then loads the project read-only, records the check as performed, and passes the
 * finish callback to the download. When any of these conditions fails, the method calls the
 * callback itself with an empty result.
 */
using System;
using System.Threading;
using System.Net;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.Updating.Cumulated
{
    internal static class CumulatedDownloadController
    {
        public static void CheckPerformUpdate(CumulatedUpdateInputInfo info)
        {
            // Throws when called from a foreground thread, because the check is meant to run off
            // the UI thread.
            if (Thread.CurrentThread.IsBackground == false)
            {
                throw new ZpMainException($"Die Methode „{nameof(CheckPerformUpdate)}“ muss vom Hintergrund-Thread aus ausgerufen werden.");
            }

            if (CumulatedUpdateCheckNeedController.NeedCheckForUpdates || info.ForceUpdateCheck)
            {
                if (InternetConnectionChecker.IsConnectedToInternet(false))
                {
                    if (!string.IsNullOrEmpty(info.WebProjectFileOrFolderPath?.FullName) && info.WebProjectFileOrFolderPath.Exists)
                    {
                        var webProject = MainHost.Instance.SimpleLoadWebProject(info.WebProjectFileOrFolderPath, ReadOnlyMode.On);
                        // The project is closed when the block is left, including when Perform
                        // throws an exception other than WebException.
                        using (new GenericDisposer(() => webProject.Close(WaitFinishedInfo.None, false)))
                        {
                            // The check is recorded before the download runs, so a failed download
                            // still counts as a performed check.
                            CumulatedUpdateCheckNeedController.MarkAsUpdateCheckPerformed();

                            try
                            {
                                CoreCumulatedDownloadController.Perform(webProject, info.ActionAfterFinished, info.Cancelable, System.Threading.CancellationToken.None);
                            }
                            catch (WebException webException)
                            {
                                // Only WebException is caught here and reported through the
                                // callback with its Error set. Other exceptions propagate once the
                                // project has been closed.
                                LogCentral.SafeLogError(webException, "Silently eating WebException when checking for cumulated updates.");
                                info.ActionAfterFinished?.Invoke(new FinishedCumulatedUpdateInfo { Error = webException });
                            }
                        }

                        // Returning here skips the empty-result callback below, so the callback is
                        // not invoked twice by this method.
                        return;
                    }
                }
            }

            info.ActionAfterFinished?.Invoke(new FinishedCumulatedUpdateInfo());
        }
    }

    /// <summary>
    /// Input for CheckPerformUpdate. A null or missing project path leads to the empty-result
    /// callback instead of a download.
    /// </summary>
    internal sealed class CumulatedUpdateInputInfo
    {
        public Cancelable Cancelable { get; set; }
        public bool ForceUpdateCheck { get; set; }
        public ZetaShortPaths.ZspFileOrDirectoryInfo WebProjectFileOrFolderPath { get; set; }
        public Action<FinishedCumulatedUpdateInfo> ActionAfterFinished { get; set; }
    }
}
