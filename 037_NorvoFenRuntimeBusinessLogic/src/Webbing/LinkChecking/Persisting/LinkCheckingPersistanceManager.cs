using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Database;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;

/// <summary>Keeps the last link check of a project in its content folder, so that every program shows it.</summary>
public sealed partial class LinkCheckingPersistanceManager
{
    public const string FileName = @"link-checking.json";

    private readonly DirectoryInfo? _projectBaseFolderPath;

    public LinkCheckingPersistanceManager(DirectoryInfo? projectBaseFolderPath)
    {
        _projectBaseFolderPath = projectBaseFolderPath;
    }

    public FileInfo? FilePath => _projectBaseFolderPath == null
        ? null
        : new FileInfo(Path.Combine(_projectBaseFolderPath.FullName, ProjectDatabaseInformationSqlCe.DatabaseFolderName, FileName));

    /// <summary>Writes the data; the scan date is now when the caller set none.</summary>
    public void Persist(LinkCheckingPersistanceData data)
    {
        if (data == null) throw new ArgumentNullException(nameof(data));
        var file = FilePath ?? throw new InvalidOperationException("Kein Projektordner für die Ergebnisse der Linkprüfung.");
        if (data.LastScanDate == default) data.LastScanDate = DateTime.Now;

        file.Directory!.Create();
        var temp = file.FullName + @".tmp";
        File.WriteAllText(temp, JsonConvert.SerializeObject(data, Formatting.Indented));
        if (file.Exists) file.Delete();
        File.Move(temp, file.FullName);
    }

    /// <summary>
    /// The persisted data; when there is none (or it can't be read): with <paramref name="importIfNotThere"/>
    /// an empty, not completed record, else null.
    /// </summary>
    public LinkCheckingPersistanceData? TryRestore(bool importIfNotThere)
    {
        var file = FilePath;
        if (file is { Exists: true })
        {
            try
            {
                var data = JsonConvert.DeserializeObject<LinkCheckingPersistanceData>(File.ReadAllText(file.FullName));
                if (data != null)
                {
                    data.LastScanResults ??= Array.Empty<ProgressInfo>();
                    return data;
                }
            }
            catch (JsonException x)
            {
                LogAndTraceHelper.LogWarn(x, "Die Ergebnisse der letzten Linkprüfung konnten nicht gelesen werden.");
            }
        }

        return importIfNotThere ? new LinkCheckingPersistanceData() : null;
    }
}
