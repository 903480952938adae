using System.Security.Cryptography;
using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>
/// The publish lists of a project: which files of the output were sent to which target with which
/// content (content/publish-state.json). A file whose content is the same as when it was last sent to
/// the same target is not sent again; <see cref="DeleteAll"/> forgets everything (the next publish
/// sends all files).
/// </summary>
public sealed partial class PublishFileOperationManager : IDisposable
{
    public const string StateFileName = @"publish-state.json";

    private readonly WebProject _webProject;
    private PublishState? _state;

    public PublishFileOperationManager(WebProject webProject, StoreInformation storeInformation)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        StoreInformation = storeInformation;
    }

    public StoreInformation StoreInformation { get; }

    public FileInfo StateFilePath =>
        new(Path.Combine(_webProject.BaseFolderPath!.FullName, ProjectDatabaseInformationSqlCe.DatabaseFolderName, StateFileName));

    /// <summary>
    /// The files of <paramref name="outputFolder"/> to send to <paramref name="server"/>: all of them
    /// with <paramref name="all"/>, else those that changed since they were last sent there.
    /// </summary>
    public List<PublishFileOperationJobInfo> GetJobs(DirectoryInfo outputFolder, WebPublishingServer server, bool all)
    {
        var jobs = new List<PublishFileOperationJobInfo>();
        if (!outputFolder.Exists) return jobs;

        var state = state_();
        var sameTarget = state.TargetKey == MakeTargetKey(server);
        foreach (var file in outputFolder.EnumerateFiles("*", SearchOption.AllDirectories).OrderBy(f => f.FullName, StringComparer.Ordinal))
        {
            var relative = file.FullName.Substring(outputFolder.FullName.Length).TrimStart(Path.DirectorySeparatorChar, '/').Replace('\\', '/');
            var digest = makeDigest(file);
            if (!all && sameTarget && state.Files.TryGetValue(relative, out var sent) && sent == digest) continue;

            jobs.Add(new PublishFileOperationJobInfo(_webProject)
            {
                LocalFilePath = file.FullName,
                RemoteRelativeFilePath = relative,
                FileSize = file.Length,
                Digest = digest,
                OriginalType = originalType(relative),
                UserReadableName = relative,
            });
        }

        return jobs;
    }

    /// <summary>Remembers that the jobs were sent to <paramref name="server"/> and stores the lists.</summary>
    public void MarkPublished(WebPublishingServer server, IEnumerable<PublishFileOperationJobInfo> jobs)
    {
        var state = state_();
        if (state.TargetKey != MakeTargetKey(server))
        {
            state.TargetKey = MakeTargetKey(server);
            state.Files.Clear();
        }

        foreach (var job in jobs) state.Files[job.RemoteRelativeFilePath] = job.Digest;
        state.PublishCount++;
        store();
    }

    /// <summary>How often the project was published (each <see cref="MarkPublished"/> counts once).</summary>
    public int PublishCount => state_().PublishCount;

    /// <summary>Identifies a target: a publish to another one sends every file again.</summary>
    public static string MakeTargetKey(WebPublishingServer server) =>
        $"{server.WebPublishingProtocol}|{server.ServerName}|{server.Port}|{server.UserName}|{server.ServerFolder}";

    public void DeleteAll()
    {
        _state = new PublishState();
        if (StateFilePath.Exists) StateFilePath.Delete();
    }

    /// <summary>
    /// Forgets the publish lists of <paramref name="webProject"/>: the queued jobs ([PublishFileOperationJob])
    /// and what was sent (the next publish sends all files).
    /// </summary>
    public static void ClearCacheAll(WebProject webProject)
    {
        if (webProject == null) throw new ArgumentNullException(nameof(webProject));
        webProject.CheckThrowCanStoreContent();
        webProject.DataQuerier?.ExecuteNonQuery($"DELETE FROM [{PublishFileOperationJobInfo.RealTableName}]",
            new NorvoFen.Data.Caching.DataCacheInformation(PublishFileOperationJobInfo.RealTableName));
        using var manager = new PublishFileOperationManager(webProject, StoreInformation.All);
        manager.DeleteAll();
    }

    /// <summary>
    /// Makes the jobs the publish queue (stored rows) while the project may be written; they replace the jobs
    /// left by an earlier publish, as the new lists hold every file not sent yet.
    /// </summary>
    public static void Enqueue(WebProject webProject, IEnumerable<PublishFileOperationJobInfo> jobs)
    {
        if (webProject.ReadOnlyMode != ReadOnlyMode.Off) return;
        webProject.DataQuerier?.ExecuteNonQuery($"DELETE FROM [{PublishFileOperationJobInfo.RealTableName}]",
            new NorvoFen.Data.Caching.DataCacheInformation(PublishFileOperationJobInfo.RealTableName));
        foreach (var job in jobs)
        {
            job.Date = DateTime.Now;
            job.Store();
        }
    }

    /// <summary>The publish queue: the jobs of the last publish that were not sent (none after a complete one).</summary>
    public List<PublishFileOperationJobInfo> GetAllDirtyJobs()
    {
        var querier = _webProject.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        var table = querier.ExecuteTable($"SELECT * FROM [{PublishFileOperationJobInfo.RealTableName}] ORDER BY [ID]",
            new NorvoFen.Data.Caching.DataCacheInformation(PublishFileOperationJobInfo.RealTableName));
        return table.Rows.Cast<System.Data.DataRow>().Select(row =>
        {
            var job = new PublishFileOperationJobInfo(_webProject);
            job.Load(row);
            return job;
        }).ToList();
    }

    public void Dispose()
    {
        _state = null;
    }

    private static FileOperationOriginalType originalType(string relative)
    {
        var ext = Path.GetExtension(relative).ToLowerInvariant();
        if (ext is ".html" or ".htm" or ".php") return FileOperationOriginalType.Page;
        if (relative.StartsWith("media/images/", StringComparison.OrdinalIgnoreCase)) return FileOperationOriginalType.Image;
        if (relative.StartsWith("media/", StringComparison.OrdinalIgnoreCase)) return FileOperationOriginalType.File;
        return FileOperationOriginalType.Template;
    }

    private static string makeDigest(FileInfo file)
    {
        using var sha = SHA256.Create();
        using var stream = file.OpenRead();
        return BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", string.Empty);
    }

    private PublishState state_()
    {
        if (_state != null) return _state;
        var file = StateFilePath;
        try
        {
            _state = file.Exists ? JsonConvert.DeserializeObject<PublishState>(File.ReadAllText(file.FullName)) : null;
        }
        catch (JsonException)
        {
            _state = null;
        }

        return _state ??= new PublishState();
    }

    private void store()
    {
        var file = StateFilePath;
        Directory.CreateDirectory(file.DirectoryName!);
        File.WriteAllText(file.FullName, JsonConvert.SerializeObject(_state, Formatting.Indented));
    }

    private sealed class PublishState
    {
        [JsonProperty("target")]
        public string? TargetKey { get; set; }

        [JsonProperty("files")]
        public Dictionary<string, string?> Files { get; set; } = new(StringComparer.Ordinal);

        [JsonProperty("publishCount")]
        public int PublishCount { get; set; }
    }
}
