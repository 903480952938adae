/*
 * Holds the state that the backup creation wizard's step components share: the current
 * state-machine state, error details, content choices, storage destinations and the backup result.
 * Each cloud location entry reports a selection change through its own NeedUpdateUi callback, and
 * only when the value really changes.
 */
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;

namespace NorvoFen.Main.Backup.Create;


public sealed class BackupCreateWizardComponentModel
{

	public BackupCreateWizardComponentStateMachineState CurrentState { get; set; }

	public Exception? ProcessingException { get; set; }
	public string? ErrorTitle { get; set; }
	public string? ErrorText { get; set; }



	public bool BackupIncludeMedia { get; set; } = false;
	public bool BackupDownloadOnlineData { get; set; }
	public bool BackupIncludeTemplates { get; set; } = false;
	public bool BackupIncludeCurrentLayout { get; set; }

	public bool StoreInNormalLocation { get; set; }
	public string? NormalLocationFolderPath { get; set; }
	public List<BackupCreateComponentCloudLocationModel> CloudLocations { get; } = [];
	public bool StoreOnMyWebserver { get; set; } = false;


	public CoreBackupResult? BackupResult { get; set; }
	public BackupCreateWizardComponentResult Result { get; } = new();
}



public sealed class BackupCreateComponentCloudLocationModel
{
	private bool _isSelected = false;

	public required CloudLocation CloudLocation { get; init; }
	public string? CloudLocationFolders { get; init; }
	public Action? NeedUpdateUi { get; set; }

	public bool IsSelected
	{
		get => _isSelected;
		set
		{
			// NeedUpdateUi can still be null here, for example when IsSelected is set in an object
			// initializer before the callback is assigned, so the null-conditional call is needed.
			if (_isSelected != value)
			{
				_isSelected = value;
				NeedUpdateUi?.Invoke();
			}
		}
	}
}



public sealed class BackupCreateWizardComponentResult
{

}
