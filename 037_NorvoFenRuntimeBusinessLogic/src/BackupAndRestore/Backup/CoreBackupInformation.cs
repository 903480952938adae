namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

/// <summary>
/// What goes into a backup and where it is written. Without <see cref="CopyWholeProjectRootTree"/>
/// the database and settings are always saved; media, the project's own templates (layouts, article
/// styles and groups), the built output and the current layout as the flags say.
/// </summary>
public sealed class CoreBackupInformation
{
    /// <summary>The folder the backup file is written to; null: the backups folder of the host.</summary>
    public DirectoryInfo? BackupDestinationFolderPath { get; set; }

    /// <summary>Write the backup file into the regular (local) destination.</summary>
    public bool WantRegularDestination { get; set; } = true;

    /// <summary>Every file of the project folder (but the lock files), whatever the other flags say.</summary>
    public bool CopyWholeProjectRootTree { get; set; }

    public bool IncludeMedia { get; set; } = true;

    public bool IncludeTemplates { get; set; } = true;

    public bool IncludeOutputFolder { get; set; }

    /// <summary>The project's current layout, when it lies outside the project (downloaded), goes into the backup's layouts folder.</summary>
    public bool IncludeCurrentLayout { get; set; } = true;

    /// <summary>The user's downloaded layouts and widgets go along (restored when missing).</summary>
    public bool WantBackupUserLayoutsAndWidgets { get; set; }

    /// <summary>Also upload the backup to the website's server (through the engine of its publishing target).</summary>
    public bool WantPublishToWebServer { get; set; }

    /// <summary>Also fetch the online data of the published website (its shop's orders and accounts, from its web API).</summary>
    public bool DownloadOnlineData { get; set; }

    /// <summary>Cloud locations (by unique name) the backup file is copied into as well (not written yet).</summary>
    public string[]? CloudLocationUniqueNames { get; set; }

    /// <summary>The project stays open while it is saved, so there is nothing to reopen.</summary>
    public bool ReopenProjectAfterBackup { get; set; }

    /// <summary>Keep the written backup file (only cloud locations could take its place).</summary>
    public bool KeepDestination { get; set; } = true;

    /// <summary>Asked between the steps (and told of them); the cancelable handed to CreateBackup comes first.</summary>
    public Zeta.VoyagerLibrary.Core.Common.IO.Cancelable? Progress { get; set; }

    /// <summary>Cancels the backup (when neither a cancelable nor <see cref="Progress"/> is given).</summary>
    public CancellationToken CancellationToken { get; set; }
}
