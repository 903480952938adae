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

    Active = 1,
    ActiveOnly = Active,
    OnlyActive = Active,
    /// <summary>What the website shows: the active ones.</summary>
    Standard = Active,
    WorkOnlyOnActive = Active,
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

    Visible = 1,
    VisibleOnly = Visible,
    OnlyVisible = Visible,
}

/// <summary>The build state of a page's output (column BuildState / PreviewBuildState).</summary>
public enum PageBuildState
{
    Unknown = 0,
    Dirty = 1,
    NeedsBuild = Dirty,
    /// <summary>The page must be built again (its output is dirty).</summary>
    Rebuild = Dirty,
    Built = 2,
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
