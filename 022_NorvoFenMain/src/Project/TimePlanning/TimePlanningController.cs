/*
 * Checks in the background whether a project's time-planning items call for monitoring by the task
 * bar companion, and if so turns it on and registers the project. The whole check runs only when
 * TbbMainHelper.AllowAdjustAutoStartTaskBarBuddy is true. The work is queued on the thread pool in
 * forced asynchronous mode, so the caller returns at once. The given cancelable is handed on to
 * TimePlanningOverviewController.GetAll. An empty item list ends the work with nothing logged.
 */
using System.Linq;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.UserNotify;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.Main.Project.TaskBarBuddy;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Project.TimePlanning;

public static class TimePlanningController
{
	#region Public methods

	public static void EnsureCorrectlySetUp(WebProject project, Cancelable cancelable = null)
	{
		if (!TbbMainHelper.AllowAdjustAutoStartTaskBarBuddy)
			return;
		
		ThreadPoolManager.Instance.QueueWorkItem("Ensuring TBB is correctly configured for TimePlanning.", ZetaAsync.AsynchronousMode.ForceAsync, _ =>
		{
			var items = TimePlanningOverviewController.GetAll(project, cancelable);
			if (items.Any())
			{
				bool enableTbb = false;
				// Created lazily, and only once the first due item turns up, because only due
				// items need the notification record.
				TimePlanningUserNotifyManager m = null;
				// The loop enables on the first item that is not yet due, or that is due but has
				// not been notified. Items that are due and already notified are skipped. For
				// example, a due-and-notified item followed by a not-due item enables on the
				// second one.
				foreach (var item in items)
				{
					if (TimePlanningUserNotifyManager.IsDue(item))
					{
						if (m == null)
							m = new TimePlanningUserNotifyManager(project.BaseFolderPath);

						if (m.WasNotified(item))
							continue;

						enableTbb = true;
						break;
					}

					enableTbb = true;
					break;
				}

				if (enableTbb)
				{
					LogAndTraceHelper.LogInfo($"Sicherstellen, dass Projekt „{project.BaseFolderPath}“ von TBB überwacht wird, " +
											  "weil aktive Zeitplanungs-Einträge vorhanden sind (Seiten/Artikel mit Gültigkeit, bzw. explizite Erinnerungen).");

					// Turns on the global setting before the project is registered. Starting the
					// process also depends on a separate setting, AutoStartTaskBarBuddy.
					TbbGlobalHelper.UseTbb = true;
					TbbWebProjectHelper.EnsureProjectMonitored(project.BaseFolderPath?.FullName);

					if (TbbMainHelper.AutoStartTaskBarBuddy)
						TbbProcessHelper.EnsureStarted();
				}
				else
				{
					LogAndTraceHelper.LogInfo($"Projekt „{project.BaseFolderPath}“ braucht nicht explizit von TBB für die Zeitplanung überwacht werden, " +
											  "weil keine aktiven Zeitplanungs-Einträge vorhanden sind (Seiten/Artikel mit Gültigkeit, bzw. explizite Erinnerungen).");
				}
			}
		});
	}

	#endregion
}
