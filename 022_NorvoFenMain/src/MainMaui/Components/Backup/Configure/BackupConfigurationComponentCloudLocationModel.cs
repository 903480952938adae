/*
 * Pairs a cloud location with its folder text and a selection flag for the backup dialog.
 */
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;

namespace NorvoFen.Main.MainMaui.Components.Backup.Configure;

public sealed class BackupConfigurationComponentCloudLocationModel
{
	public CloudLocation CloudLocation { get; init; }
	public string CloudLocationFolders { get; init; }
	public bool IsSelected { get; set; }
}
