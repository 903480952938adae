/*
 * Blazor component that loads the backup content choices (media, online data, templates, current
 * layout) from the project's backup settings into the bound model once, and copies them back into
 * a fresh ProjectBackupSettings instance in StoreModel. On its first fill it also starts one
 * background calculation of the media folder's size, which appends a megabyte label and triggers a
 * re-render through InvokeAsync. Dispose cancels that calculation only if it has not yet finished.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using MainHost = NorvoFen.Main.AppHost.MainHost;

namespace NorvoFen.Main.Backup.Configure.Content;

public sealed partial class BackupConfigurationElementsComponent : RalvenorComponentBase, IDisposable
{
	/// <summary>
	/// Filled by checkFillModel and read back by StoreModel; when null, both skip the model
	/// entirely.
	/// </summary>
	[Parameter]
	public BackupConfigurationComponentModel? Model { get; set; }

	[Parameter]
	public BackupConfigurationComponentResult? ModalResults { get; set; }

	/// <summary>
	/// Its token is passed to the media folder size calculation; Dispose cancels it only while that
	/// calculation is still running.
	/// </summary>
	private readonly CancellationTokenSource _wantCancelCalculation = new();
	/// <summary>
	/// Stops later parameter updates from reloading stored settings over values the user has
	/// already edited in Model.
	/// </summary>
	private bool _modelFilled;
	/// <summary>
	/// Ensures only one background size calculation is ever started per component instance.
	/// </summary>
	private bool _everRunBw;
	private bool _finishedBw;
	private string? mediaSize;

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
		// Parameters are assigned by now, so Model is available to fill.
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
			Model.BackupIncludeMedia = settings.ScheduledBackupIncludeMedia;
			Model.BackupDownloadOnlineData = settings.ScheduledBackupDownloadOnlineData;
			Model.BackupIncludeTemplates = settings.ScheduledBackupIncludeTemplates;
			Model.BackupIncludeCurrentLayout = settings.BackupCurrentLayoutFolder;
		}

		if (!_everRunBw)
		{
			_everRunBw = true;
			// Runs the folder walk on the thread pool so rendering is not blocked; the task is not
			// awaited, and completion is reported through InvokeAsync.
			Task.Run(() => calculateMediaSize(_wantCancelCalculation.Token));
		}
	}

	public void StoreModel()
	{
		var project = MainHost.Instance.Project;
		var settings = new ProjectBackupSettings(project, MainHost.Instance);
		if (Model is not null)
		{
			settings.ScheduledBackupIncludeMedia = Model.BackupIncludeMedia;
			settings.ScheduledBackupDownloadOnlineData = Model.BackupDownloadOnlineData;
			settings.ScheduledBackupIncludeTemplates = Model.BackupIncludeTemplates;
			settings.BackupCurrentLayoutFolder = Model.BackupIncludeCurrentLayout;
			// Set to false whenever Model is non-null, whatever the model holds.
			settings.ScheduledBackupIncludeOutputFolder = false;
		}
	}

	public void CheckIsValid(ValidationMessageStore messages)
	{
	}

	public void SaveChanges()
	{
	}
	
	private async Task calculateMediaSize(CancellationToken cancellationToken)
	{
		var folderSize = FolderSizeCalculator.CalculateSizeOfFolder(MainHost.Instance.Project.SettingsGeneral.MediaFolder?.FullName, cancellationToken);
		// Bytes to whole megabytes, truncated: 5,500,000 bytes gives 5.24, which becomes 5;
		// anything under 1 MB, such as 300,000 bytes, gives 0 and is raised to 1.
		var mb = (int) (folderSize / 1024d / 1024d);
		if (mb <= 0)
			mb = 1;
		mediaSize += $" ({mb} MB)";

		_finishedBw = true;
		// This method runs off the render thread, so StateHasChanged must be marshalled back
		// through InvokeAsync.
		await InvokeAsync(StateHasChanged);
	}

	public void Dispose()
	{
		if (!_finishedBw)
			_wantCancelCalculation.Cancel();
	}
}
