using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

/// <summary>
/// The backup settings of a project (scheduled backup, what goes in, where to), kept in its dynamic
/// settings (settings/dynamic.xml, names "backup-..."); each setter writes at once.
/// </summary>
public sealed class ProjectBackupSettings
{
    private readonly WebProject _project;
    private readonly IBackupEnvironment? _environment;

    public ProjectBackupSettings(WebProject project, IBackupEnvironment? environment)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        _environment = environment;
    }

    public bool WantScheduledBackup { get => get(nameof(WantScheduledBackup), false); set => set(nameof(WantScheduledBackup), value); }

    public int ScheduledBackupFrequencyDays { get => Math.Max(1, get(nameof(ScheduledBackupFrequencyDays), 7)); set => set(nameof(ScheduledBackupFrequencyDays), value); }

    /// <summary>After a scheduled backup, only the <see cref="KeptScheduledBackups"/> newest backups of the website stay in the destination.</summary>
    public bool ScheduledBackupDeleteOldBackups { get => get(nameof(ScheduledBackupDeleteOldBackups), true); set => set(nameof(ScheduledBackupDeleteOldBackups), value); }

    public const int KeptScheduledBackups = 5;

    public bool ScheduledBackupIncludeMedia { get => get(nameof(ScheduledBackupIncludeMedia), true); set => set(nameof(ScheduledBackupIncludeMedia), value); }

    public bool ScheduledBackupIncludeTemplates { get => get(nameof(ScheduledBackupIncludeTemplates), true); set => set(nameof(ScheduledBackupIncludeTemplates), value); }

    public bool ScheduledBackupIncludeOutputFolder { get => get(nameof(ScheduledBackupIncludeOutputFolder), false); set => set(nameof(ScheduledBackupIncludeOutputFolder), value); }

    public bool ScheduledBackupDownloadOnlineData { get => get(nameof(ScheduledBackupDownloadOnlineData), false); set => set(nameof(ScheduledBackupDownloadOnlineData), value); }

    public bool BackupCurrentLayoutFolder { get => get(nameof(BackupCurrentLayoutFolder), true); set => set(nameof(BackupCurrentLayoutFolder), value); }

    public bool WantRegularDestination { get => get(nameof(WantRegularDestination), true); set => set(nameof(WantRegularDestination), value); }

    public bool PublishToFtp { get => get(nameof(PublishToFtp), false); set => set(nameof(PublishToFtp), value); }

    /// <summary>Where the backups go; the host's backups folder unless set.</summary>
    public DirectoryInfo? DestinationFolderPath
    {
        get
        {
            var path = raw(nameof(DestinationFolderPath));
            return string.IsNullOrWhiteSpace(path) ? _environment?.FolderStorageManager.BackupFolder : new DirectoryInfo(path);
        }
        set => store(nameof(DestinationFolderPath), string.IsNullOrWhiteSpace(value?.ToString()) ? null : value!.FullName);
    }

    public string[] CloudLocationUniqueNames
    {
        get => (raw(nameof(CloudLocationUniqueNames)) ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        set => store(nameof(CloudLocationUniqueNames), value == null ? null : string.Join(@"|", value));
    }

    /// <summary>When the last scheduled backup was made (null: never).</summary>
    public DateTime? LastScheduledBackupDate
    {
        get => DateTime.TryParse(raw(nameof(LastScheduledBackupDate)), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date) ? date : null;
        set => store(nameof(LastScheduledBackupDate), value?.ToString(@"o", CultureInfo.InvariantCulture));
    }

    /// <summary>A scheduled backup is wanted and the last one is at least <see cref="ScheduledBackupFrequencyDays"/> old.</summary>
    public bool ShouldCreateScheduledBackupNow =>
        WantScheduledBackup && (LastScheduledBackupDate is not { } last || DateTime.Now - last >= TimeSpan.FromDays(ScheduledBackupFrequencyDays));

    private static string key(string name) => @"backup-" + name;

    private string? raw(string name) => Convert.ToString(_project.SettingsDynamic.RetrieveValue(key(name), null), CultureInfo.InvariantCulture);

    private void store(string name, string? value)
    {
        _project.CheckThrowCanStoreSettings();
        _project.SettingsDynamic.PersistValue(key(name), value);
    }

    private bool get(string name, bool fallback) => bool.TryParse(raw(name), out var value) ? value : fallback;

    private int get(string name, int fallback) => int.TryParse(raw(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : fallback;

    private void set(string name, bool value) => store(name, value ? @"true" : @"false");

    private void set(string name, int value) => store(name, value.ToString(CultureInfo.InvariantCulture));
}
