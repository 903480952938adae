namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>A page attribute of a page template and the value a new page gets for it.</summary>
public sealed class PageStructureFieldModel
{
    public string? Name { get; set; }

    public object? DefaultValue { get; set; }
}
