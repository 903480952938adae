namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>What the insert-new-page dialog shows of a page template.</summary>
public sealed class PageStructureSettingsModel
{
    public string? UiName { get; set; }

    public string? Description { get; set; }
}
