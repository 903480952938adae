using System;
using System.Diagnostics;
using System.IO;

namespace NorvoFen.Main.App;

/// <summary>
/// Starts files, folders and URLs through the Windows shell, and shows a file selected in the
/// Explorer.
/// </summary>
public static class ShellExecuteHelper
{
    public static void Execute(this ShellExecuteInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        if (string.IsNullOrWhiteSpace(information.FileName)) return;

        using var process = Process.Start(new ProcessStartInfo
        {
            FileName = information.FileName,
            Arguments = information.Arguments ?? string.Empty,
            WorkingDirectory = information.WorkingDirectory ?? string.Empty,
            WindowStyle = information.WindowStyle,
            Verb = information.Verb ?? string.Empty,
            UseShellExecute = true,
        });
    }

    public static void OpenExplorerAndSelectFile(string filePath)
    {
        if (!string.IsNullOrEmpty(filePath)) OpenExplorerAndSelectFile(new FileInfo(filePath));
    }

    /// <summary>
    /// Opens the file's folder in the Explorer with the file selected; a missing file opens its
    /// folder.
    /// </summary>
    public static void OpenExplorerAndSelectFile(FileInfo filePath)
    {
        if (filePath == null) return;

        if (filePath.Exists)
        {
            using var process = Process.Start(new ProcessStartInfo(@"explorer.exe", $"/select,\"{filePath.FullName}\"") { UseShellExecute = true });
        }
        else if (filePath.Directory?.Exists == true)
        {
            new ShellExecuteInformation { FileName = filePath.DirectoryName }.Execute();
        }
    }
}
