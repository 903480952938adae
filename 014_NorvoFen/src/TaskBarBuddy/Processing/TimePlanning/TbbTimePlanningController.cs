/*
 * Scans one project folder for time planning items that should trigger a reminder, and returns
 * them without notifying anyone itself. Process stores the folder in a field for the duration of
 * the call and loads the project read-only. It checks cancellation and the project's monitoring
 * pause after loading and before each item. It keeps only items that are due and not yet recorded
 * as notified by TimePlanningUserNotifyManager. Closing the project and clearing the field happen
 * in finally blocks, so both also run when a cancel or pause exception leaves the method.
 */
using System.Collections.Generic;
using System.IO;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.UserNotify;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.Processing.TimePlanning;

public sealed class TbbTimePlanningController
{
    /// <summary>
    /// Also passed to TimePlanningOverviewController.GetAll and checked before each item; a cancel
    /// request surfaces as an exception from CheckThrowCancel.
    /// </summary>
    private readonly Cancelable _cancelable;
    /// <summary>
    /// Holds the folder only while Process runs, where it is used to build the notify manager for
    /// each due item; it is reset to null afterwards.
    /// </summary>
    private DirectoryInfo _projectBaseFolderPath;

    public TbbTimePlanningController(Cancelable cancelable)
    {
        this._cancelable = cancelable;
    }

    /// <summary>
    /// Returns an empty array, not null, when the project must be upgraded or no item qualifies;
    /// cancel and pause exceptions from the checks propagate to the caller.
    /// </summary>
    public TimePlanningUserNotifiedModel[] Process(DirectoryInfo projectBaseFolderPath)
    {
        LogCentral.SafeLogInfo($"Starting time planning controller for project at „{projectBaseFolderPath}“.");
        List<TimePlanningUserNotifiedModel> resultList = new();

        this._projectBaseFolderPath = projectBaseFolderPath;
        try
        {
            // load project
            var webProject = TaskBarBuddyHost.Current.NewWebProject(ReadOnlyMode.ReadOnly);
            try
            {
                webProject.Load(new ZspFileOrDirectoryInfo(projectBaseFolderPath));

                // cancel handling
                this._cancelable.CheckThrowCancel();
                // Checked once right after loading, so a paused or cancelled scan stops before the
                // item list is read.
                webProject.CheckThrowTbbProjectMonitoringPaused();

                // project may be based in a much older version of the application, currently being not updated
                if (TbbHyperLinkCheckingController.MustBeUpgraded(webProject))
                {
                    // An outdated project is skipped here, so the returned array stays empty.
                    LogCentral.SafeLogInfo($"Not doing time planning checking for project at „{projectBaseFolderPath}“, because the project needs to be upgraded by the main NorvoFen application, first.");
                }
                else
                {
                    // get all items
                    var allTimePlanningItems = TimePlanningOverviewController.GetAll(webProject, this._cancelable);

                    // iterate, considering operation-stop/cancel
                    foreach (var timePlanningItem in allTimePlanningItems)
                    {
                        // cancel handling
                        this._cancelable.CheckThrowCancel();
                        webProject.CheckThrowTbbProjectMonitoringPaused();

                        // Due-ness is decided first by a static check; the per-folder notified
                        // record is only consulted for due items.
                        if (TimePlanningUserNotifyManager.IsDue(timePlanningItem) == false)
                        {
                            // debug log
                            LogCentral.SafeLogInfo($"Time planning item „{timePlanningItem.Dump()}“ is NOT due.");
                            continue;
                        }

                        // debug log
                        LogCentral.SafeLogInfo($"Time planning item „{timePlanningItem.Dump()}“ is due.");

                        var notifyManager = new TimePlanningUserNotifyManager(this._projectBaseFolderPath);
                        // Items recorded as notified are dropped; a due item that is not yet
                        // recorded is returned on every scan in which it is due.
                        if (notifyManager.WasNotified(timePlanningItem))
                        {
                            // debug log
                            LogCentral.SafeLogInfo($"Time planning item „{timePlanningItem.Dump()}“ was already notified. Not notifying again.");
                            continue;
                        }

                        // debug log
                        LogCentral.SafeLogInfo($"Time planning item „{timePlanningItem.Dump()}“ was NOT notified. Fetching for later notification.");

                        // notify
                        TimePlanningUserNotifiedModel notifyItem = new()
                        {
                            ForeignId = timePlanningItem.ID,
                            ForeignType = timePlanningItem.Type,
                        };

                        // enqueue report results
                        resultList.Add(notifyItem);
                    }
                }
            }
            finally
            {
                // Runs whether the loop finished, the project was skipped or an exception was
                // thrown; the second argument is passed as null.
                WebProjectCloseAndOpenController.FullyCloseWebProject(webProject, null);
            }
        }
        finally
        {
            // Cleared even on exceptions, so the field never keeps a folder after Process returns.
            this._projectBaseFolderPath = null;
        }

        LogCentral.SafeLogInfo($"Finished time planning controller for project at „{projectBaseFolderPath}“.");
        return resultList.ToArray();
    }
}
