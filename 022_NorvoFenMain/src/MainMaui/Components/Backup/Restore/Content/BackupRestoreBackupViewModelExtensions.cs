/*
 * Maps a business-logic backup archive info onto the wizard's display row, copying each field one
 * to one and keeping the original object in UnderlyingInfo so the row can be traced back to its
 * source.
 */
namespace NorvoFen.Main.MainMaui.Components.Backup.Restore.Content
{
    public static class BackupRestoreBackupViewModelExtensions
    {
        public static BackupRestoreBackupViewModel ToViewModel(
            this RuntimeBusinessLogic.BackupAndRestore.Restore.BackupArchiveFileInfo info)
        {
            return new BackupRestoreBackupViewModel
            {
                UnderlyingInfo = info,
                Name = info.Name,
                Size = info.FileSize,
                SizeFormatted = info.PrintableFileSize,
                ModifiedAt = info.FileChangeDate,
                ModifiedFormatted = info.FormattedFileChangeDate
            };
        }
    }
}
