namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

/// <summary>
/// One template of an article style: an HTML file in the style's folder (e.g. standard.html) that
/// renders an article of the style. The rendering fills its placeholders from the article's fields.
/// </summary>
public sealed class ItemTemplate
{
    public string ArticleStyleName { get; set; } = string.Empty;

    public string UIName { get; set; } = string.Empty;

    /// <summary>The file name without extension; it names the template (e.g. "standard").</summary>
    public string FileNameNoExt { get; set; } = string.Empty;

    /// <summary>The file type of the pages the template can be used on (".html").</summary>
    public string RequiredPageFileType { get; set; } = @".html";

    public string ReadFromFilePath { get; set; } = string.Empty;

    /// <summary>The template's markup (read from <see cref="ReadFromFilePath"/>).</summary>
    public string TextCode { get; set; } = string.Empty;
}
