/*
 * Holds the backup settings edited by the configuration dialog: whether to back up, where to
 * store, how often, what to include, and the cloud targets. The cloud list property cannot be
 * reassigned, but its entries can be added or changed.
 */
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;

namespace NorvoFen.Main.MainMaui.Components.Backup.Configure;

public sealed class BackupConfigurationComponentModel
{
	public bool WantBackups { get; set; }
	public bool StoreInNormalLocation { get; set; }
	public string NormalLocationFolderPath { get; set; }
	public bool StoreOnMyWebserver { get; set; }
	public int BackupFrequencyDays { get; set; }
	public bool DeleteOldBackups { get; set; }
	public bool BackupIncludeMedia { get; set; }
	public bool BackupDownloadOnlineData { get; set; }
	public bool BackupIncludeTemplates { get; set; }
	public bool BackupIncludeCurrentLayout { get; set; }
	public List<BackupConfigurationComponentCloudLocationModel> CloudLocations { get; } = new();

}
