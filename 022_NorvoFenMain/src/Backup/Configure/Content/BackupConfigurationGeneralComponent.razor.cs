/*
 * Blazor component for the main on/off switch for scheduled backups. It loads WantBackups from the
 * project's backup settings once and writes it back in StoreModel. It decides whether the model
 * matches the recommended settings by cloning the model, applying the defaults to the clone and
 * comparing the two. UseRecommendedSettings applies those same defaults to the real model,
 * refreshes that flag and shows a success toast.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using MainHost = NorvoFen.Main.AppHost.MainHost;

namespace NorvoFen.Main.Backup.Configure.Content;

public sealed partial class BackupConfigurationGeneralComponent : RalvenorComponentBase
{
	[Parameter]
	public BackupConfigurationComponentModel? Model { get; set; }

	[Parameter]
	public BackupConfigurationComponentResult? ModalResults { get; set; }

	/// <summary>
	/// Guards checkFillModel so the stored value is loaded only on the first parameter set.
	/// </summary>
	private bool _modelFilled;
	/// <summary>
	/// True only when Model equals a copy of itself with the defaults applied.
	/// </summary>
	private bool isRecommendedSettings;

	private void updateUi()
	{
		if (Model is null)
		{
			isRecommendedSettings = false;
			return;
		}
		// The defaults go onto a clone, so checking leaves the user's Model unchanged.
		var clone = Model.Clone();
		doSetModelToDefaults(clone);
		isRecommendedSettings = Model.DoesEqualTo(clone);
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

		if (Model is not null)
		{
			Model.WantBackups = settings.WantScheduledBackup;
		}

		// Recomputed here because WantBackups has just been loaded, which can change the
		// comparison made during initialization.
		updateUi();
	}

	public void StoreModel()
	{
		var project = MainHost.Instance.Project;
		var settings = new ProjectBackupSettings(project, MainHost.Instance);
		if (Model is not null)
		{
			settings.WantScheduledBackup = Model.WantBackups;
		}
	}

	public void CheckIsValid(Microsoft.AspNetCore.Components.Forms.ValidationMessageStore messages)
	{

	}

	public void SaveChanges()
	{
	}

	private void UseRecommendedSettings()
	{
		// Overwrites the user's current choices on the live model, including fields that other
		// parts of the dialog edit.
		doSetModelToDefaults(Model);
		updateUi();
		Toast.ShowSuccess("Empfohlene Einstellungen wurden erfolgreich gesetzt");
	}

	private void doSetModelToDefaults(BackupConfigurationComponentModel? model)
	{
		if (model is not null)
		{
			var projectLocal = MainHost.Instance.Project;
			var onlinePublishingServer = projectLocal.SettingsPublishing.PublishingServer;
			// True unless the publishing server uses the Ups protocol; with no publishing server,
			// null differs from Ups, so it is also true.
			var showStoreOnMyWebServerOption = onlinePublishingServer?.WebPublishingProtocol != RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.Ups;
				
			model.WantBackups = true;
			model.StoreInNormalLocation = true;
			model.NormalLocationFolderPath = ((IGlobalFolderEnvironment?)MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName;
			// Clears every cloud location, so the defaults keep only the normal folder and, where
			// offered, the web server.
			model.CloudLocations.ForEach(cl =>
			{
				cl.IsSelected = false;
			});
			model.StoreOnMyWebserver = showStoreOnMyWebServerOption;
			model.BackupFrequencyDays = 7;
			model.BackupDownloadOnlineData = true;
			model.BackupIncludeMedia = true;
			model.BackupIncludeTemplates = true;
			model.BackupIncludeCurrentLayout = true;
		}
	}
}
