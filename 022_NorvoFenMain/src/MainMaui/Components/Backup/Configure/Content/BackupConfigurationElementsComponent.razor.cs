/*
 * Loads which parts go into a scheduled backup (media, online data, templates, current layout)
 * from the project's backup settings into the shared model, and writes them back in StoreModel.
 * The model is filled only once, on the first parameter set. That same first fill starts a
 * background task that measures the media folder, appends the size in megabytes to mediaSize and
 * re-renders through InvokeAsync. Dispose cancels the measurement if it is still running.
 */
#nullable enable
namespace NorvoFen.Main.MainMaui.Components.Backup.Configure.Content {
	using Blazored.Toast;
	using Blazored.Toast.Configuration;
	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Forms;
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using NorvoFen.Main.MainMaui.Components.Base;
	using NorvoFen.Main.MainMaui.Components.Settings.Edit.Modal.Dto;
	using NorvoFen.Main.MainMaui.MainWindow.Context;
	using NorvoFen.RuntimeBase.Files;
	using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

	public sealed partial class BackupConfigurationElementsComponent : RalvenorComponentBase, IDisposable {
		[Parameter]
		public BackupConfigurationComponentModel? Model { get; set; }

		[Parameter]
		public BackupConfigurationComponentResult? ModalResults { get; set; }

		[Inject]
		private MainFormContext Context { get; set; } = default!;

		/// <summary>
		/// The background size task gets this token, and Dispose cancels it, so the folder walk can
		/// stop once the component goes away.
		/// </summary>
		private readonly CancellationTokenSource _wantCancelCalculation = new CancellationTokenSource ();

		/// <summary>
		/// Set on the first fill so later parameter updates do not overwrite the user's edits with
		/// stored settings.
		/// </summary>
		private bool _modelFilled;

		/// <summary>
		/// _everRunBw makes sure the size calculation starts at most once; _finishedBw tells
		/// Dispose whether cancelling is still needed.
		/// </summary>
		private bool _everRunBw;
		private bool _finishedBw;

		/// <summary>
		/// Starts null and receives the megabyte text appended by calculateMediaSize.
		/// </summary>
		private string? mediaSize;

		private void updateUi () {
		}

		protected override async Task OnInitializedAsync () {
			this.updateUi ();
			await base.OnInitializedAsync ();
		}

		protected override async Task OnParametersSetAsync () {
			await base.OnParametersSetAsync ();
			// Runs after the base call on every parameter set, but checkFillModel only acts the
			// first time.
			this.checkFillModel ();
		}

		#region Misc

		private void checkFillModel () {
			if (this._modelFilled) {
				return;
			}

			this._modelFilled = true;

			var project = Main.AppHost.MainHost.Instance.Project;
			// Each fill and store wraps the current project in a fresh ProjectBackupSettings, so
			// reads and writes go straight to the project.
			var projSettings = new ProjectBackupSettings (project, Main.AppHost.MainHost.Instance);

			this.updateUi ();

			if (this.Model is not null) {
				this.Model.BackupIncludeMedia = projSettings.ScheduledBackupIncludeMedia;
				this.Model.BackupDownloadOnlineData = projSettings.ScheduledBackupDownloadOnlineData;
				this.Model.BackupIncludeTemplates = projSettings.ScheduledBackupIncludeTemplates;
				this.Model.BackupIncludeCurrentLayout = projSettings.BackupCurrentLayoutFolder;
			}

			if (!this._everRunBw) {
				this._everRunBw = true;
				// Runs on the thread pool without being awaited so the folder walk does not block
				// rendering; the result reaches the UI through InvokeAsync.
				_ = Task.Run (() => this.calculateMediaSize (this._wantCancelCalculation.Token));
			}
		}

		#endregion

		#region IBackupConfigurationComponent

		public void StoreModel () {
			var project = Main.AppHost.MainHost.Instance.Project;
			var projSettings = new ProjectBackupSettings (project, Main.AppHost.MainHost.Instance);

			if (this.Model is not null) {
				projSettings.ScheduledBackupIncludeMedia = this.Model.BackupIncludeMedia;
				projSettings.ScheduledBackupDownloadOnlineData = this.Model.BackupDownloadOnlineData;
				projSettings.ScheduledBackupIncludeTemplates = this.Model.BackupIncludeTemplates;
				projSettings.BackupCurrentLayoutFolder = this.Model.BackupIncludeCurrentLayout;
				// Whenever a model is present, the output folder flag is written as false,
				// whatever the model holds.
				projSettings.ScheduledBackupIncludeOutputFolder = false;
			}
		}

		public void CheckIsValid (ValidationMessageStore messageStore) {
			// Here in my case are no checks :)
		}

		public void SaveChanges () {
			// Here in my case are no checks on validation :)
		}

		private async Task calculateMediaSize (CancellationToken cancellationToken) {
			var bytes = FolderSizeCalculator.CalculateSizeOfFolder (Main.AppHost.MainHost.Instance.Project.SettingsGeneral.MediaFolder?.FullName, cancellationToken);

			// Truncates to whole megabytes: 5,500,000 bytes / 1,048,576 ≈ 5.24, giving 5.
			var megaBytes = (int)(bytes / 1024.0 / 1024.0);
			// Anything under 1 MB, including zero bytes, is shown as 1 MB rather than 0.
			if (megaBytes <= 0) {
				megaBytes = 1;
			}

			// Because mediaSize starts null, the first append yields just " (5 MB)" for the
			// example above.
			this.mediaSize += $" ({megaBytes} MB)";

			this._finishedBw = true;

			// StateHasChanged must run on the renderer's dispatcher, so this thread-pool task
			// marshals it through InvokeAsync.
			await this.InvokeAsync (this.StateHasChanged);
		}

		#endregion

		#region IDisposable

		public void Dispose () {
			// Cancels only while the calculation is still running; once _finishedBw is set there
			// is nothing left to stop.
			if (!this._finishedBw) {
				this._wantCancelCalculation.Cancel ();
			}
		}

		#endregion
	}
}
