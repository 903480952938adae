/*
 * Decides whether a web project's layout should be checked for updates and, when it should,
 * downloads the shared layout and then the layout itself through LayoutDownloadController. A check
 * runs when forced. Otherwise it runs when the layout was downloaded earlier or is incomplete, and
 * also either the 24-hour interval since the last recorded check has passed or the layout is
 * incomplete. The synchronous overloads run the downloads directly, while the async ones wrap them
 * in a cancellable long-progress operation. The project-only overloads resolve the layout and
 * delegate to the overloads that take one.
 */
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Updating.Layout
{
    internal static class LayoutDownloadUIController
    {
        /// <summary>
        /// A skipped layout only produces a log line and finishedDownloadAction is not invoked; a
        /// null project or layout throws ArgumentNullException.
        /// </summary>
        public static void CheckDownloadLayout(WebProject webProject, RuntimeBusinessLogic.Layouts.Core.Layout layout, Action finishedDownloadAction = null, bool force = false)
        {
            // Logged before the null checks, hence the null-conditional access.
            LogAndTraceHelper.LogInfo($"Prüfe auf Layout-Updates für Projekt '{webProject?.BaseFolderPath}' [2].");

            if (webProject == null)
            {
                throw new ArgumentNullException(nameof(webProject));
            }

            if (layout == null)
            {
                throw new ArgumentNullException(nameof(layout));
            }

            // Outer gate: unless forced, a layout that was never downloaded and is complete is
            // never checked here.
            if (force || layout.Configuration.WasDownloaded || IncompleteLayoutHelper.IsLayoutIncomplete(layout))
            {
                // Because force short-circuits, checkNeedDownloadLayout is not called on a forced
                // run and its stored timestamp stays unchanged; on other runs the age check runs
                // first and may record a new timestamp even when incompleteness alone would have
                // triggered the download.
                if (force || checkNeedDownloadLayout(webProject, layout) || IncompleteLayoutHelper.IsLayoutIncomplete(layout))
                {
                    LogAndTraceHelper.LogInfo($"Ja, prüfe auf Layout-Updates für Layout '{layout.BaseFolderPath}' [4].");
                    LogAndTraceHelper.LogInfo($"Prüfe auf Layout-Updates für Layout '{layout.BaseFolderPath}' ohne WinFormsProgressUI.");

                    // The shared layout is fetched before the layout itself; null is passed for
                    // the cancellation object and the cancel-check callback, so this path offers
                    // no cancellation.
                    LayoutDownloadController.CheckDownloadSharedLayout(null, webProject, null, null, force);
                    LayoutDownloadController.CheckDownloadLayout(null, webProject, layout, null, null, force);

                    // Reached only after both download calls return; an exception from either
                    // skips the callback and propagates to the caller.
                    finishedDownloadAction?.Invoke();
                    return;
                }
            }

            LogAndTraceHelper.LogInfo($"Nein, prüfe NICHT auf Layout-Updates für Layout '{layout.BaseFolderPath}' [5].");
        }

        /// <summary>
        /// Uses the same decision as the synchronous overload. When runLongProgressAsync is null,
        /// ShellLongProgressRunner.RunAsync is used. The ShellLongProgressResult it returns is not
        /// inspected.
        /// </summary>
        public static async Task CheckDownloadLayoutAsync(WebProject webProject, RuntimeBusinessLogic.Layouts.Core.Layout layout, Action finishedDownloadAction = null, bool force = false, Func<Func<CancellationToken, Task>, string, Task<ShellLongProgressResult>> runLongProgressAsync = null)
        {
            LogAndTraceHelper.LogInfo($"Prüfe auf Layout-Updates für Projekt '{webProject?.BaseFolderPath}' [2].");

            if (webProject == null)
            {
                throw new ArgumentNullException(nameof(webProject));
            }

            if (layout == null)
            {
                throw new ArgumentNullException(nameof(layout));
            }

            if (force || layout.Configuration.WasDownloaded || IncompleteLayoutHelper.IsLayoutIncomplete(layout))
            {
                if (force || checkNeedDownloadLayout(webProject, layout) || IncompleteLayoutHelper.IsLayoutIncomplete(layout))
                {
                    LogAndTraceHelper.LogInfo($"Ja, prüfe auf Layout-Updates für Layout '{layout.BaseFolderPath}' [4].");

                    runLongProgressAsync ??= (worker, text) => ShellLongProgressRunner.RunAsync(worker, text);

                    await runLongProgressAsync(ct =>
                    {
                        // Converts the runner's CancellationToken into the object
                        // LayoutDownloadController takes; the lambdas below call CheckThrowCancel
                        // on it, so the controller can raise cancellation whenever it invokes
                        // them.
                        var ct2 = ct.ToCancelable();

                        LayoutDownloadController.CheckDownloadSharedLayout(ct2, webProject, () => ct2.CheckThrowCancel(), null, force);
                        LayoutDownloadController.CheckDownloadLayout(ct2, webProject, layout, () => ct2.CheckThrowCancel(), null, force);

                        // Runs inside the worker after both downloads; the worker body itself is
                        // synchronous and hands back an already completed task.
                        finishedDownloadAction?.Invoke();
                        return Task.CompletedTask;
                    }, "Prüfen auf Layout-Updates…");
                    return;
                }
            }

            LogAndTraceHelper.LogInfo($"Nein, prüfe NICHT auf Layout-Updates für Layout '{layout.BaseFolderPath}' [5].");
        }

        /// <summary>
        /// Minimum age of the last recorded check before checkNeedDownloadLayout reports a download
        /// as due.
        /// </summary>
        private static readonly TimeSpan CheckSpan = new TimeSpan(24, 0, 0);

        /// <summary>
        /// Returns true when the check time stored in the project's dynamic settings for this
        /// layout is at least CheckSpan old. For example, a last check at 08:00 Monday gives 08:00
        /// Tuesday as the threshold, so a call at 08:00 Tuesday returns true and one at 07:59
        /// Tuesday returns false.
        /// </summary>
        private static bool checkNeedDownloadLayout(WebProject webProject, RuntimeBusinessLogic.Layouts.Core.Layout layout)
        {
            // One settings key per layout, so different layouts of the same project keep separate
            // check times.
            var propName = "LayoutDownloadCheck-" + layout.FolderNameIntelligent;

            var oldUploadCheck = webProject.SettingsDynamic[propName].ToDateTime();
            // Local time is both compared and stored, so later comparisons use the same clock
            // basis.
            var now = DateTime.Now;

            if (oldUploadCheck.Add(CheckSpan) <= now)
            {
                // The new time is recorded before any download happens, so a second call within 24
                // hours returns false even if the download that follows fails; Flush and Persist
                // are both called on the settings after the assignment.
                webProject.SettingsDynamic[propName] = now;
                webProject.SettingsDynamic.Flush();
                webProject.SettingsDynamic.Persist();

                LogAndTraceHelper.LogInfo($"Ja, Layout '{layout.BaseFolderPath}' sollte aus Altersgründen heruntergeladen werden.");
                return true;
            }

            LogAndTraceHelper.LogInfo($"Nein, Layout '{layout.BaseFolderPath}' muss nicht aus Altersgründen heruntergeladen werden.");
            return false;
        }

        /// <summary>
        /// Resolves the project's layout and delegates to the overload above. A null project or an
        /// undefined or unresolvable layout only logs a warning, without throwing and without
        /// invoking finishedDownloadAction.
        /// </summary>
        public static void CheckDownloadLayout(WebProject webProject, Action finishedDownloadAction = null, bool force = false)
        {
            LogAndTraceHelper.LogInfo($"Prüfe auf Layout-Updates für Projekt '{webProject?.BaseFolderPath}' [1].");

            if (webProject != null)
            {
                // Comparing with true treats a null SettingsLayout the same as a layout that is
                // not defined.
                if (webProject.SettingsLayout?.IsLayoutDefined == true)
                {
                    var layout = webProject.GetLayout();

                    if (layout != null)
                    {
                        CheckDownloadLayout(webProject, layout, finishedDownloadAction, force);
                    }
                    else
                    {
                        LogAndTraceHelper.LogWarn($"Kein Layout für Projekt '{webProject.BaseFolderPath}' definiert [1].");
                    }
                }
                else
                {
                    LogAndTraceHelper.LogWarn($"Kein Layout für Projekt '{webProject.BaseFolderPath}' definiert [2].");
                }
            }
            else
            {
                LogAndTraceHelper.LogWarn($"Kein Layout für Projekt '{webProject?.BaseFolderPath}' definiert [2].");
            }
        }

        /// <summary>
        /// Async counterpart of the project-only overload; runLongProgressAsync is passed through
        /// unchanged, so the default runner is chosen in the layout overload.
        /// </summary>
        public static async Task CheckDownloadLayoutAsync(WebProject webProject, Action finishedDownloadAction = null, bool force = false, Func<Func<CancellationToken, Task>, string, Task<ShellLongProgressResult>> runLongProgressAsync = null)
        {
            LogAndTraceHelper.LogInfo($"Prüfe auf Layout-Updates für Projekt '{webProject?.BaseFolderPath}' [1].");

            if (webProject != null)
            {
                if (webProject.SettingsLayout?.IsLayoutDefined == true)
                {
                    var layout = webProject.GetLayout();

                    if (layout != null)
                    {
                        await CheckDownloadLayoutAsync(webProject, layout, finishedDownloadAction, force, runLongProgressAsync);
                    }
                    else
                    {
                        LogAndTraceHelper.LogWarn($"Kein Layout für Projekt '{webProject.BaseFolderPath}' definiert [1].");
                    }
                }
                else
                {
                    LogAndTraceHelper.LogWarn($"Kein Layout für Projekt '{webProject.BaseFolderPath}' definiert [2].");
                }
            }
            else
            {
                LogAndTraceHelper.LogWarn($"Kein Layout für Projekt '{webProject?.BaseFolderPath}' definiert [2].");
            }
        }
    }
}
