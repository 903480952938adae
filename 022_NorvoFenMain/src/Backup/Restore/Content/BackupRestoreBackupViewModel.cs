/*
 * Wraps a BackupArchiveFileInfo for display. It keeps the raw and the preformatted size and change
 * date side by side, together with the original info object.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;

namespace NorvoFen.Main.Backup.Restore.Content;

public sealed class BackupRestoreBackupViewModel
{
    /// <summary>
    /// The original info, so a selected row still carries the archive object and not only its
    /// display text.
    /// </summary>
    public BackupArchiveFileInfo UnderlyingInfo { get; init; }

    public string Name { get; init; }
    public long Size { get; init; }
    public string SizeFormatted { get; init; }
    public DateTime ModifiedAt { get; init; }
    public string ModifiedFormatted { get; init; }
}

public static class BackupRestoreBackupViewModelExtensions
{
    /// <summary>
    /// Copies each field from the info one to one. The formatted texts come from the info itself
    /// and are not built here.
    /// </summary>
    public static BackupRestoreBackupViewModel ToViewModel(this BackupArchiveFileInfo info)
    {
        return new BackupRestoreBackupViewModel
        {
            UnderlyingInfo = info,

            Name = info.Name,
            Size = info.FileSize,
            SizeFormatted = info.PrintableFileSize,
            ModifiedAt = info.FileChangeDate,
            ModifiedFormatted = info.FormattedFileChangeDate,
        };
    }
}
