/*
 * Holds the restore wizard's shared state: the current step, the result handed back, error and
 * warning data for the finish pages, and the input from each step.
 */
using System.Collections.Generic;
using System;
using NorvoFen.Main.Backup.Restore.Content;

namespace NorvoFen.Main.Backup.Restore;

public sealed class BackupRestoreWizardComponentModel
{
    /// <summary>
    /// A new wizard starts on the Destination step.
    /// </summary>
    public BackupRestoreWizardComponentStateMachineState CurrentState { get; set; } = BackupRestoreWizardComponentStateMachineState.Destination;
    public BackupRestoreWizardComponentResult Result { get; } = new();
    public Exception ProcessingException { get; set; } = null;
    public string ErrorTitle { get; set; } = null;
    public string ErrorText { get; set; } = null;
    /// <summary>
    /// Stays null until there are warnings; the success page shows its warning link only when this
    /// list has entries.
    /// </summary>
    public List<string> Warnings { get; set; } = null;

    // content
    // 1. step
    public string NewFolderName { get; set; } = null;

    // 2. step
    public List<BackupRestoreBackupViewModel> BackupsDataSource { get; } = new();
    public BackupRestoreBackupViewModel SelectedBackup { get; set; } = null;
}
