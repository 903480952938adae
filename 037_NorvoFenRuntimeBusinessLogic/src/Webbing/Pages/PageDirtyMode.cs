namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Which pages to take by their build state (column BuildState).</summary>
public enum PageDirtyMode
{
    DirtyAndClean = 0,
    All = DirtyAndClean,
    OnlyDirty = 1,
    OnlyClean = 2,
}
