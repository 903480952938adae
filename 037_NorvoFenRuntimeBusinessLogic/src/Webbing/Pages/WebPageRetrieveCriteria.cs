namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// Which pages a query of the page manager takes beside their active and visible state; a new
/// criteria takes the pages of all project folders (never the project folders themselves).
/// </summary>
public sealed class WebPageRetrieveCriteria
{
    /// <summary>Only the pages of this project folder; 0 for all.</summary>
    public int ProjectFolderID { get; set; }
}
