using System;
using System.IO;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Clipboard.Ipc;

#nullable enable

/// <summary>
/// Gives a paste the project that the elements on the clipboard come from: the project open in
/// this window, or, when they were copied in another window of the program, that project, opened
/// here for as long as the controller lives.
/// </summary>
internal sealed class ProducerClipboardIpcController : IDisposable
{
    private readonly WebProject? _openedHere;

    public ProducerClipboardIpcController(ModelBaseClipboard? model)
    {
        if (model == null || model.IsFromRecycler || IsSameProject(model) || string.IsNullOrEmpty(model.ProjectFolderPath) ||
            !Directory.Exists(model.ProjectFolderPath))
        {
            WebProject = MainHost.Instance.Project;
        }
        else
        {
            _openedHere = MainHost.Instance.SimpleLoadWebProject(model.ProjectFolderPath!);
            WebProject = _openedHere;
        }
    }

    /// <summary>
    /// The project the clipboard's elements belong to.
    /// </summary>
    public WebProject WebProject { get; }

    /// <summary>
    /// Cut elements are moved only within their own project; from another project they are
    /// always copied.
    /// </summary>
    public bool IsCopy(ModelBaseClipboard? model) => model == null || model.IsCopy || !IsSameProject(model);

    /// <summary>
    /// Whether the clipboard's elements come from the project open in this window.
    /// </summary>
    public static bool IsSameProject(ModelBaseClipboard? model)
    {
        var current = ProducerClipboard.currentProjectFolderPath();
        if (model?.ProjectFolderPath == null || current == null) return false;

        return string.Equals(
            Path.GetFullPath(model.ProjectFolderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
            Path.GetFullPath(current).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
            StringComparison.OrdinalIgnoreCase);
    }

    public void Dispose()
    {
        _openedHere?.Dispose();
    }
}
