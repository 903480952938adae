namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>The page attributes a page template sets on a new page.</summary>
public sealed class PageStructureStyleModel
{
    public PageStructureFieldModel[] Fields { get; set; } = Array.Empty<PageStructureFieldModel>();
}
