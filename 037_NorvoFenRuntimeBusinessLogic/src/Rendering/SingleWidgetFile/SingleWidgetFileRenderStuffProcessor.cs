using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.SingleWidgetFile;

/// <summary>
/// Renders one file of a layout or article style as the preview web server sends it
/// ("get-file-rendered"): a text file's placeholders <c>{{config:&lt;uniqueID&gt;}}</c> (the selected
/// variant's value) and <c>{{website.name}}</c> are filled. Other files, and text files without
/// placeholders, are left to be sent as they are.
/// </summary>
public sealed class SingleWidgetFileRenderStuffProcessor
{
    private static readonly string[] TextExtensions = { ".css", ".js", ".html", ".htm", ".json", ".txt", ".svg", ".xml" };
    private static readonly Regex PlaceholderRegex = new(@"\{\{\s*(config|website\.name)(?::([^}]*))?\s*\}\}", RegexOptions.Compiled | RegexOptions.IgnoreCase);

    private readonly WebProject? _webProject;

    public SingleWidgetFileRenderStuffProcessor(WebProject? webProject)
    {
        _webProject = webProject;
    }

    /// <summary>True with the rendered text when the file had something to fill; false when it is to be sent unchanged.</summary>
    public bool RenderContent(string filePath, out string rendered)
    {
        rendered = string.Empty;
        if (_webProject == null || !_webProject.IsLoaded || string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return false;
        if (!TextExtensions.Contains(Path.GetExtension(filePath), StringComparer.OrdinalIgnoreCase)) return false;

        var text = File.ReadAllText(filePath);
        if (!PlaceholderRegex.IsMatch(text)) return false;

        var layout = _webProject.GetLayout();
        var variant = layout == null ? null : _webProject.GetVariant();
        rendered = PlaceholderRegex.Replace(text, m =>
        {
            if (!string.Equals(m.Groups[1].Value, "config", StringComparison.OrdinalIgnoreCase)) return _webProject.SettingsGeneral.WebName ?? string.Empty;
            var uniqueID = m.Groups[2].Value.Trim();
            if (layout == null) return string.Empty;
            return variant?.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = uniqueID, Layout = layout }).Value
                   ?? layout.Configuration.GetItemByUniqueID(uniqueID)?.DefaultValue ?? string.Empty;
        });
        return true;
    }
}
