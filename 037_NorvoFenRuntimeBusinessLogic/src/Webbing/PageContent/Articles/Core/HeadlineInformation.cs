namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>The headline of an article (its name) with how it is shown: alignment, heading level and colour, as text.</summary>
public class HeadlineInformation
{
    public string? Text { get; set; }

    public string? Align { get; set; }

    public string? Level { get; set; }

    public string? Color { get; set; }
}
