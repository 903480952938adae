/*
 * Runs a background check for program updates plus a cumulated file download, at most about once a
 * day. StartProcessingAsync hands the work to a fire-and-forget runner. StartProcessingInternal
 * skips the run if the shared context already flags an update run, if no check is due, or if there
 * is no internet connection. Otherwise it queries the update service, downloads cumulated changes,
 * applies template changes or flags a rebuild, and passes the collected result to onFinished. The
 * time of the last check is persisted through PersistanceHelper under LastUpdateCheckDate.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.ManualUpdating.Logic;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Program.AutomaticBackgroundUpdating
{
	internal sealed class AutomaticBackgroundUpdatingProcessor
	{
		private const int AutomaticUpdateCheckIntervalDays = 1;

		private MainFormContext _context;

		public AutomaticBackgroundUpdatingProcessor(MainFormContext context)
		{
			_context = context;
		}

		/// <summary>
		/// Returns at once and runs the work later with ct, so callers learn the outcome only
		/// through onFinished; failures reach only the log.
		/// </summary>
		public void StartProcessingAsync(CancellationToken ct, Func<string, CancellationToken, Task> onProgress, Func<AutomaticBackgroundUpdatingProcessorResult, Task> onFinished)
		{
			BlazorFireAndForgetTaskRunner.Run("AutomaticBackgroundUpdatingProcessor.StartProcessingInternal", ((CancellationToken cancellationToken) => StartProcessingInternal(cancellationToken, onProgress, onFinished)), ct, null);
		}

		private async Task StartProcessingInternal(CancellationToken ct, Func<string, CancellationToken, Task> onProgress, Func<AutomaticBackgroundUpdatingProcessorResult, Task> onFinished)
		{
			LogAndTraceHelper.LogInfo("Starte Hintergrund-Update-Prüfung.");
			if (_context.Updating.IsRunning)
			{
				LogAndTraceHelper.LogWarn("Die Update-Prüfung läuft bereits. Beende Hintergrund-Update-Prüfung.");
				return;
			}
			if (!needCheckForUpdates)
			{
				LogAndTraceHelper.LogInfo("Keine Update-Prüfung notwendig. Beende Hintergrund-Update-Prüfung.");
				return;
			}
			if (!InternetConnectionChecker.IsConnectedToInternet())
			{
				LogAndTraceHelper.LogWarn("Keine Internetverbindung vorhanden. Beende Hintergrund-Update-Prüfung.");
				return;
			}
			// Stored before any work starts, so a run that later fails or is cancelled still
			// counts, and the next check falls due one day after this moment.
			lastUpdateCheckDate = System.DateTime.Now;
			// Set only after every early return, so a skipped run never touches another run's
			// flag, and the finally block is the only place that clears it.
			_context.Updating.IsRunning = true;
			try
			{
				ct.ThrowIfCancellationRequested();
				AutomaticBackgroundUpdatingProcessorResult result = new AutomaticBackgroundUpdatingProcessorResult();
				InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
				InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
				ProgramUpdatesRestAccess restAccess = new ProgramUpdatesRestAccess();
				// The second delegate stores a result marked CheckFailed instead of the real check
				// result; the third delegate does nothing.
				await WebServiceManager.GuardWebServiceCallAsync(new WebServiceManager.SimpleActionAsync(async delegate
				{
					result.CheckResult = await restAccess.IsUpdatePresentAsync(kpi_MainForm(), ManualProgramUpdateCheckingProcessor.getUpdateCheckInfoAll(automatic: true), null);
				}), delegate 
				{
					result.CheckResult = new UpdatePresentCheckResult
					{
						CheckFailed = true
					};
				}, delegate
				{
				});
				ct.ThrowIfCancellationRequested();
				WebProject project = MainHost.Instance.Project;
				result.FinishedInfo = await CoreCumulatedDownloadController.PerformAsync(project, null, null, ct);
				if (result.FinishedInfo.NeedApplyLayout)
				{
					// After the download the project is read again from MainHost rather than
					// reused from before, and template changes are applied only if it is loaded.
					project = MainHost.Instance.Project;
					if (project?.IsLoaded == true)
					{
						MainShellForm mainForm = MainHost.Instance.ApplicationContext?.MainForm ?? throw new System.Exception("Hauptfenster ist NULL.");
						ShellWebViewPreviewActionsController shellWebViewPreviewActionsController = new ShellWebViewPreviewActionsController(mainForm);
						shellWebViewPreviewActionsController.HighLevelApplyTemplateModificationsToWebProject(project, false, "Dateien wurde vom NorvoFen-Backend-Server aktualisiert.");
					}
				}
				if (result.FinishedInfo.MustRebuild)
				{
					WidgetDownloadController.NotifyNeedRebuildWebsite("Notifying to need rebuild website after cumulated update downloading.");
				}
				// Reached only when every step succeeds; on cancellation or any exception,
				// onFinished is not called, but IsRunning is still reset.
				await onFinished(result);
			}
			catch (System.OperationCanceledException)
			{
			}
			catch (System.Exception ex)
			{
				LogAndTraceHelper.LogError(ex, null);
			}
			finally
			{
				_context.Updating.IsRunning = false;
				LogAndTraceHelper.LogInfo("Beende Hintergrund-Update-Prüfung.");
			}
		}

		private MainShellForm kpi_MainForm() => _context.MainForm;

		private static bool UseAutomaticUpdateCheck => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("UseAutomaticUpdateCheck"), true);

		private static bool needCheckForUpdates
		{
			get
			{
				// enforceAutomaticUpdateCheck overrides both the UseAutomaticUpdateCheck setting
				// and the one-day interval.
				bool enforce = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("enforceAutomaticUpdateCheck"));
				if (enforce)
				{
					return true;
				}
				if (!UseAutomaticUpdateCheck)
				{
					return false;
				}
				// Example: a last check at 08:00 makes the next one due from 08:00 the following
				// day; with no stored date, MinValue makes a check due at once.
				return lastUpdateCheckDate.AddDays(1.0) <= System.DateTime.Now;
			}
		}

		private static DateTime lastUpdateCheckDate
		{
			get
			{
				return ConvertHelper.ToDateTime(PersistanceHelper.RestoreValue("LastUpdateCheckDate"), DateTime.MinValue);
			}
			set
			{
				PersistanceHelper.SaveValue("LastUpdateCheckDate", value);
			}
		}
	}
}
