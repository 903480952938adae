namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Which pages a query returns by their active flag.</summary>
public enum PageActiveMode
{
    All = 0,
    Any = All,
    DontCare = All,
    ActiveAndInactive = All,
    ActiveOrInactive = All,
    ActiveAndNonActive = All,
    ActiveAndInactiveElements = All,

    Active = 1,
    ActiveOnly = Active,
    OnlyActive = Active,
    /// <summary>What the website shows: the active ones.</summary>
    Standard = Active,
    WorkOnlyOnActive = Active,
    SeekActive = Active,
    IgnoreIfInnactive = Active,
}

/// <summary>Which pages a query returns by their visible flag.</summary>
public enum PageVisibleMode
{
    All = 0,
    Any = All,
    AllPages = All,
    DontCare = All,
    VisibleAndHidden = All,
    VisibleOrInvisible = All,
    VisibleAndInvisibleElements = All,
    /// <summary>What the editor shows: hidden pages too.</summary>
    VisibleBackend = All,

    Visible = 1,
    VisibleOnly = Visible,
    OnlyVisible = Visible,
    SeekVisible = Visible,
}

/// <summary>The build state of a page's output (column BuildState / PreviewBuildState).</summary>
public enum PageBuildState
{
    Unknown = 0,
    Dirty = 1,
    NeedsBuild = Dirty,
    /// <summary>The page must be built again (its output is dirty).</summary>
    Rebuild = Dirty,
    /// <summary>The callers' names of a page whose output is to be built (never built, outdated, or its build failed).</summary>
    Build = Dirty,
    BuildNeeded = Dirty,
    DirtyRebuild = Dirty,
    Unbuilt = Dirty,
    OutdatedSinceSettingsMode = Dirty,
    Failed = Dirty,
    Modified = Dirty,
    Built = 2,
    /// <summary>The callers' names of a page whose output is up to date.</summary>
    Clean = Built,
    Current = Built,
    Ok = Built,
    UpToDate = Built,
    Prepared = Built,
    BuildAndActive = Built,
    BuildSuccessful = Built,
}

/// <summary>Whether a row of [Page] is a page or a project folder.</summary>
public enum PageType
{
    Page = 0,
    Default = Page,
    Standard = Page,
    WebPage = Page,
    Seite = Page,

    ProjectFolder = 1,
}
