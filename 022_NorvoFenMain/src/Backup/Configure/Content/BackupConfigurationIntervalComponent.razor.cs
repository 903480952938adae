/*
 * Blazor component that loads the backup frequency in days and the delete-old-backups choice from
 * the project's backup settings into the model on its first parameter set, and copies them back
 * into a fresh ProjectBackupSettings instance in StoreModel.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using MainHost = NorvoFen.Main.AppHost.MainHost;

namespace NorvoFen.Main.Backup.Configure.Content;

public sealed partial class BackupConfigurationIntervalComponent : RalvenorComponentBase
{
	[Parameter]
	public BackupConfigurationComponentModel? Model { get; set; }

	[Parameter]
	public BackupConfigurationComponentResult? ModalResults { get; set; }

	/// <summary>
	/// Ensures stored values are loaded only once, so later parameter updates keep the user's
	/// edits.
	/// </summary>
	private bool _modelFilled;

	private void updateUi()
	{
	}

	protected override async Task OnInitializedAsync()
	{
		updateUi();
		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		checkFillModel();
	}

	private void checkFillModel()
	{
		if (_modelFilled)
			return;

		_modelFilled = true;
		var project = MainHost.Instance.Project;
		var settings = new ProjectBackupSettings(project, MainHost.Instance);
		updateUi();

		if (Model is not null)
		{
			// Replaces any frequency already in the model, including the 7 days that the
			// recommended defaults would set.
			Model.BackupFrequencyDays = settings.ScheduledBackupFrequencyDays;
			Model.DeleteOldBackups = settings.ScheduledBackupDeleteOldBackups;
		}
	}

	public void StoreModel()
	{
		var project = MainHost.Instance.Project;
		var settings = new ProjectBackupSettings(project, MainHost.Instance);
		if (Model is not null)
		{
			// Skipped entirely when Model is null, leaving both settings unchanged.
			settings.ScheduledBackupFrequencyDays = Model.BackupFrequencyDays;
			settings.ScheduledBackupDeleteOldBackups = Model.DeleteOldBackups;
		}
	}

	public void CheckIsValid(Microsoft.AspNetCore.Components.Forms.ValidationMessageStore messages)
	{

	}

	public void SaveChanges()
	{
	}
}
