namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>Tells the caller how far the import of a website is.</summary>
public delegate void ImportProgressAction(ImportNotifyInfo info);

/// <summary>One progress message of an import: the stage (of how many) and its texts.</summary>
public sealed class ImportNotifyInfo
{
    public ImportNotifyInfo(int stage, int ofStage, string? stageText, string? progressText = null, string? footerText = null)
    {
        Stage = stage;
        OfStage = ofStage;
        StageText = stageText;
        ProgressText = progressText;
        FooterText = footerText;
    }

    /// <summary>The current stage, from 1.</summary>
    public int Stage { get; }

    public int OfStage { get; }

    public string? StageText { get; }

    public string? ProgressText { get; }

    public string? FooterText { get; }

    public override string ToString() => $"{Stage}/{OfStage} {StageText} {ProgressText}".Trim();
}
