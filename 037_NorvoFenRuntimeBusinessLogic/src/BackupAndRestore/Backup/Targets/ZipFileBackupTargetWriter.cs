using System.Globalization;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Base;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;

/// <summary>
/// Writes a backup as one ZIP file named "&lt;website&gt;[-&lt;destinationPart&gt;]-yyyy-MM-dd-HH-mm-ss.zip";
/// the project folder's contents lie at the archive's root, so the unpacked archive is the project.
/// </summary>
public sealed class ZipFileBackupTargetWriter : BackupTargetWriterBase
{
    public const string BackupFileExtension = @".zip";

    private readonly string? _destinationPart;
    private readonly CompressHeterogeneousInfos _entries = new();

    public ZipFileBackupTargetWriter(IGlobalFolderEnvironment? environment, WebProject project, string? destinationPart = null)
        : base(environment, project)
    {
        _destinationPart = destinationPart;
    }

    public override void AddFile(string filePath, string relativePath) =>
        _entries.Add(new CompressHeterogeneousInfo { FilePath = filePath, RelativeFilePath = relativePath.Replace('\\', '/') });

    public override void AddText(string text, string relativePath) => _entries.AddString(text, relativePath);

    public override string Finish(DirectoryInfo destinationFolder, Cancelable? cancelable)
    {
        destinationFolder.Create();
        var name = Project.SettingsGeneral.WebName;
        if (string.IsNullOrWhiteSpace(name)) name = Project.BaseFolderPath?.Name ?? @"Website";
        if (!string.IsNullOrWhiteSpace(_destinationPart)) name += @"-" + _destinationPart;
        name = Regex.Replace(name!, @"[\\/:*?""<>|]", @"_");

        var filePath = Path.Combine(destinationFolder.FullName,
            name + @"-" + DateTime.Now.ToString(@"yyyy-MM-dd-HH-mm-ss", CultureInfo.InvariantCulture) + BackupFileExtension);
        for (var i = 2; File.Exists(filePath); i++)
        {
            filePath = Path.Combine(destinationFolder.FullName, Path.GetFileNameWithoutExtension(filePath).Split(new[] { @" (" }, StringSplitOptions.None)[0] + $" ({i})" + BackupFileExtension);
        }

        try
        {
            CompressionHelper.CompressHeterogeneousToFile(_entries, cancelable, filePath);
        }
        catch
        {
            // A cancelled or failed backup leaves no half-written archive behind.
            if (File.Exists(filePath)) File.Delete(filePath);
            throw;
        }
        return filePath;
    }
}
