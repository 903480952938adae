namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

/// <summary>What <see cref="WebDependencyManager.SetAllPagesDirty"/> marks and when.</summary>
[Flags]
public enum PageSetDirtyMode
{
    /// <summary>The pages' build states (of both flavours).</summary>
    NormalMode = 0,
    All = NormalMode,
    /// <summary>The callers' names of marking all pages (the build decides how much of each page it writes again).</summary>
    Normal = NormalMode,
    LayoutRefresh = NormalMode,
    OnlyNextBuild = NormalMode,
    OnlyDirtyFlag = NormalMode,
    AllMustDoSmartRebuild = NormalMode,
    MustRebuildOnly = NormalMode,
    AllMayDoDiminishedSmartRebuild = NormalMode,
    AllProtocols = NormalMode,
    DirtyAttributes = NormalMode,
    DirtyResources = NormalMode,
    DirtyWidgets = NormalMode,
    ExistingProjectNeedsWholeRebuild = NormalMode,
    KeepStaticFilesAndImages = NormalMode,
    Recursively = NormalMode,
    ResetAllPages = NormalMode,
    SkipFiles = NormalMode,
    UpdateAfterPublishing = NormalMode,
    UpdateAllPages = NormalMode,
    UpdateAllResources = NormalMode,
    Both = NormalMode,

    /// <summary>Also the articles that are put on many pages (symbolic links): their pages are among all pages anyway.</summary>
    PagesAndDistributableArticles = 1,

    /// <summary>The marks are stored at once (not only when the manager is active again).</summary>
    SetDirtyInvokeImmediately = 2,
}
