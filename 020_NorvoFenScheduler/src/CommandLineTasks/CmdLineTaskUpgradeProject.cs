/*
 * Upgrades a web project folder at most once per process run. The project is reopened and its
 * database version optionally forced; then, with the project closed, an upgrade check decides
 * whether the legacy external converter, the linked converter, or both must run. Between steps the
 * project is closed and reopened from disk so each step reads the current state, and afterwards
 * shared layouts, the current layout and widgets are downloaded. Failed converter results become
 * exceptions carrying diagnostic data, and a static set of handled folders is shared by all calls
 * in the process.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeApp;
using NorvoFen.RuntimeApp.Upgrading;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Base;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Scheduler.AppHost;
using NorvoFen.Scheduler.DynamicModules;
using NorvoFen.Scheduler.Logging;
using NorvoFen.Scheduler.Updating;
using ZetaShortPaths;

namespace NorvoFen.Scheduler.CommandLineTasks;
//-----------------------------------------------------------------------

/// <summary>
/// Actual implementation of the command line task "upgrade-project".
/// </summary>
internal sealed class CmdLineTaskUpgradeProject : Base.CmdLineTaskBase
{
	//-------------------------------------------------------------------

	public override string CmdName => "upgrade-project";

	/// <summary>
	/// Full folder paths of projects already handled in this run, compared ignoring case.
	/// DoUpdateProject adds a path at its end whether or not an upgrade was needed, so a later call
	/// for the same folder only logs and skips. Being static, the set persists across all task
	/// invocations in the process.
	/// </summary>
	static readonly HashSet<string> _upgradedProjects = new(StringComparer.OrdinalIgnoreCase);

	//-------------------------------------------------------------------
	/// <summary>
	/// Performs the standard of this command line task per project.
	/// </summary>
	/// <param name="cmdLineInfo">Cmd-line infos</param>
	/// <param name="project">Project</param>
	public override Task PerformAsync(ProducerCommandLineInfo cmdLineInfo, WebProject project, CancellationToken cancellationToken = default)
	{
		// Cancellation is checked only here; the remaining work runs synchronously and the method
		// returns an already completed task.
		cancellationToken.ThrowIfCancellationRequested();

		LogAndTraceHelper.LogInfo($"Prüfe auf Aktualisierung von Projekt „{project?.SettingsGeneral.Title}“, '{cmdLineInfo.WebFileOrFolderPath}'.");

		WebProjectContext ctx = project?.Context;
		// DirectoryInfo.FullName gives the full path form that is matched against, and later added
		// to, _upgradedProjects.
		DirectoryInfo di = new(project?.BaseFolderPath.FullName);

		if(_upgradedProjects.Contains(di.FullName))
		{
			LogAndTraceHelper.LogInfo($"Projekt „{project?.SettingsGeneral.Title}“, '{di}' wurde in diesem Lauf schon aktualisiert, überspringe.");
		}
		else
		{
			// Replaces the local project with a freshly loaded, writable instance before the
			// upgrade starts.
			ReopenProject(di, ref project, ctx);
			// The optional dbversion value from the command line is converted to an integer and
			// passed on to WebProjectUpgradeController.ForceDbVersion.
			int forceDbVersion = ConvertHelper.ToInt32(cmdLineInfo.GetValue("dbversion", null));
			DoUpdateProject(project, di, ctx, false, forceDbVersion);
		}
		return Task.CompletedTask;
	}

	//-------------------------------------------------------------------

	public static void ReopenProject(DirectoryInfo folderPath, ref WebProject project, WebProjectContext ctx)
	{
		// Any open instance is fully closed first. A new writable project then gets a CheckOpen
		// handler that reports success, so the open check does not block loading, before it is
		// loaded from the folder; the ref parameter hands the new instance back.
		if(project != null)
		{
			WebProjectCloseAndOpenController.FullyCloseWebProject(project, null);
		}
		project = new(ctx, ReadOnlyMode.NO);
		project.Events.CheckOpen.Add((_, e) => e.Success = true, true);
		project.Load(new ZspFileOrDirectoryInfo(folderPath));
	}

	//-------------------------------------------------------------------

	public static void DoUpdateProject(WebProject project, DirectoryInfo folderPath, WebProjectContext ctx, bool force, int forceDbVersion)
	{
		LogAndTraceHelper.LogInfo($"Prüfe auf Aktualisierung von Projekt „{project?.SettingsGeneral.Title}“, '{folderPath}'.");

		// Applied while the project is still open. Afterwards path and title are copied, because
		// the project is closed and set to null so the check and the converters work on the folder
		// without an open instance.
		WebProjectUpgradeController.ForceDbVersion(project, forceDbVersion);

		string baseFolderPath = project.BaseFolderPath.FullName;
		string projTitel = project.SettingsGeneral.Title;
		WebProjectCloseAndOpenController.FullyCloseWebProject(project, null);
		project = null;

		LogAndTraceHelper.LogInfo("Starte gleich 'CheckUpdate'-Aufruf für Projekt '" + baseFolderPath + "'.");

		// The result decides the path below: NeedUpgrade gates all work, NeedLegacyConverter
		// selects phase 1, and the version fields are handed to the converters.
		WebProjectUpgradeCheckResult mur = checkUpdate(baseFolderPath, force);
		logCheckUpdateResult(mur);

		if(mur.NeedUpgrade)
		{
			LogAndTraceHelper.LogInfo("Projekt „" + projTitel + "“ muss aktualisiert werden.");

			// --> Extern - Legacy-Konverter: Zuerst via externem Prozess über Legacy-Konverter versuchen.

			// Phase 1
			if(mur.NeedLegacyConverter)
			{
				LogAndTraceHelper.LogInfo("Aktualisiere Projekt „" + projTitel + "“ mit Legacy-Konverter.");

				// Runs the legacy converter in an external process with no UI and validation
				// errors ignored. Progress messages are only logged and the Cancelable always
				// returns CancelMode.None, so the run is never cancelled from here;
				// handleResultExternalProcess throws if the result reports failure.
				handleResultExternalProcess(WebProjectUpgradeController.PerformUpgradeThroughExternalUpgradeProcessInDynamicModule(new()
				{
					WebProjectBaseFolderPath = baseFolderPath,

					QuickLoadWebProjectFunc = path => SchedulerHost.Current.SimpleLoadWebProject(path, ReadOnlyMode.NO),

					Force = force,
					ForceRealWebProjectBaseFolder = true,
					IsMajorUpgrade = mur.IsMajorVersionUpgrade,

					NeedLegacyConverter = mur.NeedLegacyConverter,

					ShowUI = false,
					KeepTemporaryProjectOnError = hasCmdLineFlag("--keep-temp-files"),

					IgnoreValidationErrors = true,

					MajorUpgradeFromVersion = mur.MajorUpgradeFromVersion,

					LayoutDownloader = new LayoutDownloadController(),
					WidgetDownloader = new WidgetDownloadController(),

					BackupEnvironment = SchedulerHost.Current,
					UpgradeModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("upgrade", null, true),

					Progress = new Cancelable(userState => { if(userState != null) { LogAndTraceHelper.LogInfo(userState.ToString()); } return CancelMode.None; }),

					LoggingInfos = LogFileManager.LoggingInfos,
				}));

				LogAndTraceHelper.LogInfo("Projekt „" + projTitel + "“ erfolgreich mit Legacy-Konverter aktualisiert.");

				//...erneut - nun chemisch sauber - lesen
				ReopenProject(folderPath, ref project, ctx);
				// After one reload from disk, the project is closed again so the following check
				// reads the converted folder without an open instance.
				WebProjectCloseAndOpenController.FullyCloseWebProject(project, null);
				project = null;
				// The refreshed result replaces the original one, so phase 2 runs only if an
				// upgrade is still needed after the legacy converter.
				mur = checkUpdate(baseFolderPath, force);
				logCheckUpdateResult(mur);

				if(mur.NeedLegacyConverter)
				{
					// Stops the upgrade when the legacy converter's output is still reported as
					// needing it, instead of handing it to the linked converter.
					throw new InvalidOperationException("Projekt „" + projTitel + "“ benötigt nach dem externen Legacy-Konverter weiterhin den Legacy-Konverter.");
				}
			}

			// Phase 2
			if(mur.NeedUpgrade)
			{
				// Example: when phase 1 was skipped, mur is still the first result with
				// NeedUpgrade true, so this branch runs; the else branch can only be reached after
				// phase 1 refreshed mur.
				LogAndTraceHelper.LogInfo("Aktualisiere Projekt „" + projTitel + "“ mit DLL-Konverter.");

				// The second argument supplies the global folder and PHP check environments plus a
				// read-only loader. The converter runs in-process, and handleResultLinked throws
				// when the result reports failure.
				handleResultLinked(WebProjectNewUpgradeController.PerformUpgradeWithLinkedNewConverterRuntime(new()
				{
					WebProjectBaseFolderPath = baseFolderPath,

					QuickLoadWebProjectFunc = path => SchedulerHost.Current.SimpleLoadWebProject(path, ReadOnlyMode.NO),

					Force = force,
					ForceRealWebProjectBaseFolder = true,

					Progress = new Cancelable(userState => { if(userState != null) { LogAndTraceHelper.LogInfo(userState.ToString()); } return CancelMode.None; }),

					IsMajorUpgrade = mur.IsMajorVersionUpgrade,

					NeedLegacyConverter = mur.NeedLegacyConverter,

					ShowUI = false,

					MajorUpgradeFromVersion = mur.MajorUpgradeFromVersion,

					LayoutDownloader = new LayoutDownloadController(),
					WidgetDownloader = new WidgetDownloadController(),

					KeepTemporaryProjectOnError = hasCmdLineFlag("--keep-temp-files"),

					IgnoreValidationErrors = true,

					UpgradeModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("upgrade", null, true),

					ParentWindowHandle = IntPtr.Zero,

					BackupEnvironment = SchedulerHost.Current,

					// Bugfix 2012-10-30:
					// Beim CmdLineTask 'upgrade-webprojects' soll NICHT das >aktuelle< (also ggf. noch nicht aktualisierte?) Layout genommen werden, sondern das neue!!
					SkinName = null,

					LoggingInfos = LogFileManager.LoggingInfos,
				},
				new()
				{
					GlobalFolderEnvironment = SchedulerHost.Current,
					PhpCheckEnvironment = SchedulerHost.Current,
					QuickLoadWebProjectReadOnlyFunc = path => SchedulerHost.Current.SimpleLoadWebProject(path, ReadOnlyMode.YESasAdmin),
				}));

				LogAndTraceHelper.LogInfo("Projekt „" + projTitel + "“ erfolgreich mit DLL-Konverter aktualisiert.");
			}
			else
			{
				LogAndTraceHelper.LogInfo("Projekt „" + projTitel + "“ ist nach dem externen Konverter aktuell.");
			}
			// Each download step below works on a freshly loaded project, and the project is
			// reopened after steps that change files so the next step sees them.
			ReopenProject(folderPath, ref project, ctx);

			// Zum Schluss auch mal noch eben die Content-Templates laden.
			LayoutDownloadController.CheckDownloadSharedLayout(project);
			ReopenProject(folderPath, ref project, ctx);

			// Mal noch dediziert andere Layouts laden, für die ggf. noch Content-Templates fehlen,
			// auch falls z.B. per 'CheckDownloadSharedLayout' bereits welche gesynct worden sind.
			Layout currLayout = project.GetLayout(attemptToCreateIfNotExists: true);
			// GetLayout may create the layout if it does not exist yet; the layout download runs
			// only when a layout is returned.
			if(currLayout != null && project != null)
			{
				LayoutDownloadController.CheckDownloadLayout(project, currLayout);
			}

			// Ggf. erforderliche Widgets runterladen
			// 2024-01-30 Bugfix: Project kann nach den vorhergehenden Aktionen ggf. TOTAL verxxxt sein wie aktuell man sie auch versucht zu laden.
			if(project != null)
			{
				WidgetDownloadController.CheckDownloadWidgets(project);
				ReopenProject(folderPath, ref project, ctx);
			}
		}
		else
		{
			LogAndTraceHelper.LogInfo("Project „" + projTitel + "“ muss nicht aktualisiert werden.");
		}
		// Not reached when a check or converter throws, so a failed folder is tried again by a
		// later call in the same run.
		_upgradedProjects.Add(folderPath.FullName);
	}

	//-------------------------------------------------------------------

	static WebProjectUpgradeCheckResult checkUpdate(string baseFolderPath, bool force) => WebProjectUpgradeController.CheckUpdate(new()
	{
		WebProjectBaseFolderPath = baseFolderPath,
		Force = force,
		LayoutDownloader = new LayoutDownloadController(),
		WidgetDownloader = new WidgetDownloadController(),
		DynamicModuleDownloader = new DynamicModuleDownloadController(),
		GetOnlineCommandUrl = RuntimeApp.AppHost.RuntimeAppBaseHost.GetOnlineCommandUrl,
	});

	//-------------------------------------------------------------------

	static void logCheckUpdateResult(WebProjectUpgradeCheckResult mur)
	{
		// Serialises the whole check result as indented JSON so every flag that drove the
		// decisions appears in the log.
		LogAndTraceHelper.LogInfo("Ergebnis des 'CheckUpdate'-Aufrufs:");
		LogAndTraceHelper.LogInfo(JsonConvert.SerializeObject(mur, Formatting.Indented));
	}

	//-------------------------------------------------------------------

	static bool hasCmdLineFlag(string name)
	{
		// Reads the raw process arguments rather than cmdLineInfo. Each argument, including the
		// executable path in position zero, is compared with EqualsNoCase, so the flag must match
		// a whole argument such as --keep-temp-files; an empty name yields false.
		return string.IsNullOrEmpty(name) == false && Environment.GetCommandLineArgs().Any(a => a.EqualsNoCase(name));
	}

	//-------------------------------------------------------------------

	static void handleResultLinked(WebProjectUpgradePerformResult ur)
	{
		LogAndTraceHelper.LogInfo("Ergebnis der Konvertierung via linked DLL:");
		LogAndTraceHelper.LogInfo("---");
		LogAndTraceHelper.LogInfo(ur.MakeFullText());
		LogAndTraceHelper.LogInfo("---");

		// On failure the exception's Data carries the process path, command line, working
		// directory and the serialised result for diagnosis.
		if(ur.DidSucceed() == false)
		{
			Exception e = new("Fehler beim Konvertieren via linked DLL.")
			{
				Data =
				{
					{ "Kind", "Linked DLL" },
					{ "Current process file path", Environment.GetCommandLineArgs()[0] },
					{ "Current process arguments", Environment.CommandLine },
					{ "Current process working directory", Environment.CurrentDirectory },
					{ "Upgrade Result", JsonConvert.SerializeObject(ur, Formatting.Indented) },
				},
			};
			throw e;
		}
	}

	//-------------------------------------------------------------------

	static void handleResultExternalProcess(WebProjectUpgradePerformResult ur)
	{
		LogAndTraceHelper.LogInfo("Ergebnis der Konvertierung via externem Prozess:");
		LogAndTraceHelper.LogInfo("---");
		LogAndTraceHelper.LogInfo(ur.MakeFullText());
		LogAndTraceHelper.LogInfo("---");

		// The null-conditional accesses put null values into Data when the result has no
		// ExternalProcessInfos, so building the exception does not itself fail.
		if(ur.DidSucceed() == false)
		{
			Exception e = new("Fehler beim Konvertieren via externem Prozess.")
			{
				Data =
				{
					{ "Kind", "External Process" },
					{ "External Process remarks", ur.ExternalProcessInfos?.ExternalProcessRemarks },
					{ "External Process file path", ur.ExternalProcessInfos?.ExternalProcessPath },
					{ "External Process arguments", ur.ExternalProcessInfos?.ExternalProcessArguments },
					{ "External Process working directory", ur.ExternalProcessInfos?.ExternalProcessWorkingDirectory },
					{ "External Process exit code", ur.ExternalProcessInfos?.ExternalProcessExitCode },
					{ "Upgrade Result", JsonConvert.SerializeObject(ur, Formatting.Indented) },
				},
			};
			throw e;
		}
	}
}
//-----------------------------------------------------------------------
