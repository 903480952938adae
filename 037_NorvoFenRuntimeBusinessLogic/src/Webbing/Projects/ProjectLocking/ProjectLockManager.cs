using System.Globalization;
using System.Xml.Linq;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;

/// <summary>
/// The lock mode of a project that lies in a folder several computers share (a cloud folder):
/// the program that edits it keeps a lock file (content/project.lock) with its owner and the
/// time it last confirmed the lock; any other program refuses to write while that lock is
/// younger than <see cref="StaleAfter"/>. The mode is switched per project (dynamic setting
/// "ProjectLockMode").
/// </summary>
public sealed partial class ProjectLockManager
{
    public const string LockFileName = @"project.lock";
    public const string LockModeSettingName = @"ProjectLockMode";

    /// <summary>A lock that was not confirmed for this long is left by a program that ended.</summary>
    public static readonly TimeSpan StaleAfter = TimeSpan.FromMinutes(10);

    /// <summary>Whether the lock mode may be switched on at all.</summary>
    public static bool DefaultAllowLockMode { get; set; } = true;

    /// <summary>The owner of this program's locks: computer, user and this process.</summary>
    private static readonly string OwnOwner =
        $"{Environment.MachineName}\\{Environment.UserName}\\{Guid.NewGuid():N}";

    private readonly WebProject? _project;
    private readonly string _projectBaseFolderPath;

    public ProjectLockManager(WebProject? project, string projectBaseFolderPath)
    {
        _project = project;
        _projectBaseFolderPath = projectBaseFolderPath ?? throw new ArgumentNullException(nameof(projectBaseFolderPath));
    }

    private string lockFilePath =>
        Path.Combine(_projectBaseFolderPath, ProjectDatabaseInformationSqlCe.DatabaseFolderName, LockFileName);

    private IPersistentPairStorage settings =>
        _project is { IsLoaded: true }
            ? _project.SettingsDynamic
            : new PersistentXmlFilePairStorage
            {
                FilePath = Path.Combine(_projectBaseFolderPath, WebProjectSettingsBase.SettingsFolderName, WebProjectSettingsDynamic.DefaultFileName)
            };

    /// <summary>The project's switch of the lock mode.</summary>
    public bool IsLockMode
    {
        get => string.Equals(Convert.ToString(settings.RetrieveValue(LockModeSettingName, null), CultureInfo.InvariantCulture), "true", StringComparison.OrdinalIgnoreCase);
        set
        {
            settings.PersistValue(LockModeSettingName, value ? "true" : "false");
            settings.Flush();
            if (!value) ReleaseOwnLock();
        }
    }

    /// <summary>Whether the lock mode is in force: allowed and switched on for the project.</summary>
    public bool IsProjectLockMode => DefaultAllowLockMode && IsLockMode;

    /// <summary>True when another program holds a lock that is not stale.</summary>
    public bool IsLockedByOther()
    {
        if (!IsProjectLockMode) return false;
        var current = read();
        return current != null && current.Value.Owner != OwnOwner && DateTime.UtcNow - current.Value.AliveUtc < StaleAfter;
    }

    /// <summary>Refuses writing while another program holds the lock.</summary>
    public void CheckWriteLock()
    {
        if (!IsLockedByOther()) return;
        var current = read()!.Value;
        throw new ProjectLockException(
            $"Das Projekt „{_projectBaseFolderPath}“ wird gerade auf „{current.Owner.Split('\\')[0]}“ bearbeitet (gesperrt seit {current.AliveUtc.ToLocalTime():g}).");
    }

    /// <summary>
    /// Called regularly while the project is open: takes or confirms this program's lock in lock
    /// mode, and gives it up when the mode was switched off.
    /// </summary>
    public void ProcessProjectLock()
    {
        if (!IsProjectLockMode)
        {
            ReleaseOwnLock();
            return;
        }

        if (IsLockedByOther()) return;
        var file = new FileInfo(lockFilePath);
        Directory.CreateDirectory(file.DirectoryName!);
        new XDocument(new XElement("projectLock",
                new XElement("owner", OwnOwner),
                new XElement("aliveUtc", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture))))
            .Save(file.FullName);
    }

    /// <summary>Deletes the lock file when this program holds it.</summary>
    public void ReleaseOwnLock()
    {
        var current = read();
        if (current != null && current.Value.Owner == OwnOwner) File.Delete(lockFilePath);
    }

    /// <summary>Reads the lock mode again (another program may have switched it) and acts on it.</summary>
    public void Reinitialize()
    {
        (_project?.SettingsDynamic)?.RefreshFromFile();
        ProcessProjectLock();
    }

    private (string Owner, DateTime AliveUtc)? read()
    {
        try
        {
            if (!File.Exists(lockFilePath)) return null;
            var root = XDocument.Load(lockFilePath).Root!;
            return (root.Element("owner")?.Value ?? string.Empty,
                DateTime.Parse(root.Element("aliveUtc")?.Value ?? string.Empty, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToUniversalTime());
        }
        catch (Exception x) when (x is IOException or FormatException or System.Xml.XmlException)
        {
            // A lock file that is being written or broken counts as a fresh lock of another.
            return ("?", DateTime.UtcNow);
        }
    }
}
