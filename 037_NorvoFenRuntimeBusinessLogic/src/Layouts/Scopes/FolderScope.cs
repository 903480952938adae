namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>Where a layout, variant or article style was found (see <see cref="FolderScopeSearchHelper"/>).</summary>
public enum FolderScope
{
    Undefined,

    /// <summary>Shipped with the program, beside the assembly (read-only).</summary>
    Application,

    /// <summary>The global folders of the user (downloaded layouts and widgets).</summary>
    GlobalOnly,

    /// <summary>The same as <see cref="GlobalOnly"/>: the user's own folders on this machine.</summary>
    PureLocal = GlobalOnly,

    /// <summary>Inside the folder of a layout (its own variants and article styles).</summary>
    Layout,

    /// <summary>Inside the website project's folder.</summary>
    Project,

    /// <summary>Other names of the same scopes, as the programs use them.</summary>
    None = Undefined,
    Global = GlobalOnly,
    GlobalLayouts = GlobalOnly,
    Local = GlobalOnly,
    ProjectSpecific = Project,
    LocalProject = Project,
    SiteProject = Project,
    Variant = Layout,
    CurrentLayout = Layout,
    ExecutableScope = Application,

    /// <summary>Scopes the programs name that no folder search of the core gives (kept for their choices and displays).</summary>
    User = 100,
    Drafts,
    Production,
    Internal,
    Custom,
    Boilerplates,
    Base,
    WorkingDirectory,
    TemporaryHard,
    StateStorageRoot,
    GlobalStorageRoot,
    AllLayouts,
    LayouterIfElsePages,
    LayouterIfModularPages,
    System,
    Group,
    Account,
    Folder,
    MasterSite,
}
