/*
 * Turns the raw argument array into a CommandLineArguments object and writes usage text and a
 * parsed summary to the log. Program calls IsEmptyOrHelp first and prints usage when it returns
 * true. Otherwise it calls Parse and then passes the result to LogInfo.
 */
using NorvoFen.AdHocWebserver.Tools;

namespace NorvoFen.AdHocWebserver.App;

internal static class CommandLineArgumentHelper
{
    public static bool IsEmptyOrHelp(string[] args) {
        // True for a null or zero-length array; any non-empty array returns false, whatever its
        // first element holds.
        bool result = !(args is {Length: > 0});
        return result;
    }

    public static void OutputUsage() {
        Log.Instance.Info(@"zp-ahw - Ad-hoc-Webserver.");
        Log.Instance
            .Info(@"Erstellt einen Webserver, der auf einen Basis-Ordner lauscht " +
                  @"und von dort Dateien liefert.");
        Log.Instance.Info(@"Nachdem der Webserver läuft, wird ein beliebiges Programm aufgerufen, " +
                          @"z. B. PhantomJS mit beliebigen Parametern.");
        Log.Instance.Info("");
        Log.Instance.Info(@"Verwendung: zp-ahw.exe <Ordnerpfad> <aufzurufendes Programm> [Parameter an Programm, ...]");
        Log.Instance.Info("");
        Log.Instance.Info(
            @"    <Ordnerpfad>                : Erreichbarer Pfad zu dem Basis-Ordner aus dem der Webserver Dateien liefern soll.");
        Log.Instance.Info(@"    <aufzurufendes Programm>    : Erreichbarer Pfad zum aufzurufenden Programm.");
        Log.Instance.Info(
            @"    [Parameter an Programm, ...]: 0 oder mehr Parameter, die 1:1 an das Programm weitergereicht werden. ");
        Log.Instance.Info(
            @"                                  Einfache Hochkommas oder Backticks ` werden durch doppelte Hochkommas ersetzt.");
        Log.Instance.Info(
            @"                                  Platzhalter #BASEURL# für die URL des Webservers, ohne Slash am Ende, z. B. http://localhost:12345.");
    }

    public static CommandLineArguments Parse(string[] args) {
        int numberOfArgs = args.Length;

        // Zero or one argument throws; with two or more, args[0] becomes the folder and args[1]
        // the program to run.
        switch (numberOfArgs) {
            case 0:
                throw new AdHocWebserverException("Leere Befehlszeile.");
            case 1:
                throw new AdHocWebserverException("Kein aufzurufendes Programm angegeben.");
        }

        // Every argument after the second is passed on, with each backtick and each single quote
        // replaced by a double quote, so the argument 'a b' becomes "a b".
        CommandLineArguments result = new() {
            SourceFolderPath = args[0],
            ExecutableFilePath = args[1],
            ExecutableArguments = args.Skip(2)
                .Select(x => x.Replace("`", "\"").Replace("'", "\""))
                .ToArray()
        };

        return result;
    }

    public static void LogInfo(CommandLineArguments o) {
        Log.Instance.Info(@"---------------------------");
        Log.Instance.Info(@"Befehlszeile in Ordnung:");
        Log.Instance.Info("");

        Log.Instance.Info(
            $@"    Quellordner           = '{o.SourceFolderPath}'.");
        Log.Instance.Info(
            $@"    Programmdateipfad     = '{o.ExecutableFilePath}'.");

        Log.Instance
            .Info(
                $@"    Programmparameter     = {o.ExecutableArguments?.Length ?? 0} Stück.");

        // A null ExecutableArguments counts as zero, so the loop is skipped; Parse itself always
        // assigns an array, possibly empty.
        for (int i = 0;
             i < (o.ExecutableArguments != null
                 ? o.ExecutableArguments.Length
                 : 0);
             i++) {
            Log.Instance.Info(
                $@"        Parameter {i + 1}    = {o.ExecutableArguments[i]}");
        }

        Log.Instance.Info(@"---------------------------");
    }
}
