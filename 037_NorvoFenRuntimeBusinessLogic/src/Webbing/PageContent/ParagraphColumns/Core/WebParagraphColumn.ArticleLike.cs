using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

/// <summary>The element's settings are the values of its style's fields (display settings, inline editing).</summary>
public partial class WebParagraphColumn : IArticleLike
{
}
