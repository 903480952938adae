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

    /// <summary>A copy with another alignment.</summary>
    public static HeadlineInformation CloneSetAlign(this HeadlineInformation? headline, string? align) =>
        new() { Text = headline?.Text, Align = align, Level = headline?.Level, Color = headline?.Color };

    /// <summary>A copy with another heading level ("h1" ...).</summary>
    public static HeadlineInformation CloneSetLevel(this HeadlineInformation? headline, string? level) =>
        new() { Text = headline?.Text, Align = headline?.Align, Level = level, Color = headline?.Color };

    /// <summary>A copy with another colour.</summary>
    public static HeadlineInformation CloneSetColor(this HeadlineInformation? headline, string? color) =>
        new() { Text = headline?.Text, Align = headline?.Align, Level = headline?.Level, Color = color };
}
