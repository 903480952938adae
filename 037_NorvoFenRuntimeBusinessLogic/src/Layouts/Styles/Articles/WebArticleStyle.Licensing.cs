using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

public sealed partial class WebArticleStyle
{
    /// <summary>The licence an article of the style needs to be inserted (Free: none), from "minLic" in widget.json.</summary>
    public MinimumLayoutLicense MinLic { get; set; }
}
