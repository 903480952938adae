/*
 * Display row for one backup archive, keeping the source info alongside raw and preformatted size
 * and change date so the list can show and sort them.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Restore.Content
{
    public sealed class BackupRestoreBackupViewModel
    {
        public RuntimeBusinessLogic.BackupAndRestore.Restore.BackupArchiveFileInfo UnderlyingInfo { get; init; }

        public string Name { get; init; }
        public long Size { get; init; }
        public string SizeFormatted { get; init; }
        public DateTime ModifiedAt { get; init; }
        public string ModifiedFormatted { get; init; }
    }
}
