namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;

/// <summary>A page that a mass copy of links left out, and why.</summary>
public class EntitySymlinkMassCopyToPagesNotCopiedResultItem
{
    public int PageID { get; set; }

    public string? PageName { get; set; }

    public string? Reason { get; set; }
}
