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
/// offers the shipped plain layout in version 2.0. The hosting stand-in (stubs/HostingService) runs beside it, the
/// program's setting "NorvoFen.HostingUpload.ApiEndpointUrl" pointing at it.
/// </summary>
public sealed class SchedulerFixture : IAsyncLifetime
{
    public string Root { get; } = Path.Combine(Path.GetTempPath(), "scheduler-tests-" + Guid.NewGuid().ToString("N"));

    public string Home => Path.Combine(Root, "home");

    private string DataFolder => Path.Combine(Root, "backend");

    private Process? _server;

    private Process? _hosting;

    /// <summary>The data folder of the hosting stand-in (stubs/HostingService): what is published through the hosting lands here.</summary>
    public string HostingFolder => Path.Combine(Root, "hosting");

    public const string HostingUser = "kunde@example.com";

    public const string HostingPassword = "geheim";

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
        var hostingPort = FreePort();
        File.WriteAllText(Exe + ".config",
            $"<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings><add key=\"alternativeBackendBaseUrl\" value=\"{baseUrl}\" />" +
            $"<add key=\"NorvoFen.HostingUpload.ApiEndpointUrl\" value=\"http://127.0.0.1:{hostingPort}/hosting/\" /></appSettings></configuration>");

        _server = await startAsync("NorvoFenBackend", $"\"{DataFolder}\" --url {baseUrl}", port);
        _hosting = await startAsync("HostingService", $"\"{HostingFolder}\" {HostingUser} {HostingPassword} --port {hostingPort}", hostingPort);
    }

    /// <summary>A stand-in of stubs/ as a process, once it listens on its port.</summary>
    private static async Task<Process> startAsync(string name, string arguments, int port)
    {
        // bin/<configuration>/<target> of this project -> the stand-in's net10.0 output of the same configuration.
        var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        var server = Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..", "stubs", name, "bin", output.Parent!.Name, "net10.0", name + ".dll"));
        var process = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" {arguments}")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        })!;
        process.OutputDataReceived += (_, _) => { };
        process.ErrorDataReceived += (_, _) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();

        for (var start = DateTime.UtcNow; ; await Task.Delay(100))
        {
            try
            {
                using var client = new TcpClient();
                await client.ConnectAsync(IPAddress.Loopback, port);
                return process;
            }
            catch (SocketException) when (DateTime.UtcNow - start < TimeSpan.FromSeconds(30) && !process.HasExited)
            {
            }
        }
    }

    public Task DisposeAsync()
    {
        foreach (var process in new[] { _server, _hosting })
        {
            if (process is { HasExited: false })
            {
                process.Kill();
                process.WaitForExit(5000);
            }

            process?.Dispose();
        }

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
    /// A new website project made by the core, optionally publishing into a folder (or to the server given).
    /// </summary>
    public string CreateProject(string name, string? publishFolder = null, WebPublishingServer? server = null)
    {
        server ??= publishFolder == null ? null : new WebPublishingServer { WebPublishingProtocol = WebPublishingProtocolType.FileCopy, ServerFolder = publishFolder };
        var folder = new DirectoryInfo(Path.Combine(Root, "projects", name));
        new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() })
            .CreateProject(new WebProjectCreateInformation { WebName = "Testseite", ProjectFolderPath = folder });

        if (server != null)
        {
            var project = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
            project.Load(new ZspFileOrDirectoryInfo(folder.FullName));
            project.SettingsPublishing.PublishingServer = server;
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
