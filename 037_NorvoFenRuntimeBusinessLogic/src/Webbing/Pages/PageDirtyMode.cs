namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Which pages to take by their build state (column BuildState).</summary>
public enum PageDirtyMode
{
    DirtyAndClean = 0,
    All = DirtyAndClean,
    /// <summary>The automation server's names: all pages, and pages only read (not saved) whatever their state.</summary>
    AllPages = DirtyAndClean,
    NotForSaving = DirtyAndClean,
    OnlyDirty = 1,
    DirtyOnly = OnlyDirty,
    OnlyClean = 2,
}
