using Microsoft.Win32;

namespace NorvoFenSetupHelper.Work;

public static class AutoStartAtLogonHelper
{
    /// <summary>
    /// Registers the specified application in the system registry to automatically start when a user logs on.
    /// </summary>
    /// <param name="applicationName">An arbitrary unique string.</param>
    /// <param name="filePath">The exact location (where) to look for the executable of the application.</param>
    public static void EnsureRegistered(string applicationName, string filePath)
    {
        // The check compares only the path, so an entry already under another name is not added
        // again.
        if (!IsRegistered(filePath))
            Register(applicationName, filePath);
    }

    /// <summary>
    /// Registers the specified application in the system registry to automatically start when a user logs on.
    /// </summary>
    /// <param name="applicationName">An arbitrary unique string.</param>
    /// <param name="filePath">The exact location (where) to look for the executable of the application.</param>
    private static void Register(string applicationName, string filePath)
    {
        var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
        // SetValue replaces any existing value with the same name. If the Run key cannot be
        // opened, nothing is written.
        key?.SetValue(applicationName, filePath);
    }

    /// <summary>
    /// Unregister and remove the specified application from the system registry.
    /// </summary>
    /// <param name="filePath">The exact location (where) to look for the executable of the application.</param>
    public static void Unregister(string filePath)
    {
        var key =
            Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

        var keyValueNames = key?.GetValueNames();
        if (keyValueNames == null)
            return;

        foreach (var keyValueName in keyValueNames)
        {
            // Values that are not strings are skipped.
            if (key?.GetValue(keyValueName) is not string file)
                continue;

            // Paths are compared without regard to case, so "C:\App.exe" matches "c:\app.exe".
            if (!string.Equals(filePath, file, StringComparison.OrdinalIgnoreCase))
                continue;

            key?.DeleteValue(keyValueName, false);
            // Only the first matching value is removed; any other entries with the same path stay.
            break;
        }
    }

    /// <summary>
    /// Determines whether the application is registered in the system registry to automatically start when a user logs on.
    /// </summary>
    /// <param name="filePath">The exact location (where) to look for the executable of the application.</param>
    private static bool IsRegistered(string filePath)
    {
        // Opened writable although the method only reads it.
        var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
        var keyValueNames = key?.GetValueNames();
        if (keyValueNames == null)
            return false;

        foreach (var keyValueName in keyValueNames)
        {
            if (key?.GetValue(keyValueName) is not string file)
                continue;

            if (string.Equals(filePath, file, StringComparison.OrdinalIgnoreCase))
                return true;
        }

        return false;
    }
}
