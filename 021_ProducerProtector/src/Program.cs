/*
 * Logs the start, runs the hidden MainForm until it closes and returns Program.ExitCode as the
 * process exit code.
 */
namespace ProducerProtector;

/// <summary>
/// Only the entry-point of the program.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Stays 0 unless MainForm or the processing result sets it; Main reads it only after
    /// Application.Run returns.
    /// </summary>
    public static int ExitCode { get; set; }

    [STAThread]
    private static int Main()
    {
        // These are the first log calls of a run, so QuickLogger first deletes the previous log;
        // the space-only texts are not empty, so they are written as separator lines with the
        // usual prefix.
        QuickLogger.Log(" ");
        QuickLogger.Log(" ");
        QuickLogger.Log(" ");
        QuickLogger.Log("-------------------------");
        QuickLogger.Log("Starting Ralvenor Producer Protector.");

        // To customize application configuration such as set high DPI settings or default font,
        // see https://aka.ms/applicationconfiguration.
        ApplicationConfiguration.Initialize();

        Application.ApplicationExit += (e, x) =>
        {
            QuickLogger.Log("Finished Ralvenor Producer Protector.");
        };

        Application.Run(new MainForm());

        return Program.ExitCode;
    }
}
