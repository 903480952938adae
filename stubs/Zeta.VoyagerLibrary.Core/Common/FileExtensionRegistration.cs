// Stand-in for the maker's library (Zeta.VoyagerLibrary.Core): which programs the system opens a file type with.
using System;
using Microsoft.Win32;

namespace Zeta.VoyagerLibrary.Core.Tools.Miscellaneous;

public static class FileExtensionRegistration
{
    /// <summary>True when Windows has a program registered for the extension ("pdf" or ".pdf"); elsewhere false.</summary>
    public static bool IsFileExtensionRegistered(string extension)
    {
        if (string.IsNullOrWhiteSpace(extension) || Environment.OSVersion.Platform != PlatformID.Win32NT) return false;
        var ext = extension.Trim().StartsWith(".", StringComparison.Ordinal) ? extension.Trim() : "." + extension.Trim();
        using var key = Registry.ClassesRoot.OpenSubKey(ext);
        var progId = key?.GetValue(string.Empty) as string;
        if (string.IsNullOrEmpty(progId)) return key?.OpenSubKey("OpenWithProgids") != null;
        using var command = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command");
        return command != null;
    }
}
