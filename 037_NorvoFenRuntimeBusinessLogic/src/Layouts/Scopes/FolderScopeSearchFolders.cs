namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>One folder that a scoped search found, with the scope it belongs to.</summary>
public sealed class ScopedFolder
{
    public ScopedFolder(FolderScope scope, DirectoryInfo folderPath)
    {
        Scope = scope;
        FolderPath = folderPath;
    }

    public FolderScope Scope { get; }

    public DirectoryInfo FolderPath { get; }
}

/// <summary>
/// The result of <see cref="FolderScopeSearchHelper.GetFolders"/>: the element folders found (one
/// sub-folder per layout, variant, style or template), in precedence order.
/// </summary>
public sealed class FolderScopeSearchFolders : List<ScopedFolder>
{
    public FolderScopeSearchFolders(FolderKind kind) => Kind = kind;

    public FolderKind Kind { get; }
}
