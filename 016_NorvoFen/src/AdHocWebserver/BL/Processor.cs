/*
 * Runs an external program against a temporary local web server that serves a source folder.
 * Process validates the arguments, restarts the web server and optionally starts Apache. It then
 * replaces #BASEURL# in the program arguments with the server's URL, runs the program while
 * forwarding its output to the log, and returns the program's exit code. The finally block tears
 * down Apache and the web server whether or not the program ran.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.AdHocWebserver.App;
using NorvoFen.AdHocWebserver.BL.ApacheWebserver;
using NorvoFen.AdHocWebserver.Tools;

namespace NorvoFen.AdHocWebserver.BL;

internal sealed class Processor: IDisposable
{
    private WebServer? _webServer;

    [field: AllowNull]
    [field: MaybeNull]
    public ApacheWebServerProcessController ApacheWebServer => field ??= new ApacheWebServerProcessController();

    public int Process(CommandLineArguments options)
    {
        Log.Instance.Info("Beginne mit Verarbeitung im AdHoc-Webserver.");
        // Throws before any server starts if the source folder or the executable is missing.
        validate(options);

        var exitCode = 0;
        
        try
        {
            // Shuts down a server left over from an earlier call on this instance before replacing
            // it.
            _webServer?.Shutdown();
            _webServer = new WebServer(this);
            _webServer.Initialize(options.SourceFolderPath ?? string.Empty, 0);

            // The trailing slash is removed so that an argument like '#BASEURL#/index.html' does
            // not end up with a double slash.
            var baseUrl = _webServer.CoreBaseFullAbsoluteUrl.TrimEnd('/');
            Log.Instance.Info(@$"Webserver läuft auf URL '{baseUrl}'.");

            if (ApacheWebServerProcessController.WantRunApache)
            {
                ApacheWebServerProcessController.CheckKillPreviousInstancesAsync();
                ApacheWebServer.Initialize();
            }
            
            var fileName = options.ExecutableFilePath;
            var arguments = buildArguments(baseUrl, options.ExecutableArguments);
            fileName ??= string.Empty;
            exitCode = callProgram(fileName, arguments);
        }
        finally
        {
            ApacheWebServer.Uninitialize();
            _webServer?.Shutdown();
            _webServer = null;
        }

        Log.Instance.Info("Verarbeitung beendet.");

        return exitCode;
    }

    private static int callProgram(string fileName, string arguments)
    {
        Log.Instance.Info("About to execute: " + fileName);
        Log.Instance.Info("About to use arguments: " + arguments);

        // Output is redirected without shell execution so that both streams can be read line by
        // line into the log.
        var startInfo = new System.Diagnostics.ProcessStartInfo
        {
            FileName = fileName,
            Arguments = arguments,
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };

        using var executableProcess = new System.Diagnostics.Process();
        executableProcess.StartInfo = startInfo;
        executableProcess.EnableRaisingEvents = true;
        // The handlers run as lines arrive; a null Data marks the end of the stream and is
        // skipped, and exceptions are caught so that a logging failure cannot escape the event.
        executableProcess.OutputDataReceived += (_, e) =>
        {
            try
            {
                if (e.Data != null)
                {
                    Log.Instance.Info(e.Data);
                }
            }
            catch (Exception exc)
            {
                Log.Instance.Error("Error while reading StandardOutput: " + exc.Message);
            }
        };
        executableProcess.ErrorDataReceived += (_, e) =>
        {
            try
            {
                if (e.Data != null)
                {
                    Log.Instance.Error(e.Data);
                }
            }
            catch (Exception exc)
            {
                Log.Instance.Error("Error while reading StandardError: " + exc.Message);
            }
        };

        Log.Instance.Info("--> Output: ");
        // Start must come before the BeginOutputReadLine and BeginErrorReadLine calls, which need
        // the redirected streams of a running process.
        executableProcess.Start();
        executableProcess.BeginOutputReadLine();
        executableProcess.BeginErrorReadLine();
        Log.Instance.Info("<-- Output.");
        Log.Instance.Info(string.Empty);
        Log.Instance.Info(string.Empty);

        executableProcess.WaitForExit();
        executableProcess.WaitForExit(3000);

        Log.Instance.Info("Finished executing: " + fileName);
        Log.Instance.Info("Finished with arguments: " + arguments);
        Log.Instance.Info($@"Exit code is '{executableProcess.ExitCode}'.");

        return executableProcess.ExitCode;
    }

    private static string buildArguments(string baseUrl, string[] args)
    {
        if (args == null || args.Length <= 0)
        {
            return string.Empty;
        }

        Log.Instance.Info("#BASEURL# is '" + baseUrl + "'.");

        var arguments = from arg in args
            let argValue = arg.Replace("#BASEURL#", baseUrl)
            let temp = (argValue.Contains(' ') || argValue.Contains('\t')) ? "\"" + argValue + "\"" : argValue
            select temp;

        return string.Join(" ", arguments);
    }

    private static void validate(CommandLineArguments options)
    {
        if (string.IsNullOrEmpty(options.SourceFolderPath))
        {
            throw new AdHocWebserverException("Quellordner wurde nicht angegeben.");
        }

        if (!Directory.Exists(options.SourceFolderPath))
        {
            throw new FileNotFoundException("Quellordner wurde nicht gefunden.", options.SourceFolderPath);
        }

        if (string.IsNullOrEmpty(options.ExecutableFilePath))
        {
            throw new AdHocWebserverException("Zieldatei wurde nicht angegeben.");
        }

        if (!File.Exists(options.ExecutableFilePath))
        {
            throw new FileNotFoundException("Programmdatei wurde nicht gefunden.", options.ExecutableFilePath);
        }
    }

    private void doDispose()
    {
        _webServer?.Shutdown();
        _webServer = null;
    }

    /// <summary>
    /// The finalizer and Dispose share doDispose; Dispose suppresses finalization because the
    /// shutdown has already run.
    /// </summary>
    ~Processor()
    {
        doDispose();
    }

    public void Dispose()
    {
        doDispose();
        GC.SuppressFinalize(this);
    }
}
