/*
 * Scans monitored web projects for broken hyperlinks in the background and notifies the user about
 * projects with findings. CheckStartScanning skips a run while one is active, the app is exiting,
 * no public HTTP server is reachable, or the last scan is younger than an interval fetched once
 * from a remote service; a stored force flag overrides the age check. The scan runs on a
 * thread-pool task, checks projects in turn under a shared cancellation predicate, and posts
 * failed projects to the UI thread as desktop notifications. Static fields hold the running flag,
 * stop request, last finish time and cached interval.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.DesktopNotifications;
using NorvoFen.TaskBarBuddy.WebAccess;
using NorvoFen.TaskBarBuddy.WebAccess.Models;

namespace NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking
   {
   public static class TbbHyperLinkCheckingManager
      {
      /// <summary>
      /// Returns once the scan is queued, without waiting for it. With an interval of 900 seconds
      /// and a last finish at 10:00, calls before 10:15 leave unless the force flag is stored.
      /// </summary>
      public static async Task CheckStartScanning()
         {
         LogAndTraceHelper.LogInfo("Entering 'TbbHyperLinkCheckingManager.CheckStartScanning()'.");

         if (_started)
            {
            LogAndTraceHelper.LogInfo("Already started. Leaving hyperlink checking.");
            return;
            }
         if (TaskBarBuddyHost.Current.IsExiting)
            {
            LogAndTraceHelper.LogInfo("Currently exiting TBB. Leaving hyperlink checking.");
            return;
            }
         if (!InternetConnectionChecker.IsAnyPublicHttpAvailable())
            {
            LogAndTraceHelper.LogInfo("No public HTTP servers available. Leaving hyperlink checking.");
            return;
            }
         
         await checkGetPollIntervalFromServerAsync();
         if (!_pollIntervalSeconds.HasValue)
            {
            LogAndTraceHelper.LogInfo("No hyperlink checking poll interval. Leaving.");
            return;
            }
         if (_lastScanFinished.AddSeconds(_pollIntervalSeconds.Value) > DateTime.Now)
            {
            bool hasForceFlag = ConvertHelper.ToBoolean(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("tbb.ForceHyperLinkChecking", false), false);
            if (hasForceFlag)
               {
               LogAndTraceHelper.LogInfo($"Forcing hyperlink checking scan, although last scan at „{_lastScanFinished:g}“ is too young for poll interval of {_pollIntervalSeconds} seconds.");
               }
            else
               {
               LogAndTraceHelper.LogInfo($"Last hyperlink checking scan at „{_lastScanFinished:g}“ too young for poll interval of {_pollIntervalSeconds} seconds. Leaving.");
               return;
               }
            }
         
         _wantStop = false; // Allow scanning from now on - scanning can have been stopped earlier due to a termination request or due to a pause request
         _started = true;
         LogAndTraceHelper.LogInfo("Enqueuing hyperlink checking scan.");
         // The finally block clears _started and stamps _lastScanFinished even after cancellation
         // or failure, so the next run waits a full interval. Pause and cancel only trigger the
         // termination check; other errors are logged and reported.
         Task.Run(async () =>
            {
            try
               {
               await doStartScanning();
               }
            catch (TbbWantPauseException)
               {
               TaskBarBuddyHost.Current.CheckTerminate();
               }
            catch (OperationCanceledException)
               {
               TaskBarBuddyHost.Current.CheckTerminate();
               }
            catch (Exception x)
               {
               LogAndTraceHelper.LogError(x);
               TaskBarBuddyHost.Current.NotifyAboutException(x);
               }
            finally
               {
               _started = false;
               _lastScanFinished = DateTime.Now;
               _wantStop = false; // Allow scanning again from now on
               }
            });
         await Task.CompletedTask;
         }

      /// <summary>
      /// Only monitored paths that exist as directories are scanned. The predicate cancels once a
      /// stop is requested, the app exits or public HTTP becomes unreachable; it is checked before
      /// each project and handed to each controller.
      /// </summary>
      private static async Task doStartScanning()
         {
         LogAndTraceHelper.LogInfo("Starting hyperlink checking.");
         DirectoryInfo[] projects = TbbWebProjectHelper.AllProjectsToMonitor?.Select(p => new DirectoryInfo(p)).Where(p => p.Exists).ToArray();
         Cancelable cancelable = new(_ => _wantStop || TaskBarBuddyHost.Current.IsExiting || !InternetConnectionChecker.IsAnyPublicHttpAvailable() ? CancelMode.Cancel : CancelMode.Continue);
         List<DirectoryInfo> errors = [];
         if (projects != null)
            {
            foreach (DirectoryInfo project in projects)
               {
               // Pause and cancellation are rethrown and end the whole scan; any other exception
               // skips only this project, which is then not counted among the erroneous ones.
               try
                  {
                  cancelable.CheckThrowCancel();
                  project.CheckThrowTbbProjectMonitoringPaused();
                  TaskBarBuddyHost.Current?.CheckTerminate();
                  TbbHyperLinkCheckingController hyperLinkChecker = new(cancelable);
                  bool result = await hyperLinkChecker.Process(project);
                  // Projects whose check returns false are later announced as having invalid
                  // links.
                  if (!result)
                     {
                     errors.Add(project);
                     }
                  }
               catch (TbbWantPauseException)
                  {
                  throw;
                  }
               catch (OperationCanceledException)
                  {
                  throw;
                  }
               catch (Exception x)
                  {
                  LogAndTraceHelper.LogWarn(x, $"Error checking hyperlinks in project '{project?.Root}'. Skipping.");
                  TaskBarBuddyHost.Current?.NotifyAboutException(x);
                  }
               }
            }
         checkHandleShowErrors(errors);
         }
      
      /// <summary>
      /// Each notification is posted to the UI thread through BeginInvoke on the active form; with
      /// no form, that project gets no notification. Exit and termination are checked before
      /// posting and again when the delegate runs, as the app may start exiting in between.
      /// </summary>
      private static void checkHandleShowErrors(IEnumerable<DirectoryInfo> erroneousProjects)
         {
         foreach (DirectoryInfo erroneousProject in erroneousProjects)
            {
            if (TaskBarBuddyHost.Current.IsExiting)
               {
               return;
               }
            TaskBarBuddyHost.Current.CheckTerminate();

            var form = TaskBarBuddyHost.GetIntelligentActiveForm();
            form?.BeginInvoke(new MethodInvoker(() =>
               {
               DirectoryInfo path = erroneousProject;
               if (TaskBarBuddyHost.Current.IsExiting)
                  {
                  return;
                  }
               TaskBarBuddyHost.Current.CheckTerminate();

               DesktopNotificationManager desktopNotificationManager = new DesktopNotificationManager();
               // The unique ID is the lower-cased full path; while that project's notification is
               // still shown, no second one appears and the call returns false.
               bool shownNewNotification = desktopNotificationManager.CheckShowNotification(new DesktopNotificationInformation
                  {
                  ShowCloseButton = true,
                  ShowNorvoFenLogoImage = true,
                  UniqueID = path.FullName.ToLowerInvariant(),
                  Title = "Ungültige Links gefunden",
                  Text = "Im Projekt \"" + path.Name + "\" sind ungültige Hyperlinks. Jetzt anzeigen",
                  Footer = RuntimeBaseConfiguration.ApplicationTitle,
                  Url = "",
                  Timer = -1,
                  CloseAction = (_,
                     closeReason) =>
                      {
                      },
                  UrlClickAction = c =>
                     {
                     // Opens an existing or new main application instance for the project, passing
                     // the hyperlink-check dialog argument.
                     ProducerMainAppStarter.OpenExistingOrNewNorvoFenInstanceForProject(path.FullName,
                        "show-check-hyperlinks-dialog");
                     }
                  });
               if (shownNewNotification == false)
                  {
                  LogAndTraceHelper.LogInfo("Link-Checker-Benachrichtigung wird nicht erneut angezeigt, weil sie zurzeit schon angezeigt wird.");
                  }
               }));
            }
         }
      
      /// <summary>
      /// Asks the server only while no interval is cached. A missing, unconvertible, zero or
      /// negative value becomes 900. An ordinary failure also caches 900, so the server isn't asked
      /// again, while pause or cancellation leaves it unset, so CheckStartScanning leaves and
      /// retries on its next call.
      /// </summary>
      private static async Task checkGetPollIntervalFromServerAsync()
         {
         if (_pollIntervalSeconds.HasValue)
            {
            return;
            }

         try
            {
            NorvoFenBuddyCommunicationRestAccess client = new();
            NorvoFenBuddyFunctionCallInput input = new()
               {
               Data =
                  [
                     new NorvoFenBuddyPair
                        {
                        Name = "Function",
                        Value = "GetLinkCheckInterval"
                        }
                  ],
               EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
               };
            NorvoFenBuddyFunctionCallResult output = await client.CallFunctionAsync(input);
            int interval = ConvertHelper.ToInt32(output.Data.GetValue("LinkCheckIntervalSeconds"), DefaultLinkCheckIntervalSeconds);
            if (interval <= 0)
               {
               interval = DefaultLinkCheckIntervalSeconds;
               }
            _pollIntervalSeconds = interval;
            }
         catch (TbbWantPauseException)
            {
            TaskBarBuddyHost.Current.CheckTerminate();
            }
         catch (OperationCanceledException)
            {
            TaskBarBuddyHost.Current.CheckTerminate();
            }
         catch (Exception x)
            {
            LogAndTraceHelper.LogError(x);
            _pollIntervalSeconds = 900;
            TaskBarBuddyHost.Current.NotifyAboutException(x);
            }
         }
      /// <summary>
      /// Set at type load, so the first scan after startup also waits a full interval unless
      /// forced.
      /// </summary>
      private static DateTime _lastScanFinished = DateTime.Now;
      private static bool _started;

      /// <summary>
      /// Read by the cancellation predicate in doStartScanning and cleared before and after each
      /// scan.
      /// </summary>
      private static bool _wantStop;
      private static int? _pollIntervalSeconds;
      private const int DefaultLinkCheckIntervalSeconds = 900; // 15 Minuten
      }
}
