/*
 * Shared mutable state of the restore wizard that its step components read and write, including
 * the selected backup, error details, warnings and the result returned to the caller.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Restore
{
    public sealed class BackupRestoreWizardComponentModel
    {
        public BackupRestoreWizardComponentStateMachineState CurrentState { get; set; }

        public Exception ProcessingException { get; set; }
        public string ErrorTitle { get; set; }
        public string ErrorText { get; set; }

        public BackupRestoreWizardComponentResult Result { get; } =
            new BackupRestoreWizardComponentResult();

        /// <summary>
        /// Get-only and created once, so callers fill this list in place.
        /// </summary>
        public List<Content.BackupRestoreBackupViewModel> BackupsDataSource { get; } =
            new List<Content.BackupRestoreBackupViewModel>();

        public List<string> Warnings { get; set; }

        public string NewFolderName { get; set; }

        public Content.BackupRestoreBackupViewModel SelectedBackup { get; set; }
    }
}
