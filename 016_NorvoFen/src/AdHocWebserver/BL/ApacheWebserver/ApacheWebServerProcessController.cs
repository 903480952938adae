/*
 * Runs a bundled Apache httpd as a child process that serves BaseFolderPath over HTTP. Initialize
 * picks a free port and fills placeholders in php.ini and httpd.conf templates with the address,
 * port and folder paths. It writes the results to temporary locations and starts httpd.exe with
 * the PHP folder first on PATH. The Exited event sets a flag, and CheckRunning reads that flag to
 * restart the process. Uninitialize kills the process, releases the port and deletes the temporary
 * files. BaseFolderPath is read while Initialize runs, so it has to be assigned beforehand.
 */
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NorvoFen.AdHocWebserver.App;
using NorvoFen.AdHocWebserver.Tools;
using NorvoFen.Main.App;
using NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver;
using ZetaShortPaths;

namespace NorvoFen.AdHocWebserver.BL.ApacheWebserver;

public sealed class ApacheWebServerProcessController
{
    /// <summary>
    /// Null whenever no process is owned; startApache throws while this is set.
    /// </summary>
    private Process _server                        = null!;
    private DirectoryInfo _temporaryPhpIniFolderPath = null!;
    private FileInfo _temporaryHttpdConfFilePath     = null!;
    /// <summary>
    /// Set by the Exited handler, and cleared by CheckRunning and startApache.
    /// </summary>
    private bool _didExit;

    /// <summary>
    /// Filled on the first read of ListenAddress; null means the address is not resolved yet.
    /// </summary>
    [AllowNull]
    [MaybeNull] private string _listenAddress;

    public static bool WantRunApache => true;

    /// <summary>
    /// Because WantRunApache is fixed to true, the result depends only on whether the path ends in
    /// .php, ignoring case.
    /// </summary>
    public static bool WantUseFor(string originalFilePath) =>
        WantRunApache && originalFilePath.EndsWithNoCase(".php");

    /// <summary>
    /// A second call while a process is held does nothing, because initialize checks _server first.
    /// </summary>
    public void Initialize() {
        initializePaths();
        initialize();
    }

    /// <summary>
    /// Restarts with the config files already written and the same Port, rebuilding only the
    /// argument string. When the process is still running, or was never started, _didExit is false
    /// and nothing happens.
    /// </summary>
    public void CheckRunning() {
        if (_didExit) {
            Log.Instance.Info("Apache läuft NICHT mehr, versuche erneut zu starten.");

            _didExit = false;
            // startApache throws while _server is still set, so the exited process is released
            // and cleared here first.
            _server?.Dispose();
            _server = null;
            string arguments = buildArguments();
            startApache(arguments);
        }
    }

    /// <summary>
    /// These folder properties are recomputed from FolderHelper on every access; nothing is cached.
    /// </summary>
    private static DirectoryInfo ApacheWebServerBaseFolder =>
        FolderHelper.PackagingFolderPath.CombineDirectory("ApacheWebserver");

    private static DirectoryInfo ApacheLogFilesFolder =>
        FolderHelper.LoggingBaseFolderPath.CombineDirectory("apache").CheckCreate();

    private static DirectoryInfo PhpInterpreterBaseFolder =>
        FolderHelper.PackagingFolderPath.CombineDirectory("PhpInterpreter");

    private void initializePaths() { }


    /// <summary>
    /// Port is assigned first, and php.ini is written before httpd.conf is filled, because
    /// coreReplace inserts Port and _temporaryPhpIniFolderPath into the httpd template. In the
    /// other order, _temporaryPhpIniFolderPath is still null on first start, so {PhpIniFolderPath}
    /// would be removed rather than filled.
    /// </summary>
    private void initialize() {
        if (_server == null) {
            Port = getFreePort();
            preparePhpIniFile();
            prepareHttpdConfFile();

            string arguments = buildArguments();
            startApache(arguments);

            Log.Instance.Info("[Web server Apache] Started local web server for URL '" + CoreBaseFullAbsoluteUrl + "'.");
        }
    }

    /// <summary>
    /// Fills the php.norvofen-apache.ini template and writes it as php.ini into a new temp folder
    /// named after the current tick count. A null template read writes an empty php.ini.
    /// </summary>
    private void preparePhpIniFile() {
        DirectoryInfo phpInterpreterBaseFolder = PhpInterpreterBaseFolder;

        if (!phpInterpreterBaseFolder.Exists) {
            throw new Exception($"PHP-Ordner '{phpInterpreterBaseFolder}' existiert nicht.");
        }

        string content = phpInterpreterBaseFolder.CombineFile("php.norvofen-apache.ini")?.ReadAllText();

        content = coreReplace(content);

        _temporaryPhpIniFolderPath =
            ZspIOHelper.GetTempDirectory().CombineDirectory($"WELLAVIO-Temp-{DateTime.Now.Ticks}").CheckCreate();

        _temporaryPhpIniFolderPath.CombineFile("php.ini")?.WriteAllText(content ?? string.Empty);
    }

    /// <summary>
    /// Deletes any config file written by an earlier call, then writes a new tick-named httpd.conf
    /// to the temp directory as UTF-8 without a byte-order mark.
    /// </summary>
    private void prepareHttpdConfFile() {
        DirectoryInfo apachewebserverbasefolder = ApacheWebServerBaseFolder;

        if (!apachewebserverbasefolder.Exists) {
            throw new Exception($"Apache-Ordner '{apachewebserverbasefolder}' existiert nicht.");
        }

        string content =
            apachewebserverbasefolder.CombineFile("conf\\httpd.norvofen.conf")?.ReadAllText();

        content = coreReplace(content);

        _temporaryHttpdConfFilePath?.SafeDelete();

        _temporaryHttpdConfFilePath =
            ZspIOHelper.GetTempDirectory().CombineFile($"WELLAVIO-{DateTime.Now.Ticks}.httpd.conf");
        _temporaryHttpdConfFilePath?.WriteAllText(content ?? string.Empty, new UTF8Encoding(false));
    }

    /// <summary>
    /// Null or empty content is returned unchanged. The internal and external preview placeholders
    /// both receive BaseFolderPath. Converted paths use forward slashes without a trailing slash,
    /// so C:\Web\ becomes C:/Web. The Unconverted placeholder keeps backslashes and only drops a
    /// trailing one.
    /// </summary>
    private string coreReplace(string? content) {
        if (string.IsNullOrEmpty(content)) {
            return content;
        }

        // Reading ListenAddress here resolves and caches the address the first time.
        content = content.Replace("{ListenAddress}", ListenAddress);
        content = content.Replace("{Port}", Port.ToString());
        content = content.Replace("{InternalPreviewBaseFolderPath}", convertPath(this.BaseFolderPath));
        content = content.Replace("{ExternalPreviewBaseFolderPath}", convertPath(this.BaseFolderPath));
        content = content.Replace("{PhpIniFolderPath}", convertPath(_temporaryPhpIniFolderPath?.FullName));
        content = content.Replace("{ApacheLogFilesFolderPath}", convertPath(ApacheLogFilesFolder.FullName));
        content = content.Replace("{ApacheBaseFolderPath}", convertPath(ApacheWebServerBaseFolder.FullName));

        content = content.Replace("{PhpInterpreterBaseFolderPath}", convertPath(PhpInterpreterBaseFolder.FullName));

        content =
            content.Replace("{PhpInterpreterBaseFolderPathUnconverted}", unconvertPath(PhpInterpreterBaseFolder.FullName));

        content = content.Replace("{Charset}", "utf-8");

        content = content.Replace("{UNCListDirective}",
            ApacheUncListHelper.BuildUncListDirective([BaseFolderPath], false));
        

        return content;
    }

    private static string? convertPath(string? fullName) => fullName?.Replace('\\', '/').TrimEnd('/');

    private static string? unconvertPath(string? fullName) => fullName?.TrimEnd('\\');


    public static void CheckKillPreviousInstancesAsync() {
    }

    /// <summary>
    /// The window handle argument is always zero here; the result looks like -f
    /// "C:\Temp\WELLAVIO-123.httpd.conf" --zpahw=true --mainwindowhandle=0.
    /// </summary>
    private string buildArguments() {
        StringBuilder args = new();
        IntPtr nulpainter = nint.Zero;

        // ReSharper disable StringLiteralTypo
        args.Append($"-f \"{_temporaryHttpdConfFilePath?.FullName}\" ");
        args.Append("--zpahw=true ");
        args.Append($"--mainwindowhandle={nulpainter.ToInt64()}");
        // ReSharper restore StringLiteralTypo

        return args.ToString().Trim();
    }

    /// <summary>
    /// Throws when a process is already held, which is why CheckRunning clears _server first.
    /// EnableRaisingEvents is required for Exited to fire. BeginOutputReadLine and
    /// BeginErrorReadLine must come after Start; they forward each output line to the log
    /// asynchronously.
    /// </summary>
    private void startApache(string? arguments) {
        if (_server != null) {
            throw new ZpMainException("Apache-Webserver läuft schon und kann deshalb nicht gestartet werden.");
        }

        _didExit = false;
        FileInfo apacheExePath = ApacheWebServerBaseFolder.CombineFile("bin\\httpd.exe");

        if (apacheExePath is not { Exists: true }) {
            throw new Exception($"Apache '{apacheExePath}' nicht gefunden.");
        }

        Log.Instance.Info("About to start Apache web server at URL " +
                          $"{CoreBaseFullAbsoluteUrl}, " +
                          $"location '{apacheExePath}' with args '{arguments}' " +
                          $"in working directory '{apacheExePath.Directory}'.");

        // UseShellExecute must be false for the output redirection and for the PATH change made by
        // addToPath to take effect.
        ProcessStartInfo start = new() {
            FileName = apacheExePath.FullName,
            WorkingDirectory = apacheExePath.Directory?.FullName,
            WindowStyle = ProcessWindowStyle.Hidden,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            CreateNoWindow = true,
            Arguments = arguments,
            UseShellExecute = false,
            ErrorDialogParentHandle = nint.Zero
        };

        addToPath(start);


        _server = new Process {
            StartInfo = start,
            EnableRaisingEvents = true
        };

        // ReSharper disable once UnusedParameter.Local

        _server.OutputDataReceived += (_, e) => {
            try {
                if (e.Data != null) {
                    Log.Instance.Info(e.Data);
                }
            } catch (Exception ex) {
                Log.Instance.Error("Error while reading StandardOutput: " + ex.Message);
            }
        };
        _server.ErrorDataReceived += (_, e) => {
            try {
                if (e.Data != null) {
                    Log.Instance.Error(e.Data);
                }
            } catch (Exception ex) {
                Log.Instance.Error("Error while reading StandardError: " + ex.Message);
            }
        };

        // The URL is captured once, so the exit message names the address that was in use at
        // start.
        string theurl = CoreBaseFullAbsoluteUrl;

        _server.Exited += (_, _) => {
            Log.Instance.Info($"Apache web server at URL '{theurl}' has exited.");
            _didExit = true;
        };

        _server.Start();
        _server.BeginOutputReadLine();
        _server.BeginErrorReadLine();

        Log.Instance.Info("Apache web server successfully started.");
    }

    /// <summary>
    /// Puts the PHP interpreter folder first on the child's PATH. It drops empty entries and any
    /// entry equal to that folder, ignoring letter case and trailing backslashes. Example: PATH
    /// C:\A;C:\Php\;; with folder C:\Php gives C:\Php;C:\A.
    /// </summary>
    private static void addToPath(ProcessStartInfo start) {
        // Add PHP folder to PATH environment variable
        string path = start.EnvironmentVariables["PATH"];

        // Falls back to this process's PATH when the start info holds none or an empty value.
        if (string.IsNullOrEmpty(path)) {
            path = Environment.GetEnvironmentVariable("PATH");
        }

        path ??= string.Empty;
        path = path.TrimEnd().TrimEnd(';');

        string theNewFolderPath = Path.GetFullPath(PhpInterpreterBaseFolder.FullName).TrimEnd('\\');

        const char semikolon = ';';
        System.Collections.Generic.List<string> folders = [];

        foreach (string folder in path.Split(semikolon)) {
            string f = folder.Trim();
            if (string.IsNullOrEmpty(f)) {
                continue;
            }

            if (string.Equals(f.TrimEnd('\\'), theNewFolderPath, StringComparison.OrdinalIgnoreCase)) {
                continue;
            }

            folders.Add(f);
        }

        path = folders.Count > 0
            ? theNewFolderPath + ";" + string.Join(";", folders)
            : theNewFolderPath;

        Log.Instance.Info("Setting environment variable „PATH“ to value „" + path + "“.");
        start.EnvironmentVariables["PATH"] = path;
    }

    /// <summary>
    /// The port is handed back to FreePortDetector, and _server is cleared before Kill, so the
    /// controller counts as stopped even when Kill fails. The temporary files are deleted even when
    /// no process was running.
    /// </summary>
    public void Uninitialize() {
        Log.Instance.Info("About to uninitialize Apache web server.");

        if (_server != null) {
            FreePortDetector.RemovePort(Port);
            Process serverToClose = _server;
            _server = null;

            // Only a process that has not exited is killed; errors from Kill are logged as
            // warnings and ignored.
            if (serverToClose is { HasExited: false }) {
                try {
                    serverToClose.Kill();
                } catch (Exception ex) {
                    Log.Instance.Warn(ex, "Ignoriere Fehler beim harten Beenden von Apache.");
                }
            }
        }

        _temporaryPhpIniFolderPath?.SafeDelete();
        _temporaryHttpdConfFilePath?.SafeDelete();

        Log.Instance.Info("Apache web server successfully uninitialized.");
    }

    public string CoreBaseFullAbsoluteUrl => $"http://{ListenAddress}:{Port}/";

    private string ListenAddress {
        get {
            if (_listenAddress == null) {
                string listenAddress = ConfigurationManager.AppSettings["webserver.listenAddress"];

                if (string.IsNullOrEmpty(listenAddress)) {
                    _listenAddress = "127.0.0.1";

                    string whatHasAlwaysWorked =
                        ConfigurationManager.AppSettings["htmlEditor.localHost.intelligent"];

                    if (string.IsNullOrEmpty(whatHasAlwaysWorked) || whatHasAlwaysWorked.EqualsNoCase("true")) {
                        try {
                            if (Dns.GetHostEntry("localhost").AddressList.Any(
                                    address => address.ToString() == "127.0.0.1")) {
                                _listenAddress = "localhost";
                            }
                        } catch (SocketException) { }
                    }
                } else {
                    _listenAddress = listenAddress;
                }
            }

            return _listenAddress;
        }
    }

    /// <summary>
    /// Assigned from FreePortDetector in initialize, reused on restart, and released in
    /// Uninitialize.
    /// </summary>
    private int Port { get; set; }

    public string BaseFolderPath { get; set; }

    private static int getFreePort() => FreePortDetector.GetFreePort();
}
