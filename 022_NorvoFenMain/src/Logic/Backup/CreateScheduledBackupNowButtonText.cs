namespace NorvoFen.Main.Logic.Backup;

/// <summary>
/// The notify bar's button that creates the due backup at once.
/// </summary>
internal static class CreateScheduledBackupNowButtonText
{
    public const string Str = "Jetzt sichern";
}
