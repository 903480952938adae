using System.Globalization;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;

/// <summary>A backup file as the restore lists it.</summary>
public sealed class BackupArchiveFileInfo
{
    public BackupArchiveFileInfo(string filePath)
    {
        FilePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
        var file = new FileInfo(filePath);
        Name = Path.GetFileNameWithoutExtension(filePath);
        FileSize = file.Exists ? file.Length : 0;
        FileChangeDate = file.Exists ? file.LastWriteTime : DateTime.MinValue;
    }

    public string FilePath { get; }

    public FileInfo File => new(FilePath);

    public string Name { get; }

    public long FileSize { get; }

    public DateTime FileChangeDate { get; }

    public string PrintableFileSize =>
        FileSize >= 1024 * 1024 ? (FileSize / 1024.0 / 1024.0).ToString(@"0.0", CultureInfo.CurrentCulture) + @" MB"
        : FileSize >= 1024 ? (FileSize / 1024.0).ToString(@"0", CultureInfo.CurrentCulture) + @" KB"
        : FileSize.ToString(CultureInfo.CurrentCulture) + @" Bytes";

    public string FormattedFileChangeDate => FileChangeDate.ToString(@"g", CultureInfo.CurrentCulture);
}
