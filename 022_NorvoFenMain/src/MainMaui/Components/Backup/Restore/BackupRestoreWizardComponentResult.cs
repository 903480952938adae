/*
 * Outcome of the restore wizard: which project folder to open and whether to rebuild.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Restore
{
    public sealed class BackupRestoreWizardComponentResult
    {
        public string ProjectFolderPathToLoad { get; set; }
        public bool WantRebuild { get; set; }
    }
}
