using System;
using System.IO;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Program.ManualUpdating.Logic;

/// <summary>
/// The program update in the UI test mode (command line <c>-uitest</c>): with the switch
/// <c>uitest-program-update</c> (or the environment variable <c>ZP_UI_TEST_PROGRAM_UPDATE</c>) the
/// update check answers with a fixed offer instead of asking the server, and
/// <c>uitest-program-update-automatic</c> (<c>ZP_UI_TEST_PROGRAM_UPDATE_AUTOMATIC</c>) shows its result
/// without the dialog. What the run did (the checks, the chosen offer) is appended to the file of
/// <c>uitest-program-update-state-file</c> (<c>ZP_UI_TEST_PROGRAM_UPDATE_STATE_FILE</c>).
/// </summary>
internal static class ProgramUpdateSmokeFixture
{
    public const string ReleaseId = @"uitest-maintenance";

    public static bool Enabled =>
        ProducerCommandLineInfo.Current.WantUiTestMode &&
        isTrueSwitchValue(getValue(@"uitest-program-update", @"ZP_UI_TEST_PROGRAM_UPDATE"));

    public static bool Automatic =>
        Enabled && isTrueSwitchValue(getValue(@"uitest-program-update-automatic", @"ZP_UI_TEST_PROGRAM_UPDATE_AUTOMATIC"));

    /// <summary>
    /// A check result with one maintenance update: the running version with the revision raised by
    /// one, without a download address (the UI test mode records the choice and downloads nothing).
    /// </summary>
    public static UpdatePresentCheckResult CreateResult()
    {
        var current = ManualProgramUpdateCheckingProcessor.GetUpdateCheckVersion() ?? new Version(1, 0, 0, 0);
        var next = new Version(current.Major, current.Minor, Math.Max(0, current.Build), Math.Max(0, current.Revision) + 1).ToString();
        return new UpdatePresentCheckResult
        {
            CatalogProtocolVersion = 2,
            IsPresent = true,
            IsMinorUpdate = true,
            NewVersionNumber = next,
            MaintenanceUpdate = new ProgramUpdateOffer
            {
                ReleaseId = ReleaseId,
                VersionNumber = next,
                FileName = $"setup-{next}.exe",
            },
        };
    }

    public static void RecordResourceCheck() => record(@"resource-check");

    public static void RecordSelection(ProgramUpdateOffer offer, bool automatic) =>
        record($"selection; release='{offer?.ReleaseId}'; version='{offer?.VersionNumber}'; automatic={automatic}");

    private static void record(string message)
    {
        var path = getValue(@"uitest-program-update-state-file", @"ZP_UI_TEST_PROGRAM_UPDATE_STATE_FILE")?.Trim().Trim('"', '\'');
        if (string.IsNullOrWhiteSpace(path)) return;

        try
        {
            var folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrWhiteSpace(folder)) Directory.CreateDirectory(folder);
            File.AppendAllText(path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}{Environment.NewLine}");
        }
        catch (Exception x) when (x is IOException or UnauthorizedAccessException)
        {
            // A test's record must never disturb the program.
        }
    }

    private static string? getValue(string commandLineKey, string environmentVariable)
    {
        var value = ProducerCommandLineInfo.Current.GetValue(commandLineKey, null);
        return string.IsNullOrWhiteSpace(value) ? Environment.GetEnvironmentVariable(environmentVariable) : value;
    }

    private static bool isTrueSwitchValue(string? value) =>
        value?.Trim().ToLowerInvariant() is @"true" or @"1" or @"yes" or @"on";
}
