namespace NorvoFen.Main.Logic.Backup;

/// <summary>
/// The notify bar's text when a scheduled backup of the open project is due.
/// </summary>
internal static class BackupInformationText
{
    public const string Str = "Eine geplante Sicherung dieses Projekts ist fällig.";
}
