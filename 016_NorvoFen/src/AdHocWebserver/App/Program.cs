/*
 * Program entry point. It logs the raw command line and drops a leading zp-ahw.dll element. It
 * then validates and parses the arguments and runs Processor, returning Processor's exit code.
 * Usage output and every caught exception return -1, and the finally block always logs the end of
 * the run.
 */
using NorvoFen.AdHocWebserver.BL;
using NorvoFen.AdHocWebserver.BL.ApacheWebserver;
using NorvoFen.AdHocWebserver.Tools;

namespace NorvoFen.AdHocWebserver.App;

internal static class Program
{
    private static int Main() {
        if (Test.DoTest()) {
            Log.Instance.Info(@"Test ausgeführt, beende Programm.");
            return -1;
        }

        Log.Instance.Info(@"Programm gestartet.");
        Log.Instance.Info("");
        Log.Instance.Info(@"Befehlszeile:");
        Log.Instance.Info(@"    " + Environment.CommandLine);
        Log.Instance.Info("");
        Log.Instance.Info(@"Befehlszeilenargumente:");

        var tmpargs = Environment.GetCommandLineArgs();

        // Only a first element ending in zp-ahw.dll, in any letter case, is removed. Any other
        // first element stays in the array, and Parse treats it as the folder path.
        if (tmpargs.Length > 0 && tmpargs[0].EndsWithNoCase("zp-ahw.dll")) {
            string erster = tmpargs[0];
            tmpargs = tmpargs.Skip(1).ToArray();
            Log.Instance.Info($"Werfe 1. Parameter '{erster}' weg.");
        }

        int i = 0;

        foreach (string arg in tmpargs) {
            ++i;
            Log.Instance.Info($@"    {i}/{tmpargs.Length}: {arg}");
        }

        try {
            string[] args = tmpargs;

            if (CommandLineArgumentHelper.IsEmptyOrHelp(args)) {
                CommandLineArgumentHelper.OutputUsage();
                return -1;
            }

            CommandLineArguments cmdArgs = CommandLineArgumentHelper.Parse(args);
            CommandLineArgumentHelper.LogInfo(cmdArgs);

            using Processor p = new();
            // The using declaration disposes the Processor when the try block is left, before the
            // finally block writes its log line.
            return p.Process(cmdArgs);
        } catch (Exception ex) {
            // Any exception, including AdHocWebserverException thrown by Parse, is logged and
            // turned into exit code -1.
            Log.Instance.Error(ex, @"Fehler.");
            return -1;
        } finally {
            Log.Instance.Info(@"Programm beendet.");
        }
    }
}
