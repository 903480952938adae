/*
 * Loads the backup interval settings, the frequency in days and whether old backups are deleted,
 * from the project's backup settings into the shared model. This happens once, on the first
 * parameter set. StoreModel writes both values back through a fresh ProjectBackupSettings wrapper.
 */
#nullable enable
namespace NorvoFen.Main.MainMaui.Components.Backup.Configure.Content {
	using Blazored.Toast;
	using Blazored.Toast.Configuration;
	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Forms;
	using System;
	using System.Threading.Tasks;
	using NorvoFen.Main.MainMaui.Components.Base;
	using NorvoFen.Main.MainMaui.Components.Settings.Edit.Modal.Dto;
	using NorvoFen.Main.MainMaui.MainWindow.Context;
	using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

	public sealed partial class BackupConfigurationIntervalComponent : RalvenorComponentBase {
		[Parameter]
		public BackupConfigurationComponentModel? Model { get; set; }

		[Parameter]
		public BackupConfigurationComponentResult? ModalResults { get; set; }

		[Inject]
		private MainFormContext Context { get; set; } = default!;

		/// <summary>
		/// Set on the first fill so later parameter updates do not overwrite the user's edits with
		/// stored values.
		/// </summary>
		private bool _modelFilled;

		private void updateUi () {
		}

		protected override async Task OnInitializedAsync () {
			this.updateUi ();
			await base.OnInitializedAsync ();
		}

		protected override async Task OnParametersSetAsync () {
			await base.OnParametersSetAsync ();
			// Runs after the base call on every parameter set; checkFillModel returns early after
			// the first time.
			this.checkFillModel ();
		}

		#region Misc

		private void checkFillModel () {
			if (this._modelFilled) {
				return;
			}

			this._modelFilled = true;

			var project = Main.AppHost.MainHost.Instance.Project;
			var projSettings = new ProjectBackupSettings (project, Main.AppHost.MainHost.Instance);

			this.updateUi ();

			if (this.Model is not null) {
				// With no model, nothing is loaded, but _modelFilled is still set, so no later
				// attempt follows.
				this.Model.BackupFrequencyDays = projSettings.ScheduledBackupFrequencyDays;
				this.Model.DeleteOldBackups = projSettings.ScheduledBackupDeleteOldBackups;
			}
		}

		#endregion

		#region IBackupConfigurationComponent

		public void StoreModel () {
			var project = Main.AppHost.MainHost.Instance.Project;
			var projSettings = new ProjectBackupSettings (project, Main.AppHost.MainHost.Instance);

			if (this.Model is not null) {
				// Values are written exactly as the model holds them; no range check on the day
				// count happens here.
				projSettings.ScheduledBackupFrequencyDays = this.Model.BackupFrequencyDays;
				projSettings.ScheduledBackupDeleteOldBackups = this.Model.DeleteOldBackups;
			}
		}

		public void CheckIsValid (ValidationMessageStore messageStore) {
			// Here in my case are no checks :)
		}

		public void SaveChanges () {
			// Here in my case are no checks on validation :)
		}

		#endregion

	}
}
