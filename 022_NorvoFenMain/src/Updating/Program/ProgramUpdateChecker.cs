/*
 * Asks a web service whether a newer program version exists and acts on the answer. The automatic
 * path (CheckPerformAsyncUpdateCheck) reads persisted settings to decide whether a check is due,
 * stamps the check date, and queues the request on the thread pool. The interactive path
 * (CoreCheckForUpdates) runs the same request inside a progress window and reads the result once
 * that window is disposed. Both paths hand the result to processUpdateCheckResult, which posts the
 * real handling to the host's idle queue. That handling can switch to a freeware license and exit,
 * offer the update and exit after running setup, or record a declined version;
 * notifyAfterProgramUpdateCheck signals completion on most paths that do not end the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using ZetaAsync;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.DebugTools;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

using NorvoFen.RuntimeBase.Configuration;

using NorvoFen.RuntimeBase.ThreadPooling;

using NorvoFen.Main.AppHost;

using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

using NorvoFen.Main.Properties;

using NorvoFen.Main.Updating.GuiAware;
using NorvoFen.Main.WebAccess;

using NorvoFen.RuntimeBase.App;

using NorvoFen.RuntimeGui.Progress;

using NorvoFen.RuntimeTaskBarBuddy;

using ServiceReferenceCheckUpdate;

using NorvoFen.LicensingV17;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Tools.Licensing;
using LicenseManager = NorvoFen.LicensingV17.LicenseManager;

namespace NorvoFen.Main.Updating.Program
{
    /// <summary>
    /// Holds no instance state; the singleton only gives callers of CheckPerformAsyncUpdateCheck an
    /// object, while all shared state lives in persisted settings read through PersistanceHelper.
    /// </summary>
    internal sealed class ProgramUpdateChecker
    {
        internal const int AutomaticUpdateCheckIntervalDays = 1;

        /// <summary>
        /// Created lazily by Current on first access and kept for the life of the process.
        /// </summary>
        [AllowNull]
        [MaybeNull]
        private static ProgramUpdateChecker instance;

        /// <summary>
        /// Taken only around creating the singleton; the null test in Current happens before the
        /// lock is entered.
        /// </summary>
        private static readonly System.Threading.Lock TypeLock = new System.Threading.Lock();

        public static ProgramUpdateChecker Current
        {
            get
            {
                if (ProgramUpdateChecker.instance == null)
                {
                    using System.Threading.Lock.Scope scope = ProgramUpdateChecker.TypeLock.EnterScope();
                    ProgramUpdateChecker.instance = new ProgramUpdateChecker();
                }
                return ProgramUpdateChecker.instance;
            }
        }

        /// <summary>
        /// Defaults to true, so automatic checks are on unless the setting has been stored as
        /// false.
        /// </summary>
        private static bool UseAutomaticUpdateCheck
        {
            get
            {
                return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("UseAutomaticUpdateCheck"), true);
            }
        }

        /// <summary>
        /// The enforce setting wins outright. Otherwise a check is due once a full day has passed
        /// since the stored stamp: a stamp at 09:00 yesterday makes a call at 08:59 today return
        /// false and one at 09:00 return true.
        /// </summary>
        private static bool needCheckForUpdates
        {
            get
            {
                bool flag = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("enforceAutomaticUpdateCheck"));
                if (flag)
                {
                    return true;
                }
                if (ProgramUpdateChecker.UseAutomaticUpdateCheck)
                {
                    return ProgramUpdateChecker.lastUpdateCheckDate.AddDays(1.0) <= DateTime.Now;
                }
                return false;
            }
        }

        private static DateTime lastUpdateCheckDate
        {
            get
            {
                // DateTime.MinValue is passed as the fallback, so when no stamp has been stored
                // yet, the first automatic check is due at once.
                return ConvertHelper.ToDateTime(PersistanceHelper.RestoreValue("LastUpdateCheckDate"), DateTime.MinValue);
            }
            set
            {
                PersistanceHelper.SaveValue("LastUpdateCheckDate", value);
            }
        }

        public void CheckPerformAsyncUpdateCheck(Form owner, Action notifyAfterProgramUpdateCheck)
        {
            if (ProgramUpdateChecker.needCheckForUpdates)
            {
                // The date is stamped before the request is even queued, so a check that fails
                // still counts, and the next automatic attempt waits another day.
                ProgramUpdateChecker.lastUpdateCheckDate = DateTime.Now;
                this.coreCheckForUpdatesAsync(true, owner, notifyAfterProgramUpdateCheck);
                return;
            }
            // When no check is due, the caller is told right away so it can continue its own
            // startup sequence.
            notifyAfterProgramUpdateCheck.Invoke();
        }

        /// <summary>
        /// Interactive variant: connection problems surface before any window appears, and the
        /// result is handled with forceDialog true.
        /// </summary>
        public static void CoreCheckForUpdates(bool quietIfNoUpdatePresent, Action actionOnSuccessAndNoUpdate, Form owner, Action notifyAfterProgramUpdateCheck)
        {
            var exponent = ProgramUpdateChecker.GetUpdateCheckVersion();
            LogAndTraceHelper.LogInfo($"About to check for updates for client with version „{exponent}“.");
            CheckUpdateClient checkUpdateWS = WebServiceManager.Current.CheckUpdateWS;
            UpdatePresentCheckResult updPresentCheckResult = null;
            // Both connection checks run on the calling thread before the worker is set up, so a
            // missing connection stops the method before any request is made.
            InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected($"Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
            InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable($"Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
            // Cancelling leaves everything untouched; in that case updPresentCheckResult stays
            // null and is later handled as "no update".
            var backgroundWorkerLongProgressGuiParameters = new BackgroundWorkerLongProgressGuiParameters
            {
                ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                OwnerForm = owner ?? MainHost.GetIntelligentActiveForm(),
                CancellationMode = BackgroundWorkerLongProgressCancellationMode.CancelIsPossibleLeftEverythingUntouched,
                Worker = (sender, args) =>
                {
                    // The worker applies the host culture first so that the request data built
                    // inside it, which includes the culture LCIDs, reflects the application's
                    // settings.
                    MainHost.Instance.ApplyCulture();
                    WebServiceManager.GuardWebServiceCall(() =>
                        {
                            ProxyProtect.DoProxyProtect<CheckUpdate>(checkUpdateWS, owner ?? MainHost.GetIntelligentActiveForm(),
                                () =>
                                {
                                    // Writes the captured local that is read after the progress
                                    // window is disposed.
                                    updPresentCheckResult = checkUpdateWS.IsUpdatePresent(getUpdateCheckInfoAll(quietIfNoUpdatePresent));
                                });
                        },
                        (e) =>
                        {
                            // Any failure of the guarded call is turned into a result with
                            // IsPresent false. In a non-quiet check with no follow-up action, the
                            // user then sees the "latest version" message.
                            updPresentCheckResult = new UpdatePresentCheckResult
                            {
                                IsPresent = false
                            };
                        },
                        () =>
                        {
                            // nothing
                        });
                    return Task.CompletedTask;
                },
                Text = $"Prüfe auf Updates…"
            };
            // The block is empty; the result is only read after the window has been created and
            // disposed, so the code relies on the worker having finished by then.
            using (var bwLongProgressGui = new BackgroundWorkerLongProgressGui(backgroundWorkerLongProgressGuiParameters))
            {
                // nothing extra to do
            }
            // forceDialog true makes the update dialog appear even for a version the user declined
            // before.
            ProgramUpdateChecker.processUpdateCheckResult(updPresentCheckResult, quietIfNoUpdatePresent, true,
                actionOnSuccessAndNoUpdate, owner, notifyAfterProgramUpdateCheck);
        }

        /// <summary>
        /// Fire-and-forget variant used by the automatic check. Each failure path still calls
        /// notifyAfterProgramUpdateCheck so the caller is never left waiting.
        /// </summary>
        private void coreCheckForUpdatesAsync(bool quietIfNoUpdatePresent, Form owner, Action notifyAfterProgramUpdateCheck)
        {
            // When offline, nothing is queued; only the completion callback runs.
            if (InternetConnectionChecker.IsConnectedToInternet(false))
            {
                try
                {
                    // Request data is gathered before queuing, so license key, culture and version
                    // values are read on the calling thread, not on the pool thread.
                    var updatePresentCheckInformation = getUpdateCheckInfoAll(quietIfNoUpdatePresent);
                    LogAndTraceHelper.LogInfo("About to check for updates for client with version „" + updatePresentCheckInformation.EnvironmentInfo.VersionNo + "“.");
                    var ws = WebServiceManager.Current.CheckUpdateWS;
                    ThreadPoolManager.Instance.QueueWorkItem("Im Hintergrund auf Update prüfen.", AsynchronousMode.PagedReportAsync,
                        delegate (ThreadQueueWorkItemCallbackParameters wi)
                        {
                            try
                            {
                                UpdatePresentCheckResult updatePresentCheckResult = ws.IsUpdatePresent(updatePresentCheckInformation);
                                // forceDialog false lets the stored "declined version" suppress
                                // repeat prompts.
                                processUpdateCheckResult(updatePresentCheckResult, quietIfNoUpdatePresent, false, null, owner, notifyAfterProgramUpdateCheck);
                            }
                            catch (Exception ex)
                            {
                                LogAndTraceHelper.LogError(ex, "Silently eating Exception when async checking for NorvoFen updates.");
                                // The completion callback is routed through the idle queue, the
                                // same queue processUpdateCheckResult uses, instead of being
                                // invoked on the pool thread.
                                MainHost.Instance.IdleQueueProcessor.Add(nameof(ProgramUpdateChecker) + "." + nameof(coreCheckForUpdatesAsync),
                                    () => notifyAfterProgramUpdateCheck());
                            }
                        }
                    );
                }
                catch (Exception ex)
                {
                    // Catches failures that happen before or during queuing, such as building the
                    // request data; these call back directly on the current thread.
                    LogAndTraceHelper.LogError(ex, "Silently eating exception when async checking for NorvoFen updates.");
                    notifyAfterProgramUpdateCheck();
                }
            }
            else
            {
                notifyAfterProgramUpdateCheck();
            }
        }

        /// <summary>
        /// Builds the request: the assembly version to compare against, an environment snapshot,
        /// and key/value pairs.
        /// </summary>
        private static UpdatePresentCheckInformation getUpdateCheckInfoAll(bool quietIfNoUpdatePresent)
        {
            var updateCheckVersion = ProgramUpdateChecker.GetUpdateCheckVersion();
            var updateCheckInfo = ProgramUpdateChecker.GetUpdateCheckInfo();
            var result =
                new UpdatePresentCheckInformation
                {
                    CurrentVersionStringToCheckAgainst = updateCheckVersion?.ToString(),
                    EnvironmentInfo = updateCheckInfo,
                    CustomValues = new[]
                    {
                        new InfoValue
                        {
                            // Sent as "True" or "False" from bool.ToString, telling the server
                            // whether the check is a quiet one.
                            Key = "quiet-check",
                            Value = quietIfNoUpdatePresent.ToString()
                        },
                        new InfoValue
                        {
                            Key = "website-url",
                            Value = LicensingValuesHelper.GetWebsiteUrl(MainHost.Instance.Project)
                        },
                    }
                };
            // The array is copied into a list so the licensing key/value pairs can be appended,
            // then turned back into an array for the request.
            var valueList = result.CustomValues.ToList();
            valueList.AddRange(LicensingValuesHelper.GetAdditionalValues(false, null).Select(key => new InfoValue { Key = key.Key, Value = key.Value }));
            result.CustomValues = valueList.ToArray();
            return result;
        }

        /// <summary>
        /// Version of the assembly containing this class; the environment info separately sends
        /// ProducerAssemblyInformation's build version.
        /// </summary>
        private static Version GetUpdateCheckVersion()
        {
            return typeof(ProgramUpdateChecker).Assembly.GetName().Version;
        }

        /// <summary>
        /// Snapshot of license key, runtime, OS, bitness, UI language and cultures, all read when
        /// the method is called.
        /// </summary>
        private static SafeApplicationEnvironmentInformation GetUpdateCheckInfo()
        {
            var appEnvInfo =
                new SafeApplicationEnvironmentInformation
                {
                    LicenseKey = LicenseManager.Instance.CurrentKey,
                    NetVersion = Environment.Version.ToString(),
                    UsedUILanguage3 = MainHost.Instance.UsedUILanguage2,
                    VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
                    VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
                    CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
                    CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
                    OS = Environment.OSVersion.VersionString,
                    Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
                    Is64BitProcess = Environment.Is64BitProcess,
                };
            return appEnvInfo;
        }

        /// <summary>
        /// Dialogs and exits never run on the caller's thread; the handling is posted to the host's
        /// idle queue, whichever thread delivered the result.
        /// </summary>
        private static void processUpdateCheckResult(UpdatePresentCheckResult updatePresentCheckResult, bool quietIfNoUpdatePresent, bool forceDialog,
            Action actionOnSuccessAndNoUpdate, Form owner, Action notifyAfterProgramUpdateCheck)
        {
            MainHost.Instance.IdleQueueProcessor.Add(nameof(ProgramUpdateChecker) + "." + nameof(processUpdateCheckResult),
                () =>
                {
                    ProgramUpdateChecker.coreDrocessUpdateCheckResult(updatePresentCheckResult, quietIfNoUpdatePresent, forceDialog,
                        actionOnSuccessAndNoUpdate, owner, notifyAfterProgramUpdateCheck);
                }
            );
        }

        /// <summary>
        /// Handles the result in two phases: first server-sent directives, then the update-present
        /// decision.
        /// </summary>
        private static void coreDrocessUpdateCheckResult(UpdatePresentCheckResult updatePresentCheckResult, bool quietIfNoUpdatePresent, bool forceDialog,
            Action actionOnSuccessAndNoUpdate, Form owner, Action notifyAfterProgramUpdateCheck)
        {
            // A debug setting that forces the update dialog even without a server-reported update.
            bool debugForceUpdatePresentDialog = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("debugEnforceUpdatePresentDialog"));
            if (updatePresentCheckResult != null && updatePresentCheckResult.CustomValues != null)
            {
                foreach (InfoValue val in updatePresentCheckResult.CustomValues)
                {
                    if (!String.IsNullOrEmpty(val.Key))
                    {
                        // Only the exact key "deactivate-license" with a value that converts to
                        // true triggers deactivation; other keys are ignored.
                        if (string.Equals(val.Key, "deactivate-license"))
                        {
                            bool mustDeactivateLicense = ConvertHelper.ToBoolean(val.Value);
                            if (mustDeactivateLicense)
                            {
                                deactivateLicense();
                                MainHost.Instance.MessageBoxShow(
                                    new MyMessageBoxInformation
                                    {
                                        Owner = (owner ?? MainHost.GetIntelligentActiveForm()),
                                        Text = Resources.SR_LicenseDeactivatedHtml,
                                        AllowHtmlText = MyMessageBoxInformation.AllowHtml.Yes,
                                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                                        Buttons = MessageBoxButtons.OK,
                                        Icon = MessageBoxIcon.Warning,
                                        DefaultButton = MessageBoxDefaultButton.Button1
                                    }
                                    .SetButtonText(DialogResult.Yes, Resources.SR_Quit));
                                // Marks the exit as forced and stops the task bar buddy process
                                // before exiting; notifyAfterProgramUpdateCheck is never called on
                                // this path.
                                MainHost.Instance.ForcedApplicationExit = true;
                                TbbProcessHelper.EnsureStopped();
                                Environment.Exit(-1242);
                                return;
                            }
                        }
                    }
                }
            }

            bool triggerCheckDialog = forceDialog;
            if (debugForceUpdatePresentDialog ||
                (updatePresentCheckResult != null && updatePresentCheckResult.IsPresent))
            {
                var updateCheckVersion = ProgramUpdateChecker.GetUpdateCheckVersion();
                LogAndTraceHelper.LogInfo($"There IS an update available for client with version „{updateCheckVersion}“.");
                // Stored version string of the last update the user declined; empty or missing
                // means nothing has been declined yet.
                string prevPresentedNotifyVersionString = PersistanceHelper.RestoreValue("updateNotifyIfGreaterThan") as string;
                Version prevPresentedNotifyVersion = string.IsNullOrEmpty(prevPresentedNotifyVersionString) ? null : new Version(prevPresentedNotifyVersionString);
                // An empty NewVersionNumber becomes Version() (0.0), which never exceeds a stored
                // declined version.
                Version presentedVersion = string.IsNullOrEmpty(updatePresentCheckResult.NewVersionNumber) ? new Version() : new Version(updatePresentCheckResult.NewVersionNumber);
                // The dialog shows when forced or for a newer version. Example: declined "2.1.0"
                // and offered "2.2" gives 2.2 > 2.1.0, so it is shown; offered "2.1.0" again is
                // not greater, so it is suppressed.
                if (debugForceUpdatePresentDialog || forceDialog || prevPresentedNotifyVersion == null || presentedVersion > prevPresentedNotifyVersion)
                {
                    // Only Yes starts the download; every other dialog result takes the decline
                    // branch.
                    if (UpdateAvailableMessageBoxForm.ShowAsMessageBox(owner ?? MainHost.GetIntelligentActiveForm(), updatePresentCheckResult) == DialogResult.Yes)
                    {
                        CheckUpdateClient checkUpdateWS = WebServiceManager.Current.CheckUpdateWS;
                        // Request data is rebuilt here, so it reflects the state at download time,
                        // not at check time.
                        var updatePresentCheckInformation = getUpdateCheckInfoAll(quietIfNoUpdatePresent);
                        new SetupDownloadController(checkUpdateWS).DownloadAndRunSetup(owner ?? MainHost.GetIntelligentActiveForm(), updatePresentCheckInformation, updatePresentCheckResult.DirectDownloadUrl);
                        MainHost.Instance.ForcedApplicationExit = true;
                        TbbProcessHelper.EnsureStopped();
                        // The process ends after setup has been started, so no callback runs on
                        // this path.
                        Environment.Exit(-1243);
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo("User did NOT want to download the available " +
                            $"update for client with version „{updateCheckVersion}“.");
                        // Records the offered version so later automatic checks stay silent until
                        // something newer appears.
                        PersistanceHelper.SaveValue("updateNotifyIfGreaterThan", updatePresentCheckResult.NewVersionNumber);
                        // Unlike the no-update branch, both the completion callback and the
                        // follow-up action run here.
                        notifyAfterProgramUpdateCheck();
                        if (actionOnSuccessAndNoUpdate != null)
                        {
                            actionOnSuccessAndNoUpdate();
                        }
                    }
                }
                else
                {
                    // A repeat offer of a declined version is only logged; the user sees nothing.
                    LogAndTraceHelper.LogInfo("Already checked for update, user did NOT want to download the available " +
                        $"update for client with version „{updateCheckVersion}“. Not notifying for this version again.");
                    notifyAfterProgramUpdateCheck();
                }
            }
            else
            {
                var updateCheckVersion = ProgramUpdateChecker.GetUpdateCheckVersion();
                LogAndTraceHelper.LogInfo($"There are NO updates for client with version „{updateCheckVersion}“.");
                // The "you have the latest version" box appears only for non-quiet checks with no
                // follow-up action; automatic checks pass quiet true.
                if (!quietIfNoUpdatePresent && actionOnSuccessAndNoUpdate == null)
                {
                    MainHost.Instance.MessageBoxShow(owner ?? MainHost.GetIntelligentActiveForm(), Resources.Str_ProgramUpdateChecker_HavingLatestVersion,
                        RuntimeBaseConfiguration.ApplicationTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                if (actionOnSuccessAndNoUpdate != null)
                {
                    actionOnSuccessAndNoUpdate();
                }
                // When a follow-up action exists, it replaces the completion callback, so exactly
                // one of the two runs.
                if (actionOnSuccessAndNoUpdate == null)
                {
                    notifyAfterProgramUpdateCheck();
                }
            }
        }

        /// <summary>
        /// Deactivation means replacing the current license with a newly created and stored
        /// freeware license.
        /// </summary>
        private static void deactivateLicense()
        {
            LicenseManager.Instance.CreateSetAndStoreFreewareLicense();
        }
    }
}
