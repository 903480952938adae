/*
 * Payload for loading a project from a file or folder path, with an optional success callback.
 */
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

public sealed class LoadProjectPayloadModel
{
    public ZspFileOrDirectoryInfo? FileOrFolderPath { get; set; }

    public Action? OnSuccess { get; set; }
}
