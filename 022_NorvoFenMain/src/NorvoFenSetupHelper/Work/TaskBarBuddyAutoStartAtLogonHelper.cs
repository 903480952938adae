using System.Reflection;

namespace NorvoFenSetupHelper.Work;

public static class TaskBarBuddyAutoStartAtLogonHelper
{
    /// <summary>
    /// Returns the major version string for display purposes e.g. "NorvoFen X" or "NorvoFen 18".
    /// </summary>
    public static string MajorVersion
    {
        get
        {
            var version = Assembly.GetEntryAssembly()?.GetName().Version;
            // If there is no entry assembly or version, this returns "NorvoFen " with nothing
            // after it.
            return $"NorvoFen {version?.Major}";
        }
    }

    /// <summary>
    /// E.g. "NorvoFen X.Y.Z" or "NorvoFen 18"
    /// </summary>
    private static string ApplicationName
    {
        get
        {
            var version = Assembly.GetEntryAssembly()?.GetName().Version?.ToString(4);
            while (version?.EndsWith(".0") == true) version = version[..^".0".Length];
            return "NorvoFen " + version;
        }
    }

    /// <summary>
    /// The tray tool is expected beside the entry executable, named after the major version, e.g.
    /// "producer-tbb-18.exe".
    /// </summary>
    private static string exeFilePath =>
        Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location ?? string.Empty) ?? string.Empty,
            $"producer-tbb-{Assembly.GetEntryAssembly()?.GetName().Version?.Major}.exe");

    /// <summary>
    /// Registers the taskbarbuddy application in system registry to automatically start when a user logs on.
    /// </summary>
    public static void EnsureRegistered() => AutoStartAtLogonHelper.EnsureRegistered(ApplicationName, exeFilePath);

    /// <summary>
    /// Unregister and remove the taskbarbuddy application from system registry.
    /// </summary>
    public static void Unregister() => AutoStartAtLogonHelper.Unregister(exeFilePath);
}
