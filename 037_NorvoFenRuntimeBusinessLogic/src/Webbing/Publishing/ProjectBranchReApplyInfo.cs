namespace NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;

/// <summary>
/// What re-applying a branch package did to a project: the settings it ran with, and the page and
/// asset counts before the import, after the import and after the project's data was flushed.
/// </summary>
public sealed record ProjectBranchReApplyInfo(
    string SourcePath,
    string? ProjectPath,
    bool ImportedLogo,
    bool ClearedAssetsBefore,
    bool MarkedAllPagesDirty,
    bool OutputBuilt,
    int PageCountBefore,
    int PageCountAfter,
    int? RootFolderIdBefore,
    int? RootFolderIdAfter,
    int ImageCountBefore,
    int ImageCountAfterImport,
    int ImageCountAfter,
    int FileCountBefore,
    int FileCountAfterImport,
    int FileCountAfter,
    List<string> Warnings);
