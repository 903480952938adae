using System.Drawing;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient.Parsing;

/// <summary>One colour stop of a gradient: its colour and its place (0 to 100 percent).</summary>
public class ParsedCssGradientStopMarkModel
{
    public Color Color { get; set; }

    public float PercentagePosition { get; set; }
}
