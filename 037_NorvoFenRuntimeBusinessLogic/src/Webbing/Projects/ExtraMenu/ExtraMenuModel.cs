namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;

/// <summary>One link of the extra menu.</summary>
public sealed class ExtraMenuModel
{
    public string? Name { get; set; }

    public string? Url { get; set; }

    public string? Target { get; set; }

    public bool NoFollow { get; set; }
}
