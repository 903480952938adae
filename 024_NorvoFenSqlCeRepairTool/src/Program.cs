/*
 * Runs a command-line repair of a SQL CE database: it parses the arguments, resolves the database
 * path (prompting once if needed), asks for confirmation, passes the parsed options to
 * SqlCeDatabaseRepairer.Repair and prints the returned messages, sending errors to standard error.
 * Exit codes are 0 for help, 1 when no database is found or the user declines, the repair result's
 * own code after a run, and 3 for any exception, including rejected arguments. The finally block
 * can wait for Enter so that a console window opened by double-click stays readable.
 */
namespace NorvoFen.SqlCeRepairTool;

using System;
using System.Linq;
using NorvoFen.SqlCeRepair;

internal static class Program
{
    private static int Main(string[] args)
    {
        // UTF-8 is set on both streams so the umlauts in the German prompts and in typed paths are
        // written and read intact.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Console.InputEncoding = System.Text.Encoding.UTF8;

        Console.WriteLine("NorvoFen SQL-CE-Datenbank-Reparatur");
        Console.WriteLine();

        try
        {
            // Parse throws ArgumentException for an unknown option or a second path; that lands in
            // the catch below and exits with 3 without printing help.
            CommandLineOptions options = CommandLineOptions.Parse(args);
            if (options.ShowHelp)
            {
                PrintHelp();
                return 0;
            }

            string? databasePath = SqlCeDatabaseRepairer.ResolveDatabasePath(options.TargetPath);
            // The typed line goes through the same resolver, and Console.ReadLine returns null at
            // end of input; with --non-interactive no prompt happens and a failed lookup goes
            // straight to exit code 1.
            if (databasePath is null && !options.NonInteractive)
            {
                Console.Write("Projektordner oder content.sdf: ");
                databasePath = SqlCeDatabaseRepairer.ResolveDatabasePath(Console.ReadLine());
            }

            if (databasePath is null)
            {
                Console.Error.WriteLine("Es wurde keine gültige content.sdf gefunden.");
                PrintHelp();
                return 1;
            }

            Console.WriteLine("Datenbank: " + databasePath);
            Console.WriteLine("Bitte schließen Sie NorvoFen und alle anderen Programme, die dieses Projekt verwenden.");

            // --non-interactive also sets Yes in Parse, so an unattended run never blocks here.
            if (!options.Yes && !Confirm())
            {
                Console.WriteLine("Abgebrochen.");
                return 1;
            }

            Console.WriteLine();
            SqlCeRepairResult result = SqlCeDatabaseRepairer.Repair(
                new SqlCeRepairOptions(databasePath)
                {
                    RepairMode = options.RepairMode,
                    SkipCompact = options.SkipCompact,
                    Verbose = options.Verbose
                });

            // Messages are collected by Repair and only printed after it returns, in their
            // original order.
            foreach (SqlCeRepairMessage message in result.Messages)
            {
                if (message.Kind == SqlCeRepairMessageKind.Error)
                {
                    Console.Error.WriteLine(message.Text);
                }
                else
                {
                    Console.WriteLine(message.Text);
                }
            }

            return result.ExitCode;
        }
        catch (Exception exception)
        {
            Console.Error.WriteLine("Die Reparatur konnte nicht abgeschlossen werden.");
            Console.Error.WriteLine(exception.Message);
            return 3;
        }
        finally
        {
            // Being in finally, the pause also follows the help, cancel and exception paths; it
            // reads the raw args, so it still works when Parse threw.
            if (ShouldPauseOnExit(args))
            {
                Console.WriteLine();
                Console.Write("Zum Beenden Eingabetaste drücken ...");
                Console.ReadLine();
            }
        }
    }

    /// <summary>
    /// The input is trimmed and compared case-insensitively against j, ja, y and yes; empty input,
    /// anything else or end of input counts as no, matching the capital N default in the prompt.
    /// </summary>
    private static bool Confirm()
    {
        Console.Write("Fortfahren? [j/N] ");
        string? answer = Console.ReadLine()?.Trim();
        return answer is not null
            && (answer.Equals("j", StringComparison.OrdinalIgnoreCase)
                || answer.Equals("ja", StringComparison.OrdinalIgnoreCase)
                || answer.Equals("y", StringComparison.OrdinalIgnoreCase)
                || answer.Equals("yes", StringComparison.OrdinalIgnoreCase));
    }

    private static void PrintHelp()
    {
        Console.WriteLine("Aufruf:");
        Console.WriteLine("  wellavio-sqlce-repair.exe <Projektordner|content.sdf> [Optionen]");
        Console.WriteLine();
        Console.WriteLine("Optionen:");
        Console.WriteLine("  --yes                         Ohne Rückfrage starten.");
        Console.WriteLine("  --non-interactive             Ohne Eingabeaufforderungen ausführen.");
        Console.WriteLine("  --delete-corrupted-rows       Nicht reparierbare Zeilen löschen.");
        Console.WriteLine("  --recover-all-or-fail         Nur bei vollständiger Wiederherstellung erfolgreich beenden.");
        Console.WriteLine("  --no-compact                  Nach der Reparatur nicht komprimieren.");
        Console.WriteLine("  --verbose                     Technische Details bei Fehlern ausgeben.");
        Console.WriteLine("  --help                        Diese Hilfe anzeigen.");
        Console.WriteLine();
        // The default mode is printed from the enum member name, so this line follows any rename
        // of that member.
        Console.WriteLine($"Ohne Reparatur-Option wird {SqlCeRepairMode.RecoverAllPossibleRows} verwendet.");
    }

    /// <summary>
    /// Environment.UserInteractive is false when there is no interactive desktop session, so those
    /// runs never wait for input.
    /// </summary>
    private static bool ShouldPauseOnExit(string[] args)
    {
        return Environment.UserInteractive
            && !args.Any(a =>
                a.Equals("--non-interactive", StringComparison.OrdinalIgnoreCase)
                || a.Equals("--help", StringComparison.OrdinalIgnoreCase)
                || a.Equals("-?", StringComparison.OrdinalIgnoreCase)
                || a.Equals("/?", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Holds the parsed switches; Program reads them once, right after Parse.
    /// </summary>
    private sealed record CommandLineOptions(
        string? TargetPath,
        bool Yes,
        bool NonInteractive,
        bool SkipCompact,
        bool ShowHelp,
        bool Verbose,
        SqlCeRepairMode RepairMode)
    {
        /// <summary>
        /// RecoverAllPossibleRows is the default mode when neither repair option is given, matching the note
        /// printed by PrintHelp.
        /// </summary>
        public static CommandLineOptions Parse(string[] args)
        {
            string? target = null;
            bool yes = false;
            bool nonInteractive = false;
            bool skipCompact = false;
            bool showHelp = false;
            bool verbose = false;
            // When both repair flags are given, whichever comes last on the command line wins.
            SqlCeRepairMode mode = SqlCeRepairMode.RecoverAllPossibleRows;

            foreach (string argument in args)
            {
                // A string switch compares ordinally, so "--YES" is not matched and falls to the
                // default branch, where it is rejected as an option.
                switch (argument)
                {
                    case "--yes":
                    case "-y":
                        yes = true;
                        break;
                    case "--non-interactive":
                        nonInteractive = true;
                        // Non-interactive implies yes, because a confirmation prompt would
                        // otherwise wait for input.
                        yes = true;
                        break;
                    case "--no-compact":
                        skipCompact = true;
                        break;
                    case "--verbose":
                        verbose = true;
                        break;
                    case "--delete-corrupted-rows":
                        mode = SqlCeRepairMode.DeleteCorruptedRows;
                        break;
                    case "--recover-all-or-fail":
                        mode = SqlCeRepairMode.RecoverAllOrFail;
                        break;
                    case "-?":
                    case "/?":
                    case "--help":
                        showHelp = true;
                        break;
                    default:
                        // Any unmatched argument starting with "-" is rejected; "/?" is the only
                        // slash form recognised, so other arguments starting with "/" are taken as
                        // a path.
                        if (argument.StartsWith("-", StringComparison.Ordinal))
                        {
                            throw new ArgumentException("Unbekannte Option: " + argument);
                        }

                        // Only one positional argument is allowed: for example, "a.sdf b.sdf"
                        // fails on "b.sdf".
                        if (target is not null)
                        {
                            throw new ArgumentException("Bitte nur einen Projektordner oder eine content.sdf angeben.");
                        }

                        target = argument;
                        break;
                }
            }

            return new CommandLineOptions(target, yes, nonInteractive, skipCompact, showHelp, verbose, mode);
        }
    }
}
