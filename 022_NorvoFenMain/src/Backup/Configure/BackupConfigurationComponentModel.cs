/*
 * Mutable state edited by the backup dialog's tabs: the backup switch, the normal folder, the web
 * server option, the frequency and cleanup settings, and what to include. CloudLocations is
 * get-only and starts empty, so callers add entries to the list rather than replacing it.
 */
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;

namespace NorvoFen.Main.Backup.Configure
{
    public sealed class BackupConfigurationComponentModel
    {
        public bool WantBackups { get; set; }

        public bool StoreInNormalLocation { get; set; }
        public string NormalLocationFolderPath { get; set; } = null!;

        public bool StoreOnMyWebserver { get; set; }

        public int BackupFrequencyDays { get; set; }
        public bool DeleteOldBackups { get; set; }

        public bool BackupIncludeMedia { get; set; }
        public bool BackupDownloadOnlineData { get; set; }
        public bool BackupIncludeTemplates { get; set; }
        public bool BackupIncludeCurrentLayout { get; set; }

        public List<BackupConfigurationComponentCloudLocationModel> CloudLocations { get; } = [];
    }


    /// <summary>
    /// One selectable cloud target. The location and its folder text are fixed at creation, and
    /// only IsSelected changes.
    /// </summary>
    public sealed class BackupConfigurationComponentCloudLocationModel
    {
        public CloudLocation CloudLocation { get; init; } = null!;
        public string CloudLocationFolders { get; init; } = null!;

        public bool IsSelected { get; set; }
    }
}
