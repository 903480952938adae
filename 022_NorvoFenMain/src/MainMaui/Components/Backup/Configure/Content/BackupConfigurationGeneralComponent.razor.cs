/*
 * Handles the on/off switch for scheduled backups and a one-click "recommended settings" action.
 * On the first parameter set, WantScheduledBackup is copied into the model. isRecommendedSettings
 * is then computed by applying the defaults to a clone and comparing it with the model.
 * UseRecommendedSettings writes the same defaults into the live model, recomputes the flag and
 * shows a success toast. StoreModel persists only WantBackups back to the project settings.
 */
#nullable enable
namespace NorvoFen.Main.MainMaui.Components.Backup.Configure.Content {
	using Blazored.Toast;
	using Blazored.Toast.Configuration;
	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Forms;
	using System.Threading.Tasks;
	using NorvoFen.Main.AppHost;
	using NorvoFen.Main.MainMaui.Components.Base;
	using NorvoFen.Main.MainMaui.MainWindow.Context;
	using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
	using NorvoFen.RuntimeBusinessLogic.FolderStorages;
	using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
	using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

	public sealed partial class BackupConfigurationGeneralComponent : RalvenorComponentBase {
		[Inject]
		private MainFormContext Context { get; set; } = default!;

		[Parameter]
		public BackupConfigurationComponentModel? Model { get; set; }

		[Parameter]
		public BackupConfigurationComponentResult? ModalResults { get; set; }

		/// <summary>
		/// Guards checkFillModel so stored settings are loaded only once and later parameter
		/// updates keep user edits.
		/// </summary>
		private bool _modelFilled;

		/// <summary>
		/// True when the model equals what doSetModelToDefaults would produce; false when there is
		/// no model.
		/// </summary>
		private bool isRecommendedSettings;

		private void updateUi () {
			if (this.Model == null) {
				this.isRecommendedSettings = false;
				return;
			}

			// Defaults go onto a clone so the check leaves the user's model unchanged.
			var defaultSettings = this.Model.Clone ();
			this.doSetModelToDefaults (defaultSettings);

			this.isRecommendedSettings = this.Model.DoesEqualTo (defaultSettings);
		}

		protected override async Task OnInitializedAsync () {
			// Runs before the first parameter fill, so checkFillModel computes the flag again once
			// stored values are loaded.
			this.updateUi ();
			await base.OnInitializedAsync ();
		}

		protected override async Task OnParametersSetAsync () {
			await base.OnParametersSetAsync ();
			this.checkFillModel ();
		}

		#region Misc

		private void checkFillModel () {
			if (this._modelFilled) {
				return;
			}

			this._modelFilled = true;

			var project = MainHost.Instance.Project;
			var projSettings = new ProjectBackupSettings (project, MainHost.Instance);

			if (this.Model is not null) {
				this.Model.WantBackups = projSettings.WantScheduledBackup;
			}

			// Computed again after loading, because the loaded value can change whether the model
			// matches the defaults.
			this.updateUi ();
		}

		#endregion

		#region IBackupConfigurationComponent

		public void StoreModel () {
			var project = MainHost.Instance.Project;
			var projSettings = new ProjectBackupSettings (project, MainHost.Instance);

			if (this.Model is not null) {
				projSettings.WantScheduledBackup = this.Model.WantBackups;
			}
		}

		public void CheckIsValid (ValidationMessageStore messageStore) {
			// Here in my case are no checks :)
		}

		public void SaveChanges () {
			// Here in my case are no checks on validation :)
		}

		private void UseRecommendedSettings () {
			// Overwrites the live model in place, so the following updateUi finds it equal to the
			// defaults and sets the flag to true.
			this.doSetModelToDefaults (this.Model);
			this.updateUi ();
			Toast.ShowSuccess ("Empfohlene Einstellungen wurden erfolgreich gesetzt");
		}

		private void doSetModelToDefaults (BackupConfigurationComponentModel? model) {
			if (model is null) {
				return;
			}

			var project = MainHost.Instance.Project;

			var publishingServer = project.SettingsPublishing.PublishingServer;

			// Storing on the user's web server is recommended unless publishing targets the local
			// file system; a missing publishing server keeps the recommendation.
			var recommendStorageOnLocalServer = true;

			if (publishingServer?.WebPublishingProtocol == WebPublishingProtocolType.LocalFileSystem) {
				recommendStorageOnLocalServer = false;
			}

			model.WantBackups = true;
			model.StoreInNormalLocation = true;
			// Takes the backup folder from the global folder storage manager; the path stays null
			// when no backup folder is set.
			model.NormalLocationFolderPath = ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName;
			// Recommended settings use no cloud location, so every entry is deselected.
			model.CloudLocations.ForEach (cl => cl.IsSelected = false);
			model.StoreOnMyWebserver = recommendStorageOnLocalServer;
			// Seven days, so the recommended schedule is weekly.
			model.BackupFrequencyDays = 7;
			model.BackupDownloadOnlineData = true;
			model.BackupIncludeMedia = true;
			model.BackupIncludeTemplates = true;
			model.BackupIncludeCurrentLayout = true;
		}

		#endregion

	}
}
