namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Which pages to take by their build state (column BuildState).</summary>
public enum PageDirtyMode
{
    DirtyAndClean = 0,
    All = DirtyAndClean,
    AllPages = DirtyAndClean,
    DontCare = DirtyAndClean,
    Ignore = DirtyAndClean,
    IgnoreDirty = DirtyAndClean,
    IncludeDirty = DirtyAndClean,
    IncludingDirty = DirtyAndClean,
    SeekAll = DirtyAndClean,
    NotDeleted = DirtyAndClean,
    NotForSaving = DirtyAndClean,
    OnlyDirty = 1,
    DirtyOnly = OnlyDirty,
    SeekDirtyOnly = OnlyDirty,
    OnlyClean = 2,
    Clean = OnlyClean,
    NotDirty = OnlyClean,
    NonDirty = OnlyClean,
}
