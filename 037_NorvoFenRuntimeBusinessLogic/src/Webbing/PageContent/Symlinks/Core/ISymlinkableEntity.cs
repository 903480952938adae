namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

/// <summary>
/// Page content that can be shown on other pages as a symbolic link: the link has no content of
/// its own and shows (and edits) its target's.
/// </summary>
public interface ISymlinkableEntity
{
    int ID { get; }

    int PageID { get; }

    string? AreaName { get; }

    /// <summary>True for a link to another element.</summary>
    bool IsSymlink { get; }

    /// <summary>True for an element that links point to.</summary>
    bool IsTarget { get; }

    /// <summary>A link whose target still exists.</summary>
    bool IsSymlinkIntelligent();

    /// <summary>A target that still has links.</summary>
    bool IsTargetIntelligent();

    /// <summary>A link whose target is gone.</summary>
    bool IsStandaloneSymlink();

    SymlinkElementType SymlinkElementType { get; }

    /// <summary>The ID of the original element: the target for a link, the element itself else.</summary>
    int SymlinkOriginalID { get; }

    /// <summary>A link, or inside a link (a column, paragraph or container that is one).</summary>
    bool IsImplicitSymlink();

    /// <summary>A target, or inside one.</summary>
    bool IsImplicitTarget();
}
