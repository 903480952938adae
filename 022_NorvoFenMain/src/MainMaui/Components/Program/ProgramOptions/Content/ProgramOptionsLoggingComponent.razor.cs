/*
 * Edits whether logging is active and offers commands on the log files. The toggle starts from
 * LogFileManager's current state, which is kept as a baseline. NeedAskRestart and SaveChangesAsync
 * detect a change by comparing against it. On save, a change is written to the loaded project's
 * general settings and applied to LogFileManager. The send, open-folder and delete commands are
 * queued on the idle queue instead of running inline.
 */
#region Using directives

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Logging;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Content;

public sealed partial class ProgramOptionsLoggingComponent : RalvenorComponentBase {
	#region Private methods

	protected override async Task OnInitializedAsync() {
		isLoggingActive		= LogFileManager.IsLoggingActivated;
		// Baseline for change detection.
		initialIsLoggingActive = isLoggingActive;

		await base.OnInitializedAsync();
	}

	private bool isLoggingActive;
	private bool initialIsLoggingActive;

	public bool NeedAskRestart {
		get { return isLoggingActive != initialIsLoggingActive; }
	}

	public async Task SaveChangesAsync() {
		// Toggling back to the original value counts as no change.
		if (isLoggingActive != initialIsLoggingActive) {
			var project = MainHost.Instance.Project;

			// The choice is persisted only when a project is loaded; otherwise only the runtime
			// logging state changes.
			if (project != null && project.IsLoaded) {
				project.SettingsGeneral.WantWriteLogFile = isLoggingActive;
				project.SettingsGeneral.Store();
			}
			if (isLoggingActive) {
				LogFileManager.SetLoggingActive();
			} else {
				LogFileManager.SetLoggingInactive();
			}
		}
		await Task.CompletedTask;
	}

	private void OnSendFiles() {
		MainHost.Instance.IdleQueueProcessor.Add(
			"Send log files to Ralvenor Software",
			() => {
				LogFileManager.SendLogFilesToRalvenorSoftware();
			});
	}

	private void OnOpenFolder() {
		MainHost.Instance.IdleQueueProcessor.Add(
			"Open log files folders",
			() => {
				LogFileManager.OpenLogFilesFolders();
			});
	}

	/// <summary>
	/// The method group is queued directly, with no wrapping lambda.
	/// </summary>
	private void OnDeleteFiles() {
		MainHost.Instance.IdleQueueProcessor.Add(
			"Delete log files",
			LogFileManager.DeleteLogFiles);
	}

	#endregion

	#region Inject from application domain

	[Inject]
	private MainFormContext Context { get; set; }

	#endregion
}
