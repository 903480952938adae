using NorvoFen.RuntimeBusinessLogic.Direction;

namespace NorvoFen.Main.MainMaui.Components.Backup.Configure;

/// <summary>
/// Ergebnisse des BackupConfigurationComponent-Dialogs.
/// </summary>
public sealed class BackupConfigurationComponentResult
{
}
