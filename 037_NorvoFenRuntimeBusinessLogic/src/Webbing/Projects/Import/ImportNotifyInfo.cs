namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>How far a website import is: its stage (of <see cref="OfStage"/>) and the texts to show.</summary>
public sealed class ImportNotifyInfo
{
    public int Stage { get; set; }

    public int OfStage { get; set; }

    public string? StageText { get; set; }

    public string? ProgressText { get; set; }

    public string? FooterText { get; set; }
}
