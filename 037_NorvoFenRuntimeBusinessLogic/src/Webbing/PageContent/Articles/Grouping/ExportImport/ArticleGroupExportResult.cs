namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;

/// <summary>Where an export saved the group, and what it has to tell.</summary>
public class ArticleGroupExportResult
{
    public string? SavedAsFolderPath { get; set; }

    public string[] Messages { get; set; } = Array.Empty<string>();
}
