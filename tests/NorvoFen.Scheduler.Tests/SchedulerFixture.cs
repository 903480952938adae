using System.Diagnostics;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeBase.ThreadPooling;
using ZetaShortPaths;

namespace NorvoFen.Scheduler.Tests;

/// <summary>
/// A temporary folder with the scheduler's home (its Documents/NorvoFen), the projects the tests make
/// and the data folder of the backend stand-in (stubs/NorvoFenBackend), which runs on a free 127.0.0.1
/// port; NorvoFen.Scheduler.exe.config beside the program points the backend calls at it. The backend
/// offers the shipped plain layout in version 2.0.
/// </summary>
public sealed class SchedulerFixture : IAsyncLifetime
{
    public string Root { get; } = Path.Combine(Path.GetTempPath(), "scheduler-tests-" + Guid.NewGuid().ToString("N"));

    public string Home => Path.Combine(Root, "home");

    private string DataFolder => Path.Combine(Root, "backend");

    private Process? _server;

    public async Task InitializeAsync()
    {
        Directory.CreateDirectory(Home);

        var layout = Path.Combine(Root, "plain-2.0");
        copyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layouts", "plain"), layout);
        var json = Path.Combine(layout, "layout.json");
        File.WriteAllText(json, File.ReadAllText(json).Replace("\"1.0\"", "\"2.0\""));
        Directory.CreateDirectory(Path.Combine(DataFolder, "layouts", "plain"));
        ZipFile.CreateFromDirectory(layout, Path.Combine(DataFolder, "layouts", "plain", "2.0.zip"));

        var port = FreePort();
        var baseUrl = $"http://127.0.0.1:{port}";
        File.WriteAllText(Exe + ".config",
            $"<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings><add key=\"alternativeBackendBaseUrl\" value=\"{baseUrl}\" /></appSettings></configuration>");

        // bin/<configuration>/<target> of this project -> the stand-in's net10.0 output of the same configuration.
        var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        var server = Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..", "stubs", "NorvoFenBackend", "bin", output.Parent!.Name, "net10.0", "NorvoFenBackend.dll"));
        _server = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" \"{DataFolder}\" --url {baseUrl}")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        })!;
        _server.OutputDataReceived += (_, _) => { };
        _server.ErrorDataReceived += (_, _) => { };
        _server.BeginOutputReadLine();
        _server.BeginErrorReadLine();

        for (var start = DateTime.UtcNow; ; await Task.Delay(100))
        {
            try
            {
                using var client = new TcpClient();
                await client.ConnectAsync(IPAddress.Loopback, port);
                return;
            }
            catch (SocketException) when (DateTime.UtcNow - start < TimeSpan.FromSeconds(30) && !_server.HasExited)
            {
            }
        }
    }

    public Task DisposeAsync()
    {
        if (_server is { HasExited: false })
        {
            _server.Kill();
            _server.WaitForExit(5000);
        }

        _server?.Dispose();
        try { Directory.Delete(Root, true); } catch (IOException) { }
        return Task.CompletedTask;
    }

    private static string Exe => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorvoFen.Scheduler.exe");

    /// <summary>
    /// Runs NorvoFen.Scheduler.exe with the arguments, as a script starts it; its home is the fixture's.
    /// </summary>
    public (int ExitCode, string Output) Run(params string[] args)
    {
        var onMono = Type.GetType("Mono.Runtime") != null;
        var arguments = string.Join(" ", args.Select(a => "\"" + a + "\""));
        var start = new ProcessStartInfo(onMono ? "mono" : Exe, onMono ? $"\"{Exe}\" {arguments}" : arguments)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        start.EnvironmentVariables["HOME"] = Home;
        start.EnvironmentVariables["USERPROFILE"] = Home;

        using var process = Process.Start(start)!;
        var error = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output + error.Result);
    }

    /// <summary>
    /// A new website project made by the core, optionally publishing into a folder.
    /// </summary>
    public string CreateProject(string name, string? publishFolder = null)
    {
        var folder = new DirectoryInfo(Path.Combine(Root, "projects", name));
        new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() })
            .CreateProject(new WebProjectCreateInformation { WebName = "Testseite", ProjectFolderPath = folder });

        if (publishFolder != null)
        {
            var project = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
            project.Load(new ZspFileOrDirectoryInfo(folder.FullName));
            project.SettingsPublishing.PublishingServer = new WebPublishingServer { WebPublishingProtocol = WebPublishingProtocolType.FileCopy, ServerFolder = publishFolder };
            project.SettingsPublishing.Store();
            project.Close(WaitFinishedInfo.None, true);
        }

        return folder.FullName;
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static void copyFolder(string source, string target)
    {
        foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            var to = Path.Combine(target, file.Substring(source.Length + 1));
            Directory.CreateDirectory(Path.GetDirectoryName(to)!);
            File.Copy(file, to);
        }
    }
}
