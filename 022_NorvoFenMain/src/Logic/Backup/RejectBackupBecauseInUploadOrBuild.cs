namespace NorvoFen.Main.Logic.Backup;

/// <summary>
/// Shown when a backup is asked for while a build or upload runs.
/// </summary>
internal static class RejectBackupBecauseInUploadOrBuild
{
    public const string Str = "Während die Website erstellt oder hochgeladen wird, kann keine Sicherung erstellt werden. Bitte versuchen Sie es danach noch einmal.";
}
