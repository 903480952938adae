/*
 * Shows test news notifications read from a JSON file named by the "newstestfile" command-line
 * argument. CheckShowNotifications leaves early if a poll is already running, the host is exiting,
 * or the poll interval has not passed since the last poll. Before that interval check, it fetches
 * the interval from the server once. It then queues doPoll on the thread pool. doPoll reads the
 * file, skips content it has already seen, and marshals the creation of the notification onto the
 * UI thread. The static fields carry this state between calls, and closing the last open
 * notification ends the whole process.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.RuntimeBase.App;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.TaskBarBuddy.DesktopNotifications;
using NorvoFen.TaskBarBuddy.WebAccess;
using NorvoFen.TaskBarBuddy.WebAccess.Models;
using ZetaShortPaths;
using Newtonsoft.Json;
using NorvoFen.RuntimeBase.Collections;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.Processing.News
{
    internal static class NewsTestModeManager
    {
        /// <summary>
        /// Holds the last file content that got past validation; the same text is ignored until the
        /// file changes.
        /// </summary>
        private static string _prevJsonFromFile;

        /// <summary>
        /// True from just before queueing until the worker's finally block, so overlapping polls
        /// return early.
        /// </summary>
        private static bool _started;

        private const int DefaultPollIntervalSeconds = 15;

        /// <summary>
        /// Null only before the first interval lookup; after it the server is not asked again.
        /// </summary>
        private static int? _pollIntervalSeconds;

        /// <summary>
        /// MinValue makes the first interval check pass at once.
        /// </summary>
        private static DateTime _lastPollFinished = DateTime.MinValue;

        public static async Task CheckShowNotifications()
        {
            LogAndTraceHelper.LogInfo("Entering 'NewsPoller.CheckShowNotifications()'.");

            if (_started) {
                LogAndTraceHelper.LogInfo("Already started. Leaving news polling.");
                return;
            }

            if (TaskBarBuddyHost.Current.IsExiting) {
                LogAndTraceHelper.LogInfo("Currently exiting TBB. Leaving news polling.");
                return;
            }

            await checkGetPollIntervalFromServerAsync();

            // Covers a lookup that ended in pause or cancellation and left the value null, so from
            // here on it is never null.
            _pollIntervalSeconds = _pollIntervalSeconds ?? DefaultPollIntervalSeconds;

            // Example: a poll finished at 10:00:00 with a 15-second interval, so calls before
            // 10:00:15 leave here.
            if (_lastPollFinished.AddSeconds(_pollIntervalSeconds ?? 0) > DateTime.Now) {
                LogAndTraceHelper.LogInfo($"Last news polling at „{_lastPollFinished:g}“ too young for poll interval of {_pollIntervalSeconds} seconds. Leaving.");
                return;
            }

            // Set before queueing, so a second call made while the work item is still pending
            // returns early.
            _started = true;

            LogAndTraceHelper.LogInfo("Enqueuing news polling.");

            // Pause and cancel go to CheckTerminate; other errors are logged and reported. The
            // finally block runs in every case, even when doPoll returns because no test file is
            // given, so the timestamp and flag are always reset.
            ThreadPool.QueueUserWorkItem(c => {
                                         try {
                                             doPoll();
                                             return;
                                         }
                                         catch (TbbWantPauseException) {
                                             TaskBarBuddyHost.Current.CheckTerminate();
                                             return;
                                         }
                                         catch (OperationCanceledException) {
                                             TaskBarBuddyHost.Current.CheckTerminate();
                                             return;
                                         }
                                         catch (Exception e) {
                                             LogAndTraceHelper.LogError(e, null);
                                             TaskBarBuddyHost.Current.NotifyAboutException(e);
                                         }
                                         finally {
                                             _lastPollFinished = DateTime.Now;
                                             _started = false;
                                         }
            });
        }

        private static async Task checkGetPollIntervalFromServerAsync()
        {
            if (_pollIntervalSeconds != null) {
                return;
            }

            try {
                NorvoFenBuddyCommunicationRestAccess access = new NorvoFenBuddyCommunicationRestAccess();

                var call = new NorvoFenBuddyFunctionCallInput {
                        Data = new[] {
                                new NorvoFenBuddyPair {
                                        Name = "Function",
                                        Value = "GetPollInterval"
                                }
                        },
                        EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
                };

                var res = await access.CallFunctionAsync(call);

                // A missing or unparsable value falls back to 15 seconds, and so does a
                // non-positive one: "0" or "-5" both become 15.
                var str = res.Data.GetValue("TestModePollIntervalSeconds");

                var pollInterval = ConvertHelper.ToInt32(str, DefaultPollIntervalSeconds);

                if (pollInterval <= 0) {
                    pollInterval = DefaultPollIntervalSeconds;
                }

                _pollIntervalSeconds = pollInterval;
            }
            catch (TbbWantPauseException) {
                TaskBarBuddyHost.Current.CheckTerminate();
            }
            catch (OperationCanceledException) {
                TaskBarBuddyHost.Current.CheckTerminate();
            }
            catch (Exception ex) {
                LogAndTraceHelper.LogError(ex, null);
                // Errors fix the default permanently, so a failing server is not asked on every
                // poll.
                _pollIntervalSeconds = DefaultPollIntervalSeconds;
                TaskBarBuddyHost.Current.NotifyAboutException(ex);
            }
        }

        private static FileInfo testConfigFilePath {
            get
            {
                // Evaluated on each access: it returns null when the argument is absent or empty,
                // and otherwise passes the value through the host's parameter expansion.
                var testFilePath = ProducerCommandLineInfo.Current.GetValue("newstestfile", null);

                if (string.IsNullOrEmpty(testFilePath)) {
                    return null;
                }

                testFilePath = TaskBarBuddyHost.Current.HighLevelExpandParameters(testFilePath);

                var testConfigFile = new FileInfo(testFilePath);

                return testConfigFile;
            }
        }

        private static void doPoll()
        {
            var testConfigFile = testConfigFilePath;

            if (testConfigFile == null) {
                return;
            }

            LogAndTraceHelper.LogInfo($"Starte das Prüfen auf Test-News aus Datei '{testConfigFile}'.");

            if (testConfigFile == null || !testConfigFile.Exists) {
                LogAndTraceHelper.LogInfo("Keine/ungültige Konfigurationsdatei angegeben. Beende das Prüfen auf Test-News aus Datei.");
                return;
            }

            var json = testConfigFile.ReadAllText();

            if (string.IsNullOrEmpty(json) || !NorvoFenJsonHelper.IsValidJson(json)) {
                LogAndTraceHelper.LogInfo("Konfigurationsdatei ist leer oder enthält kein gültiges JSON. Beende prüfen auf Test-News aus Datei.");
                return;
            }

            // The check comes before deserializing, so an unchanged file does not raise a second
            // notification.
            if (string.Equals(_prevJsonFromFile, json)) {
                return;
            }

            _prevJsonFromFile = json;

            var data = JsonConvert.DeserializeObject<NorvoFenBuddyPair[]>(json);

            // An empty JSON array is treated as "nothing to show".
            if (data != null && data.None()) {
                LogAndTraceHelper.LogInfo("Konfigurationsdatei enthält keine Werte. Beende prüfen auf Test-News aus Datei.");
                return;
            }

            if (TaskBarBuddyHost.Current.IsExiting) {
                return;
            }

            // A missing or unparsable "Anything" value counts as true; only a value that parses as
            // false suppresses the notification.
            var shouldShow = ConvertHelper.ToBoolean(data.GetValue("Anything"), true);

            if (!shouldShow) {
                return;
            }

            // If no form is found, the action below is never posted and nothing is shown.
            var frm = TaskBarBuddyHost.GetIntelligentActiveForm();

            // Runs later on the UI thread, so it checks again whether the host has started exiting
            // since doPoll ran.
            Action act = () => {
                if (TaskBarBuddyHost.Current.IsExiting) {
                    return;
                }

                var notificationInformation = new DesktopNotificationInformation {
                                                  ShowCloseButton = true,
                                                  ShowNorvoFenLogoImage = true,
                                                  UniqueID = Guid.NewGuid().ToString(),
                                                  Title = data.GetValue("Title"),
                                                  Text = data.GetValue("Text"),
                                                  Footer = data.GetValue("Footer"),
                                                  Url = data.GetValue("Url"),
                                                  Timer = ConvertHelper.ToInt32(data.GetValue("Timer")),
                                                  CloseAction = (desktopNotificationInformation, desktopNotificationCloseReason) => {
                                                                    // The notification being closed still counts as
                                                                    // open, so a count of at most one means it is the
                                                                    // last. The host is told to terminate, and then the
                                                                    // process exits.
                                                                    var man = new DesktopNotificationManager();

                                                                    if (man.GetOpenNotificationCount() <= 1) {

                                                                        TaskBarBuddyHost.Current.NotifyWantTerminate();

                                                                        Environment.Exit(-1247);
                                                                    }
                                                  }
                                              };

                var image = data.GetValue("ImageFilePath");

                if (!string.IsNullOrEmpty(image)) {
                    // A relative path that does not exist from the current directory is resolved
                    // against the test file's folder, e.g. "pic.png" next to C:\t\news.json
                    // becomes C:\t\pic.png.
                    if (!File.Exists(image) && !ZspPathHelper.IsAbsolutePath(image)) {
                        image = testConfigFilePath?.Directory.CombineFile(image)?.FullName;
                    }

                    // A path that still does not exist is skipped, and the notification is shown
                    // without a teaser image.
                    if (File.Exists(image)) {
                        notificationInformation.TeaserImage = ImageHelper.LoadImage(image, false);
                    }
                }

                // A false result means a notification is already showing, which the log line below
                // records.
                if (new DesktopNotificationManager().CheckShowNotification(notificationInformation)) {
                    return;
                }

                LogAndTraceHelper.LogInfo("News-Benachrichtigung wird nicht erneut angezeigt, weil sie zurzeit schon angezeigt wird.");
            };

            // BeginInvoke does not wait, so the worker's finally block records the poll as
            // finished before the notification appears.
            frm?.BeginInvoke(act);
        }
    }
}
