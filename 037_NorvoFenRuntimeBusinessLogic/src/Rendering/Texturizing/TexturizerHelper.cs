using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;

/// <summary>
/// Reads and writes the texturizing switch: for the website as the global attribute "texturize", for a page
/// as the page's attribute of that name (a page without one takes the website's).
/// </summary>
public sealed class TexturizerHelper
{
    public const string AttributeName = @"texturize";

    private readonly WebProject _webProject;

    public TexturizerHelper(WebProject? webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    /// <summary>
    /// Whether this build of the program can texturize. The renderer sets no text typographically, so the
    /// switches stay hidden; stored values are kept.
    /// </summary>
    public static bool IsEnabled => false;

    public TexturizerValuesModel GetValues() =>
        new() { WantApply = toBool(_webProject.AttributeManager.GetGlobalAttribute(AttributeName, null)) };

    public TexturizerValuesModel GetValues(WebPage page) =>
        new() { WantApply = toBool(_webProject.AttributeManager.GetAttributeByName(page, AttributeName, AttributeSearchMode.Page_Attribute, true)?.Value) };

    public void SetValues(TexturizerValuesModel values)
    {
        _webProject.AttributeManager.SetGlobalAttributeIfModified(AttributeName, toText(values));
    }

    public void SetValues(TexturizerValuesModel values, WebPage page)
    {
        _webProject.AttributeManager.SetPageAttribute(page, AttributeName, toText(values));
    }

    private static string toText(TexturizerValuesModel values) =>
        (values ?? throw new ArgumentNullException(nameof(values))).WantApply.ToString(CultureInfo.InvariantCulture).ToLowerInvariant();

    private static bool toBool(string? value) => bool.TryParse(value, out var result) && result;
}
