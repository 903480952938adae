/*
 * Loads one web project read-only, walks its time planning items and returns those that are due
 * but not yet notified to the user. After loading, the project is checked for cancellation, paused
 * monitoring and a pending upgrade. Each item then goes through the due check and the per-project
 * notification record check. Nothing is marked as notified here; the caller gets small models
 * holding only each item's ID and type. The project is closed in a finally block, and the folder
 * field is set only while a Process call runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.UserNotify;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.Processing.TimePlanning
{

    public sealed class TbbTimePlanningController
    {

        /// <summary>
        /// The cancelable is kept for the instance's lifetime and is checked before the item loop
        /// and again for each item.
        /// </summary>
        public TbbTimePlanningController(Cancelable cancelable)
        {
            this._cancelable = cancelable;
        }



        public TimePlanningUserNotifiedModel[] Process(DirectoryInfo projectBaseFolderPath)
        {
            LogAndTraceHelper.LogInfo($"[TBB Time Planning] Starting time planning controller for project at „{projectBaseFolderPath}“.");

            List<TimePlanningUserNotifiedModel> result = new List<TimePlanningUserNotifiedModel>();

            // Held in a field only while Process runs and reset to null in the outer finally, so
            // the instance keeps no folder between calls.
            _projectBaseFolderPath = projectBaseFolderPath;
            try
            {
                WebProject project = TaskBarBuddyHost.Current.NewWebProject(ReadOnlyMode.ReadOnlyWithRequiredUpgrades);
                try
                {
                    project.Load(new ZetaShortPaths.ZspFileOrDirectoryInfo(projectBaseFolderPath));

                    this._cancelable.CheckThrowCancel();
                    // Checked right after loading so a paused monitoring state stops the run
                    // before any item is read; both checks repeat for each item.
                    project.CheckThrowTbbProjectMonitoringPaused();

                    // A project that needs an upgrade yields an empty result, not an error.
                    if (HyperLinkChecking.TbbHyperLinkCheckingController.MustBeUpgraded(project))
                    {
                        LogAndTraceHelper.LogInfo($"[TBB Time Planning] Not doing time planning checking for project at „{projectBaseFolderPath}“, because the project needs to be upgraded by the main NorvoFen application, first.");
                    }
                    else
                    {
                        foreach (TimePlanningGeneralItemModel tpItem in TimePlanningOverviewController.GetAll(project, this._cancelable))
                        {
                            this._cancelable.CheckThrowCancel();
                            project.CheckThrowTbbProjectMonitoringPaused();

                            if (TimePlanningUserNotifyManager.IsDue(tpItem))
                            {
                                LogAndTraceHelper.LogInfo("[TBB Time Planning] Time planning item „" + tpItem.Dump() + "“ is due.");

                                // A new notify manager is built for each due item from the stored
                                // folder path; only items it reports as not notified reach the
                                // result.
                                if (new TimePlanningUserNotifyManager(_projectBaseFolderPath).WasNotified(tpItem))
                                {
                                    LogAndTraceHelper.LogInfo("[TBB Time Planning] Time planning item „" + tpItem.Dump() + "“ was already notified. Not notifying again.");
                                }
                                else
                                {
                                    LogAndTraceHelper.LogInfo("[TBB Time Planning] Time planning item „" + tpItem.Dump() + "“ was NOT notified. Fetching for later notification.");
                                    result.Add(new TimePlanningUserNotifiedModel { ForeignId = tpItem.ID, ForeignType = tpItem.Type });
                                }
                            }
                            else
                            {
                                LogAndTraceHelper.LogInfo("[TBB Time Planning] Time planning item „" + tpItem.Dump() + "“ is NOT due.");
                            }
                        }
                    }
                }
                finally
                {
                    // Runs on normal exit and on exceptions from loading, checks or enumeration,
                    // so a created project is closed in every case.
                    WebProjectCloseAndOpenController.FullyCloseWebProject(project, null);
                }
            }
            finally
            {
                _projectBaseFolderPath = null;
            }
            LogAndTraceHelper.LogInfo($"[TBB Time Planning] Finished time planning controller for project at „{projectBaseFolderPath}“.");

            return result.ToArray();
        }

        private Cancelable _cancelable;
        private DirectoryInfo _projectBaseFolderPath;
    }
}
