namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;

/// <summary>
/// A gradient background: the background colour, the gradient as CSS (<c>linear-gradient(…)</c>, see
/// <see cref="Parsing.ParsedCssGradientStopMarkController"/>) and the CSS values of its size and repeat.
/// </summary>
public class CssGradientModel
{
    public string? Color { get; set; }

    public string? Gradient { get; set; }

    public string? Size { get; set; }

    public string? Repeat { get; set; }

    /// <summary>The CSS declarations of the gradient background (<see cref="CssGradientController.AsCss"/>).</summary>
    public string AsString() => CssGradientController.AsCss(this);
}
