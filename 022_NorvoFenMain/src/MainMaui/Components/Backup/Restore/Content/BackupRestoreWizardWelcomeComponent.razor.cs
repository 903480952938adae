/*
 * Runs the welcome page of a backup restore wizard. On its first parameter set with a model, it
 * loads the known backup archives into the model's data source. The grid's focused row becomes the
 * model's selected backup and decides whether Open is enabled. Choosing an archive from disk is
 * queued on the idle queue; the file is then added to the list and focused in the grid. The other
 * buttons show the server dashboard in backup mode or shell-open the focused archive.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.ServerBackend;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using Zeta.VoyagerLibrary.Core.Common;


#pragma warning disable IDE0005 // Using-Direktive nicht erforderlich
using NorvoFen.Main.Properties;
using System.IO;
using System.Windows.Forms;
#pragma warning restore IDE0005 // Using-Direktive nicht erforderlich


namespace NorvoFen.Main.MainMaui.Components.Backup.Restore.Content

{


	public sealed partial class BackupRestoreWizardWelcomeComponent : RalvenorComponentBase
	{

		[Inject]
		private MainFormContext Context { get; set; }

		[Parameter] public BackupRestoreWizardComponentModel Model { get; set; }
		[Parameter] public EventCallback NeedUpdateUi { get; set; }

		private bool _modelFilled;
		private bool _insideUpdateUi;
		private BackupRestoreBackupViewModel focusedRowDataItem;


		private DxGrid grid;

		private bool canOtherBackup;
		private bool canServerBackup;
		private bool canOpen;

		private void updateUi()
		{
			// Guards against reentrant calls, and the flag is reset in finally so an exception
			// cannot leave refreshes blocked.
			if (_insideUpdateUi)
			{
				return;
			}

			_insideUpdateUi = true;
			try
			{

				canOtherBackup = true;
				canServerBackup = true;
				// Only Open depends on a focused row; the other two buttons stay enabled.
				canOpen = focusedRowDataItem != null;

				// The callback's task is not awaited, so the guard covers only its synchronous
				// part.
				NeedUpdateUi.InvokeAsync();
			}
			finally
			{
				_insideUpdateUi = false;
			}
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			await checkFillModel();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (firstRender)
			{
				updateUi();
			}
		}



		private async Task checkFillModel()
		{

			if (Model == null)
			{
				return;
			}

			// OnParametersSetAsync runs on every parameter change, so this flag keeps the load to
			// once per instance.
			if (_modelFilled)
			{
				return;
			}

			_modelFilled = true;

			BackupArchiveFileInfo[] fileInfos = new ProjectRestoreLocationsController(MainHost.Instance, null).GetAllFileInfos();



			// Clearing first means the source holds exactly the archives found now, e.g. three
			// file infos give three rows.
			Model.BackupsDataSource.Clear();

			Model.BackupsDataSource.AddRange(
				fileInfos.Select((i) => i.ToViewModel()));

			await Task.CompletedTask;

		}

		private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// A data item of another type yields null, which clears the model's selection and
			// disables Open.
			focusedRowDataItem = e.DataItem as BackupRestoreBackupViewModel;
			if (Model != null)
			{
				Model.SelectedBackup = focusedRowDataItem;
			}

			updateUi();

			// Re-renders through the dispatcher so the button states follow the new focus.
			_ = InvokeAsync(StateHasChanged);
		}

		private void ChooseOtherBackup_Click()
		{
			// The dialog work is queued on the idle queue instead of running inside the click
			// handler.
			MainHost.Instance.IdleQueueProcessor.AddAsync("Backup auswählen aus Dateisystem.", async () =>
				{
					using OpenFileDialog openDialog = new OpenFileDialog();

					openDialog.CheckFileExists = true;
					openDialog.CheckPathExists = true;
					openDialog.Filter = Resources.RestoreBackupWizardForm_CmdOpen_Click_Backup_archives + "|*.zip";
					openDialog.FilterIndex = 1;
					openDialog.RestoreDirectory = true;

					// Starts in the backup folder if one is set; otherwise the dialog uses its
					// default.
					openDialog.InitialDirectory = MainHost.Instance.FolderStorageManager.BackupFolder?.FullName;

					if (openDialog.ShowDialog(Context.MainForm) == DialogResult.OK)
					{

						FileInfo file = new FileInfo(openDialog.FileName);

						BackupRestoreBackupViewModel model = new BackupArchiveFileInfo(file).ToViewModel();

						Model?.BackupsDataSource.Add(model);
						if (grid != null)
						{
							// Reload lets the grid see the added row before it is selected and
							// focused.
							grid.BeginUpdate();
							try
							{
								grid.Reload();
								grid.SelectedDataItem = model;
								await grid.SetFocusedDataItemAsync(model);
							}
							finally
							{
								grid.EndUpdate();
							}
						}

						updateUi();
					}
				});
		}

		private void ServerBackup_Click()
		{
			MainHost.Instance.IdleQueueProcessor.Add("Backup auswählen vom Server.", () =>
			{

				ServerBackendDashboardShower.ShowDashboard(ServerBackendDashboardShower.Mode.Backup);

			});
		}

		private void Open_Click()
		{
			FileInfo file = focusedRowDataItem?.UnderlyingInfo?.File;

			if (file == null)
			{
				return;
			}

			// A file that no longer exists on disk is skipped without notice.
			if (!file.Exists)
			{
				return;
			}

			MainHost.Instance.ShellExecute(file.FullName);


		}
	}
}
