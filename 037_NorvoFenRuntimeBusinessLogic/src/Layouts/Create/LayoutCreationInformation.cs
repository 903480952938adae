using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Create;

/// <summary>What <see cref="LayoutCreationController.CreateLayout"/> makes: a layout of that name in that scope.</summary>
public sealed class LayoutCreationInformation
{
    public string? LayoutName { get; set; }

    /// <summary>
    /// Where the layout goes: the project's <c>layouts</c> folder (<see cref="FolderScope.Project"/>,
    /// <see cref="FolderScope.StateStorageRoot"/>) or the user's global layouts folder (<see cref="FolderScope.User"/>,
    /// <see cref="FolderScope.GlobalOnly"/>, <see cref="FolderScope.GlobalStorageRoot"/>).
    /// </summary>
    public FolderScope Scope { get; set; }

    public WebProject? Project { get; set; }

    public IGlobalFolderEnvironment? GlobalFolderEnvironment { get; set; }

    public Cancelable? Cancelable { get; set; }
}
