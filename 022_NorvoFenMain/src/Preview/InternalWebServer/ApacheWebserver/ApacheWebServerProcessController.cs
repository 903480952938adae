using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NorvoFen.AdHocWebserver.BL;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver
{
	/// <summary>
	/// The Apache web server (with PHP) of the installation's packaging folder, for the .php pages of the
	/// preview: one process on a free port, started with temporary copies of the packaged php.ini and
	/// httpd.conf templates whose placeholders are filled. Apache serves the project's preview folders
	/// themselves (under /internal-preview and /external-preview); network folders are allowed through
	/// the UNC list directive.
	/// </summary>
	public sealed partial class ApacheWebServerProcessController
	{
		private const string TemporaryFilePrefix = @"NorvoFen-Main-";

		private Process? _server;
		private DirectoryInfo? _temporaryPhpIniFolderPath;
		private FileInfo? _temporaryHttpdConfFilePath;
		private bool _didExit;
		private string? _internalPreviewBaseFolderPath;
		private string? _externalPreviewBaseFolderPath;

		public void Initialize(WebProject project)
		{
			// A running server serves the folders it was started with; another project needs a new start.
			Uninitialize("Neues Projekt.");

			_internalPreviewBaseFolderPath = project.SettingsOutput.GetPreviewBaseFolder().CheckCreate().FullName;
			_externalPreviewBaseFolderPath = project.SettingsOutput.GetOutputBaseFolder().CheckCreate().FullName;

			Port = FreePortDetector.GetFreePort();
			preparePhpIniFile();
			prepareHttpdConfFile();
			startApache(buildArguments());

			LogAndTraceHelper.LogInfo($"[Web server Apache] Started local web server for URL „{CoreBaseFullAbsoluteUrl}“.");
		}

		/// <summary>
		/// Starts the server again when it has ended since its start.
		/// </summary>
		public void CheckRunning()
		{
			if (_didExit && _temporaryHttpdConfFilePath != null)
			{
				LogAndTraceHelper.LogInfo("Apache läuft NICHT mehr, versuche erneut zu starten.");
				_didExit = false;
				_server = null;
				startApache(buildArguments());
			}
		}

		/// <summary>
		/// Apache reads the preview folders themselves (no copies), so the file the preview server has
		/// just written is already where Apache reads it; the request is only logged.
		/// </summary>
		public void SynchronizeForApacheRequest(string sourceFilePath)
		{
			LogAndTraceHelper.LogInfo($"[Web server Apache] Request for „{sourceFilePath}“.");
		}

		public void Uninitialize(string detail)
		{
			if (_server == null && _temporaryHttpdConfFilePath == null)
			{
				return;
			}

			LogAndTraceHelper.LogInfo($"About to uninitialize Apache web server: {detail}");

			if (_server != null)
			{
				FreePortDetector.RemovePort(Port);
				var serverToClose = _server;
				_server = null;

				if (!serverToClose.HasExited)
				{
					serverToClose.KillProcessTree();
				}
			}

			_temporaryPhpIniFolderPath?.SafeDelete();
			_temporaryPhpIniFolderPath = null;
			_temporaryHttpdConfFilePath?.SafeDelete();
			_temporaryHttpdConfFilePath = null;
		}

		/// <summary>
		/// Ends the Apache processes that an earlier run of the program left behind (started with one of
		/// its temporary httpd.conf files), in the background.
		/// </summary>
		public static Task CheckKillPreviousInstancesAsync()
		{
			return Task.Run(() =>
			{
				foreach (var process in Process.GetProcessesByName(@"httpd"))
				{
					try
					{
						var commandLine = process.GetCommandLine();
						if (commandLine != null && commandLine.IndexOf(TemporaryFilePrefix, StringComparison.OrdinalIgnoreCase) >= 0)
						{
							LogAndTraceHelper.LogInfo($"Beende verbliebenen Apache-Prozess #{process.Id}.");
							process.KillProcessTree();
						}
					}
					catch (Exception ex)
					{
						LogAndTraceHelper.LogWarn(ex, $"Ignoriere Fehler beim Prüfen des Apache-Prozesses #{process.Id}.");
					}
				}
			});
		}

		public string CoreBaseFullAbsoluteUrl => $"http://{ListenAddress}:{Port}/";

		public string InternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "internal-preview";

		public string ExternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "external-preview";

		private static string ListenAddress
		{
			get
			{
				var listenAddress = ConfigurationManager.AppSettings["webserver.listenAddress"];
				return string.IsNullOrEmpty(listenAddress) ? "127.0.0.1" : listenAddress;
			}
		}

		private int Port { get; set; }

		private static FolderStorageManager FolderStorageManager => ((IGlobalFolderEnvironment)MainHost.Instance).FolderStorageManager;

		private static DirectoryInfo ApacheWebServerBaseFolder =>
			FolderStorageManager.ApacheWebServerFolder ?? throw new Exception("Kein Apache-Ordner im Installationsordner.");

		private static DirectoryInfo PhpInterpreterBaseFolder =>
			FolderStorageManager.PhpInterpreterFolder ?? throw new Exception("Kein PHP-Ordner im Installationsordner.");

		private static DirectoryInfo ApacheLogFilesFolder => FolderStorageManager.LogFilesFolder.CombineDirectory("apache").CheckCreate();

		private void preparePhpIniFile()
		{
			var phpInterpreterBaseFolder = PhpInterpreterBaseFolder;
			if (!phpInterpreterBaseFolder.Exists)
			{
				throw new Exception($"PHP-Ordner '{phpInterpreterBaseFolder}' existiert nicht.");
			}

			var content = coreReplace(phpInterpreterBaseFolder.CombineFile("php.norvofen-apache.ini").ReadAllText());

			_temporaryPhpIniFolderPath = ZspIOHelper.GetTempDirectory().CombineDirectory($"{TemporaryFilePrefix}Temp-{DateTime.Now.Ticks}").CheckCreate();
			_temporaryPhpIniFolderPath.CombineFile("php.ini").WriteAllText(content ?? string.Empty);
		}

		private void prepareHttpdConfFile()
		{
			var apacheWebServerBaseFolder = ApacheWebServerBaseFolder;
			if (!apacheWebServerBaseFolder.Exists)
			{
				throw new Exception($"Apache-Ordner '{apacheWebServerBaseFolder}' existiert nicht.");
			}

			var content = coreReplace(apacheWebServerBaseFolder.CombineDirectory("conf").CombineFile("httpd.norvofen.conf").ReadAllText());

			_temporaryHttpdConfFilePath = ZspIOHelper.GetTempDirectory().CombineFile($"{TemporaryFilePrefix}{DateTime.Now.Ticks}.httpd.conf");
			// Without a byte order mark, so that the first directive is read as plain text.
			_temporaryHttpdConfFilePath.WriteAllText(content ?? string.Empty, new UTF8Encoding(false));
		}

		private string? coreReplace(string? content)
		{
			if (string.IsNullOrEmpty(content))
			{
				return content;
			}

			return content
				.Replace("{ListenAddress}", ListenAddress)
				.Replace("{Port}", Port.ToString())
				.Replace("{InternalPreviewBaseFolderPath}", convertPath(_internalPreviewBaseFolderPath))
				.Replace("{ExternalPreviewBaseFolderPath}", convertPath(_externalPreviewBaseFolderPath))
				.Replace("{PhpIniFolderPath}", convertPath(_temporaryPhpIniFolderPath?.FullName))
				.Replace("{ApacheLogFilesFolderPath}", convertPath(ApacheLogFilesFolder.FullName))
				.Replace("{ApacheBaseFolderPath}", convertPath(ApacheWebServerBaseFolder.FullName))
				.Replace("{PhpInterpreterBaseFolderPath}", convertPath(PhpInterpreterBaseFolder.FullName))
				.Replace("{PhpInterpreterBaseFolderPathUnconverted}", PhpInterpreterBaseFolder.FullName.TrimEnd('\\'))
				.Replace("{Charset}", "utf-8")
				.Replace("{UNCListDirective}", ApacheUncListHelper.BuildUncListDirective(
					new[] { _internalPreviewBaseFolderPath, _externalPreviewBaseFolderPath }.Where(p => p != null).Select(p => p!)) ?? string.Empty);
		}

		/// <summary>
		/// Forward slashes, no trailing slash: C:\Web\ gives C:/Web.
		/// </summary>
		private static string convertPath(string? fullName) => fullName?.Replace('\\', '/').TrimEnd('/') ?? string.Empty;

		private string buildArguments() => $"-f \"{_temporaryHttpdConfFilePath?.FullName}\"";

		private void startApache(string arguments)
		{
			var apacheExePath = ApacheWebServerBaseFolder.CombineDirectory("bin").CombineFile("httpd.exe");
			if (!apacheExePath.Exists)
			{
				throw new Exception($"Apache '{apacheExePath}' nicht gefunden.");
			}

			LogAndTraceHelper.LogInfo($"About to start Apache web server at URL {CoreBaseFullAbsoluteUrl}, location '{apacheExePath}' with args '{arguments}'.");

			var start = new ProcessStartInfo
			{
				FileName = apacheExePath.FullName,
				WorkingDirectory = apacheExePath.DirectoryName,
				WindowStyle = ProcessWindowStyle.Hidden,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				CreateNoWindow = true,
				Arguments = arguments,
				UseShellExecute = false
			};

			// PHP's folder first in the PATH, so that its libraries are found before any other copy.
			var path = new List<string> { PhpInterpreterBaseFolder.FullName };
			path.AddRange((Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator));
			start.EnvironmentVariables["PATH"] = string.Join(Path.PathSeparator.ToString(), path);

			var server = new Process { StartInfo = start, EnableRaisingEvents = true };
			server.OutputDataReceived += (_, e) => { if (e.Data != null) LogAndTraceHelper.LogInfo(e.Data); };
			server.ErrorDataReceived += (_, e) => { if (e.Data != null) LogAndTraceHelper.LogWarn(e.Data); };
			var url = CoreBaseFullAbsoluteUrl;
			server.Exited += (_, _) =>
			{
				LogAndTraceHelper.LogInfo($"Apache web server at URL '{url}' has exited.");
				_didExit = true;
			};

			_didExit = false;
			server.Start();
			server.BeginOutputReadLine();
			server.BeginErrorReadLine();
			_server = server;
		}
	}
}
