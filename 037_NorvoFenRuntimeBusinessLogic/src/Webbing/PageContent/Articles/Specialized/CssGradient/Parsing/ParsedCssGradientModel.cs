namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient.Parsing;

/// <summary>A linear gradient: its angle in degrees (CSS: 0 = upwards, 90 = to the right) and its colour stops.</summary>
public class ParsedCssGradientModel
{
    public double Angle { get; set; } = 180;

    public ParsedCssGradientStopMarkModel[] StopMarks { get; set; } = Array.Empty<ParsedCssGradientStopMarkModel>();
}
