/*
 * Runs periodic hyperlink checks for all monitored projects in the background and raises a desktop
 * notification for each project with broken links. CheckStartScanning is the entry point and may
 * be called repeatedly. It leaves while a scan runs, while the app exits, without public HTTP
 * access, before the poll interval is known, or before that interval has passed since the last
 * scan. Otherwise it queues doStartScanning on the thread pool, which creates one
 * TbbHyperLinkCheckingController per project and hands failing projects to checkHandleShowErrors.
 * The static fields carry this state between calls and are reset when a scan ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;
using System.Web;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.Main;
using NorvoFen.TaskBarBuddy.WebAccess;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.TaskBarBuddy.DesktopNotifications;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking;

namespace NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking
{
    public static class TbbHyperLinkCheckingManager
    {
        #region "Static fields."
        /// <summary>
        /// True from the moment a scan is queued until it finishes, which keeps a second scan from
        /// starting meanwhile.
        /// </summary>
        static bool _started;
        /// <summary>
        /// Read by the cancellation delegate on every check. It is cleared when a scan starts and
        /// again when it ends.
        /// </summary>
        static bool _wantStop;
        /// <summary>
        /// Seconds between scans. It stays null until the server's answer or a fallback has been
        /// stored.
        /// </summary>
        static int? _pollIntervalSeconds;
        /// <summary>
        /// Starts at type initialization, so the first scan waits a full interval. With the
        /// 900-second default, nothing runs until 15 minutes after the class is first used.
        /// </summary>
        static DateTime _lastScanFinished = DateTime.Now;
        #endregion

        #region "CheckStartScanning() - Protokoll startet."
        /// <summary>
        /// 60 × 15 = 900 seconds, used whenever the server gives no usable value.
        /// </summary>
        const int DefaultLinkCheckIntervalSeconds = 60 * 15;
        public static void CheckStartScanning()
        {
            LogCentral.SafeLogInfo("Entering 'TbbHyperLinkCheckingManager.CheckStartScanning()'.");

            if (_started) { LogCentral.SafeLogInfo("Already started. Leaving hyperlink checking."); return; }
            if (TaskBarBuddyHost.Current.IsExiting) { LogCentral.SafeLogInfo("Currently exiting TBB. Leaving hyperlink checking."); return; }
            if (!InternetConnectionChecker.IsAnyPublicHttpAvailable(false, false)) { LogCentral.SafeLogInfo("No public HTTP servers available. Leaving hyperlink checking."); return; }

            // Erst die Poll-Interval-Sekunden vom Server holen.
            checkGetPollIntervalFromServer();
            // The interval is fetched on a pool thread, so right after the first request it may
            // still be null. The method then leaves, and a later call finds the stored value.
            if (!_pollIntervalSeconds.HasValue) { LogCentral.SafeLogInfo("No hyperlink checking poll interval. Leaving."); return; }

            // Wenn es zu früh ist.
            if (_lastScanFinished.AddSeconds(_pollIntervalSeconds.GetValueOrDefault()) > DateTime.Now) { LogCentral.SafeLogInfo($"Last hyperlink checking scan at „{_lastScanFinished:g}“ too young for poll interval of {_pollIntervalSeconds} seconds. Leaving."); return; }

            // The flags are set before queuing, so a call arriving meanwhile sees _started and
            // leaves.
            _wantStop = false;
            _started = true;

            LogCentral.SafeLogInfo("Enqueuing hyperlink checking scan.");
            // Pause and cancellation end quietly through CheckTerminate, while any other exception
            // is logged and reported.
            ThreadPool.QueueUserWorkItem((object _) =>
            {
                try
                {
                    doStartScanning();
                }
                catch (TbbWantPauseException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate();
                }
                catch (OperationCanceledException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate();
                }
                catch (Exception e)
                {
                    LogCentral.SafeLogError(e);
                    TaskBarBuddyHost.Current.NotifyAboutException(e);
                }
                finally
                {
                    // This runs even after an error, so the next interval counts from the end of
                    // this scan. With 900 seconds, a scan ending at T allows the next one from T +
                    // 900 s.
                    _started = false;
                    _lastScanFinished = DateTime.Now;
                    _wantStop = false;
                }
            });
        }

        static void doStartScanning()
        {
            LogCentral.SafeLogInfo("Starting hyperlink checking.");

            // Folders that no longer exist are dropped. A null project list means no scanning, but
            // the error pass still runs with an empty list.
            var projectFolders = TbbWebProjectHelper.AllProjectsToMonitor?.Select(p => new DirectoryInfo(p)).Where(p => p.Exists).ToArray();
            // Evaluated anew on every check, so a stop request, app exit or loss of public HTTP
            // access ends the scan at the next checkpoint.
            Zeta.VoyagerLibrary.Core.Common.IO.CancelMode wantStop() => _wantStop || TaskBarBuddyHost.Current.IsExiting || !InternetConnectionChecker.IsAnyPublicHttpAvailable(false, false) ? Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.DoCancel : Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.DoNotCancel;
            var cancelable = new Cancelable(_ => wantStop());

            // Dann das Scanning.
            var erroneousProjects = new List<DirectoryInfo>();
            if (projectFolders != null)
                foreach (var projectFolder in projectFolders)
                {
                    // Both the cancellation check and the pause check run before each project, so
                    // stopping takes effect between projects as well as inside the checker.
                    cancelable.CheckThrowCancel();
                    projectFolder.CheckThrowTbbProjectMonitoringPaused();

                    // Each project gets its own controller sharing the same cancelable, and a
                    // false result marks the project as erroneous.
                    var controller = new TbbHyperLinkCheckingController(cancelable);
                    if (!controller.Process(projectFolder))
                        erroneousProjects.Add(projectFolder);
                }
            // Notifications are raised only after all projects have been checked.
            checkHandleShowErrors(erroneousProjects);
        }

        static void checkHandleShowErrors(IEnumerable<DirectoryInfo> erroneousProjects)
        {
            foreach (var erroneousProject in erroneousProjects)
            {
                // Stops queuing notifications once the app is exiting. The check repeats inside
                // the callback because that runs later on the UI thread.
                if (TaskBarBuddyHost.Current.IsExiting) return;
                // BeginInvoke moves the notification onto the active form's thread without waiting
                // for it.
                TaskBarBuddyHost.GetIntelligentActiveForm().BeginInvoke(new MethodInvoker(() =>
                {
                    var path = erroneousProject;
                    if (TaskBarBuddyHost.Current.IsExiting) return;

                    // The lowercased full path serves as the unique ID, so a project maps to one
                    // ID regardless of path casing.
                    var notification = new DesktopNotificationInformation
                    {
                        ShowCloseButton = true,
                        ShowNorvoFenLogoImage = true,
                        UniqueID = path.FullName.ToLowerInvariant(),
                        Title = "Ungültige Links gefunden",
                        Text = $"Im Projekt \"{path.Name}\" sind ungültige Hyperlinks. Jetzt anzeigen",
                        Footer = RuntimeBaseConfiguration.ApplicationTitle,
                        Url = "",
                        Timer = -1,
                        CloseAction = (_, closeReason) =>
                        {
                            // Every close reason leads to the same result: nothing happens.
                            switch (closeReason)
                            {
                                case DesktopNotificationCloseReason.Timeout:
                                case DesktopNotificationCloseReason.ClosedByUser:
                                case DesktopNotificationCloseReason.ClosedByUrlClick:
                                    break;
                                default:
                                    break;
                            }
                        },
                        UrlClickAction = _ =>
                        {
                            // Clicking opens the project in an existing or new instance with the
                            // show-check-hyperlinks-dialog argument.
                            ProducerMainAppStarter.OpenExistingOrNewNorvoFenInstanceForProject(path.FullName, "show-check-hyperlinks-dialog");
                        },
                    };
                    // A false result is only logged.
                    if (!new NorvoFen.TaskBarBuddy.DesktopNotifications.DesktopNotificationManager().CheckShowNotification(notification))
                    {
                        LogCentral.SafeLogInfo("Link-Checker-Benachrichtigung wird nicht erneut angezeigt, weil sie zurzeit schon angezeigt wird.");
                    }
                }));
            }
        }

        static void checkGetPollIntervalFromServer()
        {
            // Once an interval is stored, no further server call is made.
            if (_pollIntervalSeconds.HasValue) return;
            ThreadPool.QueueUserWorkItem((object c) =>
            {
                try
                {
                    var wscBc = WebServiceManager.Current.BuddyCommunicationWS;
                    // Asks the buddy web service for GetLinkCheckInterval, reads
                    // LinkCheckIntervalSeconds from the reply and converts it with 900 as the
                    // default.
                    int pollIntervalSeconds = ConvertHelper.ToInt32(wscBc.CallFunction(new ServiceReferenceBuddyCommunication.NorvoFenBuddyFunctionCallInput
                    {
                        Data = new[]
                        {
                                new ServiceReferenceBuddyCommunication.NorvoFenBuddyPair
                                {
                                    Name = "Function", Value = "GetLinkCheckInterval"
                                }
                            },
                        EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation(),
                    }).Data.GetValue("LinkCheckIntervalSeconds"), DefaultLinkCheckIntervalSeconds);
                    // Zero or negative answers also fall back to 900.
                    if (pollIntervalSeconds <= 0) pollIntervalSeconds = DefaultLinkCheckIntervalSeconds;
                    _pollIntervalSeconds = pollIntervalSeconds;
                }
                catch (TbbWantPauseException)
                {
                    // On pause or cancellation no interval is stored, so the next
                    // CheckStartScanning call asks the server again.
                    TaskBarBuddyHost.Current.CheckTerminate();
                }
                catch (OperationCanceledException)
                {
                    TaskBarBuddyHost.Current.CheckTerminate();
                }
                catch (Exception e)
                {
                    LogCentral.SafeLogError(e);
                    // Other failures store the default, so the server is not asked again while the
                    // process runs.
                    _pollIntervalSeconds = DefaultLinkCheckIntervalSeconds;
                    TaskBarBuddyHost.Current.NotifyAboutException(e);
                }
            });
        }
        #endregion
    }
}
