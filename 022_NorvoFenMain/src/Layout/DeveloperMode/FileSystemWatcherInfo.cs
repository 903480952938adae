#nullable enable

using System.IO;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.Main.Layout.DeveloperMode;

/// <remarks>
/// Holds the instance of the <see cref="System.IO.FileSystemWatcher"/> and some additional
/// Info for it.
/// </remarks>
internal sealed class FileSystemWatcherInfo
{
    /// <summary>
    /// File system watcher instance.
    /// </summary>
    public required FileSystemWatcher Watcher { get; init; }

    /// <summary>
    /// Scope the <see cref="Watcher"/> property is watching.
    /// </summary>
    public required FolderScope FolderScope { get; init; }

    /// <summary>
    /// Kind of the folder that is being watched.
    /// </summary>
    public required FolderKind FolderKind { get; init; }
}
