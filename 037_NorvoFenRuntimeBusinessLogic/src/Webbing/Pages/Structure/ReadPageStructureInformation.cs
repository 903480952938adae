namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>The page templates a read found, one per folder name (the first scope wins).</summary>
public sealed class ReadPageStructureInformation
{
    public PageStructureModel[]? PageStructures { get; set; }
}
