using NorvoFen.RuntimeBusinessLogic.Database;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// Marks a project folder as being written by one program (or one thread of it) on this
/// computer: the handle holds the file content/usage.lock open exclusively until it is disposed.
/// </summary>
public static partial class ProjectUsageHelper
{
    public const string UsageFileName = @"usage.lock";

    /// <summary>
    /// A handle on the project's usage; HasHandle is false when another holds it. Null for a path
    /// that is no project folder.
    /// </summary>
    public static ProjectUsageHandle? TryAcquire(string? projectFolderPath)
    {
        if (string.IsNullOrWhiteSpace(projectFolderPath) || !Directory.Exists(projectFolderPath)) return null;

        var folder = Path.Combine(projectFolderPath!, ProjectDatabaseInformationSqlCe.DatabaseFolderName);
        try
        {
            Directory.CreateDirectory(folder);
            var stream = new FileStream(Path.Combine(folder, UsageFileName), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            return new ProjectUsageHandle(stream);
        }
        catch (IOException x)
        {
            LogCentral.SafeLogInfo($"Das Projekt „{projectFolderPath}“ wird schon verwendet: {x.Message}");
            return new ProjectUsageHandle(null);
        }
        catch (UnauthorizedAccessException x)
        {
            LogCentral.SafeLogWarn(x, $"Die Verwendung des Projekts „{projectFolderPath}“ kann nicht markiert werden.");
            return null;
        }
    }
}

public sealed class ProjectUsageHandle : IDisposable
{
    private FileStream? _stream;

    internal ProjectUsageHandle(FileStream? stream)
    {
        _stream = stream;
    }

    /// <summary>True when this handle holds the project's usage.</summary>
    public bool HasHandle => _stream != null;

    public void Dispose()
    {
        _stream?.Dispose();
        _stream = null;
    }
}
