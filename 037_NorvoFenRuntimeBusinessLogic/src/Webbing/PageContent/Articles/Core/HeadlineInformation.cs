namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>The headline of an article (its name) with how it is shown: alignment, heading level and colour, as text.</summary>
public class HeadlineInformation
{
    public string? Text { get; set; }

    public string? Align { get; set; }

    public string? Level { get; set; }

    public string? Color { get; set; }
}

public static class HeadlineInformationExtensions
{
    /// <summary>A copy with another text (the same alignment, level and colour); from null an empty headline with that text.</summary>
    public static HeadlineInformation CloneSetText(this HeadlineInformation? headline, string? text) =>
        new() { Text = text, Align = headline?.Align, Level = headline?.Level, Color = headline?.Color };
}
