using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// A CSS rule that shows an item's value in the layout editor's preview at once, without a new build:
/// layout.json item "previewRules": [{"cssSelector": "header", "cssRule": "background-color: {{main-color}}"}]
/// (the editor fills the placeholders with the current values).
/// </summary>
public sealed class LayoutConfigurationItemPreviewRule
{
    public string? CssSelector { get; set; }

    public string? CssRule { get; set; }

    internal static LayoutConfigurationItemPreviewRule FromJson(JObject json) =>
        new() { CssSelector = (string?)json["cssSelector"], CssRule = (string?)json["cssRule"] };
}
