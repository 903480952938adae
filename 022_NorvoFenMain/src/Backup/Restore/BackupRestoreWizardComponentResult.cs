/*
 * What the restore wizard returns: a project folder to load and a rebuild flag.
 */
namespace NorvoFen.Main.Backup.Restore;

public sealed class BackupRestoreWizardComponentResult
{
    public string ProjectFolderPathToLoad { get; set; } = null;
    public bool WantRebuild { get; set; } = false;
}
