#nullable enable

using System.IO;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;

/// <remarks>
/// Bündelt Informationen, welche abgearbeitet werden sollen, wenn sich eine Datei,
/// die unter überwachung steht (im Layout-Ordner), verändert hat.
/// </remarks>
internal sealed class FileChangedNotifyInfo
{
    /// <summary>
    /// Only the name portion of the complete file (e.g. 'Page.aspx.cs').
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// The change type reported by the file system watcher.
    /// </summary>
    public required WatcherChangeTypes ChangeType { get; init; }

    public required string FullPath { get; init; }

    /// <summary>
    /// Copied from the FileSystemWatcherInfo of the watcher that fired.
    /// </summary>
    public required FolderScope FolderScope { get; init; }
    public required FolderKind FolderKind { get; init; }
}
