using System.Diagnostics;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.RuntimeTaskBarBuddy.Logging;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorvoFen.TaskBarBuddy.Tests;

/// <summary>
/// The taskbar buddy (producer-tbb-1.exe) as a process of the current user, started as the README says:
/// through a copy of the Mono runtime named like the program beside it, so that the process carries the
/// name 005 IxdeRix and 030's TbbProcessHelper look for and their terminate files land where it reads
/// them. Its log (the buddy's own log4net file, switched on through 030's TbbLoggingHelper as the main
/// program does) tells what its jobs did. The user's monitored projects and logging switch are put back
/// afterwards.
/// </summary>
public sealed class BuddyProcess : IDisposable
{
    public static readonly string OutputFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

    private readonly string _folder;

    private string Exe => Path.Combine(_folder, "producer-tbb-1.exe");

    private readonly string? _savedProjects = TbbSettings.GetValue("projects");
    private readonly bool _loggingWasActive = File.Exists(TbbLoggingHelper.LogConfigurationFilePath.FullName);
    private readonly string _logFolder = Path.Combine(TbbSettings.MiscSettingsFolderPath.Parent!.FullName, "LogFiles");
    private readonly Dictionary<string, long> _logStart = new();

    public Process? Process { get; private set; }

    /// <summary>Environment variables the buddy (and what it starts) gets besides the test's.</summary>
    public Dictionary<string, string> Environment { get; } = new();

    /// <param name="folder">The folder of the program (default: this output folder, where the build put it).</param>
    public BuddyProcess(string? folder = null)
    {
        _folder = folder ?? OutputFolder;
        TbbLoggingHelper.SetLoggingActive();
        if (Directory.Exists(_logFolder))
        {
            foreach (var file in Directory.GetFiles(_logFolder, "*zp-tbb.log")) _logStart[file] = new FileInfo(file).Length;
        }
    }

    /// <summary>Starts the buddy with the command-line settings given (-clientsetting name=value each).</summary>
    public void Start(params string[] clientSettings)
    {
        var runtime = Path.Combine(_folder, "producer-tbb-1");
        if (Type.GetType("Mono.Runtime") != null)
        {
            File.Copy("/proc/self/exe", runtime, true);
            Process.Start("chmod", $"+x \"{runtime}\"")!.WaitForExit();
        }

        var arguments = string.Join(" ", clientSettings.Select(s => $"-clientsetting \"{s}\""));
        var start = File.Exists(runtime)
            ? new ProcessStartInfo(runtime, $"\"{Exe}\" {arguments}")
            : new ProcessStartInfo(Exe, arguments);
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        foreach (var variable in Environment) start.EnvironmentVariables[variable.Key] = variable.Value;
        Process = Process.Start(start)!;
        Process.OutputDataReceived += (_, _) => { };
        Process.ErrorDataReceived += (_, _) => { };
        Process.BeginOutputReadLine();
        Process.BeginErrorReadLine();
    }

    /// <summary>What the buddy logged since this object was made.</summary>
    public string Log
    {
        get
        {
            if (!Directory.Exists(_logFolder)) return string.Empty;
            var text = new System.Text.StringBuilder();
            foreach (var file in Directory.GetFiles(_logFolder, "*zp-tbb.log"))
            {
                using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                stream.Seek(_logStart.TryGetValue(file, out var start) && start <= stream.Length ? start : 0, SeekOrigin.Begin);
                text.Append(new StreamReader(stream).ReadToEnd());
            }

            return text.ToString();
        }
    }

    /// <summary>Waits until the condition holds (true) or the time is up (false); stops early when the buddy ended.</summary>
    public bool WaitFor(Func<bool> condition, int seconds)
    {
        for (var end = DateTime.UtcNow.AddSeconds(seconds); DateTime.UtcNow < end; Thread.Sleep(250))
        {
            if (condition()) return true;
            if (Process is { HasExited: true }) return condition();
        }

        return condition();
    }

    public void Dispose()
    {
        if (Process is { HasExited: false })
        {
            TbbProcessHelper.EnsureStopped();
            if (!Process.WaitForExit(15000)) Process.Kill();
        }

        TbbSettings.SetValue("projects", _savedProjects ?? string.Empty);
        if (!_loggingWasActive) TbbLoggingHelper.SetLoggingInactive();
    }
}
